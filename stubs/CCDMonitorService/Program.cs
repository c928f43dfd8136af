// Stand-in for the CCD monitor service (CCDMonitorService.exe), a Windows service of the
// product's native half that is not in the tree. Its service state lives where Windows keeps it,
// HKLM\SYSTEM\CurrentControlSet\Services\CCDMonitorService:
//   -i installs the service, -u removes it, -s starts it (a background process of this program,
//   its id kept in the key), -k stops it.
using System;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;

static class CCDMonitorService
{
    const string ServiceKey = @"SYSTEM\CurrentControlSet\Services\CCDMonitorService";

    static int Main(string[] args)
    {
        switch (args.Length > 0 ? args[0].ToLowerInvariant() : "")
        {
            case "-i":
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServiceKey))
                {
                    key.SetValue("ImagePath", typeof(CCDMonitorService).Assembly.Location);
                    key.SetValue("Start", 2);
                }
                return 0;
            case "-u":
                Stop();
                Registry.LocalMachine.DeleteSubKeyTree(ServiceKey, false);
                return 0;
            case "-s":
                return Start() ? 0 : 1;
            case "-k":
                Stop();
                return 0;
            case "-service":
                Run();
                return 0;
            default:
                Console.WriteLine("CCDMonitorService -i | -u | -s | -k");
                return 1;
        }
    }

    static Process Running()
    {
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceKey))
        {
            object pid = key == null ? null : key.GetValue("ProcessId");
            if (pid == null) return null;
            try
            {
                Process p = Process.GetProcessById((int)pid);
                return p.HasExited ? null : p;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }

    static bool Start()
    {
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceKey, true))
        {
            if (key == null) return false;   // not installed
            if (Running() != null) return true;
            // a service holds none of its starter's console streams
            var info = new ProcessStartInfo(typeof(CCDMonitorService).Assembly.Location, "-service")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            key.SetValue("ProcessId", Process.Start(info).Id);
            return true;
        }
    }

    static void Stop()
    {
        Process p = Running();
        if (p != null)
        {
            p.Kill();
            p.WaitForExit();
        }
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceKey, true))
            if (key != null) key.DeleteValue("ProcessId", false);
    }

    static void Run()
    {
        Thread.Sleep(Timeout.Infinite);
    }
}
