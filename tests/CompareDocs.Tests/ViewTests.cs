/*
 * Exercises the main window's view controls on a shown form: the toolbar, status bar and report
 * panel toggles, the splitter layout, the zoom box, file label shortening and help texts.
 * ShownMain strips the Load handler by reflection, through Component.Events and Form's LoadEvent
 * key, before Show, so the licence check does not run. Button finds toolbar buttons by their Tag
 * string and calls the click handler as the toolbar would.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CompareDocs.Tests
{
	public class ViewTests
	{
		/// <summary>A started main window on screen; its Load (the licence check) is taken off first.</summary>
		static CompareDocsMain ShownMain()
		{
			CompareDocsMain main = Helpers.StartedMain();
			// Events is Component's protected handler list and LoadEvent is Form's private static
			// key; removing the delegate stored under that key keeps Show from raising the check.
			EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main, null);
			object key = typeof(Form).GetField("LoadEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			events.RemoveHandler(key, events[key]);
			// A fixed normal-state size keeps the half-size layout checks predictable.
			main.WindowState = FormWindowState.Normal;
			main.Size = new System.Drawing.Size(1000, 700);
			main.Show();
			Application.DoEvents();
			return main;
		}

		static T F<T>(CompareDocsMain main, string name) { return Helpers.Field<T>(main, name); }

		static void Button(CompareDocsMain main, string tag)
		{
			// Every button carrying that tag gets a click.
			foreach (ToolBarButton b in main.tbrMain.Buttons)
				if ((string)b.Tag == tag)
					Helpers.Call(main, "tbrMain_ButtonClick", main.tbrMain, new ToolBarButtonClickEventArgs(b));
		}

		[Fact]
		public void ViewItemsAndToolbarButtonsShowAndHideTheirPartsAndKeepTheCheckMarks()
		{
			Helpers.Fresh();
			using (CompareDocsMain main = ShownMain())
			{
				Helpers.Call(main, "mnuToolbar_Click", main, EventArgs.Empty);
				// One check covers all three: the toolbar, its menu tick and panel3 are hidden
				// together.
				Assert.False(main.tbrMain.Visible || F<MenuItem>(main, "mnuToolbar").Checked || F<Panel>(main, "panel3").Visible);
				Helpers.Call(main, "mnuStatusbar_Click", main, EventArgs.Empty);
				Assert.False(F<StatusBar>(main, "sbrMain").Visible || F<MenuItem>(main, "mnuStatusbar").Checked);
				Button(main, "4");
				Assert.False(F<Panel>(main, "panel2").Visible || main.mnuSummaryReport.Checked);
				Helpers.Call(main, "mnuToolbar_Click", main, EventArgs.Empty);
				Helpers.Call(main, "mnuStatusbar_Click", main, EventArgs.Empty);
				Button(main, "4");
				Assert.True(main.tbrMain.Visible && F<StatusBar>(main, "sbrMain").Visible && F<Panel>(main, "panel2").Visible && main.mnuSummaryReport.Checked);

				Panel panel1 = F<Panel>(main, "panel1");
				// Tag 5 ticks mnuSplitter and stacks the documents top and bottom; pressing it
				// again returns them side by side.
				Button(main, "5");
				Assert.True(F<MenuItem>(main, "mnuSplitter").Checked);
				Assert.Equal(DockStyle.Top, main.groupbox_org.Dock);
				Assert.Equal(panel1.ClientSize.Height / 2, main.groupbox_org.Height);
				// The processed document gets the rest, below the bar.
				Assert.True(main.groupbox_mod.Top > main.groupbox_org.Bottom && main.groupbox_mod.Height > panel1.ClientSize.Height / 3);
				Button(main, "5");
				Assert.False(F<MenuItem>(main, "mnuSplitter").Checked);
				Assert.Equal(DockStyle.Left, main.groupbox_org.Dock);
				Assert.Equal(panel1.ClientSize.Width / 2, main.groupbox_org.Width);
				Assert.True(main.groupbox_mod.Left > main.groupbox_org.Right && main.groupbox_mod.Width > panel1.ClientSize.Width / 3);
			}
		}

		[Fact]
		public void TheZoomBoxZoomsBothViewersWhateverACompareLeftAnOpenShowsBothAt100AndWrongEntriesAreRefused()
		{
			Helpers.Fresh();
			using (CompareDocsMain main = ShownMain())
			{
				OpenTests.Open(main, OpenTests.Rtf("zoom me now"), OpenTests.Write("z.txt", "zoom you now"));
				// The zoom is read as the font size of each viewer's view control.
				Func<Control, float> shown = browser => Helpers.Field<Control>(browser, "view").Font.Size;
				float size = shown(main.axWebBrowser1);
				ComboBox cbo = F<ComboBox>(main, "cboZoom");

				// On Enter the box is trimmed and shown with a percent sign.
				cbo.Text = " 150 ";
				Helpers.Call(main, "cboZoom_KeyDown", cbo, new KeyEventArgs(Keys.Enter));
				Assert.Equal("150%", cbo.Text);
				// A precision of 1 compares the sizes rounded to one decimal place.
				Assert.Equal(size * 1.5f, shown(main.axWebBrowser1), 1);
				Assert.Equal(size * 1.5f, shown(main.browProcessed), 1);

				// A comparison's progress (PrevPer ends at 100) does not stand for the zoom.
				Helpers.Call(main, "mnuCompareData_Click", null, EventArgs.Empty);
				cbo.SelectedItem = "100%";
				Helpers.Call(main, "cboZoom_SelectionChangeCommitted", cbo, EventArgs.Empty);
				Assert.Equal(size, shown(main.axWebBrowser1), 1);
				Assert.Equal(size, shown(main.browProcessed), 1);

				cbo.SelectedItem = "50%";
				Helpers.Call(main, "cboZoom_SelectionChangeCommitted", cbo, EventArgs.Empty);
				Assert.Equal(size * 0.5f, shown(main.browProcessed), 1);

				// Each bad entry, whether out of range, not a whole number or empty, gives one
				// message naming the allowed range and puts the box back to the last good zoom.
				foreach (string bad in new[] { "abc", "5000%", "-20%", "7.5%", "5%", "" })
				{
					Helpers.Messages.Clear();
					cbo.Text = bad;
					Helpers.Call(main, "cboZoom_KeyDown", cbo, new KeyEventArgs(Keys.Enter));
					Assert.Equal("50%", cbo.Text);
					Assert.Contains("10% to 500%", Assert.Single(Helpers.Messages));
				}
				Assert.Equal(size * 0.5f, shown(main.axWebBrowser1), 1);

				// A new source viewer shows 100%; the kept processed viewer and the box follow it.
				OpenTests.Open(main, OpenTests.Rtf("zoom me now"), OpenTests.Write("z.html", "<p>zoom you now</p>"));
				// Opening a new pair resets the box and both viewers to 100%.
				Assert.Equal("100%", cbo.Text);
				Assert.Equal(size, shown(main.axWebBrowser1), 1);
				Assert.Equal(size, shown(main.browProcessed), 1);

				// Ctrl+X in the zoom box is the cut key there, not File > Exit's shortcut.
				cbo.Focus();
				// 0x100 is WM_KEYDOWN; false means ProcessCmdKey leaves Ctrl+X to the focused box
				// instead of closing the form.
				Assert.False((bool)Helpers.Call(main, "ProcessCmdKey", Message.Create(cbo.Handle, 0x100, (IntPtr)Keys.X, IntPtr.Zero), Keys.Control | Keys.X));
				Assert.False(main.IsDisposed);
			}
		}

		[Fact]
		public void FileLabelsShortenThePathKeepingTheFileNameAndShowItAllWhenWide()
		{
			Helpers.Fresh();
			using (CompareDocsMain main = ShownMain())
			{
				string full = "     Source File:C:\\Projects\\Customer Deliveries\\2024\\Quarterly Reports\\Final Versions\\annual_report.doc";
				main.sClientLabel = full;
				main.lblClient.Text = full;
				// The shortened label keeps the prefix and drive, replaces the middle folders with
				// ..., and ends with the file name, while sClientLabel keeps the full text.
				Assert.Equal("     Source File:C:\\...\\", main.lblClient.Text.Substring(0, 24));
				Assert.EndsWith("\\annual_report.doc", main.lblClient.Text);
				Assert.Equal(full, main.sClientLabel);
				// Stacking the documents gives the label the full width, so the whole path is
				// shown again.
				Helpers.Call(main, "mnuSplitter_Click", main, EventArgs.Empty);
				Assert.Equal(full, main.lblClient.Text);
			}
		}

		[Fact]
		public void AboutAndTheStatusBarHelpTexts()
		{
			Helpers.Fresh();
			using (CompareDocsMain main = ShownMain())
			{
				main.ProdSrNo = "SR-77";
				Button(main, "14");
				Assert.Contains("CompareDocs v1.13.5", Helpers.Messages[0]);
				Assert.Contains("SR-77", Helpers.Messages[0]);

				// Selecting a menu item writes its help text into panMessage, and leaving the menu
				// clears it.
				Helpers.Call(main, "mnuSplitter_Select", main, EventArgs.Empty);
				Assert.Contains("side by side", main.panMessage.Text);
				Helpers.Call(main, "mnuMain_MouseLeave", main, EventArgs.Empty);
				Assert.Equal("", main.panMessage.Text);

				ToolBarButton summary = main.tbrMain.Buttons[3];
				// The pointer is placed two pixels inside the rectangle of the button at index 3,
				// so the handler's hit test finds it.
				Helpers.Call(main, "MainForm_MouseMove", main.tbrMain, new MouseEventArgs(MouseButtons.None, 0, summary.Rectangle.X + 2, summary.Rectangle.Y + 2, 0));
				Assert.Equal("Show/Hide Summary Report Window", main.panMessage.Text);
				Helpers.Call(main, "MainForm_MouseLeave", main.tbrMain, EventArgs.Empty);
				Assert.Equal("", main.panMessage.Text);
			}
		}
	}
}
