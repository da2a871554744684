using System;

namespace MarkDocuments
{
	/// <summary>
	/// Marks one mismatch in a document, created by SelectDocs for the source (oMarker) and the
	/// processed file (oMarker1).
	/// </summary>
	public class Marker
	{
	}
}
