using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace CompareDocs
{
	public partial class CompareDocsMain : Form
	{
		private void mnuToolbar_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuStatusbar_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuSummaryReport_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuSplitter_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
		}

		private void frmMain_SizeChanged(object sender, System.EventArgs e)
		{
		}

		private void frmMain_Activated(object sender, System.EventArgs e)
		{
		}

		private void lblClient_SizeChanged(object sender, System.EventArgs e)
		{
		}

		private void lblClient_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void lblprocessedFile_SizeChanged(object sender, System.EventArgs e)
		{
		}

		private void lblprocessedFile_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void lblSummaryReport_SizeChanged(object sender, System.EventArgs e)
		{
		}

		private void cboZoom_MouseEnter(object sender, System.EventArgs e)
		{
		}

		private void cboZoom_LostFocus(object sender, System.EventArgs e)
		{
		}

		private void cboZoom_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
		}

		private void mnuMain_MouseLeave(object sender, System.EventArgs e)
		{
		}

		private void MainForm_MouseLeave(object sender, System.EventArgs e)
		{
		}

		private void mnuFile_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuOpen_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuSave_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuMail_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuPrint_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuPrintSR_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuExit_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuFind_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuFilterSource_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuFilterProcessed_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuDataMismatch_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuAllMismatch_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuView_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuToolbar_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuStatusbar_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuSummaryReport_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuSplitter_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuTools_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuCompareData_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuOption_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuInfo_Select(object sender, System.EventArgs e)
		{
		}

		private void mnuAbout_Select(object sender, System.EventArgs e)
		{
		}

		private void cboZoom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void MainForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
	}
}
