/*
 * Starts the program and prepares the main form once the licence check passes. frmMain_Load runs
 * the check, then StartUp sets up the status bar and title and calls LoadOptions. LoadOptions
 * makes sure the temp folder and Option.xml exist, then copies the active preference's settings
 * into fields. The Option and Mail dialogs and the comparison code reach those fields through the
 * properties at the end. Toolbar clicks are routed to the matching menu handlers, and the Caps and
 * Num panels follow KeyState events that arrive off the form's thread.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace CompareDocs
{
	public partial class CompareDocsMain : Form
	{
		/// <summary>
		/// Windows Forms with ActiveX controls such as the web browsers needs a single-threaded
		/// apartment on the main thread.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new CompareDocsMain());
		}

		#region Start-up
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// The licence check comes first; without a valid record the program closes.
			if (!objGen.ExpiryDate(ref ProdCategory, ref ProdSrNo))
			{
				// Close is posted rather than called, so the form closes after Load has returned
				// instead of in the middle of it.
				this.BeginInvoke(new MethodInvoker(this.Close));
				return;
			}
			// Reached only when ExpiryDate returned true; ProdCategory and ProdSrNo were filled
			// through ref and are shown later in the About box.
			StartUp();
		}

		/// <summary>
		/// Everything start-up does behind the licence check: the status bar, the title and the
		/// active preference from Option.xml.
		/// </summary>
		public void StartUp()
		{
			// Panels appear in this order; panMessage springs to take whatever width the others
			// leave.
			sbrMain.Panels.AddRange(new StatusBarPanel[] { firstPart, secondPart, panMessage, panCaps, panNum });
			panMessage.AutoSize = StatusBarPanelAutoSize.Spring;
			// KeyChanged only reports later changes, so the current state of both keys is read
			// once here.
			panCaps.Text = keyStateCaps.KeyStatus() ? "CAPS" : "";
			panNum.Text = keyStateNum.KeyStatus() ? "NUM" : "";
			this.Text = MainFormTitle;
			LoadOptions();
		}

		/// <summary>
		/// The program's temp folder: the parent of the InternetCache folder plus "Temp\", as
		/// SelectDocs, Mail and Option derive it.
		/// </summary>
		public static string TempPath()
		{
			// Example: an InternetCache path "C:\A\B\INetCache" gives "C:\A\B\Temp\", which keeps
			// its trailing backslash so file names can be appended directly.
			string sTempPath = General.FolderPath(Environment.SpecialFolder.InternetCache);
			return sTempPath.Substring(0, sTempPath.LastIndexOf("\\")) + "\\Temp\\";
		}

		/// <summary>
		/// Fills the option properties from the Preference whose Status is "On" in Option.xml. The
		/// default that ships with the program is put there first when there is none.
		/// </summary>
		private void LoadOptions()
		{
			string sPath = TempPath();
			// Created first so that File.Create below has a folder to write into.
			if (!Directory.Exists(sPath))
				Directory.CreateDirectory(sPath);
			// The shipped default is copied only when the file is absent, so an existing
			// Option.xml is never overwritten here.
			if (!File.Exists(sPath + "Option.xml"))
			{
				using (Stream stDefault = typeof(CompareDocsMain).Assembly.GetManifestResourceStream("CompareDocs.Option.xml"))
				using (FileStream fsOption = File.Create(sPath + "Option.xml"))
					stDefault.CopyTo(fsOption);
			}
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(sPath + "Option.xml");

			// Holds every Preference name in document order, the active one included.
			aPreference = new ArrayList();
			foreach (XmlElement xmlPref in xmlDoc.DocumentElement.SelectNodes("//CompareOption/Preference"))
				aPreference.Add(xmlPref.GetAttribute("Name"));
			// When several Preferences are marked On, SelectSingleNode returns the first one.
			XmlElement pref = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("//CompareOption/Preference[@Status='On']");
			sPreferenceName = pref.GetAttribute("Name");

			// Element names are looked up exactly as written, so they must stay in step with
			// Option.xml and with the code that writes it.
			XmlNode general = pref["General"];
			// Convert.ToBoolean accepts "True" or "False" in any letter case and throws on any
			// other text.
			bIgnoreCase = Convert.ToBoolean(general["IngnoreCase"].InnerText);
			sTextToSkip = general["Skip"].InnerText;
			// Skip keeps the text to skip in its content and the on or off switch in its Status
			// attribute.
			bSkip = Convert.ToBoolean(((XmlElement)general["Skip"]).GetAttribute("Status"));
			iIgnoreNoOfDashes = Convert.ToInt32(general["IngnoreDash"].InnerText);
			bIgnoreEmDash = Convert.ToBoolean(general["IgnoreEmDash"].InnerText);
			iIgnoreNoOfUnderScore = Convert.ToInt32(general["IngnoreUnderScore"].InnerText);
			iIgnoreNoOfDotLeader = Convert.ToInt32(general["IngnoreDot"].InnerText);
			iIgnoreNoOfEquals = Convert.ToInt32(general["IngnoreEqaulSign"].InnerText);
			bIgnorePageNumberHeader = Convert.ToBoolean(general["IngnorePageNumberHeader"].InnerText);
			bIgnorePageNumberFooter = Convert.ToBoolean(general["IngnorePageNumberFooter"].InnerText);
			bCompareWithWord = Convert.ToBoolean(general["CompareWordWith"]["MSWord"].InnerText);
			bCompareWithHTML = Convert.ToBoolean(general["CompareWordWith"]["HTMLFile"].InnerText);
			bCompareWithASCII = Convert.ToBoolean(general["CompareWordWith"]["ASCII"].InnerText);

			aHTMLTags = TextsOf(pref["Tags"]);
			bIgnoreBullet = Convert.ToBoolean(pref["Bullets"].GetAttribute("Status"));
			aWordBullet = TextsOf(pref["Bullets"]["WORDBullets"]);
			aHTMLBullet = TextsOf(pref["Bullets"]["HTMLBullets"]);
			aASCIIBullet = TextsOf(pref["Bullets"]["ASCIIBullets"]);

			bIgnoreSymbols = Convert.ToBoolean(pref["Symbols"].GetAttribute("Status"));
			XmlNodeList symbols = pref["Symbols"].ChildNodes;
			// One row per child of Symbols: column 0 holds the symbol to replace and column 1
			// holds its equivalent.
			sSymbol = new string[symbols.Count, 2];
			for (int i = 0; i < symbols.Count; i++)
			{
				sSymbol[i, 0] = ((XmlElement)symbols[i]).GetAttribute("SymbolToBeReplaced");
				sSymbol[i, 1] = ((XmlElement)symbols[i]).GetAttribute("SymbolEquivalent");
			}

			// Same index order as Option.SetColor: 0 data mismatch, 1 missing in processed, 2
			// missing in source.
			string[] sColors = { "DataMisMatch", "MissInProcess", "MissInSource" };
			for (int i = 0; i < sColors.Length; i++)
			{
				XmlElement color = pref["HighlightingColor"][sColors[i]];
				// The same colour is kept three ways under one index: an integer in the element
				// text, plus the ColorIndex and Hex attributes.
				aArgbColor[i] = Convert.ToInt32(color.InnerText);
				aColorIndex[i] = Convert.ToInt32(color.GetAttribute("ColorIndex"));
				aHex[i] = color.GetAttribute("Hex");
			}

			XmlNode mail = pref["Mail"];
			sMailServer = mail["MailServer"].InnerText;
			sAcctname = mail["AccountName"].InnerText;
			// The stored password text passes through General.UnprotectPassword before it is kept.
			sMailPwd = General.UnprotectPassword(mail["MailPassword"].InnerText);
			// An empty From makes mnuMail_Click open the mail Options before Mail.
			sFrom = mail["From"].InnerText;
			bBcc = Convert.ToBoolean(mail["Bcc"].InnerText);
			sSignature = mail["Signature"].InnerText;
		}

		/// <summary>
		/// Returns the inner text of each child node in document order; a node with no children
		/// gives an empty list.
		/// </summary>
		private static ArrayList TextsOf(XmlNode node)
		{
			ArrayList aTexts = new ArrayList();
			foreach (XmlNode child in node.ChildNodes)
				aTexts.Add(child.InnerText);
			return aTexts;
		}
		#endregion

		/// <summary>
		/// Creates the mismatch list in the summary pane, below its label.
		/// </summary>
		private void ImLb_reset()
		{
			// Each call builds a new list box and attaches the selection handler to it.
			ImLb = new DotNetRemoting.DotNetListBox();
			ImLb.ImageList = imageList1;
			ImLb.Dock = DockStyle.Fill;
			ImLb.SelectedIndexChanged += new System.EventHandler(this.ImLb_SelectedIndexChanged);
			groupBox_summary.Controls.Add(ImLb);
			// Docking is laid out in reverse z-order, so bringing the list to the front makes Fill
			// take the space left after the label.
			ImLb.BringToFront();
		}

		/// <summary>
		/// Each toolbar button does what its menu item does; the Tag names the button.
		/// </summary>
		private void tbrMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Tags without a case, such as separators, fall through and do nothing.
			switch (e.Button.Tag.ToString())
			{
				case "1": mnuOpen_Click(sender, e); break;
				case "2": mnuCompareData_Click(sender, e); break;
				case "3": mnuMail_Click(sender, e); break;
				case "4": mnuSummaryReport_Click(sender, e); break;
				case "5": mnuSplitter_Click(sender, e); break;
				case "7": mnuPrint_Click(sender, e); break;
				case "9": mnuPrintSR_Click(sender, e); break;
				case "14": mnuAbout_Click(sender, e); break;
				case "15": mnuFilterSource_Click(sender, e); break;
				case "16": mnuFilterProcessed_Click(sender, e); break;
				case "17": mnuDataMismatch_Click(sender, e); break;
				case "18": mnuAllMismatch_Click(sender, e); break;
			}
		}

		#region Status bar
		// KeyState raises KeyChanged on a timer thread, so the panels are set on the form's thread.
		private void keyStateCaps_KeyChanged(object sender, BravoVo.KeyChangedEventArgs e)
		{
			// BeginInvoke needs a window handle, so an event arriving before the handle exists is
			// dropped. KeyStatus is then read on the form's thread.
			if (this.IsHandleCreated)
				this.BeginInvoke(new MethodInvoker(delegate { panCaps.Text = keyStateCaps.KeyStatus() ? "CAPS" : ""; }));
		}

		private void keyStateNum_KeyChanged(object sender, BravoVo.KeyChangedEventArgs e)
		{
			if (this.IsHandleCreated)
				this.BeginInvoke(new MethodInvoker(delegate { panNum.Text = keyStateNum.KeyStatus() ? "NUM" : ""; }));
		}
		#endregion

		#region Options
		/// <summary>
		/// Plain pass-throughs with no checks; the next LoadOptions overwrites whatever was set
		/// here.
		/// </summary>
		public bool IgnoreCase { get { return bIgnoreCase; } set { bIgnoreCase = value; } }
		public bool Skip { get { return bSkip; } set { bSkip = value; } }
		public string TextToSkip { get { return sTextToSkip; } set { sTextToSkip = value; } }
		public bool CompareWithWord { get { return bCompareWithWord; } set { bCompareWithWord = value; } }
		public bool CompareWithHTML { get { return bCompareWithHTML; } set { bCompareWithHTML = value; } }
		public bool CompareWithASCII { get { return bCompareWithASCII; } set { bCompareWithASCII = value; } }
		public bool IgnorePageNumberHeader { get { return bIgnorePageNumberHeader; } set { bIgnorePageNumberHeader = value; } }
		public bool IgnorePageNumberFooter { get { return bIgnorePageNumberFooter; } set { bIgnorePageNumberFooter = value; } }
		public int IgnoreNoOfDashes { get { return iIgnoreNoOfDashes; } set { iIgnoreNoOfDashes = value; } }
		public int IgnoreNoOfUnderScore { get { return iIgnoreNoOfUnderScore; } set { iIgnoreNoOfUnderScore = value; } }
		public int IgnoreNoOfDotLeader { get { return iIgnoreNoOfDotLeader; } set { iIgnoreNoOfDotLeader = value; } }
		public int IgnoreNoOfEquals { get { return iIgnoreNoOfEquals; } set { iIgnoreNoOfEquals = value; } }
		public bool IgnoreEmDash { get { return bIgnoreEmDash; } set { bIgnoreEmDash = value; } }
		public bool IgnoreBullet { get { return bIgnoreBullet; } set { bIgnoreBullet = value; } }
		/// <summary>
		/// The ArrayList and array properties hand out the stored object itself, so changing its
		/// contents changes the form's option directly.
		/// </summary>
		public ArrayList WordBullet { get { return aWordBullet; } set { aWordBullet = value; } }
		public ArrayList HTMLBullet { get { return aHTMLBullet; } set { aHTMLBullet = value; } }
		public ArrayList ASCIIBullet { get { return aASCIIBullet; } set { aASCIIBullet = value; } }
		public bool IgnoreSymbols { get { return bIgnoreSymbols; } set { bIgnoreSymbols = value; } }
		public string[,] WordSymbol { get { return sSymbol; } set { sSymbol = value; } }
		public ArrayList HTMLTags { get { return aHTMLTags; } set { aHTMLTags = value; } }
		public ArrayList Preferences { get { return aPreference; } set { aPreference = value; } }
		public string CurrentPreference { get { return sPreferenceName; } set { sPreferenceName = value; } }
		public string From { get { return sFrom; } set { sFrom = value; } }
		public string MailServer { get { return sMailServer; } set { sMailServer = value; } }
		public string MailPwd { get { return sMailPwd; } set { sMailPwd = value; } }
		public string AccountName { get { return sAcctname; } set { sAcctname = value; } }
		public bool Bcc { get { return bBcc; } set { bBcc = value; } }
		public string Signature { get { return sSignature; } set { sSignature = value; } }
		#endregion
	}
}
