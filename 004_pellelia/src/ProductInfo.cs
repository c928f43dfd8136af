/*
 * Describes installable products for the download and install logic. Each subclass constructor
 * fills in a product type, display name, fixed GUID, process name and registry path. The base
 * class derives everything else from sType: the registry value names "EnableAutoInstall_" and
 * "DownloadVersion_" followed by sType, read and written through UtilFuncs, and a zip path and
 * setup folder under a fixed folder in the user's local application data. It also reports whether
 * the product's process is running and whether a SilentUpgradeDone value exists under its
 * HalfwayKey.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public abstract class ProductInfo
{
    /// <summary>
    /// Ends with a backslash, so appending sType directly yields a child path.
    /// </summary>
    static string mFolderName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\clear.fi\";
    AlririoCloudProductType type;
    public AlririoCloudProductType Type
    {
        get { return type; }
        set { type = value; }
    }
    string name;
    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    string guid;
    public string Guid
    {
        get { return guid; }
        set { guid = value; }
    }
    string sTypeString;
    public string sType
    {
        get { return sTypeString; }
        set { sTypeString = value; }
    }
    /// <summary>
    /// Example: with sType "Portal", the value "EnableAutoInstall_Portal" is read. A missing or
    /// empty value gives true, "0" gives false, and any other text also gives true.
    /// </summary>
    public bool EnableAutoInstall
    {
        get
        {
            string type = this.sTypeString;
            string key = "EnableAutoInstall_" + type;
            string keyValue = UtilFuncs.GetPortalRegistryKey(key);
            if (string.IsNullOrEmpty(keyValue))
            {
                return true;
            }
            return (keyValue == "0" ? false : true);
        }
    }
    public string DownloadVersion
    {
        get
        {
            string type = this.sTypeString;
            return UtilFuncs.GetPortalRegistryKey("DownloadVersion_" + type);
        }
        set
        {
            string type = this.sTypeString;
            UtilFuncs.SetPortalRegistryKey("DownloadVersion_" + type, value);
        }
    }
    /// <summary>
    /// Example: sType "Portal" gives the folder plus "Portal.zip", next to the folder plus "Portal"
    /// that SetupFolderPath returns.
    /// </summary>
    public string DownloadFilePath
    {
        get
        {
            string type = this.sTypeString;
            return (mFolderName + type) + ".zip";
        }
    }
    public string SetupFolderPath
    {
        get
        {
            string type = this.sTypeString;
            return mFolderName + type;
        }
    }
    string settingUpPath;
    public string SetupFilePath
    {
        get { return settingUpPath; }
        set { settingUpPath = value; }
    }
    bool isInstallOnlyOnLaunch;
    public bool IsInstallOnlyOnLaunch
    {
        get { return isInstallOnlyOnLaunch; }
        set { isInstallOnlyOnLaunch = value; }
    }
    public bool IsProcessRunning
    {
        get
        {
            // True when at least one process whose name matches ProcessName exactly is found.
            if (Process.GetProcessesByName(this.ProcessName).Length > 0)
            {
                return true;
            }
            return false;
        }
    }
    string processName;
    protected string ProcessName
    {
        get { return processName; }
        set { processName = value; }
    }
    /// <summary>
    /// These build the same names that DownloadVersion and EnableAutoInstall use, so the two pairs
    /// have to change together.
    /// </summary>
    protected string DownloadVersionKey
    {
        get
        {
            string type = this.sTypeString;
            return "DownloadVersion_" + type;
        }
    }
    protected string IsEnabledKey
    {
        get
        {
            string type = this.sTypeString;
            return "EnableAutoInstall_" + type;
        }
    }

    string halfwayKey;
    public string HalfwayKey
    {
        get { return halfwayKey; }
        set { halfwayKey = value; }
    }

    public bool IsHalfwayInstall
    {
        get
        {
            bool result = false;
            System.Exception exception = null;

            try
            {
                string prefix = halfwayKey;
                // A missing subkey makes OpenSubKey return null, so GetValue throws; the catch
                // logs this and the property returns false.
                result = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(prefix).GetValue("SilentUpgradeDone") != null;
            }
            catch (System.Exception e)
            {
                exception = e;
                Logger.Instance.WriteLine(Logger.Category.ERR, "Get registry key SilentUpgradeDone failed: " + exception.ToString());
            }

            return result;
        }
    }
}

public class CustomzProductInfo : ProductInfo
{
    /// <summary>
    /// Sets none of sType, ProcessName or HalfwayKey, so sType stays null and concatenation gives
    /// bare results such as "EnableAutoInstall_" and the folder plus ".zip".
    /// </summary>
    public CustomzProductInfo()
    {
        this.Type = AlririoCloudProductType.Custom;
        this.IsInstallOnlyOnLaunch = false;
    }
}

public class PortalProductInfo : ProductInfo
{
    public PortalProductInfo() // for portal product
    {
        // sType below is set from the enum name of Type, here "Portal", and that name keys this
        // product's registry values and download paths.
        this.Type = AlririoCloudProductType.Portal;
        this.Name = LocalizedText.AlririoPortal;
        this.Guid = "a5ad0b17-f34d-49be-a157-c8b3d52acd13";

        // Needed for bin update
        this.sType = this.Type.ToString();

        this.IsInstallOnlyOnLaunch = false;
        this.ProcessName = @"pellelia";
        // A path relative to HKEY_LOCAL_MACHINE, read by IsHalfwayInstall.
        this.HalfwayKey = @"Software\OEM\AlririoCloud";
    }
}

public class MediaProductInfo : ProductInfo
{
    /// <summary>
    /// Same pattern as the portal product, with its own type, name, GUID, process name and
    /// HalfwayKey.
    /// </summary>
    public MediaProductInfo()
    {
        this.Type = AlririoCloudProductType.Media;
        this.Name = LocalizedText.AlririoMedia;
        this.Guid = "e9af1707-3f3a-49e2-8345-4f2d629d0876";

        // Needed for bin update
        this.sType = this.Type.ToString();

        this.IsInstallOnlyOnLaunch = false;
        this.ProcessName = "AlririoMedia";
        this.HalfwayKey = @"Software\OEM\clear.fi Media";
    }
}

public class PhotoProductInfo : ProductInfo
{
    public PhotoProductInfo()
    {
        this.Type = AlririoCloudProductType.Photo;
        this.Name = LocalizedText.PicStreamTutorialTitle;
        this.Guid = "b5ad89f2-03d3-4206-8487-018298007dd0";

        // Needed for bin update
        this.sType = this.Type.ToString();

        this.IsInstallOnlyOnLaunch = false;
        this.ProcessName = "AlririoPhoto";
        this.HalfwayKey = @"Software\OEM\clear.fi Photo";
    }
}

public class DocsProductInfo : ProductInfo
{
    public DocsProductInfo()
    {
        this.Type = AlririoCloudProductType.Docs;
        this.Name = LocalizedText.DocsTutorialTitle;
        this.Guid = "ca4fe8b0-298c-4e5d-a486-f33b126d6a0a";

        // Needed for bin update
        this.sType = this.Type.ToString();

        this.IsInstallOnlyOnLaunch = false;
        this.ProcessName = "AlririoCloud Docs";
        this.HalfwayKey = @"Software\OEM\AlririoCloud Docs";
    }
}

public class RemoteFilesProductInfo : ProductInfo
{
    public RemoteFilesProductInfo()
    {
        this.Type = AlririoCloudProductType.RemoteFiles;
        this.Name = LocalizedText.RemoteFilesTutorialTitle;
        this.Guid = "13885028-098c-4799-9b71-27dac96502d5";

        // Needed for bin update
        this.sType = this.Type.ToString();

        this.IsInstallOnlyOnLaunch = false;
        this.ProcessName = "RemoteFilesService";
        this.HalfwayKey = @"Software\OEM\RemoteFiles";
    }
}

public class VideoPlayerProductInfo : ProductInfo
{
    /// <summary>
    /// ProcessName has to match the running executable's name without extension for
    /// IsProcessRunning to find it.
    /// </summary>
    public VideoPlayerProductInfo()
    {
        this.Type = AlririoCloudProductType.VideoPlayer;
        this.Name = LocalizedText.AlririoVideoPlayer;
        this.Guid = "b6846f20-4821-11e3-8f96-0800200c9a66";

        // Needed for bin update
        this.sType = this.Type.ToString();

        this.IsInstallOnlyOnLaunch = false;
        this.ProcessName = "AlririoVideoPlayer";
        this.HalfwayKey = @"Software\OEM\Alririo Video Player";
    }
}
