/*
 * Runs a wizard-style updater window as a state machine with these pages: waiting for an update
 * check, the product list, the license, downloading and installing, and a finish page.
 * Construction lays out the controls and enters Waiting, which starts a BackgroundWorker. That
 * worker asks CcdManager about seven product indices and returns one UpdateInfo per index, which
 * the completion handler loads into ProductPanel. Button clicks, worker completions, window
 * closing and a delayed network-loss timer all go through ChangeState, which picks the next
 * State_* method. Installing runs a second worker that downloads each checked item, blocks on the
 * auto-reset mEventWaitDownload until signalled, then unzips and runs the setup programs; mState,
 * mbStopPressed, mbClosePressed and mbUpdateInfoRunning are shared between the UI thread and these
 * workers.
 */
using System;
using ManagedPInvoke;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Management;
using System.Net.NetworkInformation;
using System.Threading;
using Ionic.Zip;
using System.Runtime.InteropServices;
using System.Windows.Forms.VisualStyles;
using Microsoft.Win32;
using CCDMonSrv;
using Alririo.Launcher.AlririoUpdateInstaller;
using ManagedPInvoke.WindowsUpdateLib;
using Alririo.GeneralLibrary;

namespace pellelia
{
    public partial class UpdateForm : System.Windows.Forms.Form
    {
        #region Local definitions
        /// <summary>
        /// Outcome of the last scan. It stays NotYet until GetUpdateInfoAsync finishes its loop. It
        /// then becomes Cirtical if any newer offer has UpdateType bit 2 or 8 set, Normal if only
        /// other newer offers exist, and NoUpdate otherwise.
        /// </summary>
        public CheckResult mCheckResult;
        #endregion

        #region Widgets
        private System.Windows.Forms.PictureBox mLogoPictureBox;
        private System.Windows.Forms.PictureBox mPicBottomLine;
        private System.Windows.Forms.Label mTitle;
        private System.Windows.Forms.Label mTitleDescription;
        private System.Windows.Forms.PictureBox TopLine;
        private System.Windows.Forms.Panel mEULAPanel;
        private System.Windows.Forms.RichTextBox mEULAText;
        private System.Windows.Forms.PictureBox mProgressBarBG;
        /// <summary>
        /// Foreground strip of the progress bar; its width as a share of mProgressBarBG's width is
        /// what the Progress property reads and writes.
        /// </summary>
        private System.Windows.Forms.PictureBox mPrograssBar;
        private System.Windows.Forms.Panel ScrollBarPanel;
        private System.Windows.Forms.PictureBox ScrollBarBasePicBottom;
        private System.Windows.Forms.PictureBox ScrollBarBasePicTop;
        private System.Windows.Forms.PictureBox BarPicBottom;
        private System.Windows.Forms.PictureBox BarPicBG;
        private System.Windows.Forms.PictureBox BarPicTop;
        private System.Windows.Forms.PictureBox BarBG;
        private System.Windows.Forms.PictureBox ScrollBarBasePicBg;
        private System.Windows.Forms.PictureBox TopLine_s;
        private System.Windows.Forms.PictureBox mPicBottomLine_s;
        private System.Windows.Forms.Panel mFinishPanel;
        private System.Windows.Forms.CheckBox mLaunchCheckBox;
        /// <summary>
        /// Takes the place of mLaunchCheckBox on the finish page; Init swaps it in at the same
        /// position, and State_AfterFinish reads it to decide whether to launch.
        /// </summary>
        private MyCheckBox mCheckBox;
        private System.Windows.Forms.Label mLaunchLabel;
        private System.Windows.Forms.Label mClickFinishLabel;
        private System.Windows.Forms.Label mCompleteLabel;
        private System.Windows.Forms.Label mCongraLable;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label mDownloadingSize;
        /// <summary>
        /// Auto-install toggle. It is configured and added only outside the small installer, and
        /// ChangeState shows it only for events that arrive in the Waiting state.
        /// </summary>
        private MyCheckBox cbx_AutoUpdate;
        private System.Windows.Forms.Label lbl_AutoUpdate;
        #endregion

        #region Widgets controlled by state machine
        /// <summary>
        /// Holds one item per product index. The scan fills it, and the install worker reads each
        /// item's IsChecked, mUpdateInfo and ProductSize.
        /// </summary>
        private ProductPanel mProductPanel;
        private CMyButton mBtnLeft;
        private CMyButton mBtnRight;
        /// <summary>
        /// Worker for the update scan only; each install run creates its own worker in
        /// Install_Start.
        /// </summary>
        private BackgroundWorker mWorker;
        #endregion

        #region Members
        /// <summary>
        /// Current wizard state that ChangeState switches on. Install_StartAsync sets it to
        /// Installing around extraction, and because ChangeState has no case for Installing, every
        /// event is ignored during that time.
        /// </summary>
        private UpdaterState mState;
        /// <summary>
        /// Set by OnBarMouseDown and cleared by OnBarMouseUp; mouse moves drag the thumb only while
        /// it is true.
        /// </summary>
        private bool mbMouseDown;
        /// <summary>
        /// Y of the press, relative to the pressed control; each move measures its offset from this
        /// value.
        /// </summary>
        private int mMouseDownY;
        /// <summary>
        /// Guard shared by the scan and install workers. GetUpdateInfo and Install_Start both
        /// refuse to start while it is true, and each worker's completion handler clears it.
        /// </summary>
        private bool mbUpdateInfoRunning;
        /// <summary>
        /// Set by Stop, by network loss, or by a download that could not start. Install_StartAsync
        /// checks it before each item and after each wait, and Install_Start clears it for a new
        /// run.
        /// </summary>
        private bool mbStopPressed;
        /// <summary>
        /// Set when a window close is accepted as a right-button click; it suppresses the
        /// launch-later key and the finish-page launch.
        /// </summary>
        private bool mbClosePressed;
        /// <summary>
        /// Cleared at the start of each item in Install_StartAsync; if it is true when the item's
        /// pass ends, that item is unchecked.
        /// </summary>
        private bool IsDownloadFailed;
        /// <summary>
        /// Records that network loss cancelled the download, so the small-installer completion path
        /// returns to Waiting instead of showing Finish; that path clears it again.
        /// </summary>
        private bool mbNetworkDisconnected;
        /// <summary>
        /// Auto-reset event that the install worker waits on after BeginDownload. Stop, network
        /// loss and EventQueueFail set it.
        /// </summary>
        private EventWaitHandle mEventWaitDownload;
        /// <summary>
        /// Product index this run was started for, taken from the constructor argument's last
        /// decimal digit. It limits which indices the scan queries and which installed item writes
        /// the launch-later key.
        /// </summary>
        private UpdateItemType mCheckingType;
        private bool mSilent;
        /// <summary>
        /// Created on the first disconnection. It fires once, five seconds later, unless a
        /// reconnection stops it first.
        /// </summary>
        private System.Timers.Timer mTimer;
        /// <summary>
        /// ProductSize of the item being downloaded; the progress label prints it unchanged as the
        /// MB total.
        /// </summary>
        private double mTotalSize;
        /// <summary>
        /// Checked items started minus setup programs launched during one install run. It is reset
        /// to zero on Agree, and a value of zero afterwards brings up the installed message.
        /// </summary>
        private int mAllInstalled;
        #endregion
        #region PrivateMemebers
        /// <summary>
        /// GUIDs the install worker downloads by, one per product index. The scan overwrites each
        /// one it processes with either the product GUID or the show GUID, so these initial values
        /// hold only until then.
        /// </summary>
        private String guid_AlririoCloud = "a5ad0b17-f34d-49be-a157-c8b3d52acd13";
        private String guid_ClearfiPhoto = "b5ad89f2-03d3-4206-8487-018298007dd0";
        private String guid_ClearfiMedia = "e9af1707-3f3a-49e2-8345-4f2d629d0876";
        private String guid_Docs = "ca4fe8b0-298c-4e5d-a486-f33b126d6a0a";
        private String guid_Wireless = "28006915-2739-4EBE-B5E8-49B25D32EB33";
        private String guid_RemoteFile = "13885028-098c-4799-9b71-27dac96502d5";
        private String guid_VideoPlayer = "b6846f20-4821-11e3-8f96-0800200c9a66";
        /// <summary>
        /// Set after the index-6 item's install pass and never cleared. It triggers the restart
        /// prompt after a completed install, and CheckWirelessInstall(true) before the index-0
        /// setup runs.
        /// </summary>
        private bool mNeedReboot = false;
        /// <summary>
        /// Set by WndProc on WM_QUERYENDSESSION, so the next InstallCompleted event exits instead
        /// of changing page.
        /// </summary>
        private bool mShutDownProcessing = false;
        #endregion
        /// <summary>
        /// Decodes type by decimal digits. For 13, type / 10 is 1, so SMALL_INSTALLER is set and
        /// the index is 13 - 10 = 3. For 105, type / 10 is 10, so the small installer is not set,
        /// type / 100 is 1 so the run is silent, and the index is 105 - 100 = 5.
        /// </summary>
        public UpdateForm(int type)
        {
            // Stays false if anything below throws, so the finally block disposes the half-built
            // form while the exception propagates.
            Boolean thisOpened = false;
            try
            {
                int typeTemp = type / 10;
                if (typeTemp == 1)
                {
                    // This flag lives on UpdateItem rather than on this form, and
                    // InitializeComponent and Init both read it, so it has to be set before they
                    // run.
                    UpdateItem.SMALL_INSTALLER = true;
                }
                // Equals type % 10, cast straight to UpdateItemType.
                mCheckingType = (UpdateItemType)(type - typeTemp * 10);
                mCheckResult = CheckResult.NotYet;

                if (type / 100 == 1)
                {
                    mSilent = true;
                }
                else
                {
                    mSilent = false;
                }

                // InitializeComponent has to run before Init, because Init repositions and
                // reparents the controls it creates. Init ends by entering Waiting, which starts
                // the scan.
                InitializeComponent();
                Init();
                
                // A silent run stays hidden here; GetUpdateInfoAsyncCompleted shows the window
                // later, and only when the scan found an update.
                if (mSilent)
                {
                    thisOpened = true;
                    return;
                }

                // A true result asks for a restart before the window appears. Accepting restarts
                // the machine and ends the application.
                if (true == CheckWirelessInstall(false))
                {
                    RebootNotify();
                }

                Show();
                thisOpened = true;
            }
            finally
            {
                if(false == thisOpened)
                {
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// Builds the same window without decoding any flags, so mCheckingType keeps its default
        /// value, mSilent stays false, and the window is not shown here.
        /// </summary>
        public UpdateForm()
        {
            Boolean thisOpened = false;
            try
            {
                InitializeComponent();
                Init();
                thisOpened = true;
            }
            finally
            {
                if(false == thisOpened)
                {
                    Dispose(true);
                }
            }
        }
        #region Members Property
        public int Progress
        {
            get
            {
                // At DpiRate 1 the background is 488 wide, so a strip 244 wide reads back as 50.
                double width = (float)mPrograssBar.Width;
                return (int)((float)(width / mProgressBarBG.Width) * 100);
            }
            set
            {
                // The multiplication and division run in int before the float conversion, so the
                // result truncates: 488 * 33 / 100 gives 161. Values are not clamped to 0..100.
                float width = mProgressBarBG.Width * value / 100;
                mPrograssBar.Width = (int)width;
            }
        }
        #endregion

        #region Members function
        /// <summary>
        /// Single entry point for every wizard event. What happens depends on the current mState
        /// together with the event, and any event with no branch in the current state is ignored.
        /// Install_StartAsync also calls it from the worker thread when a download cannot start.
        /// </summary>
        public void ChangeState(UpdaterEvent updaterEvent)
        {
            // Evaluated against the state before the transition, so the auto-update controls
            // become visible only for an event that arrives while still in Waiting, and never in
            // the small installer.
            cbx_AutoUpdate.Visible = lbl_AutoUpdate.Visible = (false == UpdateItem.SMALL_INSTALLER && UpdaterState.Waiting == this.mState);
            switch (this.mState)
            {
                case UpdaterState.Waiting:
                    if (updaterEvent == UpdaterEvent.RightBtnClick)
                    {
                        // Application.ExitThread returns normally, so execution continues into
                        // LaunchAppAfterUpdated below.
                        ExitProgram();
                    }
                    // Runs for every event received in Waiting, so the first such event consumes
                    // any pending launch-later key.
                    LaunchAppAfterUpdated();
                    if (UpdaterEvent.GetUpdateInfoCompleted == updaterEvent)
                    {
                        State_ProductInfo();
                    }
                    break;
                case UpdaterState.ProductInfo:
                    if (UpdaterEvent.LeftBtnClick == updaterEvent)
                    {
                        // On the product page the left button is Install, and it leads to the
                        // license page.
                        State_EULA();
                    }
                    else if (updaterEvent == UpdaterEvent.RightBtnClick)
                    {
                        ExitProgram();
                    }
                    break;
                case UpdaterState.EULA:
                    if (updaterEvent == UpdaterEvent.RightBtnClick)
                    {
                        ExitProgram();
                    }
                    else if (updaterEvent == UpdaterEvent.LeftBtnClick)
                    {
                        // Reset before the run so that the increments in Install_StartAsync and
                        // the decrements in Install_ExtractAndInstall start from zero.
                        mAllInstalled = 0;
                        // This only checks that some network interface is up. Without one, the
                        // user stays on the license page and sees a message.
                        if (NetworkInterface.GetIsNetworkAvailable())
                        {
                            State_InstallProduct();
                        }
                        else
                        {
                            CMyMessageBox.Show(LocalizedText.MetroLostConnectionTryAgain, DlgIconType.warn, MsgBoxBtnType.Ok, this);
                        }
                    }
                    break;
                // Stop and network loss cancel the active download. InstallCompleted, sent by the
                // worker's completion handler, picks the next page.
                case UpdaterState.Downloading:
                    if (updaterEvent == UpdaterEvent.LeftBtnClick)
                    {
                        State_EULA();
                    }
                    else if (updaterEvent == UpdaterEvent.RightBtnClick || updaterEvent == UpdaterEvent.NetworkDisconnected)
                    {
                        // Cancels the download, marks the stop, and sets the event so the worker
                        // blocked in WaitOne resumes and leaves its loop before the next item.
                        CcdManager.Instance.CancelDownload();
                        mbStopPressed = true;
                        Logger.Instance.WriteLine("ChangeState: mEventWaitDownload is set");
                        mEventWaitDownload.Set();
                        // Remembered so the small-installer completion path returns to Waiting
                        // without showing the finish page.
                        if (updaterEvent == UpdaterEvent.NetworkDisconnected)
                        {
                            mbNetworkDisconnected = true;
                        }
                    }
                    else if (updaterEvent == UpdaterEvent.InstallCompleted)
                    {
                        // Set by WndProc while the session ends; exiting here skips every dialog
                        // below.
                        if (mShutDownProcessing)
                        {
                            Logger.Instance.WriteLine("Shut down processing...");
                            ExitProgram();
						}
                        else if (UpdateItem.SMALL_INSTALLER)
                        {
                            if (!mbNetworkDisconnected)
                            {
                                // A stop or a close goes back to Waiting, which starts a fresh
                                // scan; only an uninterrupted small-installer run reaches the
                                // finish page.
                                if (mbClosePressed || mbStopPressed)
                                {
                                    IntPtr thisHandle = this.Handle;
                                    Module1.SetForegroundWindow(thisHandle.ToInt32());
                                    State_Waiting();
                                }
                                else
                                {
                                    State_Finish();
                                }
                            }
                            else
                            {
                                // Cleared here so that a later uninterrupted run can reach Finish
                                // again.
                                mbNetworkDisconnected = false;
                                IntPtr thisHandle = this.Handle;
                                Module1.SetForegroundWindow(thisHandle.ToInt32());
                                State_Waiting();
                            }
                        }
                        else
                        {
                            // The full updater always ends in Waiting after an install. When Stop
                            // was pressed, it shows a cancel message only if the network is still
                            // up.
                            if (mbStopPressed)
                            {
                                Logger.Instance.WriteLine("InstallCompleted - Stop button is pressed");
                                if (NetworkInterface.GetIsNetworkAvailable())
                                {
                                    CMyMessageBox.Show(LocalizedText.MsgUpdateIsCancel, DlgIconType.info, MsgBoxBtnType.Ok, this);
                                }
                                IntPtr thisHandle = this.Handle;
                                Module1.SetForegroundWindow(thisHandle.ToInt32());
                            }
                            else
                            {
                                Logger.Instance.WriteLine("InstallCompleted - Completed.");
                                ProductPanel pp = mProductPanel;
                                //launch alririo cloud maximize
                                if (pp.IsItemSelected())
                                {

                                    // A checked mItemDocs item leads to launching the main program
                                    // with "/show".
                                    if (pp.mItemDocs.IsChecked)
                                    {
                                        LaunchAlririoCloud("/show");
                                    }

                                    // Zero means the number of launched setup programs equals the
                                    // number of checked items; only then does the installed
                                    // message appear, followed by the restart prompt if an index-6
                                    // pass has ever happened in this process.
                                    if (mAllInstalled == 0)
                                    {
                                        CMyMessageBox.Show(LocalizedText.MsgAlririoCloudUpdatesHasInstalled, DlgIconType.info, MsgBoxBtnType.Ok, this);
										if (mNeedReboot)
										{
											RebootNotify();
										}
									}
                                }
                                IntPtr thisHandle = this.Handle;
                                Module1.SetForegroundWindow(thisHandle.ToInt32());
                            }
                            // Returning to Waiting resets the bar and reruns the scan, so the list
                            // reflects what is now installed.
                            State_Waiting();
                        }
                    }
                    break;
                case UpdaterState.Finish:
                    if (updaterEvent == UpdaterEvent.RightBtnClick)
                    {
                        // State_AfterFinish may launch the program before the application exits.
                        State_AfterFinish();
                        ExitProgram();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stops both CcdManager event queue monitors that State_InstallProduct started, then
        /// leaves the message loop.
        /// </summary>
        public void ExitProgram()
        {
            CcdManager.Instance.StopUpdaterEventQueueMonitor();
            CcdManager.Instance.StopLDEventQueueMonitor();
            Application.ExitThread();   // Mono's Exit raises Closing, which OnClose cancels
        }

        /// <summary>
        /// Asks the user to restart. OK starts an immediate restart through the Windows shutdown
        /// command and ends the application; Cancel changes nothing.
        /// </summary>
        public void RebootNotify()
        {
            if(DialogResult.OK == CMyMessageBox.Show(LocalizedText.RebootMessage, DlgIconType.warn, MsgBoxBtnType.OkCancel, this))
            {
                Process.Start("shutdown", "/r /t 0");
                Application.Exit();
            }
        }

        /// <summary>
        /// Resets the window to the first page and starts a new scan; GetUpdateInfo starts nothing
        /// while a worker is still running. SetButtonStatus leaves Install disabled until the
        /// scan's completion handler enables it.
        /// </summary>
        public void State_Waiting()
        {
            Progress = 0;
            GetUpdateInfo();
            mProductPanel.Show();
            mEULAPanel.Hide();
            mDownloadingSize.Hide();
            mPrograssBar.Hide();
            mProgressBarBG.Hide();

            mProductPanel.State_Waiting();

            mState = UpdaterState.Waiting;
            SetButtonStatus(mState);

            if (UpdateItem.SMALL_INSTALLER)
            {
                mTitle.Text = LocalizedText.AlririoCloudSetupWizard;
                this.Text = LocalizedText.AlririoCloudSetupWizard;
            }
            else
            {
                mTitle.Text = LocalizedText.AlririoCloudSoftwareUpdate;
                this.Text = LocalizedText.AlririoCloudSoftwareUpdate;
            }

            mTitleDescription.Text = LocalizedText.MsgAlririoCloudUpdateavailable;
        }

        /// <summary>
        /// Shows the list the scan built. When ProductPanel.State_ProductList reports nothing to
        /// install, Install is disabled; unless the run is silent, a lost-connection message also
        /// appears if no network is up.
        /// </summary>
        public void State_ProductInfo()
        {
            mProductPanel.Show();
            mEULAPanel.Hide();

            bool isNoUpdate = mProductPanel.State_ProductList();
            mState = UpdaterState.ProductInfo;
            SetButtonStatus(mState);

            if(UpdateItem.SMALL_INSTALLER)
            {
                mTitle.Text = LocalizedText.AlririoCloudSetupWizard;
                mTitleDescription.Text = LocalizedText.MsgInstallSoftware;
            }
            else
            {
                mTitle.Text = LocalizedText.AlririoCloudSoftwareUpdate;
                mTitleDescription.Text = LocalizedText.MsgAlririoCloudUpdateavailable;
            }
            if (isNoUpdate)
            {
                if (!NetworkInterface.GetIsNetworkAvailable() && !mSilent)
                {
                    CMyMessageBox.Show(LocalizedText.MetroLostConnectionTryAgain, DlgIconType.warn, MsgBoxBtnType.Ok, this);
                }
                mBtnLeft.Enabled = false;
            }
        }

        /// <summary>
        /// LoadEULA runs before the panel is shown, so the text is already in place when it
        /// appears.
        /// </summary>
        public void State_EULA()
        {
            LoadEULA();
            mProductPanel.Hide();
            mEULAPanel.Show();

            mState = UpdaterState.EULA;
            SetButtonStatus(mState);
            mTitle.Text = LocalizedText.EndUserLicenseAgreement;
            mTitleDescription.Text = LocalizedText.MsgPleaseReadLicense;
        }

        /// <summary>
        /// Switches to the download view and starts the install worker.
        /// </summary>
        public void State_InstallProduct()
        {
            mProductPanel.Show();
            mPrograssBar.Show();
            mProgressBarBG.Show();
            mDownloadingSize.Show();
            mEULAPanel.Hide();

            mProductPanel.State_Install();

            mState = UpdaterState.Downloading;
            SetButtonStatus(mState);
            mTitle.Text = LocalizedText.DownloadingAndInstallingUpdate;
            if (UpdateItem.SMALL_INSTALLER)
            {
                mTitleDescription.Text = LocalizedText.CurrentlyInstalling;
            }
            else
            {
                mTitleDescription.Text = LocalizedText.CurrentlyInstalling;
            }

            // The monitors are started before Install_Start, so events CcdManager raises for the
            // first download have a consumer. Install_Start does nothing while a scan is still
            // running.
            CcdManager.Instance.StartLDEventQueueMonitor();
            CcdManager.Instance.StartUpdaterEventQueueMonitor();
            Install_Start();

        }

        /// <summary>
        /// Finish page; in this class it is reached only from the small-installer completion path.
        /// The description label is hidden rather than changed.
        /// </summary>
        public void State_Finish()
        {
            mProductPanel.Hide();
            mEULAPanel.Hide();
            mPrograssBar.Hide();
            mProgressBarBG.Hide();
            mDownloadingSize.Hide();
            mFinishPanel.Show();
            mFinishPanel.BringToFront();

            mState = UpdaterState.Finish;
            SetButtonStatus(mState);
            mTitle.Text = LocalizedText.MsgTheInstallationComplete;
            mTitleDescription.Hide();
        }

        /// <summary>
        /// Launches the main program with no arguments when the finish-page box is ticked, unless
        /// the user closed the window rather than clicking Finish.
        /// </summary>
        public void State_AfterFinish()
        {
            if (mCheckBox.IsChecked && !mbClosePressed)
            {
                LaunchAlririoCloud("");
            }
        }

        #endregion

        #region Class function
        /// <summary>
        /// Set the content and position of button 
        /// </summary>
        /// <param name="state">UpdaterState</param>
        protected void SetButtonStatus(UpdaterState state)
        {
            // Sets button captions and enabled state per state, and adjusts sizes and positions
            // according to MUISetting2 language flags. Every figure is a 96-DPI pixel value
            // multiplied by DpiRate, so at a rate of 1.25 a width of 92 becomes 115. Sizes set for
            // one state are not restored when another state is entered.
            switch (state)
            {
                // Install stays disabled until GetUpdateInfoAsyncCompleted enables it from the
                // product list.
                case UpdaterState.Waiting:
                    mBtnLeft.Text = LocalizedText.Install;
                    mBtnLeft.Show();
                    mBtnLeft.Enabled = false;

                    mBtnRight.Text = LocalizedText.Exit;
                    break;
                case UpdaterState.ProductInfo:
                    mBtnLeft.Text = LocalizedText.Install;

                    if (MUISetting2.IsJA)
                    {
                        mBtnLeft.Size = new Size((int)(DPIAware.DpiRate() * 110), (int)(DPIAware.DpiRate() * 29));
                        Point btnPoint = mBtnLeft.Location;
                        mBtnLeft.Location = new Point((int)(DPIAware.DpiRate() * 414), btnPoint.Y);
                    }
                    else if (MUISetting2.IsSV || MUISetting2.IsHU)
                    {
                        mBtnRight.Size = new Size((int)(DPIAware.DpiRate() * 92), (int)(DPIAware.DpiRate() * 29));
                        mBtnLeft.Size = mBtnRight.Size;
                        Point btnPoint = mBtnRight.Location;
                        mBtnRight.Location = new Point((int)(DPIAware.DpiRate() * 535), btnPoint.Y);
                        Point btnPoint1 = mBtnLeft.Location;
                        mBtnLeft.Location = new Point((int)(DPIAware.DpiRate() * 432), btnPoint1.Y);
                    }
                    else if (MUISetting2.IsBG || MUISetting2.IsEL)
                    {
                        mBtnLeft.Size = new Size((int)(DPIAware.DpiRate() * 105), (int)(DPIAware.DpiRate() * 29));
                        Point btnPoint = mBtnLeft.Location;
                        mBtnLeft.Location = new Point((int)(DPIAware.DpiRate() * 419), btnPoint.Y);
                    }
                    mBtnRight.Text = LocalizedText.Exit;
                    // Install is enabled only while ProductPanel reports a selected item.
                    mBtnLeft.Enabled = mProductPanel.IsItemSelected();
                    mBtnLeft.Show();
                    break;
                case UpdaterState.EULA:
                    mBtnLeft.Text = LocalizedText.Agree;
                    if (MUISetting2.IsHU)
                    {
                        mBtnRight.Size = new Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 29));
                        Point btnPoint = mBtnRight.Location;
                        mBtnRight.Location = new Point((int)(DPIAware.DpiRate() * 507), btnPoint.Y);

                        Point btnPoint1 = mBtnLeft.Location;
                        mBtnLeft.Location = new Point((int)(DPIAware.DpiRate() * 404), btnPoint1.Y);
                    }
                    else if (MUISetting2.IsSV)
                    {
                        mBtnRight.Size = new Size((int)(DPIAware.DpiRate() * 135), (int)(DPIAware.DpiRate() * 29));
                        Point btnPoint = mBtnRight.Location;
                        mBtnRight.Location = new Point((int)(DPIAware.DpiRate() * 492), btnPoint.Y);
                        mBtnLeft.Size = new Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 29));
                        Point btnPoint1 = mBtnLeft.Location;
                        mBtnLeft.Location = new Point((int)(DPIAware.DpiRate() * 361), btnPoint1.Y);
                    }
                    mBtnRight.Text = LocalizedText.Decline;
                    // Agree is always available on the license page.
                    mBtnLeft.Enabled = true;
                    mBtnLeft.Show();
                    break;
                case UpdaterState.Installing:
                    break;
                case UpdaterState.Downloading:
                    {
                        // The left button is hidden while downloading, and the right button
                        // becomes Stop.
                        mBtnLeft.Hide();
                        mBtnRight.Text = LocalizedText.Stop;

                        if (MUISetting2.IsEL)
                        {
                            mBtnLeft.Size = new Size((int)(DPIAware.DpiRate() * 105), (int)(DPIAware.DpiRate() * 29));
                            Point btnPoint = mBtnLeft.Location;
                            mBtnLeft.Location = new Point((int)(DPIAware.DpiRate() * 419), btnPoint.Y);
                        }
                        else if (MUISetting2.IsHU || MUISetting2.IsSV)
                        {
                            mBtnRight.Size = new Size((int)(DPIAware.DpiRate() * 92), (int)(DPIAware.DpiRate() * 29));
                            Point btnPoint = mBtnRight.Location;
                            mBtnRight.Location = new Point((int)(DPIAware.DpiRate() * 535), btnPoint.Y);
                        }
                    }
                    break;
                case UpdaterState.Finish:
                    // On the finish page the right button becomes Finish, which ChangeState turns
                    // into the optional launch followed by exit.
                    mBtnRight.Text = LocalizedText.Finish;

                    if(MUISetting2.IsDE)
                    {
                        mBtnRight.Size = new Size((int)(DPIAware.DpiRate() * 105), (int)(DPIAware.DpiRate() * 29));
                        Point btnPoint = mBtnRight.Location;
                        mBtnRight.Location = new Point((int)(DPIAware.DpiRate() * 522), btnPoint.Y); 
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Creates the controls that InitializeComponent does not (the product panel and both
        /// buttons) and wires their events. It then repositions the designer controls relative to
        /// the product panel. Many positions below are read from controls placed earlier in this
        /// method, so the order of these steps matters. It ends by entering Waiting, which starts
        /// the scan, and then creates the download event and subscribes to network changes.
        /// </summary>
        protected void Init()
        {
            mCongraLable.Text = LocalizedText.Congratulations;
            mbStopPressed = false;
            mProductPanel = new ProductPanel();
            Point pp = new Point((int)(DPIAware.DpiRate() * 0), (int)(DPIAware.DpiRate() * 117));
            mProductPanel.Location = pp;
            // ProductPanel raises this when an item's check changes; CheckChanged then recomputes
            // whether Install is enabled.
            mProductPanel.dlItemCheckedEvent += new ProductPanel.dlItemChecked(CheckChanged);


            // 
            // mBtnLeft
            // 
            this.mBtnLeft = new CMyButton();
            this.mBtnLeft.ForeColor = System.Drawing.Color.Black;
            this.mBtnLeft.Font = MyFont.SemiBold(10f);
            this.mBtnLeft.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 432), (int)(DPIAware.DpiRate() * 424));
            this.mBtnLeft.Name = "mBtnLeft";
            this.mBtnLeft.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 92), (int)(DPIAware.DpiRate() * 29));
            this.mBtnLeft.TabIndex = 7;
            // This caption is replaced by the plain Install caption when State_Waiting runs at the
            // end of Init.
            this.mBtnLeft.Text = LocalizedText.Install + "(3)";
            // 
            // mBtnRight
            // 
            this.mBtnRight = new CMyButton();
            this.mBtnRight.ForeColor = System.Drawing.Color.Black;
            this.mBtnRight.Font = MyFont.SemiBold(10f);
            this.mBtnRight.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 535), (int)(DPIAware.DpiRate() * 424));
            this.mBtnRight.Name = "mBtnRight";
            this.mBtnRight.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 92), (int)(DPIAware.DpiRate() * 29));
            this.mBtnRight.TabIndex = 8;
            this.mBtnRight.Text = LocalizedText.Exit;


            // The buttons are added after the designer controls, and the panel is brought to the
            // front so it covers overlapping designer controls.
            Controls.Add(mProductPanel);
            Controls.Add(mBtnRight);
            Controls.Add(mBtnLeft);
            mProductPanel.BringToFront();
            //Set default UI
            Progress = 0;
            mBtnLeft.OnClickedEvent += new CMyButton.OnClickedHandler(OnClickLeftBtn);
            mBtnRight.OnClickedEvent += new CMyButton.OnClickedHandler(OnClickRightBtn);

            this.Text = LocalizedText.AlririoCloudSoftwareUpdate;
            mTitle.Text = LocalizedText.AlririoCloudSoftwareUpdate;
            mTitleDescription.Text = LocalizedText.MsgAlririoCloudUpdateavailable;

            // The stock checkbox is swapped for a MyCheckBox at the same spot and ticked by
            // default, so the finish page launches the program unless the user unticks it.
            MyCheckBox mt = new MyCheckBox();
            mCheckBox = mt;
            mt.Name = "mMyLaunchCheckBox";
            mCheckBox.TabIndex = 3;
            mt.Location = mLaunchCheckBox.Location;
            mCheckBox.IsChecked = true;
            mFinishPanel.Controls.Remove(mLaunchCheckBox);
            mFinishPanel.Controls.Add(mCheckBox);

            // Every close request goes through OnClose, which always cancels it.
            this.Closing += new System.ComponentModel.CancelEventHandler(OnClose);

            Point ppoint = mProductPanel.Location;
            // The license panel starts 2 scaled pixels below the product panel: at rate 1, with
            // the panel at Y 117, that gives 119.
            double mEULAtop = ppoint.Y + DPIAware.DpiRate() * 2;
            mEULAPanel.Location = new Point((int)(DPIAware.DpiRate() * 22), (int)mEULAtop);

            TopLine.Hide();
            mPicBottomLine.Hide();

            Point mlocation = mProductPanel.Location;
            // Both panels then move up 8 scaled pixels, so at rate 1 the product panel ends at 109
            // and the license panel at 111.
            double sny = mlocation.Y - DPIAware.DpiRate() * 8;
            mProductPanel.Location = new Point((int)(DPIAware.DpiRate() * 0d), (int)sny);
            Point mElocation = mEULAPanel.Location;
            Point mElocationP = mEULAPanel.Location;
            double snyE = mElocation.Y - DPIAware.DpiRate() * 8;
            mEULAPanel.Location = new Point(mElocationP.X, (int)snyE);


            // The buttons move down to Y 442, replacing the 424 set above.
            mBtnLeft.Location = new Point((int)(DPIAware.DpiRate() * 432), (int)(DPIAware.DpiRate() * 442));
            mBtnRight.Location = new Point((int)(DPIAware.DpiRate() * 535), (int)(DPIAware.DpiRate() * 442));
            mLaunchLabel.Text = LocalizedText.LaunchAlririoCloudNow;
            mClickFinishLabel.Text = LocalizedText.MsgClickFinishToExit;
            mCompleteLabel.Text = LocalizedText.MsgTheInstallationComplete;
            Point mlocationP = mProductPanel.Location;
            TopLine_s.Location = mlocationP;
            Point mlocationSn = mPicBottomLine_s.Location;
            Point mlocationPp = mProductPanel.Location;
            // The upper separator sits at the product panel's top and the lower one just below its
            // bottom edge, so the two lines frame the panel.
            mPicBottomLine_s.Location = new Point(mlocationSn.X, (mlocationPp.Y + mProductPanel.Height + 1));
            this.Height = (int)(DPIAware.DpiRate() * 525);

            Point svPicP = mPicBottomLine_s.Location;
            Point svPPicP = TopLine_s.Location;
            // License panel height is the gap between the two separators minus 2 scaled pixels.
            double PflexHeight = svPicP.Y - svPPicP.Y;
            mEULAPanel.Height = (int)(PflexHeight - DPIAware.DpiRate() * 2);

            Point btnRp = mBtnRight.Location;
            Point usPicP = mProgressBarBG.Location;
            int btnHight = mBtnRight.Height / 2;
            double usPicX = usPicP.X;
            // The progress strip is centred on the right button's height. At rate 1, Y 442 plus
            // half of 29 (14 in integer division) gives 456, and X is one scaled pixel right of
            // the background.
            mPrograssBar.Location = new Point((int)(usPicX + DPIAware.DpiRate()), (btnRp.Y + btnHight));
            Point ucPrts = mPrograssBar.Location;
            Point ucPrgP = mProgressBarBG.Location;
            // The background moves to the strip's Y so the two overlap.
            mProgressBarBG.Location = new Point(ucPrgP.X, ucPrts.Y);

            Point udgcP = mPrograssBar.Location;
            Point udgcP1 = mProgressBarBG.Location;
            // The size label sits directly above the bar, with its bottom edge on the bar's top.
            mDownloadingSize.Location = new Point(udgcP1.X, (udgcP.Y - mDownloadingSize.Height));


            double mEpwx = mProductPanel.Width;
            // The license panel is 22 scaled pixels narrower than the product panel, matching its
            // 22-pixel left offset, and the RTF box fills the panel.
            mEULAPanel.Width = (int)(mEpwx - DPIAware.DpiRate() * 22);

            Size eTextsize = new Size(mEULAPanel.Width, mEULAPanel.Height);
            mEULAText.Size = eTextsize;

            mLogoPictureBox.Height = mLogoPictureBox.Height;
            mLogoPictureBox.Width = mLogoPictureBox.Width;
            Point tellT = mTitle.Location;
            Point ticP = mLogoPictureBox.Location;
            double ticHight = mLogoPictureBox.Width + ticP.X;
            // The title starts 12 scaled pixels right of the logo; at rate 1 that is 16 + 72 + 12
            // = 100.
            mTitle.Location = new Point((int)(DPIAware.DpiRate() * 12 + ticHight), tellT.Y);
            mTitle.Height = mTitle.Height;
            Point mtT = mTitle.Location;
            Point mtTC = mTitle.Location;
            double mtTCx = mTitle.Height + mtT.Y;
            double mtTCxsn = mtTC.X;
            // The description starts one scaled pixel right of the title's left edge and one below
            // its bottom. Its width runs to the product panel's right edge minus the logo's left
            // margin.
            mTitleDescription.Location = new Point((int)(DPIAware.DpiRate() + mtTCxsn), (int)(DPIAware.DpiRate() + mtTCx));
            Point mtdT = mTitleDescription.Location;
            int tballWidth = mProductPanel.Width - mtdT.X;
            mTitleDescription.Width = tballWidth - mLogoPictureBox.Left;

            int widthD = mProductPanel.Width - TopLine.Width;
            // The form widens by however much the product panel is wider than the 647-pixel
            // separator.
            this.Width = this.Width + widthD;

            // Small installer only: the finish-page picture and labels are centred horizontally in
            // a panel as wide as the product panel, each at a fixed scaled Y.
            if (UpdateItem.SMALL_INSTALLER)
            {
                this.mFinishPanel.Width = mProductPanel.Width;
                this.mFinishPanel.Height = mFinishPanel.Height;
                Point migdP = mFinishPanel.Location;
                Point migdSP = mFinishPanel.Location;
                this.mFinishPanel.Location = new Point(migdSP.X, migdP.Y);

                this.pictureBox1.Size = new Size((int)(DPIAware.DpiRate() * 82), (int)(DPIAware.DpiRate() * 76));
                this.pictureBox1.Location = new Point((mFinishPanel.Width - pictureBox1.Width) / 2, (int)(DPIAware.DpiRate() * 6));
                this.mCongraLable.Font = MyFont.Bold(12.75f);
                this.mCongraLable.Size = new Size((int)(DPIAware.DpiRate() * 143), (int)(DPIAware.DpiRate() * 23));
                this.mCongraLable.Location = new Point((mFinishPanel.Width - mCongraLable.Width) / 2, (int)(DPIAware.DpiRate() * 83));
                this.mCompleteLabel.Font = MyFont.Regular((float)10.5);
                this.mCompleteLabel.Size = new Size((int)(DPIAware.DpiRate() * 192), (int)(DPIAware.DpiRate() * 19));
                double Pjhgf = DPIAware.DpiRate() * 111;
                this.mCompleteLabel.Location = new Point((mFinishPanel.Width - mCompleteLabel.Width) / 2, (int)(DPIAware.DpiRate() * 3 + Pjhgf));

                this.mLaunchLabel.Font = MyFont.Regular((float)10.5);
                this.mLaunchLabel.AutoSize = true;
                this.mLaunchLabel.Location = new Point((mFinishPanel.Width - mLaunchLabel.Width) / 2, (int)(DPIAware.DpiRate() * 177));

                this.mCheckBox.Size = new Size((int)(DPIAware.DpiRate() * 18), (int)(DPIAware.DpiRate() * 18));
                Point mlllP = mLaunchLabel.Location;
                Point mlllC = mLaunchLabel.Location;
                double mlllCg = mlllP.Y;
                // The checkbox ends at the launch label's left edge and sits 4 scaled pixels below
                // the label's top.
                this.mCheckBox.Location = new Point((int)mlllC.X - mCheckBox.Width, (int)(DPIAware.DpiRate() * 4 + mlllCg));
                this.mClickFinishLabel.Font = MyFont.Regular((float)10.5);
                this.mClickFinishLabel.Size = new Size((int)(DPIAware.DpiRate() * 170), (int)(DPIAware.DpiRate() * 19));
                this.mClickFinishLabel.Location = new Point((mFinishPanel.Width - mClickFinishLabel.Width) / 2, (int)(DPIAware.DpiRate() * 224));

            }

            // Entering Waiting here starts the scan before the constructor decides whether to show
            // the window.
            State_Waiting();
            if (mEventWaitDownload == null)
            {
                // Each Set releases one WaitOne and the event then resets itself; a Set made with
                // no waiter stays pending until the next WaitOne consumes it.
                mEventWaitDownload = new EventWaitHandle(false, EventResetMode.AutoReset);
            }
            // Network availability changes start or stop the five-second disconnection timer.
            NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetWorkChaged);
        }

        /// <summary>
        /// In the full updater, Install follows ProductPanel.IsEmpty. The small installer leaves
        /// the button as SetButtonStatus set it, and the bool argument is not used.
        /// </summary>
        protected void CheckChanged(bool bChecked)
        {
            if (!(UpdateItem.SMALL_INSTALLER))
            {
                mBtnLeft.Enabled = (!mProductPanel.IsEmpty());
            }
        }

        /// <summary>
        /// Starts the scan on a new BackgroundWorker and returns true. It returns false and does
        /// nothing while a scan or an install is still running.
        /// </summary>
        protected bool GetUpdateInfo()
        {
            if (mbUpdateInfoRunning) return false;

            mWorker = new BackgroundWorker();
            mWorker.WorkerReportsProgress = true;
            mWorker.WorkerSupportsCancellation = true;
            mWorker.DoWork += GetUpdateInfoAsync;
            mWorker.RunWorkerCompleted += GetUpdateInfoAsyncCompleted;
            mWorker.RunWorkerAsync();
            mbUpdateInfoRunning = true;
            return true;
        }

        /// <summary>
        /// Worker body of the scan. It queries CcdManager for product indices 0 to 6 and puts into
        /// e.Result an ArrayList with one UpdateInfo per index reached, in index order, because the
        /// completion handler casts each position to UpdateItemType. Products with nothing to offer
        /// get an empty UpdateInfo. Along the way it sets the guid_* fields used for installing,
        /// sets mCheckResult, and in the small installer removes products that are registered but
        /// not really installed.
        /// </summary>
        protected void GetUpdateInfoAsync(object sender, DoWorkEventArgs e)
        {
            String szInstalledVersion = null;
            String szProductGuid = null;
            String szShowGuid = null;
            UpdateInfo updateInfo = null;
            UpdateInfo updateInfo_Update = null;
            UpdateInfo updateInfo_Install = null;
            Int32 iRet = 0;
            System.Diagnostics.FileVersionInfo myFileVersionInfo = null;
            string strTempPath = null;

            Object argument = e.Argument;
            ArrayList ticketlist = new ArrayList();

            try
            {
                // When index 0 reports no installed version, this executable's product version is
                // used, with a 0 inserted before the minor part: 3.1.500 becomes "3.01.500", and
                // 3.12.500 becomes "3.012.500".
                szInstalledVersion = UtilFuncs.GetInstalledVersion("a5ad0b17-f34d-49be-a157-c8b3d52acd13");
                if (String.IsNullOrEmpty(szInstalledVersion))
                {
                    strTempPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(strTempPath);
                    szInstalledVersion = Convert.ToString(myFileVersionInfo.ProductMajorPart) + ".0" + Convert.ToString(myFileVersionInfo.ProductMinorPart) + "." + Convert.ToString(myFileVersionInfo.ProductBuildPart);
                }

                // The updater is initialised with that version, and after a 500 ms pause a first
                // CheckUpdate, using a throwaway UpdateInfo, is made only for its return code.
                iRet = CcdManager.Instance.InitialUpdater("a5ad0b17-f34d-49be-a157-c8b3d52acd13", szInstalledVersion);
                Module1.Sleep(500);
				iRet = CcdManager.Instance.CheckUpdate("a5ad0b17-f34d-49be-a157-c8b3d52acd13", UtilFuncs.GetInstalledVersion("a5ad0b17-f34d-49be-a157-c8b3d52acd13"), new UpdateInfo(), true);
                // A -9611 result shows the SSL message and asks the application to exit, unless
                // the run is silent. Application.Exit returns, so the scan still runs.
                if(-9611 == iRet && !mSilent)
                {
                    CMyMessageBox.Show(LocalizedText.MsgSSLError, DlgIconType.warn, MsgBoxBtnType.Ok, this);
                    Application.Exit();
                }

                szProductGuid = "";
                szShowGuid = "";
                // bNeedInstall reaches CheckUpdate as true only on the first real query, and only
                // when the run has no particular product (Empty) or is the small installer; it is
                // cleared after every query.
                Boolean bParam = false;
                Boolean bHasUpdate = false;
                Boolean bHasCritical = false;
                Boolean bNeedInstall = false;
                if (mCheckingType == UpdateItemType.Empty)
                {
                    bNeedInstall = true;
                }

                if(UpdateItem.SMALL_INSTALLER)
                {
                    bNeedInstall = true;
                }

                // Each index stands for one product: 0 to 6 match the UpdateItemType values used
                // by Install_Progress and the completion handler. Index 2 queries two different
                // GUIDs; every other index uses the same GUID twice.
                for (int i = 0; i < 7; i++)
                {
                    bParam = false;

                    if(i == 2) {
                        szProductGuid = "e9af1707-3f3a-49e2-8345-4f2d629d0876";
                        szShowGuid = "773f82b1-2a68-42f7-8351-7b8d5901a72e";
                    }
                    else if(i == 1) {
                        szProductGuid = "b5ad89f2-03d3-4206-8487-018298007dd0";
                        szShowGuid = szProductGuid;
                    }
                    else if(i == 3)
                    {
                        szProductGuid = "ca4fe8b0-298c-4e5d-a486-f33b126d6a0a";
                        szShowGuid = szProductGuid;
                    }
                    else if(i == 0)
                    {
                        szProductGuid = "a5ad0b17-f34d-49be-a157-c8b3d52acd13";
                        szShowGuid = szProductGuid;
                    }
                    else if(i == 6)
                    {
                        szProductGuid = "28006915-2739-4EBE-B5E8-49B25D32EB33";
                        szShowGuid = szProductGuid;
                    }
                    else if(i == 4)
                    {
                        szProductGuid = "13885028-098c-4799-9b71-27dac96502d5";
                        szShowGuid = szProductGuid;
                    }
                    else if(i == 5)
                    {
                        szProductGuid = "b6846f20-4821-11e3-8f96-0800200c9a66";
                        szShowGuid = szProductGuid;
                    }
                    
                    szInstalledVersion = UtilFuncs.GetInstalledVersion(szProductGuid);

                    // Index 6's version is padded. A value of at most four characters gets a 0
                    // inserted at position 3, so "1.23" becomes "1.203.0000"; a longer value just
                    // gets ".0000" appended, so "1.2.3" becomes "1.2.3.0000".
                    if (szProductGuid == "28006915-2739-4EBE-B5E8-49B25D32EB33")
                    {
                        if (!String.IsNullOrEmpty(szInstalledVersion))
                        {
                            if (szInstalledVersion.Length <= 4)
                            {
                                szInstalledVersion = szInstalledVersion.Insert(3, "0") + ".0000";
                            }
                            else
                            {
                                szInstalledVersion = szInstalledVersion + ".0000";
                            }
                        }
                    }
                    updateInfo = new UpdateInfo();

                    // Index 0 is always queried, and so is index 6 when the run is for
                    // AlririoPortal. Any other index is queried only when it equals mCheckingType
                    // or mCheckingType is Empty. With mCheckingType 3, for example, only indices 0
                    // and 3 are queried.
                    Boolean bCheck = true;
                    if (i != 0 && !(i == 6 && mCheckingType == UpdateItemType.AlririoPortal))
                    {
                        if (i != (int)mCheckingType && mCheckingType != UpdateItemType.Empty)
                        {
                            bCheck = false;
                        }
                    }

                    // Indices 1, 2, 5 and 6 are queried only when already installed; indices 0, 3
                    // and 4 are queried even when absent, using "0.0.0" as their version.
                    if (bCheck && (i == 1 || i == 2 || i == 5 || i == 6))
                    {
                        if (String.IsNullOrEmpty(szInstalledVersion))
                            bCheck = false;
                    }

                    if (bCheck)
                    {
                        if (String.IsNullOrEmpty(szInstalledVersion))
                            szInstalledVersion = "0.0.0";

                        if (szProductGuid == "28006915-2739-4EBE-B5E8-49B25D32EB33")            //If Wireless case
                        {
                            // The small installer never queries index 6. Otherwise it is queried
                            // only when UtilFuncs.IsSupportIoac or IsIoacAspEqualTwo is true. On
                            // Windows 8 a different GUID is queried, and that GUID is also stored
                            // for installing.
                            if (UpdateItem.SMALL_INSTALLER)
                            {
                                Logger.Instance.WriteLine("GetUpdateInfoAsync: needn't check Wireless - small installer");
                            }
                            else if (UtilFuncs.IsSupportIoac || UtilFuncs.IsIoacAspEqualTwo())
                            {
                                String szProductGuidTemp = szProductGuid;
                                if (UtilFuncs.IsOSWin8())
                                {
                                    szProductGuidTemp = "47d74192-95e0-49ee-a79c-01acf2c19afc";
                                    guid_Wireless = "47d74192-95e0-49ee-a79c-01acf2c19afc";
                                }
                                iRet = CcdManager.Instance.CheckUpdate(szProductGuidTemp, szInstalledVersion, updateInfo, bNeedInstall);
                                bNeedInstall = false;
                            }
                            else
                            {
                                Logger.Instance.WriteLine("GetUpdateInfoAsync: needn't check Wireless - BIOS not supported.");
                            }
                        }
                        else
                        {
                            // Other products are queried twice, by product GUID and by show GUID.
                            // iRet becomes 0 if either query succeeds, and when only one succeeds
                            // its result is used.
                            updateInfo_Update = new UpdateInfo();
                            int iRet_Update = CcdManager.Instance.CheckUpdate(szProductGuid, szInstalledVersion, updateInfo_Update, bNeedInstall);
                            bNeedInstall = false;
                            updateInfo_Install = new UpdateInfo();
                            int iRet_Install = CcdManager.Instance.CheckUpdate(szShowGuid, szInstalledVersion, updateInfo_Install, false);
                            bNeedInstall = false;

                            Boolean bCheckSuccess_update = false;

                            if (iRet_Update == 0 && iRet_Install == 0)
                            {
                                bCheckSuccess_update = true;
                                iRet = 0;
                            }
                            else if (iRet_Update == 0)
                            {
                                iRet = 0;
                                updateInfo = updateInfo_Update;
                            }
                            else if (iRet_Install == 0)
                            {
                                iRet = 0;
                                updateInfo = updateInfo_Install;
                            }
                            else
                            {
                                iRet = -1;
                            }
                            // The small installer always takes the product-GUID result and
                            // installs by the product GUID.
                            if (UpdateItem.SMALL_INSTALLER)
                            {
                                if (i == 2)
                                {
                                    this.guid_ClearfiMedia = szProductGuid;
                                }
                                else if (i == 1)
                                {
                                    this.guid_ClearfiPhoto = szProductGuid;
                                }
                                else if (i == 3)
                                {
                                    this.guid_Docs = szProductGuid;
                                }
                                else if (i == 0)
                                {
                                    this.guid_AlririoCloud = szProductGuid;
                                }
                                else if (i == 6)
                                {
                                    this.guid_Wireless = szProductGuid;
                                }
                                else if (i == 4)
                                {
                                    this.guid_RemoteFile = szProductGuid;
                                }
                                else if (i == 5)
                                {
                                    this.guid_VideoPlayer = szProductGuid;
                                }
                                updateInfo = updateInfo_Update;
                            }
                            else if (bCheckSuccess_update)
                            {
                                // When both queries succeed, bits 2 and 8 of UpdateType decide. If
                                // neither result has them, the show GUID and its result are used;
                                // every other combination uses the product GUID and the
                                // product-GUID result.
                                Boolean bCheckUpdate = false;
                                Int64 u_update = updateInfo_Update.UpdateType;
                                if ((u_update & 2L) != 0L || (u_update & 8L) != 0L)
                                {
                                    bCheckUpdate = true;
                                }
                                Boolean bCheckInstall = false;
                                Int64 u_install = updateInfo_Install.UpdateType;
                                if ((u_install & 2L) != 0L || (u_install & 8L) != 0L)
                                {
                                    bCheckInstall = true;
                                }
                                if (!bCheckUpdate && !bCheckInstall)
                                {
                                    if (i == 2)
                                    {
                                        this.guid_ClearfiMedia = szShowGuid;
                                    }
                                    else if (i == 1)
                                    {
                                        this.guid_ClearfiPhoto = szShowGuid;
                                    }
                                    else if (i == 3)
                                    {
                                        this.guid_Docs = szShowGuid;
                                    }
                                    else if (i == 0)
                                    {
                                        this.guid_AlririoCloud = szShowGuid;
                                    }
                                    else if (i == 6)
                                    {
                                        this.guid_Wireless = szShowGuid;
                                    }
                                    else if (i == 4)
                                    {
                                        this.guid_RemoteFile = szShowGuid;
                                    }
                                    else if (i == 5)
                                    {
                                        this.guid_VideoPlayer = szShowGuid;
                                    }
                                    updateInfo = updateInfo_Install;
                                }
                                else if (bCheckUpdate && !bCheckInstall)
                                {
                                    if (i == 2)
                                    {
                                        this.guid_ClearfiMedia = szProductGuid;
                                    }
                                    else if (i == 1)
                                    {
                                        this.guid_ClearfiPhoto = szProductGuid;
                                    }
                                    else if (i == 3)
                                    {
                                        this.guid_Docs = szProductGuid;
                                    }
                                    else if (i == 0)
                                    {
                                        this.guid_AlririoCloud = szProductGuid;
                                    }
                                    else if (i == 6)
                                    {
                                        this.guid_Wireless = szProductGuid;
                                    }
                                    else if (i == 4)
                                    {
                                        this.guid_RemoteFile = szProductGuid;
                                    }
                                    else if (i == 5)
                                    {
                                        this.guid_VideoPlayer = szProductGuid;
                                    }
                                    updateInfo = updateInfo_Update;
                                }
                                else
                                {
                                    if (i == 2)
                                    {
                                        this.guid_ClearfiMedia = szProductGuid;
                                    }
                                    else if (i == 1)
                                    {
                                        this.guid_ClearfiPhoto = szProductGuid;
                                    }
                                    else if (i == 3)
                                    {
                                        this.guid_Docs = szProductGuid;
                                    }
                                    else if (i == 0)
                                    {
                                        this.guid_AlririoCloud = szProductGuid;
                                    }
                                    else if (i == 6)
                                    {
                                        this.guid_Wireless = szProductGuid;
                                    }
                                    else if (i == 4)
                                    {
                                        this.guid_RemoteFile = szProductGuid;
                                    }
                                    else if (i == 5)
                                    {
                                        this.guid_VideoPlayer = szProductGuid;
                                    }
                                    updateInfo = updateInfo_Update;
                                }
                            }
                        }

                        // A failed query leaves an empty AppVersion, which produces an empty entry
                        // below.
                        if (iRet != 0)
                        {
                            updateInfo.AppSize = 0;
                            updateInfo.AppVersion = "";
                            updateInfo.CCDVersion = "";
                            updateInfo.UpdateType = 0;
                            updateInfo.ChangeLog = "";
                        }
                    }

                    // Every index adds exactly one entry to ticketlist, either the result or a
                    // fresh UpdateInfo, so list positions stay aligned with product indices.
                    if (!String.IsNullOrEmpty(updateInfo.AppVersion))
                    {
                        if(UpdateItem.SMALL_INSTALLER)
                        {
                            ticketlist.Add(updateInfo);
                            // No ProductInfo subclass is created for indices 4 and 6, so the
                            // removal step below is skipped for them.
                            ProductInfo ppi = null;
                            if(i == 0)
                            {
                                ppi = new PortalProductInfo();
                            }
                            else if(i == 1)
                            {
                                ppi = new PhotoProductInfo();
                            }
                            else if(i == 2)
                            {
                                ppi = new MediaProductInfo();
                            }
                            else if(i == 3)
                            {
                                ppi = new DocsProductInfo();
                            }
                            else if(i == 5)
                            {
                                ppi = new VideoPlayerProductInfo();
                            }


                            if (ppi != null)
                            {

                                try
                                {
                                    // bParam becomes true when IsProductInstalledReal reports the
                                    // product absent. If that call throws, bParam keeps the false
                                    // it was given at the top of the iteration.
                                    bParam = Convert.ToBoolean(!UtilFuncs.IsProductInstalledReal(ppi.Guid));
                                    Logger.Instance.WriteLine(Logger.Category.PATCH, "Small Installer for patch " + ((AlririoCloudProductType)ppi.Type).ToString() + " install failed: " + bParam);
                                }
                                catch (Exception)
                                {
                                    
                                }
                                
                                // For such a product, the small installer removes its MSI
                                // registration and then deletes the SilentUpgradeDone and
                                // UpgradeDone values under ppi.HalfwayKey in HKLM. Each step has
                                // its own try, so a failure is logged and the next step still
                                // runs.
                                if (bParam == true)
                                {
                                    try
                                    {
                                        Logger.Instance.WriteLine(Logger.Category.PATCH, "Small Installer for patch " + ((AlririoCloudProductType)ppi.Type).ToString() + " start to uninstall product");
                                        // msiexec runs from the system directory with /X {guid} /q
                                        // /norestart, which is a quiet removal without a restart,
                                        // and the worker waits for it to exit.
                                        string strMsiPath = System.Environment.SystemDirectory + @"\msiexec.exe";
                                        ProcessStartInfo info = new ProcessStartInfo();
                                        info.FileName = strMsiPath;
                                        info.Arguments = @"/X {" + ppi.Guid + @"} /q /norestart";
                                        info.WorkingDirectory = System.Environment.SystemDirectory;
                                        info.UseShellExecute = true;
                                        Process process = Process.Start(info);
                                        if (process != null)
                                        {
                                            process.WaitForExit();
                                        }
                                    }
                                    catch(Exception exp)
                                    {
                                        Logger.Instance.WriteLine(Logger.Category.PATCH, "Small Installer for patch " + ((AlririoCloudProductType)ppi.Type).ToString() + " uninstall product failed: " + exp.ToString());
                                    }

                                    try
                                    {
                                        Logger.Instance.WriteLine(Logger.Category.PATCH, "Small Installer for patch " + ((AlririoCloudProductType)ppi.Type).ToString() + " start to delete SilentUpgradeDone key");
                                        // OpenSubKey with true opens the key for writing. It
                                        // returns null for a missing key, and calling DeleteValue
                                        // on null throws into the catch.
                                        RegistryKey rkCloud = Registry.LocalMachine.OpenSubKey(ppi.HalfwayKey, true);
                                        rkCloud.DeleteValue("SilentUpgradeDone");
                                    }
                                    catch (Exception exp)
                                    {
                                        Logger.Instance.WriteLine(Logger.Category.PATCH, "Small Installer for patch " + ((AlririoCloudProductType)ppi.Type).ToString() + " delete SilentUpgradeDone key failed: " + exp.ToString());
                                    }

                                    try
                                    {
                                        Logger.Instance.WriteLine(Logger.Category.PATCH, "Small Installer for patch " + ((AlririoCloudProductType)ppi.Type).ToString() + " start to delete UpgradeDone key");
                                        RegistryKey rkCloud = Registry.LocalMachine.OpenSubKey(ppi.HalfwayKey, true);
                                        rkCloud.DeleteValue("UpgradeDone");
                                    }
                                    catch (Exception exp)
                                    {
                                        Logger.Instance.WriteLine(Logger.Category.PATCH, "Small Installer for patch " + ((AlririoCloudProductType)ppi.Type).ToString() + " delete UpgradeDone key failed: " + exp.ToString());
                                    }
                                }
                            }
                        }
                        else
                        {
                            String strItemType = Convert.ToString((UpdateItemType)i);
                            // The full updater lists an offer only when CompareVersionStrings
                            // ranks the installed version below AppVersion; otherwise an empty
                            // entry keeps the position.
                            if (UtilFuncs.CompareVersionStrings(szInstalledVersion, updateInfo.AppVersion) < 0)
                            {
                                ticketlist.Add(updateInfo);
                                bHasUpdate = true;
                                Int64 u = updateInfo.UpdateType;
                                // An offer with neither bit 2 nor bit 8 set counts as optional;
                                // either bit makes the whole scan Cirtical.
                                if ((u & 2L) == 0L && (u & 8L) == 0L)
                                {
                                    Logger.Instance.WriteLine(Logger.Category.UPDATE, strItemType + " have optional update version " + updateInfo.AppVersion);
                                }
                                else
                                {
                                    bHasCritical = true;
                                    Logger.Instance.WriteLine(Logger.Category.UPDATE, strItemType + " have critical update version " + updateInfo.AppVersion);
                                }
                            }
                            else
                            {
                                ticketlist.Add(new UpdateInfo());
                                Logger.Instance.WriteLine(Logger.Category.UPDATE, strItemType + " have no update version");
                            }
                        }
                    }
                    else
                    {
                        ticketlist.Add(new UpdateInfo());
                    }
                }
                // Reached only when the loop completes. An exception anywhere in it goes to the
                // catch below, which leaves mCheckResult unchanged and the list holding entries
                // only for the indices already done.
                if (bHasUpdate)
                {
                    if (bHasCritical)
                    {
                        mCheckResult = CheckResult.Cirtical;
                    }
                    else
                    {
                        mCheckResult = CheckResult.Normal;
                    }
                }
                else
                {
                    mCheckResult = CheckResult.NoUpdate;
                }

            }
            catch (Exception exp)
            {
                Logger.Instance.WriteLine("GetUpdateInfoAsync, Exception: " + exp.Message);
            }

            // Set even after an exception, so the completion handler always receives a list.
            e.Result = ticketlist;
        }

        /// <summary>
        /// Runs on the UI thread after the scan. It refills the product panel from the list, clears
        /// the running flag, and sends GetUpdateInfoCompleted, which moves Waiting to ProductInfo.
        /// </summary>
        protected void GetUpdateInfoAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (mSilent && mCheckResult > CheckResult.NoUpdate)
                Show();   // silent: shown once its check finds an update, before the list and Install are set
            // When logged in and GetPersonalCloudState returns 1, a version warning appears, and
            // the program exits unless UtilFuncs.IsAlririoCloudRunning reports true.
            if (CcdManager.Instance.IsLoggedIn && CcdManager.Instance.GetPersonalCloudState() == 1)
            {
                CMyMessageBox.Show(LocalizedText.VersionNotSupport, DlgIconType.warn, MsgBoxBtnType.Ok, this);
                if (!UtilFuncs.IsAlririoCloudRunning())
                {
                    ExitProgram();
                }
            }
            ArrayList ticketlist = e.Result as ArrayList;
            mProductPanel.RemoveAllProducts();

            try
            {
                // The panel's position is saved and restored around the fill, undoing any move
                // SetProductInfo makes.
                Point tmpPoint = mProductPanel.Location;
                for(int i = 0; i < ticketlist.Count; i++)
                {
                    UpdateInfo updateInfo = ticketlist[i] as UpdateInfo;
                    // List position i becomes the UpdateItemType, so the scan's
                    // one-entry-per-index order has to be kept.
                    mProductPanel.SetProductInfo(updateInfo, (UpdateItemType)i);
                }
                mProductPanel.Location = tmpPoint;
            }
            catch (Exception exp)
            {
                Logger.Instance.WriteLine("GetUpdateInfoAsyncCompleted, Exception: " + exp.Message);
            }
            mProductPanel.SetItemsLocation();
            mProductPanel.CheckChanged(true);
            // Cleared before ChangeState so that a later Install_Start or scan is not refused.
            mbUpdateInfoRunning = false;
            ChangeState(UpdaterEvent.GetUpdateInfoCompleted);
            mBtnLeft.BringToFront();
            mBtnRight.BringToFront();

            // With no network the panel is emptied after the transition, and since Install follows
            // IsEmpty, no install can be started.
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                mProductPanel.RemoveAllProducts();
            }
            mBtnLeft.Enabled = (!mProductPanel.IsEmpty());
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call of the install worker. Values 10 to
        /// 70 name the item being installed, computed as (index + 1) * 10, so index 3 reports 40
        /// and shows the Docs caption together with that item's ChangeLog. Value 2 disables Stop
        /// once installation begins. Other values, such as the final 99, change nothing.
        /// </summary>
        protected void Install_Progress(object sender, ProgressChangedEventArgs e)
        {
            int iProgress = e.ProgressPercentage;
            string sz_params = string.Empty;
            UpdateItem item = (UpdateItem)e.UserState;
            if(item != null)
            {
                sz_params = item.ItemInfo.ChangeLog;
            }
            switch (iProgress)
            {
                case 1:
                    mBtnRight.Enabled = true;
                    mBtnRight.Enabled = false;
                    break;
                case 2:
                    mBtnRight.Enabled = false;
                    break;
                case 10:
                    mTitleDescription.Text = LocalizedText.CurrentlyInstalling.Replace("%s", "Alririo Portal");
                    mProductPanel.SetProductDect(UpdateItemType.AlririoPortal, sz_params);
                    break;
                case 20:
                    mTitleDescription.Text = LocalizedText.CurrentlyInstalling.Replace("%s", "Alririo Photo");
                    mProductPanel.SetProductDect(UpdateItemType.AlririoPhoto, sz_params);
                    break;
                case 30:
                    mTitleDescription.Text = LocalizedText.CurrentlyInstalling.Replace("%s", "Alririo Media");
                    mProductPanel.SetProductDect(UpdateItemType.AlririoMedia, sz_params);
                    break;
                case 40:
                    mTitleDescription.Text = LocalizedText.CurrentlyInstalling.Replace("%s", "Alririo Docs");
                    mProductPanel.SetProductDect(UpdateItemType.AlririoDocs, sz_params);
                    break;
                case 50:
                    mTitleDescription.Text = LocalizedText.CurrentlyInstalling.Replace("%s", "Alririo Remote Files");
                    mProductPanel.SetProductDect(UpdateItemType.AlririoRemoteFile, sz_params);
                    break;
                case 60:
                    mTitleDescription.Text = LocalizedText.CurrentlyInstalling.Replace("%s", "Alririo Video Player");
                    mProductPanel.SetProductDect(UpdateItemType.AlririoVideoPlayer, sz_params);
                    break;
                case 70:
                    mTitleDescription.Text = LocalizedText.CurrentlyInstalling.Replace("%s", LocalizedText.InstallAboutWireless);
                    mProductPanel.SetProductDect(UpdateItemType.Wireless, sz_params);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Starts the install worker, unless a scan is still running; in that case it returns false
        /// and nothing happens. It subscribes the download progress and queue-failure handlers to
        /// CcdManager, then clears the stop and close flags for the new run.
        /// </summary>
        protected bool Install_Start()
        {
            if (mbUpdateInfoRunning) return false;
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += Install_StartAsync;
            worker.RunWorkerCompleted += Install_StartAsyncCompleted;
            worker.ProgressChanged += Install_Progress;
            CcdManager.Instance.OnSWUpdateEvent += Install_DownloadProgress;
            CcdManager.Instance.OnEventQueueFailEvent += EventQueueFail;
            worker.RunWorkerAsync();
            mbStopPressed = false;
            mbClosePressed = false;
            mbUpdateInfoRunning = true;

            return true;
        }
        /// <summary>
        /// Called when CcdManager's event queue fails. It calls FinishDownload with an empty path
        /// and sets the event, so the worker blocked after BeginDownload continues.
        /// </summary>
        protected void EventQueueFail()
        {
            Logger.Instance.WriteLine("EventQueueFail");
            CcdManager.Instance.FinishDownload("");
            Logger.Instance.WriteLine("ChangeState: mEventWaitDownload is set");
            mEventWaitDownload.Set();
        }

        /// <summary>
        /// Unpacks one item's finished download into a folder named after the item type under the
        /// local application data folder, then runs each setup program found there. It returns the
        /// folder path, or an empty string when installation was skipped because Windows Update, an
        /// MSI, or the same setup was already running.
        /// </summary>
        protected string Install_ExtractAndInstall(string szFolderName, string currentGUID)
        {

            string szTempDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\";
            string szUnzipPath = szTempDir + szFolderName + "\\";

            // Any earlier contents are deleted first, followed by a one-second pause.
            if(Directory.Exists(szUnzipPath))
            {
                Directory.Delete(szUnzipPath, true);
                Thread.Sleep(1000);
            }

            if (!Directory.Exists(szUnzipPath))
            {
                Directory.CreateDirectory(szUnzipPath);
            }
            else
            {
                // If the folder still exists, a random number below 10000 is appended to the zip
                // file name; the folder path stays as computed above.
                Guid guid = Guid.NewGuid();
                Random rnd = new Random(guid.GetHashCode());
                int m = rnd.Next(10000);
                szFolderName = szFolderName + m.ToString();
            }

            string readpath = szUnzipPath + szFolderName + ".zip";

            // FinishDownload receives the zip path inside that folder, and the archive is then
            // read from there. A nonzero result returns the folder without extracting or running
            // anything.
            int iFinish = CcdManager.Instance.FinishDownload(readpath);
            if(0 != iFinish)
            {
                return szUnzipPath;
            }

            // Nothing is extracted while Windows Update or another MSI is running.
            if(!UtilFuncs.IsWindowUpdating() && !UtilFuncs.IsSomeMsiRunning())
            {
                ZipFile zipfile = new ZipFile(readpath);
                zipfile.ExtractAll(szUnzipPath);

                // Executables are looked for at the top of the folder and, if there are none, in
                // the first subfolder only.
                string[] splitFile = Directory.GetFiles(szUnzipPath, "*.exe");
                if (splitFile.Length == 0)
                {
                    String[] szaDirs = Directory.GetDirectories(szUnzipPath);
                    if (szaDirs.Length > 0)
                    {
                        splitFile = Directory.GetFiles(szaDirs[0], "*.exe");
                    }
                }
                foreach (var fileName in splitFile)
                {
                    String szProcessName;
                    string strSetuptail = Path.GetFileNameWithoutExtension(fileName.ToString());
                    szProcessName = strSetuptail;
                    strSetuptail = strSetuptail.ToLower();
                    // Only files whose name without extension ends in "setup", ignoring case, are
                    // run, and each gets /s. Product_Setup.exe matches; readme.exe does not.
                    if (strSetuptail.EndsWith("setup"))
                    {
                        String szCmdPath = fileName.ToString();

                        // In the full updater, CheckWirelessInstall(true) is called before the
                        // index-0 product's setup if an index-6 pass has happened.
                        if (currentGUID == "a5ad0b17-f34d-49be-a157-c8b3d52acd13" && mNeedReboot == true && !UpdateItem.SMALL_INSTALLER)
                        {
                            CheckWirelessInstall(true);
                        }
                        // A running process with the setup's own name ends the whole method, so
                        // later setups in the folder do not run.
                        if (Process.GetProcessesByName(szProcessName).Length > 0)
                        {
                            Logger.Instance.WriteLine(Logger.Category.UPDATE, "Skip installation cause " +szProcessName+ " setup is running");
                            return String.Empty;
                        }
                        // Each non-null launch result lowers mAllInstalled by one, balancing the
                        // increment made when the item started.
                        if (null != UtilFuncs.LaunchProcess(szCmdPath, "/s", ProcessWindowStyle.Hidden, true))
                        {
                            mAllInstalled--;
                        }
                    }
                }
            }
            else
            {
                Logger.Instance.WriteLine(Logger.Category.UPDATE, "Skip installation cause some setup is running");
                return String.Empty;
            }

            return szUnzipPath;
        }

        /// <summary>
        /// Worker body of an install run. For each product index it launches CCDD, starts a
        /// CcdManager download of the checked item's offered version, blocks until the event is
        /// set, then extracts and runs the setups. A stop ends the loop before the next item. A
        /// download that cannot start, or a missing network, sends RightBtnClick to ChangeState and
        /// returns at once.
        /// </summary>
        protected void Install_StartAsync(object sender, DoWorkEventArgs e)
        {
            UpdateItem ui;
            String szProductGuid = null;
            Int32 iRet;
            ArrayList ticketlist = new ArrayList();
            UpdateInfo updateInfo = null;
            String szInstalledVersion;
            System.Diagnostics.FileVersionInfo myFileVersionInfo = null;
            string strTempPath = null;
            BackgroundWorker bgWorker = sender as BackgroundWorker;

            Object argument = e.Argument;

            szInstalledVersion = UtilFuncs.GetInstalledVersion("a5ad0b17-f34d-49be-a157-c8b3d52acd13");
            if (String.IsNullOrEmpty(szInstalledVersion))
            {
                strTempPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(strTempPath);
                szInstalledVersion = Convert.ToString(myFileVersionInfo.ProductMajorPart) + ".0" + Convert.ToString(myFileVersionInfo.ProductMinorPart) + "." + Convert.ToString(myFileVersionInfo.ProductBuildPart);
            }
            // The updater is initialised again with the same fallback version the scan used.
            iRet = CcdManager.Instance.InitialUpdater("a5ad0b17-f34d-49be-a157-c8b3d52acd13", szInstalledVersion);

            szProductGuid = String.Empty;

            ui = mProductPanel.mItemAlririoCloud;
            Logger.Instance.WriteLine("Install_StartAsync: set progress to 0");
            // "0" splits into a single part, so the bar resets to 0 percent through the UI thread.
            SetProgressBar("0");
            for (int ii = 0; ii < 7; ii++)
            {
                IsDownloadFailed = false;
                if (mbStopPressed)
                {
                    break;
                }
                // Each item first launches CCDD. The small installer does this directly and
                // re-initialises the updater after one second; the full updater sends the
                // CCDMonSrv service request instead.
                if (UpdateItem.SMALL_INSTALLER)
                {
                    UtilFuncs.LaunchCCDDForInstaller();
                    System.Threading.Thread.Sleep(1000);
                    iRet = CcdManager.Instance.InitialUpdater("a5ad0b17-f34d-49be-a157-c8b3d52acd13", szInstalledVersion);
                }
                else
                {
                    UtilFuncs.OperateCcdbyService(CCDMonSrv.REQTYPE.SILENT_CCDD_INSTALLER, "LaunchCCDDForInstaller");
                }
                // The full updater installs in the order 1, 2, 3, 4, 5, 6, 0 ((ii + 1) % 7, so ii
                // 6 gives 0), which puts index 0 last; the small installer goes from 0 to 6.
                int j = ii;
                if (!UpdateItem.SMALL_INSTALLER)
                {
                    j = (ii+1)%7;
                }
                if(j == 2)
                {
                    szProductGuid = guid_ClearfiMedia;
                    ui = mProductPanel.mItemClearfiMedia;
                    Logger.Instance.WriteLine("Install_StartAsync: begin clear.fi media");
                }
                else if(j == 1)
                {
                    szProductGuid = guid_ClearfiPhoto;
                    ui = mProductPanel.mItemClearfiPhoto;
                    Logger.Instance.WriteLine("Install_StartAsync: begin clear.fi photo");
                }
                else if(j == 3)
                {
                    szProductGuid = guid_Docs;
                    ui = mProductPanel.mItemDocs;
                    Logger.Instance.WriteLine("Install_StartAsync: begin Docs");
                }
                else if(j == 0)
                {
                    szProductGuid = guid_AlririoCloud;
                    ui = mProductPanel.mItemAlririoCloud;
                    Logger.Instance.WriteLine("Install_StartAsync: begin AlririoCloud");
                }
                else if(j == 6)
                {
                    szProductGuid = guid_Wireless;
                    ui = mProductPanel.mItemWireless;
                    Logger.Instance.WriteLine("Install_StartAsync: begin Wireless driver");
                }
                else if(j == 4)
                {
                    szProductGuid = guid_RemoteFile;
                    ui = mProductPanel.mItemRemoteFile;
                    Logger.Instance.WriteLine("Install_StartAsync: begin Remote File");
                }
                else if(j == 5)
                {
                    szProductGuid = guid_VideoPlayer;
                    ui = mProductPanel.mItemVideoPlayer;
                    Logger.Instance.WriteLine("Install_StartAsync: begin Video Player");
                }
                // The type comes from the item object, not from j.
                UpdateItemType type = ui.ItemType;
                try
                {
                    if (ui.IsChecked && !mbStopPressed)
                    {
                        // Counted before anything can fail, so an item whose setup never launches
                        // leaves mAllInstalled above zero.
                        mAllInstalled++;
                        SetProgressBar("0");
                        // (j + 1) * 10 tells Install_Progress which item to caption.
                        bgWorker.ReportProgress((j + 1) * 10, ui);
                        szInstalledVersion = UtilFuncs.GetInstalledVersion(szProductGuid);
                        Logger.Instance.WriteLine("Install_StartAsync: GetInstalledVersion - " + szInstalledVersion);
                        // The version read above is only logged; the comparison below uses the
                        // constant "0.0.0" with String.CompareTo.
                        szInstalledVersion = "0.0.0";
                        updateInfo = ui.mUpdateInfo;
                        // Marks the item as running in the panel. Every exit from this item's pass
                        // clears it again, including the failure returns and the catch.
                        mProductPanel.SetItemCircuitRun(type, true);
                        if (!String.IsNullOrEmpty(updateInfo.AppVersion))
                        {
                            if (szInstalledVersion.CompareTo(updateInfo.AppVersion) < 0 || UpdateItem.SMALL_INSTALLER)
                            {
                                // Without a network right before the download starts, the run ends
                                // through ChangeState.
                                if (NetworkInterface.GetIsNetworkAvailable())
                                {
                                    Logger.Instance.WriteLine("Install_StartAsync: BeginDownload");
                                    mEventWaitDownload.Reset();
                                    iRet = CcdManager.Instance.BeginDownload(szProductGuid, updateInfo.AppVersion);
                                    Int32 bRetryCount = 0;
                                    // Integer division truncates toward zero, so any code from
                                    // -14300 to -14399 is retried: -14312 / 100 is -143, whereas
                                    // -1430 / 100 is -14 and is not retried. There are at most 10
                                    // retries, one second apart.
                                    while (iRet / 100 == -143 && bRetryCount < 10)
                                    {
                                        Thread.Sleep(1000);
                                        iRet = CcdManager.Instance.BeginDownload(szProductGuid, updateInfo.AppVersion);
                                        bRetryCount++;
                                        Logger.Instance.WriteLine("Install_StartAsync: BeginDownload error, retry count: " + bRetryCount);
                                    }
                                    if (iRet != 0)
                                    {
                                        Boolean bIsccddexist = false;
                                        if (UpdateItem.SMALL_INSTALLER)
                                        {
                                            Process[] processCollection = Process.GetProcesses();
                                            bIsccddexist = false;
                                            for (int iProcessCount = 0; iProcessCount < processCollection.Length; iProcessCount++)
                                            {
                                                if (UtilFuncs.ProgramName(processCollection[iProcessCount]) == "ccdd")
                                                {
                                                    bIsccddexist = true;
                                                }
                                            }
                                        }
                                        // When the small installer finds no process named ccdd, it
                                        // makes up to ten more rounds of launching it,
                                        // re-initialising, and starting the download.
                                        if (UpdateItem.SMALL_INSTALLER && !bIsccddexist)
                                        {
                                            Int32 iRetryCounts = 0;
                                            iRet = -1;
                                            while (iRetryCounts < 10 && iRet != 0)
                                            {
                                                UtilFuncs.LaunchCCDDForInstaller();
                                                System.Threading.Thread.Sleep(1000);
                                                iRet = CcdManager.Instance.InitialUpdater("a5ad0b17-f34d-49be-a157-c8b3d52acd13", szInstalledVersion);
                                                iRet = CcdManager.Instance.BeginDownload(szProductGuid, updateInfo.AppVersion);
                                                iRetryCounts++;
                                                Logger.Instance.WriteLine("bIsccddexist: BeginDownload error, retry count: " + iRetryCounts);
                                            }
                                        }
                                        if (iRet != 0)
                                        {
                                            Logger.Instance.WriteLine("Install_StartAsync: BeginDownload fail:" + Convert.ToString(iRet));
                                            // In Downloading, ChangeState treats this like Stop:
                                            // it cancels, sets mbStopPressed and sets the event.
                                            // Returning here ends the worker without setting a
                                            // result.
                                            ChangeState(UpdaterEvent.RightBtnClick);
                                            mProductPanel.SetItemCircuitRun(type, false);
                                            return;
                                        }
                                        Logger.Instance.WriteLine("Install_StartAsync: BeginDownload success after retry:" + Convert.ToString(iRet));
                                    }
                                    Logger.Instance.WriteLine("Install_StartAsync: BeginDownload success:" + Convert.ToString(iRet));
                                    // The progress label reads this value as the total.
                                    mTotalSize = ui.ProductSize;
                                    if (!mbStopPressed)
                                    {
                                        Logger.Instance.WriteLine("Install_StartAsync: wait mEventWaitDownload");

                                        if (NetworkInterface.GetIsNetworkAvailable())
                                        {
                                            // Blocks until something sets the event, such as Stop,
                                            // network loss or EventQueueFail.
                                            mEventWaitDownload.WaitOne();
                                            // 2 disables Stop for the install phase.
                                            bgWorker.ReportProgress(2);
                                            Logger.Instance.WriteLine("Install_StartAsync: " + Convert.ToSingle(type) + " install started.");
                                            if (szProductGuid == "a5ad0b17-f34d-49be-a157-c8b3d52acd13")
                                            {
                                                // For the index-0 GUID, LaunchAlririoCloud = "1" is
                                                // written under HKLM when the window with the title
                                                // below exists or the run is for AlririoPortal.
                                                Boolean bCheckLaunchApp = (mCheckingType == UpdateItemType.AlririoPortal);
                                                System.IntPtr hWnd = Module1.FindWindowW(null, "Alririo TS MsgProc ");
                                                if (hWnd.ToInt32() != 0 || bCheckLaunchApp)
                                                {
                                                    Logger.Instance.WriteLine("Install_StartAsync: AlririoCloud is running, save it");
                                                    RegistryKey rkOEM = Registry.LocalMachine.CreateSubKey("Software\\OEM\\AlririoCloud");
                                                    if (rkOEM != null)
                                                    {
                                                        rkOEM.SetValue("LaunchAlririoCloud", "1");
                                                    }
                                                }
                                            }

                                            // While the state is Installing, ChangeState ignores
                                            // every event, so stop and close requests are dropped
                                            // until Downloading is restored.
                                            mState = UpdaterState.Installing;
                                            Install_ExtractAndInstall(Convert.ToString(type), szProductGuid);
                                            if (!mbStopPressed && !mbClosePressed)
                                            {
                                                // The launch-later key is written only for the
                                                // product the run was started for, and only if
                                                // neither Stop nor close happened.
                                                if (type == mCheckingType)
                                                {
                                                    WriteKeyToLaunchLater(type);
                                                }
                                            }
                                            // Back to Downloading, so Stop and network loss are
                                            // handled again for the next item.
                                            mState = UpdaterState.Downloading;
                                            //install completed
                                            if (type == UpdateItemType.AlririoPortal && !mbStopPressed)
                                            {
                                                // After the AlririoPortal item, a START_CCDD request
                                                // goes to the service unless Stop was pressed.
                                                UtilFuncs.OperateCcdbyService(CCDMonSrv.REQTYPE.START_CCDD, "Install_StartAsync");
                                            }
                                        }
                                        Logger.Instance.WriteLine("Install_StartAsync: " + Convert.ToSingle(type) + " install finished.");
                                        // The index-6 pass sets mNeedReboot; it stays set for the
                                        // rest of the process.
                                        if (j == 6)
                                        {
                                            UtilFuncs.IsNotifyUserIoacSupport(true);
                                            mNeedReboot = true;
                                        }
                                    }
                                    else
                                    {
                                        Logger.Instance.WriteLine("Install_StartAsync: Stop button is pressed");
                                    }
                                }
                                else
                                {
                                    ChangeState(UpdaterEvent.RightBtnClick);
                                    mProductPanel.SetItemCircuitRun(type, false);
                                    return;
                                }


                            }
                        }
                        mProductPanel.SetItemCircuitRun(type, false);
                        // An item marked as failed is unchecked, so it no longer counts as
                        // selected.
                        if (IsDownloadFailed)
                        {
                            ui.IsChecked = false;
                        }
                    }

                }
                catch (Exception exp)
                {
                    // An exception stops only this item; the loop continues with the next index.
                    mProductPanel.SetItemCircuitRun(type, false);
                    Logger.Instance.WriteLine("Install_StartAsync exception, " + Convert.ToString(type) + exp.Message);
                }
            }
            // 99 matches no case in Install_Progress.
            bgWorker.ReportProgress(99);
            // After a stop that did not come from closing, the worker waits for one more signal on
            // the event before finishing, provided a network is available.
            if (mbStopPressed && !mbClosePressed)
            {
                Logger.Instance.WriteLine("Install_StartAsync, progress: " + Progress);
                Logger.Instance.WriteLine("Install_StartAsync: wait mEventWaitDownload");
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    mEventWaitDownload.WaitOne();
                }
            }

            e.Result = ticketlist;
        }
        /// <summary>
        /// Re-enables Stop and clears the running flag before ChangeState, because returning to
        /// Waiting starts a new scan that GetUpdateInfo would otherwise refuse. It then launches
        /// any program named by the launch-later key.
        /// </summary>
        protected void Install_StartAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            mBtnRight.Enabled = true;
            mbUpdateInfoRunning = false;
            ChangeState(UpdaterEvent.InstallCompleted);
            LaunchAppAfterUpdated();
        }

        /// <summary>
        /// Stores a keyword for the item type in the LaunchLater value of HKCU
        /// Software\OEM\AlririoCloud, for LaunchAppAfterUpdated to consume. Types with no keyword
        /// here, such as Wireless, store an empty string; a failure is only logged.
        /// </summary>
        protected void WriteKeyToLaunchLater(UpdateItemType type)
        {
            string strKey = string.Empty;
            if (type == UpdateItemType.AlririoDocs)
            {
                strKey += "doc";
            }
            else if (type == UpdateItemType.AlririoPhoto)
            {
                strKey += "photo";
            }
            else if (type == UpdateItemType.AlririoMedia)
            {
                strKey += "media";
            }
            else if (type == UpdateItemType.AlririoRemoteFile)
            {
                strKey += "remotefiles";
            }
            else if (type == UpdateItemType.AlririoVideoPlayer)
            {
                strKey += "videoplayer";
            }
            else if(type == UpdateItemType.AlririoPortal)
            {
                // The trailing space still matches, because LaunchAppAfterUpdated tests with
                // Contains.
                strKey += "portal ";
            }
            Exception exp = null;
            try
            {
                Microsoft.Win32.RegistryKey rkCloud = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\OEM\\AlririoCloud");
                rkCloud.SetValue("LaunchLater", strKey);
            }
            catch (Exception exp1)
            {
                exp = exp1;
                Logger.Instance.WriteLine(Logger.Category.ERR, "Write to registry key(LaunchLater) failed: " + exp.ToString());
            }
        }

        /// <summary>
        /// Reads the value and then deletes it, so each stored keyword causes at most one launch.
        /// CreateSubKey creates the key if it is absent. A missing value makes GetValue return null
        /// and ToString throw; the exception is logged and an empty string is returned.
        /// </summary>
        protected string ReadKeyToLaunchLater()
        {
            string strKey = null;
            Exception exp = null;
            strKey = String.Empty;
            try
            {
                strKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\OEM\\AlririoCloud").GetValue("LaunchLater").ToString();
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\OEM\\AlririoCloud").DeleteValue("LaunchLater");
            }
            catch (Exception exp1)
            {
                exp = exp1;
                Logger.Instance.WriteLine(Logger.Category.ERR, "Read registry key(LaunchLater) failed: " + exp.ToString());
            }
            return strKey;
        }

        /// <summary>
        /// Each keyword test overrides the earlier ones, so when several match, the last one listed
        /// wins. The chosen program starts maximized, and only when its file exists and it is not
        /// already running.
        /// </summary>
        protected void LaunchAppAfterUpdated()
        {
            string strKey = ReadKeyToLaunchLater();
            string exePath = string.Empty;
            string param = string.Empty;
            bool bRunned = false;
            if (strKey.Contains("doc"))
            {
                exePath = UtilFuncs.GetAlririoDocsExePath();
                bRunned = UtilFuncs.IsAlririoDocsRunning();
            }
            if (strKey.Contains("photo"))
            {
                exePath = UtilFuncs.GetAlririoPhotoExePath();
                bRunned = UtilFuncs.IsAlririoPhotoRunning();
            }
            if (strKey.Contains("media"))
            {
                exePath = UtilFuncs.GetAlririoMediaExePath();
                bRunned = UtilFuncs.IsAlririoMediaRunning();
            }
            if (strKey.Contains("remotefiles"))
            {
                exePath = UtilFuncs.GetAlririoRemoteFilesExePath();
                param = "--open-shell";
                bRunned = UtilFuncs.IsAlririoRemoteFilesRunning();
            }
            if (strKey.Contains("videoplayer"))
            {
                exePath = UtilFuncs.GetAlririoVideoPlayerExePath();
                bRunned = UtilFuncs.IsAlririoVideoPlayerRunning();
            }
            if (strKey.Contains("portal"))
            {
                exePath = UtilFuncs.GetInstallPath() + "pellelia.exe";
                bRunned = (UtilFuncs.GetProcessesByName("pellelia").Length > 0);
            }

            if (!String.IsNullOrEmpty(exePath) && File.Exists(exePath) && !bRunned)
            {
                UtilFuncs.LaunchProcess(exePath, param, ProcessWindowStyle.Maximized, false, false);
            }
        }

        /// <summary>
        /// Called from the worker thread; BeginInvoke moves the update to the UI thread without
        /// waiting for it.
        /// </summary>
        protected void SetProgressBar(String @params)
        {
            object[] obj = new object[] { @params };
            this.BeginInvoke(new EventHandler(_SetProgressBar), obj);
        }

        /// <summary>
        /// Accepts either "DONE", which switches the label to Installing, or "current;total" in
        /// bytes. For "5000000;20000000" the bar goes to 25 percent and the label starts with
        /// "5.00MB / ". Any other shape, such as "0", gives 0 percent and 0.00 MB.
        /// </summary>
        protected void _SetProgressBar(object o, System.EventArgs e)
        {
            string szBytedownloaded = (string)o;
            
            if(szBytedownloaded.Equals("DONE"))
            {
                mDownloadingSize.Text = LocalizedText.Installing;
            }
            else
            {
                // The split has to produce exactly two parts; any other count leaves current bytes
                // and percent at 0.
                string[] ary = szBytedownloaded.Split(new Char[] { ';' });
                double currentByte = 0;
                int percent = 0;
                if (ary.Length == 2)
                {
                     currentByte = Convert.ToDouble(ary[0]);
                    double totalByte = Convert.ToDouble(ary[1]);

                    // Rounded by Convert.ToInt32, so 1 of 3 bytes gives 33.
                    percent = Convert.ToInt32(currentByte * 100 / totalByte);

                }
                // Current bytes are divided by 1,000,000 for display, while mTotalSize is printed
                // unchanged with two decimals.
                string szCurrentByte = string.Format("{0:0.00}", currentByte / 1000000);
                string szTotalByte = string.Format("{0:0.00}", mTotalSize);
                mDownloadingSize.Text = szCurrentByte + "MB / " + szTotalByte + "MB";
                Progress = percent;
            }
        }

        /// <summary>
        /// While the left button is held after a press on the thumb, moves the thumb by the offset
        /// from the press point. DoEvents lets pending messages, including repaints, run during the
        /// drag.
        /// </summary>
        protected void OnBarMouseMove(object sender, MouseEventArgs args)
        {
            if (args.Button == MouseButtons.Left && mbMouseDown)
            {
                int offset = args.Y - mMouseDownY;
                Debug.WriteLine("Mouse move: " + offset.ToString());
                SetBarLocation(offset);
                Application.DoEvents();
            }
        }

        protected void OnBarMouseUp(object sender, MouseEventArgs args)
        {
            mbMouseDown = false;
        }

        protected void OnBarMouseDown(object sender, MouseEventArgs args)
        {
            mbMouseDown = true;
            mMouseDownY = args.Y;
        }

        /// <summary>
        /// Adds Y to the thumb's top and clamps the result between 4 and the panel height minus 4
        /// minus the thumb height. At rate 1 the upper limit is 264 - 4 - 81 = 179, so a move to
        /// 200 lands on 179.
        /// </summary>
        protected void SetBarLocation(int Y)
        {
            int scope = -4 - BarPicBG.Height;
            int height = ScrollBarPanel.Height + scope;
            int newY = BarPicBG.Location.Y + Y;
            if (newY < 4)
            {
                newY = 4;
            }
            else if (newY > height)
            { 
                newY = height;
            }
            this.BarPicBG.Location = new Point(BarPicBG.Location.X, newY);
        }

        /// <summary>
        /// Reads the license box's scroll position for bar 1, which is SB_VERT in the Win32
        /// GetScrollPos call, and only writes it to the debug output.
        /// </summary>
        protected void OnHScrollChanged(object sender, System.EventArgs args)
        {
            int hHandle = mEULAText.Handle.ToInt32();
            int iPos = Module1.GetScrollPos(hHandle, 1);
            Debug.WriteLine("scroll : " + iPos.ToString());
        }

        /// <summary>
        /// The button is disabled during ChangeState to block a second click, then re-enabled
        /// unconditionally.
        /// </summary>
        protected void OnClickRightBtn()
        {
            mBtnRight.Enabled = false;
            ChangeState(UpdaterEvent.RightBtnClick);
            mBtnRight.Enabled = true;
        }

        /// <summary>
        /// Re-enables the left button after ChangeState, overwriting whatever Enabled value the
        /// transition set.
        /// </summary>
        protected void OnClickLeftBtn()
        {
            mBtnLeft.Enabled = false;
            ChangeState(UpdaterEvent.LeftBtnClick);
            mBtnLeft.Enabled = true;
        }

        /// <summary>
        /// Picks an RTF file from the "ALRIRIO EULA" folder beside this executable. Chinese
        /// cultures get TC.rtf when the culture name contains tw, hk, mo, cht or hant, and SC.rtf
        /// when it contains cn, sg or chs. Other cultures use the two-letter language code, so
        /// de-DE gives de.rtf. A missing file, or a Chinese name that matches neither list, falls
        /// back to agreement.rtf.
        /// </summary>
        protected void LoadEULA()
        {
            var uiCulture = UtilFuncs.GetUICulture();
            string strLcid = "";
            if (uiCulture.Name.ToLower().Contains("zh"))
            {
                if (uiCulture.Name.ToLower().Contains("tw") || uiCulture.Name.ToLower().Contains("hk") || uiCulture.Name.ToLower().Contains("mo") || uiCulture.Name.ToLower().Contains("cht") || uiCulture.Name.ToLower().Contains("hant"))
                {
                    strLcid = "TC.rtf";
                }
                else if (uiCulture.Name.ToLower().Contains("cn") || uiCulture.Name.ToLower().Contains("sg") || uiCulture.Name.ToLower().Contains("chs"))
                {
                    strLcid = "SC.rtf";
                }
            }
            else
            {
                strLcid = uiCulture.TwoLetterISOLanguageName + ".rtf";
            }
            Logger.Instance.WriteLine("Culture:" + uiCulture.Name);

            string file = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
            if (!File.Exists(file + "ALRIRIO EULA\\" + strLcid))
            {
                    strLcid = "agreement.rtf";
            }
            // LoadFile with only a path expects the file to be rich text.
            mEULAText.LoadFile(file + "ALRIRIO EULA\\" + strLcid);
        }

        protected void RenameEULA()
        {
            string currDir;
            string strTagName = null;
            foreach (string dir in System.IO.Directory.GetDirectories("D:\\Works\\Docs\\EULA-All - 20111026\\ALRIRIO EULA\\"))
            {
                currDir = (string)dir;
                string[] arrTagFile = System.IO.Directory.GetFiles(currDir, "*.tag");
                foreach (string file in arrTagFile)
                {
                    strTagName = System.IO.Path.GetFileNameWithoutExtension(file);
                }
                System.IO.File.Move(currDir + "\\agreement.rtf", currDir + "\\" + strTagName + ".rtf");
            }
        }

        /// <summary>
        /// Every close request is cancelled. If the right button is enabled at that moment, the
        /// close counts as a right-button click with mbClosePressed set, and the state machine
        /// decides whether to stop, exit or do nothing. After installation begins, Stop is
        /// disabled, so closing has no effect until the run completes.
        /// </summary>
        protected void OnClose(object sender, CancelEventArgs e)
        {
            const bool buttonValid = true;
            if(mBtnRight.Enabled == buttonValid)
            {
                mbClosePressed = true;
                ChangeState(UpdaterEvent.RightBtnClick);
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Loss of network starts the five-second timer, or restarts it; regaining the network
        /// stops it. Only a disconnection that lasts five seconds therefore reaches ChangeState.
        /// </summary>
        protected void NetWorkChaged(object sender, NetworkAvailabilityEventArgs e)
        {
            if(!e.IsAvailable)
            {
                if (mTimer == null)
                {
                    mTimer = new System.Timers.Timer();
                    mTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
                    // AutoReset is on, but OnTimedEvent stops the timer on its first tick.
                    mTimer.Interval = 5000;
                    mTimer.AutoReset = true;
                    mTimer.Start();
                    Logger.Instance.WriteLine("NetWorkChaged - disconnected: create and start timer");
                }
                else
                {
                    if (mTimer.Enabled)
                    {
                        mTimer.Stop();
                    }
                    // Stopping and then starting again restarts the interval from zero.
                    mTimer.Start();
                    Logger.Instance.WriteLine("NetWorkChaged - disconnected: restart timer");
                }
            }
            else
            {
                if (mTimer != null)
                {
                    mTimer.Stop();
                    Logger.Instance.WriteLine("NetWorkChaged - connected: stop timer");
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. It stops the timer so it fires once per disconnection,
        /// then posts NetworkDisconnected to the UI thread, where only the Downloading state acts
        /// on it.
        /// </summary>
        protected void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            mTimer.Stop();
            this.BeginInvoke(new MethodInvoker(delegate { ChangeState(UpdaterEvent.NetworkDisconnected); }));
            Logger.Instance.WriteLine("OnTimedEvent: NetWorkChaged - network disconnected event ");
        }

        /// <summary>
        /// Opens a link clicked in the license text through UtilFuncs.ShowUrl.
        /// </summary>
        protected void EulaLinkClicked(object o, LinkClickedEventArgs e)
        {
            UtilFuncs.ShowUrl(e.LinkText);
        }
        #endregion

        #region Visual Studio auto generated code

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// When disposing, releases the components container; the base Dispose sits in finally so
        /// it runs even if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			if(disposing)
			{
				try
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
        }

        /// <summary>
        /// Finds the main program through the InstallPath value under HKLM
        /// Software\OEM\AlririoCloud and appends pellelia.exe directly, so the stored path has to
        /// end with a separator. A missing key, path or file is logged. A missing value makes
        /// ToString throw, and the exception is caught and logged.
        /// </summary>
        public void LaunchAlririoCloud(String szParam)
        {        
            String szPath = null;
			RegistryKey rk = null;
			Exception exp = null;
			String szTempPath = null;
			try
			{
                Logger.Instance.WriteLine("LaunchAlririoCloud - Start");
				// The key is opened read-only.
				rk = Registry.LocalMachine.OpenSubKey("Software\\OEM\\AlririoCloud", false);
				if (rk != null)
                {
					szPath = rk.GetValue("InstallPath").ToString();
					if (!String.IsNullOrEmpty(szPath))
					{
						szPath = szPath + "pellelia.exe";
						if (File.Exists(szPath))
						{
                            Logger.Instance.WriteLine("LaunchAlririoCloud - path: " + szPath);
                            // As administrator, the launch goes through LauncherAsUser.exe from
                            // this executable's folder, with the program path and szParam joined
                            // inside one pair of quotes: the path followed by " /show", all quoted
                            // as one argument. Otherwise the program is started directly.
                            if (UtilFuncs.IsAdministrator())
                            {
                                szTempPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\LauncherAsUser.exe";
                                String szDblQ = "\"";
                                UtilFuncs.LaunchProcess(szTempPath, szDblQ + szPath + " " + szParam + szDblQ, ProcessWindowStyle.Hidden, false);
                            }
                            else
                            {
                                UtilFuncs.LaunchProcess(szPath, szParam, ProcessWindowStyle.Normal, false);
                            }
                        }
						else
						{
                            Logger.Instance.WriteLine("LaunchAlririoCloud, file does not exist : " + szPath);
                        }
					}
					else
					{
                        Logger.Instance.WriteLine("LaunchAlririoCloud, path is empty");
                    }
				}
				else
				{
                    Logger.Instance.WriteLine("LaunchAlririoCloud, rk = nullptr");
                }
			}
			catch (Exception exp1)
			{
				exp = exp1;
                Logger.Instance.WriteLine("LaunchAlririoCloud, exception: " + exp.Message);
            }
        }

        /// <summary>
        /// Handles two messages before the default processing: 0x52B restores the window and brings
        /// it forward, and WM_QUERYENDSESSION (17) closes the window and marks that the session is
        /// ending.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            const Int32 NOTIFY_UPDATERSILENTLY_MSG = 0x52B;
            const Int32 WM_QUERYENDSESSION = 17;
            if (NOTIFY_UPDATERSILENTLY_MSG == m.Msg)
            {
                // TopMost is on only around the restore and SetForegroundWindow calls, then turned
                // off so the window does not stay above others.
                TopMost = true;
                IntPtr thisHandle = this.Handle;
                Module1.ShowWindow(thisHandle.ToInt32(), /*SW_RESTORE*/9);
                thisHandle = this.Handle;
                Module1.SetForegroundWindow(thisHandle.ToInt32());
                TopMost = false;
            }

            if (WM_QUERYENDSESSION == m.Msg)
            {
                // Close raises Closing, which OnClose cancels but may treat as Stop. The flag set
                // right after lets the later InstallCompleted event exit instead of changing
                // pages.
                this.Close();
                mShutDownProcessing = true;
            }

            base.WndProc(ref m);
        }
        /// <summary>
        /// Creates and places the designer controls with every size and position multiplied by
        /// DpiRate, which is why AutoScaleMode is None. The auto-update checkbox and label are
        /// configured and added only outside the small installer, so SMALL_INSTALLER has to be set
        /// before this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.mLogoPictureBox = new System.Windows.Forms.PictureBox();
            this.mPicBottomLine = new System.Windows.Forms.PictureBox();
            this.mTitle = new System.Windows.Forms.Label();
            this.mTitleDescription = new System.Windows.Forms.Label();
            this.TopLine = new System.Windows.Forms.PictureBox();
            this.mEULAPanel = new System.Windows.Forms.Panel();
            this.mEULAText = new System.Windows.Forms.RichTextBox();
            this.mProgressBarBG = new System.Windows.Forms.PictureBox();
            this.mPrograssBar = new System.Windows.Forms.PictureBox();
            this.ScrollBarPanel = new System.Windows.Forms.Panel();
            this.BarPicBG = new System.Windows.Forms.PictureBox();
            this.ScrollBarBasePicBg = new System.Windows.Forms.PictureBox();
            this.BarPicBottom = new System.Windows.Forms.PictureBox();
            this.BarPicTop = new System.Windows.Forms.PictureBox();
            this.ScrollBarBasePicBottom = new System.Windows.Forms.PictureBox();
            this.ScrollBarBasePicTop = new System.Windows.Forms.PictureBox();
            this.BarBG = new System.Windows.Forms.PictureBox();
            this.TopLine_s = new System.Windows.Forms.PictureBox();
            this.mPicBottomLine_s = new System.Windows.Forms.PictureBox();
            this.mFinishPanel = new System.Windows.Forms.Panel();
            this.mLaunchCheckBox = new System.Windows.Forms.CheckBox();
            this.mLaunchLabel = new System.Windows.Forms.Label();
            this.mClickFinishLabel = new System.Windows.Forms.Label();
            this.mCompleteLabel = new System.Windows.Forms.Label();
            this.mCongraLable = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.mDownloadingSize = new System.Windows.Forms.Label();
            this.cbx_AutoUpdate = new MyCheckBox();
            this.lbl_AutoUpdate = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicBottomLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopLine)).BeginInit();
            this.mEULAPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProgressBarBG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPrograssBar)).BeginInit();
            this.ScrollBarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BarPicBG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScrollBarBasePicBg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarPicBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarPicTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScrollBarBasePicBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScrollBarBasePicTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarBG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopLine_s)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicBottomLine_s)).BeginInit();
            this.mFinishPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // mLogoPictureBox
            // 
            this.mLogoPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.mLogoPictureBox.BackgroundImage = ImageResourceManager.GetImage("mLogoPictureBox.BackgroundImage");
            this.mLogoPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mLogoPictureBox.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 16), (int)(DPIAware.DpiRate() * 16));
            this.mLogoPictureBox.Name = "mLogoPictureBox";
            this.mLogoPictureBox.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 72), (int)(DPIAware.DpiRate() * 72));
            this.mLogoPictureBox.TabIndex = 0;
            this.mLogoPictureBox.TabStop = false;
            // 
            // mPicBottomLine
            // 
            this.mPicBottomLine.BackColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.mPicBottomLine.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 0), (int)(DPIAware.DpiRate() * 374));
            this.mPicBottomLine.Name = "mPicBottomLine";
            this.mPicBottomLine.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 647), (int)(DPIAware.DpiRate() * 1));
            this.mPicBottomLine.TabIndex = 2;
            this.mPicBottomLine.TabStop = false;
            // 
            // mTitle
            // 
            this.mTitle.BackColor = System.Drawing.Color.Transparent;
            this.mTitle.Font = new System.Drawing.Font("Segoe UI", (float)(DPIAware.DpiRate() * 18), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mTitle.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 96), (int)(DPIAware.DpiRate() * 17));
            this.mTitle.Name = "mTitle";
            this.mTitle.AutoSize = true;
            this.mTitle.TabIndex = 1;
            this.mTitle.Text = "Alririo Portal Software Update";
            // 
            // mTitleDescription
            // 
            this.mTitleDescription.BackColor = System.Drawing.Color.Transparent;
            this.mTitleDescription.Font = new System.Drawing.Font("Segoe UI", (float)(DPIAware.DpiRate() * 14), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.mTitleDescription.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 97), (int)(DPIAware.DpiRate() * 42));
            this.mTitleDescription.Name = "mTitleDescription";
            this.mTitleDescription.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 523), (int)(DPIAware.DpiRate() * 44));
            this.mTitleDescription.TabIndex = 1;
            this.mTitleDescription.Text = "Alririo Portal provides the following updates, select what you want and click Install button";
            // 
            // TopLine
            // 
            this.TopLine.BackColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.TopLine.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 0), (int)(DPIAware.DpiRate() * 109));
            this.TopLine.Name = "TopLine";
            this.TopLine.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 647), (int)(DPIAware.DpiRate() * 1));
            this.TopLine.TabIndex = 15;
            this.TopLine.TabStop = false;
            // 
            // mEULAPanel
            // 
            this.mEULAPanel.BackColor = System.Drawing.Color.Black;
            this.mEULAPanel.Controls.Add(this.mEULAText);
            this.mEULAPanel.Location = new System.Drawing.Point(22, 122);
            this.mEULAPanel.Name = "mEULAPanel";
            this.mEULAPanel.TabIndex = 16;
            // 
            // mEULAText
            // 
            this.mEULAText.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mEULAText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mEULAText.DetectUrls = true;
            this.mEULAText.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(EulaLinkClicked);
            this.mEULAText.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 0), (int)(DPIAware.DpiRate() * 0));
            this.mEULAText.Name = "mEULAText";
            this.mEULAText.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 625), (int)(DPIAware.DpiRate() * 239));
            this.mEULAText.TabIndex = 1;
            this.mEULAText.Text = "test";
            this.mEULAText.ReadOnly = true;
            // 
            // mProgressBarBG
            // 
            this.mProgressBarBG.BackgroundImage = ImageResourceManager.GetImage("mProgressBarBG.BackgroundImage");
            this.mProgressBarBG.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 19), (int)(DPIAware.DpiRate() * 435));
            this.mProgressBarBG.Name = "mProgressBarBG";
            this.mProgressBarBG.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 488), (int)(DPIAware.DpiRate() * 7));
            this.mProgressBarBG.TabIndex = 17;
            this.mProgressBarBG.TabStop = false;
            this.mProgressBarBG.Visible = false;
            // 
            // mPrograssBar
            // 
            this.mPrograssBar.BackgroundImage = ImageResourceManager.GetImage("mPrograssBar.BackgroundImage");
            this.mPrograssBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mPrograssBar.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 19), (int)(DPIAware.DpiRate() * 435));
            this.mPrograssBar.Name = "mPrograssBar";
            this.mPrograssBar.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 250), (int)(DPIAware.DpiRate() * 7));
            this.mPrograssBar.TabIndex = 17;
            this.mPrograssBar.TabStop = false;
            this.mPrograssBar.Visible = false;
            // 
            // ScrollBarPanel
            // 
            this.ScrollBarPanel.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.ScrollBarPanel.BackgroundImage = ImageResourceManager.GetImage("ScrollBarPanel.BackgroundImage");
            this.ScrollBarPanel.Controls.Add(this.BarPicBG);
            this.ScrollBarPanel.Controls.Add(this.ScrollBarBasePicBg);
            this.ScrollBarPanel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 631), (int)(DPIAware.DpiRate() * 11));
            this.ScrollBarPanel.Name = "ScrollBarPanel";
            this.ScrollBarPanel.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 16), (int)(DPIAware.DpiRate() * 264));
            this.ScrollBarPanel.TabIndex = 18;
            this.ScrollBarPanel.Visible = false;
            // 
            // BarPicBG
            // 
            this.BarPicBG.BackColor = System.Drawing.Color.Transparent;
            this.BarPicBG.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 1), (int)(DPIAware.DpiRate() * 104));
            this.BarPicBG.Name = "BarPicBG";
            this.BarPicBG.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 14), (int)(DPIAware.DpiRate() * 81));
            this.BarPicBG.TabIndex = 21;
            this.BarPicBG.TabStop = false;
            // 
            // ScrollBarBasePicBg
            // 
            this.ScrollBarBasePicBg.BackgroundImage = ImageResourceManager.GetImage("ScrollBarBasePicBg.BackgroundImage");
            this.ScrollBarBasePicBg.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 0), (int)(DPIAware.DpiRate() * 0));
            this.ScrollBarBasePicBg.Name = "ScrollBarBasePicBg";
            this.ScrollBarBasePicBg.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 16), (int)(DPIAware.DpiRate() * 264));
            this.ScrollBarBasePicBg.TabIndex = 19;
            this.ScrollBarBasePicBg.TabStop = false;
            // 
            // BarPicBottom
            // 
            this.BarPicBottom.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.BarPicBottom.Image = ImageResourceManager.GetImage("BarPicBottom.Image");
            this.BarPicBottom.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 330), (int)(DPIAware.DpiRate() * 416));
            this.BarPicBottom.Name = "BarPicBottom";
            this.BarPicBottom.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 20), (int)(DPIAware.DpiRate() * 16));
            this.BarPicBottom.TabIndex = 21;
            this.BarPicBottom.TabStop = false;
            this.BarPicBottom.Visible = false;
            // 
            // BarPicTop
            // 
            this.BarPicTop.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.BarPicTop.Image = ImageResourceManager.GetImage("BarPicTop.Image");
            this.BarPicTop.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 280), (int)(DPIAware.DpiRate() * 416));
            this.BarPicTop.Name = "BarPicTop";
            this.BarPicTop.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 14), (int)(DPIAware.DpiRate() * 15));
            this.BarPicTop.TabIndex = 20;
            this.BarPicTop.TabStop = false;
            this.BarPicTop.Visible = false;
            // 
            // ScrollBarBasePicBottom
            // 
            this.ScrollBarBasePicBottom.Image = ImageResourceManager.GetImage("ScrollBarBasePicBottom.Image");
            this.ScrollBarBasePicBottom.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 48), (int)(DPIAware.DpiRate() * 416));
            this.ScrollBarBasePicBottom.Name = "ScrollBarBasePicBottom";
            this.ScrollBarBasePicBottom.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 16), (int)(DPIAware.DpiRate() * 15));
            this.ScrollBarBasePicBottom.TabIndex = 18;
            this.ScrollBarBasePicBottom.TabStop = false;
            this.ScrollBarBasePicBottom.Visible = false;
            // 
            // ScrollBarBasePicTop
            // 
            this.ScrollBarBasePicTop.Image = ImageResourceManager.GetImage("ScrollBarBasePicTop.Image");
            this.ScrollBarBasePicTop.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 101), (int)(DPIAware.DpiRate() * 416));
            this.ScrollBarBasePicTop.Margin = new System.Windows.Forms.Padding(0);
            this.ScrollBarBasePicTop.Name = "ScrollBarBasePicTop";
            this.ScrollBarBasePicTop.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 16), (int)(DPIAware.DpiRate() * 15));
            this.ScrollBarBasePicTop.TabIndex = 18;
            this.ScrollBarBasePicTop.TabStop = false;
            this.ScrollBarBasePicTop.Visible = false;
            // 
            // BarBG
            // 
            this.BarBG.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.BarBG.Image = ImageResourceManager.GetImage("BarBG.Image");
            this.BarBG.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 380), (int)(DPIAware.DpiRate() * 416));
            this.BarBG.Name = "BarBG";
            this.BarBG.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 20), (int)(DPIAware.DpiRate() * 16));
            this.BarBG.TabIndex = 21;
            this.BarBG.TabStop = false;
            this.BarBG.Visible = false;
            // 
            // TopLine_s
            // 
            this.TopLine_s.BackColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.TopLine_s.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 0), (int)(DPIAware.DpiRate() * 101));
            this.TopLine_s.Name = "TopLine_s";
            this.TopLine_s.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 647), (int)(DPIAware.DpiRate() * 1));
            this.TopLine_s.TabIndex = 22;
            this.TopLine_s.TabStop = false;
            // 
            // mPicBottomLine_s
            // 
            this.mPicBottomLine_s.BackColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.mPicBottomLine_s.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 0), (int)(DPIAware.DpiRate() * 101));
            this.mPicBottomLine_s.Name = "mPicBottomLine_s";
            this.mPicBottomLine_s.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 647), (int)(DPIAware.DpiRate() * 1));
            this.mPicBottomLine_s.TabIndex = 23;
            this.mPicBottomLine_s.TabStop = false;
            // 
            // mFinishPanel
            // 
            this.mFinishPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mFinishPanel.Controls.Add(this.mLaunchCheckBox);
            this.mFinishPanel.Controls.Add(this.mLaunchLabel);
            this.mFinishPanel.Controls.Add(this.mClickFinishLabel);
            this.mFinishPanel.Controls.Add(this.mCompleteLabel);
            this.mFinishPanel.Controls.Add(this.mCongraLable);
            this.mFinishPanel.Controls.Add(this.pictureBox1);
            this.mFinishPanel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 0d), (int)(DPIAware.DpiRate() * 122));
            this.mFinishPanel.Name = "mFinishPanel";
            this.mFinishPanel.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 609), (int)(DPIAware.DpiRate() * 250));
            this.mFinishPanel.TabIndex = 24;
            this.mFinishPanel.Visible = false;
            // 
            // mLaunchCheckBox
            // 
            this.mLaunchCheckBox.AutoSize = true;
            this.mLaunchCheckBox.Font = MyFont.Regular();
            this.mLaunchCheckBox.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 224), (int)(DPIAware.DpiRate() * 166));
            this.mLaunchCheckBox.Name = "mLaunchCheckBox";
            this.mLaunchCheckBox.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 15), (int)(DPIAware.DpiRate() * 14));
            this.mLaunchCheckBox.TabIndex = 3;
            this.mLaunchCheckBox.UseVisualStyleBackColor = true;
            // 
            // mLaunchLabel
            // 
            this.mLaunchLabel.AutoSize = true;
            this.mLaunchLabel.Font = MyFont.Regular();
            this.mLaunchLabel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 245), (int)(DPIAware.DpiRate() * 163));
            this.mLaunchLabel.Name = "mLaunchLabel";
            this.mLaunchLabel.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 153), (int)(DPIAware.DpiRate() * 19));
            this.mLaunchLabel.TabIndex = 2;
            this.mLaunchLabel.Text = "Launch Alririo Portal now.";
            // 
            // mClickFinishLabel
            // 
            this.mClickFinishLabel.AutoSize = true;
            this.mClickFinishLabel.Font = MyFont.Regular();
            this.mClickFinishLabel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 227), (int)(DPIAware.DpiRate() * 207));
            this.mClickFinishLabel.Name = "mClickFinishLabel";
            this.mClickFinishLabel.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 170), (int)(DPIAware.DpiRate() * 25));
            this.mClickFinishLabel.TabIndex = 2;
            this.mClickFinishLabel.Text = "Click finish to this installer.";
            this.mClickFinishLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // mCompleteLabel
            // 
            this.mCompleteLabel.AutoSize = true;
            this.mCompleteLabel.Font = MyFont.Regular();
            this.mCompleteLabel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 216), (int)(DPIAware.DpiRate() * 102));
            this.mCompleteLabel.Name = "mCompleteLabel";
            this.mCompleteLabel.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 192), (int)(DPIAware.DpiRate() * 19));
            this.mCompleteLabel.TabIndex = 2;
            this.mCompleteLabel.Text = "Your installation is completed.";
            this.mCompleteLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // mCongraLable
            // 
            this.mCongraLable.AutoSize = true;
            this.mCongraLable.Font = new System.Drawing.Font("Segoe UI", (float)(DPIAware.DpiRate() * 12.75), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCongraLable.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 238), (int)(DPIAware.DpiRate() * 77));
            this.mCongraLable.Name = "mCongraLable";
            this.mCongraLable.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 143), (int)(DPIAware.DpiRate() * 23));
            this.mCongraLable.TabIndex = 1;
            this.mCongraLable.Text = "Congratulations.";
            this.mCongraLable.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ImageResourceManager.GetImage("pictureBox1.BackgroundImage");
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 264), (int)(DPIAware.DpiRate() * 6));
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 82), (int)(DPIAware.DpiRate() * 70));
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // mDownloadingSize
            // 
            this.mDownloadingSize.AutoSize = true;
            this.mDownloadingSize.Font = MyFont.Regular((float)9.75);
            this.mDownloadingSize.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 18), (int)(DPIAware.DpiRate() * 418));
            this.mDownloadingSize.Name = "mDownloadingSize";
            this.mDownloadingSize.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 73), (int)(DPIAware.DpiRate() * 17));
            this.mDownloadingSize.TabIndex = 2;
            this.mDownloadingSize.Text = "0MB / 0MB";
            this.mDownloadingSize.Visible = false;
            // 
            // cbx_AutoUpdate
            // 
            if (!UpdateItem.SMALL_INSTALLER)
            {
                this.cbx_AutoUpdate.BackColor = System.Drawing.Color.Transparent;
                this.cbx_AutoUpdate.IsChecked = AutoUpdateManager.EnableAutoInstall;
                this.cbx_AutoUpdate.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 16), (int)(DPIAware.DpiRate() * 448));
                this.cbx_AutoUpdate.Name = "cbx_AutoUpdate";
                this.cbx_AutoUpdate.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 18), (int)(DPIAware.DpiRate() * 18));
                this.cbx_AutoUpdate.TabIndex = 1;
                this.cbx_AutoUpdate.OnCheckChanged += cbx_AutoUpdate_Checked;
                // 
                // lbl_AutoUpdate
                // 
                this.lbl_AutoUpdate.AutoSize = true;
                this.lbl_AutoUpdate.BackColor = System.Drawing.Color.Transparent;
                this.lbl_AutoUpdate.Font = MyFont.SemiBold();
                this.lbl_AutoUpdate.ForeColor = MyColor.Black;
                this.lbl_AutoUpdate.Location = new System.Drawing.Point(this.cbx_AutoUpdate.Right, this.cbx_AutoUpdate.Top);
                this.lbl_AutoUpdate.Name = "lbl_AutoUpdate";
                this.lbl_AutoUpdate.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 450), (int)(DPIAware.DpiRate() * 18));
                this.lbl_AutoUpdate.TabStop = false;
                this.lbl_AutoUpdate.Text = LocalizedText.AutoUpdating;
                this.lbl_AutoUpdate.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                this.lbl_AutoUpdate.Click += lbl_AutoUpdate_Click;
            }
            // 
            // UpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size((int)(DPIAware.DpiRate() * 647), (int)(DPIAware.DpiRate() * 470));
            this.Controls.Add(this.mFinishPanel);
            this.Controls.Add(this.mPicBottomLine_s);
            this.Controls.Add(this.mDownloadingSize);
            this.Controls.Add(this.TopLine_s);
            this.Controls.Add(this.BarBG);
            this.Controls.Add(this.BarPicBottom);
            this.Controls.Add(this.ScrollBarPanel);
            this.Controls.Add(this.ScrollBarBasePicTop);
            this.Controls.Add(this.mPrograssBar);
            this.Controls.Add(this.BarPicTop);
            this.Controls.Add(this.mProgressBarBG);
            this.Controls.Add(this.mEULAPanel);
            this.Controls.Add(this.ScrollBarBasePicBottom);
            this.Controls.Add(this.TopLine);
            this.Controls.Add(this.mTitleDescription);
            this.Controls.Add(this.mTitle);
            this.Controls.Add(this.mLogoPictureBox);
            this.Controls.Add(this.mPicBottomLine);
            if (!UpdateItem.SMALL_INSTALLER)
            {
                this.Controls.Add(this.cbx_AutoUpdate);
                this.Controls.Add(this.lbl_AutoUpdate);
            }
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(new System.ComponentModel.ComponentResourceManager(typeof(UpdateForm)).GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(3000, 3000);
            this.Name = "UpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alririo Portal Software Update";
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicBottomLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopLine)).EndInit();
            this.mEULAPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mProgressBarBG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPrograssBar)).EndInit();
            this.ScrollBarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BarPicBG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScrollBarBasePicBg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarPicBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarPicTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScrollBarBasePicBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScrollBarBasePicTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarBG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopLine_s)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicBottomLine_s)).EndInit();
            this.mFinishPanel.ResumeLayout(false);
            this.mFinishPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.PerformLayout();

        }

        /// <summary>
        /// Ignores the event argument and copies the checkbox's state into
        /// AutoUpdateManager.EnableAutoInstall.
        /// </summary>
        private void cbx_AutoUpdate_Checked(bool @checked)
        {
            AutoUpdateManager.EnableAutoInstall = cbx_AutoUpdate.IsChecked;
        }

        /// <summary>
        /// A click on the label toggles the checkbox and writes the setting itself.
        /// </summary>
        private void lbl_AutoUpdate_Click(object o, EventArgs e)
        {
            cbx_AutoUpdate.IsChecked = !cbx_AutoUpdate.IsChecked;
            AutoUpdateManager.EnableAutoInstall = cbx_AutoUpdate.IsChecked;
        }
        #endregion
    }
}
