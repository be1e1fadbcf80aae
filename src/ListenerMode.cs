/// <summary>
/// How a ConsoleHost colour writer draws attention to the console window when it writes.
/// </summary>
internal enum ListenerMode
{
  None,

  // flash the window once
  Trace,

  // flash until the window is active (also the error writer of Main)
  Debug
}
