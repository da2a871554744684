/*
 * Drives Excel through COM interop for Excel objects embedded in a Word document. It opens an
 * embedded object by its inline-shape index and hands back the workbook, hides Excel's formula bar
 * and toolbars, and highlights cell ranges. It also closes workbooks whose names contain the
 * form's sGuid or "Microsoft Internet Explorer", quitting Excel when nothing else stays open.
 * Highlight colours flow from a Word WdColorIndex to an Excel palette index
 * (ConverColorOfWordToExcel), then to a System.Drawing.Color (ConverColorIndexToColorName), then
 * to an OLE colour in HighlightCellRange. Many COM failures are swallowed, so callers get false or
 * null rather than an exception.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;  
using Word = Microsoft.Office.Interop.Word;  
using System.Threading;
using System.Runtime.InteropServices;  
using FancyColorDialog;
using System.Windows.Forms;
using Microsoft.Office.Interop;

namespace CompareDocs
{
    /// <summary>
    /// Holds no state of its own; each method works only on the Word, Excel and form objects passed
    /// in.
    /// </summary>
    public  class ExcelApp
    {

        public ExcelApp()
        {
        }
        /// <summary>
        /// Get the index value that between two selected values
        /// </summary>
        /// <param name="n1"></param>
        /// <param name="n2"></param>
        /// <returns></returns>
        protected string GetBetweenNO(int n1, int n2)
        {
            string NOList = "";
            // Builds a comma-prefixed list of the integers strictly between n1 and n2, e.g. n1=2,
            // n2=5 gives ",3,4"; when n2 <= n1+1 the loop never runs and the result is empty.
            for (int i = n1 + 1; i < n2; i++)
            {
                NOList = NOList + "," + i.ToString();
            }
            return NOList;
        }
        /// <summary>
        /// hide excel banner
        /// </summary>
        /// <param name="ExlApp"></param>

        public void HideToolBars(Excel.Application ExlApp)
        {
            // Each step can throw, for instance when there is no active window or a named command
            // bar is absent; the catch then skips the remaining steps, so later bars keep their
            // current visibility.
            try
            {
                ExlApp.ActiveWindow.DisplayFormulas = false;
                ExlApp.DisplayFormulaBar = false;
                ExlApp.CommandBars["Standard"].Visible = false;
                ExlApp.CommandBars["Formatting"].Visible = false;
                ExlApp.CommandBars["Drawing"].Visible = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Click the excel objects in the word document
        /// </summary>
        /// <param name="iObjectNo"></param>
        /// <param name="d"></param>
        /// <returns></returns>
        public Excel.Workbook ActivateEmbeddedExcelObject(int iObjectNo, ref Word.Document d, ref CompareDocsMain ofrm)
        {
            Excel.Workbook oWorkBook = null;
            try
            {
                // Opening the object with wdOLEVerbOpen shows it in its own Excel window; the form
                // is activated right after so it returns to the front.
                object objVerb = Word.WdOLEVerb.wdOLEVerbOpen;
                d.InlineShapes[iObjectNo].OLEFormat.DoVerb(ref objVerb);
                ofrm.Activate();
                // If reading or casting the OLE object throws, the catch below waits 100 ms and
                // tries once more.
                object model = d.InlineShapes[iObjectNo].OLEFormat.Object;
                oWorkBook = (Excel.Workbook)model;
                return oWorkBook;
            }
            catch
            {
                try
                {
                    // Second and last attempt after a short pause; a further failure falls through
                    // to cleanup.
                    Thread.Sleep(100);
                    object model = d.InlineShapes[iObjectNo].OLEFormat.Object;
                    oWorkBook = (Excel.Workbook)model;
                    return oWorkBook;
                }
                catch
                {
                    // Attaches to the running Excel instance, closes matching workbooks and
                    // returns null, so callers must handle a null workbook.
                    Excel.Application oApp = (Excel.Application)Marshal.GetActiveObject("Excel.Application");
                    this.WorkBookClose(oApp.Workbooks, ref ofrm);
                    return null;
                }
            }
        }
        /// <summary>
        /// close the excel safely
        /// </summary>
        /// <param name="oWorkBooks"></param>
        private void WorkBookClose(Excel.Workbooks oWorkBooks, ref CompareDocsMain ofrmMain)
        {

            try
            {
                // Counts down from Count to 1 because the collection is 1-based and closing a
                // workbook shifts the indexes after it; counting up would skip entries.
                for (int i = oWorkBooks.Count; i >= 1; i--)
                {
                    // Only workbooks whose name contains the form's sGuid or the literal
                    // "Microsoft Internet Explorer" are closed; every other workbook is left open.
                    if (oWorkBooks[i].Name.IndexOf(ofrmMain.sGuid) >= 0 || oWorkBooks[i].Name.IndexOf("Microsoft Internet Explorer") >= 0)
                    {
                        try
                        {
                            // Reading the active sheet's name works as a probe: if it throws, this
                            // workbook is skipped silently and the loop continues.
                            Excel.Worksheet owSheet = (Excel.Worksheet)oWorkBooks[i].ActiveSheet;
                            if (owSheet.Name != null)
                            {
                                (oWorkBooks.Application.Workbooks[i]).Close(null, null, null);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Quits Excel when no workbooks remain, or when every remaining one still matches
                // the name filter; e.g. 3 open, all matching, gives icount 0 and Quit, while any
                // unrelated workbook keeps Excel running.
                if (oWorkBooks.Count <= 0)
                {
                    oWorkBooks.Application.Quit();
                }
                else
                {
                    int icount = oWorkBooks.Count;
                    for (int i = oWorkBooks.Count; i >= 1; i--)
                    {
                        if (oWorkBooks[i].Name.IndexOf(ofrmMain.sGuid) >= 0 || oWorkBooks[i].Name.IndexOf("Microsoft Internet Explorer") >= 0)
                        {
                            icount = icount - 1;
                        }
                    }
                    if (icount == 0)
                    {
                        oWorkBooks.Application.Quit();
                    }
                }
            }
            // Brief pause after closing before control returns to the caller.
            Thread.Sleep(100);
        }

        /// <summary>
        /// Same filter, close and quit rules as the private overload, reached through the given
        /// workbook's Application; the sheet probe reads the passed workbook's active sheet rather
        /// than the indexed one's, and there is no trailing pause.
        /// </summary>
        public void WorkBookClose(Excel.Workbook oWorkBook, ref CompareDocsMain ofrmMain)
        {

            try
            {
                for (int i = oWorkBook.Application.Workbooks.Count; i >= 1; i--)
                {
                    if (oWorkBook.Application.Workbooks[i].Name.IndexOf(ofrmMain.sGuid) >= 0 || oWorkBook.Application.Workbooks[i].Name.IndexOf("Microsoft Internet Explorer") >= 0)
                    {
                        try
                        {
                            Excel.Worksheet owSheet = (Excel.Worksheet)oWorkBook.ActiveSheet;
                            if (owSheet.Name != null)
                            {
                                oWorkBook.Application.Workbooks[i].Close(null, null, null);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (oWorkBook.Application.Workbooks.Count <= 0)
                {
                    oWorkBook.Application.Quit();
                }
                else
                {
                    int icount = oWorkBook.Application.Workbooks.Count;
                    for (int i = oWorkBook.Application.Workbooks.Count; i >= 1; i--)
                    {
                        if (oWorkBook.Application.Workbooks[i].Name.IndexOf(ofrmMain.sGuid) >= 0 || oWorkBook.Application.Workbooks[i].Name.IndexOf("Microsoft Internet Explorer") >= 0)
                        {
                            icount = icount - 1;
                        }
                    }
                    if (icount == 0)
                    {
                        oWorkBook.Application.Quit();
                    }
                }
            }
        }

        private void DeleteEmbedExcel(Word.Document d)
        {

            // Walks inline shapes from last to first so deleting one does not shift the indexes
            // still to visit.
            int i = d.InlineShapes.Count;
            for (int k = i; k > 0; k--)
            {
                try
                {
                    // Only shapes with ProgID Excel.Sheet.8 or Excel.Chart.8 are deleted; shapes
                    // whose OLEFormat cannot be read end in the catch and are kept.
                    if (d.InlineShapes[k].OLEFormat.ProgID.ToString() == "Excel.Sheet.8" || d.InlineShapes[k].OLEFormat.ProgID.ToString() == "Excel.Chart.8")
                    {
                        d.InlineShapes[k].Delete();
                    }
                }
                catch
                {
                }
            }
            // Accepts every tracked change in the document, which makes the deletions permanent
            // when revision tracking is on.
            d.AcceptAllRevisions();
        }
        /// <summary>
        /// Set the font size in the viewpoint range
        /// </summary>
        /// <param name="ExlApp"></param>
        /// <param name="n"></param>
        public void SetVisibleRangeFont(Excel.Application ExlApp, int n)
        {
            // Applies to the cells currently visible in the active window; there is no try, so COM
            // errors reach the caller.
            ExlApp.ActiveWindow.VisibleRange.Font.Size = n;
        }
        /// <summary>
        /// Highlight the specified Excel object
        /// </summary>
        /// <param name="oWorkBook"></param>
        /// <param name="StartCell"></param>
        /// <param name="EndCell"></param>
        /// <param name="ColorIndex"></param>
        /// <returns></returns>
        protected bool HighlightCellRange(Excel.Workbook  oWorkBook, ref string StartCell, ref string EndCell, ref int ColorIndex)
        {
            try
            {
                // The palette index becomes a Color and then an OLE colour value for
                // Interior.Color; Application.Range resolves the cells on the active sheet, and
                // any failure, such as a bad cell reference, returns false.
                System.Drawing.Color oColor = ConverColorIndexToColorName(ColorIndex);
                oWorkBook.Application.Range[StartCell, EndCell].Cells.Interior.Color = System.Drawing.ColorTranslator.ToOle(oColor);
            }
            catch
            {
                return false;
            }
            return true;
        }
        protected System.Drawing.Color ConverColorIndexToColorName(int iIndex)
        {
            // Maps Excel palette indexes 1 and 3 to 16 to System.Drawing colours, so 6 gives
            // Yellow; any other value, including 0 and 2, falls back to Turquoise, and both 4 and
            // 10 give Green.
            System.Drawing.Color oColor = System.Drawing.Color.Turquoise;
            switch (iIndex)
            {
                case 6:
                    oColor = System.Drawing.Color.Yellow;
                    break;
                case 4:
                    oColor = System.Drawing.Color.Green;
                    break;
                case 8:
                    oColor = System.Drawing.Color.Cyan;
                    break;
                case 7:
                    oColor = System.Drawing.Color.Pink;
                    break;
                case 5:
                    oColor = System.Drawing.Color.Blue;
                    break;
                case 3:
                    oColor = System.Drawing.Color.Red;
                    break;
                case 11:
                    oColor = System.Drawing.Color.Navy;
                    break;
                case 14:
                    oColor = System.Drawing.Color.Coral;
                    break;
                case 10:
                    oColor = System.Drawing.Color.Green;
                    break;
                case 13:
                    oColor = System.Drawing.Color.Violet;
                    break;
                case 9:
                    oColor = System.Drawing.Color.Magenta;
                    break;
                case 12:
                    oColor = System.Drawing.Color.BurlyWood;
                    break;
                case 16:
                    oColor = System.Drawing.Color.DarkGray;
                    break;
                case 15:
                    oColor = System.Drawing.Color.LightGray;
                    break;
                case 1:
                    oColor = System.Drawing.Color.Black;
                    break;
                default:
                    oColor = System.Drawing.Color.Turquoise;
                    break;
            }
            return oColor;

        }
        //Convert a Word highlight color index to an Excel color index
        protected int ConverColorOfWordToExcel(int iIndex)
        {
            // Any Word index not listed below leaves 0, which ConverColorIndexToColorName then
            // turns into Turquoise; e.g. wdYellow gives 6, which becomes Yellow.
            int iExcelTransformValue = 0;

            switch (iIndex)
            {
                case (int)Word.WdColorIndex.wdYellow:
                    iExcelTransformValue = 6;
                    break;
                case (int)Word.WdColorIndex.wdBrightGreen:
                    iExcelTransformValue = 4;
                    break;
                case (int)Word.WdColorIndex.wdTurquoise:
                    iExcelTransformValue = 8;
                    break;
                case (int)Word.WdColorIndex.wdPink:
                    iExcelTransformValue = 7;
                    break;
                case (int)Word.WdColorIndex.wdBlue:
                    iExcelTransformValue = 5;
                    break;
                case (int)Word.WdColorIndex.wdRed:
                    iExcelTransformValue = 3;
                    break;
                case (int)Word.WdColorIndex.wdDarkBlue:
                    iExcelTransformValue = 11;
                    break;
                case (int)Word.WdColorIndex.wdTeal:
                    iExcelTransformValue = 14;
                    break;
                case (int)Word.WdColorIndex.wdGreen:
                    iExcelTransformValue = 10;
                    break;
                case (int)Word.WdColorIndex.wdViolet:
                    iExcelTransformValue = 13;
                    break;
                case (int)Word.WdColorIndex.wdDarkRed:
                    iExcelTransformValue = 9;
                    break;
                case (int)Word.WdColorIndex.wdDarkYellow:
                    iExcelTransformValue = 12;
                    break;
                case (int)Word.WdColorIndex.wdGray50:
                    iExcelTransformValue = 16;
                    break;
                case (int)Word.WdColorIndex.wdGray25:
                    iExcelTransformValue = 15;
                    break;
                case (int)Word.WdColorIndex.wdBlack:
                    iExcelTransformValue = 1;
                    break;
            }

            return iExcelTransformValue;
        }
    }
}
