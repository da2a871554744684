using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace CompareDocs
{
	public partial class CompareDocsMain : Form
	{
		/// <summary>
		/// The label whose text is being fitted, so the TextChanged it raises is not fitted again. A
		/// label resized meanwhile by the new text's layout is still fitted.
		/// </summary>
		private Label lblFitting=null;
		/// <summary>The percentage both viewers are zoomed to; 100% at first.</summary>
		private int iZoomPer=100;

		#region View
		private void mnuToolbar_Click(object sender, System.EventArgs e)
		{
			mnuToolbar.Checked = !mnuToolbar.Checked;
			tbrMain.Visible = mnuToolbar.Checked;
			// The zoom box sits on the toolbar, so it goes with it.
			panel3.Visible = mnuToolbar.Checked;
			SplitPanes();
		}

		private void mnuStatusbar_Click(object sender, System.EventArgs e)
		{
			mnuStatusbar.Checked = !mnuStatusbar.Checked;
			sbrMain.Visible = mnuStatusbar.Checked;
			SplitPanes();
		}

		private void mnuSummaryReport_Click(object sender, System.EventArgs e)
		{
			mnuSummaryReport.Checked = !mnuSummaryReport.Checked;
			panel2.Visible = mnuSummaryReport.Checked;
			splitter2.Visible = mnuSummaryReport.Checked;
			SplitPanes();
		}

		/// <summary>
		/// Checked puts the source document above the processed one; unchecked puts them side by side.
		/// </summary>
		private void mnuSplitter_Click(object sender, System.EventArgs e)
		{
			// The bar keeps its thickness; Mono's Splitter does not set it when its Dock changes.
			int iThickness = Math.Min(splitter1.Width, splitter1.Height);
			mnuSplitter.Checked = !mnuSplitter.Checked;
			if(mnuSplitter.Checked)
			{
				groupbox_org.Dock = DockStyle.Top;
				splitter1.Dock = DockStyle.Top;
				splitter1.Height = iThickness;
			}
			else
			{
				groupbox_org.Dock = DockStyle.Left;
				splitter1.Dock = DockStyle.Left;
				splitter1.Width = iThickness;
			}
			SplitPanes();
		}

		/// <summary>
		/// Gives the source document half of the documents' panel, across or down as the splitter lies.
		/// </summary>
		private void SplitPanes()
		{
			if(this.WindowState == FormWindowState.Minimized)
				return;
			if(mnuSplitter.Checked)
				groupbox_org.Height = panel1.ClientSize.Height / 2;
			else
				groupbox_org.Width = panel1.ClientSize.Width / 2;
		}

		private void frmMain_SizeChanged(object sender, System.EventArgs e)
		{
			SplitPanes();
		}

		/// <summary>
		/// GetKeyState only sees key changes made while the program has the focus, so Caps Lock and
		/// Num Lock are read again on coming back from another program.
		/// </summary>
		private void frmMain_Activated(object sender, System.EventArgs e)
		{
			panCaps.Text = keyStateCaps.KeyStatus() ? "CAPS" : "";
			panNum.Text = keyStateNum.KeyStatus() ? "NUM" : "";
		}

		private void lblClient_SizeChanged(object sender, System.EventArgs e)
		{
			FitLabel(lblClient, sClientLabel);
		}

		private void lblClient_TextChanged(object sender, System.EventArgs e)
		{
			FitLabel(lblClient, sClientLabel);
		}

		private void lblprocessedFile_SizeChanged(object sender, System.EventArgs e)
		{
			FitLabel(lblprocessedFile, sProcessedLabel);
		}

		private void lblprocessedFile_TextChanged(object sender, System.EventArgs e)
		{
			FitLabel(lblprocessedFile, sProcessedLabel);
		}

		/// <summary>
		/// The summary caption, the label's first line, is cut at the end with "..." when the pane is
		/// too narrow for it; the counts a comparison puts on the lines below stay.
		/// </summary>
		private void lblSummaryReport_SizeChanged(object sender, System.EventArgs e)
		{
			if(sSummary == null)
				return;
			int iCounts = lblSummaryReport.Text.IndexOf('\n');
			string sCounts = (iCounts >= 0) ? lblSummaryReport.Text.Substring(iCounts) : "";
			string sText = sSummary;
			int iLen = sSummary.Length;
			while(iLen > 0 && !Fits(lblSummaryReport, sText))
				sText = sSummary.Substring(0, --iLen) + "...";
			lblSummaryReport.Text = sText + sCounts;
		}

		/// <summary>
		/// Shows sFull ("     Source File:" and a path) in the label. When it is too wide, folders
		/// after the path's root give way to "..." one by one; the file name always stays. sFull
		/// itself is left as it is, so a wider label shows more again. Nothing is done before a
		/// file is loaded (sFull null).
		/// </summary>
		private void FitLabel(Label lbl, string sFull)
		{
			if(lbl == lblFitting || sFull == null)
				return;
			Label lblOuter = lblFitting;
			lblFitting = lbl;
			try
			{
				string sText = sFull;
				int iCaption = sFull.IndexOf(':') + 1;
				string sPath = sFull.Substring(iCaption);
				char cSep = sPath.IndexOf('\\') >= 0 ? '\\' : '/';
				string [] sParts = sPath.Split(cSep);
				// sParts[0] is the root ("C:" or empty), the last part the file name.
				for(int i = 2; i < sParts.Length && !Fits(lbl, sText); i++)
					sText = sFull.Substring(0, iCaption) + sParts[0] + cSep + "..." + cSep + String.Join(cSep.ToString(), sParts, i, sParts.Length - i);
				lbl.Text = sText;
			}
			finally
			{
				lblFitting = lblOuter;
			}
		}

		private static bool Fits(Label lbl, string sText)
		{
			return TextRenderer.MeasureText(sText, lbl.Font).Width <= lbl.ClientSize.Width - lbl.Padding.Horizontal - 4;
		}
		#endregion

		#region Zoom
		private void cboZoom_MouseEnter(object sender, System.EventArgs e)
		{
			panMessage.Text = "Zoom both documents: pick a size or type a percentage from 10% to 500% and press Enter";
		}

		private void cboZoom_LostFocus(object sender, System.EventArgs e)
		{
			// Applied once the focus change is over: a message box opened in the middle of it
			// leaves the mouse captured by the control that was clicked. A closing window is left alone.
			if(this.IsHandleCreated)
				this.BeginInvoke(new MethodInvoker(delegate { if(!this.IsDisposed) ZoomDocuments(cboZoom.Text); }));
		}

		private void cboZoom_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// The box's Text follows the list only after this event, so the item is read.
			if(cboZoom.SelectedItem != null)
				ZoomDocuments(cboZoom.SelectedItem.ToString());
		}

		private void cboZoom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				ZoomDocuments(cboZoom.Text);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Zooms both documents to the percentage sZoom names. Anything else puts the zoom shown
		/// (iZoomPer) back in the box and says what is allowed.
		/// </summary>
		private void ZoomDocuments(string sZoom)
		{
			int iPer = ZoomPercent(sZoom);
			if(iPer == 0)
			{
				// The box is restored before the message, whose focus change raises LostFocus.
				cboZoom.Text = iZoomPer + "%";
				MessageBox.Show("Please enter a zoom percentage from 10% to 500%.", "Zoom", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			cboZoom.Text = iPer + "%";
			if(iPer == iZoomPer)
				return;
			iZoomPer = iPer;
			object oZoom = iPer;
			object oNull = null;
			axWebBrowser1.ExecWB(SHDocVw.OLECMDID.OLECMDID_OPTICAL_ZOOM, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref oZoom, ref oNull);
			browProcessed.ExecWB(SHDocVw.OLECMDID.OLECMDID_OPTICAL_ZOOM, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref oZoom, ref oNull);
		}

		/// <summary>
		/// The whole percentage from 10 to 500 that sZoom names, with or without "%"; 0 for
		/// anything else.
		/// </summary>
		private static int ZoomPercent(string sZoom)
		{
			string sNumber = sZoom.Trim();
			if(sNumber.EndsWith("%"))
				sNumber = sNumber.Substring(0, sNumber.Length - 1).TrimEnd();
			int iPer;
			if(!Int32.TryParse(sNumber, NumberStyles.None, CultureInfo.InvariantCulture, out iPer) || iPer < 10 || iPer > 500)
				return 0;
			return iPer;
		}
		#endregion

		#region Info
		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("CompareDocs v1.13.5" + ProdCategory + "\r\nSerial No: " + ProdSrNo + "\r\n\r\nNordefen Managed Solutions, Inc.", "About CompareDocs", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion

		#region Status bar help
		// Each menu item puts a line about itself in the status bar while it is selected; leaving
		// the form, the menu or the toolbar clears it.
		private void mnuMain_MouseLeave(object sender, System.EventArgs e)
		{
			panMessage.Text = "";
		}

		private void MainForm_MouseLeave(object sender, System.EventArgs e)
		{
			panMessage.Text = "";
		}

		/// <summary>
		/// Over the toolbar, the button under the mouse shows its tip in the status bar.
		/// </summary>
		private void MainForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			foreach(ToolBarButton btn in tbrMain.Buttons)
			{
				if(btn.Style != ToolBarButtonStyle.Separator && btn.Rectangle.Contains(e.X, e.Y))
				{
					panMessage.Text = btn.ToolTipText;
					return;
				}
			}
			panMessage.Text = "";
		}

		private void mnuFile_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Open, save, mail and print the documents and the summary report";
		}

		private void mnuOpen_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Open a source document and its processed files";
		}

		private void mnuSave_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Save the summary report to a file";
		}

		private void mnuMail_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Send the summary report by mail";
		}

		private void mnuPrint_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Print the source and processed documents";
		}

		private void mnuPrintSR_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Print the summary report";
		}

		private void mnuExit_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Quit CompareDocs";
		}

		private void mnuFind_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Find a word in the summary report";
		}

		private void mnuFilterSource_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "List only the data missing in the source file";
		}

		private void mnuFilterProcessed_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "List only the data missing in the processed file";
		}

		private void mnuDataMismatch_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "List only the data mismatches";
		}

		private void mnuAllMismatch_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "List all mismatches";
		}

		private void mnuView_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Show or hide parts of the window and place the documents";
		}

		private void mnuToolbar_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Show or hide the toolbar";
		}

		private void mnuStatusbar_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Show or hide the status bar";
		}

		private void mnuSummaryReport_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Show or hide the summary report";
		}

		private void mnuSplitter_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Show the documents one above the other or side by side";
		}

		private void mnuTools_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Compare the documents and set the options";
		}

		private void mnuCompareData_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Compare the source document with the processed files";
		}

		private void mnuOption_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Set the comparison, highlighting and mail options";
		}

		private void mnuInfo_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Program information";
		}

		private void mnuAbout_Select(object sender, System.EventArgs e)
		{
			panMessage.Text = "Show the program's name, version and serial number";
		}
		#endregion
	}
}
