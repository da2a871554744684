using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace CompareDocs
{
	public partial class CompareDocsMain : Form
	{
		/// <summary>
		/// The ImLb entry of each dtMisMatch row of the last comparison, kept when a filter is first
		/// used so that the list can be built again for any filter. While a filter is on, drCol
		/// holds the rows shown, entry i of ImLb showing drCol[i]; with drCol null entry i shows
		/// row i.
		/// </summary>
		Hashtable htEntry;
		/// <summary>
		/// The text last looked for with Find, offered again the next time.
		/// </summary>
		string sFindText = "";

		#region Filters
		private void mnuFilterSource_Click(object sender, System.EventArgs e)
		{
			FilterMismatch("[Type] = 2");
		}

		private void mnuFilterProcessed_Click(object sender, System.EventArgs e)
		{
			FilterMismatch("[Type] = 1");
		}

		private void mnuDataMismatch_Click(object sender, System.EventArgs e)
		{
			FilterMismatch("[Type] = 0");
		}

		private void mnuAllMismatch_Click(object sender, System.EventArgs e)
		{
			FilterMismatch(null);
		}

		/// <summary>
		/// Shows in ImLb only the mismatches of one kind (sFilter, a dtMisMatch.Select expression on
		/// the Type column), or all of them for null, and selects the first one.
		/// </summary>
		private void FilterMismatch(string sFilter)
		{
			if (!EntriesOfLastRun())
			{
				// A comparison has filled the list since: it shows every row, in order.
				htEntry = new Hashtable();
				for (int i = 0; i < dtMisMatch.Rows.Count && i < ImLb.Count; i++)
					htEntry[dtMisMatch.Rows[i]] = ImLb.Items[i];
				drCol = null;
			}
			ResetMarking();
			if (sFilter == null)
			{
				drCol = null;
				ArrayList aRows = new ArrayList(dtMisMatch.Rows);
				ShowEntries((DataRow[])aRows.ToArray(typeof(DataRow)));
			}
			else
			{
				drCol = dtMisMatch.Select(sFilter, "[No]");
				ShowEntries(drCol);
			}
		}

		private void ShowEntries(DataRow[] drRows)
		{
			ImLb.BeginUpdate();
			ImLb.Clear();
			foreach (DataRow dr in drRows)
				ImLb.Items.Add(htEntry[dr]);
			ImLb.EndUpdate();
			if (ImLb.Count > 0)
				ImLb.SelectedIndex = 0;
		}

		/// <summary>
		/// True when htEntry holds the entries of the rows dtMisMatch has now. A new comparison
		/// clears the rows and adds new ones, and fills ImLb with all of them again.
		/// </summary>
		private bool EntriesOfLastRun()
		{
			return htEntry != null && htEntry.Count == dtMisMatch.Rows.Count && (dtMisMatch.Rows.Count == 0 || htEntry.ContainsKey(dtMisMatch.Rows[0]));
		}

		/// <summary>
		/// The dtMisMatch row ImLb entry iEntry shows.
		/// </summary>
		private DataRow MismatchRow(int iEntry)
		{
			if (!EntriesOfLastRun())
				drCol = null;
			if (drCol != null)
				return drCol[iEntry];
			return dtMisMatch.Rows[iEntry];
		}
		#endregion

		#region Find
		/// <summary>
		/// Asks for a text and selects the next entry of the summary report containing it, starting
		/// after the selected one and going round to the top.
		/// </summary>
		private void mnuFind_Click(object sender, System.EventArgs e)
		{
			string sFind = Microsoft.VisualBasic.Interaction.InputBox("Find what:", "Find in Summary Report", sFindText, -1, -1);
			if (sFind.Trim().Length == 0)
				return;
			sFindText = sFind;
			for (int n = 1; n <= ImLb.Count; n++)
			{
				int i = (ImLb.SelectedIndex + n) % ImLb.Count;
				if (ImLb.Items[i].ToString().ToLower().IndexOf(sFind.ToLower()) >= 0)
				{
					ImLb.SelectedIndex = i;
					return;
				}
			}
			MessageBox.Show("Search text not found.", "Find in Summary Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion

		#region Marking
		/// <summary>
		/// Highlights the selected mismatch in both documents in the colour of its kind.
		/// </summary>
		private void ImLb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (ImLb.SelectedIndex < 0)
					return;
				ResetMarking();
				DataRow dr = MismatchRow(ImLb.SelectedIndex);
				int iKind = Convert.ToInt32(dr["Type"]);

				MarkDocument(NewWddoc, oMarker, oEmbedExcel, ref orgText, true, Convert.ToInt32(dr["SourceStart"]), Convert.ToInt32(dr["SourceLength"]), iKind);

				string sLabel = sProcessedLabel.ToLower();
				if (sLabel.EndsWith(".doc") || sLabel.EndsWith(".rtf"))
					MarkDocument(NewBrowseDoc, oMarker1, oEmbedExcelOfProcess, ref ProText, false, Convert.ToInt32(dr["ProcessedStart"]), Convert.ToInt32(dr["ProcessedLength"]), iKind);
				else
					MarkPage(dtMisMatch.Rows.IndexOf(dr), Convert.ToInt32(dr["ProcessedStart"]), Convert.ToInt32(dr["ProcessedLength"]), iKind);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Takes the highlight of the previous mismatch off both documents.
		/// </summary>
		private void ResetMarking()
		{
			try
			{
				if (oMarker != null)
					oMarker.Reset();
				if (oEmbedExcel != null)
					oEmbedExcel.ClearMaking();
				if (oEmbedExcelOfProcess != null)
					oEmbedExcelOfProcess.ClearMaking();
				if (oMarker1 != null)
				{
					oMarker1.Reset();
					// A text or HTML page gets its markup back without the span.
					if (oMarker1.PageMarked)
						ShowProcessedPage(oMarker1.MarkPage(null, null), false);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Highlights iLength characters from iStart of sText (orgText or ProText) in the Word
		/// document they were read from. The position goes back through ExtractData's steps in
		/// reverse: the spaces around special symbols, the symbols replaced (source only,
		/// bSymbols), then the embedded sheets, whose text EmbedExcel marks itself.
		/// </summary>
		private void MarkDocument(Word.Document doc, MarkDocuments.Marker oMark, EmbedExcel oEmbed, ref string sText, bool bSymbols, int iStart, int iLength, int iKind)
		{
			if (doc == null || oMark == null || iLength <= 0)
				return;
			int iEnd = DocPos(ref sText, iStart + iLength - 1, bSymbols) + 1;
			int[] aPos = new int[] { DocPos(ref sText, iStart, bSymbols), -1 };
			int iLen = iEnd - aPos[0];
			if (oEmbed != null)
			{
				// Leaves aPos[1] at -1 for plain text, else gives the sheet and the offset in its
				// text.
				oEmbed.GetOrgPos(ref aPos, ref iLen, aColorIndex[iKind]);
				if (aPos[1] >= 0)
				{
					oEmbed.MarkEmbedData(ref aPos[0], ref iLen, aPos[1], aColorIndex[iKind]);
					return;
				}
			}
			oMark.MarkRange(doc, aPos[0], iLen, aColorIndex[iKind]);
		}

		/// <summary>
		/// The position in the text before AddSpacesInSpacialSymbols (and, with bSymbols, before
		/// ReplaceSymbols) of the character at iPos of sText. Each special symbol before iPos had a
		/// space put on both sides, one at iPos only before it. iSymbolCount holds, for each symbol
		/// replaced, its position in the replaced text and the length change up to and including
		/// it.
		/// </summary>
		private int DocPos(ref string sText, int iPos, bool bSymbols)
		{
			int iDocPos = iPos - objGen.SpCharCount(ref sText, SPChar, 0, iPos);
			if (iPos > 0 && iPos + 2 <= sText.Length)
				iDocPos -= objGen.SpCharCount(ref sText, SPChar, iPos - 1, 3) / 2;
			if (bSymbols && iSymbolCount != null)
			{
				int iShift = 0;
				for (int i = 0; i < iSymbolCount.GetLength(0) && iSymbolCount[i, 0] < iDocPos; i++)
					iShift = iSymbolCount[i, 1];
				iDocPos -= iShift;
			}
			return iDocPos;
		}

		/// <summary>
		/// Marks a mismatch in a text or HTML processed file: its position in ProText is taken back
		/// to the page's text (sProcessText) and the page's markup is shown again with the
		/// mismatch in a span of its kind's colour. The places in the markup of a mismatch are kept
		/// in htMismatchIndex (HTML) under its row's index.
		/// </summary>
		private void MarkPage(int iRow, int iStart, int iLength, int iKind)
		{
			if (htmlMain == null || oMarker1 == null || iLength <= 0)
				return;
			if (oMarker1.PageHtml == null)
				oMarker1.PageHtml = htmlMain.body.innerHTML;
			int[] aRuns;
			if (htMismatchIndex != null && htMismatchIndex.ContainsKey(iRow) && htMismatchIndex[iRow] != null)
				aRuns = (int[])htMismatchIndex[iRow];
			else
			{
				int iPageStart = PagePos(iStart);
				int iPageEnd = PagePos(iStart + iLength - 1) + 1;
				aRuns = oMarker1.PageRuns(oMarker1.PageHtml, sProcessText, iPageStart, iPageEnd - iPageStart);
				if (htMismatchIndex != null && htMismatchIndex.ContainsKey(iRow))
					htMismatchIndex[iRow] = aRuns;
			}
			if (aRuns != null)
				ShowProcessedPage(oMarker1.MarkPage(aRuns, aHex[iKind]), true);
		}

		/// <summary>
		/// The position in the page's text (sProcessText) of the character at iPos of ProText.
		/// Without the added spaces this is a position in the text as Compare filtered it,
		/// LenOfProcessFile long; the filters only fold line breaks and spaces (and page numbers for
		/// a text file). So the last word of the page whose filtered start is not after it is
		/// found, filtering the text before the word as Compare does, and the rest is the offset in
		/// that word.
		/// </summary>
		private int PagePos(int iPos)
		{
			int iFiltered = DocPos(ref ProText, iPos, false);
			if (iFiltered >= LenOfProcessFile)
				return sProcessText.Length;
			ArrayList aWordStart = new ArrayList();
			for (int i = 0; i < sProcessText.Length; i++)
			{
				if (!Char.IsWhiteSpace(sProcessText[i]) && (i == 0 || Char.IsWhiteSpace(sProcessText[i - 1])))
					aWordStart.Add(i);
			}
			int iLow = 0;
			int iHigh = aWordStart.Count - 1;
			int iWord = 0;
			int iWordFiltered = 0;
			while (iLow <= iHigh)
			{
				int iMid = (iLow + iHigh) / 2;
				int iLen = FilteredLength((int)aWordStart[iMid]);
				if (iLen <= iFiltered)
				{
					iWord = (int)aWordStart[iMid];
					iWordFiltered = iLen;
					iLow = iMid + 1;
				}
				else
					iHigh = iMid - 1;
			}
			return Math.Min(iWord + iFiltered - iWordFiltered, sProcessText.Length);
		}

		/// <summary>
		/// The length of the first iLength characters of the page's text after the filters of
		/// Compare that change lengths.
		/// </summary>
		private int FilteredLength(int iLength)
		{
			StringBuilder sb = new StringBuilder(sProcessText.Substring(0, iLength));
			if (sProcessedLabel.ToLower().EndsWith(".txt"))
			{
				if (IgnorePageNumberFooter)
					objGen.ReplacePageNoFooter(ref sb);
				else if (IgnorePageNumberHeader)
					objGen.ReplacePageNoHeader(ref sb);
				objGen.FilterTxtFileText(ref sb);
			}
			else
				objGen.FilterHTMLText(ref sb);
			return sb.Length;
		}

		/// <summary>
		/// Puts sMarkup in the processed page the way the browser thread does: timer2_Tick sets it
		/// as htmlMain's body once the page is loaded. An HTML page is opened again
		/// (bNavigate), which starts timer2 from browProcessed_StatusTextChange, and htmlMain is
		/// taken from the new page; that handler leaves text files out, so for them timer2 is
		/// started here.
		/// </summary>
		private void ShowProcessedPage(string sMarkup, bool bNavigate)
		{
			sProcessedFileText = new StringBuilder(sMarkup);
			if (bNavigate && !sProcessedLabel.ToLower().EndsWith(".txt"))
			{
				object oUrl = browProcessed.LocationURL;
				object oNull = null;
				browProcessed.Navigate2(ref oUrl, ref oNull, ref oNull, ref oNull, ref oNull);
				ObjectInitForProcessedFile();
			}
			else
			{
				if (timer2.Enabled)
					timer2.Stop();
				timer2.Start();
			}
		}
		#endregion
	}
}
