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

		public bool GenerateSummaryReport(string sPath)
		{
			return false;
		}
	}
}
