/*
 * Extracts the text of Excel sheets and charts embedded in a Word document, splices it into the
 * document's plain text for comparison, and maps compare positions back so that differences can be
 * highlighted in the document text or in the cells of the embedded workbook.
 * ConvertEmbedExcelToWordTable runs first. It records where each object marker (char code 1) sits
 * in TempOrgText, and on its first call GetData opens each embedded workbook and copies its
 * visible range through the clipboard, sometimes by way of a second Word document hosted in a
 * browser control. All per-object data lives in the ten parallel slots of aEmbedExcel, and the
 * branches that skip an object add placeholder entries so that index k stays tied to inline shape
 * k+1. IntegrateEmbedData builds the combined text, GetOrgPos turns a position in it into an
 * object index and offset, MarkEmbedData turns that offset into cell addresses and colours them,
 * and ClearMaking removes the last marking.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CompareDocs;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop;
using System.Collections;
using Word = Microsoft.Office.Interop.Word;
using AxSHDocVw;
using SHDocVw;



namespace CompareDocs
{
    /// <summary>
    /// Keeps per-document state between calls. d is the compared document and ofrmMain is the main
    /// form; GetData uses the form's browser, rich text box and status panel as scratch space, and
    /// the iPrevious fields remember the last marking so ClearMaking can remove it.
    /// </summary>
    public class EmbedExcel : ExcelApp
    {
        /// <summary>
        /// Holds one ArrayList per slot. Slot 4 and 5 entries are cell addresses such as "$A$1".
        /// Slots 6 and 8 are comma lists of hidden row numbers and hidden column char codes, slot 7
        /// holds "EW", "EC" or "NE", and slot 1 holds one marker index per char 1 in TempOrgText
        /// rather than one entry per shape.
        /// </summary>
        public ArrayList aEmbedExcel = new ArrayList();
        /// <summary>
        /// The 1-based inline shape index of the last Excel object that GetData opened. Zero means
        /// none; DeactivateExcel checks it and resets it to zero.
        /// </summary>
        int iLastIndex = 0;
        /// <summary>
        /// A scratch value holding the index of the last marker found by GetPosition.
        /// </summary>
        int PosOFEmbed;
        Word.Document d;
        /// <summary>
        /// The document's plain text, in which each embedded object shows up as char code 1.
        /// GetPosition scans it for these markers.
        /// </summary>
        public string TempOrgText;
        CompareDocsMain ofrmMain;
        /// <summary>
        /// The Word document used as a paste target for RTF from Excel. It starts as the form's
        /// Dummy, and GetData replaces it with the document loaded in axWebBrowser2.
        /// </summary>
        Word.Document dForEmbedExcel;
        /// <summary>
        /// The 1-based shape index of the object coloured by the last MarkEmbedData call, which
        /// ClearMaking reopens to clear its cells.
        /// </summary>
        int iPreviousMarkObjectNo;
        int iPreviousMarkRow;
        string sPreviousMarkCol;
        string sPreviousColNameEnd;
        int iPreviousNoOfRowEnd;
        /// <summary>
        /// Set by MarkEmbedData and cleared only when ClearMaking succeeds, so a failed clear is
        /// tried again on the next call.
        /// </summary>
        bool fClearMarking;
        /// <summary>
        /// The plain-text range highlighted by the last MarkEmbedData call, removed by ClearMaking
        /// while fClearSimpleMarking is set.
        /// </summary>
        int iPreviousTextMarkStart;
        int iPreviousTextMarkEnd;
        /// <summary>
        /// Filled by GetOrgPos when a difference starts in plain text and ends inside an object:
        /// the start and length of the plain part. MarkEmbedData highlights that part and zeroes
        /// both; a length of zero or less means nothing is pending.
        /// </summary>
        int iTextMarkStarBeforeTable;
        int iTextMarkEndBeforeTable;
        bool fClearSimpleMarking;

        /// <summary>
        /// orgText_tmp is only read here: its current string is kept in TempOrgText, so a later
        /// reassignment by the caller is not seen. The browser parameter is not stored.
        /// </summary>
        public EmbedExcel(Word.Document doc, ref string orgText_tmp, CompareDocsMain of, ref AxSHDocVw.AxWebBrowser HiddenBrowserForEmbedExcel)
        {
            ofrmMain = of;
            d = doc;
            TempOrgText = orgText_tmp;
            aEmbedExcel.Clear();
            aEmbedExcel.Add(new System.Collections.ArrayList());        //0 - Excel Data           
            aEmbedExcel.Add(new System.Collections.ArrayList());        //1 - Position
            aEmbedExcel.Add(new System.Collections.ArrayList());        //2 - embed data count
            aEmbedExcel.Add(new ArrayList());                           //3 - FromPos
            aEmbedExcel.Add(new System.Collections.ArrayList());        //4 - Range Start
            aEmbedExcel.Add(new System.Collections.ArrayList());        //5 - Range End
            aEmbedExcel.Add(new System.Collections.ArrayList());        //6 - Row heaiden array mixed()
            aEmbedExcel.Add(new System.Collections.ArrayList());        //7 - Embed Excel Type
            aEmbedExcel.Add(new System.Collections.ArrayList());        //8 - Coloumn Heiden array
            aEmbedExcel.Add(new System.Collections.ArrayList());        //9 - FldCode Len 
            // This is only a placeholder until GetData reloads the browser and takes its document
            // instead.
            dForEmbedExcel = ofrmMain.Dummy;
        }

        /// <summary>
        /// Recreates axWebBrowser2 at its current URL and blocks, pumping messages with DoEvents,
        /// until the control reports READYSTATE_COMPLETE, so GetData has a freshly loaded document
        /// to paste into. Failures while disposing or recreating the control are swallowed. A
        /// navigation error shows a message box, and the method still waits afterwards.
        /// </summary>
        private void ReloadTmpDoc()
        {
            try
            {
                // The URL has to be read before Dispose, because the control is replaced right
                // after.
                string sURL = ofrmMain.axWebBrowser2.LocationURL.ToString();
                ofrmMain.axWebBrowser2.Dispose();
                ofrmMain.InitAxWebBrowser2();
                object Url = sURL;
                // The same null object is passed for every optional argument of Navigate2.
                object Flags = null; ;
                try
                {
                    ofrmMain.axWebBrowser2.Navigate2(ref Url, ref Flags, ref Flags, ref Flags, ref Flags);
                }
                catch (Exception ex2)
                {
                    System.Windows.Forms.MessageBox.Show(ex2.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                while (ofrmMain.axWebBrowser2.ReadyState != SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Appends the index of each char-1 marker in TempOrgText to slot 1, in text order. For
        /// "a\x01bc\x01d" (length 6), the first search covers 5 chars from index 0 and finds 1, and
        /// the next search covers 4 chars from index 2 and finds 4, so slot 1 becomes [1, 4].
        /// </summary>
        private void GetPosition()
        {
            General objGen = new General();
            int iEmbedObjCount = objGen.CharCount(ref TempOrgText, Convert.ToChar(1));
            int iTempPos = 0;
            // The first search spans Length-1 chars from index 0. Each later search runs from just
            // past the previous marker to the end of the text.
            int length = TempOrgText.Length - 1; ;
            for (int embedCount = 0; embedCount < iEmbedObjCount; embedCount++)
            {
                PosOFEmbed = TempOrgText.IndexOf(Convert.ToChar(1), iTempPos, length);
                ((System.Collections.ArrayList)aEmbedExcel[1]).Add(PosOFEmbed);
                iTempPos = PosOFEmbed + 1;
                length = TempOrgText.Length - iTempPos;
            }
        }

        /// <summary>
        /// Reads every inline shape of d in order. It fills slots 0, 2 and 3 (and, through
        /// AddObjectType and GetHiddenRows, slots 4 to 9) for each one. Excel sheets and charts
        /// without a link source are opened in place, and their visible range is copied to the
        /// clipboard and stored as text. Other shapes and failures get placeholder entries, so that
        /// index i-1 in each slot still refers to shape i.
        /// </summary>
        private void GetData()
        {
            General objGen = new General();
            int iEmbedObjCount = d.InlineShapes.Count;
            // The clipboard is emptied first so that an earlier clipboard content is not read as
            // sheet data.
            Clipboard.SetDataObject("", false);
            int iAdjustEmbeddedPos = 0;
            int iLenoftxt = 0;
            ReloadTmpDoc();
            // The reloaded browser's document becomes the paste target for every object in this
            // call.
            dForEmbedExcel = (Word.Document)ofrmMain.axWebBrowser2.Document;

            // Shapes are 1-based. Shape i is paired with marker i-1 in slot 1, so the shapes and
            // the markers must appear in the same order.
            for (int i = 1; i <= iEmbedObjCount; i++)
            {
                ofrmMain.panMessage.Text = "Reading Excel Object " + i + " ...";
                int iEmbedNo = i;
                int iChar;
                int iFieldCodeLen = 0;
                string sEmbedType = "";
                try
                {
                    // ClassType is tried first. If reading it throws, ProgID is used instead, and
                    // the field code length is read in both cases.
                    try
                    {
                        sEmbedType = d.InlineShapes.Item(iEmbedNo).OLEFormat.ClassType.ToString();
                        iFieldCodeLen = d.InlineShapes.Item(iEmbedNo).Field.Code.Text.Length;
                    }
                    catch
                    {
                        sEmbedType = d.InlineShapes.Item(iEmbedNo).OLEFormat.ProgID.ToString();
                        iFieldCodeLen = d.InlineShapes.Item(iEmbedNo).Field.Code.Text.Length;
                    }
                    // This appends this object's slot 7 and slot 9 entries before any other slot.
                    // That is why the placeholder branches below overwrite index i-1 in those two
                    // slots instead of appending.
                    AddObjectType(ref sEmbedType, ref iFieldCodeLen);
                    if (sEmbedType == "Excel.Sheet.8" || sEmbedType == "Excel.Chart.8" || sEmbedType=="Excel.Sheet.5" )
                    {
                        string sSourceName="";
                        // If reading SourceName throws, the name stays empty and the object is
                        // read as embedded. Only a non-empty source name sends it to the
                        // placeholder branch.
                        try
                        {
                            sSourceName = d.InlineShapes.Item(iEmbedNo).LinkFormat.SourceName.ToString();
                        }
                        catch { }
                        if (sSourceName == "")
                        {
                            // DeactivateExcel later uses this index to close the last opened
                            // object.
                            iLastIndex = iEmbedNo;
                            Excel.Application ExcelApp;
                            try
                            {
                                System.Windows.Forms.Application.DoEvents();
                                // The selection is placed in the document before the object is
                                // activated in place. Edit is tried if Activate fails, and a
                                // message is shown if both fail.
                                d.Characters.Item(2).Select();
                                try
                                {
                                    d.InlineShapes.Item(iEmbedNo).OLEFormat.Activate();
                                }
                                catch
                                {
                                    try
                                    {
                                        d.InlineShapes.Item(iEmbedNo).OLEFormat.Edit();
                                    }
                                    catch
                                    {
                                        MessageBox.Show("Linked source is missing.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                object obj = null;
                                // The object is read a second time if the first read throws. If
                                // both reads fail, obj stays null, wb.Application throws, and the
                                // outer catch skips straight to storing whatever richTextBox1
                                // currently holds.
                                try
                                {
                                    obj = d.InlineShapes.Item(iEmbedNo).OLEFormat.Object;
                                }
                                catch
                                {
                                    try
                                    {
                                        obj = d.InlineShapes.Item(iEmbedNo).OLEFormat.Object;
                                    }
                                    catch (Exception ex2)
                                    {
                                        System.Windows.Forms.MessageBox.Show(ex2.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                Excel.Workbook wb = (Microsoft.Office.Interop.Excel.Workbook)obj;
                                ExcelApp = wb.Application;
                                try
                                {
                                    ExcelApp.ActiveWindow.FreezePanes = false;
                                }
                                catch
                                { }
                                try
                                {
                                    // Stores the first and last visible cells and the hidden row
                                    // and column gaps of this sheet in slots 4, 5, 6 and 8.
                                    GetHiddenRows(ExcelApp);
                                }
                                catch
                                { }
                                try
                                {
                                    HideToolBars(ExcelApp);
                                }
                                catch
                                { }
                                d.UndoClear();
                                try
                                {
                                    object missing = System.Type.Missing;
                                    // Only the range shown in the object's window is copied.
                                    // GetHiddenRows describes that same range, which keeps row and
                                    // column numbers consistent for MarkEmbedData.
                                    object oFirstCopy=ExcelApp.ActiveWindow.VisibleRange.Copy(missing);
                                    oFirstCopy.ToString();
                                    // The empty loop only uses up time between the two copies. The
                                    // clipboard is read after the second copy.
                                    for (int iWait = 1; iWait < 1000000; iWait++)
                                    {
                                    }
                                    object oCopy = ExcelApp.ActiveWindow.VisibleRange.Copy(missing);
                                    oCopy.ToString();
                                }
                                catch
                                {
                                    MessageBox.Show("Cannot read the data from Embedded Object.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                System.Windows.Forms.IDataObject iData = Clipboard.GetDataObject();

                                bool bRtf = iData.GetDataPresent(DataFormats.Rtf);

                                // When RTF is available, it is pasted into dForEmbedExcel, and
                                // that whole document is then selected and copied back. The text
                                // read below then comes from the Word paste; without RTF, Excel's
                                // own clipboard text is used.
                                if (bRtf)
                                {
                                    try
                                    {
                                        object missing = System.Type.Missing;
                                        object oDataType = (Word.WdPasteDataType.wdPasteRTF);
                                        ((Word._Document)dForEmbedExcel).Activate();
                                        ((Word._Document)dForEmbedExcel).Select();
                                        ((Word._Application)dForEmbedExcel.Application).Selection.Paste();

                                        ((Word._Document)dForEmbedExcel).Select();
                                        ((Word._Application)dForEmbedExcel.Application).Selection.PasteSpecial(ref missing, ref missing, ref missing, ref missing, ref oDataType, ref missing, ref missing);
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            // After a DoVerb call on the browser the RTF paste is
                                            // tried again, and a plain Paste is the last resort.
                                            // All failures here are silent.
                                            ofrmMain.axWebBrowser2.DoVerb(-4);
                                            object missing = System.Type.Missing;
                                            ((Word._Document)dForEmbedExcel).Select();
                                            object oDataType = (Word.WdPasteDataType.wdPasteRTF);
                                            ((Word._Application)dForEmbedExcel.Application).Selection.PasteSpecial(ref missing, ref missing, ref missing, ref missing, ref oDataType, ref missing, ref missing);
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                ((Word._Document)dForEmbedExcel).Select();
                                                ((Word._Application)dForEmbedExcel.Application).Selection.Paste();
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    try
                                    {
                                        // The clipboard is emptied before the Word copy so that
                                        // only the pasted document's content remains on it.
                                        Clipboard.SetDataObject("", false);
                                        ((Word._Document)dForEmbedExcel).Activate();
                                        ((Word._Document)dForEmbedExcel).Select();

                                        ((Word._Application)dForEmbedExcel.Application).Selection.Copy();
                                    }
                                    catch
                                    {
                                    }
                                }
                                try
                                {
                                    // richTextBox1 holds the text until it is read below. If the
                                    // clipboard has no text format, the read throws and the catch
                                    // still quits Excel.
                                    ofrmMain.richTextBox1.Text = Clipboard.GetDataObject().GetData(DataFormats.Text).ToString();
                                    Clipboard.SetDataObject("", false);
                                    ((Excel._Application)ExcelApp).Quit();
                                    ExcelApp = null;
                                }
                                catch
                                {
                                    // With no text on the clipboard the sheet's server is still
                                    // ended.
                                    ((Excel._Application)ExcelApp).Quit();
                                }
                            }
                            catch
                            {
                            }
                            // The text is taken and the box is cleared, so the next object does
                            // not start with this one's text.
                            string sOrgtext = ofrmMain.richTextBox1.Text;
                            ofrmMain.richTextBox1.Text = "";

                            // This is the marker's position plus the lengths of all earlier Excel
                            // texts, that is, where the marker sits once those texts have been
                            // inserted. For markers [10, 50] and a first text of 100 chars, the
                            // second object gets 50 + 100 = 150.
                            iChar = Convert.ToInt32(((System.Collections.ArrayList)aEmbedExcel[1])[i - 1].ToString()) + iAdjustEmbeddedPos;
                            System.Text.StringBuilder strToReplace = new System.Text.StringBuilder(sOrgtext);

                            // Row ends become \x0007 and cells stay tab-separated. MarkEmbedData
                            // counts these characters to turn an offset into a row and a column.
                            strToReplace.Replace('\n', '\x0007');       //when duplicat \n found
                            // The stored length is measured after filtering, so slot 2 and slot 0
                            // always agree.
                            objGen.FilterWordText(ref strToReplace);

                            ((System.Collections.ArrayList)aEmbedExcel[2]).Add(strToReplace.Length);
                            // This is a running total: each Excel object read adds 27 for a chart
                            // or 25 otherwise. The second of two sheets therefore gets iChar + 50
                            // in slot 3. For markers [10, 50], a sheet of 100 chars followed by a
                            // chart gives slot 3 = [35, 150 + 52 = 202].
                            if (sEmbedType == "Excel.Chart.8")
                            {
                                iLenoftxt += 27;
                            }
                            else
                            {
                                iLenoftxt += 25;
                            }

                            ((System.Collections.ArrayList)aEmbedExcel[3]).Add(iChar + iLenoftxt);
                            iAdjustEmbeddedPos += strToReplace.Length;
                            ((System.Collections.ArrayList)aEmbedExcel[0]).Add(strToReplace.ToString());
                            sOrgtext = null;
                            // The clipboard is emptied so the next object starts from nothing.
                            Clipboard.SetDataObject("", false);
                        }
                        else
                        {
                            // AddObjectType already gave this object its slot 7 and 9 entries;
                            // a linked sheet is not read, so they are set to an unread object's.
                            ((System.Collections.ArrayList)aEmbedExcel[0]).Add("");
                            ((System.Collections.ArrayList)aEmbedExcel[2]).Add(0);
                            ((System.Collections.ArrayList)aEmbedExcel[3]).Add(0);
                            ((System.Collections.ArrayList)aEmbedExcel[4]).Add("");
                            ((System.Collections.ArrayList)aEmbedExcel[5]).Add("");
                            ((System.Collections.ArrayList)aEmbedExcel[6]).Add("");
                            ((System.Collections.ArrayList)aEmbedExcel[8]).Add("");
                            ((System.Collections.ArrayList)aEmbedExcel[7])[i - 1] = "NE";
                            ((System.Collections.ArrayList)aEmbedExcel[9])[i - 1] = 0;
                        }
                    }
                    else
                    {
                        ((System.Collections.ArrayList)aEmbedExcel[0]).Add("");
                        ((System.Collections.ArrayList)aEmbedExcel[2]).Add(0);
                        ((System.Collections.ArrayList)aEmbedExcel[3]).Add(0);
                        ((System.Collections.ArrayList)aEmbedExcel[4]).Add("");
                        ((System.Collections.ArrayList)aEmbedExcel[5]).Add("");
                        ((System.Collections.ArrayList)aEmbedExcel[6]).Add("");
                        ((System.Collections.ArrayList)aEmbedExcel[8]).Add("");
                        ((System.Collections.ArrayList)aEmbedExcel[7])[i - 1] = "NE";
                        ((System.Collections.ArrayList)aEmbedExcel[9])[i - 1] = 0;
                    }
                }
                catch
                {
                    ((System.Collections.ArrayList)aEmbedExcel[0]).Add("");
                    ((System.Collections.ArrayList)aEmbedExcel[2]).Add(0);
                    ((System.Collections.ArrayList)aEmbedExcel[3]).Add(0);
                    ((System.Collections.ArrayList)aEmbedExcel[4]).Add("");
                    ((System.Collections.ArrayList)aEmbedExcel[5]).Add("");
                    ((System.Collections.ArrayList)aEmbedExcel[6]).Add("");
                    ((System.Collections.ArrayList)aEmbedExcel[8]).Add("");
                    ((System.Collections.ArrayList)aEmbedExcel[7]).Add("NE");
                    ((System.Collections.ArrayList)aEmbedExcel[9]).Add(0);
                }
            }
        }
        /// <summary>
        /// Maps the type name to slot 7's code and stores the field code length plus 3 in slot 9.
        /// For example, "Excel.Sheet.8" with a 20-char code gives "EW" and 23. IntegrateEmbedData
        /// pads with that many spaces, and GetOrgPos and MarkEmbedData subtract it.
        /// </summary>
        private void AddObjectType(ref string EmbedType, ref int iFieldCodeLen)
        {
            try
            {
                if (EmbedType == "Excel.Sheet.8" || EmbedType == "Excel.Sheet.5")
                {
                    ((System.Collections.ArrayList)aEmbedExcel[7]).Add("EW");
                    ((System.Collections.ArrayList)aEmbedExcel[9]).Add(iFieldCodeLen + 3);
                }
                else if (EmbedType == "Excel.Chart.8")
                {
                    ((System.Collections.ArrayList)aEmbedExcel[7]).Add("EC");
                    ((System.Collections.ArrayList)aEmbedExcel[9]).Add(iFieldCodeLen + 3);
                }
                else
                {
                    ((System.Collections.ArrayList)aEmbedExcel[7]).Add("NE");
                    ((System.Collections.ArrayList)aEmbedExcel[9]).Add(iFieldCodeLen + 3);
                }
            }
            catch
            {
                ((System.Collections.ArrayList)aEmbedExcel[7]).Add("EW");
                ((System.Collections.ArrayList)aEmbedExcel[7]).Add("EC");
                ((System.Collections.ArrayList)aEmbedExcel[7]).Add("EC");
            }
        }
        /// <summary>
        /// Builds the compare text by cutting orgText at each marker in slot 1 and appending, after
        /// each EW or EC marker, slot 9 spaces and that object's text with tabs turned into spaces.
        /// Objects marked NE add nothing, and their text segment is carried into the next one.
        /// </summary>
        public string IntegrateEmbedData(string orgText)
        {
            int LastPos = 0;
            int LenOfOrgTxt = orgText.Length;
            int remTxtLen;
            string newText = "";
            for (int i = 0; i < ((System.Collections.ArrayList)aEmbedExcel[1]).Count; i++)
            {
                // For markers [10, 50], the first pass gives 10 - 0 - 1 = 9, and Substring(0, 10)
                // takes chars 0 to 9. The second pass gives 50 - 10 - 1 = 39, and Substring(10,
                // 40) takes chars 10 to 49.
                remTxtLen = Convert.ToInt32(((System.Collections.ArrayList)aEmbedExcel[1])[i].ToString()) - LastPos - 1;
                string sFieldCode_space = "";
                try
                {
                    // If slot 9 has no usable entry, no padding is added.
                    int iSpaceCount = (int)((System.Collections.ArrayList)aEmbedExcel[9])[i];
                    for (int c = 1; c <= iSpaceCount; c++)
                    {
                        sFieldCode_space += " ";
                    }
                }
                catch
                { }
                // Holds the highest slot 7 index holding "EW" or "EC", or -1 when there is none
                // (ArrayList.LastIndexOf compares by value). The object at that index gets one
                // extra space before its padding.
                int iLastExcelTypeIndex = 0;
                try
                {
                    if (((System.Collections.ArrayList)aEmbedExcel[7]).LastIndexOf("EW") > ((System.Collections.ArrayList)aEmbedExcel[7]).LastIndexOf("EC"))
                    {
                        iLastExcelTypeIndex = ((System.Collections.ArrayList)aEmbedExcel[7]).LastIndexOf("EW");
                    }
                    else
                    {
                        iLastExcelTypeIndex = ((System.Collections.ArrayList)aEmbedExcel[7]).LastIndexOf("EC");
                    }

                }
                catch
                { }
                // Only sheets and charts are spliced in. For an NE entry, LastPos does not move,
                // so its text stays in the next segment.
                if (((System.Collections.ArrayList)aEmbedExcel[7])[i].ToString() == ("EC") || ((System.Collections.ArrayList)aEmbedExcel[7])[i].ToString() == ("EW"))   //Validate the Excel type(Excel chart and Excel sheet)
                {
                    try
                    {
                        if (i == iLastExcelTypeIndex)
                        {
                            newText = newText + orgText.Substring(LastPos, remTxtLen + 1) + " " + sFieldCode_space + ((System.Collections.ArrayList)aEmbedExcel[0])[i].ToString().Replace('\x0009', ' ');
                        }
                        else
                        {
                            newText = newText + orgText.Substring(LastPos, remTxtLen + 1) + sFieldCode_space + ((System.Collections.ArrayList)aEmbedExcel[0])[i].ToString().Replace('\x0009', ' ');
                        }
                    }
                    catch
                    {
                    }
                    // LastPos advances even when the Substring above threw, so later segments keep
                    // their positions.
                    LastPos = LastPos + remTxtLen + 1;
                }
            }
            // LastPos is still 0 when no Excel object was spliced in, or when the only one sits at
            // index 0. In that case the whole of orgText follows newText.
            if (LastPos == 0)
            {
                remTxtLen = LenOfOrgTxt - LastPos; //::to Handle Embed at End 
                orgText = newText + orgText.Substring(LastPos, remTxtLen);
            }
            else
            {
                // Starts one past LastPos, so the char at LastPos (the last spliced marker) is
                // left out of the tail.
                remTxtLen = LenOfOrgTxt - (LastPos + 1); //::to Handle Embed at End 
                orgText = newText + orgText.Substring(LastPos + 1, remTxtLen);
            }
            return orgText;
        }

        /// <summary>
        /// Maps a compare position in aPos[0] back to a position. When it falls inside an object's
        /// text, aPos[1] is set to the object index and aPos[0] becomes the offset within that
        /// text. Otherwise aPos[0] is reduced by the sheet text lengths passed over. iLength is the
        /// difference length; aPos[1] is expected to be -1 on entry for the plain-text case.
        /// </summary>
        public void GetOrgPos(ref int[] aPos, ref int iLength, int iColorIndex)
        {
            int newPos1;
            int EmbedSeg;
            int CountOfChar = 0;
            newPos1 = aPos[0];
            EmbedSeg = 0;
            // Walks the object starts in slot 3, summing lengths from slot 2. With starts [35,
            // 202] and lengths [100, 80], position 60 lies inside object 0 and becomes offset 25
            // with aPos[1] = 0. Position 150 passes object 0 (CountOfChar 100), stops before 202,
            // and ends as 50.
            for (EmbedSeg = 0; EmbedSeg < ((System.Collections.ArrayList)aEmbedExcel[3]).Count; EmbedSeg++)
            {                                                               //Loop for each embeded excel data
                if (newPos1 <= Convert.ToInt32(((System.Collections.ArrayList)aEmbedExcel[3])[EmbedSeg].ToString()))
                {                                                           //if new pos smaller than embeded start pos
                    break;                                                  //exit
                }
                CountOfChar = CountOfChar + Convert.ToInt32(((System.Collections.ArrayList)aEmbedExcel[2])[EmbedSeg].ToString());
                if (newPos1 < Convert.ToInt32(((System.Collections.ArrayList)aEmbedExcel[3])[EmbedSeg].ToString()) + Convert.ToInt32(((System.Collections.ArrayList)aEmbedExcel[2])[EmbedSeg].ToString()))
                {                                                          //if new pos + Count of char smaller than embeded start pos + no of char
                    newPos1 = newPos1 - Convert.ToInt32(((System.Collections.ArrayList)aEmbedExcel[3])[EmbedSeg].ToString());
                    CountOfChar = 0;
                    aPos[1] = EmbedSeg;                                     //store seg no
                    break;
                }
            }

            // If the loop ran past the last object, EmbedSeg equals the count and the slot reads
            // throw. The catch then leaves only the subtraction below.
            try
            {
                int iEmbedStart;
                int iEmbedLength;
                int iEmbedEnd;
                int iFullLength;
                int iPadding;

                iEmbedStart = Convert.ToInt32(((System.Collections.ArrayList)aEmbedExcel[3])[EmbedSeg].ToString());
                iEmbedLength = Convert.ToInt32(((System.Collections.ArrayList)aEmbedExcel[2])[EmbedSeg].ToString());


                iEmbedEnd = iEmbedStart + iEmbedLength;
                iFullLength = iLength;

                // The difference starts in plain text but ends inside object EmbedSeg. iLength is cut
                // to the chars before the object minus the padding, and that part is saved for
                // MarkEmbedData to highlight as plain text.
                if (aPos[1] == -1)
                {
                    // For example, start 35, length 100 and padding 28 with aPos[0] 5 and iLength
                    // 40: the end, 45, lies strictly between 35 and 135. The plain part is then 35
                    // - (5 + 28) = 2 chars from position 5, and it can be zero or negative.
                    if (newPos1 + iLength < iEmbedEnd && newPos1 + iLength > iEmbedStart)
                    {

                        iPadding = (int)((System.Collections.ArrayList)aEmbedExcel[9])[EmbedSeg];
                        iLength = iEmbedStart - (newPos1 + iPadding);
                        int iCharCount = 0;
                        for (int iCount = 0; iCount < EmbedSeg; iCount++)
                        {
                            iCharCount = iCharCount + (int)((System.Collections.ArrayList)aEmbedExcel[2])[iCount];
                        }
                        // The plain start is reduced by the lengths of all earlier objects' texts,
                        // just as for a position that lies wholly in plain text.
                        aPos[0] = aPos[0] - iCharCount;

                        iTextMarkStarBeforeTable = aPos[0];
                        iTextMarkEndBeforeTable = iLength;
                        aPos[1] = EmbedSeg;
                        // This makes the subtraction below leave offset 1 inside object EmbedSeg.
                        // iLength goes back to its full value, so the caller sees it unchanged.
                        newPos1 = CountOfChar + 1;
                        iLength = iFullLength;
                    }
                }
            }
            catch
            {
            }
            // When the position is inside an object, CountOfChar was reset to 0, and newPos1
            // already holds the offset within that object's text.
            newPos1 = newPos1 - CountOfChar;
            aPos[0] = newPos1;
        }

        /// <summary>
        /// Highlights iLenToHighLight chars from iStart in doc. Errors are swallowed, so bad ranges
        /// leave no highlight.
        /// </summary>
        private void MarkSimpleText(int iStart, int iLenToHighLight, Word.Document doc, Word.WdColorIndex ColorIndex)
        {
            object range_start;
            object range_end;
            range_start = iStart;
            // The end is exclusive of the count, so for start 5 and length 2 the range is 5 to 7.
            range_end = iLenToHighLight + iStart;
            try
            {
                doc.Range(ref range_start, ref range_end).FormattedText.HighlightColorIndex = ColorIndex;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Closes the object that GetData left open. It clicks the object's field and undoes once
        /// in Excel. If that fails, it deletes the shape and undoes once in Word, which reverts the
        /// deletion. iLastIndex is always reset to zero, even when both attempts fail.
        /// </summary>
        public void DeactivateExcel()
        {
            try
            {
                try
                {
                    if (iLastIndex > 0)
                    {
                        d.InlineShapes.Item(iLastIndex).Field.DoClick();
                        Excel.Workbook wb = (Microsoft.Office.Interop.Excel.Workbook)d.InlineShapes.Item(iLastIndex).OLEFormat.Object;
                        wb.Application.Undo();
                    }
                }
                catch
                {
                    try
                    {
                        d.InlineShapes.Item(iLastIndex).Delete();
                        object iUndoCount = 1;
                        d.Undo(ref iUndoCount);
                    }
                    catch
                    {
                    }

                }
            }
            finally
            {
                iLastIndex = 0;
            }
        }
        /// <summary>
        /// Refreshes slot 1 from TempOrgText on every call. The first call reads the objects with
        /// GetData. Later calls only rebuild slot 3 from the new marker positions and the stored
        /// lengths and padding.
        /// </summary>
        public void ConvertEmbedExcelToWordTable()
        {
            if (((System.Collections.ArrayList)aEmbedExcel[1]).Count > 0)
            {
                ((System.Collections.ArrayList)aEmbedExcel[1]).Clear();
            }
            GetPosition();
            // An empty slot 0 means GetData has not stored anything yet.
            if (((System.Collections.ArrayList)aEmbedExcel[0]).Count == 0)
            {
                // The pane is put in web view at 100% while objects are read, and set to print
                // view afterwards.
                d.ActiveWindow.ActivePane.View.Type = Word.WdViewType.wdWebView;
                d.ActiveWindow.ActivePane.View.Zoom.Percentage = 100;
                GetData();
                d.ActiveWindow.ActivePane.View.Type = Word.WdViewType.wdPrintView;

            }
            else
            {
                ((System.Collections.ArrayList)aEmbedExcel[3]).Clear();

                // Start a = marker a + lengths of texts 0..a-1 + padding 0..a. For markers [10,
                // 50], lengths [100, 80] and padding [28, 28], this gives [38, 50 + 100 + 56 =
                // 206]. This differs from the fixed 25 and 27 steps GetData uses.
                int count = ((System.Collections.ArrayList)aEmbedExcel[1]).Count;
                int iCharCount = 0;
                int iFielcodeLenth = 0;
                try
                {
                    if ((int)((System.Collections.ArrayList)aEmbedExcel[9])[0] != 0)
                    {
                        iFielcodeLenth = (int)((System.Collections.ArrayList)aEmbedExcel[9])[0];
                    }
                }
                catch
                {
                }
                ((System.Collections.ArrayList)aEmbedExcel[3]).Add(((int)((System.Collections.ArrayList)aEmbedExcel[1])[0] + iFielcodeLenth));
                for (int a = 1; a < count; a++)
                {
                    iCharCount = iCharCount + (int)((System.Collections.ArrayList)aEmbedExcel[2])[a - 1];
                    if ((int)((System.Collections.ArrayList)aEmbedExcel[9])[a] != 0)
                    {
                        iFielcodeLenth = iFielcodeLenth + (int)((System.Collections.ArrayList)aEmbedExcel[9])[a];
                    }
                    ((System.Collections.ArrayList)aEmbedExcel[3]).Add(((int)((System.Collections.ArrayList)aEmbedExcel[1])[a] + iCharCount + iFielcodeLenth));
                }
            }
        }

        /// <summary>
        /// Colours the cells of object EmbedNo that hold the NoOfChar chars starting at offset
        /// StartPos in slot 0's text. Rows are counted by \x0007 and columns by tabs, and these
        /// counts are offset by slot 4's start cell and by the hidden rows and columns. StartPos
        /// and EmbedNo come from GetOrgPos (aPos[0], aPos[1]).
        /// </summary>
        public void MarkEmbedData(ref int StartPos, ref int NoOfChar, int EmbedNo, int iColorIndex)
        {

            // This handles a plain part saved by GetOrgPos. It is highlighted in d, and NoOfChar
            // loses that part and the object's padding. For example, 40 - (2 + 28) leaves 10 chars
            // inside the object.
            if (iTextMarkEndBeforeTable > 0)
            {
                Word.WdColorIndex color1 = (Microsoft.Office.Interop.Word.WdColorIndex)iColorIndex;
                MarkSimpleText(iTextMarkStarBeforeTable, iTextMarkEndBeforeTable, d, color1);
                NoOfChar = NoOfChar - (iTextMarkEndBeforeTable + (int)((System.Collections.ArrayList)aEmbedExcel[9])[EmbedNo]);
            }

            // The plain range is remembered for ClearMaking, and the pending range is zeroed so it
            // is highlighted only once.
            iPreviousTextMarkStart = iTextMarkStarBeforeTable;
            iPreviousTextMarkEnd = iTextMarkEndBeforeTable;
            iTextMarkStarBeforeTable = 0;
            iTextMarkEndBeforeTable = 0;
            fClearSimpleMarking = true;
            string Data;
            string CompData;
            CompData = ((System.Collections.ArrayList)aEmbedExcel[0])[EmbedNo].ToString();
            try
            {
                // If the length runs past the end, the catch below takes a shorter piece; if
                // StartPos itself is past the end, that also throws.
                Data = CompData.Substring(StartPos, NoOfChar);
            }
            catch
            {
                // When the length runs past the end, up to 10 chars are taken instead.
                Data = CompData.Substring(StartPos, Math.Min(10, CompData.Length - StartPos));
            }
            General objGen = new General();
            string tData;
            int iTempStartPos;
            int li;
            int icc;
            int iCharCount;
            int iTabsBefore;
            int iFirstRow;
            int iCharCode;
            char cFirstColumn = 'A';
            string subcolname;
            char CharCodeOfCellCode;
            int CharCodeOfAddedCol;
            int CharCode;
            int NoOfTab;
            // This is a 1-based row within the copied range. One \x0007 before StartPos gives row
            // 2.
            tData = CompData.Substring(0, StartPos);
            iTempStartPos = objGen.CharCount(ref tData, '\x0007');
            iTempStartPos = iTempStartPos + 1;
            try
            {
                // The row of slot 4's start cell is added. For "$B$3", the text after the last '$'
                // is 3, so row 2 becomes 4; a missing or unparsable address leaves it unchanged.
                li = ((System.Collections.ArrayList)aEmbedExcel[4])[EmbedNo].ToString().LastIndexOf('$') + 1;
                icc = ((System.Collections.ArrayList)aEmbedExcel[4])[EmbedNo].ToString().Length;
                iFirstRow = System.Convert.ToInt32(((System.Collections.ArrayList)aEmbedExcel[4])[EmbedNo].ToString().Substring(li, icc - li));
                iTempStartPos = iTempStartPos + iFirstRow - 1;
            }
            catch
            {
            }
            try
            {
                // Hidden rows listed in slot 6 push the row down so that it matches the sheet's
                // own numbering.
                iTempStartPos = AddCountOfHiddenRows(ref iTempStartPos, ref EmbedNo);
            }
            catch
            { }
            // The tabs counted from the last row break to StartPos give the zero-based column
            // within that row.
            iCharCount = tData.LastIndexOf('\x0007');
            string newdata;
            if (iCharCount > -1)
            {
                newdata = tData.Substring(iCharCount, tData.Length - iCharCount);
            }
            else
            {
                newdata = tData;
            }
            iTabsBefore = objGen.CharCount(ref newdata, '\x0009');
            try
            {
                // This takes the column letters of slot 4's start, "B" for "$B$3". Convert.ToChar
                // accepts only one character, so a two-letter column throws and 'A' is kept.
                iCharCode = ((System.Collections.ArrayList)aEmbedExcel[4])[EmbedNo].ToString().LastIndexOf('$');
                subcolname = ((System.Collections.ArrayList)aEmbedExcel[4])[EmbedNo].ToString().Substring(1, iCharCode - 1);

                cFirstColumn = System.Convert.ToChar(subcolname);
            }
            catch
            {
            }
            CharCode = 0;

            // This is the number of rows the marked text spans: one plus its \x0007 count.
            CharCode = objGen.CharCount(ref Data, '\x0007') + 1;
            NoOfTab = 0;

            // The end column comes from the tabs in Data's last row. When Data spans rows, the
            // count starts at its last \x0007 and drops Data's final char.
            if (CharCode == 1)
            {
                NoOfTab = objGen.CharCount(ref Data, '\x0009');
            }
            else
            {
                icc = Data.LastIndexOf('\x0007');
                string tdataNew = Data.Substring(icc, Data.Length - icc - 1);
                NoOfTab = objGen.CharCount(ref tdataNew, '\x0009');
            }
            CharCodeOfCellCode = 'A';
            // For tData "x\ty\x0007a\tb\t", Data "c\td" and start "$B$3": there are 2 tabs before,
            // so 'A' + 2 + 1 gives 'D'. Row 2 + 3 - 1 gives 4, and Data's 1 tab ends at 'E', so
            // the range is D4:E4. Hidden columns are then applied to the char code.
            CharCodeOfCellCode = (char)(CharCodeOfCellCode + iTabsBefore);
            CharCodeOfCellCode = (char)(CharCodeOfCellCode + (cFirstColumn - 'A'));
            try
            {
                CharCodeOfAddedCol = CharCodeOfCellCode;
                CharCodeOfCellCode = (char)AddCountOfHiddenCols(ref CharCodeOfAddedCol, ref EmbedNo);
            }
            catch
            { }

            char CharCodeOfEndCol = (char)(CharCodeOfCellCode + NoOfTab);
            int iEndRow = iTempStartPos + (CharCode - 1);

            d.Activate();
            // ActivateEmbeddedExcelObject is given a 1-based shape number, while EmbedNo is the
            // zero-based slot index.
            Excel.Workbook oWB = ActivateEmbeddedExcelObject(EmbedNo + 1, ref d, ref ofrmMain);
            string chColumnName = CharCodeOfCellCode.ToString();
            string cellname = CharCodeOfCellCode.ToString() + iTempStartPos.ToString();
            string cellnameend = CharCodeOfEndCol.ToString() + iEndRow;

            // IndexOf('$') is 0 for "$B$3", so Substring(1, 1) gives "B". The same is done with
            // slot 5 for the last column. Only single-letter columns come out whole.
            int iIndex1 = ((System.Collections.ArrayList)aEmbedExcel[4])[EmbedNo].ToString().IndexOf('$') + 1;
            string sFirstColumn = ((System.Collections.ArrayList)aEmbedExcel[4])[EmbedNo].ToString().Substring(1, iIndex1);

            int iIndex1_1 = ((System.Collections.ArrayList)aEmbedExcel[5])[EmbedNo].ToString().IndexOf('$') + 1;
            string sLastColumn = ((System.Collections.ArrayList)aEmbedExcel[5])[EmbedNo].ToString().Substring(1, iIndex1_1);



            // A span over several rows is coloured as up to three ranges. These are the first row
            // from the start column to slot 5's last column, the full rows in between from slot
            // 4's to slot 5's column, and the last row from slot 4's column to the end column.
            if (iEndRow - iTempStartPos > 0)
            {
                int iExcelColorIndex1 = 0;
                int iActualStart = 0;
                iExcelColorIndex1 = ConverColorOfWordToExcel(iColorIndex);


                cellname = CharCodeOfCellCode.ToString() + iTempStartPos.ToString();
                cellnameend = sLastColumn + iTempStartPos;
                HighlightCellRange(oWB, ref cellname, ref cellnameend, ref iExcelColorIndex1);
                if (iEndRow - iTempStartPos > 1)
                {
                    iActualStart = iTempStartPos + 1;
                    int iEnd = iEndRow - 1;
                    cellname = sFirstColumn + iActualStart;
                    string sRangeEnd = ((System.Collections.ArrayList)aEmbedExcel[5])[EmbedNo].ToString();
                    string stringend = sRangeEnd.Substring(1, 1);
                    cellnameend = stringend + iEnd;
                    HighlightCellRange(oWB, ref cellname, ref cellnameend, ref iExcelColorIndex1);
                }
                cellname = sFirstColumn + iEndRow;
                cellnameend = CharCodeOfEndCol.ToString() + iEndRow;
                HighlightCellRange(oWB, ref cellname, ref cellnameend, ref iExcelColorIndex1);
            }
            else
            {
                // A span within one row is coloured directly, and MarkMergeCell then colours the
                // neighbouring cells if the range is merged.
                int iExcelColorIndex2 = 0;
                iExcelColorIndex2 = ConverColorOfWordToExcel(iColorIndex);
                HighlightCellRange(oWB, ref cellname, ref cellnameend, ref iExcelColorIndex2);
                MarkMergeCell(oWB, ref CharCodeOfCellCode, ref iTempStartPos, ref CharCodeOfEndCol, ref iEndRow, ref iExcelColorIndex2);
            }

            // The workbook is closed, and the main form and then the document are activated so
            // that the coloured object is left selected in d.
            WorkBookClose(oWB, ref ofrmMain);

            ofrmMain.Activate();

            d.Activate();
            d.ActiveWindow.Document.InlineShapes.Item(EmbedNo + 1).Select();

            // These values are recorded for ClearMaking; only the shape number is read again
            // there.
            iPreviousMarkObjectNo = EmbedNo + 1;
            iPreviousMarkRow = iTempStartPos;
            sPreviousMarkCol = chColumnName;
            sPreviousColNameEnd = CharCodeOfEndCol.ToString();
            iPreviousNoOfRowEnd = iEndRow;
            fClearMarking = true;
        }

        /// <summary>
        /// Reads the merge area of the marked range. If its address contains a colon, the area
        /// covers more than one cell, so both columns are moved one letter to the right and that
        /// range is also coloured. The column chars passed by ref are changed for the caller.
        /// Errors leave nothing coloured here.
        /// </summary>
        private void MarkMergeCell(Excel.Workbook oWorkBook, ref char ColName, ref int NoOfRow, ref char ColNameEnd, ref int NoOfRowEnd, ref int ExcelColorIndex)
        {
            object missing = System.Type.Missing;
            try
            {
                string cellName = ColName.ToString() + NoOfRow.ToString();
                string cellNameEnd = ColNameEnd.ToString() + NoOfRowEnd;
                string mergeCellRef = oWorkBook.Application.get_Range(cellName, cellNameEnd).MergeArea.get_Address(missing,
                    missing, Excel.XlReferenceStyle.xlA1, missing, missing).ToString();
                string[] mergedSplitedCellRef = mergeCellRef.Split(':');
                if (mergedSplitedCellRef.Length > 1)
                {
                    ColName++;
                    ColNameEnd++;
                    cellName = ColName.ToString() + NoOfRow.ToString();
                    cellNameEnd = ColNameEnd.ToString() + NoOfRowEnd;
                    HighlightCellRange(oWorkBook, ref cellName, ref cellNameEnd, ref ExcelColorIndex);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shifts a column char code past hidden column codes listed in slot 8. Entry 0 of the
        /// split is skipped, and the list is assumed to be ascending. For ",67,68" and code 67
        /// ('C'): 67 &lt;= 67 gives 68, and 68 &lt;= 68 gives 69 ('E').
        /// </summary>
        private int AddCountOfHiddenCols(ref int NoOfRow, ref int EmbedNo)
        {
            string[] strCharNo = ((System.Collections.ArrayList)aEmbedExcel[8])[EmbedNo].ToString().Split(',');
            int tempRow = NoOfRow;
            int count = strCharNo.Length;
            for (int i = 1; i < count; i++)
            {
                if (Convert.ToInt32(strCharNo[i]) <= tempRow)
                {
                    tempRow = tempRow + 1;
                }
                else
                {
                    break;
                }
            }
            return(tempRow);
        }

        /// <summary>
        /// Shifts a row number past hidden rows listed in slot 6, in the same way. For ",2,3,7" and
        /// row 4: 2 &lt;= 4 gives 5, 3 &lt;= 5 gives 6, and 7 &gt; 6 stops, returning 6.
        /// </summary>
        private int AddCountOfHiddenRows(ref int NoOfRow, ref int EmbedNo)
        {
            string[] strRowNo = ((System.Collections.ArrayList)aEmbedExcel[6])[EmbedNo].ToString().Split(',');
            int tempRow=NoOfRow ;
            int count = strRowNo.Length;
            for (int i = 1; i < count; i++)
            {
                if (Convert.ToInt32(strRowNo[i]) <= tempRow)
                {
                    tempRow = tempRow + 1;
                }
                else
                {
                    break;
                }
            }
            return(tempRow);
        }
        /// <summary>
        /// Splits the address of the visible cells, for example "$A$1:$C$4,$A$6:$C$9", into areas.
        /// For each pair of neighbouring areas, GetBetweenNO is given the gap in rows (4 and 6
        /// here) and in column chars, and the results are collected into slots 6 and 8. Slot 4 gets
        /// the first area's start ("$A$1") and slot 5 the last area's end ("$C$9"). If reading the
        /// address fails, all four slots get empty entries.
        /// </summary>
        private void GetHiddenRows(Excel.Application ExApp)
        {

            try
            {
                object missing = System.Type.Missing;
                ExApp.ActiveWindow.ActiveCell.get_Address(true, true, Excel.XlReferenceStyle.xlA1, false, System.Type.Missing);
                ExApp.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell, System.Type.Missing).Row.ToString();
                ExApp.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell, System.Type.Missing).Column.ToString();

                string visibleArea = ExApp.ActiveWindow.VisibleRange.Cells.SpecialCells(Excel.XlCellType.xlCellTypeVisible, missing).get_Address(System.Type.Missing, System.Type.Missing, Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing).ToString();
                string[] cellDetail = visibleArea.Split(',');
                string sRows = "";
                string sColumns = "";
                int EndRow = 0;
                for (int j = 0; j < cellDetail.Length; j++)
                {
                    try
                    {
                        // Substring(3) of an end such as "$C$4" gives the row 4; this works only
                        // with one-letter columns. An area without ':' throws here and is skipped.
                        string sAreaEnd = cellDetail[j].Split(':')[1];
                        try
                        {
                            EndRow = Convert.ToInt32(sAreaEnd.Substring(3, sAreaEnd.Length - 3));
                        }
                        catch
                        {
                        }

                        try
                        {
                            // The gap between columns is built from char codes, such as 'C' and
                            // the next area's start column.
                            int iEndColumn = Convert.ToChar(sAreaEnd.Substring(1, 1));
                            int iNextColumn = Convert.ToChar(cellDetail[j + 1].Split(':')[0].Substring(1, 1));
                            sColumns += GetBetweenNO(iEndColumn, iNextColumn);
                        }
                        catch
                        { }
                        // For the last area, j + 1 is out of range, and the catch ends that pass
                        // without adding a row gap.
                        string sNextStart = cellDetail[j + 1].Split(':')[0];
                        int iNextRow = Convert.ToInt32(sNextStart.Substring(3, sNextStart.Length - 3));
                        sRows += GetBetweenNO(EndRow, iNextRow);
                    }

                    catch
                    {
                    }
                }

                ((System.Collections.ArrayList)aEmbedExcel[6]).Add(sRows);
                ((System.Collections.ArrayList)aEmbedExcel[8]).Add(sColumns);

                //array to get the starting cell and ending cell in order to make cellselection    
                string cellName = cellDetail[cellDetail.GetLowerBound(0)];
                string sRangeStart = cellName.Split(':')[0];

                ((System.Collections.ArrayList)aEmbedExcel[4]).Add(sRangeStart);
                // The last area's part after ':' marks the bottom-right of the visible cells.
                string cellNameEnd = cellDetail[cellDetail.GetUpperBound(0)];
                string sRangeEnd = cellNameEnd.Split(':')[1];

                ((System.Collections.ArrayList)aEmbedExcel[5]).Add(sRangeEnd);

            }
            catch
            {
                ((System.Collections.ArrayList)aEmbedExcel[4]).Add("");
                ((System.Collections.ArrayList)aEmbedExcel[5]).Add("");
                ((System.Collections.ArrayList)aEmbedExcel[6]).Add("");
                ((System.Collections.ArrayList)aEmbedExcel[8]).Add("");
            }
        }
        /// <summary>
        /// Removes the last marking. It first unhighlights the saved plain text, then reopens the
        /// previously marked object and sets ColorIndex 0 on every cell in it, not only on the
        /// marked range. It returns true when a marking was cleared, and false when there was none
        /// or when reopening failed, in which case fClearMarking stays set.
        /// </summary>
        public bool ClearMaking()
        {
            try
            {
                if (fClearMarking)
                {
                    try
                    {
                        if (fClearSimpleMarking)
                        {
                            MarkSimpleText(iPreviousTextMarkStart, iPreviousTextMarkEnd, d, Word.WdColorIndex.wdNoHighlight);
                            fClearSimpleMarking = false;
                        }
                    }
                    catch
                    { }
                    d.Activate();
                    Excel.Workbook oWBActivate = ActivateEmbeddedExcelObject(iPreviousMarkObjectNo, ref d, ref ofrmMain);
                    oWBActivate.Application.Cells.Interior.ColorIndex = 0;
                    WorkBookClose(oWBActivate, ref ofrmMain);
                    ofrmMain.Activate();

                    d.Activate();

                    fClearMarking = false;
                    return true;
                }
            }
            catch
            { }
            return false;
        }
    }
}
