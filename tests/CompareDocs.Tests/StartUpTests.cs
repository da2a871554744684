/*
 * Checks a clean start: Option.xml is created in the temp folder, and the main window loads the
 * Default preference's values from it. Also checks that the licence check refuses with a reinstall
 * message when no record exists.
 */
using System.IO;
using System.Xml;
using Xunit;

namespace CompareDocs.Tests
{
	public class StartUpTests
	{
		[Fact]
		public void StartUpLoadsTheDefaultPreferenceAndPutsOptionXmlInTheTempFolder()
		{
			string temp = Helpers.Fresh();
			CompareDocsMain main = Helpers.StartedMain();

			Assert.True(File.Exists(temp + "Option.xml"));
			Assert.Equal("Default", main.CurrentPreference);
			Assert.Equal(new object[] { "Default" }, main.Preferences.ToArray());
			Assert.False(main.IgnoreCase);
			Assert.Equal(2, main.IgnoreNoOfDashes);
			Assert.Equal(-1, main.IgnoreNoOfUnderScore);
			Assert.True(main.CompareWithWord && main.CompareWithHTML && main.CompareWithASCII);
			Assert.Equal(8, main.HTMLTags.Count);
			Assert.Equal("(TM)", main.WordSymbol[1, 1]);
			Assert.Equal(new[] { 3, 3, 3 }, main.aColorIndex);
			Assert.Equal("00FFFF", main.aHex[2]);
			Assert.Equal(main.MainFormTitle, main.Text);
			Assert.Equal(5, Helpers.Field<System.Windows.Forms.StatusBar>(main, "sbrMain").Panels.Count);
		}

		[Fact]
		public void TheLicenceCheckRefusesWithoutARecord()
		{
			Helpers.Fresh();
			string cat = "", sr = "";
			// Fresh leaves no licence record, so ExpiryDate returns false and shows one message.
			Assert.False(new General().ExpiryDate(ref cat, ref sr));
			Assert.Contains("Re-Install the Application", Helpers.Messages[0]);
		}
	}
}
