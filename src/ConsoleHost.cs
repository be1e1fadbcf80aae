/*
 * Wraps the Win32 console for a process that may or may not start with one. On first use it
 * registers a Ctrl handler. It then either adopts the existing console's output handle, or
 * allocates a console, makes a fresh screen buffer its standard output and error, and rebuilds
 * Console.In, Out and Error over it. Buffer members go through RedirectStandardStreams or
 * ConsoleHandle first, so this one-time setup runs lazily and the shared static consoleHandle is
 * filled before use. Window members call user32 on the console window directly. ColorWriter lets
 * debug and trace listeners print in a chosen colour and flash or beep, and the remaining static
 * members pass straight to System.Console.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

internal class ConsoleHost
{
    /// <summary>
    /// Win32 window style bits used with GetWindowLong and SetWindowLong under GWL_STYLE; values at
    /// or above 2^31 are stored as negative ints, so WS_POPUP is the top bit.
    /// </summary>
    private const int WS_POPUP = -2147483648;
    private const int WS_OVERLAPPED = 0;
    private const int WS_CHILD = 1073741824;
    private const int WS_MINIMIZE = 536870912;
    private const int WS_VISIBLE = 268435456;
    private const int WS_DISABLED = 134217728;
    private const int WS_CLIPSIBLINGS = 67108864;
    private const int WS_CLIPCHILDREN = 33554432;
    private const int WS_MAXIMIZE = 16777216;
    private const int WS_CAPTION = 12582912;
    private const int WS_BORDER = 8388608;
    private const int WS_DLGFRAME = 4194304;
    private const int WS_VSCROLL = 2097152;
    private const int WS_HSCROLL = 1048576;
    private const int WS_SYSMENU = 524288;
    private const int WS_THICKFRAME = 262144;
    private const int WS_GROUP = 131072;
    private const int WS_TABSTOP = 65536;
    private const int WS_MINIMIZEBOX = 131072;
    private const int WS_MAXIMIZEBOX = 65536;
    private const int WS_TILED = 0;
    private const int WS_ICONIC = 536870912;
    private const int WS_SIZEBOX = 262144;
    /// <summary>
    /// Sum of WS_CAPTION, WS_SYSMENU, WS_THICKFRAME, WS_MINIMIZEBOX and WS_MAXIMIZEBOX: 12582912 +
    /// 524288 + 262144 + 131072 + 65536 = 13565952, the frame bits that ParentWindow strips or
    /// restores.
    /// </summary>
    private const int WS_OVERLAPPEDWINDOW = 13565952;
    private const int WS_TILEDWINDOW = 13565952;
    private const int GWL_STYLE = -16;
    /// <summary>
    /// ShowWindow commands; ConsoleVisible uses only SW_SHOW and SW_HIDE.
    /// </summary>
    private const int SW_HIDE = 0;
    private const int SW_SHOWNORMAL = 1;
    private const int SW_NORMAL = 1;
    private const int SW_SHOWMINIMIZED = 2;
    private const int SW_SHOWMAXIMIZED = 3;
    private const int SW_MAXIMIZE = 3;
    private const int SW_SHOWNOACTIVATE = 4;
    private const int SW_SHOW = 5;
    private const int SW_MINIMIZE = 6;
    private const int SW_SHOWMINNOACTIVE = 7;
    private const int SW_SHOWNA = 8;
    private const int SW_RESTORE = 9;
    private const int SW_SHOWDEFAULT = 10;
    private const int SW_MAX = 10;
    /// <summary>
    /// Code of the space character that ClearConsole writes into every cell.
    /// </summary>
    private const int EMPTY_CHAR = 32;
    private const int CONSOLE_TEXTMODE_BUFFER = 1;
    /// <summary>
    /// Flag bits for FlashInfo.Flags; FLASHW_TIMERNOFG (12) already contains the 4 bit of
    /// FLASHW_TIMER.
    /// </summary>
    private const int FLASHW_STOP = 0;
    private const int FLASHW_CAPTION = 1;
    private const int FLASHW_TRAY = 2;
    private const int FLASHW_ALL = 3;
    private const int FLASHW_TIMER = 4;
    private const int FLASHW_TIMERNOFG = 12;
    /// <summary>
    /// Passed as the buffer size when opening and wrapping the standard streams, and used as the
    /// capacity of the title builder.
    /// </summary>
    private const int BUFFER_SIZE = 256;
    /// <summary>
    /// Character attribute bits of the kind TextColor reads and writes; each background bit is its
    /// foreground bit times 16, e.g. FOREGROUND_BLUE 1 and BACKGROUND_BLUE 16.
    /// </summary>
    private const int FOREGROUND_BLUE = 1;
    private const int FOREGROUND_GREEN = 2;
    private const int FOREGROUND_RED = 4;
    private const int FOREGROUND_INTENSITY = 8;
    private const int BACKGROUND_BLUE = 16;
    private const int BACKGROUND_GREEN = 32;
    private const int BACKGROUND_RED = 64;
    private const int BACKGROUND_INTENSITY = 128;
    private const int COMMON_LVB_REVERSE_VIDEO = 16384;
    private const int COMMON_LVB_UNDERSCORE = 32768;
    /// <summary>
    /// GENERIC_READ | GENERIC_WRITE gives 0xC0000000 for CreateConsoleScreenBuffer, and the share
    /// flags let other handles read and write the new buffer too.
    /// </summary>
    private const int GENERIC_READ = -2147483648;
    private const int GENERIC_WRITE = 1073741824;
    private const int FILE_SHARE_READ = 1;
    private const int FILE_SHARE_WRITE = 2;
    /// <summary>
    /// Negative IDs understood by GetStdHandle and SetStdHandle.
    /// </summary>
    private const int STD_INPUT_HANDLE = -10;
    private const int STD_OUTPUT_HANDLE = -11;
    private const int STD_ERROR_HANDLE = -12;
    /// <summary>
    /// SetWindowPos flags; ParentWindow passes 1 | 2 | 4 | 16 = 23 so size, position, order and
    /// focus are all kept, and MoveWindow passes 4 | 16 = 20 so only position and size change.
    /// </summary>
    private const int SWP_NOSIZE = 1;
    private const int SWP_NOMOVE = 2;
    private const int SWP_NOZORDER = 4;
    private const int SWP_NOREDRAW = 8;
    private const int SWP_NOACTIVATE = 16;

    /// <summary>
    /// Handle for every screen buffer call; zero until RedirectStandardStreams runs, and it stays
    /// zero if AllocConsole fails.
    /// </summary>
    private static IntPtr consoleHandle;
    /// <summary>
    /// Set before any setup work, so setup is tried at most once per process even when AllocConsole
    /// fails.
    /// </summary>
    private static bool initialized;
    /// <summary>
    /// Latched by HandleCtrl on a Ctrl event and cleared when WasCtrlPressed reads it.
    /// </summary>
    private static bool ctrlPressed;
    // held for the life of the process: the console calls it from native code
    private static CtrlHandler ctrlHandler;

    [DllImport("user32")]
    private static extern void FlashWindowEx(ref FlashInfo info);

    [DllImport("user32")]
    private static extern void MessageBeep(int type);

    [DllImport("user32")]
    private static extern int SetWindowLong(IntPtr hWnd, int index, int newLong);

    [DllImport("user32")]
    private static extern int GetWindowLong(IntPtr hWnd, int index);

    /// <summary>
    /// AllocConsole fails when the process already has a console, which is why
    /// RedirectStandardStreams checks GetConsoleWindow first.
    /// </summary>
    [DllImport("kernel32")]
    private static extern bool AllocConsole();

    [DllImport("kernel32")]
    private static extern bool FreeConsole();

    [DllImport("kernel32")]
    private static extern bool GetConsoleScreenBufferInfo(IntPtr consoleOutput, out ScreenBufferInfo info);

    [DllImport("kernel32")]
    private static extern bool GetConsoleTitle(StringBuilder title, int size);

    [DllImport("kernel32")]
    private static extern IntPtr GetConsoleWindow();

    [DllImport("kernel32")]
    private static extern IntPtr GetStdHandle(int handle);

    /// <summary>
    /// ShortPair is passed by value, matching the native COORD argument.
    /// </summary>
    [DllImport("kernel32")]
    private static extern int SetConsoleCursorPosition(IntPtr consoleOutput, ShortPair position);

    [DllImport("kernel32")]
    private static extern int FillConsoleOutputCharacter(IntPtr consoleOutput, char character, int length, ShortPair writeCoord, out int written);

    [DllImport("kernel32")]
    private static extern bool SetConsoleTextAttribute(IntPtr consoleOutput, ShortFlags attributes);

    [DllImport("kernel32")]
    private static extern bool SetConsoleTitle(string title);

    [DllImport("kernel32")]
    private static extern bool SetConsoleCtrlHandler(CtrlHandler handler, bool add);

    [DllImport("user32")]
    private static extern bool ShowWindow(IntPtr hWnd, int command);

    [DllImport("user32")]
    private static extern bool IsWindowVisible(IntPtr hWnd);

    [DllImport("kernel32")]
    private static extern IntPtr CreateConsoleScreenBuffer(int desiredAccess, int shareMode, IntPtr securityAttributes, int flags, IntPtr screenBufferData);

    [DllImport("kernel32")]
    private static extern bool SetConsoleActiveScreenBuffer(IntPtr consoleOutput);

    [DllImport("kernel32")]
    private static extern bool WriteConsole(IntPtr consoleOutput, string buffer, int length, out int written, IntPtr reserved);

    [DllImport("kernel32")]
    private static extern int GetConsoleCP();

    [DllImport("kernel32")]
    private static extern int GetConsoleOutputCP();

    [DllImport("kernel32")]
    private static extern bool GetConsoleMode(IntPtr consoleHandle, out int mode);

    [DllImport("kernel32")]
    private static extern bool SetStdHandle(int stdHandle, IntPtr handle);

    [DllImport("user32")]
    private static extern IntPtr SetParent(IntPtr child, IntPtr newParent);

    [DllImport("user32")]
    private static extern IntPtr GetParent(IntPtr hWnd);

    [DllImport("user32")]
    private static extern bool SetWindowPos(IntPtr hWnd, IntPtr insertAfter, int x, int y, int width, int height, int flags);

    [DllImport("user32")]
    private static extern bool GetClientRect(IntPtr hWnd, ref WindowRect rect);

    /// <summary>
    /// Constructing an instance runs the same one-time setup as the static members.
    /// </summary>
    private ConsoleHost()
    {
        RedirectStandardStreams();
    }

    /// <summary>
    /// Raised from HandleCtrl with the native event type, on the thread the console uses to deliver
    /// the event.
    /// </summary>
    public static event CtrlHandler CtrlEvent;

    public static bool ConsoleVisible
    {
        get
        {
            // Reports false when the process has no console window, without running setup.
            IntPtr window = GetConsoleWindow();
            if (window != IntPtr.Zero)
            {
                return IsWindowVisible(window);
            }
            return false;
        }
        set
        {
            // Setup runs first so that a process without a console gets one before it is shown or
            // hidden.
            RedirectStandardStreams();
            IntPtr window = GetConsoleWindow();
            if (window != IntPtr.Zero)
            {
                ShowWindow(window, value ? SW_SHOW : SW_HIDE);
            }
        }
    }

    /// <summary>
    /// Cheap to call again after the first run, which is why most members call it before touching
    /// the console.
    /// </summary>
    public static void RedirectStandardStreams()
    {
        if (initialized)
        {
            return;
        }

        IntPtr window = GetConsoleWindow();
        initialized = true;
        // Registered in both branches below; HandleCtrl returning true keeps the default handling
        // of Ctrl+C and Ctrl+Break, which would end the process, from running.
        SetConsoleCtrlHandler(ctrlHandler = new CtrlHandler(HandleCtrl), true);

        // An existing console keeps its own active buffer; only its output handle is adopted and
        // the Console readers and writers are left as they are.
        if (window != IntPtr.Zero)
        {
            consoleHandle = GetStdHandle(STD_OUTPUT_HANDLE);
            return;
        }

        // On failure consoleHandle stays zero, so buffer reads return all-zero info and TextColor
        // writes are skipped.
        if (!AllocConsole())
        {
            return;
        }

        // A fresh text-mode buffer is made the visible buffer and the process's standard output
        // and error, so anything writing to those handles lands in it.
        consoleHandle = CreateConsoleScreenBuffer(GENERIC_READ | GENERIC_WRITE, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, CONSOLE_TEXTMODE_BUFFER, IntPtr.Zero);
        SetConsoleActiveScreenBuffer(consoleHandle);
        SetStdHandle(STD_OUTPUT_HANDLE, consoleHandle);
        SetStdHandle(STD_ERROR_HANDLE, consoleHandle);
        SetConsoleTitle(StringResolver3.GetResourceString(105562));

        // Console.In, Out and Error are rebuilt over newly opened standard streams so they use the
        // handles just set; Stream.Null marks a handle that could not be opened, and it gets a
        // null reader or writer instead.
        Stream stream = Console.OpenStandardInput(BUFFER_SIZE);
        TextReader reader;
        if (stream != Stream.Null)
        {
            // Input is decoded with the console's input code page and output encoded with its
            // output code page, so text matches what the console shows.
            reader = new StreamReader(stream, Encoding.GetEncoding(GetConsoleCP()), false, BUFFER_SIZE);
        }
        else
        {
            reader = StreamReader.Null;
        }
        Console.SetIn(reader);

        stream = Console.OpenStandardOutput(BUFFER_SIZE);
        StreamWriter writer;
        if (stream != Stream.Null)
        {
            writer = new StreamWriter(stream, Encoding.GetEncoding(GetConsoleOutputCP()), BUFFER_SIZE);
            // AutoFlush makes each write reach the console at once instead of waiting in the
            // writer's buffer.
            writer.AutoFlush = true;
        }
        else
        {
            writer = StreamWriter.Null;
        }
        Console.SetOut(writer);

        // Same pattern as standard output, with the branches in the opposite order.
        stream = Console.OpenStandardError(BUFFER_SIZE);
        if (stream == Stream.Null)
        {
            writer = StreamWriter.Null;
        }
        else
        {
            writer = new StreamWriter(stream, Encoding.GetEncoding(GetConsoleOutputCP()), BUFFER_SIZE);
            writer.AutoFlush = true;
        }
        Console.SetError(writer);
    }

    public static string Title
    {
        get
        {
            // The title is read into a builder of 256 capacity, so a longer title does not come
            // back whole.
            StringBuilder title = new StringBuilder(BUFFER_SIZE);
            GetConsoleTitle(title, title.Capacity);
            return title.ToString();
        }
        set
        {
            SetConsoleTitle(value);
        }
    }

    public static IntPtr WindowHandle
    {
        get
        {
            // Runs setup so that a process without a console gets one before its window handle is
            // returned.
            RedirectStandardStreams();
            return GetConsoleWindow();
        }
    }

    public static IntPtr ParentWindow
    {
        get
        {
            // Zero when the console window has no parent or does not exist.
            return GetParent(GetConsoleWindow());
        }
        set
        {
            IntPtr window = GetConsoleWindow();
            if (window == IntPtr.Zero)
            {
                return;
            }

            SetParent(window, value);
            int style = GetWindowLong(window, GWL_STYLE);
            // A zero parent clears WS_CHILD and restores the frame bits, while a real parent sets
            // WS_CHILD and strips the frame. Example: a style of 0x10CF0000 (visible plus frame)
            // becomes 0x50CF0000 with WS_CHILD, then 0x50000000 once the frame bits are removed.
            if (value == IntPtr.Zero)
            {
                SetWindowLong(window, GWL_STYLE, (style & ~WS_CHILD) | WS_OVERLAPPEDWINDOW);
            }
            else
            {
                SetWindowLong(window, GWL_STYLE, (style | WS_CHILD) & ~WS_OVERLAPPEDWINDOW);
            }
            // Applied after the style change, with size, position, z-order and activation all
            // kept.
            SetWindowPos(window, IntPtr.Zero, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE);
        }
    }

    public static IntPtr ConsoleHandle
    {
        get
        {
            // Only the first access runs setup; afterwards the cached handle is returned even if
            // it is zero.
            if (!initialized)
            {
                RedirectStandardStreams();
            }
            return consoleHandle;
        }
    }

    public static void Beep()
    {
        // -1 asks for the simple speaker beep.
        MessageBeep(-1);
    }

    /// <summary>
    /// With once set only FLASHW_ALL (3) is used, with no timer; otherwise FLASHW_TIMERNOFG is
    /// added for 3 | 12 = 15, which keeps the caption and taskbar button flashing until the window
    /// comes to the foreground.
    /// </summary>
    public static void FlashConsole(bool once)
    {
        IntPtr window = GetConsoleWindow();
        if (window == IntPtr.Zero)
        {
            return;
        }

        // Console windows without the visible style are not flashed.
        if ((GetWindowLong(window, GWL_STYLE) & WS_VISIBLE) == 0)
        {
            return;
        }

        FlashInfo info = default(FlashInfo);
        // StructSize must hold the marshaled size of FlashInfo; Count and Timeout stay zero.
        info.StructSize = Marshal.SizeOf(typeof(FlashInfo));
        info.Hwnd = window;
        info.Flags = FLASHW_ALL;
        if (!once)
        {
            info.Flags |= FLASHW_TIMERNOFG;
        }
        FlashWindowEx(ref info);
    }

    public static void ClearConsole()
    {
        // Setup first so consoleHandle is filled before the buffer is queried.
        RedirectStandardStreams();
        ScreenBufferInfo info;
        GetConsoleScreenBufferInfo(consoleHandle, out info);
        int written;
        // Fills the whole buffer, not only the visible window, with spaces from (0,0), then homes
        // the cursor, leaving attributes as they are; e.g. an 80 by 300 buffer gets 24000 spaces.
        FillConsoleOutputCharacter(consoleHandle, (char)EMPTY_CHAR, info.Size.X * info.Size.Y, default(ShortPair), out written);
        SetConsoleCursorPosition(consoleHandle, default(ShortPair));
    }

    public static ShortPair CursorPosition
    {
        get
        {
            // Read through CurrentBufferInfo, so it gives (0,0) when no console handle exists.
            return CurrentBufferInfo.Position;
        }
        set
        {
            RedirectStandardStreams();
            SetConsoleCursorPosition(consoleHandle, value);
        }
    }

    public static ShortRect WindowBounds
    {
        get
        {
            // The visible part of the buffer, in buffer cell coordinates.
            return CurrentBufferInfo.Window;
        }
    }

    public static ShortPair BufferSize
    {
        get
        {
            // Buffer size in cells: X columns by Y rows.
            return CurrentBufferInfo.Size;
        }
    }

    public static ShortPair MaxWindowSize
    {
        get
        {
            // Largest window size the console allows for the current font and screen.
            return CurrentBufferInfo.MaxSize;
        }
    }

    /// <summary>
    /// option becomes ColorWriter's beep flag, and Debug mode makes each write flash the window
    /// until it is focused; clearExisting first removes all listeners, including the default one.
    /// </summary>
    public void AddDebugListener(bool clearExisting, ShortFlags color, bool option)
    {
        if (clearExisting)
        {
            Debug.Listeners.Clear();
        }
        Debug.Listeners.Add(new TextWriterTraceListener(CreateErrorWriter(Console.Error, color, ListenerMode.Debug, option), StringResolver3.GetResourceString(105570)));
    }

    /// <summary>
    /// Trace listener writes flash once each and never beep.
    /// </summary>
    public void AddTraceListener(bool clearExisting, ShortFlags color)
    {
        if (clearExisting)
        {
            Trace.Listeners.Clear();
        }
        Trace.Listeners.Add(new TextWriterTraceListener(CreateErrorWriter(Console.Error, color, ListenerMode.Trace, false), StringResolver3.GetResourceString(105578)));
    }

    /// <summary>
    /// Goes through ConsoleHandle, so setup runs if needed; with no handle it returns all-zero
    /// info, and the call's result is not checked.
    /// </summary>
    private static ScreenBufferInfo CurrentBufferInfo
    {
        get
        {
            ScreenBufferInfo info = default(ScreenBufferInfo);
            IntPtr handle = ConsoleHandle;
            if (handle != IntPtr.Zero)
            {
                GetConsoleScreenBufferInfo(handle, out info);
            }
            return info;
        }
    }

    public static ShortFlags TextColor
    {
        get
        {
            return CurrentBufferInfo.Attribute;
        }
        set
        {
            // Skipped when no console handle exists; ColorWriter uses this getter and setter to
            // swap colours around each write.
            IntPtr handle = ConsoleHandle;
            if (handle != IntPtr.Zero)
            {
                SetConsoleTextAttribute(handle, value);
            }
        }
    }

    /// <summary>
    /// Any ListenerMode other than None makes each write flash the console: Trace once, other modes
    /// until the window is focused.
    /// </summary>
    public static TextWriter CreateErrorWriter(TextWriter writer, ShortFlags color, ListenerMode flashMode, bool beep)
    {
        return new ColorWriter(writer, color, flashMode, beep);
    }

    /// <summary>
    /// SetFlags, SetConsoleMode and IsConsoleMode only forward to TextColor and ConsoleVisible.
    /// </summary>
    public static void SetFlags(ShortFlags color)
    {
        TextColor = color;
    }

    public static void SetConsoleMode(bool visible)
    {
        ConsoleVisible = visible;
    }

    public static bool IsConsoleMode()
    {
        return ConsoleVisible;
    }

    public static bool WasCtrlPressed
    {
        get
        {
            // Read-and-clear: after one Ctrl event, two reads return true and then false.
            bool pending = ctrlPressed;
            ctrlPressed = false;
            return pending;
        }
    }

    /// <summary>
    /// Latches the flag, forwards the event type to CtrlEvent subscribers and returns true so the
    /// console treats the event as handled.
    /// </summary>
    private static bool HandleCtrl(int ctrlType)
    {
        ctrlPressed = true;
        // Copied to a local so the null check and the call see the same subscriber list.
        CtrlHandler handler = CtrlEvent;
        if (handler != null)
        {
            handler(ctrlType);
        }
        return true;
    }

    /// <summary>
    /// GetClientRect gives client coordinates, so top and left come back 0 and width and height are
    /// the client area; a rect of (0,0,640,480) gives width 640 and height 480.
    /// </summary>
    public void GetWindowRect(out int top, out int left, out int width, out int height)
    {
        WindowRect rect = default(WindowRect);
        GetClientRect(GetConsoleWindow(), ref rect);
        top = rect.Top;
        left = rect.Left;
        width = rect.Right - rect.Left;
        height = rect.Bottom - rect.Top;
    }

    /// <summary>
    /// x and y are screen coordinates, or the parent's client coordinates once ParentWindow has
    /// made the console a child.
    /// </summary>
    public void MoveWindow(int x, int y, int width, int height)
    {
        SetWindowPos(GetConsoleWindow(), IntPtr.Zero, x, y, width, height, SWP_NOZORDER | SWP_NOACTIVATE);
    }

    /// <summary>
    /// These return whatever Console currently holds, so they reflect RedirectStandardStreams and
    /// the Set* methods below.
    /// </summary>
    public static TextWriter ErrorWriter
    {
        get { return Console.Error; }
    }

    public static TextReader InputReader
    {
        get { return Console.In; }
    }

    public static TextWriter OutputWriter
    {
        get { return Console.Out; }
    }

    /// <summary>
    /// Each call opens a new stream over the current standard handle; the WithBuffer variants pass
    /// their size on to Console.
    /// </summary>
    public static Stream OpenInput()
    {
        return Console.OpenStandardInput();
    }

    public static Stream OpenInputWithBuffer(int bufferSize)
    {
        return Console.OpenStandardInput(bufferSize);
    }

    public static Stream OpenError()
    {
        return Console.OpenStandardError();
    }

    public static Stream OpenErrorWithBuffer(int bufferSize)
    {
        return Console.OpenStandardError(bufferSize);
    }

    public static Stream OpenOutput()
    {
        return Console.OpenStandardOutput();
    }

    public static Stream OpenOutputWithBuffer(int bufferSize)
    {
        return Console.OpenStandardOutput(bufferSize);
    }

    /// <summary>
    /// Replace Console's reader or writer; a later first-time setup that allocates a console would
    /// replace them again.
    /// </summary>
    public static void SetInputReader(TextReader reader)
    {
        Console.SetIn(reader);
    }

    public static void SetOutputWriter(TextWriter writer)
    {
        Console.SetOut(writer);
    }

    public static void SetErrorWriter(TextWriter writer)
    {
        Console.SetError(writer);
    }

    public static int ReadChar()
    {
        return Console.Read();
    }

    public static string ReadLineText()
    {
        return Console.ReadLine();
    }

    /// <summary>
    /// The Write* methods end with a line break; the Print* methods below write the same kinds of
    /// value without one.
    /// </summary>
    public static void WriteBlankLine()
    {
        Console.WriteLine();
    }

    public static void WriteBool(bool value)
    {
        Console.WriteLine(value);
    }

    public static void WriteChar(char value)
    {
        Console.WriteLine(value);
    }

    public static void WriteCharArray(char[] buffer)
    {
        Console.WriteLine(buffer);
    }

    public static void WriteCharRange(char[] buffer, int index, int count)
    {
        Console.WriteLine(buffer, index, count);
    }

    public static void WriteDecimal(decimal value)
    {
        Console.WriteLine(value);
    }

    public static void WriteDouble(double value)
    {
        Console.WriteLine(value);
    }

    public static void WriteFloat(float value)
    {
        Console.WriteLine(value);
    }

    public static void WriteInt(int value)
    {
        Console.WriteLine(value);
    }

    public static void WriteUInt(uint value)
    {
        Console.WriteLine(value);
    }

    public static void WriteLong(long value)
    {
        Console.WriteLine(value);
    }

    public static void WriteULong(ulong value)
    {
        Console.WriteLine(value);
    }

    public static void WriteObject(object value)
    {
        Console.WriteLine(value);
    }

    public static void WriteString(string value)
    {
        Console.WriteLine(value);
    }

    /// <summary>
    /// format uses composite formatting, e.g. "{0}+{1}" with 1 and 2 writes 1+2.
    /// </summary>
    public static void WriteFormat1(string format, object arg0)
    {
        Console.WriteLine(format, arg0);
    }

    public static void WriteFormat2(string format, object arg0, object arg1)
    {
        Console.WriteLine(format, arg0, arg1);
    }

    public static void WriteFormat3(string format, object arg0, object arg1, object arg2)
    {
        Console.WriteLine(format, arg0, arg1, arg2);
    }

    public static void WriteFormatArgs(string format, params object[] args)
    {
        Console.WriteLine(format, args);
    }

    public static void PrintFormat1(string format, object arg0)
    {
        Console.Write(format, arg0);
    }

    public static void PrintFormat2(string format, object arg0, object arg1)
    {
        Console.Write(format, arg0, arg1);
    }

    public static void PrintFormat3(string format, object arg0, object arg1, object arg2)
    {
        Console.Write(format, arg0, arg1, arg2);
    }

    public static void PrintFormatArgs(string format, params object[] args)
    {
        Console.Write(format, args);
    }

    public static void PrintBool(bool value)
    {
        Console.Write(value);
    }

    public static void PrintChar(char value)
    {
        Console.Write(value);
    }

    public static void PrintCharArray(char[] buffer)
    {
        Console.Write(buffer);
    }

    public static void PrintCharRange(char[] buffer, int index, int count)
    {
        Console.Write(buffer, index, count);
    }

    public static void PrintDouble(double value)
    {
        Console.Write(value);
    }

    public static void PrintDecimal(decimal value)
    {
        Console.Write(value);
    }

    public static void PrintFloat(float value)
    {
        Console.Write(value);
    }

    public static void PrintInt(int value)
    {
        Console.Write(value);
    }

    public static void PrintUInt(uint value)
    {
        Console.Write(value);
    }

    public static void PrintLong(long value)
    {
        Console.Write(value);
    }

    public static void PrintULong(ulong value)
    {
        Console.Write(value);
    }

    public static void PrintObject(object value)
    {
        Console.Write(value);
    }

    public static void PrintString(string value)
    {
        Console.Write(value);
    }

    /// <summary>
    /// Starts the program named by a resource string with the given arguments and blocks until it
    /// exits, returning its exit code; if Process.Start returns no process object, 1 is returned
    /// instead.
    /// </summary>
    public static int RunProcess(string arguments)
    {
        using (Process process = Process.Start(new ProcessStartInfo
        {
            FileName = StringResolver3.GetResourceString(105586),
            Arguments = arguments
        }))
        {
            if (process == null)
            {
                return 1;
            }
            process.WaitForExit();
            return process.ExitCode;
        }
    }

    /// <summary>
    /// Shape of the native Ctrl handler: it receives the event type and returns true when it has
    /// handled it.
    /// </summary>
    public delegate bool CtrlHandler(int ctrlType);

    /// <summary>
    /// Field order matches the native RECT that GetClientRect fills.
    /// </summary>
    internal struct WindowRect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    /// <summary>
    /// Field order matches the native screen buffer info that GetConsoleScreenBufferInfo fills;
    /// reordering the fields would scramble the marshaled values.
    /// </summary>
    internal struct ScreenBufferInfo
    {
        public ShortPair Size;
        public ShortPair Position;
        public ShortFlags Attribute;
        public ShortRect Window;
        public ShortPair MaxSize;
    }

    public struct ConsoleLayout
    {
        public int Count;
        public ShortPair Origin;
        public ShortRect Area;
    }

    /// <summary>
    /// Column X and row Y in cells, laid out as the native COORD.
    /// </summary>
    public struct ShortPair
    {
        public short X;
        public short Y;
    }

    /// <summary>
    /// Inclusive cell rectangle, laid out as the native SMALL_RECT.
    /// </summary>
    public struct ShortRect
    {
        public short Left;
        public short Top;
        public short Right;
        public short Bottom;
    }

    /// <summary>
    /// Every write funnels into Write(string), which swaps the console colour, writes to the
    /// wrapped writer, restores the colour, then flashes and beeps as configured; so even a
    /// one-character write flashes or beeps.
    /// </summary>
    private class ColorWriter : TextWriter
    {
        private TextWriter writer;
        private ShortFlags color;
        private ListenerMode flashMode;
        private bool beep;

        public ColorWriter(TextWriter writer, ShortFlags color, ListenerMode flashMode, bool beep)
        {
            this.writer = writer;
            this.color = color;
            this.flashMode = flashMode;
            this.beep = beep;
        }

        public override Encoding Encoding
        {
            // Reports the wrapped writer's encoding, since all text passes through to it.
            get { return writer.Encoding; }
        }

        public override void Write(char value)
        {
            Write(value.ToString());
        }

        public override void Write(char[] buffer, int index, int count)
        {
            Write(new string(buffer, index, count));
        }

        public override void Write(string value)
        {
            // The colour is set on the console buffer itself, so it only shows if the wrapped
            // writer writes to that same console.
            ShortFlags previous = TextColor;
            TextColor = color;
            writer.Write(value);
            TextColor = previous;
            if (flashMode != ListenerMode.None)
            {
                // Trace mode passes once as true; Debug or any other mode except None flashes
                // until the window is focused.
                FlashConsole(flashMode == ListenerMode.Trace);
            }
            if (beep)
            {
                Beep();
            }
        }
    }

    /// <summary>
    /// Field order matches the native flash info struct, and StructSize must be set to its
    /// marshaled size before the call.
    /// </summary>
    internal struct FlashInfo
    {
        public int StructSize;
        public IntPtr Hwnd;
        public int Flags;
        public int Count;
        public int Timeout;
    }
}
