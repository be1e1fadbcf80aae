// Stand-in for Windows' regsvr32.exe ("regsvr32 [/u] [/s] <server>"), which the settings dialog's Explorer Menu tab
// starts to register or unregister the program's Explorer context-menu extension. Windows' shell does not exist here:
// registering writes the extension's context-menu handler entry, named after the server file, under
// HKEY_CURRENT_USER\Software\Classes\*\shellex\ContextMenuHandlers with the server's path as its value; /u removes
// it; /s keeps the tool silent. Built by stubs/Stubs.csproj and copied beside the program (Mono looks for it in the
// working directory).
using System;
using System.IO;
using Microsoft.Win32;

internal static class RegSvr32
{
    private static int Main(string[] args)
    {
        bool unregister = false;
        bool silent = false;
        string server = null;
        foreach (string arg in args)
        {
            string option = arg.ToLowerInvariant();
            if (option == "/u" || option == "-u")
                unregister = true;
            else if (option == "/s" || option == "-s")
                silent = true;
            else
                server = arg;
        }
        if (server == null)
        {
            Console.Error.WriteLine("Usage: regsvr32 [/u] [/s] <server>");
            return 1;
        }
        string key = @"Software\Classes\*\shellex\ContextMenuHandlers\" + Path.GetFileNameWithoutExtension(server);
        if (unregister)
        {
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
        }
        else
        {
            using (RegistryKey handler = Registry.CurrentUser.CreateSubKey(key))
                handler.SetValue("", server);
        }
        if (!silent)
            Console.WriteLine((unregister ? "DllUnregisterServer in " : "DllRegisterServer in ") + server + " succeeded.");
        return 0;
    }
}
