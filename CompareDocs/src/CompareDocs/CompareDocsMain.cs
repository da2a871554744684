/*
 * Holds the state of the CompareDocs main window: Windows Forms menus, toolbar and status bar,
 * Word and web-browser controls, comparison options, mail settings and counters. The constructor
 * builds the controls, runs ImLb_reset, and then saves the summary label's starting text into
 * sSummary. Dispose runs DeleteFiles and disposes ImLb and the component container together,
 * before the base form cleans up. Most fields have no initializer, so until they are assigned they
 * hold null, zero or false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using SHDocVw;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop;
using Microsoft.Office.Interop.Word;
using System.Text;
using System.Web;
using EProdManager;

namespace CompareDocs
{
	public partial class CompareDocsMain : Form
	{
		Stop StWd;
		/// <summary>
		/// A new General instance is created for each form as a field initializer, so it exists
		/// before the constructor body runs.
		/// </summary>
		private General objGen = new General();
		public bool bDocument=false;
		private bool bStatus=false;
		public bool SRFile=false;
		protected internal System.Windows.Forms.MenuItem mnuFile;
		public ToolBar tbrMain;
		private ToolBarButton tbrbtnOpen;
		public RichTextBox rtbPFile2;
		/// <summary>
		/// Starts as an empty DataTable rather than null, so code can use it before any mismatch
		/// rows are added.
		/// </summary>
		private System.Data.DataTable dtMisMatch=new System.Data.DataTable();
		private MenuItem mnuPrintSR;
		private ToolBarButton tbrbtnPrintSR;
		private ToolBarButton tbrbtnSep2;
		private ToolBarButton tbrbtnMail;
		private ToolBarButton tbrbtnSep4;
		private ToolBarButton tbrbtnFilterSource;
		private ToolBarButton tbrbtnFilterProcess;
		private ToolBarButton tbrbtnFilterMismatch;
		private ToolBarButton tbrbtnRefresh;
		private MenuItem menuItem11;
		private MenuItem mnuFind;
		private MenuItem menuItem3;
		private MenuItem mnuFilterSource;
		private MenuItem mnuFilterProcessed;
		private MenuItem mnuDataMismatch;
		private MenuItem mnuAllMismatch;
		private MenuItem mnuSave;
		private ToolBarButton tbrbtnSep5;
		private Panel panel3;
		private ComboBox cboZoom;
		private Timer timer1;
		private MenuItem mnuEdit;

		private double PrevPer=0;
		private int mismatchNo=0;
		private int PageNo=0;
		/// <summary>
		/// Each of these three arrays holds three entries. They start as three zeros or three null
		/// strings, and the code shown here does not fill them.
		/// </summary>
		public int [] aColorIndex=new int[3];
		public int [] aArgbColor=new int[3];
		public string [] aHex=new string[3];
		private CryptoManager crm=new CryptoManager();
		public string MainFormTitle="No Files Loaded - CompareDocs v1.13.5";
		public string ProdCategory="";
		public string ProdSrNo="";
		string sPreferenceName;
		ArrayList aPreference;

		string sSignature;
		string sFrom;
		string sAcctname;
		string sMailServer;
		string sMailPwd;

		bool bBcc;
		bool bIgnoreCase;
		string sTextToSkip;
		bool bSkip;

		bool bCompareWithWord;
		bool bCompareWithASCII;
		bool bCompareWithHTML;
		ArrayList aHTMLTags;

		bool bIgnoreSymbols;
		string [,] sSymbol;

		bool bIgnoreBullet;
		ArrayList aWordBullet;
		ArrayList aHTMLBullet;
		ArrayList aASCIIBullet;

		bool bIgnorePageNumberFooter;
		bool bIgnorePageNumberHeader;
		int iIgnoreNoOfDashes;
		bool bIgnoreEmDash;
		int iIgnoreNoOfUnderScore;
		int iIgnoreNoOfDotLeader;
		int iIgnoreNoOfEquals;

		int [,] iSymbolCount;
		private StringBuilder sProcessedFileText;

		Hashtable htMismatchIndex;
		private mshtml.IHTMLDocument2 htmlMain;
		string sSummary;
		/// <summary>
		/// The delimiter defaults to a single space until it is reassigned.
		/// </summary>
		char cDelim=' ';
		
		ArrayList aIndex;
		
		public string [] ProcessedFilePath;
		
		/// <summary>
		/// The defaults are 10 and 5. Nothing shown here changes them.
		/// </summary>
		int SearchUpToWord=10;
		int NoofWdChk=5;

		/// <summary>
		/// Seven integers, all zero at construction.
		/// </summary>
		int [] iArrTmp= new int[7];
		/// <summary>
		/// Five marker strings. The " - " entry includes a space on each side, so a hyphen with no
		/// spaces around it does not match that entry.
		/// </summary>
		public string [] SPChar=new string[]{"$", "%", "/", " - ", ")"};
		System.Data.DataRow [] drCol;

		private System.Windows.Forms.MainMenu mnuMain;
		
		private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MenuItem mnuTools;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.MenuItem mnuCompareData;
		private System.Windows.Forms.MenuItem mnuStatusbar;
		private System.Windows.Forms.StatusBar sbrMain;
		private System.Windows.Forms.MenuItem mnuOpen;
		private System.Windows.Forms.MenuItem mnuSep1;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.ImageList imglstMain;
		private System.ComponentModel.IContainer components;
		public DotNetRemoting.DotNetListBox ImLb;
		private string orgText;
		private string ProText;
		public string orgTextWithBellChar;
		public string prevTextWithBellChar;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter2;
		public System.Windows.Forms.GroupBox groupbox_mod;
		public System.Windows.Forms.GroupBox groupbox_org;
		private System.Windows.Forms.Splitter splitter1;
		private string sProcessText;
		private int LenOfProcessFile;
		private int iClientFileWordCounter;
		private int iProcessedFileWordCounter;
		/// <summary>
		/// FilePointer starts as an empty list, but aIndex, aPreference, aHTMLTags and the bullet
		/// lists have no initializer and stay null until assigned.
		/// </summary>
		ArrayList FilePointer=new ArrayList();

		private System.Windows.Forms.MenuItem mnuPrint;
		private System.Windows.Forms.MenuItem mnuInfo;
		private System.Windows.Forms.MenuItem mnuToolbar;
		private System.Windows.Forms.MenuItem menuItem2;
		public AxSHDocVw.AxWebBrowser browProcessed;
		public AxSHDocVw.AxWebBrowser browProcessed_hidden;
		public System.Windows.Forms.GroupBox groupBox_summary;
		private System.Windows.Forms.ToolBarButton tbrbtnCompareData;
		private System.Windows.Forms.ToolBarButton tbrbtnSummaryReport;
		private System.Windows.Forms.ToolBarButton tbrbtnToggle;
		private System.Windows.Forms.ToolBarButton tbrbtnPrint;
		private System.Windows.Forms.ToolBarButton tbrbtnInfo;
		private BravoVo.KeyState keyStateCaps;
		private BravoVo.KeyState keyStateNum;
		/// <summary>
		/// These status bar panels are created by field initializers, which run before the
		/// constructor body, so they already exist when InitializeComponent runs.
		/// </summary>
		public System.Windows.Forms.StatusBarPanel firstPart = new StatusBarPanel();
		public System.Windows.Forms.StatusBarPanel secondPart = new StatusBarPanel();
		public System.Windows.Forms.StatusBarPanel panCaps = new StatusBarPanel();
		public System.Windows.Forms.StatusBarPanel panMessage = new StatusBarPanel();
		private System.Windows.Forms.StatusBarPanel panNum = new StatusBarPanel();
		/// <summary>
		/// The Word document references start as null, so code that reads them must handle a
		/// document that is not loaded.
		/// </summary>
		public Microsoft.Office.Interop.Word.Document NewWddoc=null;
		public System.Windows.Forms.Label lblprocessedFile;
		public System.Windows.Forms.Label lblSummaryReport;
		public System.Windows.Forms.Label lblClient;
		private System.Windows.Forms.Timer timer2;
		public string sProcessedLabel;
		public string sClientLabel;
		public System.Windows.Forms.MenuItem mnuSummaryReport;

		private System.Windows.Forms.MenuItem mnuSplitter;
		public string sGuid;
		public System.Windows.Forms.RichTextBox richTextBox1;
		public Microsoft.Office.Interop.Word.Document NewBrowseDoc=null;
		public Microsoft.Office.Interop.Word.Document Dummy=null;
		EmbedExcel oEmbedExcel;
		EmbedExcel oEmbedExcelOfProcess;
		private int iDelimiterPosition;
		private int iCounterCase;
		
		private int ImageIndex;
		private int CmpStrMatch;
		private System.Windows.Forms.MenuItem mnuTop;
		private System.Windows.Forms.MenuItem mnuBottom;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuPageUp;
		private System.Windows.Forms.MenuItem mnuPageDown;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mnuScrollUp;
		private System.Windows.Forms.MenuItem mnuScrollDown;
		private System.Windows.Forms.MenuItem mnuLeftEdge;
		private System.Windows.Forms.MenuItem mnuRightEdge;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem mnuPageLeft;
		private System.Windows.Forms.MenuItem mnuPageRight;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem mnuScrollLeft;
		private System.Windows.Forms.MenuItem mnuScrollRight;
		public AxSHDocVw.AxWebBrowser axWebBrowser1;
		public AxSHDocVw.AxWebBrowser axWebBrowser2;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.MenuItem mnuOption;
		private System.Windows.Forms.MenuItem menuItem5;
		public System.Windows.Forms.MenuItem mnuMail;
		private System.Windows.Forms.MenuItem menuItem6;
		public CompareDocsMain()
		{
			
			// Runs first because lblSummaryReport has no field initializer and is still null
			// before this call. ImLb is also only reset after this point.
			InitializeComponent();
			ImLb_reset();
			// Saves the label's design-time text so that it is kept even if the label text is
			// changed later.
			sSummary=lblSummaryReport.Text;
		}

		protected override void Dispose( bool disposing )
		{
			// Cleanup runs only when disposing is true and components is not null. If components
			// is null, DeleteFiles and the ImLb disposal are skipped as well.
			if( disposing && components != null )
			{
				// DeleteFiles is called before the controls are disposed.
				DeleteFiles();
				// ImLb may never have been assigned, so it is disposed only when it is not null.
				if(ImLb !=null)
					ImLb.Dispose();
				components.Dispose();
			}
			// Always called, whatever the value of disposing, so the base Form can release its own
			// resources.
			base.Dispose( disposing );
		}
		/// <summary>
		/// Until it is assigned, dtNow holds default(DateTime), which is DateTime.MinValue.
		/// </summary>
		public System.DateTime dtNow;
		/// <summary>
		/// Both Marker references start as null.
		/// </summary>
		public MarkDocuments.Marker oMarker;
		public MarkDocuments.Marker oMarker1;
		
	}
}
