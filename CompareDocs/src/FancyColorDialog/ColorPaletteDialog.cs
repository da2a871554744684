using System;
using System.Drawing;
using System.Windows.Forms;

namespace FancyColorDialog
{
	/// <summary>
	/// Borderless drop-down palette of Word's 15 highlight colours, opened at a screen point.
	/// Clicking a colour closes it with OK and sets Color; Escape or clicking elsewhere closes it
	/// with Cancel.
	/// </summary>
	public class ColorPaletteDialog : Form
	{
		#region Variable Declaration

		// Word's highlight palette in its own order: 5 columns by 3 rows. These are exactly the
		// ARGB values Option.SetColorIndex maps to Word colour indexes.
		private static readonly int[] aColors = new int[]
		{
			-256,       -16711936, -16711681, -65281,   -16776961,	// Yellow, Bright Green, Turquoise, Pink, Blue
			-65536,     -16777088, -16744320, -16744448, -8388480,	// Red, Dark Blue, Teal, Green, Violet
			-8388608,   -8355840,  -8355712,  -4144960, -16777216	// Dark Red, Dark Yellow, Gray 50%, Gray 25%, Black
		};

		private const int iColumns = 5;
		private const int iCellSize = 18;
		private const int iSpacing = 4;

		private Button[] aButtons;

		private Color color = Color.Empty;

		/// <summary>
		/// The colour clicked; Color.Empty unless DialogResult is OK.
		/// </summary>
		public Color Color
		{
			get { return color; }
		}

		#endregion

		/// <summary>
		/// x and y are the screen point of the palette's top-left corner.
		/// </summary>
		public ColorPaletteDialog(int x, int y)
		{
			InitializeComponent();
			this.Location = new Point(x, y);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.aButtons = new Button[aColors.Length];
			this.SuspendLayout();
			//
			// colour buttons
			//
			for (int i = 0; i < aColors.Length; i++)
			{
				Button btn = new Button();
				Color clr = Color.FromArgb(aColors[i]);
				btn.BackColor = clr;
				btn.FlatStyle = FlatStyle.Flat;
				btn.FlatAppearance.BorderColor = SystemColors.ControlDarkDark;
				btn.Location = new Point(iSpacing + (i % iColumns) * (iCellSize + iSpacing), iSpacing + (i / iColumns) * (iCellSize + iSpacing));
				btn.Name = "btnColor" + i;
				btn.Size = new Size(iCellSize, iCellSize);
				btn.TabIndex = i;
				btn.Tag = clr;
				btn.Click += new EventHandler(this.ColorButton_Click);
				this.aButtons[i] = btn;
				this.Controls.Add(btn);
			}
			//
			// ColorPaletteDialog
			//
			int iRows = (aColors.Length + iColumns - 1) / iColumns;
			this.ClientSize = new Size(iSpacing + iColumns * (iCellSize + iSpacing), iSpacing + iRows * (iCellSize + iSpacing));
			this.FormBorderStyle = FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColorPaletteDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Deactivate += new EventHandler(this.ColorPaletteDialog_Deactivate);
			this.Paint += new PaintEventHandler(this.ColorPaletteDialog_Paint);
			this.ResumeLayout(false);
		}

		#endregion

		#region Events

		private void ColorButton_Click(object sender, EventArgs e)
		{
			color = (Color) ((Button) sender).Tag;
			this.DialogResult = DialogResult.OK;
		}

		// Clicking outside the palette closes it as if cancelled. A colour click has already set
		// OK, so the Deactivate that follows it leaves the result alone.
		private void ColorPaletteDialog_Deactivate(object sender, EventArgs e)
		{
			if (this.DialogResult == DialogResult.None)
				this.DialogResult = DialogResult.Cancel;
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				this.DialogResult = DialogResult.Cancel;
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		// Without a border the palette needs an outline to stand out from what is under it.
		private void ColorPaletteDialog_Paint(object sender, PaintEventArgs e)
		{
			Rectangle r = this.ClientRectangle;
			e.Graphics.DrawRectangle(SystemPens.ControlDark, r.Left, r.Top, r.Width - 1, r.Height - 1);
		}

		#endregion
	}
}
