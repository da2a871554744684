using System;

// Prints a line each time Caps Lock changes, until Enter is pressed or the process is killed.
class Program
{
  static void Main()
  {
    var keys = new BravoVo.KeyState();
    keys.KeyToCheck = BravoVo.KeyState.KeyID.CapsLock;
    keys.Interval = 20;
    keys.KeyChanged += (sender, e) =>
      Console.WriteLine("Caps Lock " + (keys.KeyStatus() ? "on" : "off"));
    keys.Enabled = true;
    Console.WriteLine("Watching Caps Lock; press Enter to stop.");
    if (Console.ReadLine() == null)              // no stdin (e.g. started with &): run until killed
      System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    keys.Enabled = false;
  }
}
