/*
 * Composes and sends an email that can carry the source file, the processed files and a generated
 * summary report. The owner form, a CompareDocsMain, must be set before the dialog loads:
 * frmMail_Load reads it for file names, sizes, sender, server settings, signature and whether Bcc
 * is shown. btnSend_Click then validates the address fields and asks about a blank subject or
 * body. It builds a System.Web.Mail MailMessage with the ticked attachments and hands it to
 * SmtpMail. The Leave handlers turn commas and line breaks into ';' so Validate can split each
 * address list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web.Mail;

namespace CompareDocs
{
	/// <summary>
	/// Summary description for Mail.
	/// </summary>
	public class Mail : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnSend;
		/// <summary>
		/// The sender and server settings are copied from the owner in frmMail_Load, not in the
		/// constructor.
		/// </summary>
		private string from;
		/// <summary>
		/// Server name, password and account name are read in btnSend_Click only when mServer is
		/// not blank.
		/// </summary>
		private string mServer;
		private string mPwd;
		private string mAcctName;
		private string source;
		private string sProcessed;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox grpMailContent;
		private System.Windows.Forms.RichTextBox txtBody;
		private System.Windows.Forms.GroupBox grpMailAddress;
		private System.Windows.Forms.TextBox txtTo;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.TextBox txtCc;
		private System.Windows.Forms.Label lblCc;
		private System.Windows.Forms.TextBox txtSub;
		private System.Windows.Forms.Label lblSub;
		private System.Windows.Forms.TextBox txtBcc;
		private System.Windows.Forms.Label lblBcc;
		private System.Windows.Forms.CheckBox ckBxPf;
		private System.Windows.Forms.CheckBox ckBxSf;
		private System.Windows.Forms.CheckBox ckBxSmr;
		private System.Windows.Forms.Label lblAttach;
		private System.Windows.Forms.Label lblSmr;
		private System.Windows.Forms.Label lblSF;
		private System.Windows.Forms.Label lblPF;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// s is the source file path and c is the processed file path. Both are shown as attachment
		/// choices.
		/// </summary>
		public Mail(string s, string c)
		{
			// The paths are stored before InitializeComponent, but they are first read in
			// frmMail_Load, which builds the attachment labels from them.
			this.source = s;
			this.sProcessed = c;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Mail));
			this.btnSend = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpMailContent = new System.Windows.Forms.GroupBox();
			this.txtBody = new System.Windows.Forms.RichTextBox();
			this.grpMailAddress = new System.Windows.Forms.GroupBox();
			this.lblPF = new System.Windows.Forms.Label();
			this.lblSF = new System.Windows.Forms.Label();
			this.lblSmr = new System.Windows.Forms.Label();
			this.ckBxPf = new System.Windows.Forms.CheckBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.ckBxSf = new System.Windows.Forms.CheckBox();
			this.ckBxSmr = new System.Windows.Forms.CheckBox();
			this.lblAttach = new System.Windows.Forms.Label();
			this.txtBcc = new System.Windows.Forms.TextBox();
			this.lblBcc = new System.Windows.Forms.Label();
			this.txtSub = new System.Windows.Forms.TextBox();
			this.lblSub = new System.Windows.Forms.Label();
			this.txtCc = new System.Windows.Forms.TextBox();
			this.lblCc = new System.Windows.Forms.Label();
			this.txtTo = new System.Windows.Forms.TextBox();
			this.lblTo = new System.Windows.Forms.Label();
			this.grpMailContent.SuspendLayout();
			this.grpMailAddress.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnSend
			// 
			this.btnSend.Location = new System.Drawing.Point(529, 408);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(80, 22);
			this.btnSend.TabIndex = 9;
			this.btnSend.Text = "&Send";
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(624, 408);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 22);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// grpMailContent
			// 
			this.grpMailContent.Controls.Add(this.txtBody);
			this.grpMailContent.Location = new System.Drawing.Point(8, 184);
			this.grpMailContent.Name = "grpMailContent";
			this.grpMailContent.Size = new System.Drawing.Size(702, 216);
			this.grpMailContent.TabIndex = 8;
			this.grpMailContent.TabStop = false;
			// 
			// txtBody
			// 
			this.txtBody.AutoWordSelection = true;
			this.txtBody.Location = new System.Drawing.Point(9, 15);
			this.txtBody.Name = "txtBody";
			this.txtBody.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.txtBody.Size = new System.Drawing.Size(683, 191);
			this.txtBody.TabIndex = 8;
			this.txtBody.Text = "";
			// 
			// grpMailAddress
			// 
			this.grpMailAddress.Controls.Add(this.lblPF);
			this.grpMailAddress.Controls.Add(this.lblSF);
			this.grpMailAddress.Controls.Add(this.lblSmr);
			this.grpMailAddress.Controls.Add(this.ckBxPf);
			this.grpMailAddress.Controls.Add(this.ckBxSf);
			this.grpMailAddress.Controls.Add(this.ckBxSmr);
			this.grpMailAddress.Controls.Add(this.lblAttach);
			this.grpMailAddress.Controls.Add(this.txtBcc);
			this.grpMailAddress.Controls.Add(this.lblBcc);
			this.grpMailAddress.Controls.Add(this.txtSub);
			this.grpMailAddress.Controls.Add(this.lblSub);
			this.grpMailAddress.Controls.Add(this.txtCc);
			this.grpMailAddress.Controls.Add(this.lblCc);
			this.grpMailAddress.Controls.Add(this.txtTo);
			this.grpMailAddress.Controls.Add(this.lblTo);
			this.grpMailAddress.Location = new System.Drawing.Point(8, 8);
			this.grpMailAddress.Name = "grpMailAddress";
			this.grpMailAddress.Size = new System.Drawing.Size(704, 168);
			this.grpMailAddress.TabIndex = 17;
			this.grpMailAddress.TabStop = false;
			// 
			// lblPF
			// 
			this.lblPF.Location = new System.Drawing.Point(500, 144);
			this.lblPF.Name = "lblPF";
			this.lblPF.Size = new System.Drawing.Size(196, 16);
			this.lblPF.TabIndex = 22;
			this.lblPF.Text = "(Processed File)";
			// 
			// lblSF
			// 
			this.lblSF.Location = new System.Drawing.Point(295, 144);
			this.lblSF.Name = "lblSF";
			this.lblSF.Size = new System.Drawing.Size(196, 16);
			this.lblSF.TabIndex = 21;
			this.lblSF.Text = "(Source File)";
			// 
			// lblSmr
			// 
			this.lblSmr.Location = new System.Drawing.Point(93, 144);
			this.lblSmr.Name = "lblSmr";
			this.lblSmr.Size = new System.Drawing.Size(196, 16);
			this.lblSmr.TabIndex = 20;
			this.lblSmr.Text = "(Summary Report)";
			// 
			// ckBxPf
			// 
			this.ckBxPf.Checked = true;
			this.ckBxPf.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckBxPf.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.ckBxPf.ImageIndex = 2;
			this.ckBxPf.ImageList = this.imageList1;
			this.ckBxPf.Location = new System.Drawing.Point(484, 123);
			this.ckBxPf.Name = "ckBxPf";
			this.ckBxPf.Size = new System.Drawing.Size(196, 21);
			this.ckBxPf.TabIndex = 7;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ckBxSf
			// 
			this.ckBxSf.Checked = true;
			this.ckBxSf.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckBxSf.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.ckBxSf.ImageIndex = 1;
			this.ckBxSf.ImageList = this.imageList1;
			this.ckBxSf.Location = new System.Drawing.Point(280, 123);
			this.ckBxSf.Name = "ckBxSf";
			this.ckBxSf.Size = new System.Drawing.Size(196, 21);
			this.ckBxSf.TabIndex = 6;
			// 
			// ckBxSmr
			// 
			this.ckBxSmr.Checked = true;
			this.ckBxSmr.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckBxSmr.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ckBxSmr.ImageIndex = 0;
			this.ckBxSmr.ImageList = this.imageList1;
			this.ckBxSmr.Location = new System.Drawing.Point(76, 123);
			this.ckBxSmr.Name = "ckBxSmr";
			this.ckBxSmr.Size = new System.Drawing.Size(196, 21);
			this.ckBxSmr.TabIndex = 5;
			// 
			// lblAttach
			// 
			this.lblAttach.Location = new System.Drawing.Point(10, 127);
			this.lblAttach.Name = "lblAttach";
			this.lblAttach.Size = new System.Drawing.Size(48, 16);
			this.lblAttach.TabIndex = 16;
			this.lblAttach.Text = "Attach:";
			// 
			// txtBcc
			// 
			this.txtBcc.Location = new System.Drawing.Point(76, 69);
			this.txtBcc.Multiline = true;
			this.txtBcc.Name = "txtBcc";
			this.txtBcc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtBcc.Size = new System.Drawing.Size(612, 20);
			this.txtBcc.TabIndex = 3;
			this.txtBcc.Text = "";
			this.txtBcc.Leave += new System.EventHandler(this.txtBcc_Leave);
			// 
			// lblBcc
			// 
			this.lblBcc.Location = new System.Drawing.Point(10, 71);
			this.lblBcc.Name = "lblBcc";
			this.lblBcc.Size = new System.Drawing.Size(48, 16);
			this.lblBcc.TabIndex = 11;
			this.lblBcc.Text = "Bcc:";
			// 
			// txtSub
			// 
			this.txtSub.Location = new System.Drawing.Point(76, 96);
			this.txtSub.Multiline = true;
			this.txtSub.Name = "txtSub";
			this.txtSub.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSub.Size = new System.Drawing.Size(612, 20);
			this.txtSub.TabIndex = 4;
			this.txtSub.Text = "";
			// 
			// lblSub
			// 
			this.lblSub.Location = new System.Drawing.Point(10, 98);
			this.lblSub.Name = "lblSub";
			this.lblSub.Size = new System.Drawing.Size(48, 16);
			this.lblSub.TabIndex = 9;
			this.lblSub.Text = "Subject:";
			// 
			// txtCc
			// 
			this.txtCc.Location = new System.Drawing.Point(76, 42);
			this.txtCc.Multiline = true;
			this.txtCc.Name = "txtCc";
			this.txtCc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCc.Size = new System.Drawing.Size(612, 20);
			this.txtCc.TabIndex = 2;
			this.txtCc.Text = "";
			this.txtCc.Leave += new System.EventHandler(this.txtCc_Leave);
			// 
			// lblCc
			// 
			this.lblCc.Location = new System.Drawing.Point(10, 44);
			this.lblCc.Name = "lblCc";
			this.lblCc.Size = new System.Drawing.Size(48, 16);
			this.lblCc.TabIndex = 7;
			this.lblCc.Text = "Cc:";
			// 
			// txtTo
			// 
			this.txtTo.Location = new System.Drawing.Point(76, 15);
			this.txtTo.Multiline = true;
			this.txtTo.Name = "txtTo";
			this.txtTo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtTo.Size = new System.Drawing.Size(612, 20);
			this.txtTo.TabIndex = 1;
			this.txtTo.Text = "";
			this.txtTo.Leave += new System.EventHandler(this.txtTo_Leave);
			// 
			// lblTo
			// 
			this.lblTo.Location = new System.Drawing.Point(10, 17);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(48, 16);
			this.lblTo.TabIndex = 5;
			this.lblTo.Text = "To:";
			// 
			// Mail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(720, 437);
			this.Controls.Add(this.grpMailContent);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.grpMailAddress);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Mail";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Send Mail";
			this.Load += new System.EventHandler(this.frmMail_Load);
			this.grpMailContent.ResumeLayout(false);
			this.grpMailAddress.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSend_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The busy cursor is set back to Default in the catch block and on the success
				// path before Close.
				this.Cursor = Cursors.AppStarting;
				MailMessage msg=new MailMessage();
				string str=txtTo.Text;
				
				// The To field is compared untrimmed here. Cc and Bcc below are compared after
				// Trim.
				if (txtTo.Text == "")
				{
					MessageBox.Show("\"To\" field is empty!","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					// Each early return leaves the dialog open so the user can correct the field.
					return;
				}
				else
				{
					if(Validate(str)==true)
						msg.To=str;
					else
					{
						MessageBox.Show("\"To\" Email Address is invalid!","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
						return;
					}
						
				}
				
				// Cc is optional: a blank or whitespace-only field adds no Cc at all.
				if(txtCc.Text.Trim()!="")
				{
					string str1=txtCc.Text;
					if(Validate(str1)==true)
						msg.Cc=str1;
					else
					{
						MessageBox.Show("\"Cc\" Email Address is invalid!","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
						return;
					}
				}
				if(txtBcc.Text.Trim()!="")
				{
					string strBcc = txtBcc.Text;
					if(Validate(strBcc)==true)
						msg.Bcc = strBcc;
					else
					{
						MessageBox.Show("\"Bcc\" Email Address is invalid ","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
						return;
					}
				}
				// Cancel on this prompt returns without sending, leaving the subject field for the
				// user to fill in.
				if (txtSub.Text.Trim()=="")
				{
					DialogResult dr = MessageBox.Show("Subject field is empty! Are you sure want to send the mail?",
						"Info",MessageBoxButtons.OKCancel,MessageBoxIcon.Information);
					if(dr!=DialogResult.OK)
						return;
				}

				msg.Subject=txtSub.Text;
			
				if(txtBody.Text.Trim()=="")
				{
					DialogResult drt=MessageBox.Show("Would you like to send an empty mail?","Info",MessageBoxButtons.OKCancel,MessageBoxIcon.Information);
					if(drt!=DialogResult.OK)
						return;
				}
				
				msg.Body=txtBody.Text;
				// The owner must be a CompareDocsMain, which supplies the processed paths, sender,
				// server settings and report generator.
				CompareDocsMain objMain = (CompareDocsMain)this.Owner;
				// from was copied from the owner in frmMail_Load, so Load must have run before
				// Send.
				msg.From = from;
				
				if(ckBxSf.Checked)
					msg.Attachments.Add(new MailAttachment(source));

				if(ckBxPf.Checked)
				{	
					// Every processed path is attached, even though the check box label shows only
					// one name or "{All Processed Files}".
					for (int i = 0; i < objMain.ProcessedFilePath.Length; i++)
					{
						msg.Attachments.Add(new MailAttachment(objMain.ProcessedFilePath[i]));
					}
				}

				string strSummaryReport="";
				if(ckBxSmr.Checked==true)
				{
					// The report goes in the "Temp" folder beside the InternetCache folder. It is
					// deleted again after sending.
					strSummaryReport=General.FolderPath(Environment.SpecialFolder.InternetCache);
					// The last path segment is replaced, so a returned path A\B\Cache becomes
					// A\B\Temp\SummaryReport.txt.
					strSummaryReport=strSummaryReport.Substring(0,strSummaryReport.LastIndexOf("\\"))+"\\Temp\\"+"SummaryReport.txt";
					// On failure the user picks Yes to send without the report or No to stop with
					// the dialog still open.
					if(objMain.GenerateSummaryReport(strSummaryReport)==true)
					{
						msg.Attachments.Add(new MailAttachment(strSummaryReport));
					}
					else
					{
						DialogResult dr=MessageBox.Show("Error occurred while Attaching Summary Report!\r\nDo you still want to continue?",
							"Error",MessageBoxButtons.YesNo,MessageBoxIcon.Stop);
						if(dr==DialogResult.No)
						return;

					}
				}

				// Authentication fields are added only when a server name is set. Otherwise
				// SmtpMail.SmtpServer keeps whatever value it already had.
				if(mServer.Trim()!="")
				{
					// These CDO configuration fields switch on SMTP authentication, where "1"
					// selects basic authentication with the account name and password below.
					msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate","1");	
					msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername",mAcctName);
					msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword",mPwd);
					SmtpMail.SmtpServer=mServer.Trim();
				}
				// A failed send throws, and the outer catch shows its message instead of closing.
				SmtpMail.Send(msg);

				// A report that cannot be deleted must not turn a sent mail into an error, so
				// failures here are ignored.
				try
				{
					// The report file is removed only when it was requested, because
					// strSummaryReport stays empty otherwise.
					if(ckBxSmr.Checked==true)
					{
						if(System.IO.File.Exists(strSummaryReport))
						{
							System.IO.File.Delete(strSummaryReport);
						}
					}
				}
				catch
				{}
			}
			catch(Exception ex)
			{
				// A failed send keeps the dialog open with everything entered, so it can be sent again.
				MessageBox.Show(ex.Message);
				this.Cursor = Cursors.Default;
				return;
			}
			this.Cursor = Cursors.Default;
			// The dialog closes only after SmtpMail.Send has returned without an exception.
			this.Close();
		}

		private bool Validate(string str)
		{
			int iSemicolon=str.IndexOf(';');
			int iLast = 0;
			bool bStatus = true;
			while(iSemicolon!=-1)
			{
				if(false == ValidateAddress(str.Substring(iLast,iSemicolon-iLast).Trim()))
				{
					bStatus = false;
					return bStatus;
				}
				iLast = iSemicolon+1;
				iSemicolon=str.IndexOf(';',iSemicolon+1);
			}
			// Without any ';', LastIndexOf gives -1, so the +1 makes the whole string the last
			// entry; a blank tail after a trailing ';' is skipped.
			string sLast = str.Substring(str.LastIndexOf(';')+1).Trim();
			if(sLast != "")
				if(false == ValidateAddress(sLast))
					bStatus = false;
			return bStatus;
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Returns true for a blank string, so empty list entries are allowed. Otherwise it
		/// requires exactly one '@' that is not first, a '.' somewhere after it, no spaces, no '.'
		/// right beside the '@' and no "..". Remaining characters are checked against ASCII
		/// letters, digits, '.' and '_'.
		/// </summary>
		public static bool ValidateAddress(string str)
		{
			str = str.Trim();
			char cAt = '@';
			char cDot = '.';
			byte iAt = (byte)(str.IndexOf(cAt));
			byte iLength = (byte)(str.Length);
			
			if(str.Trim()=="")
				return true;
			else
			{
				if(str.IndexOf(cAt)==-1 || str.IndexOf(cAt)==0 || str.IndexOf(cAt)==iLength)
					return false;
				if(str.IndexOf(cDot)==-1 || str.IndexOf(cDot)==0 || str.IndexOf(cDot)==iLength)
					return false;
				if(str.IndexOf(cAt,iAt+1)!= -1)
					return false;
				if(str.IndexOf(cDot,iAt+1)==-1)
					return false;
				if(str.IndexOf(' ')==-1)
				{
					if(str[iAt+1]==cDot||str[iAt-1]==cDot)
						return false;
					string sName=str.Substring(0,iAt);
					for(int i=0;i<iAt;i++)
					{
						// The nested ranges are 48–57 for digits, 65–90 for upper-case and 97–122
						// for lower-case letters. Any other character must be '.' or '_'.
						if(((byte)sName[i]<48)||(byte)sName[i]>57)
						{
							if(((byte)sName[i]<65)||(byte)sName[i]>90)
							{
								if(((byte)sName[i]<97)||((byte)sName[i]>122))
								{
									if(sName[i]!=cDot && str[i]!='_')
										return false;
								}
							}
						}
					}
					
					// Consecutive dots are rejected anywhere in the address, in the local part or
					// the domain.
					for(byte i=0;i<str.Length-1;i++)
					{
						if(str[i]=='.' && str[i+1]=='.')
							return false;
					}
					// The domain uses the same character set, so "a@my-site.com" returns false
					// because '-' is not allowed.
					string sDomain=str.Substring(iAt+1);
					for(int i=0;i<sDomain.Length;i++)
					{
						if(((byte)sDomain[i]<48)||(byte)sDomain[i]>57)
						{
							if(((byte)sDomain[i]<65)||(byte)sDomain[i]>90)
							{
								if(((byte)sDomain[i]<97)||((byte)sDomain[i]>122))
								{
									
									if(sDomain[i]!=cDot && sDomain[i]!='_')
										return false;//char part
								}
							}
						}
					}
				}
				else
				{
					return false;
				}
			}
			return true;
		}

		private void frmMail_Load(object sender, System.EventArgs e)
		{
			// The cast requires the owner to be a CompareDocsMain; everything below reads from it.
			CompareDocsMain objMain = (CompareDocsMain)this.Owner;
			// Errors while filling the labels are swallowed, so the mail settings below are still
			// loaded.
			try
			{
				// The leading spaces keep the text clear of the icon from imageList1, which is
				// aligned to the check box's left edge.
				ckBxSmr.Text="      SummaryReport.txt";
				ckBxSf.Text = FileName(source);
				if (objMain.ProcessedFilePath.Length > 1)
					ckBxPf.Text="      {All Processed Files}";
				else
					ckBxPf.Text = FileName(sProcessed);
	
				lblSmr.Text="(Summary Report)";
				lblSF.Text="(Source File - "+FileSize(source)+")";
				// With several processed files, the size shown is that of merge.html or merge.txt
				// in the Temp folder. The choice depends on the first path's extension.
				if (objMain.ProcessedFilePath.Length > 1)
				{
					string strextn=objMain.ProcessedFilePath[0];
					// The extension includes its dot and is compared case-sensitively, so ".HTM"
					// selects merge.txt.
					strextn=strextn.Substring(strextn.LastIndexOf('.'));
					string sMergePath = General.FolderPath(Environment.SpecialFolder.InternetCache);
					if (strextn==".htm" || strextn == ".html")
					{
						sMergePath=sMergePath.Substring(0,sMergePath.LastIndexOf("\\"))+"\\Temp\\"+"merge.html";
					}
					else
					{
						sMergePath=sMergePath.Substring(0,sMergePath.LastIndexOf("\\"))+"\\Temp\\"+"merge.txt";
					}
					lblPF.Text="(Processed File - "+FileSize(sMergePath)+")";
				}
				else
					lblPF.Text="(Processed File - "+FileSize(sProcessed)+")";

				// Extensions not listed here keep icon index 2 from the designer.
				if(sProcessed.EndsWith(".htm")||sProcessed.EndsWith(".html"))
					ckBxPf.ImageIndex=2;
				else if(sProcessed.EndsWith(".doc")||sProcessed.EndsWith(".rtf"))
					ckBxPf.ImageIndex=1;
				else if(sProcessed.EndsWith(".txt"))
					ckBxPf.ImageIndex=3;
			}
			catch
			{}
			this.from=objMain.From;
			this.mServer=objMain.MailServer;
			this.mPwd=objMain.MailPwd;
			this.mAcctName=objMain.AccountName;
			// Without Bcc, the subject, attachment row, mail body and buttons move up by about 27
			// pixels to close the gap, and the form shrinks to match.
			if(objMain.Bcc==false)
			{
				txtBcc.Visible=false;
				lblBcc.Visible=false;
                lblSub.Location = new Point(10, 73);
                txtSub.Location = new Point(76, 69);
                lblAttach.Location = new Point(10, 100);
                ckBxSmr.Location = new Point(76, 96);
                ckBxSf.Location = new Point(280, 96);
                ckBxPf.Location = new Point(484, 96);
                
                
				lblSmr.Location=new Point(91,116);
				lblSF.Location=new Point(295,116);
				lblPF.Location=new Point(500,116);

                grpMailAddress.Size = new Size(702, 145);
                grpMailContent.Location = new Point(8, 165);
                this.btnSend.Location = new System.Drawing.Point(529, 388);
                this.btnCancel.Location = new System.Drawing.Point(620, 388);
                this.ClientSize = new System.Drawing.Size(718, 420);
			}
			// Three blank lines come before the signature, so typing starts above it.
			txtBody.Text = "\r\n\r\n\r\n"+objMain.Signature;
			// The default subject is always filled in, so the empty-subject prompt in
			// btnSend_Click appears only if the user clears it.
			txtSub.Text="CompareDocs - Summary Report";
		}
		private string FileSize(string filePath)
		{
			try
			{
				short kb=1024;
				System.IO.FileInfo objFileInfo=new System.IO.FileInfo(filePath);
				// Sizes use whole-number division. For example, 2,500,000 bytes shows as "2 MB"
				// and 5,000 bytes as "4 KB".
				if(objFileInfo.Length > (kb*kb))
				{
					// The test is strictly greater, so exactly 1,048,576 bytes shows as "1024 KB"
					// rather than "1 MB".
					short size=(short)(objFileInfo.Length/(kb*kb));
					return size+" MB";
				}
				else if(objFileInfo.Length>=kb)
				{
					short size=(short)(objFileInfo.Length/(kb));
					return size+" KB";
				}
				else if(objFileInfo.Length < kb)
				{
					// Files under 1024 bytes show their raw count, for example "500 B".
					return objFileInfo.Length+" B";
				}
				return "";
			}
			catch
			{
				// An unreadable or missing file gives an empty size instead of an error, so the
				// label still shows.
				return "";
			}
		}

		/// <summary>
		/// Commas and line breaks become ';', the only separator Validate understands. Trim runs
		/// first, so trailing line breaks are removed instead of turning into trailing ';'.
		/// </summary>
		private void txtTo_Leave(object sender, System.EventArgs e)
		{
			txtTo.Text=txtTo.Text.Replace(",",";");
			txtTo.Text=txtTo.Text.Trim();
			txtTo.Text=txtTo.Text.Replace("\r\n",";");

		}

		private void txtCc_Leave(object sender, System.EventArgs e)
		{
			// Same normalisation as the To field, so Validate sees ';' between Cc entries.
			txtCc.Text=txtCc.Text.Replace(",",";");
			txtCc.Text=txtCc.Text.Trim();
			txtCc.Text=txtCc.Text.Replace("\r\n",";");
		}

		private void txtBcc_Leave(object sender, System.EventArgs e)
		{
			txtBcc.Text=txtBcc.Text.Replace(",",";");
			txtBcc.Text=txtBcc.Text.Trim();
			txtBcc.Text=txtBcc.Text.Replace("\r\n",";");
		}
		private string FileName(string filepath)
		{
			// With no backslash, LastIndexOf gives -1 and the whole string is used as the name.
			string strfile = filepath.Substring(filepath.LastIndexOf("\\")+1);
			// Convert.ToInt32(281/13.8) rounds 20.36 to 20. A 25-character name is shown as its
			// first 16 characters plus "..".
			if (System.Convert.ToInt32(281/13.8)<(strfile.Length))
				strfile = strfile.Substring(0,16)+"..";
			// The six leading spaces leave room for the icon shown beside the file name.
			return "      " + strfile;
		}
	}
}
