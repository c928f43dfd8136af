using System;
using DPTAgent.DataModel;
using Microsoft.Win32;

namespace pellelia
{
    public partial class UpdateForm
    {
        /// <summary>
        /// install: keeps in the portal's key that the wireless driver was installed, for the
        /// reboot it needs; otherwise tells once whether such an install waits for its reboot.
        /// </summary>
        private bool CheckWirelessInstall(bool install)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\OEM\\AlririoCloud"))
            {
                if (install)
                    key.SetValue("WirelessInstalled", "1");
                else if (key.GetValue("WirelessInstalled") == null)
                    return false;
                else
                    key.DeleteValue("WirelessInstalled");
            }
            return true;
        }

        /// <summary>
        /// The download's progress on the bar; once it ends, the install goes on.
        /// </summary>
        private void Install_DownloadProgress(SWUpdateProgressEvent updateEvent)
        {
            if (updateEvent.State == SWUpdateState.Downloading)
            {
                SetProgressBar(updateEvent.BytesDownloaded + ";" + updateEvent.TotalBytes);
                return;
            }
            if (updateEvent.State == SWUpdateState.Done)
                SetProgressBar("DONE");
            else
                IsDownloadFailed = true;
            Logger.Instance.WriteLine("Install_DownloadProgress: " + updateEvent.State + ", mEventWaitDownload is set");
            mEventWaitDownload.Set();
        }
    }
}
