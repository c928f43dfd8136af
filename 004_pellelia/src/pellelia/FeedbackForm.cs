/*
 * Collects a user's problem report and local diagnostic logs and sends them to the cluster's
 * log-upload service. Submit or AutoSend checks the network, disables the controls and starts a
 * worker thread running uploadAndRemoveLogFiles. That thread reads the comment and email boxes,
 * writes the zip and uploads it with text built by createLogDescription. If the share box is
 * checked and a cloud node exists, it also posts the comment through MakePHPRequest. Path helpers
 * build per-day log names from DateTime.Now, and the get*Logs and zip* helpers add matching files
 * under named folders of a ZipFile passed to them.
 */
#define DEBUG
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;  //Load Ionic.Zip.dll
using System.Data.OleDb;
using Microsoft.Win32;
using Gaia;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Common;
using CloudDeviceList;
using CloudClientCOMLibrary;
using System.Web;

namespace pellelia
{
    public partial class FeedbackForm : RefreshForm
    {
        /// <summary>
        /// Raised after a successful upload, on the worker thread and with an empty string, so a
        /// handler that touches UI has to marshal back to its own thread.
        /// </summary>
        public Action<string> UploadComplete;
        public Action<string> UploadError;

        private bool mSilent;
        private string mAppName;
        /// <summary>
        /// Sent as the user id with each upload; no code in this class assigns it, so it keeps the
        /// default 0.
        /// </summary>
        private long mUserId;
        private string log_file_path;

        /// <summary>
        /// appName later becomes the Application line of each upload description. mIsUnknown starts
        /// false, so a stored unknown-error code is attached only if IsUnknown is set to true
        /// before sending.
        /// </summary>
        public FeedbackForm(bool silent, string appName)
        {
            mSilent = silent;
            mAppName = appName;
            mIsUnknown = false;

            InitializeComponent();
        }

        public string Comment
        {
            set
            {
            }
        }

        public bool Send
        {
            // Keeps the email box's visibility in step with the checkbox right here, the same rule
            // cbx_Email_CheckedChanged applies when the user clicks.
            set
            {
                cbx_Email.IsChecked = value;
                tbx_Email.Visible = cbx_Email.IsChecked;
            }
        }

        public bool Share
        {
            set
            {
                cbx_Share.IsChecked = value;
            }
        }

        public string Email
        {
            set
            {
                tbx_Email.Text = value;
            }
        }

        /// <summary>
        /// Read only by createLogDescription, which prefixes or replaces the user's text with
        /// UtilFuncs.UnknownErrorCode while this is true.
        /// </summary>
        private bool mIsUnknown;
        public bool IsUnknown
        {
            set
            {
                mIsUnknown = value;
            }
        }

        /// <summary>
        /// Goes down the same path as the Submit button but skips the rule that keeps Submit
        /// disabled until a comment is typed, so it sends whatever the comment box holds, even an
        /// empty text.
        /// </summary>
        public void AutoSend()
        {
            upload_button_Click(null, null);
        }

        private void FeedbackForm_Shown(object sender, EventArgs e)
        {
            this.Controls.Add(tlp_All);
        }

        private void pbx_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void pbx_Close_MouseHover(object sender, EventArgs e)
        {
            // Swaps in the hover image; pbx_Close_MouseLeave puts the normal one back.
            pbx_Close.BackgroundImage = ImageResourceManager.GetImage("send_feedback_close_h");
        }

        private void pbx_Close_MouseLeave(object sender, EventArgs e)
        {
            pbx_Close.BackgroundImage = ImageResourceManager.GetImage("send_feedback_close_n");
        }

        private void upload_button_Click(object sender, EventArgs e)
        {
            // Only tells whether some network interface is up, not whether the cluster answers.
            // With none, it shows the lost-connection dialog and returns before anything is
            // blocked or started.
            if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                MessageDialog.ShowFeedbackMessage(LocalizedText.MetroLostConnectionTryAgain, DlgIconType.error, MsgBoxBtnType.Btn_Ok);
                return;
            }
            // Turns off the WinForms cross-thread check for all controls. This lets the worker
            // thread read and set this form's controls directly, without the
            // InvalidOperationException the check would raise.
            Control.CheckForIllegalCrossThreadCalls = false;
            // This runs before Start, so the worker cannot unblock or close the form first.
            blockUI();
            // A new Thread is a foreground thread by default, so the process stays alive until the
            // upload finishes, even if the main window closes.
            new System.Threading.Thread(uploadAndRemoveLogFiles).Start();
        }

        public void uploadAndRemoveLogFiles()
        {
            // The endpoint is ClusterUrl followed by /ops/json/logUpload; a ClusterUrl ending in a
            // slash would give a doubled slash.
            string service_url = string.Format("{0}/ops/json/logUpload", CcdManager.Instance.ClusterUrl);
            // Issue is empty on every send; the user's text travels as the description.
            String issue = String.Empty;
            // Both boxes are read on the worker thread. This works only because the cross-thread
            // check was switched off before the thread started.
            String description = this.tbx_Comment.Text;
            string email = this.tbx_Email.Text;

            // Each getter rebuilds its name from DateTime.Now, so a run that crosses midnight can
            // print names for two different days.
            log(string.Format("Current date CCD log file: {0}", getCCDLogFilePath()));
            log(string.Format("Current date AlririoCloud log file: {0}", getAlririoCloudLogFilePath()));
            log(string.Format("Current date Updater log file: {0}", getAlririoCloudUpdaterLogFilePath()));
            log(string.Format("Current date FileMonitor log file: {0}", getFileMonitorLogFilePath()));
            log(string.Format("Current date AlririoCloud Docs log file: {0}", getAlririoCloudDocsLogFilePath()));
            log(string.Format("Current date AlririoCloud Docs TS_SDK log file: {0}", getAlririoCloudDocsSDKLogFilePath()));
            log(string.Format("Issue: {0}", issue));
            log(string.Format("Description: {0}", description));
            log(string.Format("Email: {0}", email));

            // The upload sends the zip at getAlririoCloudZipLogFilePath, so the zip must be
            // written before the upload is attempted.
            zipAlririoCloud_CCD_LogFiles();

            // On failure, the form is unblocked and closed through Invoke so that Close runs on
            // the UI thread. UploadComplete is not raised and no share request is made.
            if (!uploadAlririoCloudZipLogFiles(service_url, mAppName, issue, description))
            {
                MessageDialog.ShowFeedbackMessage(LocalizedText.FeedbackUploadFail, DlgIconType.error, MsgBoxBtnType.Btn_Ok);
                unblockUI();
                this.Invoke((Action)this.Close);
                return;
            }
            // Sharing is a second, separate request made after the log upload succeeds. It needs
            // the share box checked and a cloud node present; otherwise it is skipped without any
            // message.
            if (cbx_Share.IsChecked)
            {
                if (CcdManager.Instance.HasCloudNode)
                {
                    // The email goes out as input_2 only when the reply box is ticked and holds
                    // text. Otherwise input_2 is an empty string, so the request carries two
                    // inputs either way.
                    if (cbx_Email.IsChecked && !string.IsNullOrEmpty(email))
                    {
                        string[] albNames = { description, email };
                        MakePHPRequest((int)AlririoCloudTask.SHARE_FEEDBACK, albNames);
                    }
                    else
                    {
                        string[] albNames = { description, "" };
                        MakePHPRequest((int)AlririoCloudTask.SHARE_FEEDBACK, albNames);
                    }

                }
            }
            log("Complete.\r\n");
            if (UploadComplete != null)
                UploadComplete(String.Empty);
            // Hiding before the modal success dialog stops the form from staying visible behind
            // it. Hidden on the form's own thread, where Mono's X11 driver waits for the window to
            // go; hiding ends the dialog's modal run, which closes and disposes the form, so Close
            // below finds no window left.
            this.Invoke((Action)this.Hide);
            // Shown from the worker thread after the form has been hidden; the worker waits here
            // until the user dismisses the dialog.
            MessageDialog.ShowFeedbackMessage(LocalizedText.FeedbackUploadSuccess, DlgIconType.info, MsgBoxBtnType.Btn_Ok);
            this.unblockUI();
            tbx_Comment.Text = String.Empty;
            this.Close();
        }

        /// <summary>
        /// Sends the zip as a single upload labelled "Single Zipped Log" and turns the result into
        /// a logged success or warning. Its true last argument matches most per-file uploaders
        /// below.
        /// </summary>
        private bool uploadAlririoCloudZipLogFiles(String service_url, String application_name, String issue, String description)
        {
            log("Trying to upload zip AlririoCloud and CCD log...");
            if (uploadLogFile(service_url, getAlririoCloudZipLogFilePath(), mUserId, this.createLogDescription("Single Zipped Log", application_name, issue, description), true))
            {
                log("AlririoCloud zip log has been uploaded!!!");
                return true;
            }
            else
            {
                log("WARNING: Failed to upload AlririoCloud zip log!!!");
                return false;
            }
        }

        /// <summary>
        /// Uploads today's CCD log on its own under the label "CCD Log". It is the only per-file
        /// uploader that passes false as the last argument to uploadLogFile.
        /// </summary>
        private bool uploadCCDLogFiles(String service_url, String application_name, String issue, String description)
        {
            log("Trying to upload CCD log...");
            if (uploadLogFile(service_url, getCCDLogFilePath(), mUserId, createLogDescription("CCD Log", application_name, issue, description), false))
            {
                log("CCD log has been uploaded!!!");
                return true;
            }
            else
            {
                log("WARNING: Failed to upload CCD log!!!");
                return false;
            }
        }

        /// <summary>
        /// This and the uploaders after it share one shape: build today's path, wrap the caller's
        /// text with createLogDescription under a fixed label, and log success or a warning from
        /// uploadLogFile's result.
        /// </summary>
        private bool uploadAlririoCloudLogFiles(String service_url, String application_name, String issue, String description)
        {
            log("Trying to upload AlririoCloud log...");
            if (uploadLogFile(service_url, getAlririoCloudLogFilePath(), mUserId, createLogDescription("AlririoCloud Log", application_name, issue, description), true))
            {
                log("AlririoCloud log has been uploaded!!!");
                return true;
            }
            else
            {
                log("WARNING: Failed to upload AlririoCloud log!!!");
                return false;
            }
        }

        private bool uploadAlririoCloudUpdaterLogFiles(String service_url, String application_name, String issue, String description)
        {
            log("Trying to upload AlririoCloud Updater log...");
            if (uploadLogFile(service_url, getAlririoCloudUpdaterLogFilePath(), mUserId, createLogDescription("AlririoCloud Updater Log", application_name, issue, description), true))
            {
                log("AlririoCloud Updater log has been uploaded!!!");
                return true;
            }
            else
            {
                log("WARNING: Failed to upload AlririoCloud Updater log!!!");
                return false;
            }
        }

        private bool uploadFileMonitorLogFiles(String service_url, String application_name, String issue, String description)
        {
            log("Trying to upload FileMonitor log...");
            if (uploadLogFile(service_url, getFileMonitorLogFilePath(), mUserId, createLogDescription("AlririoCloud FileMonitor Log", application_name, issue, description), true))
            {
                log("FileMonitor log has been uploaded!!!");
                return true;
            }
            else
            {
                log("WARNING: Failed to upload FileMonitor log!!!");
                return false;
            }
        }

        private bool uploadAlririoCloudDocsLogFiles(String service_url, String application_name, String issue, String description)
        {
            log("Trying to upload AlririoCloud Docs log...");
            if (uploadLogFile(service_url, getAlririoCloudDocsLogFilePath(), mUserId, createLogDescription("AlririoCloud Docs Log", application_name, issue, description), true))
            {
                log("AlririoCloud Docs Log log has been uploaded!!!");
                return true;
            }
            else
            {
                log("WARNING: Failed to upload AlririoCloud Docs log!!!");
                return false;
            }
        }

        private bool uploadDocsSDKLogFiles(String service_url, String application_name, String issue, String description)
        {
            log("Trying to upload AlririoCloud Docs TS_SDK log...");
            if (uploadLogFile(service_url, getAlririoCloudDocsSDKLogFilePath(), mUserId, createLogDescription("AlririoCloud Docs TS_SDK Log", application_name, issue, description), true))
            {
                log("AlririoCloud Docs TS_SDK log has been uploaded!!!");
                return true;
            }
            else
            {
                log("WARNING: Failed to upload AlririoCloud Docs TS_SDK log!!!");
                return false;
            }
        }

        /// <summary>
        /// Disables only the comment box and the two buttons, and shows a wait cursor. The email
        /// box, both checkboxes and the close picture stay usable during an upload.
        /// </summary>
        private void blockUI()
        {
            Cursor = Cursors.WaitCursor;
            tbx_Comment.Enabled = false;
            btn_Submit.Enabled = false;
            btn_Cancel.Enabled = false;
        }

        private void unblockUI()
        {
            // Submit comes back enabled whatever the comment text holds; the text rule applies
            // again only at the next TextChanged or share toggle.
            Cursor = Cursors.Default;
            tbx_Comment.Enabled = true;
            btn_Submit.Enabled = true;
            btn_Cancel.Enabled = true;
        }

        /// <summary>
        /// Has the RemoteCertificateValidationCallback shape and accepts a server certificate only
        /// when the TLS check reported no policy errors at all.
        /// </summary>
        public static bool checkValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        private String getCCDLogFilePath()
        {
            // Concatenates without a separator, so it relies on the directory path ending in a
            // backslash.
            return getCCDLogFileDirPath() + getCCDLogFileName();
        }

        private String getCCDLogFileDirPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\SyncAgent\\logs\\ccd\\";
        }

        private String getCCDLogFileName()
        {
            DateTime time = System.DateTime.Now;
            // Zero-pads month and day through format00, so the stamp always has eight digits, the
            // same shape as the yyyyMMdd stamps used for the App and updater logs.
            return string.Format("ccd.{0}{1}{2}.log", time.Year, format00(time.Month), format00(time.Day));
        }

        private String getCCDMonitorServiceLogFileDirPath()
        {
            // The format string has no placeholders and gets no arguments, so the path comes back
            // unchanged.
            return string.Format("C:\\ProgramData\\alririo\\CCDMSrv\\logs\\CCDMonitorService", new object[0]);
        }

        private String getClearfiSDKLogFileDirPath()
        {
            // Has no trailing backslash, unlike the other directory helpers. Its only caller opens
            // it as a DirectoryInfo and never appends a file name to it.
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\Log";
        }

        private String getAppLogFilesDirPath()
        {
            // The trailing backslash matters: several path helpers append a bare file name to this
            // with +.
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\SyncAgent\\logs\\app\\";
        }

        private String getOfficeAddinDirPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\OfficeAddin\\Log\\";
        }

        private String getSDDLogFilesDirPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\SyncAgent\\logs\\";
        }

        private String getVirtDriveLogFilesDirPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\SyncAgent\\logs\\virtualdrive\\";
        }

        private String getAlririoCloudLogFilePath()
        {
            return getAppLogFilesDirPath() + getAlririoCloudLogFileName();
        }

        private String getAlririoCloudZipLogFilePath()
        {
            // A fixed, undated name, so every send points at the same zip path.
            return getAppLogFilesDirPath() + "acercloud_log.zip";
        }

        private String getAlririoCloudLogFileName()
        {
            DateTime time = System.DateTime.Now;
            return "App.log." + time.ToString("yyyyMMdd");
        }

        private String getAlririoCloudUpdaterLogFilePath()
        {
            return getAppLogFilesDirPath() + getAlririoCloudUpdaterLogFileName();
        }

        private String getAlririoCloudUpdaterLogFileName()
        {
            DateTime time = System.DateTime.Now;
            return "updater.log." + time.ToString("yyyyMMdd");
        }

        private String getAlririoCloudInstallerLogFilePath()
        {
            return getAppLogFilesDirPath() + getAlririoCloudInstallerLogFileName();
        }

        private String getAlririoCloudInstallerLogFileName()
        {
            DateTime time = System.DateTime.Now;
            return "installer.log." + time.ToString("yyyyMMdd");
        }

        private String getFileMonitorLogFilePath()
        {
            return getAppLogFilesDirPath() + getFileMonitorLogFileName();
        }

        private String getFileMonitorLogFileName()
        {
            DateTime time = System.DateTime.Now;
            // Month and day are not zero-padded here. Month 3, day 5 put 35 after the year, while
            // month 11, day 2 put 112 after it.
            return "app.Monitorlog." + time.Year + time.Month + time.Day;
        }

        private String getAlririoCloudDocsLogFilePath()
        {
            return getAppLogFilesDirPath() + getAlririoCloudDocsLogFileName();
        }

        private String getAlririoCloudDocsLogFileName()
        {
            DateTime time = System.DateTime.Now;
            return string.Format("app.AlririoCloudDocs.log.{0}{1}{2}", time.Year, format00(time.Month), format00(time.Day));
        }

        private String getAlririoCloudDocsSDKLogFilePath()
        {
            return getAppLogFilesDirPath() + getAlririoCloudDocsSDKLogFileName();
        }

        private String getAlririoCloudDocsSDKLogFileName()
        {
            DateTime time = System.DateTime.Now;
            // No dot separates "log" from the date here, unlike the Docs log name, so the eight
            // digits follow "app.TSSDK.log" directly.
            return string.Format("app.TSSDK.log{0}{1}{2}", time.Year, format00(time.Month), format00(time.Day));
        }

        private String getRemoteLoggingLogFilePath()
        {
            return getAppLogFilesDirPath() + getRemoteLoggingFileName();
        }

        private String getRemoteLoggingFileName()
        {
            DateTime time = System.DateTime.Now;
            return string.Format("remote_logging.log.{0}{1}{2}", time.Year, format00(time.Month), format00(time.Day));
        }

        private String format00(int i)
        {
            // Pads single digits with a leading zero: 7 gives "07", 12 gives "12". This matches
            // i.ToString("00") for 0 through 99.
            if (i < 10)
                return string.Format("0{0}", i);
            else
                return string.Format("{0}", i);
        }

        private void log(String log)
        {
            // Debug.WriteLine calls are compiled only where DEBUG is defined. The #define at the
            // top of this file keeps these trace lines even in builds that don't define DEBUG.
            Debug.WriteLine(">> " + log);
        }

        private string createLogDescription(string log_name, string application_name, string issue, string description)
        {
            // Applies only when this form was flagged as reporting an unknown error and a code is
            // pending.
            if (mIsUnknown && UtilFuncs.UnknownErrorCode != null)
            {
                int code;
                if (int.TryParse(UtilFuncs.UnknownErrorCode, out code))
                {
                    // A numeric code is bracketed in front of the user's text: code "42" and text
                    // "app crashed" give "<42>app crashed".
                    description = "<" + UtilFuncs.UnknownErrorCode + ">" + description;
                }
                else
                {
                    // A non-numeric code replaces the user's text entirely instead of prefixing
                    // it.
                    description = UtilFuncs.UnknownErrorCode;
                }
                UtilFuncs.UnknownErrorCode = null;  //solved multiple unknown error send twice
            }

            // Gives labelled lines with the description on the lines after "Description:". For
            // label "CCD Log" and app "X", the text starts "File:CCD Log\nApplication:X\n".
            string new_description = string.Format("File:{0}\n" +
                "Application:{1}\n" +
                "Device:{2}\n" +
                "Platform:{3}\n" +
                "Description:\n{4}",
                log_name,
                application_name,
                UtilFuncs.GetDeviceModelName(),
                CcdManager.Instance.OSVersion,
                description);

            return new_description;
        }

        private void tbx_Comment_Click(object sender, EventArgs e)
        {
            // The designer makes the box read-only with gray text. The first click restores the
            // default color, makes it editable and clears it; after that ReadOnly is false, so
            // later clicks change nothing.
            const bool readOnly = true;
            if (tbx_Comment.ReadOnly == readOnly)
            {
                tbx_Comment.ResetForeColor();
                tbx_Comment.ReadOnly = false;
                tbx_Comment.Text = String.Empty;
            }
        }

        private void tbx_Comment_TextChanged(object sender, EventArgs e)
        {
            // Submit is enabled only after that first click has made the box editable and once it
            // holds text. Clearing it on that click fires this handler and leaves Submit disabled.
            btn_Submit.Enabled = (!tbx_Comment.ReadOnly && !String.IsNullOrEmpty(tbx_Comment.Text));
        }

        private void cbx_Share_CheckedChanged(bool @checked)
        {
            // Toggling share does not change the rule itself; it only re-runs the same
            // comment-text check that TextChanged applies.
            btn_Submit.Enabled = (!tbx_Comment.ReadOnly && !String.IsNullOrEmpty(tbx_Comment.Text));
        }

        private void cbx_Email_CheckedChanged(bool @checked)
        {
            tbx_Email.Visible = cbx_Email.IsChecked;
        }

        private void btn_Submit_Click()
        {
            upload_button_Click(null, null);
        }

        private void btn_Cancel_Click()
        {
            Close();
        }

        /// <summary>
        /// Returns files in folderPath whose names start with filter and carry an eight-digit
        /// yyyyMMdd stamp right after it, keeping those younger than day days.
        /// </summary>
        private List<string> getLogFiles(string folderPath, string filter, int day)
        {
            List<string> logs = new List<string>();
            DirectoryInfo TheFolder = new DirectoryInfo(folderPath);
            //檔案
            FileInfo[] files = TheFolder.GetFiles(filter + "*", SearchOption.TopDirectoryOnly);
            foreach (FileInfo fileToDelete in files)
            {
                int index = fileToDelete.Name.LastIndexOf(filter);
                int length = filter.Length;
                try
                {
                    // The eight characters after the prefix must parse as a date. A name that is
                    // too short makes Substring throw, and a non-date makes ParseExact throw; the
                    // catch below skips both files.
                    DateTime time = DateTime.ParseExact(fileToDelete.Name.Substring(length, 8), "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                    TimeSpan period1 = DateTime.Now.Subtract(time);
                    // The stamp parses to midnight of that day. With day = 7, a file stamped three
                    // days ago is about 3.5 days old and is kept, while one stamped seven days ago
                    // is over 7 and is dropped.
                    if (period1.TotalDays < day)
                    {
                        logs.Add(fileToDelete.FullName);
                    }
                }
                catch (Exception e)
                {
                    //try to parse date fail, don't do it
                    continue;
                }
            }
            return logs;
        }

        private String getCCDStartLogFilePath()
        {
            return getCCDLogFileDirPath() + "special_logs\\CCDStart.log";
        }

        private String getCCDLoginLogFilePath()
        {
            return getCCDLogFileDirPath() + "special_logs\\CCDLogin.log";
        }

        private List<string> getCCDLogs()
        {
            List<string> logs = new List<string>();
            // GetFiles appends "*", so the pattern becomes ccd.*.log*. It matches the dated CCD
            // logs and any suffix after .log, in the top folder only.
            string filter = "ccd.*.log";
            DirectoryInfo TheFolder = new DirectoryInfo(getCCDLogFileDirPath());
            //檔案
            FileInfo[] files = TheFolder.GetFiles(filter + "*", SearchOption.TopDirectoryOnly);
            foreach (FileInfo fileToDelete in files)
            {
                try
                {
                    logs.Add(fileToDelete.FullName);
                }
                catch (Exception e)
                {
                    continue;
                }
            }
            return logs;
        }

        private List<string> getCCDMonitorServiceLogs()
        {
            List<string> logs = new List<string>();
            // The doubled wildcard "**" matches the same as "*", so every top-level file in the
            // fixed machine-wide folder is taken.
            string filter = "*";
            DirectoryInfo TheFolder = new DirectoryInfo(getCCDMonitorServiceLogFileDirPath());
            //檔案
            FileInfo[] files = TheFolder.GetFiles(filter + "*", SearchOption.TopDirectoryOnly);
            foreach (FileInfo fileToDelete in files)
            {
                try
                {
                    logs.Add(fileToDelete.FullName);
                }
                catch (Exception e)
                {
                    continue;
                }
            }
            return logs;
        }

        private List<string> getClearfiSDKLogs()
        {
            List<string> logs = new List<string>();
            string filter = "*";
            DirectoryInfo TheFolder = new DirectoryInfo(getClearfiSDKLogFileDirPath());
            //檔案
            FileInfo[] files = TheFolder.GetFiles(filter + "*", SearchOption.AllDirectories);
            foreach (FileInfo fileToDelete in files)
            {
                try
                {
                    logs.Add(fileToDelete.FullName);
                }
                catch (Exception e)
                {
                    continue;
                }
            }
            return logs;
        }

        private List<string> getClearfiInstallLogs()
        {
            List<string> logs = new List<string>();
            string filter = "clearfi*";
            // Searches C:\oem and every folder below it for names beginning with "clearfi".
            DirectoryInfo TheFolder = new DirectoryInfo("C:\\oem");
            //檔案
            FileInfo[] files = TheFolder.GetFiles(filter + "*", SearchOption.AllDirectories);
            foreach (FileInfo fileToDelete in files)
            {
                try
                {
                    logs.Add(fileToDelete.FullName);
                }
                catch (Exception e)
                {
                    continue;
                }
            }
            return logs;
        }

        private List<string> getOfficeAddinLogs()
        {
            List<string> logs = new List<string>();
            string filter = ".log";
            DirectoryInfo TheFolder = new DirectoryInfo(getOfficeAddinDirPath());
            //檔案
            FileInfo[] files = TheFolder.GetFiles("*" + filter, SearchOption.TopDirectoryOnly);
            foreach (FileInfo fileToDelete in files)
            {
                try
                {
                    // The name test uses ordinal, case-sensitive ==, so only these exact spellings
                    // are kept; "word.log" would be left out.
                    if (fileToDelete.Name == "Word.log" ||
                        fileToDelete.Name == "Excel.log" ||
                        fileToDelete.Name == "PowerPoint.log")
                        logs.Add(fileToDelete.FullName);
                }
                catch (Exception e)
                {
                    continue;
                }
            }
            return logs;
        }

        private List<string> getRemoteFilesLogs()
        {
            List<string> logs = new List<string>();
            // Takes every file starting with app.RemoteFiles in the app log folder, whatever its
            // date.
            string filter = "app.RemoteFiles";
            DirectoryInfo TheFolder = new DirectoryInfo(getAppLogFilesDirPath());
            //檔案
            FileInfo[] files = TheFolder.GetFiles(filter + "*", SearchOption.TopDirectoryOnly);
            foreach (FileInfo fileToDelete in files)
            {
                try
                {
                    logs.Add(fileToDelete.FullName);
                }
                catch (Exception e)
                {
                    continue;
                }
            }
            return logs;

        }


        private List<string> getSDDLogs()
        {
            List<string> logs = new List<string>();
            string filter;
            DateTime time = System.DateTime.Now;
            // Only today's SDD logs are taken: the prefix is sdd_ followed by the dash-separated
            // date, and any suffix is allowed.
            filter = "sdd_" + time.ToString("yyyy-MM-dd");
            DirectoryInfo TheFolder = new DirectoryInfo(getSDDLogFilesDirPath());
            // A missing folder gives an empty list instead of the DirectoryNotFoundException most
            // getters above would let through.
            if (TheFolder != null && TheFolder.Exists)
            {
                //檔案
                FileInfo[] files = TheFolder.GetFiles(filter + "*", SearchOption.TopDirectoryOnly);
                foreach (FileInfo fileToDelete in files)
                {
                    try
                    {
                        logs.Add(fileToDelete.FullName);
                    }
                    catch (Exception e)
                    {
                        continue;
                    }
                }
                return logs;
            }
            else
            {
                return logs;
            }
        }

        private List<string> getVirtDriveLogs()
        {
            List<string> logs = new List<string>();
            string filter;
            DateTime time = System.DateTime.Now;
            // Only today's virtual-drive logs are taken, by the yyyyMMdd prefix, with any suffix
            // allowed.
            filter = "virtualdrive." + time.ToString("yyyyMMdd");
            DirectoryInfo TheFolder = new DirectoryInfo(getVirtDriveLogFilesDirPath());
            if (TheFolder != null && TheFolder.Exists)
            {
                //檔案
                FileInfo[] files = TheFolder.GetFiles(filter + "*", SearchOption.TopDirectoryOnly);
                foreach (FileInfo fileToDelete in files)
                {
                    try
                    {
                        logs.Add(fileToDelete.FullName);
                    }
                    catch (Exception e)
                    {
                        continue;
                    }
                }
                return logs;
            }
            else
            {
                return logs;
            }
        }

        /// <summary>
        /// Adds the two special logs when they exist, then every top-level ccd.*.log, all under the
        /// archive folder CCD. The special logs sit in a subfolder the top-level search skips, so
        /// they are not added twice.
        /// </summary>
        private void zipCCDLogFiles(ZipFile file)
        {
            if (File.Exists(getCCDStartLogFilePath()))
                file.AddFile(getCCDStartLogFilePath(), "CCD");
            if (File.Exists(getCCDLoginLogFilePath()))
                file.AddFile(getCCDLoginLogFilePath(), "CCD");

            foreach (string log in getCCDLogs())
            {
                file.AddFile(log, "CCD");
            }
        }

        private void zipCCDMonitorServiceLogFiles(ZipFile file)
        {
            foreach (string log in getCCDMonitorServiceLogs())
            {
                file.AddFile(log, "CCDMonSrv");
            }
        }

        private void zipClearfiSDKLogFiles(ZipFile file)
        {
            // Every file found, from any subfolder, is placed directly under Clear.fi in the
            // archive. Two files with the same name in different subfolders would map to the same
            // entry name.
            foreach (string log in getClearfiSDKLogs())
            {
                file.AddFile(log, "Clear.fi");
            }

            // This local hides the field of the same name, so the field is left unchanged.
            string log_file_path = "C:\\oem\\clear.fi_msi_installerCA.log";
            if (File.Exists(log_file_path))
                file.AddFile(log_file_path, "Clear.fi");

            string log_file_path2 = "C:\\oem\\clearfi22_media_installer.log";
            if (File.Exists(log_file_path2))
                file.AddFile(log_file_path2, "Clear.fi");

            string log_file_path3 = "C:\\oem\\clearfi22_photo_installer.log";
            if (File.Exists(log_file_path3))
                file.AddFile(log_file_path3, "Clear.fi");
        }

        private void zipRemoteFilesLogFiles(ZipFile file)
        {
            foreach (string log in getRemoteFilesLogs())
            {
                file.AddFile(log, "RemoteFiles");
            }
        }

        private void zipSDDLogFiles(ZipFile file)
        {
            foreach (string log in getSDDLogs())
            {
                file.AddFile(log, "SDD");
            }
        }

        private void zipVirtDriveLogFiles(ZipFile file)
        {
            foreach (string log in getVirtDriveLogs())
            {
                file.AddFile(log, "VirtualDrive");
            }
        }

        private void MakePHPRequest(int para, params string[] data_inputs)
        {
            // Builds a form-encoded string with 1-based input names. For para 5 and inputs "hi
            // there" and "x&y", the result is task=5&input_1=hi+there&input_2=x%26y; an empty
            // array leaves just task=5.
            string task_str = "task=" + para;
            int length = data_inputs.Length;
            if (length > 0)
            {
                for (int i = 0; i < data_inputs.Length; i++)
                {
                    task_str += "&input_" + (i + 1) + "=" + HttpUtility.UrlEncode(data_inputs[i], Encoding.GetEncoding("utf-8"));
                }
            }
            // para is passed both as the first argument and inside task_str.
            CN_AsyncOperations.Instance.MakePHPRequest(para, task_str);
        }
    }
}
