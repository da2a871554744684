/*
 * Covers the summary report: saving it through the Save dialog, and printing it and both files to
 * a PDF printer. Compared builds one pair of documents with exactly one entry of each kind and
 * runs Compare. WhenShown answers the modal dialog the program opens by polling open forms on a
 * WinForms timer. Printed notes the PDFs already present, runs the print action, then polls for
 * new PDFs and reads their text with pdftotext.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CompareDocs.Tests
{
	public class ReportTests
	{
		const string Text = "One two three four five six seven eight nine ten eleven twelve thirteen fourteen fifteen sixteen seventeen eighteen nineteen twenty.";

		/// <summary>Opens a source and a processed text as a user would and runs Compare; "four" gets an extra word, "ten" is dropped, "sixteen" changed.</summary>
		public static CompareDocsMain Compared(out string source, out string processed)
		{
			Helpers.Fresh();
			CompareDocsMain main = Helpers.StartedMain();
			source = OpenTests.Rtf(Text);
			// Gives exactly one entry of each kind: "extra" added, "ten" dropped, and "sixteen"
			// changed to "sixty".
			processed = OpenTests.Write("processed.txt", Text.Replace("four ", "four extra ").Replace("ten ", "").Replace("sixteen", "sixty"));
			OpenTests.Open(main, source, processed);
			Helpers.Call(main, "mnuCompareData_Click", null, EventArgs.Empty);
			return main;
		}

		/// <summary>Runs act on the first form that matches once it is shown (a modal dialog the program opens).</summary>
		public static void WhenShown(Func<Form, bool> match, Action<Form> act)
		{
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
			t.Tick += delegate
			{
				// Only visible forms count, so a dialog still being created is picked up on a
				// later tick.
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x));
				if (f == null)
					return;
				// Stopped before act, so a modal dialog opened inside act cannot fire the timer
				// again.
				t.Stop();
				act(f);
			};
			t.Start();
		}

		static Control Find(Control c, Func<Control, bool> match)
		{
			foreach (Control child in c.Controls)
			{
				// Depth-first search: a child that does not match is searched in turn, and the
				// first match found is returned.
				Control found = match(child) ? child : Find(child, match);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Answers the Save Summary Report dialog: a file name and Save, or Cancel.</summary>
		static void SaveAs(CompareDocsMain main, string path)
		{
			WhenShown(f => f.Text == "Save Summary Report", f =>
			{
				if (path != null)
					Find(f, c => c is ComboBox && c.Text == "SummaryReport.txt").Text = path;
				((Button)Find(f, c => c is Button && c.Text.Replace("&", "") == (path == null ? "Cancel" : "Save"))).PerformClick();
			});
			Helpers.Call(main, "mnuSave_Click", null, EventArgs.Empty);
		}

		[Fact]
		public void SaveWritesTheReportOfTheComparisonAndCancelWritesNothing()
		{
			string source, processed;
			CompareDocsMain main = Compared(out source, out processed);
			string dir = Path.GetDirectoryName(OpenTests.Write("x", ""));
			SaveAs(main, null);
			// Cancel leaves only "x", which was written just to learn the temp folder.
			Assert.Equal(new[] { "x" }, Directory.GetFiles(dir).Select(Path.GetFileName));

			SaveAs(main, Path.Combine(dir, "report.txt"));
			// Entries are listed with missing-in-source first, then missing-in-processed, then the
			// mismatch.
			Assert.Equal(new[] {
				"CompareDocs - Summary Report",
				"",
				"Source File    : " + source,
				"Processed File : " + processed,
				"Compared On    : " + main.dtNow,
				"",
				"Data Mismatch                  : 1",
				"Data Missing in Processed File : 1",
				"Data Missing in Source File    : 1",
				"Total                          : 3",
				"",
				"1. Data Missing in Source File | Source:  | Processed: extra",
				"2. Data Missing in Processed File | Source: ten | Processed: ",
				"3. Data Mismatch | Source: sixteen | Processed: sixty" }, File.ReadAllLines(Path.Combine(dir, "report.txt")));
			Assert.DoesNotContain(Helpers.Messages, m => m.StartsWith("Error"));
		}

		/// <summary>The texts of the PDFs the printer (CUPS with cups-pdf as the default queue) writes for the next count jobs.</summary>
		static string[] Printed(int count, Action print)
		{
			// The PDFs are looked for in HOME/PDF, where the printer setup writes them.
			string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
			string[] before = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0];
			print();
			// Up to 300 polls of 200 ms, about a minute; PDFs that are still being written give
			// empty text and are not counted until they can be read.
			for (int i = 0; i < 300; i++)
			{
				string[] pdfs = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf").Except(before).ToArray() : new string[0];
				string[] texts = pdfs.Select(PdfText).Where(t => t != "").ToArray();
				if (texts.Length >= count)
					return texts;
				Thread.Sleep(200);
			}
			throw new TimeoutException("no PDF in " + dir);
		}

		static string PdfText(string pdf)
		{
			Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
			string text = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			// The printer's fonts join "fi" and "fl" into ligatures.
			return p.ExitCode == 0 ? text.Replace("\uFB01", "fi").Replace("\uFB02", "fl") : "";
		}

		[Fact]
		public void PrintSummaryReportAndPrintFileLandOnThePdfPrinter()
		{
			string source, processed;
			CompareDocsMain main = Compared(out source, out processed);
			string report = Printed(1, () => Helpers.Call(main, "mnuPrintSR_Click", null, EventArgs.Empty)).Single();
			Assert.Contains("CompareDocs - Summary Report", report);
			Assert.Contains("3. Data Mismatch | Source: sixteen | Processed: sixty", report);

			// Print File prints both documents, so two PDFs are awaited.
			string[] files = Printed(2, () => Helpers.Call(main, "mnuPrint_Click", null, EventArgs.Empty));
			Assert.Contains(files, t => t.Contains("four five six seven eight nine ten eleven twelve"));
			Assert.Contains(files, t => t.Contains("four extra five six seven eight nine eleven twelve"));
			Assert.DoesNotContain(Helpers.Messages, m => m.StartsWith("Error"));
		}
	}
}
