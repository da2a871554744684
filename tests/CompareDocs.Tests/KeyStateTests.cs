using System.Diagnostics;
using System.Threading;
using Xunit;

namespace CompareDocs.Tests
{
	public class KeyStateTests
	{
		static void CapsLock()
		{
			Process.Start(new ProcessStartInfo("xdotool", "key Caps_Lock") { UseShellExecute = false }).WaitForExit();
		}

		[Fact]
		public void KeyStateRaisesKeyChangedWhenCapsLockIsToggled()
		{
			BravoVo.KeyState keys = new BravoVo.KeyState();
			keys.KeyToCheck = BravoVo.KeyState.KeyID.CapsLock;
			keys.Interval = 20;
			bool before = keys.KeyStatus();
			ManualResetEvent changed = new ManualResetEvent(false);
			keys.KeyChanged += delegate { changed.Set(); };
			keys.Enabled = true;
			try
			{
				CapsLock();
				Assert.True(changed.WaitOne(3000), "no KeyChanged within 3 s");
				Assert.NotEqual(before, keys.KeyStatus());
			}
			finally
			{
				keys.Enabled = false;
				if (keys.KeyStatus() != before)
					CapsLock();
			}
			Assert.Equal(before, keys.KeyStatus());
		}
	}
}
