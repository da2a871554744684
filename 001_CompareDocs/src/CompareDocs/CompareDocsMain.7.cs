using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace CompareDocs
{
	public partial class CompareDocsMain : Form
	{
		private void mnuFilterSource_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuFilterProcessed_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuDataMismatch_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuAllMismatch_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuFind_Click(object sender, System.EventArgs e)
		{
		}

		private void ImLb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void ResetMarking()
		{
		}
	}
}
