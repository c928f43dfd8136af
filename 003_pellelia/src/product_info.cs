/*
 * Describes installable products through an abstract ProductInfo base. Its five subclasses only
 * set identity values in their constructors: type, display name, GUID, process name,
 * install-on-launch flag and a registry key path. Paths and registry names are derived from the
 * type's enum name, so each product gets its own zip, setup folder and version entry.
 * DownloadVersion reads and writes through UtilFuncs, IsProcessRunning checks the process list,
 * and IsHalfwayInstall looks for a SilentUpgradeDone value under the product's key.
 */
using System.Diagnostics;

public abstract class ProductInfo
{
    private AlririoCloudProductType mProductType;
    private string mProductName;
    private string mGuid;
    private string mSetupFilePath;
    private bool mInstallOnLaunch;
    private string mProcessName;
    private string mHalfwayKey;

    /// <summary>
    /// Evaluated once when the class is first used; it ends in a backslash so the type name can be
    /// appended directly.
    /// </summary>
    private static string mFolderName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\";

    public AlririoCloudProductType Type { get { return mProductType; } set { mProductType = value; } }
    public string Name { get { return mProductName; } set { mProductName = value; } }
    public string Guid { get { return mGuid; } set { mGuid = value; } }

    public string DownloadVersion
    {
        get
        {
            AlririoCloudProductType type = mProductType;
            // The stored value name is built the same way as DownloadVersionKey, e.g.
            // "DownloadVersion_Portal" for the Portal type.
            return UtilFuncs.GetPortalRegistryKey("DownloadVersion_" + type.ToString());
        }
        set
        {
            AlririoCloudProductType type = mProductType;
            UtilFuncs.SetPortalRegistryKey("DownloadVersion_" + type.ToString(), value);
        }
    }

    public string DownloadFilePath
    {
        get
        {
            AlririoCloudProductType type = mProductType;
            // Example: for Media this is <LocalAppData>\clear.fi\Media.zip, next to the folder
            // <LocalAppData>\clear.fi\Media returned by SetupFolderPath.
            return mFolderName + type.ToString() + ".zip";
        }
    }

    public string SetupFolderPath
    {
        get
        {
            AlririoCloudProductType type = mProductType;
            return mFolderName + type.ToString();
        }
    }

    public string SetupFilePath { get { return mSetupFilePath; } set { mSetupFilePath = value; } }
    public bool IsInstallOnlyOnLaunch { get { return mInstallOnLaunch; } set { mInstallOnLaunch = value; } }
    /// <summary>
    /// GetProcessesByName takes the name without ".exe", and any process with that name counts.
    /// </summary>
    public bool IsProcessRunning { get { return Process.GetProcessesByName(mProcessName).Length > 0; } }

    public bool IsHalfwayInstall
    {
        get
        {
            bool result = false;
            System.Exception exception = null;

            try
            {
                string prefix = mHalfwayKey;
                // Only the presence of SilentUpgradeDone matters, not its value. A missing key
                // makes OpenSubKey return null, and the resulting exception is logged and read as
                // false.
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

    protected string ProcessName { get { return mProcessName; } set { mProcessName = value; } }

    protected string DownloadVersionKey
    {
        get
        {
            AlririoCloudProductType type = mProductType;
            return "DownloadVersion_" + type.ToString();
        }
    }

    protected string HalfwayKey { get { return mHalfwayKey; } set { mHalfwayKey = value; } }
}

public class PortalProductInfo : ProductInfo
{
    public PortalProductInfo()
    {
        Type = AlririoCloudProductType.Portal;
        Name = LocalizedText.AlririoPortal;
        Guid = "a5ad0b17-f34d-49be-a157-c8b3d52acd13";
        IsInstallOnlyOnLaunch = false;
        ProcessName = "pellelia";
        // This is the same HKLM path IOACErrorCode reads its adapter values from; only the letter
        // case differs, and registry names are case-insensitive.
        HalfwayKey = "Software\\OEM\\AlririoCloud";
    }
}

public class MediaProductInfo : ProductInfo
{
    public MediaProductInfo()
    {
        Type = AlririoCloudProductType.Media;
        Name = LocalizedText.AlririoMedia;
        Guid = "e9af1707-3f3a-49e2-8345-4f2d629d0876";
        IsInstallOnlyOnLaunch = false;
        ProcessName = "AlririoMedia";
        HalfwayKey = "Software\\OEM\\clear.fi Media";
    }
}

public class PhotoProductInfo : ProductInfo
{
    public PhotoProductInfo()
    {
        Type = AlririoCloudProductType.Photo;
        Name = LocalizedText.PicStreamTutorialTitle;
        Guid = "b5ad89f2-03d3-4206-8487-018298007dd0";
        IsInstallOnlyOnLaunch = false;
        ProcessName = "AlririoPhoto";
        HalfwayKey = "Software\\OEM\\clear.fi Photo";
    }
}

public class DocsProductInfo : ProductInfo
{
    public DocsProductInfo()
    {
        Type = AlririoCloudProductType.Docs;
        Name = LocalizedText.DocsTutorialTitle;
        Guid = "ca4fe8b0-298c-4e5d-a486-f33b126d6a0a";
        IsInstallOnlyOnLaunch = false;
        // The process name contains a space, and GetProcessesByName matches it exactly as given.
        ProcessName = "AlririoCloud Docs";
        HalfwayKey = "Software\\OEM\\AlririoCloud Docs";
    }
}

public class RemoteFilesProductInfo : ProductInfo
{
    public RemoteFilesProductInfo()
    {
        Type = AlririoCloudProductType.RemoteFiles;
        Name = LocalizedText.RemoteFilesTutorialTitle;
        Guid = "13885028-098c-4799-9b71-27dac96502d5";
        // RemoteFiles is the only one of these five products flagged to install only on launch.
        IsInstallOnlyOnLaunch = true;
        ProcessName = "RemoteFilesService";
        HalfwayKey = "Software\\OEM\\RemoteFiles";
    }
}
