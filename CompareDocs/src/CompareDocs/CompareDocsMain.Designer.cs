using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using mshtml;

using System.Resources;

namespace CompareDocs
{
	public partial class CompareDocsMain : System.Windows.Forms.Form
	{
        
        /// <summary>
        /// Designer-built layout; dock order matters: controls added later to Controls dock first,
        /// so toolbar and status bar claim edges before panels fill.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CompareDocsMain));
            this.mnuMain = new System.Windows.Forms.MainMenu();
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuOpen = new System.Windows.Forms.MenuItem();
            this.mnuSave = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mnuMail = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.mnuPrint = new System.Windows.Forms.MenuItem();
            this.mnuPrintSR = new System.Windows.Forms.MenuItem();
            this.mnuSep1 = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.mnuEdit = new System.Windows.Forms.MenuItem();
            this.mnuFind = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuFilterSource = new System.Windows.Forms.MenuItem();
            this.mnuFilterProcessed = new System.Windows.Forms.MenuItem();
            this.mnuDataMismatch = new System.Windows.Forms.MenuItem();
            this.mnuAllMismatch = new System.Windows.Forms.MenuItem();
            this.mnuView = new System.Windows.Forms.MenuItem();
            this.mnuToolbar = new System.Windows.Forms.MenuItem();
            this.mnuStatusbar = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuSummaryReport = new System.Windows.Forms.MenuItem();
            this.mnuSplitter = new System.Windows.Forms.MenuItem();
            this.mnuTools = new System.Windows.Forms.MenuItem();
            this.mnuCompareData = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.mnuOption = new System.Windows.Forms.MenuItem();
            this.mnuInfo = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.tbrMain = new System.Windows.Forms.ToolBar();
            this.tbrbtnOpen = new System.Windows.Forms.ToolBarButton();
            this.tbrbtnCompareData = new System.Windows.Forms.ToolBarButton();
            this.tbrbtnMail = new System.Windows.Forms.ToolBarButton();
            this.tbrbtnSummaryReport = new System.Windows.Forms.ToolBarButton();
            this.tbrbtnToggle = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbrbtnPrint = new System.Windows.Forms.ToolBarButton();
            this.tbrbtnPrintSR = new System.Windows.Forms.ToolBarButton();
            this.tbrbtnSep2 = new System.Windows.Forms.ToolBarButton();
            this.tbrbtnFilterSource = new System.Windows.Forms.ToolBarButton();
            this.tbrbtnFilterProcess = new System.Windows.Forms.ToolBarButton();
            this.tbrbtnFilterMismatch = new System.Windows.Forms.ToolBarButton();
            this.tbrbtnRefresh = new System.Windows.Forms.ToolBarButton();
            this.tbrbtnSep4 = new System.Windows.Forms.ToolBarButton();
            this.tbrbtnInfo = new System.Windows.Forms.ToolBarButton();
            this.tbrbtnSep5 = new System.Windows.Forms.ToolBarButton();
            this.imglstMain = new System.Windows.Forms.ImageList(this.components);
            this.sbrMain = new System.Windows.Forms.StatusBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupbox_mod = new System.Windows.Forms.GroupBox();
            this.browProcessed = new AxSHDocVw.AxWebBrowser();
            this.browProcessed_hidden = new AxSHDocVw.AxWebBrowser();
            this.lblprocessedFile = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.groupbox_org = new System.Windows.Forms.GroupBox();
            this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
            this.axWebBrowser2 = new AxSHDocVw.AxWebBrowser();
            this.lblClient = new System.Windows.Forms.Label();
            this.mnuLeftEdge = new System.Windows.Forms.MenuItem();
            this.mnuRightEdge = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.mnuPageLeft = new System.Windows.Forms.MenuItem();
            this.mnuPageRight = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.mnuScrollLeft = new System.Windows.Forms.MenuItem();
            this.mnuScrollRight = new System.Windows.Forms.MenuItem();
            this.mnuTop = new System.Windows.Forms.MenuItem();
            this.mnuBottom = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuPageUp = new System.Windows.Forms.MenuItem();
            this.mnuPageDown = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnuScrollUp = new System.Windows.Forms.MenuItem();
            this.mnuScrollDown = new System.Windows.Forms.MenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox_summary = new System.Windows.Forms.GroupBox();
            this.lblSummaryReport = new System.Windows.Forms.Label();
            this.keyStateCaps = new BravoVo.KeyState();
            this.keyStateNum = new BravoVo.KeyState();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.cboZoom = new System.Windows.Forms.ComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.groupbox_mod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.browProcessed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.browProcessed_hidden)).BeginInit();
            this.groupbox_org.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser2)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox_summary.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuView,
            this.mnuTools,
            this.mnuInfo});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuOpen,
            this.mnuSave,
            this.menuItem5,
            this.mnuMail,
            this.menuItem6,
            this.mnuPrint,
            this.mnuPrintSR,
            this.mnuSep1,
            this.mnuExit});
            this.mnuFile.Text = "&File";
            this.mnuFile.Select += new System.EventHandler(this.mnuFile_Select);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Index = 0;
            this.mnuOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.mnuOpen.Text = "Open";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            this.mnuOpen.Select += new System.EventHandler(this.mnuOpen_Select);
            // 
            // mnuSave
            // 
            this.mnuSave.Enabled = false;
            this.mnuSave.Index = 1;
            this.mnuSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.mnuSave.Text = "Save Summary Report";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            this.mnuSave.Select += new System.EventHandler(this.mnuSave_Select);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 2;
            this.menuItem5.Text = "-";
            // 
            // mnuMail
            // 
            this.mnuMail.Enabled = false;
            this.mnuMail.Index = 3;
            this.mnuMail.Text = "Send Mail";
            this.mnuMail.Click += new System.EventHandler(this.mnuMail_Click);
            this.mnuMail.Select += new System.EventHandler(this.mnuMail_Select);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 4;
            this.menuItem6.Text = "-";
            // 
            // mnuPrint
            // 
            this.mnuPrint.Enabled = false;
            this.mnuPrint.Index = 5;
            this.mnuPrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            this.mnuPrint.Text = "Print File";
            this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            this.mnuPrint.Select += new System.EventHandler(this.mnuPrint_Select);
            // 
            // mnuPrintSR
            // 
            this.mnuPrintSR.Enabled = false;
            this.mnuPrintSR.Index = 6;
            this.mnuPrintSR.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
            this.mnuPrintSR.Text = "Print Summary Report";
            this.mnuPrintSR.Click += new System.EventHandler(this.mnuPrintSR_Click);
            this.mnuPrintSR.Select += new System.EventHandler(this.mnuPrintSR_Select);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Index = 7;
            this.mnuSep1.Text = "-";
            // 
            // mnuExit
            // 
            this.mnuExit.Index = 8;
            this.mnuExit.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.mnuExit.Text = "&Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            this.mnuExit.Select += new System.EventHandler(this.mnuExit_Select);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Index = 1;
            this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFind,
            this.menuItem3,
            this.mnuFilterSource,
            this.mnuFilterProcessed,
            this.mnuDataMismatch,
            this.mnuAllMismatch});
            this.mnuEdit.Text = "&Edit";
            // 
            // mnuFind
            // 
            this.mnuFind.Enabled = false;
            this.mnuFind.Index = 0;
            this.mnuFind.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.mnuFind.Text = "Find in Summary Report";
            this.mnuFind.Click += new System.EventHandler(this.mnuFind_Click);
            this.mnuFind.Select += new System.EventHandler(this.mnuFind_Select);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.Text = "-";
            // 
            // mnuFilterSource
            // 
            this.mnuFilterSource.Enabled = false;
            this.mnuFilterSource.Index = 2;
            this.mnuFilterSource.Text = "Data missing in Source file";
            this.mnuFilterSource.Click += new System.EventHandler(this.mnuFilterSource_Click);
            this.mnuFilterSource.Select += new System.EventHandler(this.mnuFilterSource_Select);
            // 
            // mnuFilterProcessed
            // 
            this.mnuFilterProcessed.Enabled = false;
            this.mnuFilterProcessed.Index = 3;
            this.mnuFilterProcessed.Text = "Data missing in Processed file";
            this.mnuFilterProcessed.Click += new System.EventHandler(this.mnuFilterProcessed_Click);
            this.mnuFilterProcessed.Select += new System.EventHandler(this.mnuFilterProcessed_Select);
            // 
            // mnuDataMismatch
            // 
            this.mnuDataMismatch.Enabled = false;
            this.mnuDataMismatch.Index = 4;
            this.mnuDataMismatch.Text = "Data mismatch";
            this.mnuDataMismatch.Click += new System.EventHandler(this.mnuDataMismatch_Click);
            this.mnuDataMismatch.Select += new System.EventHandler(this.mnuDataMismatch_Select);
            // 
            // mnuAllMismatch
            // 
            this.mnuAllMismatch.Enabled = false;
            this.mnuAllMismatch.Index = 5;
            this.mnuAllMismatch.Text = "View all mismatches";
            this.mnuAllMismatch.Click += new System.EventHandler(this.mnuAllMismatch_Click);
            this.mnuAllMismatch.Select += new System.EventHandler(this.mnuAllMismatch_Select);
            // 
            // mnuView
            // 
            this.mnuView.Index = 2;
            this.mnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuToolbar,
            this.mnuStatusbar,
            this.menuItem2,
            this.mnuSummaryReport,
            this.mnuSplitter});
            this.mnuView.Text = "&View";
            this.mnuView.Select += new System.EventHandler(this.mnuView_Select);
            // 
            // mnuToolbar
            // 
            this.mnuToolbar.Checked = true;
            this.mnuToolbar.Index = 0;
            this.mnuToolbar.Text = "Toolbar";
            this.mnuToolbar.Click += new System.EventHandler(this.mnuToolbar_Click);
            this.mnuToolbar.Select += new System.EventHandler(this.mnuToolbar_Select);
            // 
            // mnuStatusbar
            // 
            this.mnuStatusbar.Checked = true;
            this.mnuStatusbar.Index = 1;
            this.mnuStatusbar.Text = "Statusbar";
            this.mnuStatusbar.Click += new System.EventHandler(this.mnuStatusbar_Click);
            this.mnuStatusbar.Select += new System.EventHandler(this.mnuStatusbar_Select);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 2;
            this.menuItem2.Text = "-";
            // 
            // mnuSummaryReport
            // 
            this.mnuSummaryReport.Checked = true;
            this.mnuSummaryReport.Index = 3;
            this.mnuSummaryReport.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            this.mnuSummaryReport.Text = "Summary Report";
            this.mnuSummaryReport.Click += new System.EventHandler(this.mnuSummaryReport_Click);
            this.mnuSummaryReport.Select += new System.EventHandler(this.mnuSummaryReport_Select);
            // 
            // mnuSplitter
            // 
            this.mnuSplitter.Index = 4;
            this.mnuSplitter.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            this.mnuSplitter.Text = "Horizontal Splitter Bar";
            this.mnuSplitter.Click += new System.EventHandler(this.mnuSplitter_Click);
            this.mnuSplitter.Select += new System.EventHandler(this.mnuSplitter_Select);
            // 
            // mnuTools
            // 
            this.mnuTools.Index = 3;
            this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCompareData,
            this.menuItem11,
            this.mnuOption});
            this.mnuTools.Text = "&Tools";
            this.mnuTools.Select += new System.EventHandler(this.mnuTools_Select);
            // 
            // mnuCompareData
            // 
            this.mnuCompareData.Enabled = false;
            this.mnuCompareData.Index = 0;
            this.mnuCompareData.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            this.mnuCompareData.Text = "Compare Documents";
            this.mnuCompareData.Click += new System.EventHandler(this.mnuCompareData_Click);
            this.mnuCompareData.Select += new System.EventHandler(this.mnuCompareData_Select);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 1;
            this.menuItem11.Text = "-";
            // 
            // mnuOption
            // 
            this.mnuOption.Index = 2;
            this.mnuOption.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            this.mnuOption.Text = "Options...";
            this.mnuOption.Click += new System.EventHandler(this.mnuOption_Click);
            this.mnuOption.Select += new System.EventHandler(this.mnuOption_Select);
            // 
            // mnuInfo
            // 
            this.mnuInfo.Index = 4;
            this.mnuInfo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuAbout});
            this.mnuInfo.Text = "&Info";
            this.mnuInfo.Select += new System.EventHandler(this.mnuInfo_Select);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Index = 0;
            this.mnuAbout.Shortcut = System.Windows.Forms.Shortcut.F1;
            this.mnuAbout.Text = "About CompareDocs...";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            this.mnuAbout.Select += new System.EventHandler(this.mnuAbout_Select);
            // 
            // tbrMain
            // 
            this.tbrMain.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.tbrMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbrbtnOpen,
            this.tbrbtnCompareData,
            this.tbrbtnMail,
            this.tbrbtnSummaryReport,
            this.tbrbtnToggle,
            this.toolBarButton1,
            this.tbrbtnPrint,
            this.tbrbtnPrintSR,
            this.tbrbtnSep2,
            this.tbrbtnFilterSource,
            this.tbrbtnFilterProcess,
            this.tbrbtnFilterMismatch,
            this.tbrbtnRefresh,
            this.tbrbtnSep4,
            this.tbrbtnInfo,
            this.tbrbtnSep5});
            this.tbrMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbrMain.ButtonSize = new System.Drawing.Size(16, 16);
            this.tbrMain.DropDownArrows = true;
            this.tbrMain.ImageList = this.imglstMain;
            this.tbrMain.Location = new System.Drawing.Point(0, 0);
            this.tbrMain.Name = "tbrMain";
            this.tbrMain.ShowToolTips = true;
            this.tbrMain.Size = new System.Drawing.Size(1028, 30);
            this.tbrMain.TabIndex = 6;
            this.tbrMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbrMain_ButtonClick);
            this.tbrMain.MouseLeave += new System.EventHandler(this.MainForm_MouseLeave);
            this.tbrMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            // 
            // tbrbtnOpen
            // 
            this.tbrbtnOpen.ImageIndex = 0;
            this.tbrbtnOpen.Tag = "1";
            this.tbrbtnOpen.ToolTipText = "Open";
            // 
            // tbrbtnCompareData
            // 
            this.tbrbtnCompareData.Enabled = false;
            this.tbrbtnCompareData.ImageIndex = 1;
            this.tbrbtnCompareData.Tag = "2";
            this.tbrbtnCompareData.ToolTipText = "Compare Documents";
            // 
            // tbrbtnMail
            // 
            this.tbrbtnMail.Enabled = false;
            this.tbrbtnMail.ImageIndex = 10;
            this.tbrbtnMail.Tag = "3";
            this.tbrbtnMail.ToolTipText = "Send Mail";
            // 
            // tbrbtnSummaryReport
            // 
            this.tbrbtnSummaryReport.ImageIndex = 2;
            this.tbrbtnSummaryReport.Tag = "4";
            this.tbrbtnSummaryReport.ToolTipText = "Show/Hide Summary Report Window";
            // 
            // tbrbtnToggle
            // 
            this.tbrbtnToggle.ImageIndex = 6;
            this.tbrbtnToggle.Tag = "5";
            this.tbrbtnToggle.ToolTipText = "Toggle Splitter";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton1.Tag = "6";
            // 
            // tbrbtnPrint
            // 
            this.tbrbtnPrint.Enabled = false;
            this.tbrbtnPrint.ImageIndex = 4;
            this.tbrbtnPrint.Tag = "7";
            this.tbrbtnPrint.ToolTipText = "Print Files";
            // 
            // tbrbtnPrintSR
            // 
            this.tbrbtnPrintSR.Enabled = false;
            this.tbrbtnPrintSR.ImageIndex = 4;
            this.tbrbtnPrintSR.Tag = "9";
            this.tbrbtnPrintSR.ToolTipText = "Print Summary Report";
            // 
            // tbrbtnSep2
            // 
            this.tbrbtnSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.tbrbtnSep2.Tag = "10";
            // 
            // tbrbtnFilterSource
            // 
            this.tbrbtnFilterSource.Enabled = false;
            this.tbrbtnFilterSource.ImageIndex = 13;
            this.tbrbtnFilterSource.Tag = "15";
            this.tbrbtnFilterSource.ToolTipText = "View only Data missing in the Source file";
            // 
            // tbrbtnFilterProcess
            // 
            this.tbrbtnFilterProcess.Enabled = false;
            this.tbrbtnFilterProcess.ImageIndex = 12;
            this.tbrbtnFilterProcess.Tag = "16";
            this.tbrbtnFilterProcess.ToolTipText = "View only Data missing in the Processed file";
            // 
            // tbrbtnFilterMismatch
            // 
            this.tbrbtnFilterMismatch.Enabled = false;
            this.tbrbtnFilterMismatch.ImageIndex = 11;
            this.tbrbtnFilterMismatch.Tag = "17";
            this.tbrbtnFilterMismatch.ToolTipText = "View only Data Mismatch";
            // 
            // tbrbtnRefresh
            // 
            this.tbrbtnRefresh.Enabled = false;
            this.tbrbtnRefresh.ImageIndex = 14;
            this.tbrbtnRefresh.Tag = "18";
            this.tbrbtnRefresh.ToolTipText = "View all Mismatches";
            // 
            // tbrbtnSep4
            // 
            this.tbrbtnSep4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbrbtnInfo
            // 
            this.tbrbtnInfo.ImageIndex = 5;
            this.tbrbtnInfo.Tag = "14";
            this.tbrbtnInfo.ToolTipText = "Info";
            // 
            // tbrbtnSep5
            // 
            this.tbrbtnSep5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // imglstMain
            // 
            this.imglstMain.ImageSize = new System.Drawing.Size(16, 16);
            this.imglstMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstMain.ImageStream")));
            this.imglstMain.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // sbrMain
            // 
            this.sbrMain.Location = new System.Drawing.Point(0, 671);
            this.sbrMain.Name = "sbrMain";
            this.sbrMain.ShowPanels = true;
            this.sbrMain.Size = new System.Drawing.Size(1028, 22);
            this.sbrMain.SizingGrip = false;
            this.sbrMain.TabIndex = 7;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupbox_mod);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.groupbox_org);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(824, 641);
            this.panel1.TabIndex = 10;
            // 
            // groupbox_mod
            // 
            this.groupbox_mod.Controls.Add(this.browProcessed);
            this.groupbox_mod.Controls.Add(this.browProcessed_hidden);
            this.groupbox_mod.Controls.Add(this.lblprocessedFile);
            this.groupbox_mod.Controls.Add(this.richTextBox1);
            this.groupbox_mod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupbox_mod.Location = new System.Drawing.Point(409, 0);
            this.groupbox_mod.Name = "groupbox_mod";
            this.groupbox_mod.Size = new System.Drawing.Size(415, 641);
            this.groupbox_mod.TabIndex = 7;
            this.groupbox_mod.TabStop = false;
            // 
            // browProcessed
            // 
            this.browProcessed.ContainingControl = this;
            this.browProcessed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browProcessed.Enabled = true;
            this.browProcessed.Location = new System.Drawing.Point(3, 37);
            this.browProcessed.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("browProcessed.OcxState")));
            this.browProcessed.Size = new System.Drawing.Size(409, 601);
            this.browProcessed.TabIndex = 6;
            this.browProcessed.StatusTextChange += new AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEventHandler(this.browProcessed_StatusTextChange);
            this.browProcessed.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.browProcessed_DocumentComplete);
            // 
            // browProcessed_hidden
            // 
            this.browProcessed_hidden.ContainingControl = this;
            this.browProcessed_hidden.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browProcessed_hidden.Enabled = true;
            this.browProcessed_hidden.Location = new System.Drawing.Point(3, 37);
            this.browProcessed_hidden.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("browProcessed_hidden.OcxState")));
            this.browProcessed_hidden.Size = new System.Drawing.Size(409, 601);
            this.browProcessed_hidden.TabIndex = 6;
            // 
            // lblprocessedFile
            // 
            this.lblprocessedFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblprocessedFile.Image = ((System.Drawing.Image)(resources.GetObject("lblprocessedFile.Image")));
            this.lblprocessedFile.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblprocessedFile.Location = new System.Drawing.Point(3, 17);
            this.lblprocessedFile.Name = "lblprocessedFile";
            this.lblprocessedFile.Size = new System.Drawing.Size(409, 20);
            this.lblprocessedFile.TabIndex = 8;
            this.lblprocessedFile.Text = "     Processed File";
            this.lblprocessedFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblprocessedFile.SizeChanged += new System.EventHandler(this.lblprocessedFile_SizeChanged);
            this.lblprocessedFile.TextChanged += new System.EventHandler(this.lblprocessedFile_TextChanged);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(24, 152);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(376, 248);
            this.richTextBox1.TabIndex = 11;
            this.richTextBox1.Text = "";
            this.richTextBox1.Visible = false;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(405, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 641);
            this.splitter1.TabIndex = 9;
            this.splitter1.TabStop = false;
            // 
            // groupbox_org
            // 
            this.groupbox_org.Controls.Add(this.axWebBrowser1);
            this.groupbox_org.Controls.Add(this.axWebBrowser2);
            this.groupbox_org.Controls.Add(this.lblClient);
            this.groupbox_org.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupbox_org.Location = new System.Drawing.Point(0, 0);
            this.groupbox_org.Name = "groupbox_org";
            this.groupbox_org.Size = new System.Drawing.Size(405, 641);
            this.groupbox_org.TabIndex = 8;
            this.groupbox_org.TabStop = false;
            // 
            // axWebBrowser1
            // 
            this.axWebBrowser1.ContainingControl = this;
            this.axWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWebBrowser1.Enabled = true;
            this.axWebBrowser1.Location = new System.Drawing.Point(3, 37);
            this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
            this.axWebBrowser1.Size = new System.Drawing.Size(399, 601);
            this.axWebBrowser1.TabIndex = 9;
            // 
            // axWebBrowser2
            // 
            this.axWebBrowser2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.axWebBrowser2.ContainingControl = this;
            this.axWebBrowser2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWebBrowser2.Enabled = true;
            this.axWebBrowser2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.axWebBrowser2.Location = new System.Drawing.Point(3, 37);
            this.axWebBrowser2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser2.OcxState")));
            this.axWebBrowser2.Size = new System.Drawing.Size(399, 601);
            this.axWebBrowser2.TabIndex = 10;
            // 
            // lblClient
            // 
            this.lblClient.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblClient.Image = ((System.Drawing.Image)(resources.GetObject("lblClient.Image")));
            this.lblClient.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblClient.Location = new System.Drawing.Point(3, 17);
            this.lblClient.Name = "lblClient";
            this.lblClient.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblClient.Size = new System.Drawing.Size(399, 20);
            this.lblClient.TabIndex = 8;
            this.lblClient.Text = "     Source File";
            this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblClient.SizeChanged += new System.EventHandler(this.lblClient_SizeChanged);
            this.lblClient.TextChanged += new System.EventHandler(this.lblClient_TextChanged);
            // 
            // mnuLeftEdge
            // 
            this.mnuLeftEdge.Index = -1;
            this.mnuLeftEdge.Text = "";
            // 
            // mnuRightEdge
            // 
            this.mnuRightEdge.Index = -1;
            this.mnuRightEdge.Text = "";
            // 
            // menuItem7
            // 
            this.menuItem7.Index = -1;
            this.menuItem7.Text = "";
            // 
            // mnuPageLeft
            // 
            this.mnuPageLeft.Index = -1;
            this.mnuPageLeft.Text = "";
            // 
            // mnuPageRight
            // 
            this.mnuPageRight.Index = -1;
            this.mnuPageRight.Text = "";
            // 
            // menuItem10
            // 
            this.menuItem10.Index = -1;
            this.menuItem10.Text = "";
            // 
            // mnuScrollLeft
            // 
            this.mnuScrollLeft.Index = -1;
            this.mnuScrollLeft.Text = "";
            // 
            // mnuScrollRight
            // 
            this.mnuScrollRight.Index = -1;
            this.mnuScrollRight.Text = "";
            // 
            // mnuTop
            // 
            this.mnuTop.Index = -1;
            this.mnuTop.Text = "";
            // 
            // mnuBottom
            // 
            this.mnuBottom.Index = -1;
            this.mnuBottom.Text = "";
            // 
            // menuItem1
            // 
            this.menuItem1.Index = -1;
            this.menuItem1.Text = "";
            // 
            // mnuPageUp
            // 
            this.mnuPageUp.Index = -1;
            this.mnuPageUp.Text = "";
            // 
            // mnuPageDown
            // 
            this.mnuPageDown.Index = -1;
            this.mnuPageDown.Text = "";
            // 
            // menuItem4
            // 
            this.menuItem4.Index = -1;
            this.menuItem4.Text = "";
            // 
            // mnuScrollUp
            // 
            this.mnuScrollUp.Index = -1;
            this.mnuScrollUp.Text = "";
            // 
            // mnuScrollDown
            // 
            this.mnuScrollDown.Index = -1;
            this.mnuScrollDown.Text = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox_summary);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(828, 30);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 641);
            this.panel2.TabIndex = 11;
            // 
            // groupBox_summary
            // 
            this.groupBox_summary.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.groupBox_summary.Controls.Add(this.lblSummaryReport);
            this.groupBox_summary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_summary.Location = new System.Drawing.Point(0, 0);
            this.groupBox_summary.Name = "groupBox_summary";
            this.groupBox_summary.Size = new System.Drawing.Size(200, 641);
            this.groupBox_summary.TabIndex = 14;
            this.groupBox_summary.TabStop = false;
            // 
            // lblSummaryReport
            // 
            this.lblSummaryReport.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblSummaryReport.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSummaryReport.Image = ((System.Drawing.Image)(resources.GetObject("lblSummaryReport.Image")));
            this.lblSummaryReport.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblSummaryReport.Location = new System.Drawing.Point(3, 17);
            this.lblSummaryReport.Name = "lblSummaryReport";
            this.lblSummaryReport.Size = new System.Drawing.Size(194, 20);
            this.lblSummaryReport.TabIndex = 1;
            this.lblSummaryReport.Text = "     Summary Report";
            this.lblSummaryReport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSummaryReport.SizeChanged += new System.EventHandler(this.lblSummaryReport_SizeChanged);
            // 
            // keyStateCaps
            // 
            this.keyStateCaps.Enabled = true;
            this.keyStateCaps.Interval = 20;
            this.keyStateCaps.KeyToCheck = BravoVo.KeyState.KeyID.CapsLock;
            this.keyStateCaps.KeyChanged += new BravoVo.KeyChangedEventHandler(this.keyStateCaps_KeyChanged);
            // 
            // keyStateNum
            // 
            this.keyStateNum.Enabled = true;
            this.keyStateNum.Interval = 20;
            this.keyStateNum.KeyToCheck = BravoVo.KeyState.KeyID.NumLock;
            this.keyStateNum.KeyChanged += new BravoVo.KeyChangedEventHandler(this.keyStateNum_KeyChanged);
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter2.Location = new System.Drawing.Point(824, 30);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(4, 641);
            this.splitter2.TabIndex = 12;
            this.splitter2.TabStop = false;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cboZoom);
            this.panel3.Location = new System.Drawing.Point(312, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(64, 23);
            this.panel3.TabIndex = 18;
            // 
            // cboZoom
            // 
            this.cboZoom.Enabled = false;
            this.cboZoom.Items.AddRange(new object[] {
            "500%",
            "200%",
            "150%",
            "100%",
            "75%",
            "50%",
            "25%",
            "10%"});
            this.cboZoom.Location = new System.Drawing.Point(0, 0);
            this.cboZoom.Name = "cboZoom";
            this.cboZoom.Size = new System.Drawing.Size(64, 21);
            this.cboZoom.TabIndex = 14;
            this.cboZoom.Text = "100%";
            this.cboZoom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboZoom_KeyDown);
            this.cboZoom.MouseEnter += new System.EventHandler(this.cboZoom_MouseEnter);
            this.cboZoom.LostFocus += new System.EventHandler(this.cboZoom_LostFocus);
            this.cboZoom.SelectionChangeCommitted += new System.EventHandler(this.cboZoom_SelectionChangeCommitted);
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // CompareDocsMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(1028, 693);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.tbrMain);
            this.Controls.Add(this.sbrMain);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mnuMain;
            this.Name = "CompareDocsMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.SizeChanged += new System.EventHandler(this.frmMain_SizeChanged);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.MouseLeave += new System.EventHandler(this.mnuMain_MouseLeave);
            this.panel1.ResumeLayout(false);
            this.groupbox_mod.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.browProcessed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.browProcessed_hidden)).EndInit();
            this.groupbox_org.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.groupBox_summary.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}

}
