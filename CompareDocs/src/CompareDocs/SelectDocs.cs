/*
 * Collects one source file and one or more processed files, then loads both into the owner
 * CompareDocsMain's embedded browsers for comparison. The owner form is captured on Load; its
 * compare flags decide which processed file types can be browsed. On OK the selection is validated
 * and the source is copied to a GUID-named file in a Temp folder beside the internet cache. Each
 * Word copy is recorded in Option.xml, and the browsers are navigated with DoEvents loops until
 * loaded. Several text or HTML processed files are first merged into one file. Once loading
 * starts, the dialog closes whatever the outcome.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using SHDocVw;
using System.Xml;
using Word = Microsoft.Office.Interop.Word;


namespace CompareDocs
{
	public class SelectDocs : Form
	{
		private Button cmdOK;
		private Button cmdCancel;
		private GroupBox grpInput;
		private GroupBox grpOutput;
		private TextBox txtFilePath;
		private ListBox lstFileList;
		private Button cmdInput;
		private Button cmdOutput;
		/// <summary>
		/// Replaced by a new dialog on every browse click, so no filter or selection carries over
		/// between the two browse buttons.
		/// </summary>
		private OpenFileDialog filMain;
		internal PictureBox pictureBox2;
		internal PictureBox pictureBox1;
		internal PictureBox PictureBox4;
		/// <summary>
		/// Set from Owner in frmSelectDocs_Load; every handler that reads it needs the form shown
		/// with a CompareDocsMain owner.
		/// </summary>
		private CompareDocsMain ofrmMain;
		/// <summary>
		/// Typed object because Navigate2 takes it by ref. MergeProcessFiles sets it to the single
		/// listed path or a Merge file, and LoadHtml replaces it with a temp copy for doc or rtf.
		/// </summary>
		private object ProcessFilePath;
		/// <summary>
		/// Passed by ref to Navigate2. It first holds the source's temp copy, then LoadHtml reuses
		/// it for the processed copy, and the outer catch sets it to "about:blank".
		/// </summary>
		private object oWordDoc = null;
		/// <summary>
		/// Passed by ref for every unused Navigate2 argument.
		/// </summary>
		private object oNull = null;
		internal PictureBox pictureBox3;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		
		public SelectDocs()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Releases designer components before the base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code

		/// <summary>
		/// OK starts disabled and is enabled only by the handlers below, once both a source path
		/// and a processed file are present.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectDocs));
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.grpInput = new System.Windows.Forms.GroupBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.cmdInput = new System.Windows.Forms.Button();
			this.txtFilePath = new System.Windows.Forms.TextBox();
			this.grpOutput = new System.Windows.Forms.GroupBox();
			this.PictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.cmdOutput = new System.Windows.Forms.Button();
			this.lstFileList = new System.Windows.Forms.ListBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.grpInput.SuspendLayout();
			this.grpOutput.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdOK
			// 
			this.cmdOK.Enabled = false;
			this.cmdOK.Location = new System.Drawing.Point(210, 194);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 24);
			this.cmdOK.TabIndex = 8;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(300, 194);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 24);
			this.cmdCancel.TabIndex = 9;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// grpInput
			// 
			this.grpInput.Controls.Add(this.pictureBox2);
			this.grpInput.Controls.Add(this.cmdInput);
			this.grpInput.Controls.Add(this.txtFilePath);
			this.grpInput.Location = new System.Drawing.Point(8, 3);
			this.grpInput.Name = "grpInput";
			this.grpInput.Size = new System.Drawing.Size(372, 72);
			this.grpInput.TabIndex = 4;
			this.grpInput.TabStop = false;
			this.grpInput.Text = "Source File";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image= (System.Drawing.Image) resources.GetObject("pictureBox2.Image");
			this.pictureBox2.Location = new System.Drawing.Point(319, 16);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(20, 16);
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.TabStop = false;
			// 
			// cmdInput
			// 
			this.cmdInput.Font= new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdInput.Location = new System.Drawing.Point(340, 40);
			this.cmdInput.Name = "cmdInput";
			this.cmdInput.Size = new System.Drawing.Size(22, 21);
			this.cmdInput.TabIndex = 5;
			this.cmdInput.Text = "...";
			this.cmdInput.Click += new System.EventHandler(this.cmdInput_Click);
			// 
			// txtFilePath
			// 
			this.txtFilePath.BackColor = System.Drawing.Color.White;
			this.txtFilePath.Location = new System.Drawing.Point(8, 40);
			this.txtFilePath.Name = "txtFilePath";
			this.txtFilePath.Size = new System.Drawing.Size(328, 21);
			this.txtFilePath.TabIndex = 4;
			this.txtFilePath.Text = "";
			this.txtFilePath.Leave += new System.EventHandler(this.txtFilePath_Leave);
			//
			// grpOutput
			//
			this.grpOutput.Controls.Add(this.pictureBox3);
			this.grpOutput.Controls.Add(this.PictureBox4);
			this.grpOutput.Controls.Add(this.pictureBox1);			
			this.grpOutput.Controls.Add(this.cmdOutput);
			this.grpOutput.Controls.Add(this.lstFileList);
			this.grpOutput.Location = new System.Drawing.Point(8, 77);
			this.grpOutput.Name = "grpOutput";
			this.grpOutput.Size = new System.Drawing.Size(372, 107);
			this.grpOutput.TabIndex = 6;
			this.grpOutput.TabStop = false;
			this.grpOutput.Text = "Processed File";
			// 
			// PictureBox4
			// 
			this.PictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox4.Image")));
			this.PictureBox4.Location = new System.Drawing.Point(298, 16);
			this.PictureBox4.Name = "PictureBox4";
			this.PictureBox4.Size = new System.Drawing.Size(16, 16);
			this.PictureBox4.TabIndex = 9;
			this.PictureBox4.TabStop = false;
			//
			// pictureBox1
			//			
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(276, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;			
			// 
			// cmdOutput
			// 
			this.cmdOutput.Font= new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdOutput.Location = new System.Drawing.Point(340, 40);
			this.cmdOutput.Name = "cmdOutput";
			this.cmdOutput.Size = new System.Drawing.Size(22, 21);
			this.cmdOutput.TabIndex = 6;
			this.cmdOutput.Text = "...";
			this.cmdOutput.Click += new System.EventHandler(this.cmdOutput_Click);
			// 
			// lstFileList
			// 
			this.lstFileList.HorizontalScrollbar = true;
			this.lstFileList.Location = new System.Drawing.Point(8, 40);
			this.lstFileList.Name = "lstFileList";
			this.lstFileList.Size = new System.Drawing.Size(328, 56);
			this.lstFileList.TabIndex = 7;
			this.lstFileList.DoubleClick += new System.EventHandler(this.lstFileList_DoubleClick);
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image= (System.Drawing.Image) resources.GetObject("pictureBox3.Image");
			this.pictureBox3.Location = new System.Drawing.Point(320, 16);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(20, 16);
			this.pictureBox3.TabIndex = 10;
			this.pictureBox3.TabStop = false;
			//
			// SelectDocs
			//
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(389, 229);
			this.Controls.Add(this.grpOutput);
			this.Controls.Add(this.grpInput);			
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);		
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectDocs";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Open";
			this.Load += new System.EventHandler(this.frmSelectDocs_Load);
			this.grpInput.ResumeLayout(false);
			this.grpOutput.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Cancel is disabled once cmdOK_Click starts loading, so it can only close the dialog
		/// before then.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Only .doc and .rtf are offered as source. OK is enabled only if a processed file is
		/// already listed.
		/// </summary>
		private void cmdInput_Click(object sender, System.EventArgs e)
		{
			this.filMain = new OpenFileDialog();
			this.filMain.Filter = "MS-Word files(*.doc;*.rtf)|*.doc;*.rtf";
			System.Windows.Forms.DialogResult dRecord = filMain.ShowDialog();
			if(dRecord == System.Windows.Forms.DialogResult.OK)
			{
				txtFilePath.Text = filMain.FileName;
				if(lstFileList.Items.Count >0)
					cmdOK.Enabled =true;
				else
					cmdOK.Enabled =false;
			}
		}

		/// <summary>
		/// The filter is built from the owner's flags. For example, ASCII and Word set gives "ASCII
		/// (*.txt;)|*.txt|Doc or Rtf files(*.doc;*.rtf;)|*.doc;*.rtf". If no flag is set, the
		/// filter stays empty.
		/// </summary>
		private void cmdOutput_Click(object sender, System.EventArgs e)
		{
			this.filMain = new OpenFileDialog();
			string psFilter;
			psFilter =""; 
			if ((ofrmMain.CompareWithASCII == true) && (ofrmMain.CompareWithHTML == true))
			{
				psFilter =  "ASCII or HTML files(*.txt;*.htm;*.html)|*.txt;*.htm;*.html";
			}
			else if(ofrmMain.CompareWithASCII)
				psFilter =  "ASCII (*.txt;)|*.txt";
			else if(ofrmMain.CompareWithHTML)
				psFilter =  "HTML files(*.htm;*.html)|*.htm;*.html";
			// A separating pipe is needed only after an earlier description|pattern pair.
			if(ofrmMain.CompareWithWord)
				psFilter+= @psFilter.Length >0?
					"|Doc or Rtf files(*.doc;*.rtf;)|*.doc;*.rtf":
					"Doc or Rtf files(*.doc;*.rtf;)|*.doc;*.rtf";
			this.filMain.Filter = psFilter;
			this.filMain.Multiselect = true;
			System.Windows.Forms.DialogResult dRecord = filMain.ShowDialog();
			if(dRecord == System.Windows.Forms.DialogResult.OK)
			{
				// Holds the lowercase extension of the first listed file, recomputed on each pass
				// so it follows the list.
				string sFirstFile="";
				for(int i=0;i< this.filMain.FileNames.Length;i++)
				{
					// Takes the text after the last dot, e.g. "D:\Docs\Page.HTML" gives "html".
					if(lstFileList.Items.Count>0)
						sFirstFile = ((lstFileList.Items[0].ToString().Substring(lstFileList.Items[0].ToString().LastIndexOf(".")+1)).ToLower());
					
					// An empty list takes the first selected file unconditionally; this happens
					// only on the first pass, so FileNames[0] is the file just added.
					if(lstFileList.Items.Count <=0)
					{
						lstFileList.Items.Add(this.filMain.FileNames[i]);
						sFirstFile = ((this.filMain.FileNames[0].Substring(this.filMain.FileNames[0].LastIndexOf(".")+1)).ToLower());
					}
					else if(sFirstFile == "htm" || sFirstFile == "html")
					{
						string sCurFile = ((this.filMain.FileNames[i].Substring(this.filMain.FileNames[i].LastIndexOf(".")+1)).ToLower());
						if(sCurFile == "htm" || sCurFile == "html")
							lstFileList.Items.Add(this.filMain.FileNames[i]);
						else
						{
							// Stops at the first mismatch; files added earlier in this loop stay
							// listed and the OK state is left as it was.
							MessageBox.Show("Please Select Same File Type!",
								"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
							return ;
						}
					}
					else
					{
						// Reached when the list holds txt, doc or rtf. A further doc or rtf is
						// refused, so a Word processed file always stands alone.
						string sCurFile = ((this.filMain.FileNames[i].Substring(this.filMain.FileNames[i].LastIndexOf(".")+1)).ToLower());
						if(sCurFile == "doc" || sCurFile == "rtf")
						{
							MessageBox.Show("Doc or Rtf files cannot be merged!",
								"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
							return;
						}

						// A first doc with a later txt also lands here, since the extensions
						// differ.
						if(sFirstFile != sCurFile)
						{
							MessageBox.Show("Please Select Same File Type!",
								"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
							return ;
						}
						lstFileList.Items.Add(this.filMain.FileNames[i]);
					}
				}
				// The list is non-empty here because at least one file was chosen, so only the
				// source path decides.
				if(txtFilePath.Text.Trim().Length>0)
					cmdOK.Enabled =true;
				else
					cmdOK.Enabled = false;
			}
		}
		/// <summary>
		/// Removing the last entry disables OK; the source path is not rechecked.
		/// </summary>
		private void lstFileList_DoubleClick(object sender, System.EventArgs e)
		{
			lstFileList.Items.Remove(lstFileList.SelectedItem);
			if(lstFileList.Items.Count >0)
				cmdOK.Enabled =true;
			else
				cmdOK.Enabled = false;
		}
	
		/// <summary>
		/// Checks run in order: source extension, processed extensions, blank source, empty list,
		/// source exists, same file. Each failure returns with the dialog left open.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.AppStarting;
			// Accepted extensions are compared in lower case, so ".DOC" passes.
			if((!txtFilePath.Text.ToLower().EndsWith(".txt")) &&
				(!txtFilePath.Text.ToLower().EndsWith(".doc"))&&
				(!txtFilePath.Text.ToLower().EndsWith(".xls"))&&
				(!txtFilePath.Text.ToLower().EndsWith(".rtf")))
			{
				MessageBox.Show("Source File can be only Doc or Xls or Rtf File. ","Info", 
					MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txtFilePath.Text = "";
				this.Cursor = Cursors.Default;
				return;
			}

			// Only the first invalid entry is removed per click, because the method returns right
			// after it.
			for(int i=0;i<lstFileList.Items.Count;i++)
			{
				if((!lstFileList.Items[i].ToString().ToLower().EndsWith(".txt")) &&
					(!lstFileList.Items[i].ToString().ToLower().EndsWith(".htm"))&&
					(!lstFileList.Items[i].ToString().ToLower().EndsWith(".html"))&&
					(!lstFileList.Items[i].ToString().ToLower().EndsWith(".doc"))&&
					(!lstFileList.Items[i].ToString().ToLower().EndsWith(".rtf")))
				{
					MessageBox.Show("Processed File can be only Text or HTML File.","Info", 
						MessageBoxButtons.OK,MessageBoxIcon.Information);
					lstFileList.Items.RemoveAt(i);
					this.Cursor = Cursors.Default;
					return;
				}
			}

			if(this.txtFilePath.Text.Trim().Length == 0)
			{
				MessageBox.Show("Please select Source file","Error",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			if(this.lstFileList.Items.Count == 0)
			{
				MessageBox.Show("Please select Processed file","Error",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.Cursor = Cursors.Default;
				return;
			}

			if(!(System.IO.File.Exists(this.txtFilePath.Text.Trim())))
			{
				MessageBox.Show("Source file does not exist. Please select Browse button to select the file","Error",
					MessageBoxButtons.OK,MessageBoxIcon.Warning);
				this.txtFilePath.Text= "";
				this.cmdOK.Enabled =false;
				this.Cursor = Cursors.Default;
				return;
			}


			// Only the first processed entry is compared, as an exact trimmed string, so a path
			// differing only in case is not caught.
			if(this.txtFilePath.Text.Trim()==this.lstFileList.Items[0].ToString().Trim())
			{
				MessageBox.Show("You have selected the same file for Source and Processed file.","Error",
				MessageBoxButtons.OK,MessageBoxIcon.Warning);
				this.lstFileList.Items.RemoveAt(0);
				this.cmdOK.Enabled =false;
				this.Cursor = Cursors.Default;
				return;
			}

			// The owner receives every listed path, trimmed, before any merge.
			this.ofrmMain.ProcessedFilePath = new string[this.lstFileList.Items.Count];
			for(int i=0;i!=this.lstFileList.Items.Count;++i)
				this.ofrmMain.ProcessedFilePath[i] = this.lstFileList.Items[i].ToString().Trim();
			// Must run before LoadHtml, which navigates to the ProcessFilePath it sets for text
			// and HTML.
			MergeProcessFiles();

			this.ofrmMain.bDocument = false;
			this.ofrmMain.ImLb.Clear();
			this.cmdOK.Enabled = false;
			this.cmdCancel.Enabled = false;
			this.ofrmMain.mnuMail.Enabled = false;
			this.ofrmMain.ActivateControls(false);
			this.ofrmMain.ActivateControlsSummary(false);
			this.ofrmMain.ActivateSearch(false);
			
			
			// The outer finally resets the cursor and closes the dialog on every path past this
			// point, including the early return after ObjectInit.
			try
			{
				try
				{
					// The source copy stays read-only while the browser opens it and is set back
					// to Normal afterwards.
					System.IO.FileAttributes FileAttribs = System.IO.FileAttributes.ReadOnly;
					this.ofrmMain.secondPart.ToolTipText = null;
					this.ofrmMain.secondPart.Text ="";
					// A 32-character hex GUID; kept on the owner as sGuid so LoadHtml names the
					// processed copies from it.
					string GuidString = System.Guid.NewGuid().ToString();
					GuidString = GuidString.Replace("-","");
					this.ofrmMain.sGuid = GuidString;

					string Path,BrowsedDoc;
				
					string sTempSummaryPath;
					try
					{
						Path = txtFilePath.Text;
						BrowsedDoc = this.ofrmMain.axWebBrowser1.LocationURL;
						sTempSummaryPath = General.FolderPath(Environment.SpecialFolder.InternetCache);
						// Drops the last folder of the cache path and appends "\Temp\", e.g.
						// "C:\X\Cache" gives "C:\X\Temp\".
						sTempSummaryPath = sTempSummaryPath.Substring(0,sTempSummaryPath.LastIndexOf("\\"))+"\\Temp\\";
						if(!System.IO.Directory.Exists(sTempSummaryPath))
							System.IO.Directory.CreateDirectory(sTempSummaryPath);
						// The copy is named GUID plus the lowercased extension, e.g.
						// "D:\Docs\Plan.DOC" becomes "<guid>.doc"; an existing file is
						// overwritten.
						System.IO.File.Copy(Path,sTempSummaryPath+GuidString +
												Path.ToLower().Trim().Substring(Path.LastIndexOf(".")),true);
						oWordDoc = sTempSummaryPath+GuidString+Path.ToLower().Trim().Substring(Path.LastIndexOf("."));										
						
						System.IO.File.SetAttributes(oWordDoc.ToString(),FileAttribs);
						// A browser that already held a Word document is recreated rather than
						// reused; failures there are ignored.
						if(this.ofrmMain.NewWddoc != null)
						{
							try
							{
								this.ofrmMain.NewWddoc = null;
								this.ofrmMain.axWebBrowser1.Dispose();
								this.ofrmMain.InitAxWebBrowser();
							}
							catch{}
						}
						string PreviousFile;
						PreviousFile="";
						try
						{
							if(BrowsedDoc.ToLower().EndsWith(".doc") || BrowsedDoc.ToLower().EndsWith(".rtf"))
							{
								PreviousFile = BrowsedDoc.Substring(BrowsedDoc.IndexOf("///") + 3).Replace("%20"," ").Replace("/","\\");
								if(System.IO.File.Exists(PreviousFile))
									System.IO.File.Delete(PreviousFile);						
							}
						}
						catch{PreviousFile="";}
						// Option.xml is updated before navigation. On first use this also creates
						// the companion "D.doc" that the second browser opens below.
						WriteXML(oWordDoc.ToString(),PreviousFile);
						this.ofrmMain.axWebBrowser1.Navigate2(ref oWordDoc,ref oNull,ref oNull,ref oNull,ref oNull);

						// DoEvents keeps messages flowing so the browser can finish; other
						// handlers may run while this spins.
						while(this.ofrmMain.axWebBrowser1.ReadyState != tagREADYSTATE.READYSTATE_COMPLETE)
						{
							Application.DoEvents();
						}

						// The second browser is navigated only once, while still empty, and its
						// Word document is kept as the owner's Dummy.
						if(this.ofrmMain.axWebBrowser2.LocationURL =="")
						{
							// E.g. "C:\X\Temp\<guid>.rtf" gives "C:\X\Temp\<guid>D.doc".
							object Dummy = oWordDoc.ToString().Replace(".rtf","").Replace(".doc","") + "D.doc";
							this.ofrmMain.axWebBrowser2.Navigate2(ref Dummy,ref oNull,ref oNull,ref oNull,ref oNull);

							while(this.ofrmMain.axWebBrowser2.ReadyState != tagREADYSTATE.READYSTATE_COMPLETE)
							{
								Application.DoEvents();
							}
							this.ofrmMain.Dummy = (Word.Document)this.ofrmMain.axWebBrowser2.Document;
						}

						FileAttribs = System.IO.FileAttributes.Normal;
						System.IO.File.SetAttributes(oWordDoc.ToString(),FileAttribs);
					
						this.ofrmMain.sClientLabel = this.txtFilePath.Text;
						Word.Document oForLoadWord;
						oForLoadWord = (Word.Document)this.ofrmMain.axWebBrowser1.Document;					
						// A false result returns before LoadHtml, leaving the processed viewer
						// untouched.
						if(!this.ofrmMain.ObjectInit(ref oForLoadWord,'S'))
							return;
		
						// The processed viewer has to be loaded before ObjectInitForProcessedFile
						// runs.
						this.LoadHtml();
						this.ofrmMain.ObjectInitForProcessedFile();
						this.ofrmMain.firstPart.Text ="Done";
						this.ofrmMain.secondPart.Text =" ";
						this.ofrmMain.panMessage.Text =" ";
						this.ofrmMain.ActivateControls(true);
						// Fresh markers are created only when both documents loaded.
						this.ofrmMain.oMarker = new MarkDocuments.Marker();
						this.ofrmMain.oMarker1 = new MarkDocuments.Marker();
					}
					catch
					{
						// Any failure above resets the owner's labels and title and points both
						// viewers at about:blank on newly created browsers.
						this.ofrmMain.firstPart.Text ="Done";
						this.ofrmMain.secondPart.Text ="";
						this.ofrmMain.panMessage.Text ="";
						this.ofrmMain.sClientLabel = null;
						this.ofrmMain.Text = this.ofrmMain.MainFormTitle;
						this.ofrmMain.lblClient.Text ="     Source File:";
			
						this.ofrmMain.sProcessedLabel =null;
						this.ofrmMain.lblprocessedFile.Text ="     Processed File:";
			
						object oBlank ="about:blank";
						this.ofrmMain.axWebBrowser1.Dispose();
						this.ofrmMain.InitAxWebBrowser();
						this.ofrmMain.axWebBrowser1.Navigate2(ref oBlank,ref oNull,ref oNull,ref oNull,ref oNull);
						this.ofrmMain.browProcessed.Dispose();
						this.ofrmMain.InitBrowProcessed();
						this.ofrmMain.browProcessed.Navigate2(ref oBlank,ref oNull,ref oNull,ref oNull,ref oNull);
						System.Windows.Forms.MessageBox.Show("Opening of document '" + this.txtFilePath.Text + "' failed",
							"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
						this.ofrmMain.ActivateControls(false);
						return;
					}
				}
				catch(Exception ex)
				{
					// Reached for failures outside the inner try, such as the GUID setup or the
					// inner catch's own reset.
					oNull = null;
					oWordDoc = "about:blank";
					this.ofrmMain.NewWddoc = null;
					this.ofrmMain.browProcessed.Dispose();
					this.ofrmMain.InitBrowProcessed();
					this.ofrmMain.browProcessed.Navigate2(ref oWordDoc,ref oNull,ref oNull,ref oNull,ref oNull);
					System.Windows.Forms.MessageBox.Show(ex.Message,
						"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			finally
			{
				// Runs after every outcome of the loading steps.
				this.Cursor = Cursors.Default;
				this.Close();
			}
		}

		/// <summary>
		/// Keeps Option.xml in the Temp folder in step with the temp copies. The previous entry is
		/// removed, the current one appended, and the companion "D.doc" entry and file are added on
		/// first use. Every exception is swallowed, so a missing or malformed Option.xml skips the
		/// record and the template copy without notice.
		/// </summary>
		private void WriteXML(string sCurrentFile,string sPreviousFile)
		{
			try
				{
					int iPreviousFile = -1;
					string sTempSummaryPath;
					sTempSummaryPath = General.FolderPath(Environment.SpecialFolder.InternetCache);
					sTempSummaryPath = sTempSummaryPath.Substring(0,sTempSummaryPath.LastIndexOf("\\"))+"\\Temp\\";
					System.Xml.XmlTextReader xmlreader = new XmlTextReader(sTempSummaryPath + "Option.xml");
					// External resources referenced by the XML are not resolved.
					xmlreader.XmlResolver = null;
					XmlDocument xmldoc = new XmlDocument();
					xmldoc.Load(xmlreader);
					xmlreader.Close();
					

					//Remove previous file entry
					if((sPreviousFile != null) && (sPreviousFile != ""))
					{
						// The index found among all File elements is then used as a position
						// inside the root's second child, so File entries are expected only there.
						XmlNodeList xmlFileList = xmldoc.DocumentElement.SelectNodes("//File");
						// With duplicate matches the last one is removed.
						for(int i =0;i<xmlFileList.Count;i++)
						{
							if(xmlFileList[i].InnerText==sPreviousFile)
							{
								iPreviousFile = i;
							}
						}
						xmldoc.DocumentElement.ChildNodes.Item(1).RemoveChild(xmldoc.DocumentElement.ChildNodes.Item(1).ChildNodes[iPreviousFile]);
					}
					XmlNode xmlFile = xmldoc.CreateNode(System.Xml.XmlNodeType.Element ,"File",xmldoc.NamespaceURI);
					xmlFile.InnerText = sCurrentFile;

					// An empty name (a text or HTML processed file) only removes the previous entry.
					if(sCurrentFile != "")
						xmldoc.DocumentElement.ChildNodes.Item(1).AppendChild(xmlFile);
					
					// The same test as in cmdOK_Click, so the entry is written only when that
					// method is about to open the companion file.
					if(this.ofrmMain.axWebBrowser2.LocationURL =="")
					{
						xmlFile = xmldoc.CreateNode(System.Xml.XmlNodeType.Element ,"File",xmldoc.NamespaceURI);
						xmlFile.InnerText = sCurrentFile.Replace(".rtf","").Replace(".doc","") + "D.doc";
						xmldoc.DocumentElement.ChildNodes.Item(1).AppendChild(xmlFile);
					}

					xmldoc.Save(sTempSummaryPath + "Option.xml");
					if(this.ofrmMain.axWebBrowser2.LocationURL =="")
					{
						// Strips "bin", "Debug" and "Release" and collapses doubled backslashes.
						// For example, "C:\App\bin\Debug" becomes "C:\App\\" and then "C:\App\".
						string sApplicationPath = System.Windows.Forms.Application.StartupPath.Replace("bin","").Replace("Debug","").Replace("Release","").Replace(@"\\",@"\");
						if(sApplicationPath.EndsWith("\\"))
							sApplicationPath += @"Icons\8e77a49c.DOC";
						else
							sApplicationPath += @"\Icons\8e77a49c.DOC";
						// The template from the Icons folder overwrites any existing companion
						// file.
						System.IO.File.Copy(sApplicationPath,sCurrentFile.Replace(".rtf","").Replace(".doc","") + "D.doc",true);
					}
				}
				catch
				{}
		}
		/// <summary>
		/// Only the first list entry drives the copy and the titles. Text and HTML keep the path
		/// set by MergeProcessFiles. A file that cannot be copied or loaded fails the whole Open:
		/// cmdOK_Click clears both viewers and reports it, instead of going on to "Done".
		/// </summary>
		private void LoadHtml()
		{
			// Only the first entry is handled here; a longer list has already become one Merge
			// file.
			string ProcessedFile = this.lstFileList.Items[0].ToString();
			// The URL the processed viewer shows now, used both to pick the copy name and to
			// delete the old copy afterwards.
			string PreviousProcessedFile = this.ofrmMain.browProcessed.LocationURL;
				
			string sTempSummaryPath;
			sTempSummaryPath = General.FolderPath(Environment.SpecialFolder.InternetCache);
			sTempSummaryPath = sTempSummaryPath.Substring(0,sTempSummaryPath.LastIndexOf("\\"))+"\\Temp\\";
			System.IO.FileAttributes FileAttribs = System.IO.FileAttributes.ReadOnly;
			// If the viewer already shows tempPro.doc for this GUID, tempPro1.doc is used, so the
			// copy never overwrites the file still open. The URL is rebuilt with %20 for spaces
			// and forward slashes.
			if(ProcessedFile.ToLower().EndsWith(".doc"))
			{
				if(PreviousProcessedFile != "file:///" + sTempSummaryPath.Replace(" ","%20").Replace("\\","/")+
					this.ofrmMain.sGuid + "tempPro.doc")
				{
					System.IO.File.Copy(ProcessedFile,sTempSummaryPath+this.ofrmMain.sGuid + "tempPro.doc",true);
					oWordDoc = sTempSummaryPath+this.ofrmMain.sGuid + "tempPro.doc";
				}
				else
				{
					System.IO.File.Copy(ProcessedFile,sTempSummaryPath+this.ofrmMain.sGuid + "tempPro1.doc",true);
					oWordDoc = sTempSummaryPath+this.ofrmMain.sGuid + "tempPro1.doc";
				}
				ProcessFilePath = oWordDoc;
				// Read-only while navigating, set back to Normal below.
				System.IO.File.SetAttributes(oWordDoc.ToString(),FileAttribs);							
			}
				
			else if(ProcessedFile.ToLower().EndsWith(".rtf"))
			{
				if(PreviousProcessedFile != "file:///" + sTempSummaryPath.Replace(" ","%20").Replace("\\","/")+
						this.ofrmMain.sGuid + "tempPro.rtf")
				{
					System.IO.File.Copy(ProcessedFile,sTempSummaryPath+this.ofrmMain.sGuid + "tempPro.rtf",true);
					oWordDoc = sTempSummaryPath+this.ofrmMain.sGuid + "tempPro.rtf";
				}
				else
				{
					System.IO.File.Copy(ProcessedFile,sTempSummaryPath+this.ofrmMain.sGuid + "tempPro1.rtf",true);
					oWordDoc = sTempSummaryPath+this.ofrmMain.sGuid + "tempPro1.rtf";
				}
				ProcessFilePath = oWordDoc;
				System.IO.File.SetAttributes(oWordDoc.ToString(),FileAttribs);							
			}
			// A browser that held a Word document is recreated before reuse, and errors are
			// ignored.
			if(this.ofrmMain.NewBrowseDoc != null)
			{
				try
				{
					this.ofrmMain.browProcessed.Dispose();
					this.ofrmMain.InitBrowProcessed();
					this.ofrmMain.NewBrowseDoc = null;					
				}
				catch{}
			}
			// For text and HTML this opens the original or merged file directly, with no temp
			// copy.
			this.ofrmMain.browProcessed.Navigate2(ref ProcessFilePath,ref oNull,ref oNull,ref oNull,ref oNull);

			while(this.ofrmMain.browProcessed.ReadyState != tagREADYSTATE.READYSTATE_COMPLETE)
			{
				Application.DoEvents();
			}
			// Restores the attributes of the copy in oWordDoc when it is a doc or rtf file.
			if((oWordDoc.ToString().ToLower().EndsWith(".doc")) || (oWordDoc.ToString().ToLower().EndsWith(".rtf")))
			{
				FileAttribs = System.IO.FileAttributes.Normal;
				System.IO.File.SetAttributes(oWordDoc.ToString(),FileAttribs);
			}

			// The processed copy shown before is deleted and its Option.xml entry replaced; errors
			// here are ignored.
			if(PreviousProcessedFile.ToLower().EndsWith(".doc") || PreviousProcessedFile.ToLower().EndsWith(".rtf"))
			{
				try
				{
					// Same URL-to-path conversion as for the source viewer.
					string PreviousFile = PreviousProcessedFile.Substring(PreviousProcessedFile.IndexOf("///") + 3).Replace("%20"," ").Replace("/","\\");
					if(System.IO.File.Exists(PreviousFile))
						System.IO.File.Delete(PreviousFile);
					if(ProcessFilePath.ToString().ToLower().EndsWith(".doc") || ProcessFilePath.ToString().ToLower().EndsWith(".rtf"))
						WriteXML(ProcessFilePath.ToString(),PreviousFile);
					else
						WriteXML("",PreviousFile);
				}
				catch{}
			}
			else
			{
				if(ProcessFilePath.ToString().ToLower().EndsWith(".doc") || ProcessFilePath.ToString().ToLower().EndsWith(".rtf"))
					WriteXML(ProcessFilePath.ToString(),"");
			}
			// Title parts are the names after the last backslash, e.g. "D:\Docs\Plan.doc" gives
			// "Plan.doc".
			string ClientFilePath=this.txtFilePath.Text.Trim().Substring(this.txtFilePath.Text.LastIndexOf(@"\")+1);
			string ProcessedFileTitle = this.lstFileList.Items[0].ToString().Substring(this.lstFileList.Items[0].ToString().LastIndexOf(@"\")+1);
			// Overwritten below by the labeled form.
			this.ofrmMain.sProcessedLabel = this.lstFileList.Items[0].ToString();
							
			if(ProcessedFileTitle.ToLower().EndsWith(".doc") || ProcessedFileTitle.ToLower().EndsWith(".rtf"))
			{
				try
				{
					Word.Document oForLoadWord;
					oForLoadWord = (Word.Document)this.ofrmMain.browProcessed.Document;					
					// A false result returns before the title and labels are updated.
					if(!this.ofrmMain.ObjectInit(ref oForLoadWord,'P'))
						return;
				}
				catch
				{
					// If the document cannot be read, both browsers are disposed, no exception is
					// raised, and the title and labels are still set.
					this.ofrmMain.axWebBrowser1.Dispose();
					this.ofrmMain.browProcessed.Dispose();
				}
			}
			
			// Window title shows both file names, followed by the owner's ProdCategory.
			this.ofrmMain.Text = " ["+ClientFilePath+ "][" + ProcessedFileTitle + "]-CompareDocs v1.13.5" + this.ofrmMain.ProdCategory;
			string sClient;
			string sProcessed;
			sProcessed="     ";
			// Both labels share a five-space indent prefix.
			sClient = sProcessed + "Source File:"+this.txtFilePath.Text.Trim();
			this.ofrmMain.sClientLabel = sClient;
			this.ofrmMain.lblClient.Text = sClient;

			sProcessed = sProcessed + "Processed File:" + this.lstFileList.Items[0].ToString();
			this.ofrmMain.sProcessedLabel = sProcessed;

			this.ofrmMain.lblprocessedFile.Text = sProcessed;
		}

		/// <summary>
		/// A single entry is used as-is. Several entries are concatenated into Merge.txt or
		/// Merge.html in the Temp folder, which is replaced on each merge. The first entry's
		/// extension picks the branch, relying on cmdOutput_Click to keep all entries the same
		/// type.
		/// </summary>
		private void MergeProcessFiles()
		{
			if(this.lstFileList.Items.Count ==1)
			{	
				string filePath = this.lstFileList.Items[0].ToString(); 
				ProcessFilePath = filePath	;			
			}		
			else	if(this.lstFileList.Items.Count >1)
			{
				string sTempSummaryPath;
				sTempSummaryPath = General.FolderPath(Environment.SpecialFolder.InternetCache);
				sTempSummaryPath = sTempSummaryPath.Substring(0,sTempSummaryPath.LastIndexOf("\\"))+"\\Temp\\";
				System.Text.StringBuilder stBuilder = new System.Text.StringBuilder("");
				string Head="";
				if(lstFileList.Items[0].ToString().EndsWith(".txt"))
				{
					for(int i=0;i!=this.lstFileList.Items.Count;++i)
					{
						System.IO.StreamReader filestream = new System.IO.StreamReader(this.lstFileList.Items[i].ToString());
						// Each file is followed by CRLF, e.g. files "a" and "b" give "a\r\nb\r\n".
						stBuilder.Append(filestream.ReadToEnd() +"\r\n");
						filestream.Close();

					}

					// The old merge result is deleted before writing the new one.
					if(System.IO.File.Exists(sTempSummaryPath+"Merge.txt"))
						System.IO.File.Delete(sTempSummaryPath+"Merge.txt");



					System.IO.StreamWriter Wrtstream = new System.IO.StreamWriter(sTempSummaryPath+"Merge.txt");
					Wrtstream.Write(stBuilder);
					Wrtstream.Close();
					ProcessFilePath = sTempSummaryPath+"Merge.txt";
				}
				else
				{
					for(int i=0;i!=this.lstFileList.Items.Count;++i)
					{	
						System.IO.StreamReader filestream = new System.IO.StreamReader(this.lstFileList.Items[i].ToString());
						stBuilder.Append(filestream.ReadToEnd() +"\r\n");
						filestream.Close();
						// Each file's head is taken out right after it is read, so the buffer holds
						// only the head of the file just added; tags may be in either case. The first
						// file's head is put back at the start below.
						if(i!=0)
							stBuilder.Remove(stBuilder.ToString().IndexOf("<HTML>",StringComparison.OrdinalIgnoreCase),(stBuilder.ToString().IndexOf("</HEAD>",StringComparison.OrdinalIgnoreCase) - stBuilder.ToString().IndexOf("<HTML>",StringComparison.OrdinalIgnoreCase)) + 7);
						else
						{
							// Head runs through the 7 characters of "</HEAD>", e.g.
							// "<HTML><HEAD>x</HEAD><BODY>y" gives "<HTML><HEAD>x</HEAD>".
							Head = stBuilder.ToString().Substring(0,stBuilder.ToString().IndexOf("</HEAD>",StringComparison.OrdinalIgnoreCase) + 7);
							stBuilder.Remove(0,Head.Length);
						}
					}
					// The restored head becomes the single head of the merged document.
					stBuilder.Insert(0,Head);
					// Every closing BODY and HTML tag, in either case, is removed, then one pair is
					// appended so the merged file ends with a single close.
					stBuilder = new System.Text.StringBuilder(System.Text.RegularExpressions.Regex.Replace(stBuilder.ToString(),"</(HTML|BODY)>","",System.Text.RegularExpressions.RegexOptions.IgnoreCase));
					stBuilder.Append("</BODY>");
					stBuilder.Append("</HTML>");
					if(System.IO.File.Exists(sTempSummaryPath+"Merge.html"))
						System.IO.File.Delete(sTempSummaryPath+"Merge.html");
					System.IO.StreamWriter Wrtstream = new System.IO.StreamWriter(sTempSummaryPath+"Merge.html");
					Wrtstream.Write(stBuilder);
					Wrtstream.Close();
					ProcessFilePath = sTempSummaryPath+"Merge.html";	
				}
			}
		}

		/// <summary>
		/// Blanking the source path disables OK, but typing a path does not enable it; only the
		/// browse buttons do.
		/// </summary>
		private void txtFilePath_Leave(object sender, System.EventArgs e)
		{
			if(txtFilePath.Text.Trim()=="")
				cmdOK.Enabled = false;
		}

		/// <summary>
		/// The cast fails if the owner is not a CompareDocsMain, and a missing owner leaves
		/// ofrmMain null.
		/// </summary>
		private void frmSelectDocs_Load(object sender, System.EventArgs e)
		{
			ofrmMain = (CompareDocsMain) this.Owner;
		}	
	}
}
