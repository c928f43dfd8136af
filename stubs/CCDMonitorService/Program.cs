// Stand-in for the CCD monitor service (CCDMonitorService.exe), a Windows service of the
// product's native half that is not in the tree. Its service state lives where Windows keeps it,
// HKLM\SYSTEM\CurrentControlSet\Services\CCDMonitorService:
//   -i installs the service, -u removes it, -s starts it (a background process of this program,
//   its id kept in the key), -k stops it.
// Running, it serves the requests of CCDMonSrv_sendRequest (stubs/CCDMonSrv) on a TCP port of this
// machine kept in the key: it starts and stops the CCD (ccd.exe in the CCD's install folder,
// ccddefaultpath of HKLM\Software\OEM\AOP, on the user's SyncAgent folder) and keeps the IOAC
// option in the key.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CCDMonSrv;
using Microsoft.Win32;

static class CCDMonitorService
{
    const string ServiceKey = @"SYSTEM\CurrentControlSet\Services\CCDMonitorService";
    static readonly string SyncAgent = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\AOP SDK\alririo infra\alririo\SyncAgent";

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
        }
        // like the service manager, -s returns once the service has started: here, once it listens
        for (int i = 0; i < 100 && Port() == 0; i++) Thread.Sleep(100);
        return Port() != 0;
    }

    static int Port()
    {
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceKey))
            return key == null ? 0 : (int)key.GetValue("Port", 0);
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
            if (key != null)
            {
                key.DeleteValue("ProcessId", false);
                key.DeleteValue("Port", false);
            }
    }

    static void Run()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceKey, true))
            key.SetValue("Port", ((IPEndPoint)listener.LocalEndpoint).Port);
        while (true)
            using (TcpClient client = listener.AcceptTcpClient())
            {
                var request = new BinaryReader(client.GetStream());
                var type = (REQTYPE)request.ReadInt32();
                int option = request.ReadInt32();
                new BinaryWriter(client.GetStream()).Write(Serve(type, option));
            }
    }

    /// <summary>The request's result: 0 done, -1 failed.</summary>
    static int Serve(REQTYPE type, int option)
    {
        switch (type)
        {
            case REQTYPE.START:
            case REQTYPE.CREATE_CCD:
            case REQTYPE.START_CCDD:
            case REQTYPE.SILENT_CCDD_INSTALLER:
            case REQTYPE.TYPE_PROC_RESUME:
                return StartCcd();
            case REQTYPE.STOP:
            case REQTYPE.CLOSE_CCD:
                Process ccd = Ccd();
                if (ccd != null)
                {
                    ccd.Kill();
                    ccd.WaitForExit();
                    File.Delete(SyncAgent + @"\ccd.pid");
                }
                return 0;
            case REQTYPE.EnableIoac:
            case REQTYPE.ReqSetIoacPolicyDisabled:
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceKey, true))
                    key.SetValue("IoacEnabled", type == REQTYPE.EnableIoac ? option : 0);
                return 0;
            default:
                return -1;
        }
    }

    /// <summary>The running CCD, by the id in its ccd.pid.</summary>
    static Process Ccd()
    {
        try
        {
            Process p = Process.GetProcessById(int.Parse(File.ReadAllText(SyncAgent + @"\ccd.pid")));
            return p.HasExited ? null : p;
        }
        catch (Exception e) when (e is IOException || e is ArgumentException)
        {
            return null;
        }
    }

    /// <summary>Starts the CCD unless it runs, and answers once it runs.</summary>
    static int StartCcd()
    {
        if (Ccd() != null) return 0;
        string path;
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\OEM\AOP"))
            path = key == null ? null : key.GetValue("ccddefaultpath") + "ccd.exe";
        if (path == null || !File.Exists(path)) return -1;
        Process.Start(new ProcessStartInfo(path, "\"" + SyncAgent + "\"") { UseShellExecute = false });
        for (int i = 0; i < 100 && Ccd() == null; i++) Thread.Sleep(100);
        return Ccd() != null ? 0 : -1;
    }
}
