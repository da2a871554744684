/*
 * Collects a name in a fixed modal dialog. Enter or cmdOK stores the text in the click handler and
 * closes the dialog with OK. Escape or cmdCancel closes it with Cancel and leaves sPreferenceName
 * as it was.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CompareDocs
{
	/// <summary>
	/// Asks for the name to save the current options under. On OK, sPreferenceName holds the
	/// trimmed name ("" when nothing was typed).
	/// </summary>
	public class SetPreference : Form
	{
		private Label lblName;
		private TextBox txtName;
		private Button cmdOK;
		private Button cmdCancel;
		/// <summary>
		/// The trimmed name typed; set only when OK is clicked.
		/// </summary>
		public string sPreferenceName = "";
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public SetPreference()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 15);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(110, 16);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Preference Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(120, 12);
			this.txtName.MaxLength = 100;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(170, 21);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(120, 46);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 24);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(210, 46);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 24);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "&Cancel";
			// 
			// SetPreference
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(300, 80);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetPreference";
			this.ShowInTaskbar = false;
			// Option opens it with ShowDialog() and no owner, so it is centred on the screen like Option.
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Save Preference";
			this.ResumeLayout(false);
		}
		#endregion

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Trimming turns a name of only spaces into ""; MaxLength caps the typed text at 100
			// characters before trimming.
			sPreferenceName = txtName.Text.Trim();
		}
	}
}
