/// <summary>
/// Console character attributes (the Win32 FOREGROUND_* / BACKGROUND_* bits) used by ConsoleHost.
/// </summary>
internal enum ShortFlags : ushort
{
  // red | green | blue: the console's default grey
  Normal = 7,

  // red | intensity: the "Error" line of the command-line usage
  Highlight = 12
}
