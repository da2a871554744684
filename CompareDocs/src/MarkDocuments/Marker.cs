using System;
using System.Collections;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Word = Microsoft.Office.Interop.Word;

namespace MarkDocuments
{
	/// <summary>
	/// Marks one mismatch in a document, created by SelectDocs for the source (oMarker) and the
	/// processed file (oMarker1).
	/// </summary>
	public class Marker
	{
		/// <summary>
		/// The Word document range highlighted last, so Reset can take the highlight off again;
		/// dMarked is null when nothing is highlighted.
		/// </summary>
		Word.Document dMarked;
		int iMarkStart;
		int iMarkEnd;
		/// <summary>
		/// For a text or HTML file: the page's markup as loaded, before any mismatch was put in a
		/// span, and whether the page shown now has a marked mismatch.
		/// </summary>
		public string PageHtml;
		public bool PageMarked;

		static readonly Regex rxTag = new Regex(@"\G(?:<!--.*?-->|<(/?)(\w+)[^>]*>)", RegexOptions.Singleline);
		static readonly Regex rxEntity = new Regex(@"\G&(?:#\d+|#x[0-9a-fA-F]+|\w+);");

		#region Word documents
		/// <summary>
		/// Highlights iLength characters from iStart of a Word document in the colour index
		/// iColorIndex (a Word.WdColorIndex value) and selects them, which brings them into view.
		/// Errors are swallowed, so a bad range leaves no highlight.
		/// </summary>
		public void MarkRange(Word.Document doc, int iStart, int iLength, int iColorIndex)
		{
			if (doc == null || iLength <= 0)
				return;
			dMarked = doc;
			iMarkStart = iStart;
			iMarkEnd = iStart + iLength;
			try
			{
				object oStart = iStart;
				object oEnd = iStart + iLength;
				Word.Range rng = doc.Range(ref oStart, ref oEnd);
				rng.FormattedText.HighlightColorIndex = (Word.WdColorIndex)iColorIndex;
				rng.Select();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Takes the highlight of the last MarkRange off again.
		/// </summary>
		public void Reset()
		{
			if (dMarked == null)
				return;
			try
			{
				object oStart = iMarkStart;
				object oEnd = iMarkEnd;
				dMarked.Range(ref oStart, ref oEnd).FormattedText.HighlightColorIndex = Word.WdColorIndex.wdNoHighlight;
			}
			catch
			{
			}
			dMarked = null;
		}
		#endregion

		#region Text and HTML pages
		/// <summary>
		/// Finds in a page's markup the text showing iLength characters from iStart of the page's
		/// text (body.innerText). The text and the markup differ in white space only (line breaks
		/// for blocks, folded runs of spaces), so the characters are matched by counting those that
		/// are not white space; tags, comments, the content of head, script, style and title and
		/// entities (one character each) are passed over. Returns the start and end in the markup
		/// of each piece of text between tags, or null when there is nothing to show.
		/// </summary>
		public int[] PageRuns(string sHtml, string sText, int iStart, int iLength)
		{
			int iFrom = NonSpaceCount(sText, 0, iStart);
			int iTo = iFrom + NonSpaceCount(sText, iStart, iLength);
			if (iTo == iFrom)
				return null;
			ArrayList aRuns = new ArrayList();
			int iCount = 0;
			int iRunStart = -1;
			string sSkip = null;
			int j = 0;
			while (j < sHtml.Length && iCount < iTo)
			{
				Match mTag = (sHtml[j] == '<') ? rxTag.Match(sHtml, j) : Match.Empty;
				if (mTag.Success)
				{
					// A tag ends the piece of text being collected.
					if (iRunStart >= 0)
					{
						aRuns.Add(iRunStart);
						aRuns.Add(j);
						iRunStart = -1;
					}
					string sName = mTag.Groups[2].Value.ToLower();
					bool bClosing = (mTag.Groups[1].Value == "/");
					if (sSkip == null && !bClosing && (sName == "head" || sName == "script" || sName == "style" || sName == "title"))
						sSkip = sName;
					else if (sSkip != null && bClosing && sName == sSkip)
						sSkip = null;
					j += mTag.Length;
					continue;
				}
				int n = 1;
				char c = sHtml[j];
				if (c == '&')
				{
					Match mEntity = rxEntity.Match(sHtml, j);
					if (mEntity.Success && WebUtility.HtmlDecode(mEntity.Value) != mEntity.Value)
					{
						n = mEntity.Length;
						c = WebUtility.HtmlDecode(mEntity.Value)[0];
					}
				}
				if (sSkip == null)
				{
					bool bSpace = Char.IsWhiteSpace(c);
					// White space belongs to the mismatch only between its first and last
					// characters.
					if (iRunStart < 0 && (bSpace ? (iCount > iFrom) : (iCount >= iFrom)))
						iRunStart = j;
					if (!bSpace)
						iCount++;
				}
				j += n;
			}
			if (iRunStart >= 0)
			{
				aRuns.Add(iRunStart);
				aRuns.Add(j);
			}
			if (aRuns.Count == 0)
				return null;
			return (int[])aRuns.ToArray(typeof(int));
		}

		/// <summary>
		/// PageHtml with each piece of text PageRuns found put in a span with the background
		/// colour sHex ("RRGGBB" as in Option.xml). A null aRuns gives the page unmarked.
		/// </summary>
		public string MarkPage(int[] aRuns, string sHex)
		{
			PageMarked = (aRuns != null);
			if (aRuns == null)
				return PageHtml;
			StringBuilder sb = new StringBuilder();
			int iLast = 0;
			for (int i = 0; i + 1 < aRuns.Length; i += 2)
			{
				sb.Append(PageHtml, iLast, aRuns[i] - iLast);
				sb.Append("<span style=\"background-color:#" + sHex + "\">");
				sb.Append(PageHtml, aRuns[i], aRuns[i + 1] - aRuns[i]);
				sb.Append("</span>");
				iLast = aRuns[i + 1];
			}
			sb.Append(PageHtml, iLast, PageHtml.Length - iLast);
			return sb.ToString();
		}

		private static int NonSpaceCount(string sText, int iStart, int iLength)
		{
			int iCount = 0;
			for (int i = Math.Max(0, iStart); i < Math.Min(sText.Length, iStart + iLength); i++)
			{
				if (!Char.IsWhiteSpace(sText[i]))
					iCount++;
			}
			return iCount;
		}
		#endregion
	}
}
