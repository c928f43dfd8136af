/*
 * Code-behind for a borderless dialog that collects an issue description, an optional email and a
 * sharing choice, then uploads log files for the running application. Submit, or AutoSend without
 * a click, goes through upload_button_Click, which checks the network, blocks the UI and starts
 * uploadAndRemoveLogFiles on a worker thread. That method picks the uploads from mAppName, sends
 * each file through a small helper that builds its text with createLogDescription, and on success
 * shows the result on the UI thread and closes the form. The path getters build the names of
 * today's log files under the user's local application data folder. The zip helpers gather sets of
 * those files into a ZipFile under named folders. The Send, Share, Email and IsUnknown setters
 * must run before the upload starts, because the worker reads the controls and fields directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Ionic.Zip;

namespace pellelia
{
    public partial class FeedbackForm : RefreshForm
    {
        /// <summary>
        /// Invoked with string.Empty on the worker thread once every upload for the chosen branch
        /// has succeeded, before the success dialog is queued to the UI thread. A subscriber that
        /// touches controls has to marshal the call itself.
        /// </summary>
        public System.Action<string> UploadComplete;
       
        public System.Action<string> UploadError;

        /// <summary>
        /// Stores the mode and application name before building the controls. mAppName later
        /// selects the upload branch, and mSilent only mutes the failure dialogs of the multi-log
        /// branches.
        /// </summary>
        public FeedbackForm(bool silent, string appName)
        {
            bool success = false;

            try
            {
                mSilent = silent;
                mAppName = appName;
                mIsUnknown = false;

                InitializeComponent();

                // success turns true only after InitializeComponent returns. If it throws, the
                // finally block disposes the half-built form through base.Dispose(true) and the
                // exception still leaves the constructor.
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }

        #region "Properties"
        public string Comment
        {
            set
            {
			}
        }

        /// <summary>
        /// Sets the email checkbox and shows or hides the email box to match, the same rule
        /// cbx_Email_CheckedChanged applies, so the box follows the checkbox without relying on an
        /// event.
        /// </summary>
        public bool Send
        {
            set
            {
                cbx_Email.IsChecked = value;

                tbx_Email.Visible = cbx_Email.IsChecked;

			}
        }

        /// <summary>
        /// Used only by the zip branch. There a checked share box, together with a cloud node,
        /// sends the description through MakePHPRequest after the upload succeeds.
        /// </summary>
        public bool Share
        {
            set
            {
                cbx_Share.IsChecked = value; 
            }
        }

        /// <summary>
        /// The box has MaxLength 80, but that limit only applies to typing; text assigned here is
        /// not cut. The email is sent only when cbx_Email is checked and the text is not empty.
        /// </summary>
        public string Email
        {
            set
            {
                tbx_Email.Text = value; 
            }
        }

        /// <summary>
        /// When true, createLogDescription puts UtilFuncs.UnknownErrorCode in angle brackets in
        /// front of every uploaded description, as long as that code is not null.
        /// </summary>
        public bool IsUnknown
        {
            set
            {
                mIsUnknown = value;
            }
        }
        #endregion

        #region "Global Variable"

        /// <summary>
        /// Set once in the constructor. It does not affect the zip branch, the unknown-name branch
        /// or the no-network dialog; those always show their messages.
        /// </summary>
        private bool mSilent = false;
        private string mAppName = "";
        private long mUserId = 0;
        private string log_file_path = "";
        private bool mIsUnknown = false;

        #endregion

        #region "Method"

        /// <summary>
        /// Takes the same path as Submit, so the network check, UI blocking and worker thread all
        /// apply. upload_button_Click does not read its arguments, so nulls are fine.
        /// </summary>
        public void AutoSend()
        {
            upload_button_Click(null, null);
        }

        #endregion

        #region "Handler"

        /// <summary>
        /// Called only from Dispose(true). components is the designer's container and stays null
        /// until InitializeComponent creates it, which is why the null check is needed.
        /// </summary>
        private void disposeComponents()
        {
            if (components != null)
                ((IDisposable)components).Dispose();
        }

        /// <summary>
        /// InitializeComponent has already added tlp_All to Controls, and this adds it again when
        /// the form is first shown.
        /// </summary>
        private void FeedbackForm_Shown(object sender, EventArgs e)
        {
            this.Controls.Add(tlp_All);
        }

        /// <summary>
        /// This is the form's only close button, because FormBorderStyle is None and the window has
        /// no title bar.
        /// </summary>
        private void pbx_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Swaps in the hover image; MouseLeave puts the normal image back, so the two keys have to
        /// stay a pair.
        /// </summary>
        private void pbx_Close_MouseHover(object sender, EventArgs e)
        {
            pbx_Close.BackgroundImage = ImageResourceManager.GetImage("send_feedback_close_h");
        }

        private void pbx_Close_MouseLeave(object sender, EventArgs e)
        {
            pbx_Close.BackgroundImage = ImageResourceManager.GetImage("send_feedback_close_n");
        }

        /// <summary>
        /// When no network is available it shows the connection dialog regardless of mSilent and
        /// leaves the form open and unblocked, and no thread starts.
        /// </summary>
        private void upload_button_Click(object sender, EventArgs e)
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                MessageDialog.ShowFeedbackMessage(LocalizedText.MetroLostConnectionTryAgain, DlgIconType.error, MsgBoxBtnType.OK);
            }
            else
            {
                // The worker thread reads some controls directly: the comment and email text,
                // the checkboxes, the dialogs and Close. Turning off cross-thread checks stops
                // WinForms from throwing InvalidOperationException for that. The setting is
                // static, so it applies to every control in the process, not only to this form.
                Control.CheckForIllegalCrossThreadCalls = false;
                // blockUI runs before the thread starts, so the worker cannot unblock or close
                // the form first. Disabling Submit and Cancel here keeps a second click from
                // starting a second upload thread.
                blockUI();
                // The thread keeps its default settings, so it is a foreground thread and the
                // process stays alive until the uploads return.
                Thread workerThread = new Thread(uploadAndRemoveLogFiles);
                workerThread.Start();
            }
        }

        /// <summary>
        /// Runs on the worker thread. Each failure path shows a dialog, unblocks the UI, closes the
        /// form and returns; only when no branch fails does execution reach the success block at
        /// the end.
        /// </summary>
        public void uploadAndRemoveLogFiles()
        {
            string description;
            // The same endpoint serves every upload in one run, whatever the log type.
            string service_url = String.Format("{0}/ops/json/logUpload", CcdManager.Instance.ClusterUrl);
            // issue stays empty; it is passed to every helper and written to the debug log
            // unchanged.
            string issue = "";
            // Comment and email are read once here; the comment box is disabled by blockUI, so it
            // cannot change later in the run.
            description = tbx_Comment.Text;
            string email = tbx_Email.Text;
            
            // display debug logs
            log("Current date CCD log file: " + getCCDLogFilePath());
            log("Current date AlririoCloud log file: " + getAlririoCloudLogFilePath());
            log("Current date Updater log file: " + getAlririoCloudUpdaterLogFilePath());
            log("Current date FileMonitor log file: " + getFileMonitorLogFilePath());
            log("Current date AlririoCloud Docs log file: " + getAlririoCloudDocsLogFilePath());
            log("Current date AlririoCloud Docs TS_SDK log file: " + getAlririoCloudDocsSDKLogFilePath());
            log("Issue: " + issue);
            log("Description: " + description);
            log("Email: " + email);
            
            // The branch is picked by exact, case-sensitive Equals; any other name reaches the
            // final else, which reports failure without uploading anything.
            if (mAppName.Equals("AlririoCloud"))
            {
                // Zipping runs before the upload, which reads the file at
                // getAlririoCloudZipLogFilePath.
                zipAlririoCloud_CCD_LogFiles();
                if (!uploadAlririoCloudZipLogFiles(service_url, "CCD", issue, description))
                {
                    MessageDialog.ShowFeedbackMessage(LocalizedText.FeedbackUploadFail, DlgIconType.error, MsgBoxBtnType.OK);
                    unblockUI();
                    Close();

                    return;
                }
                else
                {
                    // The sharing request is sent only after the zip upload has succeeded, and
                    // only when the share box is checked and HasCloudNode is true; its outcome is
                    // not checked here.
                    if (cbx_Share.IsChecked && CcdManager.Instance.HasCloudNode)
                    {

                        // The email goes along only when its box is checked and the text is not
                        // empty; otherwise an empty second input is sent, so the request always
                        // has two inputs.
                        if (cbx_Email.IsChecked && !string.IsNullOrEmpty(email))
                        {
                            string[] data_input = { description, email };

                            // For description "a b" and no email this builds
                            // "task=17&input_1=a+b&input_2=".
                            MakePHPRequest(17, data_input);
                        }
                        else
                        {
                            string[] data_input = { description, "" };

                            MakePHPRequest(17, data_input);
                        }
					}
                }
            }
            else if (mAppName.Equals("clear.fi Media"))
            {
                // For these applications the uploads run in a fixed order and stop at the first
                // failure, so later logs are not sent. mSilent hides those failure dialogs here,
                // but the AlririoCloud branch shows its failure dialog regardless.
                if (!uploadCCDLogFiles(service_url, mAppName, issue, description))
                {
                    if (!mSilent)
                        MessageDialog.ShowFeedbackMessage("Failed to upload CCD log!!!", DlgIconType.error, MsgBoxBtnType.OK);
                    unblockUI();
                    Close();

                    return;
                }
                else
                {
                    // Reached only after the CCD upload succeeded; a failure here still leaves the
                    // CCD log on the server.
                    if (!uploadAlririoCloudLogFiles(service_url, mAppName, issue, description))
                    {
                        if (!mSilent)
                            MessageDialog.ShowFeedbackMessage("Failed to upload AlririoCloud log!!!", DlgIconType.error, MsgBoxBtnType.OK);
                        unblockUI();
                        Close();

                        return;
                    }
                }
            }
            else if (mAppName.Equals("clear.fi Photo"))
            {
                // The same two-step order as the branch above: the CCD log first, then the
                // application log, stopping at the first failure.
                if (!uploadCCDLogFiles(service_url, mAppName, issue, description))
                {
                    if (!mSilent)
                        MessageDialog.ShowFeedbackMessage("Failed to upload CCD log!!!", DlgIconType.error, MsgBoxBtnType.OK);
                    unblockUI();
                    Close();

                    return;
                }
                else
                {
                    if (!uploadAlririoCloudLogFiles(service_url, mAppName, issue, description))
                    {
                        if (!mSilent)
                            MessageDialog.ShowFeedbackMessage("Failed to upload AlririoCloud log!!!", DlgIconType.error, MsgBoxBtnType.OK);
                        unblockUI();
                        Close();

                        return;
                    }
                }
            }
            else if (mAppName.Equals("AlririoCloud Docs"))
            {
                // Five uploads chained with else-if, so each one starts only after all earlier
                // ones returned true.
                if (!uploadCCDLogFiles(service_url, mAppName, issue, description))
                {
                    if (!mSilent)
                        MessageDialog.ShowFeedbackMessage("Failed to upload CCD log!!!", DlgIconType.error, MsgBoxBtnType.OK);
                    unblockUI();
                    Close();

                    return;
                }
                else if (!uploadAlririoCloudLogFiles(service_url, mAppName, issue, description))
                {
                    if (!mSilent)
                        MessageDialog.ShowFeedbackMessage("Failed to upload AlririoCloud log!!!", DlgIconType.error, MsgBoxBtnType.OK);
                    unblockUI();
                    Close();

                    return;
                }
                else if (!uploadFileMonitorLogFiles(service_url, mAppName, issue, description))
                {
                    if (!mSilent)
                        MessageDialog.ShowFeedbackMessage("Failed to upload FileMonitor log!!!", DlgIconType.error, MsgBoxBtnType.OK);
                    unblockUI();
                    Close();

                    return;
                }
                else if (!uploadAlririoCloudDocsLogFiles(service_url, mAppName, issue, description))
                {
                    if (!mSilent)
                        MessageDialog.ShowFeedbackMessage("Failed to upload AlririoCloud Docs log!!!", DlgIconType.error, MsgBoxBtnType.OK);
                    unblockUI();
                    Close();

                    return;
                }
                else if (!uploadDocsSDKLogFiles(service_url, mAppName, issue, description))
                {
                    if (!mSilent)
                        MessageDialog.ShowFeedbackMessage("Failed to upload AlririoCloud Docs log!!!", DlgIconType.error, MsgBoxBtnType.OK);
                    unblockUI();
                    Close();

                    return;
                }            
            }
            
            else
            {
                // No upload happens for an unrecognised name, and this dialog ignores mSilent.
                MessageDialog.ShowFeedbackMessage(LocalizedText.FeedbackUploadFail, DlgIconType.error, MsgBoxBtnType.OK);
                unblockUI();
                Close();

                return;
            }

            // Reached only when the chosen branch returned without a failure.
            log("Complete.\r\n");
            if (UploadComplete != null)
                UploadComplete(string.Empty);
            // The form is hidden before the dialog so only the dialog is visible. unblockUI
            // enables Submit, then clearing the comment fires TextChanged, which disables it again
            // because the text is empty.
            runOnUI(delegate
            {
                this.Hide();
                MessageDialog.ShowFeedbackMessage(LocalizedText.FeedbackUploadSuccess, DlgIconType.info, MsgBoxBtnType.OK);
                unblockUI();
                tbx_Comment.Text = string.Empty;
                Close();
            });
        }

        /// <summary>
        /// Uploads the single archive from the fixed zip path with the label "Single Zipped Log";
        /// it returns the upload result and logs either outcome.
        /// </summary>
        private bool uploadAlririoCloudZipLogFiles(string service_url, string application_name, string issue, string description)
        {
            log("Trying to upload zip AlririoCloud and CCD log...");
            string file_path = getAlririoCloudZipLogFilePath();
            if (uploadLogFile(service_url, file_path, mUserId,
                createLogDescription("Single Zipped Log", application_name, issue, description), true))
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
        /// The only helper that passes false as the last argument of uploadLogFile; all the others
        /// pass true.
        /// </summary>
        private bool uploadCCDLogFiles(string service_url, string application_name, string issue, string description)
        {
            log("Trying to upload CCD log...");
            string file_path = getCCDLogFilePath();
            if (uploadLogFile(service_url, file_path, mUserId,
                createLogDescription("CCD Log", application_name, issue, description), false))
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
        /// Uploads today's application log from the app folder; the file name changes at midnight,
        /// so a run that crosses midnight looks for the new day's file.
        /// </summary>
        private bool uploadAlririoCloudLogFiles(string service_url, string application_name, string issue, string description)
        {
            log("Trying to upload AlririoCloud log...");
            string file_path = getAlririoCloudLogFilePath();
            if (uploadLogFile(service_url, file_path, mUserId,
                createLogDescription("AlririoCloud Log", application_name, issue, description), true))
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

        /// <summary>
        /// Uploads today's updater log with its own label.
        /// </summary>
        private bool uploadAlririoCloudUpdaterLogFiles(string service_url, string application_name, string issue, string description)
        {
            log("Trying to upload AlririoCloud Updater log...");
            string file_path = getAlririoCloudUpdaterLogFilePath();
            if (uploadLogFile(service_url, file_path, mUserId,
                createLogDescription("AlririoCloud Updater Log", application_name, issue, description), true))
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

        /// <summary>
        /// Uploads today's monitor log; the name comes from getFileMonitorLogFileName, which does
        /// not zero-pad.
        /// </summary>
        private bool uploadFileMonitorLogFiles(string service_url, string application_name, string issue, string description)
        {
            log("Trying to upload FileMonitor log...");
            string file_path = getFileMonitorLogFilePath();
            if (uploadLogFile(service_url, file_path, mUserId,
                createLogDescription("AlririoCloud FileMonitor Log", application_name, issue, description), true))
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

        /// <summary>
        /// Uploads today's Docs log with its own label.
        /// </summary>
        private bool uploadAlririoCloudDocsLogFiles(string service_url, string application_name, string issue, string description)
        {
            log("Trying to upload AlririoCloud Docs log...");
            string file_path = getAlririoCloudDocsLogFilePath();
            if (uploadLogFile(service_url, file_path, mUserId,
                createLogDescription("AlririoCloud Docs Log", application_name, issue, description), true))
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

        /// <summary>
        /// Uploads today's TS_SDK log, the last step of the five-step branch.
        /// </summary>
        private bool uploadDocsSDKLogFiles(string service_url, string application_name, string issue, string description)
        {
            log("Trying to upload AlririoCloud Docs TS_SDK log...");
            string file_path = getAlririoCloudDocsSDKLogFilePath();
            if (uploadLogFile(service_url, file_path, mUserId,
                createLogDescription("AlririoCloud Docs TS_SDK Log", application_name, issue, description), true))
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
        /// Has no InvokeRequired check, unlike unblockUI, so it has to be called on the UI thread,
        /// which upload_button_Click does before starting the worker.
        /// </summary>
        private void blockUI()
        {
            this.Cursor = Cursors.WaitCursor;

            tbx_Comment.Enabled = false;
            btn_Submit.Enabled = false;
            btn_Cancel.Enabled = false;
        }

        /// <summary>
        /// When called from the worker, it re-enters itself on the UI thread through runOnUI. If
        /// the form is already disposed, that call is dropped and nothing is re-enabled.
        /// </summary>
        private void unblockUI()
        {
            if (InvokeRequired)
            {
                runOnUI(unblockUI);
                return;
            }

            this.Cursor = Cursors.Default;

            tbx_Comment.Enabled = true;
            btn_Submit.Enabled = true;
            btn_Cancel.Enabled = true;
        }

        /// <summary>
        /// Invoke is synchronous, so the worker waits until the action has finished on the UI
        /// thread. On a disposed form the action is skipped without any error.
        /// </summary>
        private void runOnUI(MethodInvoker action)
        {
            if (!InvokeRequired)
                action();
            else if (!IsDisposed)
                Invoke(action);
        }

        /// <summary>
        /// Has the shape of a RemoteCertificateValidationCallback and accepts a certificate only
        /// when SslPolicyErrors is None, the same result as the default check.
        /// </summary>
        public static bool checkValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// The folder path ends in a backslash, so joining it directly with the file name gives a
        /// full path.
        /// </summary>
        private string getCCDLogFilePath()
        {
            return getCCDLogFileDirPath() + getCCDLogFileName();
        }

        private string getCCDLogFileDirPath()
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Gives the ccd folder under the user's local application data root, with a trailing
            // backslash that the CCD file getters depend on.
            return String.Format("{0}\\clear.fi\\AlririoCloud\\SyncAgent\\logs\\ccd\\", root);
        }

        private string getCCDLogFileName()
        {
            DateTime dt = DateTime.Now;
            // format00 pads month and day to two digits; month 3 and day 7 put "0307" after the
            // year, between "ccd." and ".log".
            return String.Format("ccd.{0}{1}{2}.log", dt.Year, format00(dt.Month), format00(dt.Day));
        }

        private string getCCDMonitorServiceLogFileDirPath()
        {
            // A fixed absolute folder, not under local application data. It has no trailing
            // separator and is used only as a DirectoryInfo root; String.Format with no
            // placeholders returns the text unchanged.
            return String.Format("C:\\ProgramData\\alririo\\CCDMSrv\\logs\\CCDMonitorService");
        }

        private string getClearfiSDKLogFileDirPath()
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Also has no trailing separator; it is used only through DirectoryInfo, never joined
            // with a file name.
            return String.Format("{0}\\clear.fi\\Log", root);
        }

        private string getAppLogFilesDirPath()
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return String.Format("{0}\\clear.fi\\AlririoCloud\\SyncAgent\\logs\\app\\", root);
        }

        private string getSDDLogFilesDirPath()
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return String.Format("{0}\\clear.fi\\AlririoCloud\\SyncAgent\\logs\\", root);
        }

        private string getVirtDriveLogFilesDirPath()
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return String.Format("{0}\\clear.fi\\AlririoCloud\\SyncAgent\\logs\\virtualdrive\\", root);
        }

        private string getAlririoCloudLogFilePath()
        {
            return getAppLogFilesDirPath() + getAlririoCloudLogFileName();
        }

        private string getAlririoCloudZipLogFilePath()
        {
            // A fixed name in the app folder; the zip step has to write to this exact path for
            // uploadAlririoCloudZipLogFiles to find the file.
            return getAppLogFilesDirPath() + "acercloud_log.zip";
        }

        private string getAlririoCloudLogFileName()
        {
            DateTime dt = DateTime.Now;
            // The "yyyyMMdd" format pads the same way as format00, so both styles give eight
            // digits for a four-digit year.
            return String.Format("App.log.{0}", dt.ToString("yyyyMMdd"));
        }

        private string getAlririoCloudUpdaterLogFilePath()
        {
            return getAppLogFilesDirPath() + getAlririoCloudUpdaterLogFileName();
        }

        private string getAlririoCloudUpdaterLogFileName()
        {
            DateTime dt = DateTime.Now;
            return String.Format("updater.log.{0}", dt.ToString("yyyyMMdd"));
        }

        private string getAlririoCloudInstallerLogFilePath()
        {
            return getAppLogFilesDirPath() + getAlririoCloudInstallerLogFileName();
        }

        private string getAlririoCloudInstallerLogFileName()
        {
            DateTime dt = DateTime.Now;
            return String.Format("installer.log.{0}", dt.ToString("yyyyMMdd"));
        }

        private string getFileMonitorLogFilePath()
        {
            return getAppLogFilesDirPath() + getFileMonitorLogFileName();
        }

        private string getFileMonitorLogFileName()
        {
            DateTime dt = DateTime.Now;
            // Month and day skip format00 here, so month 3 and day 5 become "35", where the padded
            // getters give "0305".
            return String.Format("app.Monitorlog.{0}{1}{2}", dt.Year, dt.Month, dt.Day);        
        }

        private string getAlririoCloudDocsLogFilePath()
        {
            return getAppLogFilesDirPath() + getAlririoCloudDocsLogFileName();
        }

        private string getAlririoCloudDocsLogFileName()
        {            
            DateTime dt = DateTime.Now;
            return String.Format("app.AlririoCloudDocs.log.{0}{1}{2}", dt.Year, format00(dt.Month), format00(dt.Day));
        }

        private string getAlririoCloudDocsSDKLogFilePath()
        {
            return getAppLogFilesDirPath() + getAlririoCloudDocsSDKLogFileName();
        }

        private string getAlririoCloudDocsSDKLogFileName()
        {
            DateTime dt = DateTime.Now;
            // Unlike the other getters, the digits follow "log" directly, with no dot between
            // them.
            return String.Format("app.TSSDK.log{0}{1}{2}", dt.Year, format00(dt.Month), format00(dt.Day));
        }

        private string getRemoteLoggingLogFilePath()
        {
            return getAppLogFilesDirPath() + getRemoteLoggingFileName();
        }

        private string getRemoteLoggingFileName()
        {
            DateTime dt = DateTime.Now;
            return String.Format("remote_logging.log.{0}{1}{2}", dt.Year, format00(dt.Month), format00(dt.Day));
        }

        private string format00(int i)
        {
            // Pads only values below 10: 7 gives "07" and 12 gives "12". The callers pass months
            // and days, so the input is always between 1 and 31.
            if (i < 10)
                return String.Format("0{0}", i);
            else
                return String.Format("{0}", i);
        }

        private void log(string log)
        {
            // Debug.WriteLine is marked Conditional("DEBUG"), so release builds drop these calls,
            // including the lines with the description and email.
            System.Diagnostics.Debug.WriteLine(">> " + log);
        }

        private string createLogDescription(string log_name, string application_name, string issue, string description)
        {
            // Only the local copy of description changes; the prefix is added again for each log,
            // so every upload of an unknown error carries it.
            if (mIsUnknown && UtilFuncs.UnknownErrorCode != null)
                description = "<" + UtilFuncs.UnknownErrorCode + ">" + description;

			// The Application field is built from this installed-version lookup plus a fixed
			// prefix.
			string Ver = UtilFuncs.GetInstalledVersion("a5ad0b17-f34d-49be-a157-c8b3d52acd13");
			
            // The result is one field per line, with the description on the lines after
            // "Description:", for example "File:CCD Log\nApplication:Alririo Portal 1.0\n...".
            return String.Format(
                "File:{0}\nApplication:{1}\nDevice:{2}\nPlatform:{3}\nDescription:\n{4}",
				log_name, "Alririo Portal " + Ver, UtilFuncs.GetDeviceModelName(), CcdManager.Instance.OSVersion, description);
        }

        /// <summary>
        /// The box starts read-only and gray and holds hint text. The first click restores the
        /// default color, makes it editable and clears the hint; later clicks find ReadOnly false
        /// and change nothing.
        /// </summary>
        private void tbx_Comment_Click(object sender, EventArgs e)
        {
            bool IsReadOnly = true;

            if (tbx_Comment.ReadOnly == IsReadOnly)
            {
                tbx_Comment.ResetForeColor();
                tbx_Comment.ReadOnly = false;
                tbx_Comment.Text = string.Empty;
            }
        }

        private void tbx_Comment_TextChanged(object sender, EventArgs e)
        {
            // Submit is enabled only when the hint has been cleared and the user has typed
            // something; while the text box is still read-only the hint alone never enables it.
            btn_Submit.Enabled = (!tbx_Comment.ReadOnly && !string.IsNullOrEmpty(tbx_Comment.Text));
        }

        private void cbx_Share_CheckedChanged(bool @checked)
        {
            // Applies the same rule as TextChanged, so ticking or unticking the share box never
            // enables Submit on its own.
            btn_Submit.Enabled = (!tbx_Comment.ReadOnly && !string.IsNullOrEmpty(tbx_Comment.Text));
        }

        private void cbx_Email_CheckedChanged(bool @checked)
        {
            // Only shows or hides the email box; a value already typed stays in the box and is
            // still read by the worker if the box gets checked again.
            tbx_Email.Visible = cbx_Email.IsChecked;
        }

        private void btn_Submit_Click()
        {
            // The CMyButton Click handler takes no arguments, so it forwards with nulls, which
            // upload_button_Click does not read.
            upload_button_Click(null, null);
        }

        private void btn_Cancel_Click()
        {
            // blockUI disables this button for the whole upload, so it cannot close the form
            // halfway through.
            Close();
        }

        /// <summary>
        /// Keeps the files whose names start with filter followed by an eight-digit yyyyMMdd stamp
        /// less than day days old.
        /// </summary>
        private List<string> getLogFiles(string folderPath, string filter, int day)
        {
            var list = new List<string>();

            DirectoryInfo di = new DirectoryInfo(folderPath);
            FileInfo[] files = di.GetFiles(filter + "*", SearchOption.TopDirectoryOnly);
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo fi = files[i];

                try
                {
                    // The stamp is read from the eight characters right after the prefix. A name
                    // that is too short makes Substring throw, and one that is not a date makes
                    // ParseExact throw; both are caught and the file is skipped.
                    DateTime dt = DateTime.ParseExact(fi.Name.Substring(filter.Length, 8), "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                    TimeSpan ts = DateTime.Now.Subtract(dt);
                    // The stamp means midnight, so with day 1 only today's file qualifies, and
                    // with day 3 today's and the two days before.
                    if (ts.TotalDays < day)
                        list.Add(fi.FullName);
                }
                catch (Exception ex)
                {

                }
            }

            return list;
        }

        /// <summary>
        /// The two special logs sit in a subfolder and are added only if they exist. getCCDLogs
        /// scans only the top folder, so it does not add them a second time.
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

        private string getCCDStartLogFilePath()
        {
            return getCCDLogFileDirPath() + @"special_logs\CCDStart.log";
        }

        private string getCCDLoginLogFilePath()
        {
            return getCCDLogFileDirPath() + @"special_logs\CCDLogin.log";
        }

        /// <summary>
        /// The pattern becomes "ccd.*.log*", so it also matches names with text after ".log". The
        /// try wraps only Add, so if the folder is missing, GetFiles throws
        /// DirectoryNotFoundException to the caller.
        /// </summary>
        private List<string> getCCDLogs()
        {
            var list = new List<string>();

            string filter = "ccd.*.log";
            DirectoryInfo di = new DirectoryInfo(getCCDLogFileDirPath());
            FileInfo[] files = di.GetFiles(filter + "*", SearchOption.TopDirectoryOnly);
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo fi = files[i];
                try
                {
                    list.Add(fi.FullName);
                }
                catch (Exception ex)
                {

                }
            }

            return list;
        }

        /// <summary>
        /// Every file found in the service's log folder goes under "CCDMonSrv" in the archive.
        /// </summary>
        private void zipCCDMonitorServiceLogFiles(ZipFile file)
        {
            foreach (string log in getCCDMonitorServiceLogs())
            {
                file.AddFile(log, "CCDMonSrv");
            }
        }

        private List<string> getCCDMonitorServiceLogs()
        {
            var list = new List<string>();
            string filter = "*";
            DirectoryInfo di = new DirectoryInfo(getCCDMonitorServiceLogFileDirPath());
            // "*" plus "*" gives "**", which matches every file in the top folder.
            FileInfo[] files = di.GetFiles(filter + "*", SearchOption.TopDirectoryOnly);
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo fi = files[i];
                try
                {
                    list.Add(fi.FullName);
                }
                catch (Exception ex)
                {

                }
            }

            return list;
        }

        /// <summary>
        /// The local log_file_path hides the field of the same name, which is left unchanged. Each
        /// of the fixed installer logs is added only when it exists.
        /// </summary>
        private void zipClearfiSDKLogFiles(ZipFile file)
        {
            foreach (string log in getClearfiSDKLogs())
            {
                file.AddFile(log, "Clear.fi");
            }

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

        private List<string> getClearfiSDKLogs()
        {
            var list = new List<string>();
            string filter = "*";
            DirectoryInfo di = new DirectoryInfo(getClearfiSDKLogFileDirPath());
            // AllDirectories searches every subfolder as well, but each file is added under the
            // one "Clear.fi" archive folder.
            FileInfo[] files = di.GetFiles(filter + "*", SearchOption.AllDirectories);
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo fi = files[i];
                try
                {
                    list.Add(fi.FullName);
                }
                catch (Exception ex)
                {

                }
            }

            return list;
        }

        private void zipRemoteFilesLogFiles(ZipFile file)
        {
            foreach (string log in getRemoteFilesLogs())
            {
                file.AddFile(log, "RemoteFiles");
            }
        }

        /// <summary>
        /// Collects every file in the app folder that starts with "app.RemoteFiles", whatever its
        /// date.
        /// </summary>
        private List<string> getRemoteFilesLogs()
        {
            var list = new List<string>();
            string filter = "app.RemoteFiles";
            DirectoryInfo di = new DirectoryInfo(getAppLogFilesDirPath());
            FileInfo[] files = di.GetFiles(filter + "*", SearchOption.TopDirectoryOnly);
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo fi = files[i];
                try
                {
                    list.Add(fi.FullName);
                }
                catch (Exception ex)
                {

                }
            }

            return list;
        }

        private void zipSDDLogFiles(ZipFile file)
        {
            foreach (string log in getSDDLogs())
            {
                file.AddFile(log, "SDD");
            }
        }

        private List<string> getSDDLogs()
        {
            var list = new List<string>();

            DateTime dt = DateTime.Now;
            // Only today's files qualify; this name uses a hyphenated date, unlike the yyyyMMdd
            // stamps elsewhere.
            string filter = "sdd_" + dt.ToString("yyyy-MM-dd");

            DirectoryInfo di = new DirectoryInfo(getSDDLogFilesDirPath());
            // When the folder does not exist, the result is an empty list and no exception is
            // thrown.
            if (di != null && di.Exists)
            {
                FileInfo[] files = di.GetFiles(filter + "*", SearchOption.TopDirectoryOnly);
                for (int i = 0; i < files.Length; i++)
                {
                    FileInfo fi = files[i];
                    try
                    {
                        list.Add(fi.FullName);
                    }
                    catch (Exception ex)
                    {

                    }
                }
                return list;
                
            }
            return list;
        }

        private void zipVirtDriveLogFiles(ZipFile file)
        {
            foreach (string log in getVirtDriveLogs())
            {
                file.AddFile(log, "VirtualDrive");
            }
        }

        private List<string> getVirtDriveLogs()
        {
            var list = new List<string>();

            DateTime dt = DateTime.Now;
            // Matches only files stamped with today's yyyyMMdd date; the existence check below
            // returns an empty list when the folder is missing.
            string filter = "virtualdrive." + dt.ToString("yyyyMMdd");

            DirectoryInfo di = new DirectoryInfo(getVirtDriveLogFilesDirPath());
            if (di != null && di.Exists)
            {
                FileInfo[] files = di.GetFiles(filter + "*", SearchOption.TopDirectoryOnly);
                for (int i = 0; i < files.Length; i++)
                {
                    FileInfo fi = files[i];
                    try
                    {
                        list.Add(fi.FullName);
                    }
                    catch (Exception ex)
                    {

                    }
                }
                return list;

            }
            return list;
        }

        /// <summary>
        /// Builds a form-encoded query with the task number first and then input_1, input_2 and so
        /// on, numbered from 1 in array order, and passes it with para to CN_AsyncOperations.
        /// </summary>
        private void MakePHPRequest(int para, params string[] data_inputs)
        {
            string data_input = "task=" + para;
            int data_input_size = data_inputs.Length;
            if (data_input_size > 0)
            {
                for (int i = 0; i < data_inputs.Length; i ++) {
                    // Each value is URL-encoded as UTF-8, so a space becomes "+" and characters
                    // such as "&" are escaped and cannot split the query.
                    data_input += "&input_" + (i+1) + "=" + HttpUtility.UrlEncode(data_inputs[i], System.Text.Encoding.GetEncoding("utf-8"));
                }
            }

            CN_AsyncOperations.Instance.MakePHPRequest(para, data_input);
        }

        #endregion

		#region "Overrided Methods"

        /// <summary>
        /// With disposing true, the designer container is released first, and base.Dispose(true)
        /// still runs in the finally block even if that throws. The finalizer path only calls
        /// base.Dispose(false).
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                try
                {
                    disposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }

                return;
            }
            base.Dispose(false);
        }

		#endregion

    }
}
