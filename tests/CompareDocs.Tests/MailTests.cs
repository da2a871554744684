/*
 * Drives the Mail dialog end to end against a local SMTP server that runs as a Node process and
 * saves each message it receives as a file in a temporary folder. SendMail arms a
 * ReportTests.WhenShown timer before calling the menu handler, because Mail is modal and that
 * handler returns only once the form closes. The timer then fills the fields and presses Send.
 * Attachments reads a saved message back into file names and decoded contents, which are compared
 * with the files on disk. Other tests cover the Options-first flow when no sender is set, and the
 * address validators.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace CompareDocs.Tests
{
	public class MailTests
	{
		/// <summary>Starts the SMTP stand-in (stubs/smtp) on 127.0.0.1:25, saving each message in dir.</summary>
		static Process StartSmtp(string dir)
		{
			// Walks up from the test binaries' folder until stubs/smtp/server.js is found; the
			// TrimEnd keeps GetDirectoryName from only stripping a trailing slash.
			string root = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(root, "stubs/smtp/server.js")))
				root = Path.GetDirectoryName(root.TrimEnd('/'));
			ProcessStartInfo psi = new ProcessStartInfo("node", "\"" + Path.Combine(root, "stubs/smtp/server.js") + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
			psi.EnvironmentVariables["SMTP_DIR"] = dir;
			Process p = Process.Start(psi);
			// Blocks until the server prints its first line, so nothing is sent before it listens;
			// any other first line fails the test here.
			Assert.StartsWith("smtp stand-in listening on", p.StandardOutput.ReadLine());
			return p;
		}

		/// <summary>File > Send Mail; once Mail is shown, fills it and presses Send with each To in turn (it stays open after an error).</summary>
		static void SendMail(CompareDocsMain main, Action<Mail> fill, params string[] toAddresses)
		{
			// The watcher must be armed before mnuMail_Click, since that call shows Mail modally
			// and does not return until the form is closed.
			ReportTests.WhenShown(f => f is Mail, f =>
			{
				fill((Mail)f);
				// Every address is tried in the same open form; after a validation error the form
				// stays open, so later attempts keep what fill typed.
				foreach (string to in toAddresses)
				{
					Helpers.Field<TextBox>(f, "txtTo").Text = to;
					Helpers.Call(f, "btnSend_Click", null, EventArgs.Empty);
				}
			});
			Helpers.Call(main, "mnuMail_Click", null, EventArgs.Empty);
		}

		/// <summary>The attachments of a saved message: file name and decoded text.</summary>
		static string[] Attachments(string eml)
		{
			// Captures the quoted file name and the base64 body that follows the blank line; the
			// body ends at the first character outside the base64 alphabet and line breaks, such
			// as a boundary's dashes.
			return Regex.Matches(eml, "filename=\"([^\"]+)\"\r?\nContent-Transfer-Encoding: Base64\r?\n\r?\n([A-Za-z0-9+/=\r\n]+)")
				.Cast<Match>().Select(m => m.Groups[1].Value + ":" + Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[2].Value))).ToArray();
		}

		[Fact]
		public void SendDeliversTheReportAndBothFilesToTheLocalServer()
		{
			string source, processed;
			CompareDocsMain main = ReportTests.Compared(out source, out processed);
			main.From = "me@example.com";
			main.MailServer = "localhost";
			main.AccountName = "me";
			main.MailPwd = "secret";
			string dir = Path.Combine(Path.GetTempPath(), "cdmail-" + Guid.NewGuid().ToString("N"));
			Process smtp = StartSmtp(dir);
			try
			{
				SendMail(main, m =>
				{
					Helpers.Field<TextBox>(m, "txtCc").Text = "boss@example.com";
					Helpers.Field<RichTextBox>(m, "txtBody").Text = "The report is attached.";
				}, "", "you@example", "you@example.com");
				// Skip(1) passes over the message the comparison left; the empty To and the
				// address without a dotted domain each add one error before the third address goes
				// out.
				Assert.Equal(new[] { "\"To\" field is empty!", "\"To\" Email Address is invalid!" }, Helpers.Messages.Skip(1));

				// Single also proves that the two refused attempts delivered nothing.
				string eml = File.ReadAllText(Directory.GetFiles(dir).Single());
				Assert.Contains("From: <me@example.com>\r\nTo: <you@example.com>\r\nCc: <boss@example.com>\r\nSubject: CompareDocs - Summary Report\r\n", eml);
				Assert.Contains("\r\n\r\nThe report is attached.", eml);
				string report = Path.GetTempFileName();
				// The report is generated again to obtain the expected attachment text; the same
				// comparison and dtNow give the same content.
				Assert.True(main.GenerateSummaryReport(report));
				report = File.ReadAllText(report);
				Assert.Equal(new[] { "source.rtf:" + File.ReadAllText(source), "processed.txt:" + File.ReadAllText(processed), "SummaryReport.txt:" + report }, Attachments(eml));
				Assert.False(File.Exists(CompareDocsMain.TempPath() + "SummaryReport.txt"));

				// An unchecked attachment is left out.
				File.Delete(Directory.GetFiles(dir).Single());
				// Clearing ckBxSf drops source.rtf, as the expected name list below shows.
				SendMail(main, m => Helpers.Field<CheckBox>(m, "ckBxSf").Checked = false, "you@example.com");
				Assert.Equal(new[] { "processed.txt", "SummaryReport.txt" }, Attachments(File.ReadAllText(Directory.GetFiles(dir).Single())).Select(a => a.Split(':')[0]));

				// A send that fails (an attached file is gone) keeps Mail open with what was typed.
				File.Delete(processed);
				// bKept is read only after mnuMail_Click returns, which needs the form closed;
				// closing it inside the callback is what lets the test go on.
				bool bKept = false;
				ReportTests.WhenShown(f => f is Mail, f =>
				{
					Helpers.Field<TextBox>(f, "txtTo").Text = "you@example.com";
					Helpers.Call(f, "btnSend_Click", null, EventArgs.Empty);
					bKept = f.Visible && Helpers.Field<TextBox>(f, "txtTo").Text == "you@example.com";
					if (bKept)
						f.Close();
				});
				Helpers.Call(main, "mnuMail_Click", null, EventArgs.Empty);
				Assert.True(bKept);
				// Still one file, so the failed send delivered nothing.
				Assert.Single(Directory.GetFiles(dir));
			}
			finally
			{
				// Killed in finally so that a failing assertion does not leave the server running
				// and holding the port.
				smtp.Kill();
			}
		}

		[Fact]
		public void WithoutASenderTheMailOptionsComeFirst()
		{
			Helpers.Fresh();
			CompareDocsMain main = Helpers.StartedMain();
			OpenTests.Open(main, OpenTests.Rtf("a b"), OpenTests.Write("p.txt", "a c"));
			int iMails = 0;
			ReportTests.WhenShown(f => f is Mail, f => { iMails++; f.Close(); });
			// Cancel in the Options: no sender, no Mail.
			ReportTests.WhenShown(f => f is Option, f => Helpers.Field<Button>(f, "cmdCancel").PerformClick());
			Helpers.Call(main, "mnuMail_Click", null, EventArgs.Empty);
			Assert.Equal(0, iMails);

			ReportTests.WhenShown(f => f is Option, f =>
			{
				Helpers.Field<TextBox>(f, "txtMailFrom").Text = "me@example.com";
				Helpers.Field<Button>(f, "cmdOK").PerformClick();
			});
			Helpers.Call(main, "mnuMail_Click", null, EventArgs.Empty);
			Assert.Equal("me@example.com", main.From);
			Assert.Equal(1, iMails);
		}

		[Theory]
		[InlineData("a.b_c@mail.example.com", true)]
		[InlineData("  ", true)]
		[InlineData("ab@my_host.com", true)]
		[InlineData("a_b@x-y.com", false)]
		[InlineData("ab.example.com", false)]
		[InlineData("@example.com", false)]
		[InlineData("a@b@example.com", false)]
		[InlineData("ab@example", false)]
		[InlineData("a b@example.com", false)]
		[InlineData("ab@.example.com", false)]
		[InlineData("a..b@example.com", false)]
		[InlineData("a+b@example.com", false)]
		public void ValidateAddressRules(string address, bool valid)
		{
			// The cases fix the rules as they stand, including that a blank address passes and a
			// plus sign fails; any change to the validator must update this table.
			Assert.Equal(valid, Mail.ValidateAddress(address));
		}

		[Fact]
		public void ValidateChecksEachAddressOfAList()
		{
			Mail mail = new Mail("s.rtf", "p.txt");
			// Validate is not public, so it is looked up by name with a single string parameter.
			System.Reflection.MethodInfo validate = typeof(Mail).GetMethod("Validate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(string) }, null);
			// The list is split on semicolons; a trailing separator and spaces are accepted, but
			// one bad address in either position fails the whole list.
			Assert.True((bool)validate.Invoke(mail, new object[] { "a@example.com; b@example.org;" }));
			Assert.False((bool)validate.Invoke(mail, new object[] { "a@example.com;b@example" }));
			Assert.False((bool)validate.Invoke(mail, new object[] { "a@example;b@example.com" }));
		}
	}
}
