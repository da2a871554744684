// Stand-in for Microsoft Word's interop types (Microsoft.Office.Interop.Word), which need Word and COM
// and do not exist under Mono. A document is read from its file: RTF as RTF, anything else as plain
// text. It keeps its text the way Word reports it (paragraphs end in "\r") and one highlight colour
// per character, which the viewer (AxSHDocVw.AxWebBrowser stand-in) shows. A stand-in document holds
// no fields, inline shapes or embedded objects.
using System;
using System.Collections;
using System.IO;

namespace Microsoft.Office.Interop.Word
{
	public enum WdColorIndex { wdNoHighlight = 0, wdBlack = 1, wdBlue = 2, wdTurquoise = 3, wdBrightGreen = 4, wdPink = 5, wdRed = 6, wdYellow = 7, wdWhite = 8, wdDarkBlue = 9, wdTeal = 10, wdGreen = 11, wdViolet = 12, wdDarkRed = 13, wdDarkYellow = 14, wdGray50 = 15, wdGray25 = 16 }
	public enum WdViewType { wdNormalView = 1, wdPrintView = 3, wdWebView = 6 }
	public enum WdPasteDataType { wdPasteRTF = 1, wdPasteText = 2 }
	public enum WdOLEVerb { wdOLEVerbPrimary = 0, wdOLEVerbOpen = -2 }

	public class _Document
	{
		/// <summary>The text as Word's Content.Text gives it, and the highlight colour of each character.</summary>
		internal string text = "";
		internal WdColorIndex[] highlight = new WdColorIndex[0];
		public string FullName = "";
		/// <summary>Raised when the highlights change, so the viewer shows them.</summary>
		public event EventHandler Changed;

		public Range Content { get { return new Range((Document)this, 0, text.Length); } }
		public Window ActiveWindow { get { return new Window((Document)this); } }
		public Application Application { get { return new Application(); } }
		public void Activate() { }
		public void Select() { }
		public void UndoClear() { }

		internal void SetHighlight(int start, int end, WdColorIndex color)
		{
			for (int i = Math.Max(0, start); i < Math.Min(end, text.Length); i++)
				highlight[i] = color;
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}

	public class Document : _Document
	{
		public Fields Fields = new Fields();
		public InlineShapes InlineShapes = new InlineShapes();
		public Characters Characters;

		public Document(string path)
		{
			FullName = path;
			string raw = File.Exists(path) ? File.ReadAllText(path, System.Text.Encoding.Default) : "";
			if (raw.StartsWith(@"{\rtf"))
			{
				using (System.Windows.Forms.RichTextBox rtb = new System.Windows.Forms.RichTextBox())
				{
					rtb.Rtf = raw;
					raw = rtb.Text;
				}
			}
			text = raw.Replace("\r\n", "\r").Replace('\n', '\r');
			if (!text.EndsWith("\r"))
				text += "\r";
			highlight = new WdColorIndex[text.Length];
			Characters = new Characters(this);
		}

		/// <summary>Nothing was changed that Undo could take back: a stand-in holds no embedded objects.</summary>
		public bool Undo(ref object Times) { return false; }
		/// <summary>A stand-in document has no tracked revisions.</summary>
		public void AcceptAllRevisions() { }
		/// <summary>Prints the document's text to the default printer, as Word's PrintOut with its defaults does.</summary>
		public void PrintOut() { AxSHDocVw.TextPrinter.Print(Path.GetFileName(FullName), text); }

		public Range Range(ref object Start, ref object End)
		{
			return new Range(this, Convert.ToInt32(Start), Convert.ToInt32(End));
		}
	}

	public class Range
	{
		readonly Document doc;
		readonly int start, end;
		internal Range(Document d, int s, int e) { doc = d; start = s; end = e; }
		public string Text { get { return doc.text.Substring(start, Math.Max(0, Math.Min(end, doc.text.Length) - start)); } }
		public Range FormattedText { get { return this; } }
		public WdColorIndex HighlightColorIndex
		{
			get { return start < doc.highlight.Length ? doc.highlight[start] : WdColorIndex.wdNoHighlight; }
			set { doc.SetHighlight(start, end, value); }
		}
		public void Select() { }
	}

	public class Characters
	{
		readonly Document doc;
		internal Characters(Document d) { doc = d; }
		public Range Item(int Index) { return new Range(doc, Index - 1, Index); }
	}

	public class Window
	{
		readonly Document doc;
		internal Window(Document d) { doc = d; }
		public Document Document { get { return doc; } }
		public View View = new View();
		public Pane ActivePane { get { return new Pane(); } }
	}

	public class Pane { public View View = new View(); }

	public class View
	{
		public bool ShowFieldCodes;
		public WdViewType Type = WdViewType.wdPrintView;
		public Zoom Zoom = new Zoom();
	}

	public class Zoom { public int Percentage = 100; }

	public class _Application { public Selection Selection = new Selection(); }
	public class Application : _Application { }

	/// <summary>No clipboard transfer between documents happens here: a stand-in holds no embedded sheets to paste.</summary>
	public class Selection
	{
		public void Paste() { }
		public void Copy() { }
		public void PasteSpecial(ref object IconIndex, ref object Link, ref object Placement, ref object DisplayAsIcon, ref object DataType, ref object IconFileName, ref object IconLabel) { }
	}

	/// <summary>A stand-in document has no fields, so Count is 0 and no Field is ever handed out.</summary>
	public class Fields : IEnumerable
	{
		public int Count { get { return 0; } }
		public Field Item(int Index) { throw new ArgumentOutOfRangeException("Index"); }
		public IEnumerator GetEnumerator() { return new Field[0].GetEnumerator(); }
	}

	public class Field
	{
		public OLEFormat OLEFormat;
		public bool ShowCodes;
		public Range Code;
		public void Unlink() { }
		public void DoClick() { }
	}

	/// <summary>A stand-in document has no inline shapes or embedded objects.</summary>
	public class InlineShapes : IEnumerable
	{
		public int Count { get { return 0; } }
		public InlineShape Item(int Index) { return this[Index]; }
		[System.Runtime.CompilerServices.IndexerName("Shape")]
		public InlineShape this[int Index] { get { throw new ArgumentOutOfRangeException("Index"); } }
		public IEnumerator GetEnumerator() { return new InlineShape[0].GetEnumerator(); }
	}

	public class InlineShape
	{
		public OLEFormat OLEFormat;
		public Field Field;
		public LinkFormat LinkFormat;
		public void Select() { }
		public void Delete() { }
	}

	public class LinkFormat { public string SourceName; }

	public class OLEFormat
	{
		public string ClassType;
		public string ProgID;
		public object Object;
		public void Activate() { }
		public void Edit() { }
		public void DoVerb(ref object VerbIndex) { }
	}
}
