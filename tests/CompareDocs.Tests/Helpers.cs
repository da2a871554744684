using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CompareDocs.Tests
{
	/// <summary>
	/// Test helpers: each test gets its own data folder (so its own temp folder and Option.xml), and
	/// message boxes are answered and recorded instead of waiting for a user.
	/// </summary>
	public static class Helpers
	{
		/// <summary>Texts of the message boxes shown since the last Fresh().</summary>
		public static readonly List<string> Messages = new List<string>();
		/// <summary>How the next message boxes are answered (OK, Yes, Cancel...).</summary>
		public static DialogResult Answer = DialogResult.OK;
		static Timer dismiss;

		/// <summary>A new data folder for this test; returns the program's temp folder in it.</summary>
		public static string Fresh()
		{
			string home = Path.Combine(Path.GetTempPath(), "cdtest-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(home);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
			Messages.Clear();
			Answer = DialogResult.OK;
			if (dismiss == null)
			{
				dismiss = new Timer { Interval = 50 };
				dismiss.Tick += delegate { DismissMessageBoxes(); };
				dismiss.Start();
			}
			return CompareDocsMain.TempPath().Replace('\\', '/');
		}

		static void DismissMessageBoxes()
		{
			foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
			{
				if (f.GetType().Name != "MessageBoxForm")
					continue;
				string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
				Messages.Add(text);
				f.DialogResult = Answer;
			}
		}

		static IEnumerable<Form> Cast(this FormCollection forms)
		{
			foreach (Form f in forms)
				yield return f;
		}

		/// <summary>A main window as the program builds it, with start-up behind the licence check done.</summary>
		public static CompareDocsMain StartedMain()
		{
			CompareDocsMain main = new CompareDocsMain();
			main.StartUp();
			return main;
		}

		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		public static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
		}
	}
}
