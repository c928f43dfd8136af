/*
 * Keeps one process-wide manager that builds a table of updatable products keyed by type string,
 * then downloads, unpacks and installs them. The static constructor sets retry counts and
 * intervals and then creates the only instance. That instance's constructor runs Initial, which
 * stops CCD through its service, retries updater setup, and fills the table with five built-in
 * products plus any listed in the registry. DownloadAndInstallAllProduct walks that table,
 * downloading each product and installing it only when the global and per-product switches allow.
 * UnZipDownloadFile turns a downloaded archive into a setup path stored back on the product entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Data;
using Ionic.Zip;
using Jayrock.Json.Conversion;
using LocalDeviceDiscovery;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AutoUpdate
{
    public partial class AutoUpdateManager
    {
        /// <summary>
        /// Assigned only in the static constructor, after the retry and interval fields are set.
        /// </summary>
        private static readonly AutoUpdateManager mInstance;
        private static string EnableInstallKey;
        /// <summary>
        /// Keyed by each product's sType and filled in Initial. Adding an existing key throws.
        /// </summary>
        private static Dictionary<string, ProductInfo> ProductInfoList;

        /// <summary>
        /// The values are explicit and not in declaration order. Initial and StopDownload set Idle
        /// here.
        /// </summary>
        private enum DownloadStatus
        {
            Processing = 1,
            Failed = 3,
            Done = 2,
            Idle = 0,
            Save = 4
        };

        //System setting value
        private static int MaxIntialUpdateTimes;
        /// <summary>
        /// The static constructor sets all three counts to 10 and all three intervals to 1000.
        /// </summary>
        private static int MaxBeginDownloadTimes;
        private static int MaxFinishDownloadTimes;
        private static int InitialUpdateInterval;
        private static int BeginDownloadInterval;
        private static int FinishDownloadInterval;

        /// <summary>
        /// Static, so it is shared by every caller. StopDownload only writes Idle here and does
        /// nothing else.
        /// </summary>
        private static DownloadStatus Status;

        public ProductInfo GetProductInfo(String type)
        {
            // An unknown type gives null rather than throwing, so callers must check the result.
            if (!ProductInfoList.ContainsKey(type))
                return null;
            return ProductInfoList[type];
        }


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
                // A missing or empty value counts as enabled, so auto-install is on by default.
                // Any value other than "1", such as "0", disables it.
                string val = UtilFuncs.GetPortalRegistryKey(EnableInstallKey);
                if(string.IsNullOrEmpty(val) || val == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                string val;
                if(value == true)
                {
                    val = "1";
                }
                else
                {
                    val = "0";
                }
                // Stores "1" or "0", which the getter reads back as true or false.
                UtilFuncs.SetPortalRegistryKey(EnableInstallKey, val);
                if(value == true)
                {
                    Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Installing automatically is enabled");
                }
                else
                {
                    Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Installing automatically is disabled");
                }
            }
        }


        public void DownloadAndInstallAllProduct(bool installOnLaunch)
        {
            string CurrentPVer = null;
            System.Exception downloadException = null;
            // Each product is handled on its own. An exception for one product is logged, and the
            // loop moves on to the next.
            foreach(ProductInfo product in ProductInfoList.Values)
            {
                try
                {
                    //skip installing while the installed portal version is too old
                    CurrentPVer = UtilFuncs.GetInstalledVersion("a5ad0b17-f34d-49be-a157-c8b3d52acd13");
                    if (!string.IsNullOrEmpty(CurrentPVer) && UtilFuncs.CompareVersionStrings(CurrentPVer, "3") < 0)
                    {
                        Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Skip install: Current Portal version is old " + CurrentPVer);
                        continue;
                    }

                    // The download runs before any install switch is checked, so products whose
                    // install is disabled are still downloaded.
                    StartDownload(product.sType);

                    // The global switch is checked first, then the product's own switch, and then
                    // the launch-only flag. Any one of them can stop the install.
                    if(EnableAutoInstall == false)
                    {
                        Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Skip install: registry key EnableAutoInstall is 0");
                        continue;
                    }
                    if (product.EnableAutoInstall == false)
                    {
                        Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Skip install: registry key EnableAutoInstall_" +product.sType+" is 0");
                        continue;
                    }

                    // When installOnLaunch is false, launch-only products are downloaded but left
                    // for a later call that passes true.
                    if (installOnLaunch == false && product.IsInstallOnlyOnLaunch)
                    {
                        continue;
                    }

                    StartInstallProduct(product.sType);

                }
                catch(System.Exception e)
                {
                    downloadException = e;
                    Logger.Instance.WriteLine(Logger.Category.ERR,"Automatically download and install failed: " + downloadException.ToString());
                    continue;
                }
            }
        }

        public void StopDownload()
        {
            Status = DownloadStatus.Idle;
        }

        private AutoUpdateManager()
        {
            Initial();
        }

        /// <summary>
        /// The intervals and counts are set before the instance is created, so they are in place
        /// while Initial runs.
        /// </summary>
        static AutoUpdateManager()
        {
            AutoUpdateManager.FinishDownloadInterval = 1000;
            AutoUpdateManager.BeginDownloadInterval = 1000;
            AutoUpdateManager.InitialUpdateInterval = 1000;
            AutoUpdateManager.MaxFinishDownloadTimes = 10;
            AutoUpdateManager.MaxBeginDownloadTimes = 10;
            AutoUpdateManager.MaxIntialUpdateTimes = 10;
            mInstance = new AutoUpdateManager();
        }

        private void Initial()
        {
            int i;
            /// Registry handle for portal custom own updater package.
            Microsoft.Win32.RegistryKey hkUpate = null;
            string[] productList = null;
            CustomzProductInfo pCustomProduct = null;
            System.Exception customException = null;

            // Stop CCD through its service unless running as the small installer.
            if (false == pellelia.UpdateItem.SMALL_INSTALLER)
            {
                // This stop request is sent only when SMALL_INSTALLER is false.
                UtilFuncs.OperateCcdbyService(CCDMonSrv.REQTYPE.REQTYPE_STOP, "AutoUpdateManager");
            }
            
            /// Initialize the updater, retrying up to ten times.
            string minCloudAgentVer = "3.01.2000";
            int updTime = 0;
            int updResult;
            // Calls InitialUpdater at least once and at most ten times, stopping at the first
            // non-negative result. It sleeps 1000 ms after every call, even a successful one, so
            // this step takes at least one second. If all ten calls fail, the loop just ends and
            // Initial continues.
            do
            {
                updResult = CcdManager.Instance.InitialUpdater("a5ad0b17-f34d-49be-a157-c8b3d52acd13", minCloudAgentVer);
                updTime++;
                System.Threading.Thread.Sleep(1000);
            } while (updResult < 0 && updTime < 10);
            
            //initial main product
            ProductInfoList = new Dictionary<string, ProductInfo>();
            DocsProductInfo doc = new DocsProductInfo();
            PhotoProductInfo photo = new PhotoProductInfo();
            MediaProductInfo media = new MediaProductInfo();
            VideoPlayerProductInfo vp = new VideoPlayerProductInfo();
            PortalProductInfo pp = new PortalProductInfo();
            ProductInfoList.Add(doc.sType, doc);
            ProductInfoList.Add(photo.sType, photo);
            ProductInfoList.Add(media.sType, media);
            ProductInfoList.Add(vp.sType, vp);
            ProductInfoList.Add(pp.sType, pp);

            //check for customer custom updater
            try
            {
                // The key is opened read-only. Each value name becomes a product's sType and its
                // data becomes the Guid. If the key is missing, only the built-in products remain.
                hkUpate = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\OEM\\AlririoCloud\\SilentUpdateList", false);

                if (null != hkUpate)
                {
                    productList = hkUpate.GetValueNames();
                    for (i = 0; i < productList.Length; i++)
                    {
                        pCustomProduct = new CustomzProductInfo();
                        pCustomProduct.Guid = hkUpate.GetValue(productList[i]).ToString();
                        pCustomProduct.sType = productList[i];
                        // Products added before an exception stay in the table, because the catch
                        // only logs.
                        ProductInfoList.Add(pCustomProduct.sType, pCustomProduct);
                    }
                }
            }
            catch(System.Exception ex)
            {
                customException = ex;
                Logger.Instance.WriteLine("----FAILED TO GET CUSTOM PRODUCT By OpenSubKey: "+customException.Message);
            }
            
            // Status and EnableInstallKey are set only after the registry scan, which can fail
            // without stopping Initial.
            Status = DownloadStatus.Idle;
            EnableInstallKey = "EnableAutoInstall";
        }

        private bool UnZipDownloadFile(String type)
        {
            int i;
            string folderpath;
            string[] setup_path = null;
            string zipFilePath;
            System.Exception extractException = null;

            ZipFile zipfile = null;
            // An unknown type gives false without logging.
            if (!ProductInfoList.ContainsKey(type))
                return false;
            zipFilePath = ProductInfoList[type].DownloadFilePath;
            folderpath = ProductInfoList[type].SetupFolderPath;
            
            if(false == File.Exists(zipFilePath))
            {
                Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Skip installation cause downloaded zip file does not exist");
                return false;
            }

            
            // Makes up to five attempts, with a 5000 ms pause before each retry, for at most 20
            // seconds of waiting. Each attempt deletes the setup folder and extracts the archive
            // again. An attempt that extracts but finds no setup file moves to the next try
            // without logging.
            for (i = 0; i < 5; i++)
            {
                try
                {
                    if (i != 0)
                        Thread.Sleep(5000);
                    if (Directory.Exists(folderpath))
                    {
                        Directory.Delete(folderpath, true);
                    }

                    zipfile = new ZipFile(zipFilePath);
                    zipfile.ExtractAll(folderpath, ExtractExistingFileAction.OverwriteSilently);
                    // Only the top level of the folder is searched. The first match is stored as
                    // the product's SetupFilePath.
                    setup_path = Directory.GetFiles(folderpath, "*setup.exe");
                    if (setup_path.Length > 0)
                    {
                        ProductInfoList[type].SetupFilePath = setup_path[0];
                        return true;
                    }
                }
                catch(System.Exception e)
                {
                    extractException = e;
                    Logger.Instance.WriteLine(Logger.Category.ERR,"Retry " + (i + 1) + " times to unzip zip file to get setup path failed: " + extractException.ToString());
                    continue;
                }
            }

            // Reached only when all five attempts fail or none finds a setup file.
            return false;
        }
    }
}
