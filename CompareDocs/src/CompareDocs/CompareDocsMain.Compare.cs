/*
 * Compare builds two normalized texts and runs the comparison on them. It reads the processed file
 * by its extension: Word and RTF files go through ExtractData, plain text comes from the browser's
 * rendered body, and anything else is treated as HTML. It then extracts the original Word
 * document, applies the same dash, underscore, dot-leader and equals handling to both texts, calls
 * VarInit and shows the modal Stop dialog. ExtractData merges image positions and embedded Excel
 * data into the text and, for the original side, may replace symbols, recording offset shifts in
 * iSymbolCount. Timer and browser events reload the processed HTML into htmlMain once the page
 * finishes loading.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using mshtml;
using Word = Microsoft.Office.Interop.Word;


namespace CompareDocs
{
    public partial class CompareDocsMain : Form
    {
        #region Private Methods
        /// <summary>
        /// Header function to perform the comparison 
        /// </summary>
        #region Compare Function
        private void Compare()
        {
            try
            {
                // The toolbar stays disabled for the whole run; the finally block re-enables it
                // and the search whether the comparison succeeds or throws.
                ActivateToolbar(false);
                ResetMarking();
                firstPart.Text = "Read";

                #region Text documant
                // The branch is chosen from the lower-cased extension of sProcessedLabel. Word and
                // RTF use ExtractData with 'P', so the results land in the processed-side fields.
                if (sProcessedLabel.ToLower().EndsWith(".doc") || sProcessedLabel.ToLower().EndsWith(".rtf"))
                {
                    ProText = ExtractData(ref NewBrowseDoc, 'P').ToString();
                }
                else if (sProcessedLabel.ToLower().EndsWith(".txt"))
                {
                    // For plain text, the input is the text as rendered by the processed-file
                    // browser, read from its document body.
                    mshtml.IHTMLDocument2 doctemp = (mshtml.IHTMLDocument2)browProcessed.Document;
                    sProcessText = doctemp.body.innerText;
                    doctemp = null;
                    StringBuilder sbTextfile = new StringBuilder(sProcessText);
                    // Footer page-number removal takes precedence; the header is only handled when
                    // the footer flag is off.
                    if (IgnorePageNumberFooter)
                        objGen.ReplacePageNoFooter(ref sbTextfile);
                    else if (IgnorePageNumberHeader)
                        objGen.ReplacePageNoHeader(ref sbTextfile);
                    if (Skip)
                        objGen.Skip(ref sbTextfile, TextToSkip);
                    objGen.FilterTxtFileText(ref sbTextfile);
                    // The length is recorded after FilterTxtFileText but before FilterTags and
                    // AddSpacesInSpacialSymbols change the text further.
                    LenOfProcessFile = sbTextfile.Length;
                    objGen.FilterTags(ref sbTextfile, ref aHTMLTags);
                    objGen.AddSpacesInSpacialSymbols(ref sbTextfile);
                    ProText = sbTextfile.ToString();
                    sbTextfile = null;
                }
                else
                {
                    // Any other extension is treated as HTML and starts from sProcessText as it
                    // currently stands, without re-reading the browser.
                    StringBuilder sbHtml = new StringBuilder(sProcessText);
                    if (Skip)
                        objGen.Skip(ref sbHtml, TextToSkip);
                    objGen.FilterHTMLText(ref sbHtml);
                    // As in the text branch, the length is taken before spaces are added around
                    // special symbols.
                    LenOfProcessFile = sbHtml.Length;
                    objGen.AddSpacesInSpacialSymbols(ref sbHtml);
                    ProText = sbHtml.ToString();
                    sbHtml = null;
                }
                #endregion

                try
                {
                    // Failures while deactivating the processed side's embedded sheets are
                    // ignored; the short pause follows the deactivation.
                    oEmbedExcelOfProcess.DeactivateExcel();
                    System.Threading.Thread.Sleep(100);
                }
                catch { }

                // The original text is extracted with 'S' after the processed text is final. Its
                // symbol-replacement decision in ExtractData depends on sProcessedLabel.
                orgText = ExtractData(ref NewWddoc, 'S').ToString();
                StWd = new Stop();
                StWd.Owner = this;
                // Both texts receive identical normalization so that runs of these characters
                // compare on equal terms. A negative count for underscores, dot leaders or equals
                // skips that replacement entirely.
                objGen.ReplaceHypen(ref orgText, IgnoreNoOfDashes);
                objGen.ReplaceHypen(ref ProText, IgnoreNoOfDashes);

                if (IgnoreNoOfUnderScore >= 0)
                {
                    objGen.ReplaceChar(ref orgText, IgnoreNoOfUnderScore, "_");
                    objGen.ReplaceChar(ref ProText, IgnoreNoOfUnderScore, "_");
                }
                if (IgnoreNoOfDotLeader >= 0)
                {
                    objGen.ReplaceChar(ref orgText, IgnoreNoOfDotLeader, ".");
                    objGen.ReplaceChar(ref ProText, IgnoreNoOfDotLeader, ".");
                }
                if (IgnoreNoOfEquals >= 0)
                {
                    objGen.ReplaceChar(ref orgText, IgnoreNoOfEquals, "=");
                    objGen.ReplaceChar(ref ProText, IgnoreNoOfEquals, "=");
                }

                // VarInit is called only after both texts have received all their normalization.
                VarInit();

                #region Excel Object Disposal
                try
                {
                    oEmbedExcel.DeactivateExcel();
                }
                catch { }
                #endregion

                // ShowDialog blocks until the Stop dialog closes. Success is reported only when
                // its StopProcess value afterwards is not 1.
                StWd.ShowDialog();

                if(StWd.StopProcess != 1)
                {
                    firstPart.Text = "Done";
                    MessageBox.Show("Compared Successfully.", "Success");
                }

                StWd.Close();
                StWd.Dispose();
                StWd = null;
                // For HTML files, htMismatchIndex gets keys 0 to ImLb.Count-1, each with a null
                // value. For example, three list entries give keys 0, 1 and 2.
                if (sProcessedLabel.ToLower().EndsWith(".htm") || sProcessedLabel.ToLower().EndsWith(".html"))
                {
                    // For HTML Comparison, Creating the Index for getting exact location.
                    bStatus = false;
                    htMismatchIndex = new System.Collections.Hashtable();
                    for (int n = 0; n < ImLb.Count; n++)
                        htMismatchIndex.Add(n, null);
                }

                mnuMail.Enabled = true;
                tbrbtnMail.Enabled = true;
                mnuPrintSR.Enabled = true;
                tbrbtnPrintSR.Enabled = true;
                mnuSave.Enabled = true;
                this.Cursor = Cursors.Default;
                try
                {
                    // Selecting index 0 throws when the list is empty; that error is swallowed so
                    // the enabled menus stay as set.
                    ImLb.SelectedIndex = 0;
                }
                catch { }
            }
            catch (Exception ex)
            {
                // A failure is reported, and a Stop dialog it left behind is released.
                if (StWd != null)
                {
                    StWd.Dispose();
                    StWd = null;
                }
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                ActivateToolbar(true);
                ActivateSearch(true);
            }
        }
        #endregion

        #region For HTML and Image

        /// <summary>
        /// Inserts an extra space at each position listed in the shared aIndex list. Position 0
        /// gets a leading space. If the character at the position is a space, bell (char 7) or tab,
        /// the space goes right there. Otherwise the text is scanned forward to the next such
        /// separator, and nothing is inserted if none follows. For example, "ab cd" with index 1
        /// finds 'b', so the scan stops at 2 and the result is "ab  cd".
        /// </summary>
        private void IntegratingImagePosition(ref StringBuilder sb)
        {
            try
            {
                // Indexes are taken from the last to the first, so a space inserted for one image
                // does not move the positions of the images before it.
                aIndex.Sort();
                aIndex.Reverse();
                for (int j = 0; j < aIndex.Count; j++)
                {
                    // An index at or past the end of sb throws when indexed here, and the outer
                    // catch then abandons all remaining indexes.
                    if (Convert.ToInt32(aIndex[j]) == 0)
                    {
                        sb.Insert(0, " ");
                    }
                    else if (sb[Convert.ToInt32(aIndex[j])] == ' ' || sb[Convert.ToInt32(aIndex[j])] == (char)7 || sb[Convert.ToInt32(aIndex[j])] == '\t')
                    {
                        sb.Insert(Convert.ToInt32(aIndex[j]), " ");

                    }
                    else
                    {
                        for (int i = Convert.ToInt32(aIndex[j]) + 1; i < sb.Length; i++)
                        {
                            try
                            {
                                if (sb[i] == ' ' || sb[i] == (char)7 || sb[i] == '\t')
                                {
                                    sb.Insert(i, " ");
                                    break;
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        #region Extracting the data from Word document
        /// <summary>
        /// Activates the document and reads its Content text, temporarily showing field codes if
        /// the view hides them. It filters the text, merges image positions and embedded Excel
        /// data, and then normalizes spacing. cWhich 'P' selects the processed-side browser,
        /// EmbedExcel instance and stored text; any other value selects the original side.
        /// </summary>
        private StringBuilder ExtractData(ref Word.Document WordDocument, char cWhich)
        {
            WordDocument.Activate();
            StringBuilder sb;

            // FieldCodes also calls Unlink on non-Excel fields, which in Word replaces each field
            // with its result, so the document content itself changes.
            if (!WordDocument.ActiveWindow.View.ShowFieldCodes)
                FieldCodes(true, ref WordDocument);

            sb = new StringBuilder(WordDocument.Content.Text);

            if (!WordDocument.ActiveWindow.View.ShowFieldCodes)
                FieldCodes(false, ref WordDocument);

            objGen.FilterWordText(ref sb);

            IntegratingImagePosition(ref sb);

          
            try
            {
                if (cWhich == 'P')
                {
                    prevTextWithBellChar = sb.ToString();

                    // Each side's EmbedExcel is created once and reused on later comparisons; only
                    // TempOrgText is refreshed each time.
                    if (oEmbedExcelOfProcess == null)
                        oEmbedExcelOfProcess = new EmbedExcel((Word.Document)browProcessed.Document, ref prevTextWithBellChar, this, ref  axWebBrowser2);
                    oEmbedExcelOfProcess.TempOrgText = prevTextWithBellChar;
                    // OLE verb -4 is the standard UI-activate verb, applied to the browser control
                    // before its embedded sheets are converted to Word tables.
                    browProcessed.DoVerb(-4);
                    oEmbedExcelOfProcess.ConvertEmbedExcelToWordTable();
                }
                else
                {
                    orgTextWithBellChar = sb.ToString();

                    if (oEmbedExcel == null)
                        oEmbedExcel = new EmbedExcel((Word.Document)axWebBrowser1.Document, ref orgTextWithBellChar, this, ref  axWebBrowser2);
                    oEmbedExcel.TempOrgText = orgTextWithBellChar;
                    axWebBrowser1.DoVerb(-4);
                    oEmbedExcel.ConvertEmbedExcelToWordTable();
                }
                panMessage.Text = "Reading Excel data...";
                string sFirstDoc;

                panMessage.Text = "Integrating Excel data...";
                if (cWhich == 'P')
                    sFirstDoc = oEmbedExcelOfProcess.IntegrateEmbedData(prevTextWithBellChar);
                else
                    sFirstDoc = oEmbedExcel.IntegrateEmbedData(orgTextWithBellChar);
                panMessage.Text = "";
                sb = new StringBuilder(sFirstDoc);
            }
            catch
            {
                // Without the sheets the text is compared as it is; the progress message goes.
                panMessage.Text = "";
            }
 

            // Control character 1 and tabs become spaces now, but bell characters (char 7) survive
            // into the stored *WithBellChar strings. They become spaces only in the returned
            // builder.
            sb = sb.Replace(Convert.ToChar(1).ToString(), " ");
            sb = sb.Replace('\t', ' ');

            if (Skip)
                objGen.Skip(ref sb, TextToSkip);

            if (cWhich == 'P')
                prevTextWithBellChar = sb.ToString();
            else
            {
                orgTextWithBellChar = sb.ToString();
                // Symbol replacement runs only for the original side and only when the processed
                // file is not doc, rtf, htm or html. In every other case iSymbolCount is set to
                // null so no earlier shift table remains.
                if ((IgnoreSymbols == true) && !(sProcessedLabel.ToLower().EndsWith(".doc") || sProcessedLabel.ToLower().EndsWith(".rtf") || sProcessedLabel.ToLower().EndsWith(".html") || sProcessedLabel.ToLower().EndsWith(".htm")))
                    ReplaceSymbols(ref sb);
                else
                    iSymbolCount = null;
            }
            objGen.AddSpacesInSpacialSymbols(ref sb);

            return sb.Replace(Convert.ToChar(7).ToString(), " ");
        }
        #endregion

        #region Replace Symbols in Word doc with its meaning
        /// <summary>
        /// Replaces the Symbols with its meaning.
        /// </summary>
        /// <param name="sbSymbols">Actual symbol string is StringBuilder object</param>
        private void ReplaceSymbols(ref StringBuilder sbSymbols)
        {
            // WordSymbol is a two-column table of symbol and replacement. Its Length counts every
            // cell, so half of it is the row count, and an empty table leaves iSymbolCount null.
            if (WordSymbol.Length <= 0)
            {
                iSymbolCount = null;
                return;
            }
            string[,] symbols = WordSymbol;

            int len = 0;
            int iRow = symbols.Length / 2;
            for (int i = 0; i < iRow; i++)
            {
                // Counts occurrences by how much the text shrinks when the symbol is removed, e.g.
                // 10 chars, removing two "ab" leaves 6, so (10-6)/2 = 2. This total sizes aShift,
                // one row per replacement.
                int k = (sbSymbols.Length - sbSymbols.ToString().Replace(symbols[i, 0], "").Length);
                len += (k / symbols[i, 0].Length);
            }
            int[,] aShift = new int[len, 2];
            // This local aIndex hides the image-position field of the same name. It holds the next
            // pending match position for each symbol row, or -1.
            int[] aIndex = new int[iRow];
            for (int i = 0; i < iRow; i++)
            {
                if (symbols[i, 0].Length == 1)
                    aIndex[i] = sbSymbols.ToString().IndexOf(Convert.ToChar(symbols[i, 0]));
                else
                    aIndex[i] = sbSymbols.ToString().IndexOf(symbols[i, 0]);
            }
            RemoveDuplicate(ref aIndex, symbols, ref sbSymbols);
            len = 0;
            int arrayCounter = 0;
            // Each pass replaces the earliest pending match from row j onward, then retries the
            // same j (j--), so j advances only once row j has no match left. For example, with "©"
            // mapped to "(c)", the text "a©b©" first gives row (1, 2). The next search starts at
            // 1+3=4 and finds 5, giving row (5, 4), since column 1 holds the running total of
            // length changes.
            for (int j = 0; j < iRow; j++)
            {
                if (aIndex[j] != -1)
                {
                    int k = FindMin(aIndex, j);

                    //Symbols Replacing
                    sbSymbols = sbSymbols.Replace(symbols[k, 0], symbols[k, 1], aIndex[k], symbols[k, 0].Length);
                    aShift[arrayCounter, 0] = aIndex[k];
                    len = len + (symbols[k, 1].Length - symbols[k, 0].Length);
                    aShift[arrayCounter, 1] = len;
                    arrayCounter++;

                    //Update the Array
                    UpdateArray(ref aIndex, k, (symbols[k, 1].Length - symbols[k, 0].Length));
                    if (symbols[k, 0].Length == 1)
                        aIndex[k] = sbSymbols.ToString().IndexOf(Convert.ToChar(symbols[k, 0]), aIndex[k] + symbols[k, 1].Length);
                    else
                        aIndex[k] = sbSymbols.ToString().IndexOf(symbols[k, 0], aIndex[k] + symbols[k, 1].Length);

                    // After the advanced row is re-searched, clashes with other rows' positions
                    // are resolved again before the next choice.
                    RemoveDuplicate(ref aIndex, symbols, ref sbSymbols);

                    j--;
                }
                else
                {
                    if (j == iRow - 1)
                    {
                        break;
                    }
                }
            }
            // Only the rows actually filled are copied, so the result has arrayCounter rows even
            // if the first counting pass sized aShift larger.
            iSymbolCount = new int[arrayCounter, 2];
            for (int i = 0; i < arrayCounter; i++)
            {
                iSymbolCount[i, 0] = aShift[i, 0];
                iSymbolCount[i, 1] = aShift[i, 1];
            }
        }
     

        /// <summary>
        /// Removes if any duplicate occurs in the array.
        /// </summary>
        /// <param name="aIndex">stores the indexes of the occurenece of any Symbol</param>
        /// <param name="aSymbol">ArrayList of Symbols</param>
        /// <param name="sbSymbols">Actual Symbol text in StringBuilder</param>
        private void RemoveDuplicate(ref int[] aIndex, string[,] aSymbol, ref StringBuilder sbSymbols)
        {
            // When two rows point at the same position, the shorter symbol is moved to its next
            // occurrence after the longer one's end. For example, "--" and "-" both at 5 send "-"
            // to a search from 7. With equal lengths the earlier row i is the one moved, and its
            // inner scan stops.
            for (int i = 0; i < aIndex.Length; i++)
            {
                for (int j = i + 1; j < aIndex.Length; j++)
                {
                    if (aIndex[i] == aIndex[j])
                    {
                        if (aSymbol[i, 0].Length > aSymbol[j, 0].Length)
                        {
                            if (aSymbol[j, 0].Length == 1)
                                aIndex[j] = sbSymbols.ToString().IndexOf(Convert.ToChar(aSymbol[j, 0]), aIndex[j] + aSymbol[i, 0].Length);
                            else
                                aIndex[j] = sbSymbols.ToString().IndexOf(aSymbol[j, 0], aIndex[j] + aSymbol[i, 0].Length);
                        }
                        else
                        {
                            if (aSymbol[i, 0].Length == 1)
                            {
                                aIndex[i] = sbSymbols.ToString().IndexOf(Convert.ToChar(aSymbol[i, 0]), aIndex[i] + aSymbol[j, 0].Length);
                                break;
                            }
                            else
                            {
                                aIndex[i] = sbSymbols.ToString().IndexOf(aSymbol[i, 0], aIndex[i] + aSymbol[j, 0].Length);
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Helper method for the replcae Symbols function, helps to find the minimum integer.
        /// </summary>
        /// <param name="iIndex"></param>
        /// <param name="iCounter"></param>
        /// <returns></returns>
        private int FindMin(int[] iIndex, int iCounter)
        {
            // Starting from iCounter, this returns the row with the smallest position that is not
            // -1. Ties keep the earlier row, and the caller has already checked that
            // iIndex[iCounter] is not -1.
            int oIndex = iCounter;
            for (int i = iCounter + 1; i < iIndex.Length; i++)
            {
                if (iIndex[i] != -1)
                {
                    if (iIndex[i] < iIndex[oIndex])
                    {
                        oIndex = i;
                    }
                }
            }
            return oIndex;
        }

        /// <summary>
        /// Helper method for the replace Symbols function: after the symbol at iIndex[iCounter] was
        /// replaced, the matches found after it move by iShift characters.
        /// </summary>
        private void UpdateArray(ref int[] iIndex, int iCounter, int iShift)
        {
            // Only positions strictly greater than the replaced one move, so -1 entries and the
            // replaced row itself stay put. For example, a replacement at 3 with a shift of +2
            // turns a pending 8 into 10.
            for (int i = 0; i < iIndex.Length; i++)
            {
                if (i != iCounter && iIndex[i] > iIndex[iCounter])
                    iIndex[i] += iShift;
            }
        }
        #endregion

        #region FieldCodes Function
        /// <summary>
        /// The bStatus parameter hides the form field of the same name. Fields are walked from last
        /// to first, so an unlinked field leaving the collection does not disturb the indexes still
        /// to be visited.
        /// </summary>
        private void FieldCodes(bool bStatus, ref Word.Document NewWddoc)
        {
            try
            {
                for (int i = NewWddoc.Fields.Count; i > 0; i--)
                {
                    string prog = "";
                    try
                    {
                        // Fields without an OLE object throw here and keep an empty ProgID, so
                        // they take the else branch.
                        prog = NewWddoc.Fields.Item(i).OLEFormat.ProgID.ToString();
                    }
                    catch { }
                    try
                    {
                        // Embedded Excel sheets and charts always keep their codes hidden and are
                        // never unlinked, which leaves them for EmbedExcel to process.
                        if (prog == "Excel.Sheet.8" || prog == "Excel.Chart.8")
                        {
                            NewWddoc.Fields.Item(i).ShowCodes = false;
                        }
                        else
                        {
                            NewWddoc.Fields.Item(i).ShowCodes = bStatus;
                            NewWddoc.Fields.Item(i).Unlink();
                        }
                    }
                    catch { }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region BrowserThread
        // To make sure 'Done' text comes at the end when complete browser thread is finished.
        private void browProcessed_StatusTextChange(object sender, AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEvent e)
        {
            try
            {
                // The "Done" status only clears the panel; any other status text is shown as is.
                if (e.text == "Done")
                {
                    panMessage.Text = "";
                }
                else
                {
                    panMessage.Text = e.text;
                }
                if (sProcessedLabel.ToLower().EndsWith(".html") || sProcessedLabel.ToLower().EndsWith(".htm"))
                {
                    // Once the first DocumentComplete has set bDocument, each "Opening page"
                    // status restarts timer2. Stopping and then starting it resets the countdown.
                    if (bDocument && e.text.IndexOf("Opening page") >= 0)
                    {
                        if (timer2.Enabled)
                            timer2.Stop();
                        timer2.Start();
                    }
                }
            }
            catch
            {
            }
        }

        private void browProcessed_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
        {
            bDocument = true;
        }

        private void timer2_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // The timer is stopped first so each restart produces a single tick.
                timer2.Stop();
                // Messages keep being pumped until the browser reports READYSTATE_COMPLETE. Only
                // then is sProcessedFileText written into htmlMain's body, and any error is
                // ignored.
                while (browProcessed.ReadyState != SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE)
                {
                    Application.DoEvents();
                }
                htmlMain.body.innerHTML = sProcessedFileText.ToString();
            }
            catch
            {
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
