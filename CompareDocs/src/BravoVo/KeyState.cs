using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Timers;

namespace BravoVo
{
	/// <summary>
	/// Summary description for keyState.
	/// </summary>
	public class keyState : System.ComponentModel.Component
	{
		/// <summary>
		/// Each keyState instance has its own timer, so Enabled starts or stops only this one.
		/// </summary>
		System.Timers.Timer m_Timer = new System.Timers.Timer();

		//Dependent module import
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern short GetKeyState(int nVirtKey);

		//Event declaration
		public KeyChangedEventHandler KeyChanged;
		
		//enumeration of keys that can be checked
		public enum KeyID
		{
			CapsLock = 0x14,
			NumLock = 0x90,
			ScrollLock = 0x91
		}

		// Internal variables
		private int m_Interval = 50;
		private bool m_Enabled = false;
		private bool m_kStat;
		private KeyID m_KeyToCheck = KeyID.CapsLock;
		
		// ctor
		public keyState()
		{
			m_Timer.Stop();
			m_Timer.Interval = m_Interval;
			m_Timer.Elapsed += new System.Timers.ElapsedEventHandler(m_Timer_Elapsed);
			// The starting state is stored so that only later changes raise KeyChanged.
			m_kStat = GetSpecialKey();
		}
		
		// Interval
		[CategoryAttribute("Behavior"), DescriptionAttribute("The number of milliseconds in between checking the special key status.")]
		public int Interval
		{
			get { return m_Interval; }
			set 
			{ 
				m_Interval = value;
				// System.Timers.Timer rejects zero or below, so such a value is stored only.
				if (m_Interval > 0)
					m_Timer.Interval = m_Interval;
			}
		}

		// Enabled
		[CategoryAttribute("Behavior"), DescriptionAttribute("If True, the component will signal changes in the special key status.")]
		public bool Enabled
		{
			get { return m_Enabled; }
			set 
			{ 
				m_Enabled = value;
				if (m_Enabled)
				{
					// Re-reads the key before starting, so a change made while disabled does not
					// raise an event.
					m_kStat = GetSpecialKey();
					m_Timer.Start();
				}
				else
					m_Timer.Stop();
			}
		}
		
		// Key to Check
		[CategoryAttribute("Behavior"),DescriptionAttribute("Identifies which key status is to be checked")]
		public KeyID KeyToCheck
		{
			get {return m_KeyToCheck;}
			set 
			{
				m_KeyToCheck = value;
				m_kStat = GetSpecialKey();
			}
		}

		// Method for requesting the status of the key
		public bool KeyStatus()
		{
			return GetSpecialKey();
		}

		[CategoryAttribute("Behavior"), DescriptionAttribute("Event fired when the status of the special key changes")]
		protected virtual void OnKeyChanged(KeyChangedEventArgs e)
		{
		  if (KeyChanged != null)
			  KeyChanged(this,e);
		}

		
		/// <summary>
		/// System.Timers.Timer runs Elapsed on a thread-pool thread, so KeyChanged handlers are not
		/// called on the UI thread.
		/// </summary>
		private void m_Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs elap)
		{
			bool keystat = GetSpecialKey();
			if (keystat != m_kStat)
			{
				m_kStat = keystat;
				KeyChangedEventArgs e = new KeyChangedEventArgs();
				this.OnKeyChanged(e);
			}
		}

		/// <summary>
		/// Releases the timer, so a disposed component no longer polls or raises KeyChanged.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_Timer.Dispose();
			base.Dispose(disposing);
		}

		private bool GetSpecialKey()
		{
			int ret = GetKeyState((int) m_KeyToCheck);
			// The low bit of GetKeyState is the toggle state, on or off, not whether the key is
			// held down.
			ret &= 1;
			if (ret == 1)
				return true;
			else
				return false;
		}
	}
}
