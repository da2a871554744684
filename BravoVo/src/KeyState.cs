using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Timers;

namespace BravoVo
{
  /// <summary>
  /// Event arguments provided when the KeyChanged event is raised.
  /// </summary>
  /// <remarks>Event arguments carry no data.</remarks>
  public class KeyChangedEventArgs: EventArgs
  {
    //Not currently supplying anything
    public KeyChangedEventArgs()
    {
    }
  }

  /// <summary>
  /// The KeyState class wraps the GetKeyState API call and provides a timed polling
  /// and notification mechanism for convenient detection and processing of
  /// special key status changes.
  /// </summary>
  public class KeyState : Component
  {
    //External reference to the function exposed in User32.dll
    // used to get the status of keys

    /// <summary>
    /// External reference to the current status of a particular key.
    /// </summary>
    /// <param name="nVirtKey">
    /// <para>VirtualKey to check.</para>
    /// <para><b>CAPSLOCK_ON</b> = 20</para>
    /// <para><b>NUMLOCK_ON</b> = 144</para>
    /// <para><b>SCROLLLOCK_ON</b> = 145</para>
    /// </param>
    /// <returns>
    /// <para>Low-order bit set to indicate the key is toggled</para>
    /// <para>Low-order bit clear to indicate the key is not toggled</para>
    /// </returns>
    [DllImport("User32.dll")]
    public static extern short GetKeyState(int nVirtKey);

    public enum KeyID
    {
      /// <summary>
      /// These are Win32 virtual-key codes passed straight to GetKeyState.
      /// </summary>
      CapsLock=20,
      NumLock=144,
      ScrollLock=145
    }

    /// <summary>
    /// Event handler used to announce changes in the status of the VirtKey.
    /// </summary>
    public event KeyChangedEventHandler KeyChanged;


    /// <summary>
    /// Fields for the number of milli-seconds between key polling
    /// </summary>
    private int m_Interval=50;

    /// <summary>
    /// Field telling whether the component polls for events.
    /// </summary>
    private bool m_Enabled=false;

    /// <summary>
    /// Fields represents the Key to poll
    /// </summary>
    private KeyID m_KeyToCheck=KeyID.CapsLock;

    /// <summary>
    /// Timer component of this instance, so each component polls, starts and stops on its own.
    /// </summary>
    private System.Timers.Timer m_Timer=new System.Timers.Timer();

    /// <summary>
    /// standard class constructor
    /// </summary>
    public KeyState()
    {
      //Initialize the timer
      m_Timer.Stop();
      m_Timer.Interval=m_Interval;
      // No SynchronizingObject is set, so Elapsed, and with it KeyChanged, runs on a thread-pool
      // thread.
      m_Timer.Elapsed+=new ElapsedEventHandler(m_Timer_Elapsed);

      //Set the initial status for the key.
      m_kStat=GetSpecialKey();
    }

    ///<summary>
    ///Number of in milliseconds between checks for a change in the special keys status
    ///</summary>
    [
    Category("Behavior"),
    Description("The number of milliseconds in between checking the special key status.")
    ]
    public int Interval
    {
      get
      {
	return m_Interval;
      }
      set
      {
        m_Interval=value;
        // Values of zero or below are stored but never given to the timer, because
        // System.Timers.Timer rejects them. The timer keeps its previous interval.
        if (m_Interval > 0)
          m_Timer.Interval=m_Interval;
      }
    }

    ///<summary>
    ///Enables events to be signaled when the Special key changes.
    ///</summary>
    [
    Category("Behavior"),
    Description("If True, the component will signal changes in the special key status.")
    ]
    public bool Enabled
    {
      get
      {
	return m_Enabled;
      }
      set
      {
	m_Enabled=value;
	if (m_Enabled)
	{
	  // The baseline is re-read before starting, so a change made while polling was off does not
	  // fire on the first tick.
	  this.m_kStat=GetSpecialKey();
	  m_Timer.Start();
	}
	else
	  m_Timer.Stop();
      }
    }

    ///<summary>
    ///Specifies to the component the special key you wich to check
    ///</summary>
    [
    Category("Behavior"),
    Description("Identifies which key status is to be checked")
    ]
    public KeyID KeyToCheck
    {
      get
      {
	return m_KeyToCheck;
      }
      set
      {
	m_KeyToCheck=value;
	// The baseline follows the new key, so switching keys is not reported as a change.
	m_kStat=GetSpecialKey();
      }
    }

    /// <summary>
    /// Fires the KeyChanged event to notify listeners that the status of the key changed.
    /// </summary>
    [
    Category("Behavior"),
    Description("Event fired when the status of the special key changes")
    ]
    protected virtual void OnKeyChanged(KeyChangedEventArgs e)
    {
      if (KeyChanged != null)
	  KeyChanged(this, e);
    }

    /// <summary>
    /// returns status of the special key.
    /// </summary>
    public bool KeyStatus()
    {
      return GetSpecialKey();
    }

    /// <summary>
    /// sets the special key's status and fires signals.
    /// </summary>
    void m_Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs elap)
    {
      bool key;
      key=GetSpecialKey();
      // Listeners are only told about transitions. m_kStat keeps the last seen state, so ticks
      // that find the same state raise nothing.
      if (key != this.m_kStat)
      {
	this.m_kStat=key;
	KeyChangedEventArgs newE=new KeyChangedEventArgs();
	OnKeyChanged(newE);
      }
    }

    /// <summary>
    /// m_kStat is the current status (True=Toggled) of the special key.
    /// </summary>
    private bool m_kStat;

    /// <summary>
    /// Get the status of the special key.
    /// </summary>
    /// <return name="value">True if toggled.</return>
    private bool GetSpecialKey()
    {
      // GetKeyState sets the high-order bit while the key is held down and the low-order bit while
      // it is toggled on, so only bit 0 is kept. For example, a held and toggled key returns -127
      // (0xFF81), and -127 & 1 = 1.
      int keyStatus=GetKeyState((int)m_KeyToCheck);
      // Clear all but the first bit.
      keyStatus&=1;
      // 1 shows when the Special key is toggled and 0 when not toggled.
      if (keyStatus==1)
        return true;
      else
        return false;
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
  } // END class KeyState

  public delegate void KeyChangedEventHandler(object sender, KeyChangedEventArgs e);
}
