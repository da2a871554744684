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
			// Other components poll on their own: one never enabled, one disposed while enabled, one
			// enabled and disabled again. None of them reports the change, and none stops this one.
			int iOthers = 0;
			BravoVo.KeyState never = new BravoVo.KeyState(), disposed = new BravoVo.KeyState(), disabled = new BravoVo.KeyState();
			foreach (BravoVo.KeyState other in new[] { never, disposed, disabled })
				other.KeyChanged += delegate { Interlocked.Increment(ref iOthers); };
			keys.Enabled = true;
			disposed.Enabled = true;
			disposed.Dispose();
			disabled.Enabled = true;
			disabled.Enabled = false;
			try
			{
				CapsLock();
				Assert.True(changed.WaitOne(3000), "no KeyChanged within 3 s");
				Assert.NotEqual(before, keys.KeyStatus());
				Thread.Sleep(200);
				Assert.Equal(0, iOthers);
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
