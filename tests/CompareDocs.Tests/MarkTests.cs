/*
 * Checks that selecting a comparison entry highlights the differing words in both viewers. The
 * source side is a Word document, read one character at a time through HighlightColorIndex, and
 * the processed side is HTML spans with a background colour. Compared fixes a distinct colour for
 * each entry kind before comparing, so each kind can be told by its colour. Pump then yields to
 * the message loop so that timer-driven page updates land before the checks. Select, the filter
 * handlers and Find change the selected entry, and the two Marked overloads read back what is
 * highlighted.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace CompareDocs.Tests
{
	public class MarkTests
	{
		/// <summary>Opens the pair, sets the three colours (0 mismatch, 1 missing in processed, 2 missing in source) and compares.</summary>
		public static CompareDocsMain Compared(string source, string processed, bool bSymbols)
		{
			Helpers.Fresh();
			CompareDocsMain main = Helpers.StartedMain();
			OpenTests.Open(main, source, processed);
			// Both arrays are indexed by entry kind: 0 mismatch, 1 missing in processed, 2 missing
			// in source.
			main.aColorIndex = new[] { 7, 4, 3 };
			main.aHex = new[] { "FFFF00", "00FF00", "00FFFF" };
			main.IgnoreSymbols = bSymbols;
			Helpers.Call(main, "mnuCompareData_Click", null, EventArgs.Empty);
			Pump();
			return main;
		}

		/// <summary>Lets timer2 put the processed page in place.</summary>
		static void Pump()
		{
			// Thirty rounds of 10 ms, about 300 ms, with DoEvents letting timers tick on this
			// thread; a timer slower than that would leave the checks reading the previous page.
			for (int i = 0; i < 30; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		/// <summary>The highlighted characters of a Word document and their colour index.</summary>
		static string Marked(Word.Document doc, out int color)
		{
			StringBuilder sb = new StringBuilder();
			string text = doc.Content.Text;
			color = 0;
			// Each character is tested as its own one-character Range, so highlighted characters
			// are joined in order even across separate runs; color keeps the last nonzero index.
			for (int i = 0; i < text.Length; i++)
			{
				// Range takes its bounds as object arguments passed by ref.
				object s = i, e = i + 1;
				int c = (int)doc.Range(ref s, ref e).HighlightColorIndex;
				if (c != 0)
				{
					sb.Append(text[i]);
					color = c;
				}
			}
			return sb.ToString();
		}

		/// <summary>The text in spans of the processed page and their colour.</summary>
		static string Marked(CompareDocsMain main, out string hex)
		{
			string html = ((mshtml.IHTMLDocument2)main.browProcessed.Document).body.innerHTML;
			hex = "";
			StringBuilder sb = new StringBuilder();
			// Non-greedy and Singleline, so each span is read on its own even when it spans line
			// breaks; hex ends as the last span's colour, or empty when there is none.
			foreach (Match m in Regex.Matches(html, "<span style=\"background-color:#(\\w+)\">(.*?)</span>", RegexOptions.Singleline))
			{
				hex = m.Groups[1].Value;
				sb.Append(m.Groups[2].Value);
			}
			return sb.ToString();
		}

		/// <summary>Edit > Find, typing the text in its box and pressing OK.</summary>
		static void Find(CompareDocsMain main, string text)
		{
			// mnuFind_Click shows its dialog modally, so a timer on the same thread finds the form
			// by its title, fills every TextBox in it and sets DialogResult to close it.
			Timer answer = new Timer { Interval = 50 };
			answer.Tick += delegate
			{
				foreach (Form f in new System.Collections.Generic.List<Form>(System.Linq.Enumerable.OfType<Form>(Application.OpenForms)))
				{
					if (f.Text != "Find in Summary Report")
						continue;
					foreach (Control c in f.Controls)
						if (c is TextBox)
							c.Text = text;
					// Stopped before closing, so a later tick cannot touch another dialog.
					answer.Stop();
					f.DialogResult = DialogResult.OK;
				}
			};
			answer.Start();
			Helpers.Call(main, "mnuFind_Click", null, EventArgs.Empty);
			// Disposed only after the modal call has returned.
			answer.Dispose();
		}

		static void Select(CompareDocsMain main, int entry)
		{
			main.ImLb.SelectedIndex = entry;
			Pump();
		}

		[Fact]
		public void SelectingEachEntryHighlightsItInBothDocumentsInItsKindsColour()
		{
			// $, / and - get spaces around them for the comparison; © is replaced by (C).
			CompareDocsMain main = Compared(OpenTests.Rtf(@"Pay $5 \'a9 now red apple pie is very good today and we eat it all with pear/plum jam here, then old-style cake for you."),
				OpenTests.Write("p.txt", "Pay $5 (C) now green apple pie is very good today we eat it all with pear/plum jam here,\r\nthen extra old-style cake for you."), true);
			// Three entries: red and green as a mismatch, "and" missing from processed, and
			// "extra" added in processed.
			Assert.Equal(3, main.ImLb.Count);
			string hex;
			int color;

			Select(main, 0);
			Assert.Equal("red", Marked(main.NewWddoc, out color));
			Assert.Equal(7, color);
			Assert.Equal("green", Marked(main, out hex));
			Assert.Equal("FFFF00", hex);

			Select(main, 1);
			Assert.Equal("and", Marked(main.NewWddoc, out color));
			Assert.Equal(4, color);
			// A word missing from processed has nothing to mark on the processed side, and
			// likewise below for the source side.
			Assert.Equal("", Marked(main, out hex));

			Select(main, 2);
			Assert.Equal("", Marked(main.NewWddoc, out color));
			Assert.Equal("extra", Marked(main, out hex));
			Assert.Equal("00FFFF", hex);
		}

		[Fact]
		public void AWordOrHtmlProcessedFileIsMarkedAtTheRightPlace()
		{
			// With symbols not ignored, the whole differing run, its $ and % signs included, must
			// land on the original characters both in the source and in the .doc processed file
			// shown in NewBrowseDoc.
			CompareDocsMain main = Compared(OpenTests.Rtf(@"A-b 50% of (x) c/d $one 7$ z."), OpenTests.Write("p.doc", @"{\rtf1\ansi A-b 50% of (x) c/d %two 8% z.}"), false);
			Select(main, 0);
			int color;
			Assert.Equal("$one 7$", Marked(main.NewWddoc, out color));
			Assert.Equal("%two 8%", Marked(main.NewBrowseDoc, out color));

			// The "red" in the HTML title must not be marked; only the body's "blue", set apart
			// from "here" by a bold tag and a line break, is.
			main = Compared(OpenTests.Rtf("Top $1 line\nnext here red end"), OpenTests.Write("p.html",
				"<HTML><HEAD><TITLE>red</TITLE></HEAD><BODY><P>Top $1 line</P>\r\n<P>next <B>here</B> blue\r\n end</P></BODY></HTML>"), false);
			string hex;
			Assert.Equal("red", Marked(main.NewWddoc, out color));
			Assert.Equal("blue", Marked(main, out hex));
		}

		[Fact]
		public void FiltersShowOneKindAndFindSelectsTheNextMatch()
		{
			CompareDocsMain main = Compared(OpenTests.Rtf("one two three four five six seven eight nine ten eleven twelve thirteen fourteen fifteen sixteen seventeen eighteen nineteen"),
				OpenTests.Write("p.txt", "one 2 three four five six seven eight nine ten twelve thirteen fourteen fifteen sixteen seventeen extra eighteen nineteen"), false);
			// Handler names are in kind order, so the loop index is also the Type expected of the
			// shown row.
			string[] filters = { "mnuDataMismatch_Click", "mnuFilterProcessed_Click", "mnuFilterSource_Click" };
			for (int kind = 0; kind < 3; kind++)
			{
				Helpers.Call(main, filters[kind], null, EventArgs.Empty);
				Pump();
				Assert.Equal(1, main.ImLb.Count);
				Assert.Equal(0, main.ImLb.SelectedIndex);
				int color;
				string hex;
				// The entry shown is the row of that kind, and the documents show that row.
				Assert.Equal(kind, (int)Helpers.Field<DataRow[]>(main, "drCol")[0]["Type"]);
				Assert.Equal(new[] { "two", "eleven", "" }[kind], Marked(main.NewWddoc, out color));
				Assert.Equal(new[] { "2", "", "extra" }[kind], Marked(main, out hex));
			}
			// The button tagged 18 brings back all three entries and selects the first, as the
			// checks below show.
			Helpers.Call(main, "tbrMain_ButtonClick", null, new ToolBarButtonClickEventArgs(new ToolBarButton { Tag = "18" }));
			Assert.Equal(3, main.ImLb.Count);
			Assert.Equal(0, main.ImLb.SelectedIndex);

			// The uppercase query reaches entry 2, so the search ignores case; a miss keeps the
			// selection and adds one message.
			Find(main, "EXTRA");
			Assert.Equal(2, main.ImLb.SelectedIndex);
			Find(main, "eleven");
			Assert.Equal(1, main.ImLb.SelectedIndex);
			Find(main, "nowhere");
			Assert.Equal(1, main.ImLb.SelectedIndex);
			Assert.Equal(new[] { "Compared Successfully.", "Search text not found." }, Helpers.Messages.ToArray());

			// A new comparison shows all its entries again, and a filter then works on them.
			Helpers.Call(main, "mnuFilterSource_Click", null, EventArgs.Empty);
			// A new comparison must undo the filter; the filter call after it then works on the
			// new rows.
			Helpers.Call(main, "mnuCompareData_Click", null, EventArgs.Empty);
			Assert.Equal(3, main.ImLb.Count);
			Helpers.Call(main, "mnuFilterProcessed_Click", null, EventArgs.Empty);
			Assert.Equal(1, main.ImLb.Count);
			Assert.Contains("eleven", main.ImLb.Items[0].ToString());
		}
	}
}
