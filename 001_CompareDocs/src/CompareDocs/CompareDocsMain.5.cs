using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace CompareDocs
{
	public partial class CompareDocsMain : Form
	{
		private void mnuOpen_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
		}

		public bool ObjectInit(ref Word.Document oDoc, char cWhich)
		{
			return true;
		}

		public void ObjectInitForProcessedFile()
		{
		}

		public void InitAxWebBrowser()
		{
		}

		public void InitAxWebBrowser2()
		{
		}

		public void InitBrowProcessed()
		{
		}

		public void ActivateControls(bool bStatus)
		{
		}

		public void ActivateControlsSummary(bool bStatus)
		{
		}

		public void ActivateSearch(bool bStatus)
		{
		}

		private void ActivateToolbar(bool bStatus)
		{
		}

		private void DeleteFiles()
		{
		}
	}
}
