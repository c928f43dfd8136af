using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Reflection;
using Microsoft.Win32;

/// <summary>
/// UtilFuncs members that callers use and no file defines. Each one whose job belongs to a later
/// issue says so with that tag.
/// </summary>
public partial class UtilFuncs
{
    public static bool Is64bit()
    {
        return Environment.Is64BitOperatingSystem;
    }

    public static int OperateCcdbyService(CCDMonSrv.REQTYPE operation, string szCaller, bool value)
    {
        throw new NotImplementedException("[client-operation]");
    }

    public static void EnableBIOSWakeUpByCCDMonSrv()
    {
        throw new NotImplementedException("[client-operation]");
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

    public static string GetLanguageCode()
    {
        throw new NotImplementedException("[feedback-help]");
    }

    public static string GetThreeLetterLanguageCode()
    {
        throw new NotImplementedException("[feedback-help]");
    }

    public static string GetInstallPath()
    {
        throw new NotImplementedException("[updater]");
    }

    /// <summary>
    /// The DisplayVersion of the product's Uninstall key (64-bit view first, as IsProductInstalled
    /// looks); empty when it is not installed.
    /// </summary>
    public static string GetInstalledVersion(string guid)
    {
        string key = "Microsoft\\Windows\\CurrentVersion\\Uninstall\\{" + guid + "}";
        using (RegistryKey uninstall = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + key) ?? Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\" + key))
        {
            return uninstall == null ? string.Empty : Convert.ToString(uninstall.GetValue("DisplayVersion"));
        }
    }

    public static bool IsOldSkipVersion(string version)
    {
        throw new NotImplementedException("[updater]");
    }

    public static void SetSkipVersion(string version)
    {
        throw new NotImplementedException("[updater]");
    }

    public static bool IsProductInstalledReal(string guid)
    {
        throw new NotImplementedException("[updater]");
    }

    public static bool IsAlririoCloudRunning()
    {
        throw new NotImplementedException("[updater]");
    }

    public static bool IsAlririoVideoPlayerRunning()
    {
        throw new NotImplementedException("[updater]");
    }

    public static bool IsWindowUpdating()
    {
        throw new NotImplementedException("[updater]");
    }

    public static bool IsSomeMsiRunning()
    {
        throw new NotImplementedException("[updater]");
    }

    public static string GetAlririoDocsExePath()
    {
        throw new NotImplementedException("[updater]");
    }

    public static string GetAlririoPhotoExePath()
    {
        throw new NotImplementedException("[updater]");
    }

    public static string GetAlririoMediaExePath()
    {
        throw new NotImplementedException("[updater]");
    }

    public static string GetAlririoRemoteFilesExePath()
    {
        throw new NotImplementedException("[updater]");
    }

    public static string GetAlririoVideoPlayerExePath()
    {
        throw new NotImplementedException("[updater]");
    }

    public static bool AonfsDriverInMemory()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public static bool LaunchVDriveInstallerByService(string commandLine)
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public static bool ProcessOwnedByUser(int processId)
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public static string GetWLanProfilebyService(Guid interfaceGuid)
    {
        throw new NotImplementedException("[cloud-node]");
    }
}
