using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace CompareDocs
{
	public partial class CompareDocsMain : Form
	{
		private void mnuSave_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuPrint_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuPrintSR_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuMail_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuOption_Click(object sender, System.EventArgs e)
		{
		}

		public bool GenerateSummaryReport(string sPath)
		{
			return false;
		}
	}
}
