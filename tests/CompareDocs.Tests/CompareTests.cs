/*
 * Runs the compare feature through its own menu handler and checks the mismatch table, the icon
 * list that mirrors it and the summary label. Compare opens an RTF source and a plain-text
 * processed file in a new data folder, applying any options first. Rows turns each table row into
 * "Type:SourceText|ProcessedText" after checking its offsets.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CompareDocs.Tests
{
	public class CompareTests
	{
		const string Text = "One two three four five six seven eight nine ten eleven twelve thirteen fourteen fifteen sixteen seventeen eighteen nineteen twenty.";

		/// <summary>Opens a source and a processed text file as a user would and runs Tools > Compare Documents.</summary>
		static CompareDocsMain Compare(string source, string processed, Action<CompareDocsMain> options = null)
		{
			// A new data folder and cleared message record keep one test's options and message
			// boxes out of the next.
			Helpers.Fresh();
			CompareDocsMain main = Helpers.StartedMain();
			if (options != null)
				options(main);
			OpenTests.Open(main, OpenTests.Rtf(source), OpenTests.Write("processed.txt", processed));
			Helpers.Call(main, "mnuCompareData_Click", null, EventArgs.Empty);
			return main;
		}

		/// <summary>Each row as "Type:SourceText|ProcessedText", checking that the offsets find the texts again.</summary>
		static string[] Rows(CompareDocsMain main)
		{
			string org = Helpers.Field<string>(main, "orgText"), pro = Helpers.Field<string>(main, "ProText");
			DataTable dt = Helpers.Field<DataTable>(main, "dtMisMatch");
			// Each mismatch row must have exactly one list entry.
			Assert.Equal(dt.Rows.Count, main.ImLb.Count);
			return dt.Rows.Cast<DataRow>().Select(r =>
			{
				// Offsets must index orgText and ProText, so a wrong start or length fails here.
				Assert.Equal(r["SourceText"], org.Substring((int)r["SourceStart"], (int)r["SourceLength"]));
				Assert.Equal(r["ProcessedText"], pro.Substring((int)r["ProcessedStart"], (int)r["ProcessedLength"]));
				return r["Type"] + ":" + r["SourceText"] + "|" + r["ProcessedText"];
			}).ToArray();
		}

		[Fact]
		public void CompareListsAnInsertedADroppedAndAChangedWord()
		{
			CompareDocsMain main = Compare(Text, Text.Replace(" four ", " four extra ").Replace("ten ", "").Replace("sixteen", "sixty"));

			// Rows come in text order; type 2 is text only in processed, 1 only in source, 0 a
			// changed word.
			Assert.Equal(new[] { "2:|extra", "1:ten|", "0:sixteen|sixty" }, Rows(main));
			Assert.Equal("1. Data Missing in Source File: extra", main.ImLb.Items[0].ToString());
			// The entry's icon index follows the row's type, 2 here.
			Assert.Equal(2, ((DotNetRemoting.DotNetListBox.Entry)main.ImLb.Items[0]).ImageIndex);
			Assert.Equal(0, main.ImLb.SelectedIndex);
			Assert.Contains("Compared Successfully.", Helpers.Messages);
			Assert.Contains("Data Mismatch : 1", main.lblSummaryReport.Text);
			Assert.Contains("Missing in Source : 1", main.lblSummaryReport.Text);

			// A second run rebuilds the list instead of appending, so the count stays 3.
			Helpers.Call(main, "mnuCompareData_Click", null, EventArgs.Empty);
			Assert.Equal(3, main.ImLb.Count);
		}

		[Fact]
		public void DifferencesAreResynchronisedWithTheRightKinds()
		{
			CompareDocsMain main = Compare("Alpha " + Text + " end", Text.Replace("six seven eight", "").Replace("sixteen", "six teen").Replace("nineteen", "ninteen") + " end of it");

			// A dropped three-word run gives one row, not three; "of it" after the shared "end" is
			// type 2.
			Assert.Equal(new[] { "1:Alpha|", "1:six seven eight|", "0:sixteen|six teen", "0:nineteen|ninteen", "2:|of it" }, Rows(main));
			Assert.Contains("Missing in Processed : 2", main.lblSummaryReport.Text);
		}

		[Fact]
		public void IdenticalFilesListNothingAndIgnoreCaseAndIgnoreBulletDecide()
		{
			Assert.Empty(Rows(Compare(Text, Text)));
			Assert.Equal(new[] { "0:Seven|seven" }, Rows(Compare(Text.Replace("seven ", "Seven "), Text)));
			Assert.Empty(Rows(Compare(Text.Replace("seven ", "Seven "), Text, m => m.IgnoreCase = true)));
			// Without IgnoreBullet, "o" and "*" count as words.
			Assert.Equal(new[] { "1:o|", "2:|*" }, Rows(Compare("o " + Text, Text.Replace(" six ", " * six "))));
			Assert.Empty(Rows(Compare("o " + Text, Text.Replace(" six ", " * six "), m => { m.IgnoreBullet = true; m.WordBullet = new ArrayList { "o" }; m.ASCIIBullet = new ArrayList { "*" }; })));
		}

		[Fact]
		public void StopEndsALongRunKeepingWhatWasFound()
		{
			// 60000 words make the run long enough to be stopped midway.
			string source = string.Join(" ", Enumerable.Range(0, 60000).Select(i => "w" + i));
			Timer stop = new Timer { Interval = 20 };
			// Clicks Stop only once progress has moved, and stops the timer first so it clicks
			// once.
			stop.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f is Stop && Helpers.Field<ProgressBar>(f, "prgCompare").Value > 0)
					{
						stop.Stop();
						Helpers.Field<Button>(f, "btnStop").PerformClick();
					}
			};
			stop.Start();
			// Every word ending in 0 changes, 6000 in all, so a full run lists 6000 rows and a
			// stopped one fewer.
			CompareDocsMain main = Compare(source, source.Replace("0 ", "0x "));

			Assert.DoesNotContain("Compared Successfully.", Helpers.Messages);
			Assert.InRange(main.ImLb.Count, 1, 5999);
			Assert.All(Rows(main), r => Assert.Matches(@"^0:w\d*0\|w\d*0x$", r));
		}
	}
}
