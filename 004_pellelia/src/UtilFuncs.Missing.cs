using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Win32;

/// <summary>
/// UtilFuncs members that callers use and no file defines. Each one whose job belongs to a later
/// issue says so with that issue's tag.
/// </summary>
public partial class UtilFuncs
{
    public static bool Is64bit()
    {
        return Environment.Is64BitOperatingSystem;
    }

    /// <summary>
    /// Sends the request to the CCD monitor service; value is the IOAC option of EnableIoac. The
    /// service's result, or -1 when no service answers.
    /// </summary>
    public static unsafe int OperateCcdbyService(CCDMonSrv.REQTYPE operation, string szCaller, bool value)
    {
        CCDMonSrv.REQINPUT input;
        CCDMonSrv.REQOUTPUT output;
        Module1.fho(&input);
        Module1.fhm(&output);
        Module1.SetRequestType(&input, operation);
        if (operation == CCDMonSrv.REQTYPE.EnableIoac)
            Module1.SetIoacOption(&input, (CCDMonSrv.IOAC_OPTION)Convert.ToInt32(value));
        int result = Module1.CCDMonSrv_sendRequest(&input, &output) == 0 ? (int)Module1.GetResult(&output) : -1;
        Module1.fhl(&output);
        Module1.fhn(&input);
        Logger.Instance.WriteLine("OperateCcdbyService " + operation + " by " + szCaller + ": " + result);
        return result;
    }

    public static void EnableBIOSWakeUpByCCDMonSrv()
    {
        OperateCcdbyService(CCDMonSrv.REQTYPE.EnableIoac, "EnableBIOSWakeUpByCCDMonSrv", true);
    }

    public static int CheckDT()
    {
        throw new NotImplementedException("[ccd]");
    }

    public static void CreateDeskTopAccountTag()
    {
        throw new NotImplementedException("[ccd]");
    }

    public static void SyncCloudTag()
    {
        throw new NotImplementedException("[ccd]");
    }

    public static void UpdateNSERemoteFilesDeviceStatus()
    {
        throw new NotImplementedException("[ccd]");
    }

    public static void NotifyCloudAgentToReCommitAll()
    {
        throw new NotImplementedException("[ccd]");
    }

    public static string GetToSLink()
    {
        throw new NotImplementedException("[ccd]");
    }

    public static string GetPPLink()
    {
        throw new NotImplementedException("[ccd]");
    }

    public static void CreateShortcutInInExplorer()
    {
        throw new NotImplementedException("[main-window]");
    }

    public static bool IsProductRegistered()
    {
        throw new NotImplementedException("[main-window]");
    }

    public static bool IsOfficeVersionSupport(string app, string version)
    {
        throw new NotImplementedException("[main-window]");
    }

    public static int IsOfficeStarterOrHomeStudent(string app)
    {
        throw new NotImplementedException("[main-window]");
    }

    public static bool IsRegistryAddInEnabled(int hive, bool wow64, string key, OperationEnum operation)
    {
        throw new NotImplementedException("[main-window]");
    }

    /// <summary>
    /// The language the FAQ site is asked in: the UI language, for Chinese the culture name, as
    /// CmdFileOperation picks the user guide.
    /// </summary>
    public static string GetLanguageCode()
    {
        CultureInfo culture = MUISetting2.GetUICulture2();
        return culture.TwoLetterISOLanguageName == "zh" ? culture.Name : culture.TwoLetterISOLanguageName;
    }

    /// <summary>
    /// The Windows three-letter language name (ENU, DEU, CHT...) of the offline help pages.
    /// </summary>
    public static string GetThreeLetterLanguageCode()
    {
        return MUISetting2.GetUICulture2().ThreeLetterWindowsLanguageName;
    }

    /// <summary>
    /// The install folder that the installer keeps in HKLM Software\OEM\AOP, ending with a
    /// separator; the folder of this program where that value is missing.
    /// </summary>
    public static string GetInstallPath()
    {
        object path = Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\OEM\\AOP", "InstallPath", null);
        return path != null ? path.ToString() : Module1.GetApplicationPath() + "\\";
    }

    /// <summary>
    /// DisplayVersion of the product's Uninstall key (the 64-bit view, then Wow6432Node); empty
    /// when the product is not installed.
    /// </summary>
    public static string GetInstalledVersion(string guid)
    {
        string key = "Microsoft\\Windows\\CurrentVersion\\Uninstall\\{" + guid + "}";
        return (Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\" + key, "DisplayVersion", null)
            ?? Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\" + key, "DisplayVersion", null) ?? string.Empty).ToString();
    }

    /// <summary>
    /// Whether version is newer than the one the user chose to skip, so that it may be offered.
    /// </summary>
    public static bool IsOldSkipVersion(string version)
    {
        return GetPortalRegistryKey("SkipVersion").CompareTo(version) < 0;
    }

    public static void SetSkipVersion(string version)
    {
        SetPortalRegistryKey("SkipVersion", version);
    }

    /// <summary>
    /// Installed, and its files are in the folder its Uninstall key names.
    /// </summary>
    public static bool IsProductInstalledReal(string guid)
    {
        return IsProductInstalled(guid) && System.IO.Directory.Exists(GetInstallLocation(guid));
    }

    /// <summary>
    /// The client runs: its message window is there.
    /// </summary>
    public static bool IsAlririoCloudRunning()
    {
        return Module1.FindWindowW(null, "Alririo TS MsgProc ") != IntPtr.Zero;
    }

    public static bool IsAlririoVideoPlayerRunning()
    {
        return System.Diagnostics.Process.GetProcessesByName("AlririoVideoPlayer").Length > 0;
    }

    public static bool IsWindowUpdating()
    {
        return System.Diagnostics.Process.GetProcessesByName("wuauclt").Length > 0;
    }

    public static bool IsSomeMsiRunning()
    {
        return System.Diagnostics.Process.GetProcessesByName("msiexec").Length > 0;
    }

    public static string GetAlririoDocsExePath()
    {
        return GetProductExePath("ca4fe8b0-298c-4e5d-a486-f33b126d6a0a", "AlririoCloud Docs.exe");
    }

    public static string GetAlririoPhotoExePath()
    {
        return GetProductExePath("b5ad89f2-03d3-4206-8487-018298007dd0", "AlririoPhoto.exe");
    }

    public static string GetAlririoMediaExePath()
    {
        return GetProductExePath("e9af1707-3f3a-49e2-8345-4f2d629d0876", "AlririoMedia.exe");
    }

    public static string GetAlririoRemoteFilesExePath()
    {
        return GetProductExePath("13885028-098c-4799-9b71-27dac96502d5", "RemoteFilesService.exe");
    }

    public static string GetAlririoVideoPlayerExePath()
    {
        return GetProductExePath("b6846f20-4821-11e3-8f96-0800200c9a66", "AlririoVideoPlayer.exe");
    }

    static string GetInstallLocation(string guid)
    {
        return (Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{" + guid + "}", "InstallLocation", null) ?? string.Empty).ToString();
    }

    /// <summary>
    /// The product's program in its install folder.
    /// </summary>
    static string GetProductExePath(string guid, string exe)
    {
        return System.IO.Path.Combine(GetInstallLocation(guid), exe);
    }

    /// <summary>
    /// Whether the virtual drive's driver is loaded: Windows keeps the Enum key of a started
    /// driver's service.
    /// </summary>
    public static bool AonfsDriverInMemory()
    {
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\services\Aonfs\Enum", false))
            return key != null;
    }

    /// <summary>
    /// Runs the virtual drive's installer ("path" args) to its end; true when it succeeded. The
    /// monitor service's stand-in runs its requests as this user, so it is started here.
    /// </summary>
    public static bool LaunchVDriveInstallerByService(string commandLine)
    {
        try
        {
            int end = commandLine.IndexOf('"', 1);
            using (Process p = Process.Start(commandLine.Substring(1, end - 1), commandLine.Substring(end + 1).Trim()))
            {
                p.WaitForExit();
                return p.ExitCode == 0;
            }
        }
        catch (Exception ex)
        {
            Logger.Instance.WriteLine("LaunchVDriveInstallerByService " + commandLine + ": " + ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Whether the process runs as this user (the Uid that /proc tells for it and for this one).
    /// </summary>
    public static bool ProcessOwnedByUser(int processId)
    {
        Func<string, string> uid = process => File.ReadAllLines("/proc/" + process + "/status").First(l => l.StartsWith("Uid:"));
        try
        {
            return uid(processId.ToString()) == uid("self");
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// The XML of the Wi-Fi profile the interface is connected with, from the WLAN service's
    /// profile store; null when it has none.
    /// </summary>
    public static string GetWLanProfilebyService(Guid interfaceGuid)
    {
        string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Microsoft\Wlansvc\Profiles\Interfaces\{" + interfaceGuid.ToString().ToUpper() + "}";
        string profile = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xml").FirstOrDefault() : null;
        return profile == null ? null : File.ReadAllText(profile);
    }
}
