using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using System.Management;
using System.Reflection;

/// <summary>
/// UtilFuncs' look at the system: processes, the CCD monitor service's requests, shortcuts and
/// links, installed products and their versions, Office and its add-ins, languages, the virtual
/// drive and Wi-Fi profiles.
/// </summary>
public partial class UtilFuncs
{
    /// <summary>
    /// Opens a document, folder or address as the desktop does (Mono's shell execute never reaches
    /// the desktop's opener).
    /// </summary>
    public static void OpenWithShell(string target)
    {
        if (Environment.OSVersion.Platform == PlatformID.Unix)
            Process.Start("xdg-open", "\"" + target.Replace('\\', '/') + "\"");
        else
            Process.Start(target);
    }

    /// <summary>
    /// The .exe that a mono process's command line runs (under Mono every managed program runs as
    /// mono); null for any other process, and on Windows.
    /// </summary>
    static string MonoProgram(Process process)
    {
        if (Environment.OSVersion.Platform != PlatformID.Unix)
            return null;
        string[] args = File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0');
        return Path.GetFileName(args[0]).StartsWith("mono") ? args.FirstOrDefault(a => a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)) : null;
    }

    /// <summary>
    /// The file of the program that the process runs; empty once it has ended.
    /// </summary>
    public static string ProgramPath(Process process)
    {
        try
        {
            return MonoProgram(process) ?? process.MainModule.FileName;
        }
        catch (Exception)
        {
            return "";
        }
    }

    /// <summary>
    /// The process's name as Windows gives it, its program's file name without ".exe"; empty once
    /// it has ended.
    /// </summary>
    public static string ProgramName(Process process)
    {
        try
        {
            string exe = MonoProgram(process);
            return exe != null ? Path.GetFileNameWithoutExtension(exe.Replace('\\', '/')) : process.ProcessName;
        }
        catch (Exception)
        {
            return "";
        }
    }

    /// <summary>
    /// The running processes of the program of that name (without ".exe"), here and on Windows.
    /// </summary>
    public static Process[] GetProcessesByName(string name)
    {
        return Process.GetProcesses().Where(p => string.Equals(ProgramName(p), name, StringComparison.OrdinalIgnoreCase)).ToArray();
    }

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

    /// <summary>
    /// The device type Link hands the CCD, from the chassis WMI reports: 1 a desktop, 2 a notebook,
    /// 0 when it cannot tell.
    /// </summary>
    public static int CheckDT()
    {
        try
        {
            foreach (ManagementObject enclosure in new ManagementObjectSearcher("root\\CIMV2", "SELECT ChassisTypes FROM Win32_SystemEnclosure").Get())
            {
                foreach (ushort type in (ushort[])enclosure["ChassisTypes"])
                {
                    if ((type >= 3 && type <= 7) || type == 13 || type == 15 || type == 16)
                        return 1;
                    if ((type >= 8 && type <= 10) || type == 14)
                        return 2;
                }
            }
        }
        catch (Exception e)
        {
            Logger.Instance.WriteLine("CheckDT exception: " + e.Message);
        }
        return 0;
    }

    /// <summary>
    /// Names the desktop client's account to the Metro apps, which read the music library's
    /// AlririoCloud folder only.
    /// </summary>
    public static void CreateDeskTopAccountTag()
    {
        Directory.CreateDirectory(GetMetroSettingsFolder());
        Module1.WritePrivateProfileStringW("RaldaVel", "UserName", CcdManager.Instance.UserName, GetMetroSettingsFolder() + "DeskTopAccount.tag");
    }

    /// <summary>
    /// Puts the cloud PC tag into the Metro apps' folder, or takes it away, as PSNTagFile does.
    /// </summary>
    public static void SyncCloudTag()
    {
        string metroTag = GetMetroSettingsFolder() + "EnablePSN.tag";
        Directory.CreateDirectory(GetMetroSettingsFolder());
        if (File.Exists(GetPSNTagFullPath()))
            File.Copy(GetPSNTagFullPath(), metroTag, true);
        else
            File.Delete(metroTag);
    }

    /// <summary>
    /// Tells the readers of the info file (the Remote Files namespace extension) whether this
    /// device serves Remote Files.
    /// </summary>
    public static void UpdateNSERemoteFilesDeviceStatus()
    {
        Module1.WritePrivateProfileStringW("Info", "RemoteFiles", CcdManager.Instance.IsRemoteFileEnabled() ? "1" : "0", GetRaldaVelInfoFileFullPath());
    }

    /// <summary>
    /// Starts the cloud media agent to commit all pictures to the cloud PC again.
    /// </summary>
    public static void NotifyCloudAgentToReCommitAll()
    {
        LaunchProcess(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\cloudMediaAgent.exe", "-recommitall", ProcessWindowStyle.Hidden, false);
    }

    public static string GetToSLink()
    {
        return CcdManager.Instance.Url + "/ops/tos";
    }

    public static string GetPPLink()
    {
        return CcdManager.Instance.Url + "/ops/privacy";
    }

    /// <summary>
    /// Puts the Mobile Uploads folder among the favourites of Explorer's navigation pane (the
    /// user's Links folder).
    /// </summary>
    public static void CreateShortcutInInExplorer()
    {
        string links = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Links");
        Directory.CreateDirectory(links);
        File.WriteAllText(Path.Combine(links, "Mobile Uploads.url"), "[InternetShortcut]\r\nURL=" + new Uri(GetRemoteFileFolder()).AbsoluteUri + "\r\n");
    }

    /// <summary>
    /// Whether RegisterProduct left its tag file.
    /// </summary>
    public static bool IsProductRegistered()
    {
        return File.Exists(CommLib.CommDef._RegisterSuccessFile);
    }

    private static readonly string[] OfficeKeys = { @"Software\Microsoft\Office", @"Software\Wow6432Node\Microsoft\Office" };

    /// <summary>
    /// Whether Office of that version (11.0: 2003 ... 15.0: 2013) installed the application (WORD,
    /// EXCEL, POWERPOINT): its InstallRoot holds a Path, in the machine's 64- or 32-bit view.
    /// </summary>
    public static bool IsOfficeVersionSupport(string app, string version)
    {
        foreach (string office in OfficeKeys)
            if (Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + office + "\\" + version + "\\" + app + @"\InstallRoot", "Path", null) != null)
                return true;
        return false;
    }

    /// <summary>
    /// For Office 2010's click-to-run editions, which install no InstallRoot: 0 when the
    /// application is not one of them, 1 Starter (it loads no add-ins), 2 Home and Student.
    /// </summary>
    public static int IsOfficeStarterOrHomeStudent(string app)
    {
        foreach (string office in OfficeKeys)
        {
            string product = Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + office + @"\14.0\Common\InstalledPackages\" + app, "ProductName", null) as string;
            if (product != null)
                return product.Contains("Starter") ? 1 : product.Contains("Home and Student") ? 2 : 0;
        }
        return 0;
    }

    /// <summary>
    /// An Office add-in is enabled when its key's LoadBehavior is 3 (load at start-up). Enable and
    /// Disable write 3 and 2; all answer whether the add-in's key is there and the operation holds.
    /// hive is HKEY_LOCAL_MACHINE (-2147483646) or HKEY_CURRENT_USER; wow64 reads the key as
    /// written, without the 32-bit view's redirection.
    /// </summary>
    public static bool IsRegistryAddInEnabled(int hive, bool wow64, string key, OperationEnum operation)
    {
        using (RegistryKey root = RegistryKey.OpenBaseKey(hive == -2147483646 ? RegistryHive.LocalMachine : RegistryHive.CurrentUser, wow64 ? RegistryView.Registry64 : RegistryView.Default))
        using (RegistryKey addIn = root.OpenSubKey(key, operation != OperationEnum.Query))
        {
            if (addIn == null)
                return false;
            if (operation != OperationEnum.Query)
                addIn.SetValue("LoadBehavior", operation == OperationEnum.Enable ? 3 : 2, RegistryValueKind.DWord);
            return (int)addIn.GetValue("LoadBehavior", 0) == (operation == OperationEnum.Disable ? 2 : 3);
        }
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
    /// when the product is not installed. The keys are closed again, so that Mono's registry
    /// reads them anew from its files the next time, after an install in another process.
    /// </summary>
    public static string GetInstalledVersion(string guid)
    {
        string key = "Microsoft\\Windows\\CurrentVersion\\Uninstall\\{" + guid + "}";
        using (RegistryKey k64 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + key), k32 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\" + key))
            return (k64?.GetValue("DisplayVersion") ?? k32?.GetValue("DisplayVersion") ?? string.Empty).ToString();
    }

    /// <summary>
    /// Whether version is newer than the one the user chose to skip, so that it may be offered.
    /// </summary>
    public static bool IsOldSkipVersion(string version)
    {
        return CompareVersionStrings(GetPortalRegistryKey("SkipVersion"), version) < 0;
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
