/*
 * Runs the application's notification-area icon: it builds the right-click menu, shows
 * informational balloons, animates the icon while the sync engine runs, and keeps a submenu of
 * discovered but unconfigured cloud-node devices. CcdManager engine events reach SetIconByStatus.
 * When the call comes from another thread, it is queued onto the Parent form before
 * InvokeSetIconByStatus changes the icon, tooltip, menu visibility and animation timer. Each
 * balloon method that calls ClearAllHandler detaches every balloon click handler first and then
 * attaches at most one, so a click runs the action of the balloon that most recently attached one.
 * Several click actions are posted as window messages to the application itself or to windows
 * found by title. The device add, remove and update methods share the device dictionary and the
 * Set-node menu item, and lock both in the same order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Timers;
using System.Reflection;
using System.Threading;

namespace pellelia
{
    public partial class TrayIcon : IDisposable
    {
        #region Public Functions/Events
        /// <summary>
        /// Callback shared by double-clicking the icon and the open menu item; while it is null,
        /// both clicks only write a log line.
        /// </summary>
        public Action OnClickLaunch;

        /// <summary>
        /// Menu items are created once here and reused afterwards. The list built below is cleared
        /// and rebuilt by the Opening handler before the menu is ever displayed.
        /// </summary>
        public TrayIcon(IContainer container)
        {
            mLogoutItem = new ToolStripMenuItem();
            mLogoutItem.Text = LocalizedText.SignOut;
            mLogoutItem.Click += OnClickLogout;

            mQuitItem = new ToolStripMenuItem();
            mQuitItem.Text = LocalizedText.Quit;
            mQuitItem.Click += OnClickQuit;

            mFeedbackItem = new ToolStripMenuItem();
            mFeedbackItem.Text = LocalizedText.FeedbackTitle;
            mFeedbackItem.Click += OnClickFeedback;

            mCheckUpdate = new ToolStripMenuItem();
            mCheckUpdate.Text = LocalizedText.CheckForUpdate;
            mCheckUpdate.Click += OnClickCheckUpdate;

            mWebsiteItem = new ToolStripMenuItem();
            mWebsiteItem.Text = LocalizedText.OpenAlririoCloudWebsite;
            mWebsiteItem.Click += OnClickWebsite;

            mOpenAlririoTS = new ToolStripMenuItem();
            mOpenAlririoTS.Text = LocalizedText.OpenAlririoCloud;
            mOpenAlririoTS.Click += tsmi_Launch_Click;

            mHelpItem = new ToolStripMenuItem();
            mHelpItem.Text = LocalizedText.HelpItem;
            mHelpItem.Click += OnClickHelp;

            mAboutItem = new ToolStripMenuItem();
            mAboutItem.Text = LocalizedText.AboutItem;
            mAboutItem.Click += OnClickAbout;

            mTourItem = new ToolStripMenuItem();
            mTourItem.Text = LocalizedText.TourExperienceTitle;
            mTourItem.Click += OnClickTour;

            // Has no Click handler of its own: it only serves as the parent of one drop-down entry
            // per unconfigured device, and each of those entries is wired to OnClickNodeItem.
            mSetANItem = new ToolStripMenuItem();
            mSetANItem.Text = LocalizedText.SetCloudeNode;

            mContextMenu = new ContextMenuStrip();
            mContextMenu.Items.Add(mOpenAlririoTS);
            mContextMenu.Items.Add(mWebsiteItem);
            mContextMenu.Items.Add(mTourItem);
            mContextMenu.Items.Add(mCheckUpdate);
            mContextMenu.Items.Add(mFeedbackItem);
            mContextMenu.Items.Add("-");
            mContextMenu.Items.Add(mHelpItem);
            mContextMenu.Items.Add(mAboutItem);
            mContextMenu.Items.Add("-");
            mContextMenu.Items.Add(mLogoutItem);
            mContextMenu.Items.Add(mQuitItem);
            // Opening runs before every display and rebuilds the item list. This is how mSetANItem
            // ends up first and how Sign out and Quit become conditional.
            mContextMenu.Opening += new CancelEventHandler(this.Opening);

            mIcon = new NotifyIcon(container);
            mIcon.Text = LocalizedText.AlririoPortal;
            mIcon.Visible = true;
            // The tray image starts as the executable's own associated icon; InvokeSetIconByStatus
            // and IconAnimate replace it with resource icons later on.
            mIcon.Icon = Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            mIcon.ContextMenuStrip = mContextMenu;

            mIcon.MouseClick += OnMouseClick;
            mIcon.DoubleClick += nti_Double_Click;

            mSyncDatasetId = new List<long>();
            mCheckSync = new Mutex();
            mUnconfiguredNodeDevice = new Dictionary<string, CloudNodeInfoItem>();

            // Drives the syncing animation: every 50 ms while running, IconAnimate swaps in the
            // next of eight frames. AutoReset keeps it firing until InvokeSetIconByStatus stops
            // it.
            mIconTimer = new System.Timers.Timer();
            mIconTimer.Elapsed += new ElapsedEventHandler(IconAnimate);
            mIconTimer.Interval = 50;
            mIconTimer.AutoReset = true;

            // Frame numbers run from 1 to 8, so the first animated frame is ic_sync_01.
            mIconIndex = 1;
            mStatus = StatusIcon.Connected;
            mFileConflictForm = null;
            mFileConflictDialog = null;
            mHelpBGForm = null;

            CcdManager.Instance.OnDocsEngineStateChanged += this.EngineStateChanged;
            CcdManager.Instance.OnDatasetContentChange += this.DatasetContentChange;
            CcdManager.Instance.OnDatasetSyncComplete += this.DatasetSyncComplete;
        }

        /// <summary>
        /// Form used to queue SetIconByStatus and SetTourItem onto its UI thread; while it is null,
        /// those calls change the icon and menu directly on the caller's thread.
        /// </summary>
        public Form Parent
        {
            get
            {
                return mParent;
            }
            set
            {
                mParent = value;
            }
        }

        /// <summary>
        /// Disposing the NotifyIcon removes it from the notification area; the field keeps its
        /// reference afterwards.
        /// </summary>
        public void DisposeIcon()
        {
            if (mIcon != null)
                mIcon.Dispose();
        }

        /// <summary>
        /// Shown only while signed in. It clears earlier click handlers and attaches none, so
        /// clicking this balloon does nothing.
        /// </summary>
        public void ShowStartUseBalloon()
        {
            if (!CcdManager.Instance.IsLoggedIn)
                return;

            ClearAllHandler();
            mIcon.ShowBalloonTip(5000,
                                LocalizedText.BalloonStartToUseTitle,
                                LocalizedText.BalloonStartToUseDescription,
                                ToolTipIcon.Info);
            Logger.Instance.WriteLine("----TrayIcon::ShowStartUseBalloon");
        }

        /// <summary>
        /// Every %AppName% token in the localized description is replaced by appName.
        /// ClearAllHandler is not called, so a click handler attached by an earlier balloon stays
        /// subscribed.
        /// </summary>
        public void ShowRebootToInstallBallon(string appName)
        {
            string tmpMsg = LocalizedText.BalloonRebootToInstallDescription.Replace("%AppName%", appName);

            mIcon.ShowBalloonTip(5000,
                                LocalizedText.BalloonRebootToInstallTitle,
                                tmpMsg,
                                ToolTipIcon.Info);
        }

        /// <summary>
        /// Same %AppName% substitution as the reboot balloon, and likewise leaves any earlier click
        /// handler attached.
        /// </summary>
        public void ShowNewVersionInstalledBallon(string appName)
        {
            string tmpMsg = LocalizedText.BalloonNewVersionInstalledDescription.Replace("%AppName%", appName);
            mIcon.ShowBalloonTip(5000,
                                LocalizedText.BalloonNewVersionInstalledTitle,
                                tmpMsg,
                                ToolTipIcon.Info);
        }

        /// <summary>
        /// Show unavailable message when IOAC is not ready
        /// </summary>
        public void ShowIOACNotReadyBalloon()
        {
            // Compared with IsIoacAlreadyInUse below; because this is constant true, the override
            // branch runs only when the function is already in use and IOAC is not enabled.
            bool shareIOACFunctionForAlririoCloud = true;

            // Starts from the helper's list of detected problems; whichever entry ends up first
            // decides the number shown in the balloon.
            List<ERROR_CODE> errorCode = UtilFuncs.IOACErrorList();
            string msg = LocalizedText.BalloonIOACUnAvailableMsg + "\r\n";
            ERROR_CODE tmpStatus = (ERROR_CODE)CcdManager.Instance.GetIOACStatus();
            bool tmpAlreadyInUse = CcdManager.Instance.IsIoacAlreadyInUse();
            bool tmpIsEnabled = CcdManager.Instance.IsIoacEnabled();
            // To avoid power check list, if IOAC status is ready, reset the list only contain ready
            // Because the status must be SUCCEEDED in this case, IOAC status is first priority!!
            if ((int)tmpStatus > 507)
            {
                // Reached only for status values above 507. A list holding just POWER_NOT_CHECKED
                // is rebuilt so that the status comes first: for example, [POWER_NOT_CHECKED] with
                // status 510 becomes [510, POWER_NOT_CHECKED] and the balloon reports 510. Any
                // other list gets the status appended at the end.
                if (errorCode.Count == 1 && errorCode[0] == ERROR_CODE.POWER_NOT_CHECKED)
                {
                    errorCode.Clear();
                    errorCode.Add(tmpStatus);
                    errorCode.Add(ERROR_CODE.POWER_NOT_CHECKED);
                }
                else
                {
                    errorCode.Add(tmpStatus);
                }
            }

            // IOAC status is suceeded but it's used by other software            
            if (tmpAlreadyInUse == shareIOACFunctionForAlririoCloud && tmpIsEnabled == false)
            {                            
                // Discards everything collected so far, so this single code is all that is
                // reported when another program already holds the function.
                errorCode.Clear();
                errorCode.Add(ERROR_CODE.IOAC_STATUS_FUNCTION_ALREADY_IN_USE);                   
            }

            Logger.Instance.WriteLine("ShowIOACNotReadyBalloon error number : " + errorCode.Count);

            // An instance is created before the static CanWakeUpBiosEnable flag is read below; the
            // object itself is not kept.
            new IOACErrorCode();

            // There are three outcomes. An error-code balloon opens the localized PDF on click. An
            // incompatibility balloon offers BIOS wake-up on click. With an empty list and the
            // flag false, no balloon appears at all. For example, [510, POWER_NOT_CHECKED] gives
            // the unavailable message followed by "error code: 510".
            if (errorCode.Count > 0 && IOACErrorCode.CanWakeUpBiosEnable == false)
            {
                int temp = (int)errorCode[0];
                msg = msg + "error code: " + temp;
                mIcon.ShowBalloonTip(5000,
                        LocalizedText.BalloonIOACUnAvailableTitle,
                        msg,
                        ToolTipIcon.Info);

                ClearAllHandler();
                mIcon.BalloonTipClicked += OnClickIOACErrorCode;
            }
            else if (IOACErrorCode.CanWakeUpBiosEnable == true)
            {
                msg = msg + LocalizedText.InCompatibleIOAC;
                mIcon.ShowBalloonTip(5000,
                        LocalizedText.BalloonIOACUnAvailableTitle,
                        msg,
                        ToolTipIcon.Info);

                ClearAllHandler();
                mIcon.BalloonTipClicked += OnClickEnableWakeUp;
            }
        }

        /// <summary>
        /// Clicking this balloon goes to OnClickActivateAddIn, which posts a message to the
        /// application's own window.
        /// </summary>
        public void ShowActivateAddInBalloon()
        {
            ClearAllHandler();
            mIcon.BalloonTipClicked += OnClickActivateAddIn;
            mIcon.ShowBalloonTip(5000,
                LocalizedText.BalloonActivateAddInTitle,
                LocalizedText.BalloonActivateAddInDescription,
                ToolTipIcon.Info);               
        }

        /// <summary>
        /// Offers cloud-node setup only when signed in, with no node registered yet and no
        /// configuration in progress, and only when PSN is enabled or the signup flow has been
        /// entered. Its 40-second timeout is the longest of the balloons here; a click goes to
        /// OnClickSetAN.
        /// </summary>
        public void ShowCloudeNodeFindBalloon()
        {
            if (!CcdManager.Instance.IsLoggedIn || CcdManager.Instance.HasCloudNode || CTabController.IsCloudNodeBeingConfigured)
                return;

            if (!CcdManager.Instance.IsPSNEnabledCache && !UtilFuncs.EnterOrbeSignupFlow)
                return;
            
            ClearAllHandler();
            mIcon.ShowBalloonTip(40000,
                LocalizedText.SetCloudeNode,
                LocalizedText.FindCloudNode,
                ToolTipIcon.Info);
            mIcon.BalloonTipClicked += OnClickSetAN;
            Logger.Instance.WriteLine("TrayIcon::SHowCloudeNodeFindBalloon ");
        }

        /// <summary>
        /// Clicking posts the network-reset message through OnClickNetworkReset.
        /// </summary>
        public void ShowCloudeNodeNetworkResetBalloon()
        {                
            ClearAllHandler();
            mIcon.ShowBalloonTip(5000,
                LocalizedText.MsgOrbeNoInternet,
                LocalizedText.MsgOrbeClickToConfigure,
                ToolTipIcon.Info);
            mIcon.BalloonTipClicked += OnClickNetworkReset;
            Logger.Instance.WriteLine("----TrayIcon::ShowCloudeNodeNetworkResetBalloon ");
        }

        /// <summary>
        /// The progress text here always reports item 1 of iTotal, and {user's} is filled with the
        /// fixed product name; SetIconText moves the count forward in the tooltip later.
        /// </summary>
        public void ShowCloudeNodeMigrationStartBalloon(string iTotal)
        {
            ClearAllHandler();
            mIcon.ShowBalloonTip(5000,
                LocalizedText.OrbeFileMigration,
                LocalizedText.MsgMigrating.Replace("%Current%", "1").Replace("%Total%",
                iTotal).Replace("{user's}", "Alririo"),
                ToolTipIcon.Info);
            Logger.Instance.WriteLine("----TrayIcon::ShowCloudeNodeMigrationStartBalloon ");
        }

        /// <summary>
        /// Attaches no click handler after clearing, so clicks on the completion notice do nothing.
        /// </summary>
        public void ShowCloudeNodeMigrationCompletedBalloon(string iTotal)
        {            
            ClearAllHandler();
            mIcon.ShowBalloonTip(5000,
                LocalizedText.OrbeFileMigration,
                LocalizedText.MsgMigrateNotifyFinished.Replace("%Total%", iTotal),
                ToolTipIcon.Info);
            Logger.Instance.WriteLine("----TrayIcon::ShowCloudeNodeMigrationCompletedBalloon ");
        }

        /// <summary>
        /// Clicking goes to OnClickNodeItem, which posts the same message as the device submenu
        /// entries.
        /// </summary>
        public void ShowCloudNodeUpdatingBalloon()
        {            
            ClearAllHandler();
            mIcon.ShowBalloonTip(5000,
                LocalizedText.MsgNewCritUpdate,
                LocalizedText.MsgApplyingCritUpdate,
                ToolTipIcon.Info);
            mIcon.BalloonTipClicked += OnClickNodeItem;
            Logger.Instance.WriteLine("----TrayIcon::ShowCloudNodeUpdatingBalloon");
        }

        /// <summary>
        /// The critical and optional update balloons share the description text but differ in title
        /// and click action. OnClickApplyUpdate posts message 1536 with first parameter 2.
        /// </summary>
        public void ShowCloudNodeCritUpdateBalloon()
        {
            ClearAllHandler();
            mIcon.ShowBalloonTip(10000,
                LocalizedText.MsgNewCritUpdate,
                LocalizedText.MsgClickForCritUp,
                ToolTipIcon.Info);
            mIcon.BalloonTipClicked += OnClickApplyUpdate;
            Logger.Instance.WriteLine("----TrayIcon::ShowCloudNodeCritUpdateBalloon");
        }

        /// <summary>
        /// Click action is OnClickShowUpdatePage, which posts message 1536 with first parameter 3.
        /// </summary>
        public void ShowCloudNodeOptionalUpdateBalloon()
        {
            ClearAllHandler();
            mIcon.ShowBalloonTip(10000,
                LocalizedText.OrbeNewVerAva,
                LocalizedText.MsgClickForCritUp,
                ToolTipIcon.Info);
            mIcon.BalloonTipClicked += OnClickShowUpdatePage;
            Logger.Instance.WriteLine("----TrayIcon::ShowCloudNodeOptionalUpdateBalloon");
        }

        public void ShowOfflineStatusBalloon()
        {
            ClearAllHandler();
            mIcon.ShowBalloonTip(5000, LocalizedText.Information,
            LocalizedText.OfflineNotify,
            ToolTipIcon.Info);
        }
        #endregion

        #region Conflict Resolution Implementation
        /// <summary>
        /// mFileConflictForm must already be set, because the count comes from it. "%d" in the
        /// localized text becomes that count, so 3 conflicting files show as "3". The click handler
        /// is attached right after the balloon appears and opens the conflict dialog via
        /// OnClickDocsConflict.
        /// </summary>
        public void ShowDocsConflictBalloon(string filepath)
        {
            Logger.Instance.WriteLine("TrayIcon::ShowDocsConflictBalloon");

            //CCD use '\' as separator, but mac Is using '/',  We don't know which one CCD will use. Here just use '\'
            int index = filepath.LastIndexOf("\\");

            string msg = LocalizedText.ConflictBalloonDescription;
            msg = msg.Replace("%d", mFileConflictForm.ConflictFileCount.ToString());
            mIcon.ShowBalloonTip(5000,
                        LocalizedText.ConflictBalloonTitle,
                        msg,
                        ToolTipIcon.Info);

            ClearAllHandler();
            mIcon.BalloonTipClicked += OnClickDocsConflict;
        }

        /// <summary>
        /// Forwards a closed document to the conflict form when one exists; with no form, the call
        /// is ignored.
        /// </summary>
        public void DocsConflictClose(string filepath)
        {
            if (mFileConflictForm != null)
                mFileConflictForm.DocFileClosed(filepath);
        }

        /// <summary>
        /// The work runs on a BackgroundWorker with filepath as its argument. The completion
        /// callback then decides whether a balloon appears.
        /// </summary>
        public void DocsConflictOpen(string filepath, string bmppath)
        {
            BackgroundWorker dlResizeWorker = new BackgroundWorker();
            dlResizeWorker.WorkerSupportsCancellation = true;
            dlResizeWorker.DoWork += new DoWorkEventHandler(this.DocsConflictProcessAsync);
            dlResizeWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.DocsConflictProcessAsyncCompleted);

            dlResizeWorker.RunWorkerAsync(filepath);
        }

        /// <summary>
        /// Only a string result triggers the balloon; a null or non-string Result shows nothing.
        /// </summary>
        public void DocsConflictProcessAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string filepath = e.Result as string;
            if (filepath != null)
                ShowDocsConflictBalloon(filepath);
        }

        #endregion

        /// <summary>
        /// Reports the last status applied by InvokeSetIconByStatus. A SetIconByStatus call queued
        /// through BeginInvoke is not reflected until the UI thread has run it.
        /// </summary>
        public StatusIcon GetStatusIcon()
        {
            return mStatus;
        }

        /// <summary>
        /// BeginInvoke queues the update and returns at once. When called from a worker thread, the
        /// icon therefore changes later, with queued updates applied in call order.
        /// </summary>
        public void SetIconByStatus(StatusIcon status)
        {
            if (mParent == null)
            {
                InvokeSetIconByStatus(status);
            }
            else if (mParent.InvokeRequired)
            {
                mParent.BeginInvoke(new Action<StatusIcon>(this.InvokeSetIconByStatus), new object[] { status });
            }
            else
            {
                InvokeSetIconByStatus(status);
            }
        }

        /// <summary>
        /// Follows the same threading rule as SetIconByStatus: direct when there is no parent or
        /// the caller is already on its thread, otherwise queued through InvokeSetTourItem.
        /// </summary>
        public void SetTourItem(bool visible)
        {
            if (mParent == null)
            {
                mTourItem.Visible = visible;
            }
            else if (mParent.InvokeRequired)
            {
                mParent.BeginInvoke(new Action<bool>(this.InvokeSetTourItem), new object[] { visible });
            }
            else
            {
                mTourItem.Visible = visible;
            }
        }

        /// <summary>
        /// Equal counters mean migration has finished, and the plain product tooltip returns.
        /// Otherwise, for example, strCurrent "2" and strTotal "5" fill %Current% and %Total% in
        /// the migrating text. The comparison is on strings, so "05" and "5" count as different.
        /// </summary>
        public void SetIconText(string strCurrent, string strTotal)
        {
            if (strCurrent.Equals(strTotal))
                mIcon.Text = LocalizedText.AlririoPortal;
            else
                mIcon.Text = LocalizedText.MsgMigrating.Replace("%Current%", strCurrent).Replace("%Total%", strTotal).Replace("{user's}", "Alririo");
        }

        #region Animate Icon
        /// <summary>
        /// Timer callback. The index steps through 1 to 7; then (7+1)%8 gives 0, which is mapped to
        /// 8, and (8+1)%8 gives 1, so frames ic_sync_01 through ic_sync_08 repeat. If the status
        /// has meanwhile returned to Connected, the frame just set is immediately overwritten with
        /// the idle icon.
        /// </summary>
        public void IconAnimate(Object o, ElapsedEventArgs e)
        {
            string tmpName = "ic_sync_0" + mIconIndex;
            mIcon.Icon = IconResourceManager.GetIcon(tmpName);
            mIconIndex = (mIconIndex + 1) % 8;

            if (mIconIndex == 0)
                mIconIndex = 8;

            if (mStatus == StatusIcon.Connected)
                mIcon.Icon = IconResourceManager.GetIcon("activate");
        }
        #endregion

        #region CCD Callback
        /// <summary>
        /// A started engine switches to Uploading, which starts the frame animation; any other
        /// state returns to Connected, which stops it.
        /// </summary>
        public void EngineStateChanged(DocsEngineStateChangeData data)
        {
            if (data.engineStarted == true)
            {                
                SetIconByStatus(StatusIcon.Uploading);                
            }
            else
            {                
                SetIconByStatus(StatusIcon.Connected);                                      
            }            
        }

        /// <summary>
        /// Returns false only for the dataset named PicStream; any other name, including a null
        /// result from the lookup, counts as ignored.
        /// </summary>
        public bool IsIgnoreDataset(int id)
        {
            return (CcdManager.Instance.GetDataSetNameById(id) == "PicStream") ? false : true;
        }

        #endregion

        #region Public Member
        /// <summary>
        /// Invoked from the tour menu item, and only while signed in.
        /// </summary>
        public Action TourClick { get; set; }
        /// <summary>
        /// The device methods also use this item as a lock object, always taken after the
        /// dictionary's lock.
        /// </summary>
        public ToolStripMenuItem mSetANItem;
        #endregion

        #region cloud node device action
        /// <summary>
        /// Entries are keyed by device UUID; a UUID already present is left unchanged and gets no
        /// new menu entry or balloon. This method and its two siblings enter the dictionary monitor
        /// first, then the menu item, keeping the lock order consistent.
        /// </summary>
        public void AddNodeDevice(LocalDeviceDiscovery.LocalDeviceInfo device)
        {
            Monitor.Enter(mUnconfiguredNodeDevice);
            Monitor.Enter(mSetANItem);
            // IP address shouldn't be same
            if (!mUnconfiguredNodeDevice.ContainsKey(device.UUID))
            {
                ToolStripMenuItem tmp = new ToolStripMenuItem(device.UUID, null, OnClickNodeItem);
                tmp.Name = device.UUID;

                CloudNodeInfoItem cNode = new CloudNodeInfoItem();
                cNode.DeviceInfo = device;
                cNode.MenuItem = tmp;

                mUnconfiguredNodeDevice.Add(device.UUID, cNode);                
                mSetANItem.DropDownItems.Add(tmp);
                // Opening rebuilds the list and puts this item first on every display regardless.
                mContextMenu.Items.Add(mSetANItem);

                //Show CloudNode balloon
                if (CcdManager.Instance.IsLoggedIn && !CcdManager.Instance.HasCloudNode && !CTabController.IsCloudNodeBeingConfigured)
                {
                    // ShowCloudeNodeFindBalloon repeats these checks and adds the PSN/signup
                    // condition, so this call can still show nothing.
                    ShowCloudeNodeFindBalloon();
                }
            }

            // Same visibility rule as RemoveNodeDevice, UpdateNodeDevice and OnMouseClick. The
            // item and the Set-node tooltip appear only when signed in, without a cloud node, with
            // at least one device, and with PSN enabled or the signup flow entered; all four
            // copies need to change together.
            if (CcdManager.Instance.IsLoggedIn && !CcdManager.Instance.HasCloudNode && mUnconfiguredNodeDevice.Count != 0)
            {
                if (CcdManager.Instance.IsPSNEnabledCache || UtilFuncs.EnterOrbeSignupFlow)
                {
                    mIcon.Text = LocalizedText.SetCloudeNode;
                    mSetANItem.Visible = true;
                }
                else
                {
                    mIcon.Text = LocalizedText.AlririoPortal;
                    mSetANItem.Visible = false;
                }
            }
            else
            {
                mIcon.Text = LocalizedText.AlririoPortal;
                mSetANItem.Visible = false;
            }

            Monitor.Exit(mSetANItem);
            Monitor.Exit(mUnconfiguredNodeDevice);
        }

        /// <summary>
        /// An unknown UUID leaves the list untouched but still re-evaluates visibility, so the
        /// Set-node item hides once the last device is gone.
        /// </summary>
        public void RemoveNodeDevice(LocalDeviceDiscovery.LocalDeviceInfo device)
        {
            Monitor.Enter(mUnconfiguredNodeDevice);
            Monitor.Enter(mSetANItem);
            if (mUnconfiguredNodeDevice.ContainsKey(device.UUID))
            {
                CloudNodeInfoItem cNode = mUnconfiguredNodeDevice[device.UUID];
                mUnconfiguredNodeDevice.Remove(device.UUID);
                mSetANItem.DropDownItems.Remove(cNode.MenuItem);                
            }

            if (CcdManager.Instance.IsLoggedIn && !CcdManager.Instance.HasCloudNode && mUnconfiguredNodeDevice.Count != 0)
            {
                if (CcdManager.Instance.IsPSNEnabledCache || UtilFuncs.EnterOrbeSignupFlow)
                {
                    mIcon.Text = LocalizedText.SetCloudeNode;
                    mSetANItem.Visible = true;
                }
                else
                {
                    mIcon.Text = LocalizedText.AlririoPortal;
                    mSetANItem.Visible = false;
                }
            }
            else
            {
                mIcon.Text = LocalizedText.AlririoPortal;
                mSetANItem.Visible = false;
            }

            Monitor.Exit(mSetANItem);
            Monitor.Exit(mUnconfiguredNodeDevice);
        }

        /// <summary>
        /// An existing entry is always dropped and replaced with a fresh menu item, then kept only
        /// if UtilFuncs.IsCloudNodeConfiurable accepts the new device info. An update can therefore
        /// remove a device that is no longer configurable. An unknown device is added only when
        /// configurable, and unlike AddNodeDevice no balloon is shown.
        /// </summary>
        public void UpdateNodeDevice(LocalDeviceDiscovery.LocalDeviceInfo device)
        {
            Monitor.Enter(mUnconfiguredNodeDevice);
            Monitor.Enter(mSetANItem);
            if (mUnconfiguredNodeDevice.ContainsKey(device.UUID))
            {
                ToolStripMenuItem tmp = new ToolStripMenuItem(device.UUID, null, OnClickNodeItem);
                CloudNodeInfoItem cNode = new CloudNodeInfoItem();
                cNode.DeviceInfo = device;
                cNode.MenuItem = tmp;

                mSetANItem.DropDownItems.Remove(mUnconfiguredNodeDevice[device.UUID].MenuItem);
                mUnconfiguredNodeDevice.Remove(device.UUID);

                if (UtilFuncs.IsCloudNodeConfiurable(device))
                {
                    mUnconfiguredNodeDevice.Add(device.UUID, cNode);
                    mSetANItem.DropDownItems.Add(tmp);
                }
            }
            else if (UtilFuncs.IsCloudNodeConfiurable(device))
            {
                ToolStripMenuItem tmp = new ToolStripMenuItem(device.UUID, null, OnClickNodeItem);
                CloudNodeInfoItem cNode = new CloudNodeInfoItem();
                cNode.DeviceInfo = device;
                cNode.MenuItem = tmp;

                mUnconfiguredNodeDevice.Add(device.UUID, cNode);
                mSetANItem.DropDownItems.Add(tmp);
            }

            if (CcdManager.Instance.IsLoggedIn && !CcdManager.Instance.HasCloudNode && mUnconfiguredNodeDevice.Count != 0)
            {
                if (CcdManager.Instance.IsPSNEnabledCache || UtilFuncs.EnterOrbeSignupFlow)
                {
                    mIcon.Text = LocalizedText.SetCloudeNode;
                    mSetANItem.Visible = true;
                }
                else
                {
                    mIcon.Text = LocalizedText.AlririoPortal;
                    mSetANItem.Visible = false;
                }
            }
            else
            {
                mIcon.Text = LocalizedText.AlririoPortal;
                mSetANItem.Visible = false;
            }

            Monitor.Exit(mSetANItem);
            Monitor.Exit(mUnconfiguredNodeDevice);
        }

        
        #endregion

        #region private member function

        /// <summary>
        /// Called from Dispose(true).
        /// </summary>
        private void ReleaseIcon()
        {
            if (mIcon != null)
                mIcon.Dispose();
        }

        /// <summary>
        /// Clearing the field lets the next Help click create a new form instead of bringing a
        /// closed one to the front.
        /// </summary>
        private void OnHelpBGFormClosed(object sender, FormClosedEventArgs e)
        {
            mHelpBGForm.FormClosed -= (OnHelpBGFormClosed);
            mHelpBGForm = null;
        }

        #region file recovery
        /// <summary>
        /// Unhooks itself, closes the form, and drops both the form and its dialog references.
        /// </summary>
        private void OnFileConflictFormClose()
        {
            mFileConflictForm.ClickCloseEvent -= OnFileConflictFormClose;
            mFileConflictForm.Close();
            mFileConflictForm = null;
            mFileConflictDialog = null;
        }
        #endregion

        /// <summary>
        /// mStatus is assigned before the switch, so the Initializng test inside the shared case
        /// reads the new status: Initializng also hides the open item, while Disconnected leaves it
        /// as it was. Uploading changes only the tooltip and starts the timer, and the frames come
        /// from IconAnimate. Max and unlisted values only record the status.
        /// </summary>
        private void InvokeSetIconByStatus(StatusIcon status)
        {
            mStatus = status;

            switch (status)
            {
                case StatusIcon.Connected:
                    mIcon.Icon = IconResourceManager.GetIcon("activate");
                    mIcon.Text = LocalizedText.AlririoPortal;
                    mOpenAlririoTS.Visible = true;
                    mIconTimer.Stop();
                    break;
                case StatusIcon.Disconnected:
                case StatusIcon.Initializng:
                    mIcon.Icon = IconResourceManager.GetIcon("inactivate");
                    mIcon.Text = LocalizedText.CantConnectToServer;
                    mSetANItem.Visible = false;
                    mTourItem.Visible = false;

                    if (mStatus == StatusIcon.Initializng)
                        mOpenAlririoTS.Visible = false;

                    mIconTimer.Stop();
                    break;
                case StatusIcon.Uploading:
                    mIcon.Text = LocalizedText.TrayIconSyncing;
                    mIconTimer.Start();
                    break;
                case StatusIcon.Max:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Target of the BeginInvoke in SetTourItem.
        /// </summary>
        private void InvokeSetTourItem(bool visible)
        {
            mTourItem.Visible = visible;
        }

        /// <summary>
        /// Hides the icon without disposing it, so setting Visible again would bring it back.
        /// </summary>
        private void HideTrayIcon()
        {
            mIcon.Visible = false;
        }
        #endregion

        #region Function
        /// <summary>
        /// Posts the same message with the same parameters as the device submenu entries in
        /// OnClickNodeItem.
        /// </summary>
        private void OnClickSetAN(object sender, EventArgs e)
        {
            UtilFuncs.PostMsgToItself(1536, 0, 0);
        }

        /// <summary>
        /// Double-click and the open menu item share the same callback; only the log text differs.
        /// </summary>
        void nti_Double_Click(object o, EventArgs e)
        {
            Logger.Instance.WriteLine(Logger.Category.UI, "User double click tray icon to launch form");

            if (OnClickLaunch != null)
                OnClickLaunch();
        }

        void tsmi_Launch_Click(object o, EventArgs e)
        {
            Logger.Instance.WriteLine(Logger.Category.UI, "User click menu item of tray icon to launch form");

            if (OnClickLaunch != null)
                OnClickLaunch();
        }

        void OnClickWebsite(object sender, EventArgs e)
        {            
            UtilFuncs.ShowUrl(CcdManager.Instance.Url);
        }

        void OnClickTour(object sender, EventArgs e)
        {
            if (CcdManager.Instance.IsLoggedIn && TourClick != null)
                TourClick();
        }

        /// <summary>
        /// With no network interface available, it shows an error and stops. Otherwise it starts a
        /// second copy of the running assembly with /updater from the assembly's own folder, and
        /// UseShellExecute false runs the file directly. Nothing starts if the assembly path does
        /// not exist, and the new process is not waited on.
        /// </summary>
        void OnClickCheckUpdate(object sender, EventArgs e)
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                MessageDialog.ShowMessage(
                        LocalizedText.MetroLostConnectionTryAgain,
                        DlgIconType.error,
                        MsgBoxBtnType.Ok);

                return;
            }

            Process p = new Process();
            string app_Location = Assembly.GetExecutingAssembly().Location;
            p.StartInfo.WorkingDirectory = Path.GetDirectoryName(app_Location);
            p.StartInfo.FileName = app_Location;
            p.StartInfo.Arguments = "/updater";
            p.StartInfo.UseShellExecute = false;

            if (System.IO.File.Exists(p.StartInfo.FileName))
            {
                p.Start();
            }
        }
        /// <summary>
        /// 0x0010 is WM_CLOSE, so an open feedback message box found by its title is asked to
        /// close, asynchronously, before a new form opens. Email is prefilled and sending enabled
        /// only when signed in with a non-empty user name.
        /// </summary>
        void OnClickFeedback(object sender, EventArgs e)
        {
            IntPtr theFBwin = Module1.FindWindowW(null, LocalizedText.AlririoPortal + "FeedbackMessageBox");

            if (theFBwin.ToInt32() != 0)
            {
                Module1.PostMessageW(theFBwin, 0x0010, 0, 0);
            }
            FeedbackForm fForm = new FeedbackForm(false, "AlririoCloud");
            fForm.Comment = String.Empty;

            fForm.Share = true;
            if (CcdManager.Instance.IsLoggedIn && !string.IsNullOrEmpty(CcdManager.Instance.UserName))
            {
                fForm.Send = true;
                fForm.Email = CcdManager.Instance.UserName;
            }
            else
            {
                fForm.Send = false;
                fForm.Email = String.Empty;
            }

            new TranslucentDialog(fForm).ShowDialogBox("send_feedback", false, null);
        }

        void OnClickHelp(object sender, EventArgs e)
        {            
            if (mHelpBGForm == null)
            {
                mHelpBGForm = new HelpBGForm(LocalizedText.AlririoPortal, 10, false);
                mHelpBGForm.FormClosed += new FormClosedEventHandler(OnHelpBGFormClosed);
                mHelpBGForm.Show();
            }
            else
            {
                mHelpBGForm.MyBringToFront();
            }
        }

        /// <summary>
        /// Asks an open feedback dialog, matched by its window title, to close before showing the
        /// About box.
        /// </summary>
        void OnClickAbout(object sender, EventArgs e)
        {
            IntPtr theFBwin = Module1.FindWindowW(null, "AlririoCloud_Translucent" + LocalizedText.FeedbackTitle);

            if (theFBwin.ToInt32() != 0)
            {
                Module1.PostMessageW(theFBwin, 0x0010, 0, 0);
            }
            MessageDialog.ShowMessage(
                LocalizedText.AboutAlririoCloud,
                LocalizedText.AboutDescription,
                DlgIconType.version,
                MsgBoxBtnType.OkHelp);
        }

        void OnClickLogout(object sender, EventArgs e)
        {
            AsyncOperations.Instance.Logout();    
        }

        /// <summary>
        /// Quitting is requested by posting message 1322 to the window titled abDocsPelleLia; if no
        /// such window is found, nothing happens.
        /// </summary>
        void OnClickQuit(object sender, EventArgs e)
        {
            IntPtr res = Module1.FindWindowW(null, "abDocsPelleLia");

            if (res.ToInt32() != 0)
            {
                Module1.PostMessageW(res, 1322, 0, 0);
            }
        }

        /// <summary>
        /// Only the right button is handled. It first applies the same Set-node visibility rule as
        /// the device methods, so the menu matches the current login and node state. It then opens
        /// the menu through NotifyIcon's non-public ShowContextMenu, looked up by reflection.
        /// </summary>
        void OnMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            { 
                if(CcdManager.Instance.IsLoggedIn && !CcdManager.Instance.HasCloudNode && mUnconfiguredNodeDevice.Count != 0)
                {
                    if (CcdManager.Instance.IsPSNEnabledCache || UtilFuncs.EnterOrbeSignupFlow)
                    {
                        mIcon.Text = LocalizedText.SetCloudeNode;
                        mSetANItem.Visible = true;
                    }
                    else
                    {
                        mIcon.Text = LocalizedText.AlririoPortal;
                        mSetANItem.Visible = false;
                    }
                }
                else
                {
                    mIcon.Text = LocalizedText.AlririoPortal;
                    mSetANItem.Visible = false;
                }

                //invoke show context menu (Mono's NotifyIcon has no such method; it shows the menu itself)
                MethodInfo inf = mIcon.GetType().GetMethod("ShowContextMenu"
                                     , BindingFlags.Instance | BindingFlags.NonPublic);
                // Mono's NotifyIcon has no ShowContextMenu: it shows the menu itself.
                if (inf != null)
                    inf.Invoke(mIcon, null);
            }
        }

        /// <summary>
        /// Rebuilt before every display. mSetANItem is always first, hidden unless the visibility
        /// rule allowed it. Sign out and Quit appear only when UtilFuncs.IsDebug() returns 1 or
        /// more.
        /// </summary>
        void Opening(object sender, CancelEventArgs e)
        {
            mContextMenu.Items.Clear();
            mContextMenu.Items.Add(mSetANItem);
            mContextMenu.Items.Add(mOpenAlririoTS);
            mContextMenu.Items.Add(mWebsiteItem);
            mContextMenu.Items.Add(mTourItem);
            mContextMenu.Items.Add(mCheckUpdate);
            mContextMenu.Items.Add(mFeedbackItem);
            mContextMenu.Items.Add("-");
            mContextMenu.Items.Add(mHelpItem);
            mContextMenu.Items.Add(mAboutItem);

            if (UtilFuncs.IsDebug() >= 1)
            {
                mContextMenu.Items.Add("-");
                mContextMenu.Items.Add(mLogoutItem);
                mContextMenu.Items.Add(mQuitItem);
            }
        }

        /// <summary>
        /// Builds a path next to the executable, such as IoacErrorDesc\IoacError-de.pdf. Chinese
        /// uses the full culture name, such as zh-TW, so the script variants get separate files,
        /// and a missing file falls back to IoacError-en.pdf. Process.Start then opens the PDF with
        /// its associated program.
        /// </summary>
        void OnClickIOACErrorCode(object sender, EventArgs e)
        {
            DirectoryInfo file = new DirectoryInfo(Environment.ExpandEnvironmentVariables(Application.ExecutablePath));   
            string basePath = file.Parent.FullName + "\\IoacErrorDesc\\IoacError-";
            string langRegion = MUISetting2.GetUICulture2().TwoLetterISOLanguageName;
            if (langRegion == "zh")
            {
                langRegion = MUISetting2.GetUICulture2().Name;
            }
            string Filepath = basePath + langRegion + ".pdf";
            if (!File.Exists(Filepath))
            {
                Filepath = basePath + "en.pdf";
            }
            Process.Start(Filepath);
        }       

        /// <summary>
        /// BIOS wake-up is enabled only when the confirmation dialog returns DialogResult.OK; any
        /// other result leaves the setting alone.
        /// </summary>
        void OnClickEnableWakeUp(object sender, EventArgs e)
        {
            string tmpInside = LocalizedText.InCompatibleIOAC + Environment.NewLine + Environment.NewLine;
            if (CMyMessageBox.Show(tmpInside + LocalizedText.WakeOnBIOS,
                            LocalizedText.BalloonIOACUnAvailableTitle,
                            DlgIconType.warn,
                            DialogType.mid,
                            false, null, MsgBoxBtnType.ContinueCancel) == DialogResult.OK)
            {
                // Enable BIOS WakeUp By CCDMonSrv
                UtilFuncs.EnableBIOSWakeUpByCCDMonSrv();
            }
        }

        /// <summary>
        /// Needs both mFileConflictForm and mFileConflictDialog to be set. Focus moves to
        /// mLastShowComponentId, and the dialog is shown only if it is not already visible. Its
        /// background is picked by UI culture name compared in lower case: zh-hant and zh-chs get
        /// their own, and all others get the default.
        /// </summary>
        void OnClickDocsConflict(object sender, EventArgs e)
        {
            mFileConflictForm.SetFocus(mLastShowComponentId);
            
            if (!mFileConflictDialog.Visible)
            {
                mFileConflictForm.Focus();
                CultureInfo culture = MUISetting2.GetUICulture2();                
                // only zh-Hant and zh-Chs need new bg, others don't.
                if (culture.Name.ToLower() == "zh-hant")
                {                    
                    mFileConflictDialog.ShowDialogBox("bg_conflict_cht", false, null);
                }
                else if (culture.Name.ToLower() == "zh-chs")
                {
                    mFileConflictDialog.ShowDialogBox("bg_conflict_chs", false, null);
                }
                else
                {
                    mFileConflictDialog.ShowDialogBox("bg_conflict", false, null);
                }
            }
        }

        /// <summary>
        /// Posts message 1323 with first parameter 1 to the application's own window.
        /// </summary>
        void OnClickActivateAddIn(object sender, EventArgs e)
        {
            UtilFuncs.PostMsgToItself(1323, 1, 0);
        }

        /// <summary>
        /// Shared by every device submenu entry and the updating balloon. The sender is not used,
        /// so every device posts an identical message.
        /// </summary>
        void OnClickNodeItem(object sender, EventArgs e)
        {
            UtilFuncs.PostMsgToItself(1536, 0, 0);
        }

        void OnClickNetworkReset(object sender, EventArgs e)
        {
            UtilFuncs.PostMsgToItself(1537, 0, 0);
        }
        void OnClickApplyUpdate(object sender, EventArgs e)
        {
            UtilFuncs.PostMsgToItself(1536, 2, 0);
        }
	
        void OnClickShowUpdatePage(object sender, EventArgs e)
        {
            UtilFuncs.PostMsgToItself(1536, 3, 0);
        }

        /// <summary>
        /// Removing a delegate that is not subscribed has no effect, so this can run before every
        /// balloon. A new balloon click handler must be added to this list, or it will keep firing
        /// on later balloons.
        /// </summary>
        private void ClearAllHandler()
        {
            mIcon.BalloonTipClicked -= OnClickNodeItem;
            mIcon.BalloonTipClicked -= OnClickApplyUpdate;
            mIcon.BalloonTipClicked -= OnClickShowUpdatePage;
            mIcon.BalloonTipClicked -= OnClickNetworkReset;
            mIcon.BalloonTipClicked -= OnClickSetAN;
            mIcon.BalloonTipClicked -= OnClickIOACErrorCode;
            mIcon.BalloonTipClicked -= OnClickDocsConflict;
            mIcon.BalloonTipClicked -= OnClickEnableWakeUp;
            mIcon.BalloonTipClicked -= OnClickActivateAddIn;
        }
        #endregion

        #region Dispose Pattern
        /// <summary>
        /// Only the disposing path releases the icon; with disposing false, nothing is done.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                ReleaseIcon();
        }

        /// <summary>
        /// Releases the icon, then tells the garbage collector no finalization is needed for this
        /// instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region private member
        /// <summary>
        /// Links a discovered device to the submenu entry created for it, so removal can take out
        /// exactly that entry.
        /// </summary>
        private class CloudNodeInfoItem
        {
            public LocalDeviceDiscovery.LocalDeviceInfo DeviceInfo;
            public ToolStripMenuItem MenuItem;
        }
        
        /// <summary>
        /// Unconfigured devices by UUID; locked with Monitor together with mSetANItem in the device
        /// methods.
        /// </summary>
        Dictionary<string, CloudNodeInfoItem> mUnconfiguredNodeDevice;
        Form mParent;
        NotifyIcon mIcon;
        ContextMenuStrip mContextMenu;
        System.Timers.Timer mIconTimer;

        ToolStripMenuItem mOpenAlririoTS;
        ToolStripMenuItem mWebsiteItem;
        ToolStripMenuItem mTourItem;
        ToolStripMenuItem mCheckUpdate;
        ToolStripMenuItem mFeedbackItem;
        ToolStripMenuItem mHelpItem;
        ToolStripMenuItem mAboutItem;
        ToolStripMenuItem mLogoutItem;
        ToolStripMenuItem mQuitItem;

        // For Conflict File
        FileConflictForm mFileConflictForm;
        TranslucentDialog mFileConflictDialog;

        private HelpBGForm mHelpBGForm;
        private String mLastShowComponentId;

        List<long> mSyncDatasetId;
        Mutex mCheckSync;

        /// <summary>
        /// Last applied status; IconAnimate reads it to fall back to the idle icon once it is
        /// Connected.
        /// </summary>
        StatusIcon mStatus;
        /// <summary>
        /// Current animation frame number, kept within 1 to 8 by IconAnimate.
        /// </summary>
        private Int32 mIconIndex;
        #endregion
    }
}
