using System;
using System.Drawing;
using System.Windows.Forms;

namespace CompareDocs
{
	/// <summary>
	/// Progress of a comparison, shown modally while timer1 runs it. Stop sets StopProcess to 1, which
	/// ends the run with what has been found so far.
	/// </summary>
	public class Stop : Form
	{
		public int StopProcess=0;
		private ProgressBar prgCompare;
		private Label lblProgress;
		private Button btnStop;

		public Stop()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.prgCompare = new System.Windows.Forms.ProgressBar();
			this.lblProgress = new System.Windows.Forms.Label();
			this.btnStop = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProgress
			// 
			this.lblProgress.Location = new System.Drawing.Point(12, 12);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(290, 18);
			this.lblProgress.Text = "Comparing... 0%";
			// 
			// prgCompare
			// 
			this.prgCompare.Location = new System.Drawing.Point(12, 34);
			this.prgCompare.Name = "prgCompare";
			this.prgCompare.Size = new System.Drawing.Size(290, 18);
			// 
			// btnStop
			// 
			this.btnStop.Location = new System.Drawing.Point(117, 62);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(80, 24);
			this.btnStop.Text = "&Stop";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// Stop
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(314, 96);
			this.ControlBox = false;
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.prgCompare);
			this.Controls.Add(this.btnStop);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Stop";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Compare Documents";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The client area is set again once the window exists: Mono takes the title bar of a window
		/// without a control box out of the size the designer gave, which hid the Stop button.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.ClientSize = new System.Drawing.Size(314, 96);
		}

		/// <summary>
		/// Shows the share of the source text done so far, 0 to 100.
		/// </summary>
		public void SetProgress(int iPercent)
		{
			iPercent = Math.Max(0, Math.Min(100, iPercent));
			prgCompare.Value = iPercent;
			lblProgress.Text = "Comparing... " + iPercent + "%";
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			StopProcess = 1;
		}
	}
}
