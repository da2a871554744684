using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Word = Microsoft.Office.Interop.Word;

namespace CompareDocs
{
	public partial class CompareDocsMain : Form
	{
		#region Open and Exit
		private void mnuOpen_Click(object sender, System.EventArgs e)
		{
			SelectDocs objSelectDocs = new SelectDocs();
			objSelectDocs.Owner = this;
			objSelectDocs.ShowDialog();
			objSelectDocs.Dispose();
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Ctrl+X is File > Exit's shortcut, but in the editable zoom box it is the cut key: there the
		/// menu is passed over and the box cuts its selected text.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Control | Keys.X) && cboZoom.ContainsFocus)
				return false;
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Takes the document a viewer loaded as the source ('S') or the processed Word file ('P').
		/// A viewer that holds no Word document can't be used: the user is told and false returned.
		/// </summary>
		public bool ObjectInit(ref Word.Document oDoc, char cWhich)
		{
			if (oDoc == null)
			{
				MessageBox.Show("Opening of document failed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			// A new document needs new embedded-sheet data, so ExtractData creates it again.
			if (cWhich == 'S')
			{
				NewWddoc = oDoc;
				oEmbedExcel = null;
			}
			else
			{
				NewBrowseDoc = oDoc;
				oEmbedExcelOfProcess = null;
			}
			return true;
		}

		/// <summary>
		/// For a text or HTML processed file, keeps its page (htmlMain) and visible text
		/// (sProcessText) for Compare().
		/// </summary>
		public void ObjectInitForProcessedFile()
		{
			htmlMain = browProcessed.Document as mshtml.IHTMLDocument2;
			if (htmlMain != null)
			{
				sProcessText = htmlMain.body.innerText;
				oEmbedExcelOfProcess = null;
			}
		}

		/// <summary>
		/// The three Init methods put a new viewer in the place of a disposed one, with the
		/// designer's settings, in front of the other controls of its group.
		/// </summary>
		public void InitAxWebBrowser()
		{
			this.axWebBrowser1 = NewBrowser(this.groupbox_org, 9, 0);
		}

		public void InitAxWebBrowser2()
		{
			this.axWebBrowser2 = NewBrowser(this.groupbox_org, 10, 1);
			this.axWebBrowser2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.axWebBrowser2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		}

		public void InitBrowProcessed()
		{
			this.browProcessed = NewBrowser(this.groupbox_mod, 6, 0);
			this.browProcessed.StatusTextChange += new AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEventHandler(this.browProcessed_StatusTextChange);
			this.browProcessed.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.browProcessed_DocumentComplete);
		}

		private AxSHDocVw.AxWebBrowser NewBrowser(GroupBox grpParent, int iTabIndex, int iChildIndex)
		{
			AxSHDocVw.AxWebBrowser browser = new AxSHDocVw.AxWebBrowser();
			((System.ComponentModel.ISupportInitialize)(browser)).BeginInit();
			browser.ContainingControl = this;
			browser.Dock = System.Windows.Forms.DockStyle.Fill;
			browser.Enabled = true;
			browser.Location = new System.Drawing.Point(3, 37);
			browser.Size = new System.Drawing.Size(grpParent.Width - 6, 601);
			browser.TabIndex = iTabIndex;
			grpParent.Controls.Add(browser);
			grpParent.Controls.SetChildIndex(browser, iChildIndex);
			((System.ComponentModel.ISupportInitialize)(browser)).EndInit();
			return browser;
		}
		#endregion

		#region Enabling commands
		/// <summary>
		/// Commands that need both files loaded: Compare, Print File and the zoom box. Newly loaded
		/// files are both shown at 100%, as a new viewer shows them.
		/// </summary>
		public void ActivateControls(bool bStatus)
		{
			mnuCompareData.Enabled = bStatus;
			tbrbtnCompareData.Enabled = bStatus;
			mnuPrint.Enabled = bStatus;
			tbrbtnPrint.Enabled = bStatus;
			cboZoom.Enabled = bStatus;
			if(bStatus)
				ZoomDocuments("100%");
		}

		/// <summary>
		/// Commands that need a comparison's summary report: Mail, Save and Print Summary Report.
		/// </summary>
		public void ActivateControlsSummary(bool bStatus)
		{
			mnuMail.Enabled = bStatus;
			tbrbtnMail.Enabled = bStatus;
			mnuSave.Enabled = bStatus;
			mnuPrintSR.Enabled = bStatus;
			tbrbtnPrintSR.Enabled = bStatus;
		}

		/// <summary>
		/// Find and the filters of the mismatch list.
		/// </summary>
		public void ActivateSearch(bool bStatus)
		{
			mnuFind.Enabled = bStatus;
			mnuFilterSource.Enabled = bStatus;
			mnuFilterProcessed.Enabled = bStatus;
			mnuDataMismatch.Enabled = bStatus;
			mnuAllMismatch.Enabled = bStatus;
			tbrbtnFilterSource.Enabled = bStatus;
			tbrbtnFilterProcess.Enabled = bStatus;
			tbrbtnFilterMismatch.Enabled = bStatus;
			tbrbtnRefresh.Enabled = bStatus;
		}

		/// <summary>
		/// The toolbar and menus, turned off while a comparison runs.
		/// </summary>
		private void ActivateToolbar(bool bStatus)
		{
			tbrMain.Enabled = bStatus;
			foreach (MenuItem mnuItem in mnuMain.MenuItems)
				mnuItem.Enabled = bStatus;
		}
		#endregion

		/// <summary>
		/// Deletes the temp copies listed as File entries in Option.xml and removes the entries.
		/// </summary>
		private void DeleteFiles()
		{
			try
			{
				string sPath = TempPath() + "Option.xml";
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(sPath);
				XmlNode xmlFiles = xmlDoc.DocumentElement.ChildNodes.Item(1);
				XmlNodeList xmlFileList = xmlDoc.DocumentElement.SelectNodes("//File");
				for (int i = xmlFileList.Count - 1; i >= 0; i--)
				{
					XmlNode xmlFile = xmlFileList[i];
					try
					{
						if (File.Exists(xmlFile.InnerText))
						{
							File.SetAttributes(xmlFile.InnerText, FileAttributes.Normal);
							File.Delete(xmlFile.InnerText);
						}
					}
					catch { }
					xmlFiles.RemoveChild(xmlFile);
				}
				xmlDoc.Save(sPath);
			}
			catch { }
		}
	}
}
