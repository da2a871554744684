using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace CompareDocs
{
	public partial class CompareDocsMain : Form
	{
		/// <summary>
		/// Asks where to save the Summary Report (a .txt file) and writes it there. Cancel writes
		/// nothing.
		/// </summary>
		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog sfdReport = new SaveFileDialog();
			sfdReport.Title = "Save Summary Report";
			sfdReport.Filter = "Text Files (*.txt)|*.txt";
			sfdReport.DefaultExt = "txt";
			sfdReport.AddExtension = true;
			sfdReport.FileName = "SummaryReport.txt";
			if (sfdReport.ShowDialog(this) == DialogResult.OK)
			{
				if (!GenerateSummaryReport(sfdReport.FileName))
					MessageBox.Show("Error occurred while saving Summary Report!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			sfdReport.Dispose();
		}

		/// <summary>
		/// Prints the source and the processed document through their viewers, to the default
		/// printer: Word's PrintOut for Word files, the browser's print for text and HTML.
		/// </summary>
		private void mnuPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				NewWddoc.PrintOut();
				if (sProcessedLabel.ToLower().EndsWith(".doc") || sProcessedLabel.ToLower().EndsWith(".rtf"))
					NewBrowseDoc.PrintOut();
				else
				{
					object oNull = null;
					browProcessed.ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINT, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref oNull, ref oNull);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error occurred while printing!\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Prints the Summary Report to the default printer.
		/// </summary>
		private void mnuPrintSR_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				PrintText("CompareDocs - Summary Report", SummaryReport());
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error occurred while printing Summary Report!\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Opens Mail with the source and the first processed file. Without a sender address the
		/// mail-only Options come first, and Mail opens only once a sender is stored.
		/// </summary>
		private void mnuMail_Click(object sender, System.EventArgs e)
		{
			if (From == null || From.Trim() == "")
			{
				Option objOption = new Option(false);
				objOption.Owner = this;
				objOption.ShowDialog();
				objOption.Dispose();
				if (From == null || From.Trim() == "")
					return;
			}
			Mail objMail = new Mail(SourceFilePath(), ProcessedFilePath[0]);
			objMail.Owner = this;
			objMail.ShowDialog();
			objMail.Dispose();
		}

		/// <summary>
		/// Tools > Options. The dialog reads and sets this form's option properties through its
		/// Owner, and its OK writes Option.xml, so nothing is copied back here.
		/// </summary>
		private void mnuOption_Click(object sender, System.EventArgs e)
		{
			Option objOption = new Option();
			objOption.Owner = this;
			objOption.ShowDialog();
			objOption.Dispose();
		}

		/// <summary>
		/// Writes the Summary Report to sPath as a text file; false when it could not be written.
		/// </summary>
		public bool GenerateSummaryReport(string sPath)
		{
			try
			{
				System.IO.File.WriteAllText(sPath, SummaryReport());
				return true;
			}
			catch
			{
				return false;
			}
		}

		#region Summary Report
		/// <summary>
		/// The Summary Report of the last comparison: both files, the date of the run, the count of
		/// each kind and one line per dtMisMatch row with its number, kind and both texts.
		/// </summary>
		private string SummaryReport()
		{
			int[] iCount = new int[sKindName.Length];
			foreach (System.Data.DataRow drRow in dtMisMatch.Rows)
				iCount[Convert.ToInt32(drRow["Type"])]++;

			StringBuilder sbReport = new StringBuilder();
			sbReport.Append("CompareDocs - Summary Report\r\n\r\n");
			sbReport.Append("Source File    : " + SourceFilePath() + "\r\n");
			sbReport.Append("Processed File : " + String.Join(", ", ProcessedFilePath) + "\r\n");
			sbReport.Append("Compared On    : " + dtNow.ToString() + "\r\n\r\n");
			for (int i = 0; i < sKindName.Length; i++)
				sbReport.Append(sKindName[i].PadRight(31) + ": " + iCount[i] + "\r\n");
			sbReport.Append("Total".PadRight(31) + ": " + dtMisMatch.Rows.Count + "\r\n\r\n");
			foreach (System.Data.DataRow drRow in dtMisMatch.Rows)
			{
				sbReport.Append(drRow["No"] + ". " + sKindName[Convert.ToInt32(drRow["Type"])]
					+ " | Source: " + OneLine(drRow["SourceText"].ToString())
					+ " | Processed: " + OneLine(drRow["ProcessedText"].ToString()) + "\r\n");
			}
			return sbReport.ToString();
		}

		/// <summary>
		/// A mismatch's text on one line: line breaks and tabs become spaces.
		/// </summary>
		private static string OneLine(string sText)
		{
			return sText.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ').Trim();
		}

		/// <summary>
		/// The source file as picked in SelectDocs: sClientLabel after its "Source File:" caption.
		/// </summary>
		private string SourceFilePath()
		{
			return sClientLabel.Substring(sClientLabel.IndexOf("Source File:") + "Source File:".Length).Trim();
		}

		/// <summary>
		/// Prints a text to the default printer, line by line, long lines wrapped, as many pages as
		/// it takes.
		/// </summary>
		private void PrintText(string sDocName, string sText)
		{
			string[] sLines = sText.Replace("\r\n", "\n").Split('\n');
			int iLine = 0;
			using (System.Drawing.Font fntText = new System.Drawing.Font("Courier New", 9))
			using (System.Drawing.Printing.PrintDocument pdText = new System.Drawing.Printing.PrintDocument())
			{
				pdText.DocumentName = sDocName;
				pdText.PrintPage += delegate(object o, System.Drawing.Printing.PrintPageEventArgs ppe)
				{
					// Drawn in points: MarginBounds is in hundredths of an inch, which Mono's printer
					// graphics would take as points.
					ppe.Graphics.PageUnit = System.Drawing.GraphicsUnit.Point;
					System.Drawing.RectangleF rcPage = new System.Drawing.RectangleF(ppe.MarginBounds.Left * 0.72F, ppe.MarginBounds.Top * 0.72F, ppe.MarginBounds.Width * 0.72F, ppe.MarginBounds.Height * 0.72F);
					float fTop = rcPage.Top;
					while (iLine < sLines.Length)
					{
						float fHeight = Math.Max(fntText.GetHeight(ppe.Graphics), ppe.Graphics.MeasureString(sLines[iLine], fntText, (int)rcPage.Width).Height);
						// A line that does not fit goes on the next page, unless it is the page's first.
						if (fTop + fHeight > rcPage.Bottom && fTop > rcPage.Top)
							break;
						ppe.Graphics.DrawString(sLines[iLine], fntText, System.Drawing.Brushes.Black, new System.Drawing.RectangleF(rcPage.Left, fTop, rcPage.Width, rcPage.Bottom - fTop));
						fTop += fHeight;
						iLine++;
					}
					ppe.HasMorePages = iLine < sLines.Length;
				};
				pdText.Print();
			}
		}
		#endregion
	}
}
