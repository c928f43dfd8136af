/*
 * Keeps a set of product descriptions, downloads newer builds of installed products through
 * CcdManager's updater and unpacks them for setup. The singleton is built the first time the class
 * is used: Initial starts the updater with retries and registers five ProductInfo entries keyed by
 * their Type. StartDownload asks the server for the current version and decides whether a download
 * is needed. It then blocks its caller while polling the shared volatile Status, which other
 * threads can change. After a successful download, FinishDownload saves the file and
 * DownloadVersion is updated; UnZipDownloadFile later extracts that file and records the setup
 * executable path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.XPath;
using Ionic.Zip;
using System.Threading;
using System.Management;
using System.Net.NetworkInformation;
using Microsoft.Win32.TaskScheduler;
using Microsoft.Win32;
using System.Security.Cryptography;

public partial class AutoUpdateManager
{
    /// <summary>
    /// These settings are declared above mInstance so they already hold their values when
    /// mInstance's static initializer runs the constructor; declared below it, Initial would see
    /// zeros and try the updater only once, with no pause.
    /// </summary>
    private static int MaxIntialUpdateTimes = 10;
    private static int InitialUpdateInterval = 1000;
    private static int BeginDownloadInterval = 1000;
    private static int FinishDownloadInterval = 1000;
    private static AutoUpdateManager mInstance = new AutoUpdateManager();
    private static string EnableInstallKey;
    private static Dictionary<AlririoCloudProductType, ProductInfo> ProductInfoList;

    /// <summary>
    /// The downloading thread polls this while other threads change it (the update event handler or
    /// StopDownload); volatile makes each poll read the current value.
    /// </summary>
    private static volatile DownloadStatus Status;

    enum DownloadStatus
    {
        Idle = 0,
        Processing,
        Done,
        Save
    };

    // Property
    public static AutoUpdateManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    public static bool EnableAutoInstall
    {
        get
        {
            bool ret;
            // A missing or empty value counts as enabled, so installs are automatic until another
            // value is stored; for example "1" gives true, while "0" or "yes" gives false.
            string enable = UtilFuncs.GetPortalRegistryKey(EnableInstallKey);
            if(string.IsNullOrEmpty(enable) || enable == "1")
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }
        set
        {
            string enable;
            if(value == true)
            {
                enable = "1";
            }
            else
            {
                enable = "0";
            }
            UtilFuncs.SetPortalRegistryKey(EnableInstallKey, enable);
            if (value == true)
            {
                Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Installing automatically is enabled");
            }
            else
            {
                Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Installing automatically is disabled");
            }
        }
    }


    // Interface
    public ProductInfo GetProductInfo(AlririoCloudProductType type)
    {
        // An unknown type gives null rather than an exception.
        if(!ProductInfoList.ContainsKey(type))
        {
            return null;
        }
        return ProductInfoList[type];
    }

    public void DownloadAndInstallAllProduct(bool installOnLaunch)
    {
        Exception ex = null;
        // Each product has its own try block, so a failed download or install is logged and the
        // loop moves on to the next product.
        foreach(ProductInfo product in ProductInfoList.Values)
        {
            try
            {
                StartDownload(product.Type);

                // The registry setting is read again for every product, and the download has
                // already happened even when installing is disabled.
                if(EnableAutoInstall == false)
                {
                    continue;
                }

                // Products flagged IsInstallOnlyOnLaunch are installed only when the caller says
                // this run is at launch.
                if (installOnLaunch == false && product.IsInstallOnlyOnLaunch)
                {
                    continue;
                }
                
                StartInstallProduct(product.Type);
            }
            catch (Exception e)
            {
                ex = e;
                Logger.Instance.WriteLine(Logger.Category.ERR, "Automatically download and install failed: " + ex.ToString());
            }
        }
    }

    public void StartDownload(AlririoCloudProductType type)
    {
        if(ProductInfoList.ContainsKey(type))
        {
            ProductInfo info = ProductInfoList[type];
            UpdateInfo uinfo = new UpdateInfo();

            // Fills uinfo with the server's view of the product; an empty AppVersion afterwards is
            // treated as a failed check.
            CcdManager.Instance.CheckUpdate(info.Guid, string.Empty, uinfo, false);

            if(uinfo.AutoUpdateDisabled)
            {
                Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Skip download cause " + ((AlririoCloudProductType)type).ToString() + " server disable auto update to ban download");
            }
            else
            {
                int ret;
                string downloadVersion = info.DownloadVersion;
                // The checks below run in order, and any match skips the download: the product is
                // not installed, there is no server version, the local version is equal or newer
                // (a compare result of zero or more), or a saved file exists that is at least as
                // new as the server's.
                string localVersion = UtilFuncs.GetInstalledVersion(info.Guid);
                if (string.IsNullOrEmpty(localVersion))
                {
                    Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Skip download cause " + ((AlririoCloudProductType)type).ToString() + " is not installed");
                }
                else if (string.IsNullOrEmpty(uinfo.AppVersion))
                {
                    Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Skip download cause " + ((AlririoCloudProductType)type).ToString() + " check update failed");
                }
                else if (UtilFuncs.CompareVersionStrings(localVersion, uinfo.AppVersion) >= 0)
                {
                    Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Skip download cause " + ((AlririoCloudProductType)type).ToString() + " installed version is newer than server version");
                }
                else if (!string.IsNullOrEmpty(downloadVersion) && UtilFuncs.CompareVersionStrings(downloadVersion, uinfo.AppVersion) >= 0 && File.Exists(info.DownloadFilePath))
                {
                    Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Skip download cause " + ((AlririoCloudProductType)type).ToString() + " download version is newer than server version and download file exists");
                }
                else
                {
                    // Removes any earlier file at the target path before a fresh download begins.
                    File.Delete(info.DownloadFilePath);

                    // The handler is attached and the event queue monitor started before
                    // BeginDownload; both are undone below once the wait ends, whether or not the
                    // download finished.
                    CcdManager.Instance.OnSWUpdateEvent += new CcdManager.dlSWUpdateEvent(OnUpdateProgress);
                    CcdManager.Instance.StartUpdaterEventQueueMonitor();

                    // Retries BeginDownload with no limit until it returns zero or more; each
                    // failure waits one interval, or two when no network is available.
                    while(true)
                    {
                        Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Start to download " + ((AlririoCloudProductType)type).ToString() + " " + uinfo.AppVersion);
                        Status = DownloadStatus.Processing;
                        ret = CcdManager.Instance.BeginDownload(info.Guid, uinfo.AppVersion);
                        if(ret >= 0)
                        {
                            break;
                        }
                        if (!NetworkInterface.GetIsNetworkAvailable())
                        {
                            Thread.Sleep(AutoUpdateManager.BeginDownloadInterval);
                        }
                        Thread.Sleep(BeginDownloadInterval);
                    }
                    // Polls every 100 ms until Status leaves Processing; Done means success, and
                    // any other value, such as Idle from StopDownload, is treated as stopped.
                    if(Status != DownloadStatus.Done)
                    {
                        do
                        {
                            Thread.Sleep(100);
                        }
                        while(Status == DownloadStatus.Processing);
                    }
                    bool stopped = Status != DownloadStatus.Done;

                    CcdManager.Instance.OnSWUpdateEvent -= new CcdManager.dlSWUpdateEvent(OnUpdateProgress);
                    CcdManager.Instance.StopUpdaterEventQueueMonitor();
                    // A stopped download returns without saving and leaves DownloadVersion
                    // unchanged.
                    if (stopped)
                    {
                        return;
                    }
                    Status = DownloadStatus.Save;

                    // Retries FinishDownload with the same waits as BeginDownload until it returns
                    // zero or more; on success the file is at DownloadFilePath.
                    do
                    {
                        if (Status == DownloadStatus.Save)
                        {
                            Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Start to save " + ((AlririoCloudProductType)type).ToString() + " " + uinfo.AppVersion);
                            ret = CcdManager.Instance.FinishDownload(info.DownloadFilePath);
                            if (ret >= 0)
                            {
                                break;
                            }
                            if (!NetworkInterface.GetIsNetworkAvailable())
                            {
                                Thread.Sleep(AutoUpdateManager.FinishDownloadInterval);
                            }
                            Thread.Sleep(FinishDownloadInterval);
                        }
                    }
                    while(ret < 0);

                    // Recorded only after the save succeeds, so a later call skips the same
                    // version while the file still exists.
                    info.DownloadVersion = uinfo.AppVersion;
                }
            }
        }
    }

    public void StopDownload()
    {
        // Has effect only while StartDownload is waiting in Processing; that wait then ends and
        // the download is treated as stopped.
        Status = DownloadStatus.Idle;
    }

    // Construct
    private AutoUpdateManager()
    {
        Initial();
    }

    private void Initial()
    {
        UtilFuncs.OperateCcdbyService(CCDMonSrv.REQTYPE.TYPE_PROC_RESUME, "AutoUpdateManager");

        int ret;
        string ccdVersion = UtilFuncs.GetInstalledVersion("a5ad0b17-f34d-49be-a157-c8b3d52acd13");

        // Makes at most MaxIntialUpdateTimes tries. The pause follows every try, including a
        // successful one, so startup waits at least one interval, and about ten when every try
        // fails. A final failure is not reported, and setup carries on.
        int i = 0;
        do
        {
            ret = CcdManager.Instance.InitialUpdater("a5ad0b17-f34d-49be-a157-c8b3d52acd13", ccdVersion);
            ++i;
            Thread.Sleep(InitialUpdateInterval);
        }
        while(ret < 0 && i < AutoUpdateManager.MaxIntialUpdateTimes);

        // Add throws on a repeated key, so each ProductInfo class must report a distinct Type.
        ProductInfoList = new Dictionary<AlririoCloudProductType, ProductInfo>();

        DocsProductInfo  docsInfo = new DocsProductInfo();
        RemoteFilesProductInfo remoteFilesInfo = new RemoteFilesProductInfo();
        PhotoProductInfo photoInfo = new PhotoProductInfo();
        MediaProductInfo mediaInfo = new MediaProductInfo();
        PortalProductInfo portalInfo = new PortalProductInfo();

        ProductInfoList.Add(remoteFilesInfo.Type, remoteFilesInfo);
        ProductInfoList.Add(portalInfo.Type, portalInfo);
        ProductInfoList.Add(docsInfo.Type, docsInfo);
        ProductInfoList.Add(photoInfo.Type, photoInfo);
        ProductInfoList.Add(mediaInfo.Type, mediaInfo);

        Status = DownloadStatus.Idle;
        // Assigned last, so EnableAutoInstall reads a null key name if it is used before
        // construction finishes.
        EnableInstallKey = "EnableAutoInstall";
    }

    private bool UnZipDownloadFile(AlririoCloudProductType type)
    {
        ZipFile zip = null;
        string[] setupFiles = null;
        string zipPath;
        string unzipPath;
        Exception ex = null;

        if(!ProductInfoList.ContainsKey(type))
        {
            return false;
        }

        zipPath = ProductInfoList[type].DownloadFilePath;
        unzipPath = ProductInfoList[type].SetupFolderPath;

        if (!File.Exists(zipPath))
        {
            Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Skip installation cause downloaded zip file does not exist");

            return false;
        }

        try
        {
            // The setup folder is wiped first so files from an earlier package are not left beside
            // the new ones.
            if (Directory.Exists(unzipPath))
            {
                Directory.Delete(unzipPath, true);
            }

            zip = new ZipFile(zipPath);
            zip.ExtractAll(unzipPath, ExtractExistingFileAction.OverwriteSilently);

            // Only the top folder is searched, and the first name ending in setup.exe is used. No
            // match returns false, as do an unknown type, a missing zip or any exception during
            // extraction.
            setupFiles = Directory.GetFiles(unzipPath, "*setup.exe");
            if (setupFiles.Length > 0)
            {
                ProductInfoList[type].SetupFilePath = setupFiles[0];
                return true;
            }
        }
        catch (Exception e)
        {
            ex = e;
            Logger.Instance.WriteLine(Logger.Category.ERR, "Unzip zip file to get setup path failed: " + ex.ToString());
        }

        return false;
    }
}
