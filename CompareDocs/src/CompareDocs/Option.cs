/*
 * Runs the options dialog of the document comparer. Load reads the owning CompareDocsMain into six
 * tabs, hides some tabs depending on the processed file's extension, and picks the General or Mail
 * tab as the start. OK checks the mail fields, copies every tab back into that owner through the
 * Set* methods, and then has CreateXML write the current preference as a Preference element under
 * CompareOption in Option.xml. Choosing another name in the preference combo reloads every tab
 * from that file through LoadPreferenceSettings, and New Pref. and Delete Pref. rewrite the file
 * at once. The text-box handlers keep each count field blank or a non-negative integer, and
 * CheckForReset compares the controls with the Reset All values. objMain is set in Load, and every
 * other method reads it, so nothing here works before the form is shown with a CompareDocsMain
 * owner.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security;
using System.Drawing.Drawing2D;
using System.Xml;
using Word = Microsoft.Office.Interop.Word;


namespace CompareDocs
{
	/// <summary>
	/// Options dialog that copies settings between its controls and the owning CompareDocsMain, and
	/// stores named preferences in Option.xml.
	/// </summary>
	public class Option : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		#region "Variable Declaration"

		//Color of the text color selected.
	    private Color color = Color.Black;

		/// <summary>
		/// Set from Owner when the form loads; null before then.
		/// </summary>
		CompareDocsMain objMain;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox chkASCII;
		private System.Windows.Forms.CheckBox chkHTML;
		private System.Windows.Forms.CheckBox chkMSWord;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtIgnoreUnderScore;
		private System.Windows.Forms.TextBox txtIgnoreDash;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.GroupBox groupBox3;
		/// <summary>
		/// Tab pages may be removed during Load, so code reaches a page through its field or its
		/// Name and never through a fixed index.
		/// </summary>
		private System.Windows.Forms.TabControl tabOptions;
		private System.Windows.Forms.CheckBox chkIncludeEndTag;
		private System.Windows.Forms.TextBox txtHtmlTag;
		/// <summary>
		/// Starts out multi-select and sorted. SetHtmlTags copies its items in display order, so
		/// the sort mode picked from the context menu decides the order in which tags are saved.
		/// </summary>
		private System.Windows.Forms.ListBox lstHtmlTags;
		private System.Windows.Forms.Button cmdDeleteTag;
		private System.Windows.Forms.Button cmdSaveTag;
		private System.Windows.Forms.CheckBox chkIgnorePageNo;
		private System.Windows.Forms.CheckBox chkIgnoreUderScore;
		private System.Windows.Forms.CheckBox chkIgnoreDashes;
		private System.Windows.Forms.CheckBox chkIgnoreCase;
		private System.Windows.Forms.GroupBox groupBox4;
		private FancyColorDialog.ColorButton btnMisMatch;
		private System.Windows.Forms.Label label3;
		private FancyColorDialog.ColorButton btnProcessColor;
		private FancyColorDialog.ColorButton btnSourceColor;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdDefaultColor;
		private System.Windows.Forms.Button cmdCancel;
		#endregion

		private System.Windows.Forms.TextBox txtIgnoreDot;
		private System.Windows.Forms.CheckBox chkIgnoreDot;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBox5;
		/// <summary>
		/// The Footer and Header radios sit in groupBox5, which is enabled only while
		/// chkIgnorePageNo is ticked. When both are unchecked, page numbers in neither position are
		/// ignored.
		/// </summary>
		private System.Windows.Forms.RadioButton rdbFooter;
		private System.Windows.Forms.RadioButton rdbHeader;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.TextBox txtSkip;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuSortAsc;
		private System.Windows.Forms.MenuItem mnuSortDesc;
		private System.Windows.Forms.MenuItem mnuNormal;
		private System.Windows.Forms.CheckBox chkSkipText;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.TextBox txtEqual;
		private System.Windows.Forms.CheckBox chkEqual;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.GroupBox gbSourceFile;
		private System.Windows.Forms.Button btnInsertWordBullet;
		private System.Windows.Forms.TextBox txtWordBullet;
		private System.Windows.Forms.ListBox lstWordBullet;
		/// <summary>
		/// Its caption is set at load to "ASCII" or "HTML". That caption, and not the file name,
		/// decides which objMain list SetBullets writes the processed bullets into.
		/// </summary>
		private System.Windows.Forms.GroupBox gbProcessedFile;
		private System.Windows.Forms.ListBox lstProcessBullet;
		private System.Windows.Forms.Button btnInsertProccessedBullet;
		private System.Windows.Forms.TextBox txtProcessFileBullet;
		/// <summary>
		/// Its CheckedChanged handler enables or disables both bullet groups and the delete hint.
		/// The lists are still saved while the groups are disabled.
		/// </summary>
		private System.Windows.Forms.CheckBox chkIgnoreBullet;
		private System.Windows.Forms.Label lblProNote;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnPasteProcessedBullet;
		private System.Windows.Forms.Label lblBulletsNotes;
		private System.Windows.Forms.CheckBox chkIgnoreEmDash;
		private System.Windows.Forms.TabPage tpSymbols;
		/// <summary>
		/// Column 0 holds the source symbol and column 1 its replacement. SetSymbols, CheckForReset
		/// and LoadPreferenceSettings all depend on that two-column layout.
		/// </summary>
		private System.Windows.Forms.ListView lvSymbol;
		private System.Windows.Forms.ColumnHeader chSymbols;
		private System.Windows.Forms.ColumnHeader chEquivalent;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox chkIgnoreSymbol;
		private System.Windows.Forms.Button btnSymbolDefault;
		private System.Windows.Forms.Button btnSetTagsDefault;
		private System.Windows.Forms.ComboBox cboSymbol;
		private System.Windows.Forms.TextBox txtEquivalent;
		private System.Windows.Forms.Button btnPasteSymbol;
		private System.Windows.Forms.GroupBox gbPreference;
		/// <summary>
		/// Holds the preference names. SetPreference copies its items and its selected name into
		/// objMain, and CreateXML uses that name for the Preference node it writes.
		/// </summary>
		private System.Windows.Forms.ComboBox cboPreference;
		private System.Windows.Forms.Button btnSavePreference;
		private System.Windows.Forms.Button btnDeletePreference;
		private System.Windows.Forms.Label lblSymbolNote;
		private System.Windows.Forms.Label lblSymbolDelete;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.TextBox txtAcctName;
		private System.Windows.Forms.Label lblAcctName;
		private System.Windows.Forms.TextBox txtMailFrom;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// The password box masks input with '*', but SetMail copies its plain text into
		/// objMain.MailPwd.
		/// </summary>
		private System.Windows.Forms.TextBox txtPwd;
		private System.Windows.Forms.Label lblPwd;
		private System.Windows.Forms.TextBox txtOutgoingMail;
		private System.Windows.Forms.Label lblOutMail;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.RichTextBox rtbSignature;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox chkInsertBCC;

		#region "Constructor"

		/// <summary>
		/// Leaves every group enabled, so frmOption_Load opens the full dialog on the General tab.
		/// </summary>
		public Option()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Passing false disables the compare options, file types, tags and colour groups and Reset
		/// All. Load then opens on the Mail tab, and OK insists on a sender address.
		/// </summary>
		public Option(bool Mail)
		{
			InitializeComponent();
			// groupBox1 doubles as the mode flag. frmOption_Load and cmdOK_Click test its Enabled
			// state to tell the mail-only dialog apart from the full one.
			this.groupBox1.Enabled = Mail;
			this.groupBox3.Enabled = Mail;
			this.groupBox4.Enabled = Mail;
			this.groupBox2.Enabled = Mail;
			this.btnReset.Enabled = Mail;
		}

		#endregion

		#region "Disposing"

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a call from Dispose(true) releases the managed container. The null check is
			// needed because InitializeComponent never assigns components.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.tabOptions = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkASCII = new System.Windows.Forms.CheckBox();
			this.chkHTML = new System.Windows.Forms.CheckBox();
			this.chkMSWord = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkIgnoreEmDash = new System.Windows.Forms.CheckBox();
			this.txtEqual = new System.Windows.Forms.TextBox();
			this.chkEqual = new System.Windows.Forms.CheckBox();
			this.chkSkipText = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.txtSkip = new System.Windows.Forms.TextBox();
			this.chkIgnorePageNo = new System.Windows.Forms.CheckBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.rdbFooter = new System.Windows.Forms.RadioButton();
			this.rdbHeader = new System.Windows.Forms.RadioButton();
			this.txtIgnoreDot = new System.Windows.Forms.TextBox();
			this.chkIgnoreDot = new System.Windows.Forms.CheckBox();
			this.txtIgnoreUnderScore = new System.Windows.Forms.TextBox();
			this.txtIgnoreDash = new System.Windows.Forms.TextBox();
			this.chkIgnoreUderScore = new System.Windows.Forms.CheckBox();
			this.chkIgnoreDashes = new System.Windows.Forms.CheckBox();
			this.chkIgnoreCase = new System.Windows.Forms.CheckBox();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cmdDefaultColor = new System.Windows.Forms.Button();
			this.btnMisMatch = new FancyColorDialog.ColorButton();
			this.label3 = new System.Windows.Forms.Label();
			this.btnProcessColor = new FancyColorDialog.ColorButton();
			this.btnSourceColor = new FancyColorDialog.ColorButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tpSymbols = new System.Windows.Forms.TabPage();
			this.chkIgnoreSymbol = new System.Windows.Forms.CheckBox();
			this.lvSymbol = new System.Windows.Forms.ListView();
			this.chSymbols = new System.Windows.Forms.ColumnHeader();
			this.chEquivalent = new System.Windows.Forms.ColumnHeader();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.btnPasteSymbol = new System.Windows.Forms.Button();
			this.txtEquivalent = new System.Windows.Forms.TextBox();
			this.lblSymbolNote = new System.Windows.Forms.Label();
			this.cboSymbol = new System.Windows.Forms.ComboBox();
			this.btnSymbolDefault = new System.Windows.Forms.Button();
			this.lblSymbolDelete = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.lblBulletsNotes = new System.Windows.Forms.Label();
			this.chkIgnoreBullet = new System.Windows.Forms.CheckBox();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.gbProcessedFile = new System.Windows.Forms.GroupBox();
			this.btnPasteProcessedBullet = new System.Windows.Forms.Button();
			this.lblProNote = new System.Windows.Forms.Label();
			this.lstProcessBullet = new System.Windows.Forms.ListBox();
			this.btnInsertProccessedBullet = new System.Windows.Forms.Button();
			this.txtProcessFileBullet = new System.Windows.Forms.TextBox();
			this.gbSourceFile = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnInsertWordBullet = new System.Windows.Forms.Button();
			this.txtWordBullet = new System.Windows.Forms.TextBox();
			this.lstWordBullet = new System.Windows.Forms.ListBox();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnSetTagsDefault = new System.Windows.Forms.Button();
			this.cmdDeleteTag = new System.Windows.Forms.Button();
			this.lstHtmlTags = new System.Windows.Forms.ListBox();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuSortAsc = new System.Windows.Forms.MenuItem();
			this.mnuSortDesc = new System.Windows.Forms.MenuItem();
			this.mnuNormal = new System.Windows.Forms.MenuItem();
			this.chkIncludeEndTag = new System.Windows.Forms.CheckBox();
			this.cmdSaveTag = new System.Windows.Forms.Button();
			this.txtHtmlTag = new System.Windows.Forms.TextBox();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.txtAcctName = new System.Windows.Forms.TextBox();
			this.lblAcctName = new System.Windows.Forms.Label();
			this.txtMailFrom = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtPwd = new System.Windows.Forms.TextBox();
			this.lblPwd = new System.Windows.Forms.Label();
			this.txtOutgoingMail = new System.Windows.Forms.TextBox();
			this.lblOutMail = new System.Windows.Forms.Label();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.rtbSignature = new System.Windows.Forms.RichTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.chkInsertBCC = new System.Windows.Forms.CheckBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.gbPreference = new System.Windows.Forms.GroupBox();
			this.cboPreference = new System.Windows.Forms.ComboBox();
			this.btnSavePreference = new System.Windows.Forms.Button();
			this.btnDeletePreference = new System.Windows.Forms.Button();
			this.tabOptions.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tpSymbols.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.gbProcessedFile.SuspendLayout();
			this.gbSourceFile.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabOptions
			// 
			this.tabOptions.Controls.Add(this.tabPage3);
			this.tabOptions.Controls.Add(this.tabPage4);
			this.tabOptions.Controls.Add(this.tabPage5);
			this.tabOptions.Controls.Add(this.tpSymbols);
			this.tabOptions.Controls.Add(this.tabPage6);
			this.tabOptions.Controls.Add(this.tabPage1);
			this.tabOptions.Location = new System.Drawing.Point(22, 33);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.SelectedIndex = 0;
			this.tabOptions.Size = new System.Drawing.Size(424, 272);
			this.tabOptions.TabIndex = 0;
			this.tabOptions.SelectedIndexChanged += new System.EventHandler(this.tabOptions_SelectedIndexChanged);
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage3.Controls.Add(this.groupBox2);
			this.tabPage3.Controls.Add(this.groupBox1);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(416, 246);
			this.tabPage3.TabIndex = 0;
			this.tabPage3.Text = "General";
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox2.Controls.Add(this.chkASCII);
			this.groupBox2.Controls.Add(this.chkHTML);
			this.groupBox2.Controls.Add(this.chkMSWord);
			this.groupBox2.Location = new System.Drawing.Point(9, 188);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(398, 48);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Compare MS Word with";
			// 
			// chkASCII
			// 
			this.chkASCII.BackColor = System.Drawing.SystemColors.Control;
			this.chkASCII.Location = new System.Drawing.Point(16, 18);
			this.chkASCII.Name = "chkASCII";
			this.chkASCII.Size = new System.Drawing.Size(92, 24);
			this.chkASCII.TabIndex = 0;
			this.chkASCII.Text = "ASCII File";
			// 
			// chkHTML
			// 
			this.chkHTML.BackColor = System.Drawing.SystemColors.Control;
			this.chkHTML.Location = new System.Drawing.Point(150, 18);
			this.chkHTML.Name = "chkHTML";
			this.chkHTML.Size = new System.Drawing.Size(92, 24);
			this.chkHTML.TabIndex = 1;
			this.chkHTML.Text = "HTML File";
			// 
			// chkMSWord
			// 
			this.chkMSWord.BackColor = System.Drawing.SystemColors.Control;
			this.chkMSWord.Location = new System.Drawing.Point(284, 18);
			this.chkMSWord.Name = "chkMSWord";
			this.chkMSWord.Size = new System.Drawing.Size(92, 24);
			this.chkMSWord.TabIndex = 2;
			this.chkMSWord.Text = "MS Word File";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox1.Controls.Add(this.chkIgnoreEmDash);
			this.groupBox1.Controls.Add(this.txtEqual);
			this.groupBox1.Controls.Add(this.chkEqual);
			this.groupBox1.Controls.Add(this.chkSkipText);
			this.groupBox1.Controls.Add(this.groupBox6);
			this.groupBox1.Controls.Add(this.chkIgnorePageNo);
			this.groupBox1.Controls.Add(this.groupBox5);
			this.groupBox1.Controls.Add(this.txtIgnoreDot);
			this.groupBox1.Controls.Add(this.chkIgnoreDot);
			this.groupBox1.Controls.Add(this.txtIgnoreUnderScore);
			this.groupBox1.Controls.Add(this.txtIgnoreDash);
			this.groupBox1.Controls.Add(this.chkIgnoreUderScore);
			this.groupBox1.Controls.Add(this.chkIgnoreDashes);
			this.groupBox1.Controls.Add(this.chkIgnoreCase);
			this.groupBox1.Location = new System.Drawing.Point(9, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(398, 178);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Compare Options";
			// 
			// chkIgnoreEmDash
			// 
			this.chkIgnoreEmDash.Location = new System.Drawing.Point(16, 44);
			this.chkIgnoreEmDash.Name = "chkIgnoreEmDash";
			this.chkIgnoreEmDash.Size = new System.Drawing.Size(112, 20);
			this.chkIgnoreEmDash.TabIndex = 1;
			this.chkIgnoreEmDash.Text = "Ignore Em Dash";
			// 
			// txtEqual
			// 
			this.txtEqual.Location = new System.Drawing.Point(332, 96);
			this.txtEqual.Name = "txtEqual";
			this.txtEqual.Size = new System.Drawing.Size(52, 20);
			this.txtEqual.TabIndex = 11;
			this.txtEqual.Text = "";
			this.txtEqual.TextChanged += new System.EventHandler(this.txtEqual_TextChanged);
			// 
			// chkEqual
			// 
			this.chkEqual.BackColor = System.Drawing.SystemColors.Control;
			this.chkEqual.Location = new System.Drawing.Point(187, 92);
			this.chkEqual.Name = "chkEqual";
			this.chkEqual.Size = new System.Drawing.Size(137, 20);
			this.chkEqual.TabIndex = 10;
			this.chkEqual.Text = "Ignore Equal Sign     >";
			this.chkEqual.CheckedChanged += new System.EventHandler(this.chkEqual_CheckedChanged);
			// 
			// chkSkipText
			// 
			this.chkSkipText.BackColor = System.Drawing.SystemColors.Control;
			this.chkSkipText.Location = new System.Drawing.Point(24, 118);
			this.chkSkipText.Name = "chkSkipText";
			this.chkSkipText.Size = new System.Drawing.Size(272, 16);
			this.chkSkipText.TabIndex = 12;
			this.chkSkipText.Text = "Ignore Text (for multiple text use '|' as separator)";
			this.chkSkipText.CheckedChanged += new System.EventHandler(this.chkSkipText_CheckedChanged);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.txtSkip);
			this.groupBox6.Location = new System.Drawing.Point(16, 122);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(368, 46);
			this.groupBox6.TabIndex = 13;
			this.groupBox6.TabStop = false;
			// 
			// txtSkip
			// 
			this.txtSkip.Location = new System.Drawing.Point(8, 18);
			this.txtSkip.MaxLength = 100;
			this.txtSkip.Name = "txtSkip";
			this.txtSkip.Size = new System.Drawing.Size(352, 20);
			this.txtSkip.TabIndex = 0;
			this.txtSkip.Text = "";
			// 
			// chkIgnorePageNo
			// 
			this.chkIgnorePageNo.BackColor = System.Drawing.SystemColors.Control;
			this.chkIgnorePageNo.Location = new System.Drawing.Point(24, 66);
			this.chkIgnorePageNo.Name = "chkIgnorePageNo";
			this.chkIgnorePageNo.Size = new System.Drawing.Size(128, 20);
			this.chkIgnorePageNo.TabIndex = 2;
			this.chkIgnorePageNo.Text = "Ignore Page Number";
			this.chkIgnorePageNo.CheckedChanged += new System.EventHandler(this.chkIgnorePageNo_CheckedChanged);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.rdbFooter);
			this.groupBox5.Controls.Add(this.rdbHeader);
			this.groupBox5.Enabled = false;
			this.groupBox5.Location = new System.Drawing.Point(16, 70);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(155, 41);
			this.groupBox5.TabIndex = 3;
			this.groupBox5.TabStop = false;
			// 
			// rdbFooter
			// 
			this.rdbFooter.Location = new System.Drawing.Point(77, 18);
			this.rdbFooter.Name = "rdbFooter";
			this.rdbFooter.Size = new System.Drawing.Size(64, 16);
			this.rdbFooter.TabIndex = 1;
			this.rdbFooter.Text = "Footer";
			// 
			// rdbHeader
			// 
			this.rdbHeader.Location = new System.Drawing.Point(10, 18);
			this.rdbHeader.Name = "rdbHeader";
			this.rdbHeader.Size = new System.Drawing.Size(96, 16);
			this.rdbHeader.TabIndex = 0;
			this.rdbHeader.Text = "Header";
			// 
			// txtIgnoreDot
			// 
			this.txtIgnoreDot.Location = new System.Drawing.Point(332, 72);
			this.txtIgnoreDot.Name = "txtIgnoreDot";
			this.txtIgnoreDot.Size = new System.Drawing.Size(52, 20);
			this.txtIgnoreDot.TabIndex = 9;
			this.txtIgnoreDot.Text = "";
			this.txtIgnoreDot.TextChanged += new System.EventHandler(this.txtIgnoreDot_TextChanged);
			// 
			// chkIgnoreDot
			// 
			this.chkIgnoreDot.BackColor = System.Drawing.SystemColors.Control;
			this.chkIgnoreDot.Location = new System.Drawing.Point(187, 68);
			this.chkIgnoreDot.Name = "chkIgnoreDot";
			this.chkIgnoreDot.Size = new System.Drawing.Size(137, 20);
			this.chkIgnoreDot.TabIndex = 8;
			this.chkIgnoreDot.Text = "Ignore Dot Leaders   >";
			this.chkIgnoreDot.CheckedChanged += new System.EventHandler(this.chkIgnoreDot_CheckedChanged);
			// 
			// txtIgnoreUnderScore
			// 
			this.txtIgnoreUnderScore.Location = new System.Drawing.Point(332, 48);
			this.txtIgnoreUnderScore.Name = "txtIgnoreUnderScore";
			this.txtIgnoreUnderScore.Size = new System.Drawing.Size(52, 20);
			this.txtIgnoreUnderScore.TabIndex = 7;
			this.txtIgnoreUnderScore.Text = "";
			this.txtIgnoreUnderScore.TextChanged += new System.EventHandler(this.txtIgnoreUnderScore_TextChanged);
			// 
			// txtIgnoreDash
			// 
			this.txtIgnoreDash.Location = new System.Drawing.Point(332, 24);
			this.txtIgnoreDash.Name = "txtIgnoreDash";
			this.txtIgnoreDash.Size = new System.Drawing.Size(52, 20);
			this.txtIgnoreDash.TabIndex = 5;
			this.txtIgnoreDash.Text = "";
			this.txtIgnoreDash.TextChanged += new System.EventHandler(this.txtIgnoreDash_TextChanged);
			// 
			// chkIgnoreUderScore
			// 
			this.chkIgnoreUderScore.BackColor = System.Drawing.SystemColors.Control;
			this.chkIgnoreUderScore.Location = new System.Drawing.Point(187, 44);
			this.chkIgnoreUderScore.Name = "chkIgnoreUderScore";
			this.chkIgnoreUderScore.Size = new System.Drawing.Size(135, 20);
			this.chkIgnoreUderScore.TabIndex = 6;
			this.chkIgnoreUderScore.Text = "Ignore Underscore    >";
			this.chkIgnoreUderScore.CheckedChanged += new System.EventHandler(this.chkIgnoreUderScore_CheckedChanged);
			// 
			// chkIgnoreDashes
			// 
			this.chkIgnoreDashes.BackColor = System.Drawing.SystemColors.Control;
			this.chkIgnoreDashes.Location = new System.Drawing.Point(187, 20);
			this.chkIgnoreDashes.Name = "chkIgnoreDashes";
			this.chkIgnoreDashes.Size = new System.Drawing.Size(135, 20);
			this.chkIgnoreDashes.TabIndex = 4;
			this.chkIgnoreDashes.Text = "Ignore Dashes          >";
			this.chkIgnoreDashes.CheckedChanged += new System.EventHandler(this.chkIgnoreDashes_CheckedChanged);
			// 
			// chkIgnoreCase
			// 
			this.chkIgnoreCase.BackColor = System.Drawing.SystemColors.Control;
			this.chkIgnoreCase.Location = new System.Drawing.Point(16, 20);
			this.chkIgnoreCase.Name = "chkIgnoreCase";
			this.chkIgnoreCase.Size = new System.Drawing.Size(128, 20);
			this.chkIgnoreCase.TabIndex = 0;
			this.chkIgnoreCase.Text = "Ignore Case";
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.groupBox4);
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(416, 246);
			this.tabPage6.TabIndex = 3;
			this.tabPage6.Text = "Highlight Color";
			this.tabPage6.Visible = false;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.cmdDefaultColor);
			this.groupBox4.Controls.Add(this.btnMisMatch);
			this.groupBox4.Controls.Add(this.label3);
			this.groupBox4.Controls.Add(this.btnProcessColor);
			this.groupBox4.Controls.Add(this.btnSourceColor);
			this.groupBox4.Controls.Add(this.label2);
			this.groupBox4.Controls.Add(this.label1);
			this.groupBox4.Location = new System.Drawing.Point(9, 4);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(398, 234);
			this.groupBox4.TabIndex = 0;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Set Highlight Color :";
			// 
			// cmdDefaultColor
			// 
			this.cmdDefaultColor.Location = new System.Drawing.Point(200, 180);
			this.cmdDefaultColor.Name = "cmdDefaultColor";
			this.cmdDefaultColor.Size = new System.Drawing.Size(104, 23);
			this.cmdDefaultColor.TabIndex = 3;
			this.cmdDefaultColor.Text = "&Set Default Color";
			this.cmdDefaultColor.Click += new System.EventHandler(this.cmdDefaultColor_Click);
			// 
			// btnMisMatch
			// 
			this.btnMisMatch.BackColor = System.Drawing.SystemColors.Control;
			this.btnMisMatch.CenterColor = System.Drawing.Color.Empty;
			this.btnMisMatch.Location = new System.Drawing.Point(200, 119);
			this.btnMisMatch.Name = "btnMisMatch";
			this.btnMisMatch.Size = new System.Drawing.Size(100, 23);
			this.btnMisMatch.TabIndex = 2;
			this.btnMisMatch.Text = "Set";
			this.btnMisMatch.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.SystemColors.Control;
			this.label3.Location = new System.Drawing.Point(17, 119);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 16);
			this.label3.TabIndex = 25;
			this.label3.Text = "Data Mismatch :";
			// 
			// btnProcessColor
			// 
			this.btnProcessColor.BackColor = System.Drawing.SystemColors.Control;
			this.btnProcessColor.CenterColor = System.Drawing.Color.Empty;
			this.btnProcessColor.Location = new System.Drawing.Point(200, 77);
			this.btnProcessColor.Name = "btnProcessColor";
			this.btnProcessColor.Size = new System.Drawing.Size(100, 23);
			this.btnProcessColor.TabIndex = 1;
			this.btnProcessColor.Text = "Set";
			this.btnProcessColor.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// btnSourceColor
			// 
			this.btnSourceColor.BackColor = System.Drawing.SystemColors.Control;
			this.btnSourceColor.CenterColor = System.Drawing.Color.Empty;
			this.btnSourceColor.Location = new System.Drawing.Point(200, 35);
			this.btnSourceColor.Name = "btnSourceColor";
			this.btnSourceColor.Size = new System.Drawing.Size(100, 23);
			this.btnSourceColor.TabIndex = 0;
			this.btnSourceColor.Text = "Set";
			this.btnSourceColor.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.SystemColors.Control;
			this.label2.Location = new System.Drawing.Point(17, 77);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 16);
			this.label2.TabIndex = 20;
			this.label2.Text = "Data Missing in Processed File :";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.Location = new System.Drawing.Point(17, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 16);
			this.label1.TabIndex = 19;
			this.label1.Text = "Data Missing in Source File :";
			// 
			// tpSymbols
			// 
			this.tpSymbols.Controls.Add(this.chkIgnoreSymbol);
			this.tpSymbols.Controls.Add(this.lvSymbol);
			this.tpSymbols.Controls.Add(this.groupBox10);
			this.tpSymbols.Location = new System.Drawing.Point(4, 22);
			this.tpSymbols.Name = "tpSymbols";
			this.tpSymbols.Size = new System.Drawing.Size(416, 246);
			this.tpSymbols.TabIndex = 5;
			this.tpSymbols.Text = "Symbols";
			// 
			// chkIgnoreSymbol
			// 
			this.chkIgnoreSymbol.Location = new System.Drawing.Point(19, 0);
			this.chkIgnoreSymbol.Name = "chkIgnoreSymbol";
			this.chkIgnoreSymbol.TabIndex = 0;
			this.chkIgnoreSymbol.Text = "Ignore Symbol";
			this.chkIgnoreSymbol.CheckedChanged += new System.EventHandler(this.chkIgnoreSymbol_CheckedChanged);
			// 
			// lvSymbol
			// 
			this.lvSymbol.BackColor = System.Drawing.Color.White;
			this.lvSymbol.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.chSymbols,
																					   this.chEquivalent});
			this.lvSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lvSymbol.FullRowSelect = true;
			this.lvSymbol.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvSymbol.Location = new System.Drawing.Point(236, 32);
			this.lvSymbol.Name = "lvSymbol";
			this.lvSymbol.Size = new System.Drawing.Size(160, 184);
			this.lvSymbol.TabIndex = 4;
			this.lvSymbol.View = System.Windows.Forms.View.Details;
			this.lvSymbol.DoubleClick += new System.EventHandler(this.lvSymbol_DoubleClick);
			// 
			// chSymbols
			// 
			this.chSymbols.Text = "Symbols";
			// 
			// chEquivalent
			// 
			this.chEquivalent.Text = "Equivalent";
			this.chEquivalent.Width = 96;
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.btnPasteSymbol);
			this.groupBox10.Controls.Add(this.txtEquivalent);
			this.groupBox10.Controls.Add(this.lblSymbolNote);
			this.groupBox10.Controls.Add(this.cboSymbol);
			this.groupBox10.Controls.Add(this.btnSymbolDefault);
			this.groupBox10.Controls.Add(this.lblSymbolDelete);
			this.groupBox10.Controls.Add(this.label6);
			this.groupBox10.Controls.Add(this.label5);
			this.groupBox10.Location = new System.Drawing.Point(9, 4);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(399, 232);
			this.groupBox10.TabIndex = 1;
			this.groupBox10.TabStop = false;
			// 
			// btnPasteSymbol
			// 
			this.btnPasteSymbol.Location = new System.Drawing.Point(144, 96);
			this.btnPasteSymbol.Name = "btnPasteSymbol";
			this.btnPasteSymbol.Size = new System.Drawing.Size(70, 22);
			this.btnPasteSymbol.TabIndex = 3;
			this.btnPasteSymbol.Text = "Add >>";
			this.btnPasteSymbol.Click += new System.EventHandler(this.btnPasteSymbol_Click);
			// 
			// txtEquivalent
			// 
			this.txtEquivalent.Location = new System.Drawing.Point(115, 64);
			this.txtEquivalent.Name = "txtEquivalent";
			this.txtEquivalent.TabIndex = 2;
			this.txtEquivalent.Text = "";
			// 
			// lblSymbolNote
			// 
			this.lblSymbolNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSymbolNote.Location = new System.Drawing.Point(8, 191);
			this.lblSymbolNote.Name = "lblSymbolNote";
			this.lblSymbolNote.Size = new System.Drawing.Size(200, 24);
			this.lblSymbolNote.TabIndex = 16;
			this.lblSymbolNote.Text = "* Note: Type / Copy && Paste the Symbol, if it is not exist in the Source Symbol list box.";
			this.lblSymbolNote.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// cboSymbol
			// 
			this.cboSymbol.Items.AddRange(new object[] {
														   "©",
														   "®",
														   "™",
														   "§",
														   "§§",
														   "†",
														   "††",
														   "‡",
														   "±",
														   "°",
														   "¢",
														   "€",
														   "£",
														   "¥"});
			this.cboSymbol.Location = new System.Drawing.Point(115, 32);
			this.cboSymbol.Name = "cboSymbol";
			this.cboSymbol.Size = new System.Drawing.Size(101, 21);
			this.cboSymbol.TabIndex = 1;
			// 
			// btnSymbolDefault
			// 
			this.btnSymbolDefault.Location = new System.Drawing.Point(144, 127);
			this.btnSymbolDefault.Name = "btnSymbolDefault";
			this.btnSymbolDefault.Size = new System.Drawing.Size(70, 22);
			this.btnSymbolDefault.TabIndex = 5;
			this.btnSymbolDefault.Text = "Set &Default";
			this.btnSymbolDefault.Click += new System.EventHandler(this.btnSymbolDefault_Click);
			// 
			// lblSymbolDelete
			// 
			this.lblSymbolDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSymbolDelete.Location = new System.Drawing.Point(16, 175);
			this.lblSymbolDelete.Name = "lblSymbolDelete";
			this.lblSymbolDelete.Size = new System.Drawing.Size(200, 16);
			this.lblSymbolDelete.TabIndex = 11;
			this.lblSymbolDelete.Text = "* Delete Symbol: Double click on the symbol.";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 64);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(102, 16);
			this.label6.TabIndex = 2;
			this.label6.Text = "Processed Symbol:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 32);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(84, 16);
			this.label5.TabIndex = 1;
			this.label5.Text = "Source Symbol:";
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.lblBulletsNotes);
			this.tabPage5.Controls.Add(this.chkIgnoreBullet);
			this.tabPage5.Controls.Add(this.groupBox12);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(416, 246);
			this.tabPage5.TabIndex = 2;
			this.tabPage5.Text = "Bullets";
			this.tabPage5.Visible = false;
			// 
			// lblBulletsNotes
			// 
			this.lblBulletsNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBulletsNotes.Location = new System.Drawing.Point(32, 216);
			this.lblBulletsNotes.Name = "lblBulletsNotes";
			this.lblBulletsNotes.Size = new System.Drawing.Size(184, 16);
			this.lblBulletsNotes.TabIndex = 10;
			this.lblBulletsNotes.Text = "* Delete Bullet: Double click on the bullet.";
			// 
			// chkIgnoreBullet
			// 
			this.chkIgnoreBullet.Location = new System.Drawing.Point(19, 0);
			this.chkIgnoreBullet.Name = "chkIgnoreBullet";
			this.chkIgnoreBullet.Size = new System.Drawing.Size(95, 20);
			this.chkIgnoreBullet.TabIndex = 0;
			this.chkIgnoreBullet.Text = "Ignore Bullets";
			this.chkIgnoreBullet.CheckedChanged += new System.EventHandler(this.chkIgnoreBullet_CheckedChanged);
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.gbProcessedFile);
			this.groupBox12.Controls.Add(this.gbSourceFile);
			this.groupBox12.Location = new System.Drawing.Point(9, 4);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(399, 232);
			this.groupBox12.TabIndex = 1;
			this.groupBox12.TabStop = false;
			// 
			// gbProcessedFile
			// 
			this.gbProcessedFile.Controls.Add(this.btnPasteProcessedBullet);
			this.gbProcessedFile.Controls.Add(this.lblProNote);
			this.gbProcessedFile.Controls.Add(this.lstProcessBullet);
			this.gbProcessedFile.Controls.Add(this.btnInsertProccessedBullet);
			this.gbProcessedFile.Controls.Add(this.txtProcessFileBullet);
			this.gbProcessedFile.Location = new System.Drawing.Point(202, 20);
			this.gbProcessedFile.Name = "gbProcessedFile";
			this.gbProcessedFile.Size = new System.Drawing.Size(188, 190);
			this.gbProcessedFile.TabIndex = 1;
			this.gbProcessedFile.TabStop = false;
			// 
			// btnPasteProcessedBullet
			// 
			this.btnPasteProcessedBullet.Location = new System.Drawing.Point(125, 22);
			this.btnPasteProcessedBullet.Name = "btnPasteProcessedBullet";
			this.btnPasteProcessedBullet.Size = new System.Drawing.Size(55, 20);
			this.btnPasteProcessedBullet.TabIndex = 1;
			this.btnPasteProcessedBullet.Text = "&Paste";
			this.btnPasteProcessedBullet.Click += new System.EventHandler(this.btnPasteProcessedBullet_Click);
			// 
			// lblProNote
			// 
			this.lblProNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProNote.Location = new System.Drawing.Point(14, 151);
			this.lblProNote.Name = "lblProNote";
			this.lblProNote.Size = new System.Drawing.Size(170, 32);
			this.lblProNote.TabIndex = 7;
			this.lblProNote.Text = "Note: Select the bullet from the opened document, right click the mouse and select copy, to copy the bullet.";
			// 
			// lstProcessBullet
			// 
			this.lstProcessBullet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstProcessBullet.Location = new System.Drawing.Point(15, 50);
			this.lstProcessBullet.Name = "lstProcessBullet";
			this.lstProcessBullet.Size = new System.Drawing.Size(104, 95);
			this.lstProcessBullet.TabIndex = 3;
			this.lstProcessBullet.DoubleClick += new System.EventHandler(this.lstProcessBullet_DoubleClick);
			// 
			// btnInsertProccessedBullet
			// 
			this.btnInsertProccessedBullet.Location = new System.Drawing.Point(125, 50);
			this.btnInsertProccessedBullet.Name = "btnInsertProccessedBullet";
			this.btnInsertProccessedBullet.Size = new System.Drawing.Size(55, 20);
			this.btnInsertProccessedBullet.TabIndex = 2;
			this.btnInsertProccessedBullet.Text = "A&dd";
			this.btnInsertProccessedBullet.Click += new System.EventHandler(this.btnInsertProccessedBullet_Click);
			// 
			// txtProcessFileBullet
			// 
			this.txtProcessFileBullet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtProcessFileBullet.Location = new System.Drawing.Point(15, 22);
			this.txtProcessFileBullet.Name = "txtProcessFileBullet";
			this.txtProcessFileBullet.Size = new System.Drawing.Size(104, 20);
			this.txtProcessFileBullet.TabIndex = 0;
			this.txtProcessFileBullet.Text = "";
			// 
			// gbSourceFile
			// 
			this.gbSourceFile.Controls.Add(this.label4);
			this.gbSourceFile.Controls.Add(this.btnInsertWordBullet);
			this.gbSourceFile.Controls.Add(this.txtWordBullet);
			this.gbSourceFile.Controls.Add(this.lstWordBullet);
			this.gbSourceFile.Location = new System.Drawing.Point(8, 20);
			this.gbSourceFile.Name = "gbSourceFile";
			this.gbSourceFile.Size = new System.Drawing.Size(188, 190);
			this.gbSourceFile.TabIndex = 0;
			this.gbSourceFile.TabStop = false;
			this.gbSourceFile.Text = "MS Word";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(14, 151);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(170, 32);
			this.label4.TabIndex = 8;
			this.label4.Text = "Note: Insert only those bullets that are formed from the keyboard alphabets in the source document.";
			// 
			// btnInsertWordBullet
			// 
			this.btnInsertWordBullet.Location = new System.Drawing.Point(125, 22);
			this.btnInsertWordBullet.Name = "btnInsertWordBullet";
			this.btnInsertWordBullet.Size = new System.Drawing.Size(55, 20);
			this.btnInsertWordBullet.TabIndex = 1;
			this.btnInsertWordBullet.Text = "&Add";
			this.btnInsertWordBullet.Click += new System.EventHandler(this.btnInsertWordBullet_Click);
			// 
			// txtWordBullet
			// 
			this.txtWordBullet.Location = new System.Drawing.Point(15, 22);
			this.txtWordBullet.Name = "txtWordBullet";
			this.txtWordBullet.Size = new System.Drawing.Size(104, 20);
			this.txtWordBullet.TabIndex = 0;
			this.txtWordBullet.Text = "";
			// 
			// lstWordBullet
			// 
			this.lstWordBullet.Location = new System.Drawing.Point(15, 50);
			this.lstWordBullet.Name = "lstWordBullet";
			this.lstWordBullet.Size = new System.Drawing.Size(104, 95);
			this.lstWordBullet.TabIndex = 2;
			this.lstWordBullet.DoubleClick += new System.EventHandler(this.lstWordBullet_DoubleClick);
			// 
			// tabPage4
			// 
			this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage4.Controls.Add(this.groupBox3);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(416, 246);
			this.tabPage4.TabIndex = 1;
			this.tabPage4.Text = "HTML Tags";
			this.tabPage4.Visible = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnSetTagsDefault);
			this.groupBox3.Controls.Add(this.cmdDeleteTag);
			this.groupBox3.Controls.Add(this.lstHtmlTags);
			this.groupBox3.Controls.Add(this.chkIncludeEndTag);
			this.groupBox3.Controls.Add(this.cmdSaveTag);
			this.groupBox3.Controls.Add(this.txtHtmlTag);
			this.groupBox3.Location = new System.Drawing.Point(9, 4);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(399, 232);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Enter HTML Tags here:";
			// 
			// btnSetTagsDefault
			// 
			this.btnSetTagsDefault.Location = new System.Drawing.Point(290, 173);
			this.btnSetTagsDefault.Name = "btnSetTagsDefault";
			this.btnSetTagsDefault.Size = new System.Drawing.Size(80, 22);
			this.btnSetTagsDefault.TabIndex = 4;
			this.btnSetTagsDefault.Text = "&Set Default";
			this.btnSetTagsDefault.Click += new System.EventHandler(this.btnSetTagsDefault_Click);
			// 
			// cmdDeleteTag
			// 
			this.cmdDeleteTag.Location = new System.Drawing.Point(290, 56);
			this.cmdDeleteTag.Name = "cmdDeleteTag";
			this.cmdDeleteTag.Size = new System.Drawing.Size(80, 22);
			this.cmdDeleteTag.TabIndex = 3;
			this.cmdDeleteTag.Text = "&Delete";
			this.cmdDeleteTag.Click += new System.EventHandler(this.cmdDeleteTag_Click);
			// 
			// lstHtmlTags
			// 
			this.lstHtmlTags.ContextMenu = this.contextMenu1;
			this.lstHtmlTags.Location = new System.Drawing.Point(12, 48);
			this.lstHtmlTags.Name = "lstHtmlTags";
			this.lstHtmlTags.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.lstHtmlTags.Size = new System.Drawing.Size(250, 147);
			this.lstHtmlTags.Sorted = true;
			this.lstHtmlTags.TabIndex = 2;
			this.lstHtmlTags.DoubleClick += new System.EventHandler(this.lstHtmlTags_DoubleClick);
			this.lstHtmlTags.SelectedIndexChanged += new System.EventHandler(this.lstHtmlTags_SelectedIndexChanged);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuSortAsc,
																						 this.mnuSortDesc,
																						 this.mnuNormal});
			// 
			// mnuSortAsc
			// 
			this.mnuSortAsc.Index = 0;
			this.mnuSortAsc.Text = "Sort Asc";
			this.mnuSortAsc.Click += new System.EventHandler(this.mnuSortAsc_Click);
			// 
			// mnuSortDesc
			// 
			this.mnuSortDesc.Index = 1;
			this.mnuSortDesc.Text = "Sort Desc";
			this.mnuSortDesc.Click += new System.EventHandler(this.mnuSortDesc_Click);
			// 
			// mnuNormal
			// 
			this.mnuNormal.Index = 2;
			this.mnuNormal.Text = "None";
			this.mnuNormal.Click += new System.EventHandler(this.mnuNormal_Click);
			// 
			// chkIncludeEndTag
			// 
			this.chkIncludeEndTag.Location = new System.Drawing.Point(12, 200);
			this.chkIncludeEndTag.Name = "chkIncludeEndTag";
			this.chkIncludeEndTag.Size = new System.Drawing.Size(132, 24);
			this.chkIncludeEndTag.TabIndex = 5;
			this.chkIncludeEndTag.Text = "&Include End Tag";
			// 
			// cmdSaveTag
			// 
			this.cmdSaveTag.Location = new System.Drawing.Point(290, 24);
			this.cmdSaveTag.Name = "cmdSaveTag";
			this.cmdSaveTag.Size = new System.Drawing.Size(80, 22);
			this.cmdSaveTag.TabIndex = 1;
			this.cmdSaveTag.Text = "&Add";
			this.cmdSaveTag.Click += new System.EventHandler(this.cmdSaveTag_Click);
			// 
			// txtHtmlTag
			// 
			this.txtHtmlTag.Location = new System.Drawing.Point(12, 24);
			this.txtHtmlTag.Name = "txtHtmlTag";
			this.txtHtmlTag.Size = new System.Drawing.Size(250, 20);
			this.txtHtmlTag.TabIndex = 0;
			this.txtHtmlTag.Text = "";
			this.txtHtmlTag.TextChanged += new System.EventHandler(this.txtHtmlTag_TextChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox7);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(416, 246);
			this.tabPage1.TabIndex = 4;
			this.tabPage1.Text = "Mail";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.txtAcctName);
			this.groupBox7.Controls.Add(this.lblAcctName);
			this.groupBox7.Controls.Add(this.txtMailFrom);
			this.groupBox7.Controls.Add(this.label7);
			this.groupBox7.Controls.Add(this.txtPwd);
			this.groupBox7.Controls.Add(this.lblPwd);
			this.groupBox7.Controls.Add(this.txtOutgoingMail);
			this.groupBox7.Controls.Add(this.lblOutMail);
			this.groupBox7.Controls.Add(this.groupBox9);
			this.groupBox7.Controls.Add(this.groupBox8);
			this.groupBox7.Controls.Add(this.rtbSignature);
			this.groupBox7.Controls.Add(this.label8);
			this.groupBox7.Controls.Add(this.chkInsertBCC);
			this.groupBox7.Location = new System.Drawing.Point(9, 4);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(398, 234);
			this.groupBox7.TabIndex = 6;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Mail Server Information";
			// 
			// txtAcctName
			// 
			this.txtAcctName.Location = new System.Drawing.Point(129, 50);
			this.txtAcctName.MaxLength = 150;
			this.txtAcctName.Name = "txtAcctName";
			this.txtAcctName.Size = new System.Drawing.Size(256, 20);
			this.txtAcctName.TabIndex = 1;
			this.txtAcctName.Text = "";
			// 
			// lblAcctName
			// 
			this.lblAcctName.Location = new System.Drawing.Point(12, 50);
			this.lblAcctName.Name = "lblAcctName";
			this.lblAcctName.Size = new System.Drawing.Size(110, 16);
			this.lblAcctName.TabIndex = 23;
			this.lblAcctName.Text = "Account Name :";
			// 
			// txtMailFrom
			// 
			this.txtMailFrom.Location = new System.Drawing.Point(130, 118);
			this.txtMailFrom.MaxLength = 150;
			this.txtMailFrom.Name = "txtMailFrom";
			this.txtMailFrom.Size = new System.Drawing.Size(256, 20);
			this.txtMailFrom.TabIndex = 4;
			this.txtMailFrom.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(13, 119);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(110, 16);
			this.label7.TabIndex = 21;
			this.label7.Text = "E-mail address :";
			// 
			// txtPwd
			// 
			this.txtPwd.Location = new System.Drawing.Point(129, 78);
			this.txtPwd.MaxLength = 150;
			this.txtPwd.Name = "txtPwd";
			this.txtPwd.PasswordChar = '*';
			this.txtPwd.Size = new System.Drawing.Size(256, 20);
			this.txtPwd.TabIndex = 2;
			this.txtPwd.Text = "";
			// 
			// lblPwd
			// 
			this.lblPwd.Location = new System.Drawing.Point(12, 78);
			this.lblPwd.Name = "lblPwd";
			this.lblPwd.Size = new System.Drawing.Size(125, 16);
			this.lblPwd.TabIndex = 19;
			this.lblPwd.Text = "Password :";
			// 
			// txtOutgoingMail
			// 
			this.txtOutgoingMail.Location = new System.Drawing.Point(129, 22);
			this.txtOutgoingMail.MaxLength = 150;
			this.txtOutgoingMail.Name = "txtOutgoingMail";
			this.txtOutgoingMail.Size = new System.Drawing.Size(256, 20);
			this.txtOutgoingMail.TabIndex = 0;
			this.txtOutgoingMail.Text = "";
			// 
			// lblOutMail
			// 
			this.lblOutMail.Location = new System.Drawing.Point(12, 22);
			this.lblOutMail.Name = "lblOutMail";
			this.lblOutMail.Size = new System.Drawing.Size(125, 16);
			this.lblOutMail.TabIndex = 17;
			this.lblOutMail.Text = "Outgoing mail (SMTP) :";
			// 
			// groupBox9
			// 
			this.groupBox9.Location = new System.Drawing.Point(12, 139);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(376, 8);
			this.groupBox9.TabIndex = 4;
			this.groupBox9.TabStop = false;
			// 
			// groupBox8
			// 
			this.groupBox8.Location = new System.Drawing.Point(12, 102);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(376, 8);
			this.groupBox8.TabIndex = 3;
			this.groupBox8.TabStop = false;
			// 
			// rtbSignature
			// 
			this.rtbSignature.Location = new System.Drawing.Point(12, 173);
			this.rtbSignature.Name = "rtbSignature";
			this.rtbSignature.Size = new System.Drawing.Size(376, 47);
			this.rtbSignature.TabIndex = 7;
			this.rtbSignature.Text = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(12, 153);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 16);
			this.label8.TabIndex = 6;
			this.label8.Text = "Signature :";
			// 
			// chkInsertBCC
			// 
			this.chkInsertBCC.Location = new System.Drawing.Point(292, 148);
			this.chkInsertBCC.Name = "chkInsertBCC";
			this.chkInsertBCC.Size = new System.Drawing.Size(102, 24);
			this.chkInsertBCC.TabIndex = 5;
			this.chkInsertBCC.Text = "Insert Bcc Field";
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(286, 326);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 22);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(378, 326);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 22);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(10, 326);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(80, 22);
			this.btnReset.TabIndex = 3;
			this.btnReset.Text = "&Reset All";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// gbPreference
			// 
			this.gbPreference.Location = new System.Drawing.Point(10, 10);
			this.gbPreference.Name = "gbPreference";
			this.gbPreference.Size = new System.Drawing.Size(448, 307);
			this.gbPreference.TabIndex = 9;
			this.gbPreference.TabStop = false;
			this.gbPreference.Text = "Select Preference";
			// 
			// cboPreference
			// 
			this.cboPreference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPreference.Location = new System.Drawing.Point(112, 6);
			this.cboPreference.Name = "cboPreference";
			this.cboPreference.Size = new System.Drawing.Size(112, 21);
			this.cboPreference.TabIndex = 10;
			this.cboPreference.SelectionChangeCommitted += new System.EventHandler(this.cboPreference_SelectionChangeCommitted);
			// 
			// btnSavePreference
			// 
			this.btnSavePreference.Location = new System.Drawing.Point(102, 326);
			this.btnSavePreference.Name = "btnSavePreference";
			this.btnSavePreference.Size = new System.Drawing.Size(80, 22);
			this.btnSavePreference.TabIndex = 13;
			this.btnSavePreference.Text = "&New Pref.";
			this.btnSavePreference.Click += new System.EventHandler(this.btnSavePreference_Click);
			// 
			// btnDeletePreference
			// 
			this.btnDeletePreference.Location = new System.Drawing.Point(194, 326);
			this.btnDeletePreference.Name = "btnDeletePreference";
			this.btnDeletePreference.Size = new System.Drawing.Size(80, 22);
			this.btnDeletePreference.TabIndex = 14;
			this.btnDeletePreference.Text = "&Delete Pref.";
			this.btnDeletePreference.Click += new System.EventHandler(this.btnDeletePreference_Click);
			// 
			// Option
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(470, 360);
			this.Controls.Add(this.btnDeletePreference);
			this.Controls.Add(this.btnSavePreference);
			this.Controls.Add(this.cboPreference);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.tabOptions);
			this.Controls.Add(this.gbPreference);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Option";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Options";
			this.Load += new System.EventHandler(this.frmOption_Load);
			this.tabOptions.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.tabPage6.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.tpSymbols.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.groupBox12.ResumeLayout(false);
			this.gbProcessedFile.ResumeLayout(false);
			this.gbSourceFile.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region "Methods"
		/// <summary>
		/// Copies the three stored ARGB integers from objMain into the colour buttons. If objMain
		/// or its array is missing, the empty catch leaves the remaining buttons at the designer's
		/// Color.Empty.
		/// </summary>
		private void LoadHighlightingColor()
		{
			try
			{
				// Index order is fixed across this class: 2 is missing in source, 1 is missing in
				// processed, 0 is mismatch. SetColor and CreateXML use the same positions.
				btnSourceColor.CenterColor = Color.FromArgb(objMain.aArgbColor[2]);
				btnProcessColor.CenterColor = Color.FromArgb(objMain.aArgbColor[1]);
				btnMisMatch.CenterColor  = Color.FromArgb(objMain.aArgbColor[0]);
			}
			catch
			{
			}
		}
		#endregion

		#region "Load"

		/// <summary>
		/// Runs once, when the dialog is shown. It links objMain, trims the tab set, fills every
		/// tab from objMain's current in-memory values rather than from Option.xml, and then
		/// chooses the starting tab.
		/// </summary>
		private void frmOption_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The dialog must be shown with a CompareDocsMain as Owner; every Load* and Set*
				// method reads objMain. If the cast fails, the outer catch ends the whole load and
				// the controls stay at designer defaults.
				objMain = (CompareDocsMain) this.Owner;

				//If the Processed File is not Text File, then remove part of the test
				//Ie.Ascii Bullets, HTML Tags.
				try
				{
					// Trims the tabs by the processed file's extension, compared in lower case.
					// .doc or .rtf drops Bullets and Symbols; any other non-txt name drops HTML
					// Tags and Symbols. The Symbols tab stays only for a txt name or an empty
					// location.
					if (objMain.browProcessed.LocationURL != null && 
						objMain.browProcessed.LocationURL.Trim() != "" && 
						!objMain.browProcessed.LocationURL.ToLower().EndsWith("txt"))
					{
						// The suffix is tested without a dot. "report.doc" and "notes.rtf" take
						// this branch, while "page.htm" takes the else branch.
						if (	objMain.browProcessed.LocationURL.ToLower().EndsWith("doc") || 
								objMain.browProcessed.LocationURL.ToLower().EndsWith("rtf"))
						{
							// Removing a page only detaches it from the tab control. Its child
							// controls still exist, so the later Load* calls fill them without
							// error, and OK still copies their values back to objMain.
							tabOptions.TabPages.Remove(this.tabPage5);
							tabOptions.TabPages.Remove(this.tpSymbols);
						}
						else
						{
							// Any other non-text processed file, such as HTML, loses the HTML Tags
							// and Symbols pages but keeps the Bullets page.
							tabOptions.TabPages.Remove(this.tabPage4);
							tabOptions.TabPages.Remove(this.tpSymbols);
						}
						
					}
				}
				catch
				{
				}

				// Ticked before the tags load, so newly added tags get their end tag unless the
				// user unticks it.
				chkIncludeEndTag.Checked = true;
				// LoadPreference runs first so the combo holds the current name. LoadBullet sets
				// gbProcessedFile.Text to "ASCII" or "HTML", and SetBullets and
				// LoadPreferenceSettings later branch on that caption.
				LoadPreference();
				// LoadGeneral, LoadTag, LoadMail and LoadHighlightingColor each swallow their own
				// exceptions, so a failure in one of them leaves only its tab at designer values.
				// LoadPreference and LoadSymbol have no catch, and LoadBullet catches only its
				// label test. An exception in those reaches the outer catch and skips every later
				// load step.
				LoadGeneral();
				LoadTag();
				LoadBullet();
				LoadSymbol();
				LoadHighlightingColor();
				LoadMail();
				
				// This test uses ".txt" with the dot, unlike the tab removal above. For any other
				// processed file, the HTML tag group and the page-number options are disabled.
				// LoadPreferenceSettings repeats the same rule.
				if (!objMain.browProcessed.LocationURL.ToLower().EndsWith(".txt"))
				{
					// This runs after LoadGeneral. It therefore overrides the groupBox5 enabling
					// that LoadGeneral does when a header or footer flag was stored, and the
					// page-number controls stay unusable for non-text files.
					this.groupBox3.Enabled = false;
					this.groupBox5.Enabled = false;
					this.chkIgnorePageNo.Enabled = false;
					this.lstHtmlTags.Enabled = false;
				}
				// groupBox1 is disabled only by the Option(bool) constructor with false, so this
				// picks the Mail tab in that mode.
				if (this.groupBox1.Enabled)
				{
					tabOptions.SelectedTab = tabPage3;
				}
				else
				{
					tabOptions.SelectedTab = tabPage1;
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Has no try block, so an exception here, for example a null Preferences list, ends
		/// frmOption_Load before any tab is filled.
		/// </summary>
		private void LoadPreference()
		{
			// ArrayList.Sort reorders the owner's list in place, not a copy.
			objMain.Preferences.Sort();
			foreach (object item in objMain.Preferences)
			{
				// Names are added in the order the sort just produced. The DropDownList style
				// means the user can only pick one of these names and cannot type a new one.
				cboPreference.Items.Add(item.ToString());
			}
			cboPreference.SelectedItem = objMain.CurrentPreference;
			// The "Default" preference can never be deleted; its Delete button starts disabled.
			if (objMain.CurrentPreference == "Default")
			{
				btnDeletePreference.Enabled = false;
			}
		}
		/// <summary>
		/// Appends one list row per symbol pair from objMain. It runs once at load, on the list
		/// that InitializeComponent leaves empty.
		/// </summary>
		private void LoadSymbol()
		{
			chkIgnoreSymbol.Checked = objMain.IgnoreSymbols;
			lblSymbolDelete.Enabled = objMain.IgnoreSymbols;
			lblSymbolNote.Enabled = objMain.IgnoreSymbols;
			// Called directly because setting Checked raises CheckedChanged only when the value
			// actually changes. A stored false would otherwise leave the designer's enabled
			// controls and white background.
			ActivateSymbol(chkIgnoreSymbol.Checked);
			// WordSymbol is read as a rectangular array: the first index picks the row and the
			// second picks symbol (0) or equivalent (1).
			string[,] symbol = objMain.WordSymbol;
			string[] Temp;
			ListViewItem Item;
			// For a string[n,2] array, Length is 2n, so Length/2 is the row count. For example, 3
			// symbols give Length 6 and 3 rows.
			for (int i=0;i<(symbol.Length/2);i++)
			{
				Temp = new string[]{symbol[i,0],symbol[i,1]};
				Item = new ListViewItem(Temp);
				this.lvSymbol.Items.Add(Item);
			}
		}
		/// <summary>
		/// Fills the Word bullet list from objMain.WordBullet. It then picks the ASCII or HTML
		/// bullet list for the processed side and sets the group caption that later code branches
		/// on.
		/// </summary>
		private void LoadBullet()
		{
			chkIgnoreBullet.Checked = objMain.IgnoreBullet;

			// arrWBull is reused below for whichever processed list is chosen, so it first holds
			// the Word bullets and then the other list.
			ArrayList arrWBull = objMain.WordBullet;
			foreach (object Item in arrWBull)
			{
				this.lstWordBullet.Items.Add(Item);
			}

			try
			{
				// A processed-file label that is null, blank or ending in "txt" selects the ASCII
				// bullet list; anything else selects the HTML list. The group caption is the only
				// record of which list is shown, so its two strings must match the checks in
				// SetBullets and LoadPreferenceSettings.
				if(objMain.sProcessedLabel == null || 
					objMain.sProcessedLabel.Trim() == "" ||
					objMain.sProcessedLabel.ToLower().EndsWith("txt")) 
				{
					arrWBull = objMain.ASCIIBullet;
					gbProcessedFile.Text ="ASCII";
				}
				else
				{
					arrWBull = objMain.HTMLBullet;
					gbProcessedFile.Text ="HTML";
				}
			}
			catch
			{
				// If the label test throws, the code falls back to the ASCII list, which is the
				// same choice it makes for a null or blank label.
				arrWBull = objMain.ASCIIBullet;
				gbProcessedFile.Text ="ASCII";
			}
			foreach (object Item in arrWBull)
			{
				this.lstProcessBullet.Items.Add(Item);
			}

			// Needed because setting chkIgnoreBullet.Checked raises CheckedChanged only when the
			// value actually changes. An unchanged false would leave the groups in their designer
			// state.
			gbSourceFile.Enabled = chkIgnoreBullet.Checked;
			gbProcessedFile.Enabled = chkIgnoreBullet.Checked;
		}
		/// <summary>
		/// Mail settings come from objMain here. LoadPreferenceSettings is the path that reads them
		/// from Option.xml instead.
		/// </summary>
		private void LoadMail()
		{
			try
			{
				txtMailFrom.Text = objMain.From;
				txtOutgoingMail.Text = objMain.MailServer;
				txtAcctName.Text = objMain.AccountName;
				txtPwd.Text = objMain.MailPwd;
				chkInsertBCC.Checked = objMain.Bcc;
				rtbSignature.Text = objMain.Signature;
			}
			catch
            {
            }
		}
		/// <summary>
		/// Tags go into a list box that starts sorted, so they show alphabetically whatever order
		/// objMain.HTMLTags holds.
		/// </summary>
		private void LoadTag()
		{
			try
			{
				ArrayList arr = objMain.HTMLTags;
				foreach (object strTag in arr)
				{
					this.lstHtmlTags.Items.Add(strTag);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Each count uses -1 (or any negative value) for off, and 0 or more for a ticked box
		/// showing that number. For example, IgnoreNoOfDashes 3 gives a ticked box with "3", while
		/// -1 gives an unticked box and empty text.
		/// </summary>
		private void LoadGeneral()
		{
			//Ignore Case
			try
			{
				chkIgnoreCase.Checked = objMain.IgnoreCase;

				//Ignore Skip Text
				chkSkipText.Checked = objMain.Skip;
				// Same reason: CheckedChanged does not fire when Skip is false and the box was
				// already unchecked, so the text box is disabled explicitly.
				if (! chkSkipText.Checked)
				{
					this.txtSkip.Enabled = false;
				}
				this.txtSkip.Text = objMain.TextToSkip;

				//Compare Word With
				chkMSWord.Checked = objMain.CompareWithWord;
				chkHTML.Checked = objMain.CompareWithHTML;
				chkASCII.Checked = objMain.CompareWithASCII;

				//Ignore Header or footer Page number
				rdbHeader.Checked = objMain.IgnorePageNumberHeader;
				rdbFooter.Checked = objMain.IgnorePageNumberFooter;
				// Either radio being set enables their group and ticks chkIgnorePageNo. When
				// neither is set, the check box keeps its designer state, which is unchecked.
				if (rdbHeader.Checked ||  rdbFooter.Checked)
				{
					this.groupBox5.Enabled = true;
					chkIgnorePageNo.Checked = true;
				}
				
				//Ignore No of Dashes
				if (objMain.IgnoreNoOfDashes >= 0)
				{
					// Writing the text then raises txtIgnoreDash_TextChanged, which ticks the box
					// again for a non-negative count, so the tick and the text end up agreeing.
					chkIgnoreDashes.Checked = true;
					this.txtIgnoreDash.Text = objMain.IgnoreNoOfDashes.ToString();
				}
				else
				{
					// If the box had been ticked, unticking it raises
					// chkIgnoreDashes_CheckedChanged, which also clears the text.
					chkIgnoreDashes.Checked = false;
					this.txtIgnoreDash.Text = "";
				}

				//Ignore EmDash
				chkIgnoreEmDash.Checked = objMain.IgnoreEmDash;

				//Ignore No of Underscores
				if (objMain.IgnoreNoOfUnderScore>= 0)
				{
					chkIgnoreUderScore.Checked = true;
					this.txtIgnoreUnderScore.Text = objMain.IgnoreNoOfUnderScore.ToString();
				}
				else
				{
					chkIgnoreUderScore.Checked = false;
					this.txtIgnoreUnderScore.Text = "";
				}

				//Ignore No of Dots
				if (objMain.IgnoreNoOfDotLeader >= 0)
				{
					chkIgnoreDot.Checked = true;
					this.txtIgnoreDot.Text = objMain.IgnoreNoOfDotLeader.ToString();
				}
				else
				{
					chkIgnoreDot.Checked = false;
					this.txtIgnoreDot.Text = "";
				}

				//Ignore No of Equals
				if (objMain.IgnoreNoOfEquals >= 0)
				{
					chkEqual.Checked = true;
					this.txtEqual.Text = objMain.IgnoreNoOfEquals.ToString();
				}
				else
				{
					chkEqual.Checked = false;
					this.txtEqual.Text = "";
				}
			}
			catch{}
			
		}

		private void cboFontFamily_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			
		}

		#region "Color Button"
		/// <summary>
		/// One handler serves all three colour buttons, and sender tells it which button receives
		/// the chosen colour. objMain's stored colours change only when OK or New Pref. runs
		/// SetColor.
		/// </summary>
		private void ColorButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The cast works because only ColorButton instances are wired to this handler in
				// InitializeComponent.
				FancyColorDialog.ColorButton Btn = (FancyColorDialog.ColorButton) sender;

				//Calculate form location to display it below the clicked button
				Point p = new Point(Btn.Left,Btn.Top + Btn.Height);
				// Btn.Left and Btn.Top are relative to the button's container. The palette opens
				// at this screen point plus the fixed offsets below.
				p = PointToScreen(p);

				//Create a ColorPaletteDialog form
				FancyColorDialog.ColorPaletteDialog  objclrPalette = new FancyColorDialog.ColorPaletteDialog(p.X + 20,p.Y+38);

				//Show it as a modal dialog
				objclrPalette.ShowDialog();

				//We get the color value only if the form is closed by selecting a color 
				//(not by pressing the Escape key or by clicking the form out of its bounds)
				if (objclrPalette.DialogResult == DialogResult.OK) 
				{
					// Only an OK result changes the button; Escape or clicking outside keeps the
					// previous colour.
					color = objclrPalette.Color;
					Btn.CenterColor = color;
				}

				// Repaints the form so the button shows its new centre colour.
				this.Invalidate();				
				// A form shown with ShowDialog is not disposed when it closes, so the palette is
				// disposed here after its Color has been read.
				objclrPalette.Dispose();
			}
			catch
			{
			}
		}
		#endregion

		#endregion

		#region "Buttons click events"
		
		/// <summary>
		/// The checks run in a fixed order and each stops at the first problem, so at most one
		/// message appears per click. Any exception is swallowed and the dialog stays open.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// In mail-only mode the sender address is mandatory.
				if (!this.groupBox1.Enabled && this.txtMailFrom.Text.Trim() == "")
				{
					MessageBox.Show( "\"Sender\" Email address is empty.","Error",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}

				// Naming an SMTP server requires an account name.
				if (txtOutgoingMail.Text.Trim().Length > 0 && txtAcctName.Text.Trim() == "")
				{
					// An account name is asked for only when a server is given. A blank server
					// with a blank account name passes.
					MessageBox.Show("Please enter Account name","Error",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					txtAcctName.Focus();
					return;
				}
				
				// An address that fails the check is cleared, and OK stops without saving.
				if (txtMailFrom.Text.Trim().Length > 0 && !Mail.ValidateAddress(txtMailFrom.Text.Trim()))
				{
					// Mail.ValidateAddress decides validity. Outside mail-only mode, an empty
					// address skips this check entirely.
					MessageBox.Show( "\"Sender\" Email address is invalid.","Error",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					txtMailFrom.Text = "";
					return;
				}

				// The preference named "Default" may only be saved while it still equals the reset
				// state. Otherwise the user is offered a save under a new name; answering No
				// leaves the dialog open with nothing stored.
				if (cboPreference.SelectedItem.ToString() == "Default")
				{
					// CheckForReset reads the controls rather than objMain, so edits that have not
					// been saved yet count as changes to Default.
					if (! CheckForReset())
					{
						if (MessageBox.Show( "Default Preference cannot be changed!\r\n\r\n Do you want to Save the current settings in New Preference?","Error",
							MessageBoxButtons.YesNo,MessageBoxIcon.Error) == DialogResult.Yes)
						{
							// Passing null for both arguments is fine because
							// btnSavePreference_Click reads neither of them.
							btnSavePreference_Click(null,null);
							// The dialog closes only once the settings were saved under the new
							// name; a cancelled or refused name leaves it open with the changes.
							if (cboPreference.SelectedItem.ToString() != "Default")
								this.Close();
						}
					}
					else
					{
						// The Set* calls copy the controls into objMain and CreateXML then reads
						// only objMain, so they must all run before CreateXML. SetPreference goes
						// first so CurrentPreference names the node that gets written.
						this.SetPreference();
						this.SetGeneral();
						this.SetHtmlTags();
						this.SetBullets();
						this.SetSymbols();
						this.SetColor();
						this.SetMail();
						this.CreateXML();
						this.Close();
					}
				}
				else
				{
					// Any preference other than Default is saved with whatever the controls hold
					// at this moment, without comparison against the reset values.
					this.SetPreference();
					this.SetGeneral();
					this.SetHtmlTags();
					this.SetBullets();
					this.SetSymbols();
					this.SetColor();
					this.SetMail();
					CreateXML();
					this.Close();
				}
				
			} 
			catch
			{
			}
		}

		/// <summary>
		/// Must stay in step with btnReset_Click: it returns true only while every control still
		/// holds the value that Reset All puts there. That means dash, dot and equal-sign counts of
		/// "2", all three "Compare MS Word with" boxes ticked, exactly the eight default tags, the
		/// first three symbol rows matching btnSymbolDefault_Click, and all three colours at
		/// -16711681. Changing a default in one place without the other makes the Default
		/// preference impossible to save.
		/// </summary>
		private bool CheckForReset()
		{
			//general tab
			if (chkIgnoreCase.Checked)
				return false;
			if (chkSkipText.Checked)
				return false;
			if (this.txtSkip.Text.Trim() != "")
				return false;
			if (rdbHeader.Checked)
				return false;
			if (rdbFooter.Checked)
				return false;
			if (chkIgnorePageNo.Checked)
				return false;
			// The text is compared exactly, so " 2" or "02" counts as a change even though it
			// means the same count.
			if (txtIgnoreDash.Text != "2")
				return false;
			// Reset All leaves the underscore count off, so any tick here counts as a change.
			if (chkIgnoreUderScore.Checked)
				return false;
			if (txtIgnoreDot.Text != "2")
				return false;
			if (txtEqual.Text != "2")
				return false;
			if (!chkASCII.Checked)
				return false;
			if (!chkHTML.Checked)
				return false;
			if (!chkMSWord.Checked)
				return false;
			if (!chkIgnoreDashes.Checked)
				return false;
			if (! chkEqual.Checked)
			{
				return false;
			}
			if (chkIgnoreEmDash.Checked)
				return false;
			if (chkIgnoreBullet.Checked)
				return false;
			//tags
			if (lstHtmlTags.Items.Count != 8)
				return false;
			// With the count fixed at eight, finding all eight distinct default strings proves the
			// list is exactly that set, in any display order.
			if (!lstHtmlTags.Items.Contains("<TABLE>"))
				return false;
			if (!lstHtmlTags.Items.Contains("</TABLE>"))
				return false;
			if (!lstHtmlTags.Items.Contains("<S>"))
				return false;
			if (!lstHtmlTags.Items.Contains("<C>"))
				return false;
			if (!lstHtmlTags.Items.Contains("<PAGE>"))
				return false;
			if (!lstHtmlTags.Items.Contains("<R>"))
				return false;
			if (!lstHtmlTags.Items.Contains("<CAPTION>"))
				return false;
			if (!lstHtmlTags.Items.Contains("</R>"))
				return false;
			//symbol
			if (lvSymbol.Items.Count < 3)
				return false;
			// The count check above guarantees indexes 0 to 2 exist. Rows beyond the third are not
			// examined, so a fourth symbol still passes.
			System.Windows.Forms.ListViewItem Item = new ListViewItem();
			Item = lvSymbol.Items[0];
			if (Item.SubItems[0].Text != "©" || Item.SubItems[1].Text != "(C)")
				return false;
			Item = lvSymbol.Items[1];
			if (Item.SubItems[0].Text != "™" || Item.SubItems[1].Text != "(TM)")
				return false;
			Item = lvSymbol.Items[2];
			if (Item.SubItems[0].Text != "®" || Item.SubItems[1].Text != "(R)")
				return false;
			if (chkIgnoreSymbol.Checked)
				return false;
			// Both hint labels are tested as well, because ActivateSymbol enables them whenever
			// the Ignore Symbol tick is on.
			if (lblSymbolDelete.Enabled)
				return false;
			if (lblSymbolNote.Enabled)
				return false;
			//color
			if ((btnSourceColor.CenterColor) != Color.FromArgb(-16711681))
				return false;
			if ((btnProcessColor.CenterColor) != Color.FromArgb(-16711681))
				return false;
			if ((btnMisMatch.CenterColor) != Color.FromArgb(-16711681))
				return false;

			return true;
		}
		/// <summary>
		/// Builds a fresh string[n,2] from the list view, so deleted rows drop out of
		/// objMain.WordSymbol. For example, two rows give a [2,2] array.
		/// </summary>
		private void SetSymbols()
		{
			objMain.IgnoreSymbols = chkIgnoreSymbol.Checked;
			// Rows keep list-view order; column 0 is the symbol and column 1 its equivalent.
			string[,] symbol = new string[lvSymbol.Items.Count,2];
			int j=0;
			foreach (ListViewItem Item in lvSymbol.Items)
			{
				// Item.Text is the first column, the same string as SubItems[0].
				symbol[j,0] = Item.Text;
				symbol[j,1] = Item.SubItems[1].Text;
				j++;
			}
			objMain.WordSymbol = symbol;
		}
		/// <summary>
		/// Replaces objMain's lists with new ArrayLists copied from the list boxes. Edits made in
		/// the dialog after this call do not reach objMain until the next save.
		/// </summary>
		private void SetBullets()
		{
			objMain.IgnoreBullet =  chkIgnoreBullet.Checked;

			ArrayList aryWord = new ArrayList();
			foreach (object item in this.lstWordBullet.Items)
			{
				aryWord.Add(item);
			}
			objMain.WordBullet = aryWord;

			aryWord = new ArrayList();
			foreach (object item in this.lstProcessBullet.Items)
			{
				aryWord.Add(item);
			}
			// Processed bullets go to the HTML or ASCII list named by the group caption; the other
			// list is not touched.
			if (gbProcessedFile.Text == "HTML")
			{
				objMain.HTMLBullet = aryWord;
			}
			else
			{	
				objMain.ASCIIBullet = aryWord;
			}
		}

		
		/// <summary>
		/// Writes the current preference to the "Option.xml" file.
		/// </summary>
		private void CreateXML()
		{
			try
			{
				//Set the File location
				String strFilePath = General.FolderPath(System.Environment.SpecialFolder.InternetCache);
				// Derives the settings folder from the parent of the Internet cache folder. For
				// example "C:\A\B\Cache" becomes "C:\A\B\Temp\". LoadPreferenceSettings and
				// btnDeletePreference_Click build the same path.
				strFilePath = strFilePath.Substring(0, strFilePath.LastIndexOf(@"\"))+@"\Temp\";

				XmlDocument xmlDoc = new XmlDocument();
				
				//Load XML file
				XmlTextReader txtReader = new XmlTextReader(strFilePath + "Option.xml");
				// Clearing the resolver stops the reader from fetching external DTDs or entities
				// while loading the file.
				txtReader.XmlResolver = null;
				// The file must already exist, since it is loaded rather than created here. If
				// loading throws, the outer catch swallows it and nothing is written.
				xmlDoc.Load(txtReader );
				txtReader.Close();

				//Create Preference node
				XmlElement elemPreference = xmlDoc.CreateElement("","Preference","");
				// The Name attribute is how LoadPreferenceSettings, btnDeletePreference_Click and
				// the status loop below find this node again.
				XmlAttribute Attr = xmlDoc.CreateAttribute("Name");
				Attr.Value = objMain.CurrentPreference;
				elemPreference.Attributes.Append(Attr);
				Attr = xmlDoc.CreateAttribute("Status");
				// The new node is always written "On". The loop at the end marks the kept older
				// nodes "Off".
				Attr.Value = "On";
				elemPreference.Attributes.Append(Attr);

				//Create General node
				XmlElement elemGeneral = xmlDoc.CreateElement("","General","");
				elemPreference.AppendChild(elemGeneral);
				
				// The name "IngnoreCase" is matched literally by LoadPreferenceSettings; renaming
				// it here alone loses the setting.
				XmlElement elemItem = xmlDoc.CreateElement("","IngnoreCase","");
				// Convert.ToString on a bool gives "True" or "False", which Convert.ToBoolean
				// reads back in LoadPreferenceSettings.
				elemItem.InnerText = System.Convert.ToString(objMain.IgnoreCase);
				elemGeneral.AppendChild(elemItem);

				// Skip keeps the text to skip as element content and the tick as a Status
				// attribute, and the loader reads both.
				elemItem = xmlDoc.CreateElement("","Skip","");
				elemItem.InnerText = objMain.TextToSkip;
				Attr = xmlDoc.CreateAttribute("Status");
				Attr.Value = objMain.Skip.ToString();
				elemItem.Attributes.Append(Attr);
				elemGeneral.AppendChild(elemItem);

				// Counts are written as plain integers with -1 for off, so 3 becomes "3".
				// IngnoreDash, IngnoreUnderScore, IngnoreDot and IngnoreEqaulSign are matched by
				// exact name in the loader's switch.
				elemItem = xmlDoc.CreateElement("","IngnoreDash","");
				elemItem.InnerText = System.Convert.ToString(objMain.IgnoreNoOfDashes);
				elemGeneral.AppendChild(elemItem);

				elemItem = xmlDoc.CreateElement("","IgnoreEmDash","");
				elemItem.InnerText = System.Convert.ToString(objMain.IgnoreEmDash);
				elemGeneral.AppendChild(elemItem);
		
				elemItem = xmlDoc.CreateElement("","IngnoreUnderScore","");
				elemItem.InnerText = System.Convert.ToString(objMain.IgnoreNoOfUnderScore);
				elemGeneral.AppendChild(elemItem);

				elemItem = xmlDoc.CreateElement("","IngnoreDot","");
				elemItem.InnerText = System.Convert.ToString(objMain.IgnoreNoOfDotLeader);
				elemGeneral.AppendChild(elemItem);

				elemItem = xmlDoc.CreateElement("","IngnoreEqaulSign","");
				elemItem.InnerText = System.Convert.ToString(objMain.IgnoreNoOfEquals);
				elemGeneral.AppendChild(elemItem);

				elemItem = xmlDoc.CreateElement("","IngnorePageNumberHeader","");
				elemItem.InnerText  = System.Convert.ToString(objMain.IgnorePageNumberHeader);
				elemGeneral.AppendChild(elemItem);

				elemItem = xmlDoc.CreateElement("","IngnorePageNumberFooter","");
				elemItem.InnerText  = System.Convert.ToString(objMain.IgnorePageNumberFooter);
				elemGeneral.AppendChild(elemItem);

				// CompareWordWith is nested inside General, so the loader selects it with its own
				// path ending in General/CompareWordWith.
				XmlElement elemCompareWordWith = xmlDoc.CreateElement("","CompareWordWith","");
				elemGeneral.AppendChild(elemCompareWordWith);

				elemItem = xmlDoc.CreateElement("","MSWord","");
				elemItem.InnerText = System.Convert.ToString(objMain.CompareWithWord);
				elemCompareWordWith.AppendChild(elemItem);

				elemItem = xmlDoc.CreateElement("","HTMLFile","");
				elemItem.InnerText = System.Convert.ToString(objMain.CompareWithHTML);
				elemCompareWordWith.AppendChild(elemItem);

				elemItem = xmlDoc.CreateElement("","ASCII","");
				elemItem.InnerText = System.Convert.ToString(objMain.CompareWithASCII);
				elemCompareWordWith.AppendChild(elemItem);

				//Create Tags node
				XmlElement elemSection = xmlDoc.CreateElement("","Tags","");
				elemPreference.AppendChild(elemSection);
				// Tags are written in objMain.HTMLTags order, which SetHtmlTags took from the list
				// box's display order.
				ArrayList arrTag = objMain.HTMLTags;
				foreach (object item in arrTag)
				{
					elemItem = xmlDoc.CreateElement("","Tag","");
					elemItem.InnerText = item.ToString();
					elemSection.AppendChild(elemItem);
				}

				//Create Bullet node
				elemSection = xmlDoc.CreateElement("","Bullets","");
				// Status carries the Ignore Bullets tick as "True" or "False". The loader reads it
				// with GetAttribute and unticks the box if the value is missing.
				Attr = xmlDoc.CreateAttribute("Status");
				Attr.Value = objMain.IgnoreBullet.ToString();
				elemSection.Attributes.Append(Attr);
				{
					// All three bullet lists are written whatever the processed file is, so the
					// list not shown keeps its previous contents.
					XmlElement elemList = xmlDoc.CreateElement("","WORDBullets","");
					arrTag = objMain.WordBullet;
					foreach (object item in arrTag)
					{
						// Every bullet entry is written as a Symbols element. The loader reads
						// only InnerText and never checks the element name.
						elemItem = xmlDoc.CreateElement("","Symbols","");
						elemItem.InnerText = item.ToString();
						elemList.AppendChild(elemItem);
					}
					elemSection.AppendChild(elemList);
				}
				{
					XmlElement elemList = xmlDoc.CreateElement("","HTMLBullets","");
					arrTag = objMain.HTMLBullet;
					foreach (object item in arrTag)
					{
						elemItem = xmlDoc.CreateElement("","Symbols","");
						elemItem.InnerText = item.ToString();
						elemList.AppendChild(elemItem);
					}
					elemSection.AppendChild(elemList);
				}
				{
					XmlElement elemList = xmlDoc.CreateElement("","ASCIIBullets","");
					arrTag = objMain.ASCIIBullet;
					foreach (object item in arrTag)
					{
						elemItem = xmlDoc.CreateElement("","Symbols","");
						elemItem.InnerText = item.ToString();
						elemList.AppendChild(elemItem);
					}
					elemSection.AppendChild(elemList);
				}
				elemPreference.AppendChild(elemSection);

				//Create Symbols
				elemSection = xmlDoc.CreateElement("","Symbols","");
				Attr = xmlDoc.CreateAttribute("Status");
				Attr.Value = objMain.IgnoreSymbols.ToString();
				elemSection.Attributes.Append(Attr);
				{
					string[,] arySymbol = objMain.WordSymbol;
					// Each symbol pair is written as two attributes on an empty Symbol element.
					// XmlDocument escapes any markup characters in the values when it saves.
					for (int j = 0; j < arySymbol.Length/2; j++)
					{
						XmlElement elemSym = xmlDoc.CreateElement("","Symbol","");
						Attr = xmlDoc.CreateAttribute("SymbolToBeReplaced");
						Attr.Value = arySymbol[j,0];
						elemSym.Attributes.Append(Attr);
						Attr = xmlDoc.CreateAttribute("SymbolEquivalent");
						Attr.Value = arySymbol[j,1];
						elemSym.Attributes.Append(Attr);

						elemSection.AppendChild(elemSym);
					}
					elemPreference.AppendChild(elemSection);
				}

				//Create HighlightingCOlor node
				{
					// Each colour entry stores the ARGB integer as text, plus the Word colour
					// index and six-digit hex string that SetColor computed for the same position.
					XmlElement elemList = xmlDoc.CreateElement("","HighlightingColor","");
					elemPreference.AppendChild(elemList);
					elemItem = xmlDoc.CreateElement("","MissInSource","");
					elemItem.InnerText = objMain.aArgbColor[2].ToString();
					Attr = xmlDoc.CreateAttribute("ColorIndex");
					Attr.Value = objMain.aColorIndex[2].ToString();
					elemItem.Attributes.Append(Attr);
					Attr = xmlDoc.CreateAttribute("Hex");
					Attr.Value = objMain.aHex[2].ToString();
					elemItem.Attributes.Append(Attr);
					elemList.AppendChild(elemItem);
					elemItem = xmlDoc.CreateElement("","MissInProcess","");
					elemItem.InnerText = objMain.aArgbColor[1].ToString();
					Attr = xmlDoc.CreateAttribute("ColorIndex");
					Attr.Value = objMain.aColorIndex[1].ToString();
					elemItem.Attributes.Append(Attr);
					Attr = xmlDoc.CreateAttribute("Hex");
					Attr.Value = objMain.aHex[1].ToString();
					elemItem.Attributes.Append(Attr);
					elemList.AppendChild(elemItem);
					elemItem = xmlDoc.CreateElement("","DataMisMatch","");
					elemItem.InnerText = objMain.aArgbColor[0].ToString();
				
					Attr = xmlDoc.CreateAttribute("ColorIndex");
					Attr.Value = objMain.aColorIndex[0].ToString();
					elemItem.Attributes.Append(Attr);
					Attr = xmlDoc.CreateAttribute("Hex");
					Attr.Value = objMain.aHex[0].ToString();
					elemItem.Attributes.Append(Attr);
					elemList.AppendChild(elemItem);

					// Mail settings are written into the same Preference node, so each named
					// preference carries its own server, account and signature.
					XmlElement elemMail = xmlDoc.CreateElement("","Mail","");
					elemPreference.AppendChild(elemMail);
					elemItem = xmlDoc.CreateElement("","MailServer","");
					elemItem.InnerText = objMain.MailServer;
					elemMail.AppendChild(elemItem);
					elemItem = xmlDoc.CreateElement("","AccountName","");
					elemItem.InnerText = objMain.AccountName;
					elemMail.AppendChild(elemItem);
					elemItem = xmlDoc.CreateElement("","MailPassword","");
					// The password is passed through General.ProtectPassword before it is written.
					// LoadPreferenceSettings passes the stored text through
					// General.UnprotectPassword.
					elemItem.InnerText = General.ProtectPassword(objMain.MailPwd);
					elemMail.AppendChild(elemItem);
					elemItem = xmlDoc.CreateElement("","From","");
					elemItem.InnerText = objMain.From;
					elemMail.AppendChild(elemItem);
					elemItem = xmlDoc.CreateElement("","Bcc","");
					elemItem.InnerText = System.Convert.ToString(objMain.Bcc);
					elemMail.AppendChild(elemItem);
					elemItem = xmlDoc.CreateElement("","Signature","");
					elemItem.InnerText = objMain.Signature;
					elemMail.AppendChild(elemItem);

					// Select all the options
					XmlNodeList nodeOption = xmlDoc.DocumentElement.SelectNodes("//CompareOption");

					// Walks the children backwards because RemoveChild shifts later indexes.
					// Preferences still listed in objMain.Preferences are kept and switched "Off".
					// The node with the current name, and nodes whose names are no longer listed,
					// are removed. The new node is then appended with Status "On". A child lacking
					// a Name or Status attribute throws inside the inner try and is left
					// untouched.
					int iCount = nodeOption.Item(0).ChildNodes.Count;
					for (int j=iCount-1;j>=0;j--)
					{
						try
						{
							// For example, with Preferences [Default, Work] and Work as current, a
							// Default node is set Off, the old Work node is removed, and a node
							// named Old is removed because it is no longer listed.
							if (nodeOption.Item(0).ChildNodes[j].Attributes["Name"].InnerText != objMain.CurrentPreference 
								&& objMain.Preferences.Contains(nodeOption.Item(0).ChildNodes[j].Attributes["Name"].InnerText))
							{
								//All other previous preferences are set off.
								nodeOption.Item(0).ChildNodes[j].Attributes["Status"].Value = "Off";
							}
							else
							{
								nodeOption.Item(0).RemoveChild(nodeOption.Item(0).ChildNodes[j]);
							}
						}
						catch
						{
						}
					}
					//Append the current preference.
					nodeOption.Item(0).AppendChild(elemPreference);

					//Write the XMl file
					xmlDoc.Save(strFilePath + "Option.xml");
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sets the Mail data, filled in the property of the Object.
		/// </summary>
		private void SetMail()
		{
			try
			{
				// Mail fields are stored trimmed, including the signature and the password.
				objMain.From = txtMailFrom.Text.Trim();
				objMain.AccountName = txtAcctName.Text.Trim();
				objMain.MailServer = txtOutgoingMail.Text.Trim();
				objMain.MailPwd = txtPwd.Text.Trim();
				objMain.Bcc = chkInsertBCC.Checked;
				objMain.Signature = rtbSignature.Text.Trim();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Sets the value for HTMLTags
		/// </summary>
		private void SetHtmlTags()
		{
			// The list box may be sorted ascending, sorted descending or left in insertion order,
			// and the saved order is whatever the user sees.
			try
			{
				ArrayList aryHTMLTags = new ArrayList();
				foreach (object item in this.lstHtmlTags.Items)
				{
					aryHTMLTags.Add(item);
				}
				objMain.HTMLTags = aryHTMLTags;
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Sets the General values in the properties of the main form when 
		/// user clicked on"OK" button from Options dialog box.
		/// </summary>
		private void SetGeneral()
		{
			try
			{
				objMain.IgnoreCase = chkIgnoreCase.Checked;
				objMain.Skip = chkSkipText.Checked;
				// TextToSkip is stored untrimmed, unlike the mail fields, and any '|' separators
				// stay in the string as typed.
				objMain.TextToSkip = txtSkip.Text;

				objMain.CompareWithWord = chkMSWord.Checked;
				objMain.CompareWithHTML = chkHTML.Checked;
				objMain.CompareWithASCII = chkASCII.Checked;

				// Both radios false means neither header nor footer page numbers are ignored.
				// chkIgnorePageNo itself is not stored.
				objMain.IgnorePageNumberHeader = rdbHeader.Checked;
				objMain.IgnorePageNumberFooter = rdbFooter.Checked;

				// An empty box is stored as -1 (option off). The TextChanged handlers only let an
				// empty string or a non-negative integer remain, so Convert.ToInt32 sees only
				// those. The stored value follows the text alone; a ticked box with empty text
				// still stores -1.
				objMain.IgnoreNoOfDashes = (this.txtIgnoreDash.Text.Trim().Length > 0)
					? Convert.ToInt32(this.txtIgnoreDash.Text)
					: -1;
				objMain.IgnoreEmDash = chkIgnoreEmDash.Checked;

				objMain.IgnoreNoOfUnderScore = (this.txtIgnoreUnderScore.Text.Trim().Length >0)
					? Convert.ToInt32(this.txtIgnoreUnderScore.Text)
					: -1;

				objMain.IgnoreNoOfDotLeader = (this.txtIgnoreDot.Text.Trim().Length > 0)
					? Convert.ToInt32(this.txtIgnoreDot.Text)
					: -1;

				objMain.IgnoreNoOfEquals = (this.txtEqual.Text.Trim().Length > 0)
					? Convert.ToInt32(this.txtEqual.Text)
					: -1;

			}
			catch
			{
			}
		}

		private void SetColor()
		{
			try
			{
				// Same index order as LoadHighlightingColor; aColorIndex and aHex are filled at
				// matching positions.
				objMain.aArgbColor[2] = btnSourceColor.CenterColor.ToArgb();
				objMain.aArgbColor[1] = btnProcessColor.CenterColor.ToArgb();
				objMain.aArgbColor[0] = btnMisMatch.CenterColor.ToArgb();

				// A palette colour missing from SetColorIndex's table updates aArgbColor and aHex
				// but leaves aColorIndex at that position as it was.
				SetColorIndex(btnSourceColor.CenterColor.ToArgb(),2);
				SetColorIndex(btnProcessColor.CenterColor.ToArgb(),1);
				SetColorIndex(btnMisMatch.CenterColor.ToArgb(),0);

				// Six upper-case hex digits in R, G, B order, e.g. R=255, G=128, B=0 gives
				// "FF8000".
				objMain.aHex[2] = WriteHexString(btnSourceColor.CenterColor.R,
					btnSourceColor.CenterColor.G,
					btnSourceColor.CenterColor.B);
				objMain.aHex[1] = WriteHexString(btnProcessColor.CenterColor.R,
					btnProcessColor.CenterColor.G,
					btnProcessColor.CenterColor.B);
				objMain.aHex[0] = WriteHexString(btnMisMatch.CenterColor.R,
					btnMisMatch.CenterColor.G,
					btnMisMatch.CenterColor.B);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Takes the 3 bytes and returns a string.
		/// </summary>
		/// <param name="aobjColR">Red color byte</param>
		/// <param name="aobjColG">Green color byte</param>
		/// <param name="aobjColB">Blue color byte</param>
		/// <returns>a string which is returned</returns>
		private string WriteHexString( byte aobjColR, byte aobjColG, byte aobjColB )
		{
			// Each channel goes through ToHexString as a one-byte array, which always gives two
			// digits. For example, G=8 gives "08", so the joined result is six characters.
			try
			{
				string strHexString;
				byte[] objByteArray;
				string strHexRedCode;
				byte[] objByteArray2;
				string strHexGreenCode;
				byte[] objByteArray3;
				string strHexBlueCode;

				objByteArray = new byte[1]{ aobjColR};
				strHexRedCode = ToHexString( objByteArray );

				strHexString = strHexRedCode;
				objByteArray2 = new byte[1]{aobjColG};
				strHexGreenCode = ToHexString( objByteArray2 );

				strHexString = strHexString + strHexGreenCode;

				objByteArray3 = new byte[1]{aobjColB};
				strHexBlueCode = ToHexString( objByteArray3 );
		
				strHexString = strHexString + strHexBlueCode;
				return strHexString;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Lookup table indexed by a nibble value from 0 to 15. Upper-case letters give results in
		/// the "B4C042" style.
		/// </summary>
		private static char[] hexDigits = {'0','1', '2', '3', '4', '5', '6', '7', '8', '9',  'A', 'B', 'C', 'D', 'E', 'F'};
 
		/// <summary>
		/// Returns a string representation of the bytes provided in upper case Hex format.
		/// </summary>
		/// <param name="bytes">a type byte[] paramaters.</param>
		/// <returns>a string representation of the bytes in Hex format</returns>
		static String ToHexString( byte[] bytes ) // 0xb4c042 -> "B4C042"
		{
			try
			{
				// Two characters per byte, so a three-byte array gives six characters and an empty
				// array gives an empty string.
				char[] chars = new char[bytes.Length * 2];
				for( int i = 0; i < bytes.Length; i++ )
				{
					int b = bytes[i];
					// The high nibble selects the first digit and the low nibble the second, e.g.
					// 0xB4 gives 'B' then '4'.
					chars[i * 2] = hexDigits[b >> 4];
					chars[i * 2 + 1] = hexDigits[b & 0xF];
				}
				return new String( chars );
			}
			catch
			{
				return null;
			}
		}
		
		/// <summary>
		/// Sets the color index for the given color at the given position.
		/// </summary>
		private void SetColorIndex(long iColor,int iIndex)
		{
			// An ARGB value not in this table leaves aColorIndex[iIndex] unchanged from before.
			try
			{
				// The case labels are ARGB integers as returned by Color.ToArgb. An int argument
				// widens to long without change, so the negative values still match. For example,
				// -16711681, the colour Reset All uses, maps to wdTurquoise.
				switch(iColor)
				{
					case -16711936:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdBrightGreen;
						break;
					case -16711681:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdTurquoise;
						break;
					case -65281:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdPink;
						break;
					case -16776961:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdBlue;
						break;
					case -65536:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdRed;
						break;
					case -16777088:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdDarkBlue;
						break;
					case -16744320:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdTeal;
						break;
					case -16744448:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdGreen;
						break;
					case -16777216:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdBlack;
						break;
					case -8355840:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdDarkYellow;
						break;
					case -8355712:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdGray50;
						break;
					case -8388480:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdViolet;
						break;
					case -8388608:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdDarkRed;
						break;
					case -4144960:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdGray25;
						break;
					case -256:
						objMain.aColorIndex[iIndex] = (int)Word.WdColorIndex.wdYellow;
						break;	
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Cancel copies nothing to objMain, but preference saves and deletes made in this dialog
		/// have already been written.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmdDefaultColor_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only the buttons change here. objMain keeps its colours until OK or New Pref.
				// runs SetColor.
				btnSourceColor.CenterColor = Color.FromArgb(-16711681);
				btnProcessColor.CenterColor = Color.FromArgb(-16711681);
				btnMisMatch.CenterColor  = Color.FromArgb(-16711681);
				//To update the color change.
				this.tabOptions.SelectedTab = tabPage3;
				this.tabOptions.SelectedTab = tabPage6;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Tag rules: no duplicate of an existing entry, no spaces, not "&lt;&gt;" or "&lt;/&gt;".
		/// It must start with '&lt;' and end with '&gt;', with no further '&lt;' or '&gt;' inside.
		/// A '/' is allowed only directly after '&lt;'.
		/// </summary>
		private void cmdSaveTag_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The duplicate check compares trimmed input with each entry case-sensitively, so
				// "<b>" is accepted alongside "<B>".
				foreach (object item in this.lstHtmlTags.Items)
				{
					if(item.ToString() == this.txtHtmlTag.Text.Trim())
					{
						MessageBox.Show("HTML Tag Already Exists!", "Error",
							MessageBoxButtons.OK,MessageBoxIcon.Error);
						txtHtmlTag.Text = "";
						return;
					}
				}
				{
					// Blank input only shows a message; the text box is not cleared or focused.
					if(this.txtHtmlTag.Text.Trim().Length > 0)
					{
						if (this.txtHtmlTag.Text.Trim().IndexOf(" ") >= 0)
						{
							MessageBox.Show("Invalid HTML Tag!", "Error",
								MessageBoxButtons.OK,MessageBoxIcon.Error);
							txtHtmlTag.Text = "";
							txtHtmlTag.Focus();
							return;
						}

						if (this.txtHtmlTag.Text.Trim() == "<>" || this.txtHtmlTag.Text.Trim() == "</>")
						{
							MessageBox.Show("Invalid HTML Tag!", "Error",
								MessageBoxButtons.OK,MessageBoxIcon.Error);
							txtHtmlTag.Text = "";
							txtHtmlTag.Focus();
							return;
						}

						// Worked cases: "<B>" passes, "B>" fails the first test, and "<B" fails
						// the second.
						if (this.txtHtmlTag.Text.Trim().Substring(0,1) != "<" || this.txtHtmlTag.Text.Trim().Substring(this.txtHtmlTag.Text.Trim().Length -1,1) != ">")
						{
							MessageBox.Show("Invalid HTML Tag!", "Error",
								MessageBoxButtons.OK,MessageBoxIcon.Error);
							txtHtmlTag.Text = "";
							txtHtmlTag.Focus();
							return;
						}
						
						// By this point the checks above guarantee a length of at least 3, so
						// Substring(2) and Substring(1,1) cannot run past the end.
						string sHtmlTag = this.txtHtmlTag.Text.Trim();

						// For example, "</B>" passes because Substring(2) is "B>". "<B/>" fails
						// because Substring(2) is "/>", and "<<B>" fails the first test because
						// Substring(1) still holds a '<'.
						if (sHtmlTag.Substring(1).IndexOf("<")>=0 || 
							sHtmlTag.Substring(0,sHtmlTag.Length -1).IndexOf(">")>=0 || 
							sHtmlTag.Substring(2).IndexOf("/")>=0 )
						{
							MessageBox.Show("Invalid HTML Tag!", "Error",
								MessageBoxButtons.OK,MessageBoxIcon.Error);
							txtHtmlTag.Text = "";
							txtHtmlTag.Focus();
							return;
						}
						
						// With Include End Tag ticked, "<B>" adds both "<B>" and "</B>". A tag
						// already starting with "</" is added alone.
						if(chkIncludeEndTag.Checked)
						{
							if(this.txtHtmlTag.Text.Trim().Substring(1,1) != "/")
							{ 
								lstHtmlTags.Items.Add(this.txtHtmlTag.Text.Trim());
								lstHtmlTags.Items.Add(this.txtHtmlTag.Text.Trim().Insert(1,"/"));
							}
							else
								lstHtmlTags.Items.Add(this.txtHtmlTag.Text.Trim());

						}
						else
						{
							lstHtmlTags.Items.Add(this.txtHtmlTag.Text.Trim());
						}
						// Clearing the box raises txtHtmlTag_TextChanged, which turns the Add
						// button back on.
						this.txtHtmlTag.Text = "";		
					}
					else
					{
						MessageBox.Show("Please enter HTML Tag!", "Error",
							MessageBoxButtons.OK,MessageBoxIcon.Error);	
					}
				}
			}
			catch
			{
			}
		}

		private void cmdDeleteTag_Click(object sender, System.EventArgs e)
		{
			try
			{
				// SelectedIndex is -1 when nothing is selected, even in the MultiSimple mode this
				// list uses, so this branch needs at least one selected tag.
				if (lstHtmlTags.SelectedIndex >= 0)
				{
					// Selected items are copied first, because removing from Items while
					// enumerating SelectedItems would change the collection being walked.
					ArrayList selectedTag = new ArrayList();
					foreach (object item in lstHtmlTags.SelectedItems)
					{
						selectedTag.Add(item);
					}
					foreach (object item in selectedTag)
					{
						lstHtmlTags.Items.Remove(item);
					}
					this.txtHtmlTag.Text = "";
				}
				else
				{
					MessageBox.Show("Please select a HTML Tag!", "Error",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			catch
			{
			}
		}

		#endregion

		#region "Text Change Events"

		/// <summary>
		/// Keeps Add disabled while the typed text exactly matches an existing entry, and shows
		/// that match as the list selection.
		/// </summary>
		private void txtHtmlTag_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				cmdSaveTag.Enabled = true;

				//Unselect list box previous selected item by searching for the string
				int iIndex = this.lstHtmlTags.FindString(this.txtHtmlTag.Text);
    
				// FindString matches a prefix without regard to case. Selecting and then
				// deselecting the found index clears any selection left on that entry.
				if (iIndex >= 0) 
				{
					lstHtmlTags.SetSelected(iIndex, true);
					lstHtmlTags.SetSelected(iIndex, false); 
				}

				//Select list box item if string is matched
				iIndex = lstHtmlTags.FindStringExact(this.txtHtmlTag.Text);
    
				//Selected item with a match
				if (iIndex >= 0) 
				{
					//Check to make sure entire string is matched; not part of string
					if (this.txtHtmlTag.Text.Trim() == this.lstHtmlTags.Items[iIndex].ToString()) 
					{
						//select found index
						lstHtmlTags.SetSelected(iIndex,true);
						// Turning Add off here keeps an exact duplicate from being added by a
						// click, and cmdSaveTag_Click repeats the same check.
						this.cmdSaveTag.Enabled = false;
					}
				}
				else
				{
					if (lstHtmlTags.SelectedIndex >= 0)
					{
						this.lstHtmlTags.SetSelected(this.lstHtmlTags.SelectedIndex,false);
					}
				}
				

			}
			catch
			{
			}
		}

		/// <summary>
		/// Keeps the dash count and its tick in step: a non-negative integer ticks the box, and
		/// anything else clears the text and the tick.
		/// </summary>
		private void txtIgnoreDash_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(this.txtIgnoreDash.Text.Trim().Length > 0)
				{
					try
					{
						// Negative or unparsable input clears the box and unticks the option.
						// Clearing the text re-enters this handler with an empty string, which
						// takes the else branch.
						int intValue = int.Parse(this.txtIgnoreDash.Text.Trim());

						if(intValue < 0)
						{
							this.txtIgnoreDash.Text = "";
							chkIgnoreDashes.Checked = false;
							MessageBox.Show("Please enter a Positive Number!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
						else
						{
							// "0" is accepted and ticks the box, so zero is a real count, distinct
							// from off, which SetGeneral stores as -1.
							chkIgnoreDashes.Checked = true;
						}
					}
					catch
					{
						this.txtIgnoreDash.Text = "";
						chkIgnoreDashes.Checked = false;
						MessageBox.Show("Please enter a Valid Number!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);

					}
				}
				else
				{
					chkIgnoreDashes.Checked = false;

				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Follows the same rules as txtIgnoreDash_TextChanged, for the underscore count and its
		/// check box.
		/// </summary>
		private void txtIgnoreUnderScore_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(this.txtIgnoreUnderScore.Text.Trim().Length > 0)
				{
					try
					{
						int intValue = int.Parse(this.txtIgnoreUnderScore.Text.Trim());

						if(intValue < 0)
						{
							this.txtIgnoreUnderScore.Text = "";
							chkIgnoreUderScore.Checked = false;
							MessageBox.Show("Please enter a Positive Number!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
						else
						{
							chkIgnoreUderScore.Checked = true;
						}
					}
					catch
					{
						this.txtIgnoreUnderScore.Text = "";
						chkIgnoreUderScore.Checked = false;
						MessageBox.Show("Please enter a Valid Number!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);

					}
				}
				else
				{
					chkIgnoreUderScore.Checked = false;

				}
			}
			catch
			{
			}
		}

		private void chkIgnoreDashes_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Unticking clears the count, so SetGeneral stores -1. Ticking does not fill in a
				// count.
				if(!chkIgnoreDashes.Checked)
				{
					this.txtIgnoreDash.Text = "";
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The same pairing as chkIgnoreDashes_CheckedChanged: unticking clears the underscore
		/// count so that SetGeneral stores -1.
		/// </summary>
		private void chkIgnoreUderScore_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!chkIgnoreUderScore.Checked)
			{
				this.txtIgnoreUnderScore.Text = "";
			}

		}

		/// <summary>
		/// Follows the same rules for the dot-leader count. Clearing the text after bad input
		/// re-enters this handler with an empty string, which unticks the box.
		/// </summary>
		private void txtIgnoreDot_TextChanged(object sender, System.EventArgs e)
		{
			if(this.txtIgnoreDot.Text.Trim().Length > 0)
			{
				try
				{
					int intValue = int.Parse(this.txtIgnoreDot.Text.Trim());

					if(intValue < 0)
					{
						this.txtIgnoreDot.Text = "";
						chkIgnoreDot.Checked = false;
						MessageBox.Show("Please enter a Positive Number!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
					else
					{
						chkIgnoreDot.Checked = true;
					}
				}
				catch
				{
					this.txtIgnoreDot.Text = "";
					chkIgnoreDot.Checked = false;
					MessageBox.Show("Please enter a Valid Number!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			else
			{
				chkIgnoreDot.Checked = false;

			}
		}

		private void chkIgnoreDot_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!chkIgnoreDot.Checked)
			{
				this.txtIgnoreDot.Text = "";
			}

		}

		#endregion

		#region "List Box Events"

		private void lstHtmlTags_DoubleClick(object sender, System.EventArgs e)
		{
		}

		private void lstHtmlTags_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region "Buttons Click Events"

		/// <summary>
		/// Puts the controls back to built-in defaults but writes nothing. objMain and Option.xml
		/// change only through OK or New Pref.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			try
			{
				// SelectionChangeCommitted is raised only by user action, so choosing "Default" in
				// code does not reload the stored Default preference.
				cboPreference.SelectedItem = "Default";
				btnDeletePreference.Enabled = false;

				chkIgnoreCase.Checked = false;
				chkSkipText.Checked = false;
				this.txtSkip.Text = "";
				rdbHeader.Checked = false;
				rdbFooter.Checked = false;
				chkIgnorePageNo.Checked = false;
				// Setting "2" raises txtIgnoreDash_TextChanged, which ticks chkIgnoreDashes, so
				// the explicit tick further down then changes nothing.
				this.txtIgnoreDash.Text = "2";
				// If the box was ticked, unticking it clears the underscore text through its
				// CheckedChanged handler.
				chkIgnoreUderScore.Checked = false;
				this.txtIgnoreDot.Text = "2";
				this.txtEqual.Text ="2";
				chkASCII.Checked = true;
				chkHTML.Checked = true;
				chkMSWord.Checked = true;
				chkIgnoreDashes.Checked = true;
				chkEqual.Checked = true;
				chkIgnoreEmDash.Checked = false;
				chkIgnoreBullet.Checked = false;
				// These two calls replace the tag and symbol lists with exactly the defaults that
				// CheckForReset expects.
				this.btnSetTagsDefault_Click(sender,e);
				this.btnSymbolDefault_Click(sender,e);
				// If the box was ticked, unticking it runs ActivateSymbol. The labels are disabled
				// explicitly for the case where it was already unticked.
				chkIgnoreSymbol.Checked = false;
				lblSymbolDelete.Enabled = false;
				lblSymbolNote.Enabled = false;
				btnSourceColor.CenterColor = Color.FromArgb(-16711681);
				btnProcessColor.CenterColor = Color.FromArgb(-16711681);
				btnMisMatch.CenterColor  = Color.FromArgb(-16711681);
				//To update the color change.
				if (this.tabOptions.SelectedTab == this.tabPage6)
				{
					this.tabOptions.SelectedTab = tabPage3;
					this.tabOptions.SelectedTab = tabPage6;
				}
			}	
			catch
			{
			}
		}

		/// <summary>
		/// Unticking also clears both radios, so SetGeneral stores false for both header and
		/// footer.
		/// </summary>
		private void chkIgnorePageNo_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkIgnorePageNo.Checked)
			{
				groupBox5.Enabled = true;
			}
			else
			{
				groupBox5.Enabled = false;
				rdbHeader.Checked = false;
				rdbFooter.Checked = false;
			}
		}

		#endregion

		#region "Menu Item Events"

		/// <summary>
		/// Turning Sorted on re-sorts the existing items in ascending order, for example after a
		/// descending sort.
		/// </summary>
		private void mnuSortAsc_Click(object sender, System.EventArgs e)
		{
			this.lstHtmlTags.Sorted = true;
		}

		private void mnuSortDesc_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Sorting turns on only to obtain ascending order. Sorted must be off before
				// re-adding, or the reversed items would be sorted back to ascending.
				lstHtmlTags.Sorted = true;
					
				ArrayList aryItem = new ArrayList();
				foreach (object item in lstHtmlTags.Items)
				{
					aryItem.Add(item);
				}

				lstHtmlTags.Sorted = false;
				lstHtmlTags.Items.Clear();
				// Items are re-added from last to first, so <A>,<B>,<C> becomes <C>,<B>,<A>.
				for (int i=aryItem.Count -1;i>= 0;i--)
				{
					this.lstHtmlTags.Items.Add(aryItem[i]);
				}
			}
			catch
			{
			}
		}

		private void mnuNormal_Click(object sender, System.EventArgs e)
		{
			// Turning sorting off keeps the current order; new tags are then appended at the end.
			lstHtmlTags.Sorted = false;
		}

		#endregion

		#region "General Tab Control"

		/// <summary>
		/// txtSkip keeps its text while disabled, so unticking and ticking again restores it, and
		/// SetGeneral saves that text either way.
		/// </summary>
		private void chkSkipText_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkSkipText.Checked)
			{
				txtSkip.Enabled = true;
			}
			else
			{
				txtSkip.Enabled = false;
			}
		}

		/// <summary>
		/// The same pairing as the dash check box: unticking clears the equal-sign count so that
		/// SetGeneral stores -1.
		/// </summary>
		private void chkEqual_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!chkEqual.Checked)
			{
				this.txtEqual.Text = "";
			}
		}

		/// <summary>
		/// Follows the same rules as txtIgnoreDash_TextChanged, for the equal-sign count and
		/// chkEqual.
		/// </summary>
		private void txtEqual_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(this.txtEqual.Text.Trim().Length > 0)
				{
					try
					{
						int intValue = int.Parse(this.txtEqual.Text.Trim());

						if(intValue < 0)
						{
							this.txtEqual.Text = "";
							chkEqual.Checked = false;
							MessageBox.Show("Please enter a Positive Number!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
						else
						{
							chkEqual.Checked = true;
						}
					}
					catch
					{
						this.txtEqual.Text = "";
						chkEqual.Checked = false;
						MessageBox.Show("Please enter a Valid Number!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);

					}
				}
				else
				{
					chkEqual.Checked = false;

				}
			}
			catch
			{
			}
		}

		#endregion

		#region "Bullets Tab Control"
		private void btnInsertWordBullet_Click(object sender, System.EventArgs e)
		{
			if (this.txtWordBullet.Text.Trim() == "")
			{
				return;
			}
			// Blank entries are ignored and a repeated bullet is rejected with a message.
			if (!this.lstWordBullet.Items.Contains(this.txtWordBullet.Text.Trim()))
			{
				this.lstWordBullet.Items.Add(this.txtWordBullet.Text.Trim());
			}
			else
			{
				MessageBox.Show("This Bullet is already added!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			// The text box is cleared whether or not the bullet was added.
			this.txtWordBullet.Text = "";
		}

		/// <summary>
		/// Both Contains and Add use the untrimmed text, so " *" and "*" are kept as two separate
		/// entries.
		/// </summary>
		private void btnInsertProccessedBullet_Click(object sender, System.EventArgs e)
		{
			if (this.txtProcessFileBullet.Text.Trim() == "")
			{
				return;
			}
			if (!this.lstProcessBullet.Items.Contains(this.txtProcessFileBullet.Text))
			{
				// The processed-file bullet is stored as typed, without Trim, unlike the Word
				// bullet list.
				this.lstProcessBullet.Items.Add(this.txtProcessFileBullet.Text);
			}
			else
			{
				MessageBox.Show("This Bullet is already added!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			this.txtProcessFileBullet.Text = "";
		}

		/// <summary>
		/// Double-click removes the selected bullet from the list only. objMain is updated when
		/// SetBullets runs on OK or New Pref.
		/// </summary>
		private void lstWordBullet_DoubleClick(object sender, System.EventArgs e)
		{
			this.lstWordBullet.Items.Remove(this.lstWordBullet.SelectedItem);
		}

		private void lstProcessBullet_DoubleClick(object sender, System.EventArgs e)
		{
			this.lstProcessBullet.Items.Remove(this.lstProcessBullet.SelectedItem);
		}

		/// <summary>
		/// Disabling the groups does not empty their lists, and SetBullets still saves them.
		/// </summary>
		private void chkIgnoreBullet_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkIgnoreBullet.Checked)
			{
				this.gbSourceFile.Enabled = true;
				this.gbProcessedFile.Enabled = true;
				this.lblBulletsNotes.Enabled = true;
			}
			else
			{
				this.gbSourceFile.Enabled = false;
				this.gbProcessedFile.Enabled = false;
				this.lblBulletsNotes.Enabled = false;
			}
		}

		private void btnPasteWordBullet_Click(object sender, System.EventArgs e)
		{
			this.txtWordBullet.Text = Clipboard.GetDataObject().GetData(DataFormats.Text).ToString();
		}

		/// <summary>
		/// Clipboard text replaces the box contents. If the clipboard holds no text, GetData
		/// returns null, ToString throws, and the catch leaves the box unchanged.
		/// </summary>
		private void btnPasteProcessedBullet_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.txtProcessFileBullet.Text = Clipboard.GetDataObject().GetData(DataFormats.Text).ToString();
			}
			catch
			{
			}
		}
		#endregion

		#region "Symbol Tab Control"
		private void chkIgnoreSymbol_CheckedChanged(object sender, System.EventArgs e)
		{
			ActivateSymbol(chkIgnoreSymbol.Checked);
		}
		/// <summary>
		/// Greys out the symbol list background when symbols are not ignored.
		/// </summary>
		private void ActivateSymbol(bool bStatus)
		{
			cboSymbol.Enabled = bStatus;
			txtEquivalent.Enabled = bStatus;
			lvSymbol.Enabled = bStatus;
			btnPasteSymbol.Enabled = bStatus;
			lblSymbolDelete.Enabled = bStatus;
			lblSymbolNote.Enabled = bStatus;
			// The list view is disabled along with its inputs, so double-click deletion works only
			// while Ignore Symbol is ticked.
			if (!bStatus)
				lvSymbol.BackColor = System.Drawing.SystemColors.Control;
			else
				lvSymbol.BackColor = System.Drawing.SystemColors.Window;
			btnSymbolDefault.Enabled = bStatus;
		}
		/// <summary>
		/// Checks run in order: source present, equivalent present, the two differ, and the source
		/// is not already listed. Each failure shows a message and stops.
		/// </summary>
		private void btnPasteSymbol_Click(object sender, System.EventArgs e)
		{
			if (this.cboSymbol.Text.Trim() == "")
			{
				MessageBox.Show("Please enter the Source Symbol.","Information",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			if (this.txtEquivalent.Text.Trim() == "")
			{
				MessageBox.Show("Please enter the Processed Symbol.","Information",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			// The values are compared after trimming, so "©" and " © " count as the same symbol.
			if (this.cboSymbol.Text.Trim() == this.txtEquivalent.Text.Trim())
			{
				MessageBox.Show("Source and Processed Symbols are same!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			//Search for already existing Symbol
			foreach (ListViewItem Item in this.lvSymbol.Items)
			{
				if (Item.Text == this.cboSymbol.Text.Trim())
				{
					MessageBox.Show("Symbol already exist!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
					this.cboSymbol.Text = "";
					this.txtEquivalent.Text = "";
					return;
				}
			}

			//Add symbol to the list
			string[] Str = new string[]{this.cboSymbol.Text, this.txtEquivalent.Text};
			ListViewItem Item1 = new ListViewItem(Str);
			this.lvSymbol.Items.Add(Item1);

			this.cboSymbol.Text = "";
			this.txtEquivalent.Text = "";

		}

		/// <summary>
		/// The three rows, and their order, must match what CheckForReset tests at indexes 0 to 2.
		/// </summary>
		private void btnSymbolDefault_Click(object sender, System.EventArgs e)
		{
			this.lvSymbol.Items.Clear();
			string[] strItem;
			ListViewItem Item1;
			strItem = new string[]{"©","(C)"};
			Item1 = new ListViewItem(strItem);
			this.lvSymbol.Items.Add(Item1);
			strItem = new string[]{"™","(TM)"};
			Item1 = new ListViewItem(strItem);
			this.lvSymbol.Items.Add(Item1);
			strItem = new string[]{"®","(R)"};
			Item1 = new ListViewItem(strItem);
			this.lvSymbol.Items.Add(Item1);
		}

		/// <summary>
		/// These eight tags are the set CheckForReset requires. With sorting on, they display in
		/// sorted order rather than in the order added here.
		/// </summary>
		private void btnSetTagsDefault_Click(object sender, System.EventArgs e)
		{
			this.lstHtmlTags.Items.Clear();
			this.lstHtmlTags.Items.Add("<TABLE>");
			this.lstHtmlTags.Items.Add("</TABLE>");
			this.lstHtmlTags.Items.Add("<S>");
			this.lstHtmlTags.Items.Add("<C>");
			this.lstHtmlTags.Items.Add("<PAGE>");
			this.lstHtmlTags.Items.Add("<R>");
			this.lstHtmlTags.Items.Add("<CAPTION>");
			this.lstHtmlTags.Items.Add("</R>");
		}

		/// <summary>
		/// FullRowSelect lets a double-click anywhere on a row pick that pair for deletion.
		/// </summary>
		private void lvSymbol_DoubleClick(object sender, System.EventArgs e)
		{
			this.lvSymbol.Items.Remove(this.lvSymbol.SelectedItems[0]);
		}

		#endregion 

		private void tabOptions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Matches tab pages by their Name property, so renaming a tab page silently drops its
			// focus target.
			switch (((Control)this.tabOptions.SelectedTab).Name.ToString())
			{
				case "tabPage4":
					this.txtHtmlTag.Focus();
					break;
				case "tabPage5":
					this.txtWordBullet.Focus();
					break;
				case "tabPage1":
					this.txtOutgoingMail.Focus();
					break;
				case "tpSymbols":
					this.cboSymbol.Focus();
					break;
			}
		}

		/// <summary>
		/// Reloads all tabs from the chosen preference; Delete Pref. is disabled for "Default".
		/// </summary>
		private void cboPreference_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// Reads from Option.xml rather than objMain, so unsaved edits on the tabs are
			// discarded when another name is chosen.
			LoadPreferenceSettings(this.cboPreference.SelectedItem.ToString());
			//To update the color change.
			if (this.tabOptions.SelectedTab == this.tabPage6)
			{
				this.tabOptions.SelectedTab = tabPage3;
				this.tabOptions.SelectedTab = tabPage6;
			}
			if (cboPreference.SelectedItem.ToString() == "Default")
			{
				btnDeletePreference.Enabled = false;
			}
			else
			{
				btnDeletePreference.Enabled = true;
			}
		}

		/// <summary>
		/// Names are compared case-sensitively against the combo. On success, the current settings
		/// are stored under the new name and written to Option.xml immediately, without closing the
		/// dialog.
		/// </summary>
		private void btnSavePreference_Click(object sender, System.EventArgs e)
		{
			// SetPreference here is a separate dialog type. this.SetPreference() below is this
			// class's own method of the same name.
			SetPreference objSet = new SetPreference();
			DialogResult iResult = objSet.ShowDialog();
			if (iResult == DialogResult.OK)
			{
				if (objSet.sPreferenceName != "")
				{
					foreach (object item in cboPreference.Items)
					{
						if (item.ToString() == objSet.sPreferenceName)
						{
							MessageBox.Show("Preference name already exist!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
							objSet.Dispose();
							return;
						}
					}
					cboPreference.Items.Add(objSet.sPreferenceName);
					// Selecting the new name before SetPreference makes it
					// objMain.CurrentPreference, so CreateXML writes the node under that name and
					// marks the others Off.
					cboPreference.SelectedItem = objSet.sPreferenceName;
					btnDeletePreference.Enabled = true;
					this.SetPreference();
					this.SetGeneral();
					this.SetHtmlTags();
					this.SetBullets();
					this.SetSymbols();
					this.SetColor();
					this.SetMail();
					CreateXML();
				}
				else
				{
					MessageBox.Show("Preference Name already exist!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			// The naming dialog is disposed here on the OK-but-empty and Cancel paths. The
			// duplicate path disposes it before returning.
			objSet.Dispose();
		}
		private void SetPreference()
		{
			// objMain.Preferences is replaced by a copy of the combo items, so later changes to
			// the combo do not alter it.
			objMain.CurrentPreference = cboPreference.SelectedItem.ToString();
			ArrayList arr = new ArrayList();
			foreach (object item in cboPreference.Items)
			{
				arr.Add(item);
			}
			objMain.Preferences = arr;
		}

		/// <summary>
		/// Removes the selection from the combo and from objMain.Preferences, then loads the first
		/// remaining entry. Because the list is sorted, that is the alphabetically first name, not
		/// necessarily "Default". Option.xml is rewritten at once, so Cancel does not undo a
		/// delete.
		/// </summary>
		private void btnDeletePreference_Click(object sender, System.EventArgs e)
		{
			string sSelPref =  cboPreference.SelectedItem.ToString();
			// The name is dropped from both the combo and objMain.Preferences before the reload,
			// so neither still lists it.
			cboPreference.Items.Remove(sSelPref);
			objMain.Preferences.Remove(sSelPref);
			if(cboPreference.Items.Count > 0)
			{
				cboPreference.SelectedIndex = 0;
				objMain.CurrentPreference =  cboPreference.SelectedItem.ToString();
				LoadPreferenceSettings(cboPreference.Items[0].ToString());
			}
			//To update the color change.
			if (this.tabOptions.SelectedTab == this.tabPage6)
			{
				this.tabOptions.SelectedTab = tabPage3;
				this.tabOptions.SelectedTab = tabPage6;
			}
			if (cboPreference.SelectedItem.ToString() == "Default")
			{
				btnDeletePreference.Enabled = false;
			}
			else
			{
				btnDeletePreference.Enabled = true;
			}
			string strFilePath = General.FolderPath(System.Environment.SpecialFolder.InternetCache);
			strFilePath = strFilePath.Substring(0, strFilePath.LastIndexOf(@"\"))+@"\Temp\";

			//Read the XML document
			XmlTextReader txtReader = new XmlTextReader(strFilePath + "Option.xml");
			txtReader.XmlResolver = null;
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(txtReader);
			txtReader.Close();
						
			// Select all the options
			XmlNodeList nodeOption = xmlDoc.DocumentElement.SelectNodes("//CompareOption");

			int iCount = nodeOption.Item(0).ChildNodes.Count;
			// Walks backwards so removals do not shift the indexes still to be visited. The
			// current preference is marked "On" and the rest "Off".
			for (int j=iCount-1;j>=0;j--)
			{
				try
				{
					if (nodeOption.Item(0).ChildNodes[j].Attributes["Name"].InnerText == sSelPref)
					{
						//The deleted preference is removed.
						nodeOption.Item(0).RemoveChild(nodeOption.Item(0).ChildNodes[j]);
					}
					if (nodeOption.Item(0).ChildNodes[j].Attributes["Name"].InnerText == objMain.CurrentPreference)
					{
						nodeOption.Item(0).ChildNodes[j].Attributes["Status"].Value = "On";
					}
					else
					{
						nodeOption.Item(0).ChildNodes[j].Attributes["Status"].Value = "Off";
					}

				}
				catch
				{
				}
			}
			// The file is saved even when no node carried the deleted name.
			xmlDoc.Save(strFilePath + "Option.xml");
		}

		/// <summary>
		/// Fills every tab from the named Preference node in Option.xml. Any exception falls to the
		/// catch, including a missing section (a null node), a file that will not load, or a value
		/// Convert rejects. That catch applies the Reset All defaults and empties the mail fields,
		/// overwriting whatever had been filled in before the failure.
		/// </summary>
		private void LoadPreferenceSettings(string Preference)
		{
			try
			{
				//Set the File location
				String strFilePath = General.FolderPath(System.Environment.SpecialFolder.InternetCache);
				strFilePath = strFilePath.Substring(0, strFilePath.LastIndexOf(@"\"))+@"\Temp\";
				// The name goes into the queries below as an XPath string literal. XPath has no
				// escape character, so concat() joins the parts around any apostrophe.
				string sNameLiteral = "concat('" + Preference.Replace("'", "',\"'\",'") + "','')";

				//Read the XML document
				XmlTextReader txtReader = new XmlTextReader(strFilePath + "Option.xml");
				txtReader.XmlResolver = null;
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(txtReader);
				txtReader.Close();

				// General PREFERENCE EXISTING OPTIONS :
				XmlNodeList nodeOption;
				// For a name such as A'B, sNameLiteral becomes concat('A',"'",'B',''), so the
				// query is //Preference[./@Name=concat(...)]/General and the apostrophe matches
				// literally.
				nodeOption = xmlDoc.DocumentElement.SelectNodes("//Preference[./@Name="+ sNameLiteral +"]/General");
				XmlNode childNode;
				childNode = nodeOption.Item(0);
				{
					foreach (XmlNode tmpChild in childNode.ChildNodes)
					{
						// Children are matched by element name, so their order in the file does
						// not matter and unrecognised elements are skipped.
						switch(tmpChild.Name)
						{
							case "IngnoreCase":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									chkIgnoreCase.Checked = false;
								}
								else
								{
									// Convert.ToBoolean accepts "True" or "False" in any letter
									// case. Other text throws and sends the load to the reset
									// catch.
									chkIgnoreCase.Checked = System.Convert.ToBoolean(tmpChild.InnerText);
								}
								break;
							case "Skip":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									this.txtSkip.Text = "";
								}
								else
								{
									this.txtSkip.Text = tmpChild.InnerText;
								}
								if (tmpChild.Attributes["Status"].InnerText == "" || tmpChild.Attributes["Status"].InnerText == null)
								{
									chkSkipText.Checked = false;
								}
								else
								{
									chkSkipText.Checked = System.Convert.ToBoolean(tmpChild.Attributes["Status"].InnerText);
								}
								break;
							case "IngnorePageNumberHeader":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									rdbHeader.Checked = false;
								}
								else
								{
									rdbHeader.Checked = System.Convert.ToBoolean(tmpChild.InnerText);
								}
								break;
							case "IngnorePageNumberFooter":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									rdbFooter.Checked = false;
								}
								else
								{
									rdbFooter.Checked = System.Convert.ToBoolean(tmpChild.InnerText);
								}
								break;
							case "IngnoreDash":
								// An empty dash count loads as ticked with "2", the reset value.
								// Convert.ToInt16 means a stored count outside the Int16 range
								// throws and sends the whole load to the reset catch.
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									chkIgnoreDashes.Checked = true;
									txtIgnoreDash.Text = "2";
								}
								else
								{
									if (System.Convert.ToInt16(tmpChild.InnerText)>= 0)
									{
										chkIgnoreDashes.Checked = true;
										this.txtIgnoreDash.Text = tmpChild.InnerText;
									}
									else
									{
										chkIgnoreDashes.Checked = false;
										this.txtIgnoreDash.Text = "";
									}
								}
								break;
							case "IgnoreEmDash":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									chkIgnoreEmDash.Checked = false;
								}
								else
								{
									chkIgnoreEmDash.Checked = System.Convert.ToBoolean(tmpChild.InnerText);
								}
								break;
							// Unlike dashes, dots and equal signs, an empty underscore count loads
							// as off.
							case "IngnoreUnderScore":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									this.txtIgnoreUnderScore.Text = "";
									chkIgnoreUderScore.Checked = false;
								}
								else
								{
									if (System.Convert.ToInt16(tmpChild.InnerText)>= 0)
									{
										chkIgnoreUderScore.Checked = true;
										this.txtIgnoreUnderScore.Text = tmpChild.InnerText;
									}
									else
									{
										chkIgnoreUderScore.Checked = false;
										this.txtIgnoreUnderScore.Text = "";
									}
								}
								break;
							case "IngnoreDot":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									chkIgnoreDot.Checked = true;
									this.txtIgnoreDot.Text = "2";
								}
								else
								{
									if (System.Convert.ToInt16(tmpChild.InnerText)>= 0)
									{
										chkIgnoreDot.Checked = true;
										this.txtIgnoreDot.Text = tmpChild.InnerText;
									}
									else
									{
										chkIgnoreDot.Checked = false;
										this.txtIgnoreDot.Text = "";
									}
								}
								break;
							case "IngnoreEqaulSign":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									this.txtEqual.Text ="2";
									chkEqual.Checked = true;
								}
								else
								{
									if (System.Convert.ToInt16(tmpChild.InnerText)>= 0)
									{
										chkEqual.Checked = true;
										this.txtEqual.Text = tmpChild.InnerText;
									}
									else
									{
										chkEqual.Checked = false;
										this.txtEqual.Text = "";
									}
								}
								break;
						}
					}
				}
				// The page-number check box is cleared when neither radio button ended up set.
				if (rdbFooter.Checked == false && rdbHeader.Checked == false )
				{
					chkIgnorePageNo.Checked = false;
				}

				// An empty compare-with value loads as ticked. A missing CompareWordWith node
				// makes Item(0) null, which ends the load in the reset catch.
				nodeOption = xmlDoc.DocumentElement.SelectNodes("//Preference[./@Name="+sNameLiteral+"]/General/CompareWordWith");
				childNode = nodeOption.Item(0);
				{
					foreach (XmlNode tmpChild in childNode.ChildNodes)
					{
						switch(tmpChild.Name)
						{
							case "MSWord":
								// An empty compare-with value defaults to ticked, matching Reset
								// All.
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									chkMSWord.Checked = true;
								}
								else
								{
									chkMSWord.Checked = System.Convert.ToBoolean(tmpChild.InnerText);
								}
								break;
							case "HTMLFile":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									chkHTML.Checked = true;
								}
								else 
								{
									chkHTML.Checked = System.Convert.ToBoolean(tmpChild.InnerText);
								}
								break;
							case "ASCII":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									chkASCII.Checked = true;
								}
								else
								{
									chkASCII.Checked = System.Convert.ToBoolean(tmpChild.InnerText);
								}
								break;
						}
					}
				}

				// Tags PREFERENCE EXISTING OPTIONS :
				nodeOption = xmlDoc.DocumentElement.SelectNodes("//Preference[./@Name="+ sNameLiteral +"]/Tags");
				childNode = nodeOption.Item(0);
				// The list is cleared first so that it holds exactly the stored tags. With sorting
				// on, they display in sorted order whatever their order in the file.
				this.lstHtmlTags.Items.Clear();
				foreach (XmlNode tmpChild in childNode.ChildNodes)
				{
					this.lstHtmlTags.Items.Add(tmpChild.InnerText);
				}

				// Bullets PREFERENCE EXISTING OPTIONS :
				nodeOption = xmlDoc.DocumentElement.SelectNodes("//Preference[./@Name="+ sNameLiteral +"]/Bullets");
				childNode = nodeOption.Item(0);
				try
				{
					// GetAttribute returns an empty string when the attribute is absent, so a
					// missing Status loads as unticked. A missing Bullets node makes the call
					// throw, and this inner catch unticks the box instead of resetting everything.
					if (((XmlElement)childNode).GetAttribute("Status") == "" || ((XmlElement)childNode).GetAttribute("Status") == null)
					{
						chkIgnoreBullet.Checked = false;
					}
					else
					{
						chkIgnoreBullet.Checked = System.Convert.ToBoolean(((XmlElement)childNode).GetAttribute("Status"));
					}
				}
				catch
				{
					chkIgnoreBullet.Checked = false;
				}

				try
				{
					nodeOption = xmlDoc.DocumentElement.SelectNodes("//Preference[./@Name="+sNameLiteral+"]/Bullets/WORDBullets");
					childNode = nodeOption.Item(0);
					// Clear runs before the loop, so a missing WORDBullets node leaves the list
					// empty rather than keeping the earlier entries.
					this.lstWordBullet.Items.Clear();
					foreach (XmlNode tmpChild in childNode.ChildNodes)
					{
						this.lstWordBullet.Items.Add(tmpChild.InnerText);
					}
				}
				catch
				{
				}

				// Only the bullet list matching the caption set in LoadBullet is reloaded; the
				// other stays in objMain as it was.
				if (this.gbProcessedFile.Text == "HTML")
				{
					try
					{
						nodeOption = xmlDoc.DocumentElement.SelectNodes("//Preference[./@Name="+sNameLiteral+"]/Bullets/HTMLBullets");
						childNode = nodeOption.Item(0);
						this.lstProcessBullet.Items.Clear();
						foreach (XmlNode tmpChild in childNode.ChildNodes)
						{
							this.lstProcessBullet.Items.Add(tmpChild.InnerText);
						}
					}
					catch
					{
					}
				}
				else if (this.gbProcessedFile.Text == "ASCII")
				{
					try
					{
						nodeOption = xmlDoc.DocumentElement.SelectNodes("//Preference[./@Name="+sNameLiteral+"]/Bullets/ASCIIBullets");
						childNode = nodeOption.Item(0);
						this.lstProcessBullet.Items.Clear();
						foreach (XmlNode tmpChild in childNode.ChildNodes)
						{
							this.lstProcessBullet.Items.Add(tmpChild.InnerText);
						}
					}
					catch
					{
					}
				}
				
				//SYMBOLS 
				nodeOption = xmlDoc.DocumentElement.SelectNodes("//CompareOption/Preference[./@Name="+ sNameLiteral +"]/Symbols");
				childNode = nodeOption.Item(0);
				try
				{
					// The Symbols query requires Preference to sit directly under CompareOption,
					// which is the layout CreateXML writes.
					if (((XmlElement)childNode).GetAttribute("Status") == "" || ((XmlElement)childNode).GetAttribute("Status") == null)
					{
						chkIgnoreSymbol.Checked = false;
					}
					else
					{
						chkIgnoreSymbol.Checked = System.Convert.ToBoolean(((XmlElement)childNode).GetAttribute("Status"));
					}
				}
				catch
				{
					chkIgnoreSymbol.Checked = false;
				}
				// A Symbol element missing either attribute throws and ends the loop, keeping the
				// rows read so far.
				try
				{
					// Clearing before the loop means a missing Symbols node leaves the list empty.
					lvSymbol.Items.Clear();
					foreach (XmlNode tmpChild in childNode.ChildNodes)
					{
						string[] strItem = new string[2];
						strItem[0] = tmpChild.Attributes["SymbolToBeReplaced"].InnerText;
						strItem[1] = tmpChild.Attributes["SymbolEquivalent"].InnerText;
						ListViewItem Item = new ListViewItem(strItem);
						lvSymbol.Items.Add(Item);
					}
				}
				catch
				{
				}

				//HIGHLIGHT
				nodeOption = xmlDoc.DocumentElement.SelectNodes("//Preference[./@Name="+sNameLiteral+"]/HighlightingColor");
				childNode = nodeOption.Item(0);
				{
					foreach (XmlNode tmpChild in childNode.ChildNodes)
					{
						switch(tmpChild.Name)
						{
							// The stored ARGB text is converted back with Convert.ToInt32. An
							// empty value falls back to the colour Reset All uses.
							case "MissInSource":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									btnSourceColor.CenterColor = Color.FromArgb(-16711681);
								}
								else
								{
									btnSourceColor.CenterColor = Color.FromArgb(System.Convert.ToInt32(tmpChild.InnerText));
								}
								break;
							case "MissInProcess":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									btnProcessColor.CenterColor = Color.FromArgb(-16711681); 
								}
								else
								{
									btnProcessColor.CenterColor = Color.FromArgb(System.Convert.ToInt32(tmpChild.InnerText));
								}
								break;
							case "DataMisMatch":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									btnMisMatch.CenterColor = Color.FromArgb(-16711681);
								}
								else
								{
									btnMisMatch.CenterColor = Color.FromArgb(System.Convert.ToInt32(tmpChild.InnerText));
								}
								break;
						}
					}
				}

				//MAIL
				nodeOption = xmlDoc.DocumentElement.SelectNodes("//Preference[./@Name="+sNameLiteral+"]/Mail");
				childNode = nodeOption.Item(0);
				{
					foreach (XmlNode tmpChild in childNode.ChildNodes)
					{
						switch(tmpChild.Name)
						{
							case "MailServer":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									txtOutgoingMail.Text = "";
								}
								else
								{
									txtOutgoingMail.Text = tmpChild.InnerText;
								}
								break;
							case "AccountName":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									txtAcctName.Text = "";
								}
								else
								{
									txtAcctName.Text = tmpChild.InnerText;
								}
								break;
							case "MailPassword":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									txtPwd.Text = "";
								}
								else
								{
									// The stored password text is passed through
									// General.UnprotectPassword, the counterpart of
									// ProtectPassword in CreateXML.
									txtPwd.Text = General.UnprotectPassword(tmpChild.InnerText);
								}
								break;
							case "From":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									this.txtMailFrom.Text = "";
								}
								else
								{
									this.txtMailFrom.Text = tmpChild.InnerText;
								}
								break;
							case "Bcc":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									chkInsertBCC.Checked = false;
								}
								else
								{
									chkInsertBCC.Checked = System.Convert.ToBoolean(tmpChild.InnerText);
								}
								break;
							case "Signature":
								if (tmpChild.InnerText == "" || tmpChild.InnerText == null)
								{
									this.rtbSignature.Text = "";
								}
								else
								{
									this.rtbSignature.Text = tmpChild.InnerText;
								}
								break;
						}
					}
				}

				if (!objMain.browProcessed.LocationURL.ToLower().EndsWith(".txt"))
				{
					this.groupBox3.Enabled = false;
					this.groupBox5.Enabled = false;
					this.chkIgnorePageNo.Enabled = false;
					this.lstHtmlTags.Enabled = false;
				}
			}
			catch
			{
				// Btn_Reset_Click also selects "Default" in the combo and disables Delete Pref.
				this.btnReset_Click(null,null);
				// Reset All leaves the mail fields alone, so they are blanked here when the
				// preference could not be read.
				this.txtMailFrom.Text = "";
				this.txtAcctName.Text = "";
				this.txtOutgoingMail.Text = "";
				this.txtPwd.Text = "";
				chkInsertBCC.Checked = false;
				this.rtbSignature.Text = "";
			}
		}
	}
}
