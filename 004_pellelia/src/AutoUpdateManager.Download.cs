/*
 * Two partial AutoUpdateManager classes share this file: a global one keyed by product enum and
 * one in the AutoUpdate namespace keyed by product name. The namespaced StartDownload runs on its
 * caller's thread. It checks the server version, subscribes OnUpdateProgress and starts the
 * download. It then polls Status until that handler moves it off Processing, and finally finishes
 * the download into the product's file. Status is therefore shared between the polling loop and
 * the progress events.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DPTAgent.DataModel;

public partial class AutoUpdateManager
{
    /// <summary>
    /// Unzips the product's downloaded package and runs its setup silently to its end.
    /// </summary>
    public void StartInstallProduct(AlririoCloudProductType type)
    {
        // A failed unzip leaves the setup unrun.
        if (!UnZipDownloadFile(type))
            return;
        Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Start to install " + type + " " + ProductInfoList[type].DownloadVersion);
        UtilFuncs.LaunchProcess(ProductInfoList[type].SetupFilePath, "/s", ProcessWindowStyle.Hidden, true);
    }

    private void OnUpdateProgress(SWUpdateProgressEvent updateEvent)
    {
        // Only Done is acted on here; any other state leaves Status as it is.
        if (updateEvent.State == SWUpdateState.Done)
            Status = DownloadStatus.Done;
    }
}

namespace AutoUpdate
{
    public partial class AutoUpdateManager
    {
        /// <summary>
        /// Downloads the server's newer version of an installed product into its DownloadFilePath,
        /// unless that version is downloaded already; tries BeginDownload and FinishDownload a
        /// limited number of times.
        /// </summary>
        private void StartDownload(string productType)
        {
            ProductInfo info = ProductInfoList[productType];
            UpdateInfo uinfo = new UpdateInfo();
            CcdManager.Instance.CheckUpdate(info.Guid, string.Empty, uinfo, false);
            string localVersion = UtilFuncs.GetInstalledVersion(info.Guid);
            // Skips the download in four cases: updates are off, a version is unknown, the
            // installed version is not older, or the server version is already downloaded.
            // Installed 2.0, server 2.1 and DownloadVersion 2.1 with the file present skip; the
            // same versions with the file gone download again.
            if (uinfo.AutoUpdateDisabled || string.IsNullOrEmpty(localVersion) || string.IsNullOrEmpty(uinfo.AppVersion) || UtilFuncs.CompareVersionStrings(localVersion, uinfo.AppVersion) >= 0
                || (UtilFuncs.CompareVersionStrings(info.DownloadVersion, uinfo.AppVersion) >= 0 && File.Exists(info.DownloadFilePath)))
            {
                Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Skip download " + productType + ": installed " + localVersion + ", server " + uinfo.AppVersion + ", downloaded " + info.DownloadVersion);
                return;
            }
            File.Delete(info.DownloadFilePath);
            // Subscribed before BeginDownload, so a quick Done or Failed event is not missed.
            CcdManager.Instance.OnSWUpdateEvent += OnUpdateProgress;
            CcdManager.Instance.StartUpdaterEventQueueMonitor();
            Status = DownloadStatus.Processing;
            int ret = -1;
            for (int i = 0; ret < 0 && i < MaxBeginDownloadTimes; i++)
            {
                ret = CcdManager.Instance.BeginDownload(info.Guid, uinfo.AppVersion);
                if (ret < 0)
                    Thread.Sleep(BeginDownloadInterval);
            }
            // Skipped when every BeginDownload failed; otherwise the loop ends only once
            // OnUpdateProgress sets Done or Failed.
            while (ret >= 0 && Status == DownloadStatus.Processing)
                Thread.Sleep(100);
            CcdManager.Instance.OnSWUpdateEvent -= OnUpdateProgress;
            CcdManager.Instance.StopUpdaterEventQueueMonitor();
            // Each failed FinishDownload sleeps and retries, and success sets Save, which ends the
            // loop. If every try fails, Status stays Done and DownloadVersion keeps its old value.
            for (int i = 0; Status == DownloadStatus.Done && i < MaxFinishDownloadTimes; i++)
            {
                if (CcdManager.Instance.FinishDownload(info.DownloadFilePath) < 0)
                    Thread.Sleep(FinishDownloadInterval);
                else
                {
                    // Recorded so that a later StartDownload skips this version while the file
                    // exists.
                    info.DownloadVersion = uinfo.AppVersion;
                    Status = DownloadStatus.Save;
                }
            }
            Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Download " + productType + " " + uinfo.AppVersion + ": " + Status);
            Status = DownloadStatus.Idle;
        }

        private void OnUpdateProgress(SWUpdateProgressEvent updateEvent)
        {
            // Any state but Downloading ends the wait: Done maps to Done and every other state to
            // Failed.
            if (updateEvent.State != SWUpdateState.Downloading)
                Status = updateEvent.State == SWUpdateState.Done ? DownloadStatus.Done : DownloadStatus.Failed;
        }

        /// <summary>
        /// Unzips the product's downloaded package and runs its setup silently to its end.
        /// </summary>
        private void StartInstallProduct(string productType)
        {
            if (!UnZipDownloadFile(productType))
                return;
            Logger.Instance.WriteLine(Logger.Category.AUTOUPDATE, "Start to install " + productType + " " + ProductInfoList[productType].DownloadVersion);
            UtilFuncs.LaunchProcess(ProductInfoList[productType].SetupFilePath, "/s", ProcessWindowStyle.Hidden, true);
        }
    }
}
