/*
 * Exercises the Options dialog: editing every tab, the rule that the Default preference cannot be
 * overwritten, validation messages, and saving, switching and deleting named preferences. Results
 * are checked against Option.xml in the temp folder and against the settings of a main window
 * started afresh. Modal dialogs are answered by When, which polls open forms on a WinForms timer
 * and acts once on the first visible form of the wanted type. The static timers list lets the
 * constructor stop drivers that a failed test left running. Shown opens Option modelessly, so a
 * test can drive it step by step.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace CompareDocs.Tests
{
	public class OptionTests
	{
		/// <summary>
		/// Static so that it outlives each test instance and the next constructor can reach timers
		/// left over from a failed test.
		/// </summary>
		static readonly System.Collections.Generic.List<Timer> timers = new System.Collections.Generic.List<Timer>();

		// A driver a failed test left waiting must not act on the next test's dialogs.
		public OptionTests()
		{
			timers.ForEach(t => t.Stop());
			timers.Clear();
		}

		/// <summary>Runs act once on the first shown form of type T (a modal dialog the code under test opens).</summary>
		static void When<T>(Action<T> act) where T : Form
		{
			// Ticks every 50 ms on the UI thread, including during the modal loop of the dialog
			// the code under test opens.
			Timer t = new Timer { Interval = 50 };
			timers.Add(t);
			t.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f is T && f.Visible) { t.Stop(); act((T)f); return; }
			};
			t.Start();
		}

		static T F<T>(object o, string name) { return Helpers.Field<T>(o, name); }
		static void Click(object o, string handler, object sender = null) { Helpers.Call(o, handler, sender, EventArgs.Empty); }

		static void NameNextPreference(string name)
		{
			// Must be called before the click that shows SetPreference, since that dialog blocks
			// the call.
			When<SetPreference>(s => { F<TextBox>(s, "txtName").Text = name; F<Button>(s, "cmdOK").PerformClick(); });
		}

		static Option Shown(CompareDocsMain main)
		{
			// Shown modelessly so the test keeps control between clicks, with main as owner;
			// DoEvents lets pending messages run.
			Option o = new Option();
			o.Owner = main;
			o.Show();
			Application.DoEvents();
			return o;
		}

		static XmlElement Pref(string temp, string name)
		{
			XmlDocument x = new XmlDocument();
			x.Load(temp + "Option.xml");
			// The name goes into the XPath inside double quotes, so a name with an apostrophe such
			// as Bob's still matches.
			return (XmlElement)x.SelectSingleNode("//CompareOption/Preference[@Name=\"" + name + "\"]");
		}

		[Fact]
		public void ToolsOptionsKeepsEveryTabThroughOkAndTheNextStart()
		{
			string temp = Helpers.Fresh();
			CompareDocsMain main = Helpers.StartedMain();
			Helpers.Answer = DialogResult.Yes;	// "Default Preference cannot be changed! ... Save in New Preference?"
			When<Option>(o =>
			{
				F<CheckBox>(o, "chkIgnoreCase").Checked = true;
				F<CheckBox>(o, "chkSkipText").Checked = true;
				F<TextBox>(o, "txtSkip").Text = "foo|bar";
				F<TextBox>(o, "txtIgnoreDash").Text = "5";
				F<TextBox>(o, "txtHtmlTag").Text = "<B>";
				Click(o, "cmdSaveTag_Click");
				F<CheckBox>(o, "chkIgnoreBullet").Checked = true;
				F<TextBox>(o, "txtWordBullet").Text = "o";
				Click(o, "btnInsertWordBullet_Click");
				F<CheckBox>(o, "chkIgnoreSymbol").Checked = true;
				F<ComboBox>(o, "cboSymbol").Text = "§";
				F<TextBox>(o, "txtEquivalent").Text = "(S)";
				Click(o, "btnPasteSymbol_Click");
				// The palette opens modally inside ColorButton_Click, so its driver is armed
				// first.
				When<FancyColorDialog.ColorPaletteDialog>(p => F<Button[]>(p, "aButtons")[5].PerformClick());	// red
				Click(o, "ColorButton_Click", F<FancyColorDialog.ColorButton>(o, "btnMisMatch"));
				F<TextBox>(o, "txtOutgoingMail").Text = "localhost";
				F<TextBox>(o, "txtAcctName").Text = "me";
				F<TextBox>(o, "txtPwd").Text = "pw";
				F<TextBox>(o, "txtMailFrom").Text = "me@example.com";
				F<CheckBox>(o, "chkInsertBCC").Checked = true;
				F<RichTextBox>(o, "rtbSignature").Text = "Regards";
				// SetPreference opens after OK's question about Default, so its driver is armed
				// before the OK click.
				NameNextPreference("Mine");
				Click(o, "cmdOK_Click");
			});
			// Opens Option modally; the driver armed above fills it and presses OK.
			Helpers.Call(main, "mnuOption_Click", null, EventArgs.Empty);

			Assert.Equal(new[] { "Default Preference cannot be changed!\r\n\r\n Do you want to Save the current settings in New Preference?" }, Helpers.Messages.ToArray());
			XmlElement mine = Pref(temp, "Mine");
			Assert.Equal("On", mine.GetAttribute("Status"));
			Assert.Equal("Off", Pref(temp, "Default").GetAttribute("Status"));
			Assert.Equal("5", mine["General"]["IngnoreDash"].InnerText);
			Assert.Equal("me@example.com", mine["Mail"]["From"].InnerText);
			Assert.NotEqual("pw", mine["Mail"]["MailPassword"].InnerText);	// not in clear text, yet read back below
			foreach (CompareDocsMain m in new[] { main, Helpers.StartedMain() })	// now and at the next start
			{
				Assert.Equal("Mine", m.CurrentPreference);
				Assert.True(m.IgnoreCase);
				Assert.True(m.Skip);
				Assert.Equal("foo|bar", m.TextToSkip);
				Assert.Equal(5, m.IgnoreNoOfDashes);
				// Fields left untouched keep Default's values: 2 for dot leaders and -1 for
				// underscores.
				Assert.Equal(2, m.IgnoreNoOfDotLeader);
				Assert.Equal(-1, m.IgnoreNoOfUnderScore);
				// Ten tags: Default's 8 plus the <B> typed here and the </B> added with it.
				Assert.Equal(10, m.HTMLTags.Count);
				Assert.Contains("</B>", m.HTMLTags.ToArray());
				Assert.True(m.IgnoreBullet);
				Assert.Equal(new object[] { "o" }, m.WordBullet.ToArray());
				Assert.True(m.IgnoreSymbols);
				Assert.Equal("(S)", m.WordSymbol[3, 1]);
				Assert.Equal(new[] { Color.Red.ToArgb(), -16711681, -16711681 }, m.aArgbColor);
				// The palette's red also yields colour index 6 and hex FF0000 for marking in Word
				// and HTML.
				Assert.Equal(6, m.aColorIndex[0]);
				Assert.Equal("FF0000", m.aHex[0]);
				Assert.Equal("localhost|me|pw|me@example.com|True|Regards",
					string.Join("|", m.MailServer, m.AccountName, m.MailPwd, m.From, m.Bcc, m.Signature));
			}
		}

		[Fact]
		public void DefaultRefusesChangesAndBadInputGetsItsMessage()
		{
			string temp = Helpers.Fresh();
			CompareDocsMain main = Helpers.StartedMain();
			string before = File.ReadAllText(temp + "Option.xml");
			Option o = Shown(main);

			// Each bad entry below adds one message in this order: a negative dash count, a
			// non-number, a tag with a space, a mail server without an account name, then a sender
			// without a dotted domain.
			F<TextBox>(o, "txtIgnoreDash").Text = "-3";
			F<TextBox>(o, "txtIgnoreDot").Text = "x";
			F<TextBox>(o, "txtHtmlTag").Text = "<B C>";
			Click(o, "cmdSaveTag_Click");
			F<TextBox>(o, "txtOutgoingMail").Text = "localhost";
			Click(o, "cmdOK_Click");
			F<TextBox>(o, "txtAcctName").Text = "me";
			F<TextBox>(o, "txtMailFrom").Text = "me@example";
			Click(o, "cmdOK_Click");
			Assert.Equal(new[] { "Please enter a Positive Number!", "Please enter a Valid Number!", "Invalid HTML Tag!",
				"Please enter Account name", "\"Sender\" Email address is invalid." }, Helpers.Messages.ToArray());
			// The refused dash count leaves its checkbox cleared, and the refused sender is
			// emptied.
			Assert.False(F<CheckBox>(o, "chkIgnoreDashes").Checked);
			Assert.Equal("", F<TextBox>(o, "txtMailFrom").Text);

			// Default with changes: answering No leaves the dialog open and nothing stored.
			Helpers.Answer = DialogResult.No;
			Click(o, "cmdOK_Click");
			Application.DoEvents();
			// Index 5, because the five validation messages come first.
			Assert.StartsWith("Default Preference cannot be changed!", Helpers.Messages[5]);
			Assert.True(o.Visible);
			Assert.Equal(2, main.IgnoreNoOfDashes);
			// The file is unchanged, so answering No wrote nothing.
			Assert.Equal(before, File.ReadAllText(temp + "Option.xml"));
			// Answering Yes but cancelling the new name leaves it open and nothing stored too.
			Helpers.Answer = DialogResult.Yes;
			When<SetPreference>(s => F<Button>(s, "cmdCancel").PerformClick());
			Click(o, "cmdOK_Click");
			Application.DoEvents();
			Assert.True(o.Visible);
			Assert.Equal(before, File.ReadAllText(temp + "Option.xml"));

			// Reset All puts Default back in its reset state, which OK may save.
			Click(o, "btnReset_Click");
			F<TextBox>(o, "txtOutgoingMail").Text = "";
			Click(o, "cmdOK_Click");
			Assert.True(o.IsDisposed);
			Assert.Equal(7, Helpers.Messages.Count);
			Assert.Equal("On", Pref(temp, "Default").GetAttribute("Status"));
		}

		[Fact]
		public void PreferencesAreSavedSwitchedAndDeleted()
		{
			string temp = Helpers.Fresh();
			CompareDocsMain main = Helpers.StartedMain();
			Option o = Shown(main);
			ComboBox cbo = F<ComboBox>(o, "cboPreference");
			Button delete = F<Button>(o, "btnDeletePreference");
			CheckBox ignoreCase = F<CheckBox>(o, "chkIgnoreCase");
			// Delete stays disabled while Default is selected.
			Assert.False(delete.Enabled);

			ignoreCase.Checked = true;
			F<TextBox>(o, "txtMailFrom").Text = "me@example.com";
			F<TextBox>(o, "txtPwd").Text = "pw";
			NameNextPreference("Bob's");
			// Saving a named preference makes it current in the file at once.
			Click(o, "btnSavePreference_Click");
			Assert.Equal("On", Pref(temp, "Bob's").GetAttribute("Status"));
			Assert.True(delete.Enabled);
			NameNextPreference("Bob's");
			Click(o, "btnSavePreference_Click");
			// A duplicate name adds a message and stores nothing.
			Assert.Equal("Preference name already exist!", Helpers.Messages[0]);

			cbo.SelectedItem = "Default";
			// Setting SelectedItem raises no commit event, so the handler is called directly to
			// load the chosen preference.
			Click(o, "cboPreference_SelectionChangeCommitted");
			Assert.False(ignoreCase.Checked);
			Assert.Equal("", F<TextBox>(o, "txtMailFrom").Text);
			Assert.False(delete.Enabled);
			cbo.SelectedItem = "Bob's";
			Click(o, "cboPreference_SelectionChangeCommitted");
			Assert.True(ignoreCase.Checked);
			Assert.Equal("me@example.com", F<TextBox>(o, "txtMailFrom").Text);
			Assert.Equal("pw", F<TextBox>(o, "txtPwd").Text);

			// Deleting the current preference falls back to Default in the combo box, the form and
			// the file.
			Click(o, "btnDeletePreference_Click");
			Assert.Equal(new object[] { "Default" }, new System.Collections.ArrayList(cbo.Items).ToArray());
			Assert.False(ignoreCase.Checked);
			Assert.Null(Pref(temp, "Bob's"));
			Assert.Equal("On", Pref(temp, "Default").GetAttribute("Status"));
			Click(o, "cmdOK_Click");

			// A new main window reads Option.xml again, showing that the deletion persisted.
			CompareDocsMain next = Helpers.StartedMain();
			Assert.Equal(new object[] { "Default" }, next.Preferences.ToArray());
			Assert.False(next.IgnoreCase);
			Assert.Equal("", next.From);
		}
	}
}
