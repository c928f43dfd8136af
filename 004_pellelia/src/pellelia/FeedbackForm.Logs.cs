using System;
using System.IO;
using System.Net;
using System.Web;
using Ionic.Zip;

namespace pellelia
{
    public partial class FeedbackForm
    {
        /// <summary>
        /// Zips the day's logs (app, updater, installer, file monitor, Docs, remote logging) and
        /// those the zip helpers collect into getAlririoCloudZipLogFilePath, each kind in a folder
        /// of the zip. A log folder this machine does not have is left out.
        /// </summary>
        private void zipAlririoCloud_CCD_LogFiles()
        {
            using (ZipFile file = new ZipFile())
            {
                foreach (string path in new string[] { getAlririoCloudLogFilePath(), getAlririoCloudUpdaterLogFilePath(), getAlririoCloudInstallerLogFilePath(),
                    getFileMonitorLogFilePath(), getAlririoCloudDocsLogFilePath(), getAlririoCloudDocsSDKLogFilePath(), getRemoteLoggingLogFilePath() })
                {
                    if (File.Exists(path))
                        file.AddFile(path, "AlririoCloud");
                }
                Action<ZipFile>[] zips = { zipCCDLogFiles, zipCCDMonitorServiceLogFiles, zipClearfiSDKLogFiles, zipRemoteFilesLogFiles, zipSDDLogFiles, zipVirtDriveLogFiles,
                    f => f.AddFiles(getClearfiInstallLogs(), "Clear.fi"), f => f.AddFiles(getOfficeAddinLogs(), "OfficeAddin") };
                foreach (Action<ZipFile> zip in zips)
                {
                    try
                    {
                        zip(file);
                    }
                    catch (IOException e)
                    {
                        log(e.Message);
                    }
                }
                Directory.CreateDirectory(getAppLogFilesDirPath());
                file.Save(getAlririoCloudZipLogFilePath());
            }
        }

        /// <summary>
        /// Posts the file to service_url as multipart/form-data, the user id, the description and
        /// whether the file is zipped in the query; true when the server takes it.
        /// </summary>
        private bool uploadLogFile(string service_url, string file_path, long userId, string description, bool zipped)
        {
            try
            {
                ServicePointManager.ServerCertificateValidationCallback = checkValidationResult;
                using (WebClient client = new WebClient())
                {
                    // WebClient puts the values into the URL as they are
                    client.QueryString.Add("userId", userId.ToString());
                    client.QueryString.Add("description", HttpUtility.UrlEncode(description));
                    client.QueryString.Add("zipped", zipped.ToString());
                    client.UploadFile(service_url, file_path);
                }
                return true;
            }
            catch (Exception e)
            {
                log("uploadLogFile: " + e.Message);
                return false;
            }
        }
    }
}
