// Stand-in for Microsoft Excel's interop types (Microsoft.Office.Interop.Excel), which need Excel and
// COM and do not exist under Mono. Only the types and members that CompareDocs names are here; no
// workbook ever exists, since the Word stand-in's documents hold no embedded sheets, so none of these
// objects is ever handed to the program.
namespace Microsoft.Office.Interop.Excel
{
	public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
	public enum XlCellType { xlCellTypeLastCell = 11, xlCellTypeVisible = 12 }

	public class _Application
	{
		public Window ActiveWindow;
		public bool DisplayFormulaBar;
		public CommandBars CommandBars;
		public Workbooks Workbooks;
		public Range Cells;
		public Range get_Range(object Cell1, object Cell2) { return Range[Cell1, Cell2]; }
		public RangeIndexer Range;
		public void Quit() { }
		public void Undo() { }
	}
	public class Application : _Application { }

	public class RangeIndexer { public Range this[object Cell1, object Cell2] { get { return null; } } }
	public class CommandBars { public CommandBar this[string name] { get { return null; } } }
	public class CommandBar { public bool Visible; }

	public class Window
	{
		public bool DisplayFormulas;
		public bool FreezePanes;
		public Range VisibleRange;
		public Range ActiveCell;
	}

	public class Workbooks
	{
		public int Count;
		public Application Application;
		public Workbook this[int Index] { get { return null; } }
	}

	public class Workbook
	{
		public string Name;
		public Application Application;
		public object ActiveSheet;
		public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
	}

	public class Worksheet { public string Name; }

	public class Range
	{
		public int Row;
		public int Column;
		public Range Cells;
		public Range MergeArea;
		public Font Font;
		public Interior Interior;
		public object Copy(object Destination) { return null; }
		public Range SpecialCells(XlCellType Type, object Value) { return null; }
		public string get_Address(object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle, object External, object RelativeTo) { return null; }
	}

	public class Font { public object Size; }
	public class Interior { public object Color; public object ColorIndex; }
}
