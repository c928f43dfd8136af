/*
 * Four pages share the panel, and ShowPage keeps exactly one of them visible: loading, Wi-Fi list,
 * settings and node. Talks with the node go through Request, which records one pending task.
 * OnPHPRequestComplete moves each answer to the UI thread, drops it when no task is pending, and
 * picks the next page from the task and the mode. Other asynchronous results arrive through
 * handlers that the constructor subscribes on the AsyncOperations singleton. The static members
 * keep the sdd and virtualdrive helper processes up through watchdog threads and are shared by
 * every instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using LocalDeviceDiscovery;
using pellelia;

/// <summary>
/// The cloud-node wizard that CTabController shows beside the cloud-node manager. initWizard's
/// modes: 0 a node answering on this network, 1 a node reached through its own Wi-Fi (its
/// network is chosen first), 2 the user's configured node found on the network, 3 the user has a
/// node that is not found here, 4 the node lost the user's password. Configuring asks the node's
/// PHP API (CN_AsyncOperations) for its state, signs it in with the user's Alririo ID, name and
/// time zone (and Wi-Fi), waits for it among the user's devices and registers it as a storage
/// node, the cloud PC when chosen; the PC's library can then be migrated to it.
/// </summary>
public class CCloudNodeWizard_Panel : Panel
{
    public enum MigrateReason
    {
        CCD_SIGNOUT,
        USER_CHANGE_PASSWORD
    }

    /// <summary>
    /// Set true by the bring-up methods and false by the bring-down ones; being static, they are
    /// shared by all instances.
    /// </summary>
    public static bool KeepSDDUp { get; set; }
    public static bool KeepVirtualDriveUp { get; set; }

    public event Action OnGoBackMgrEvent;
    public event Action OnCloudNodeConfigured;
    public event Action OnStartConfiguringCloudNode;
    public event Action OnRemoveDeviceLabel;
    public event Action<LocalDeviceInfo> OnLaunchWizardEvent;

    /// <summary>
    /// Set to a localized message on each failure path that ends in GoBackMgr and cleared after a
    /// factory reset; empty means no error.
    /// </summary>
    public string connectError = "";

    public bool Configuring { get; set; }
    public bool ResetingNetwork { get; set; }
    public bool NeedToSetupWifi { get; set; }
    public bool NeedToConnectLastProfile { get; set; }
    public bool OutOfIntranet { get; set; }
    public bool WaitingForDeviceToBeAdded { get; set; }
    public bool WaitingForDeviceToBeReset { get; set; }

    /// <summary>
    /// At most one sdd process is tracked per application, across all instances.
    /// </summary>
    private static Process mSDD;

    private LocalDeviceInfo mDevice;
    /// <summary>
    /// The wizard mode from initWizard; it becomes 2 once a node is configured.
    /// </summary>
    private int mMode;
    private string mAccount;
    private string mPassword;
    /// <summary>
    /// The node's last reported data, replaced only when an answer carries data; null until the
    /// first answer.
    /// </summary>
    private IPCData mNode;
    /// <summary>
    /// The Wi-Fi network chosen on the Wi-Fi page; null provisions the node without Wi-Fi settings.
    /// </summary>
    private ctlWifiItem mWifi;
    /// <summary>
    /// 0 while no request is outstanding. It decides whether an answer is handled and whether a
    /// time zone may start provisioning.
    /// </summary>
    private AlririoCloudTask mPendingTask;
    private bool mWasCloudPC;
    /// <summary>
    /// Counts device checks after provisioning; the search stops at 20.
    /// </summary>
    private int mWaitCount;
    private CloudNodeMigrationHelper mMigration;

    private Panel mLoadingPage, mWifiPage, mSettingsPage, mNodePage;
    private Label mLoadingText, mSettingsTitle, mAccountLabel, mNodeName, mNodeState, mCloudPCState, mNodeMessage;
    private FlowLayoutPanel mWifiList;
    private TextBox mPasswordBox;
    private DeviceNameTB mNameBox;
    private MyCheckBox mMakeCloudPC;
    private CMyButton mNextButton, mMakeCloudPCButton, mSettingsButton, mRestoreButton, mMigrateButton, mDoneButton;

    public CCloudNodeWizard_Panel()
    {
        Name = "CloudNodeWizard_Panel";
        BackColor = Color.FromArgb(250, 250, 250);
        Size = new Size((int)(DPIAware.DpiRate() * 730.0), (int)(DPIAware.DpiRate() * 445.0));
        Location = new Point((int)(DPIAware.DpiRate() * 14.0), (int)(DPIAware.DpiRate() * 95.0));

        mLoadingPage = NewPage();
        ctlLoadingIcon loading = new ctlLoadingIcon(iconSize.Large);
        // Centered horizontally on the panel; the other positions are design pixels scaled by the
        // DPI rate.
        loading.Location = new Point((Width - loading.Width) / 2, Scaled(140));
        mLoadingPage.Controls.Add(loading);
        mLoadingText = NewLabel(mLoadingPage, 32, 230, 680, 46, 12f, true);
        mLoadingText.TextAlign = ContentAlignment.MiddleCenter;

        mWifiPage = NewPage();
        NewLabel(mWifiPage, 32, 22, 680, 46, 14f, true).Text = LocalizedText.WiFi;
        mWifiList = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        mWifiList.Location = new Point(Scaled(215), Scaled(80));
        mWifiList.Size = new Size(Scaled(300), Scaled(340));
        mWifiPage.Controls.Add(mWifiList);

        mSettingsPage = NewPage();
        mSettingsTitle = NewLabel(mSettingsPage, 32, 22, 680, 46, 14f, true);
        mAccountLabel = NewLabel(mSettingsPage, 62, 90, 600, 30, 10f, false);
        NewLabel(mSettingsPage, 62, 130, 160, 30, 10f, false).Text = LocalizedText.Password + " :";
        mPasswordBox = new TextBox { PasswordChar = '*', Font = MyFont.Regular(), Location = new Point(Scaled(230), Scaled(132)), Size = new Size(Scaled(254), Scaled(30)) };
        mSettingsPage.Controls.Add(mPasswordBox);
        NewLabel(mSettingsPage, 62, 175, 160, 30, 10f, false).Text = LocalizedText.AlririoOrbeName;
        // Node names are limited to 16 characters.
        mNameBox = new DeviceNameTB { Font = MyFont.Regular(), MaxLength = 16, Location = new Point(Scaled(230), Scaled(177)), Size = new Size(Scaled(254), Scaled(30)) };
        mSettingsPage.Controls.Add(mNameBox);
        // Checked by default, so provisioning makes the node the cloud PC unless the user clears
        // the box. %CloudPC% is filled with the localized device name.
        mMakeCloudPC = new MyCheckBox { Location = new Point(Scaled(62), Scaled(225)), Size = new Size(Scaled(500), Scaled(24)), Text = LocalizedText.MakeOrbeAsCloudPC.Replace("%CloudPC%", LocalizedText.CloudPCDevice), IsChecked = true };
        mSettingsPage.Controls.Add(mMakeCloudPC);
        mNextButton = NewButton(mSettingsPage, LocalizedText.Next, 570, 400, OnClickNext);

        mNodePage = NewPage();
        mNodeName = NewLabel(mNodePage, 32, 22, 680, 46, 15f, true);
        mNodeState = NewLabel(mNodePage, 32, 70, 680, 30, 10f, false);
        mCloudPCState = NewLabel(mNodePage, 32, 105, 680, 30, 10f, true);
        mNodeMessage = NewLabel(mNodePage, 32, 150, 680, 120, 10f, false);
        mMakeCloudPCButton = NewButton(mNodePage, LocalizedText.MakeOrbeAsCloudPC.Replace("%CloudPC%", LocalizedText.CloudPCDevice), 32, 290, OnClickMakeCloudPC);
        mMakeCloudPCButton.Size = new Size(Scaled(320), Scaled(28));
        mMigrateButton = NewButton(mNodePage, LocalizedText.BtnMigrateNow, 370, 290, StartPreparedMigration);
        mSettingsButton = NewButton(mNodePage, LocalizedText.GeneralSetting, 32, 400, OnClickSettings);
        mRestoreButton = NewButton(mNodePage, LocalizedText.MsgRestoreToDefault, 170, 400, OnClickRestore);
        mRestoreButton.Size = new Size(Scaled(380), Scaled(28));
        mDoneButton = NewButton(mNodePage, LocalizedText.Ok, 570, 400, GoBackMgr);

        // OnPHPRequestComplete, OnCloudNodeChecked and OnVDSpace move themselves to the UI thread;
        // OnTimeZone and OnVirtualDriveUp run on whatever thread raises them.
        CN_AsyncOperations.Instance.PHPRequestComplete += OnPHPRequestComplete;
        AsyncOperations.Instance.GetTimeZoneFromXMLCompleted += OnTimeZone;
        AsyncOperations.Instance.CheckIfUserHaveCloudNodeCompleted += OnCloudNodeChecked;
        AsyncOperations.Instance.EnableVirtualDriveCompleted += OnVirtualDriveUp;
        AsyncOperations.Instance.CheckVDSpaceCompleted += OnVDSpace;
        ShowPage(mLoadingPage);
    }

    /// <summary>
    /// Truncates toward zero: at a rate of 1.25, 14 becomes 17.5 and then 17.
    /// </summary>
    private static int Scaled(double value)
    {
        return (int)(DPIAware.DpiRate() * value);
    }

    private Panel NewPage()
    {
        // Each page covers the whole panel from the origin and starts hidden.
        Panel page = new Panel { Location = new Point(0, 0), Size = Size, BackColor = BackColor, Visible = false };
        Controls.Add(page);
        return page;
    }

    private static Label NewLabel(Panel page, int x, int y, int width, int height, float size, bool bold)
    {
        Label label = new Label { Font = bold ? MyFont.Bold(size) : MyFont.Regular(size), ForeColor = MyColor.Black, TextAlign = ContentAlignment.MiddleLeft };
        label.Location = new Point(Scaled(x), Scaled(y));
        label.Size = new Size(Scaled(width), Scaled(height));
        page.Controls.Add(label);
        return label;
    }

    private static CMyButton NewButton(Panel page, string text, int x, int y, CMyButton.OnClickedHandler click)
    {
        CMyButton button = new CMyButton { ForeColor = MyColor.Black, Font = MyFont.SemiBold(), Text = text };
        button.Location = new Point(Scaled(x), Scaled(y));
        button.Size = new Size(Scaled(120), Scaled(28));
        button.OnClickedEvent += click;
        page.Controls.Add(button);
        return button;
    }

    private void ShowPage(Panel page)
    {
        // Passing a panel that is not in this list hides every page.
        foreach (Panel p in new[] { mLoadingPage, mWifiPage, mSettingsPage, mNodePage })
            p.Visible = p == page;
    }

    private void ShowLoading(string text)
    {
        mLoadingText.Text = text;
        ShowPage(mLoadingPage);
    }

    public void ShowLoading()
    {
        ShowLoading(LocalizedText.MsgOrbeConnecting);
    }

    /// <summary>
    /// Starts the sdd program of the install folder and keeps it up (WatchDog) until BringDownSDD.
    /// </summary>
    public static void BringUpSDD()
    {
        KeepSDDUp = true;
        // A repeat call while sdd is running only sets the flag, so there is still one process and
        // one watchdog.
        if (mSDD != null && !mSDD.HasExited)
            return;
        try
        {
            // The install path is joined without a separator, so GetInstallPath must end with one.
            mSDD = Process.Start(new ProcessStartInfo(UtilFuncs.GetInstallPath() + "sdd.exe") { WindowStyle = ProcessWindowStyle.Hidden });
            // A background thread, so the watchdog never keeps the application from exiting; it is
            // given BringUp to call back with the process type.
            new Thread(new WatchDog(mSDD, ProcessType.SDD, BringUp).StartWatching) { IsBackground = true }.Start();
        }
        catch (Exception ex)
        {
            // A failed start is only logged, and KeepSDDUp stays true.
            Logger.Instance.WriteLine("----BringUpSDD: " + ex.Message);
        }
    }

    public static void BringDownSDD()
    {
        KeepSDDUp = false;
        if (mSDD != null && !mSDD.HasExited)
            mSDD.Kill();
    }

    public static void BringDownVirtualDrive()
    {
        KeepVirtualDriveUp = false;
        // Only virtualdrive processes owned by the current user are killed.
        foreach (Process p in UtilFuncs.GetProcessesByName("virtualdrive"))
            if (UtilFuncs.ProcessOwnedByUser(p.Id))
                p.Kill();
        UtilFuncs.VirtualDriveIsUp = false;
    }

    private static void BringUp(ProcessType type)
    {
        if (type == ProcessType.SDD)
            BringUpSDD();
        else
        {
            // The flag stays cleared until a new drive starts. The started process comes back to
            // OnVirtualDriveUp, which watches it again.
            UtilFuncs.VirtualDriveIsUp = false;
            AsyncOperations.Instance.EnableVirtualDrive();
        }
    }

    private void OnVirtualDriveUp(Process drive)
    {
        // A null process means the drive did not start, so no watchdog is begun.
        if (drive == null)
            return;
        KeepVirtualDriveUp = true;
        new Thread(new WatchDog(drive, ProcessType.VIRTUALDRIVE, BringUp).StartWatching) { IsBackground = true }.Start();
    }

    public void initWizard(LocalDeviceInfo device, int mode)
    {
        // Uses the signed-in user's name, with no password and no local name.
        initWizard(device, mode, CcdManager.Instance.UserName, null, null);
    }

    public void initWizard(LocalDeviceInfo device, int mode, string account, string password, string localDeviceName)
    {
        mDevice = device;
        mMode = mode;
        mAccount = account;
        mPassword = password;
        mWifi = null;
        mNode = null;
        // Without mDNS data the node is not on this network: the node page shows it as unavailable
        // and no request is sent.
        OutOfIntranet = device == null || device.MDnsDevice == null;
        CN_AsyncOperations.Instance.OutOfIntra = OutOfIntranet;
        if (OutOfIntranet)
        {
            ShowNode();
            return;
        }
        CN_AsyncOperations.Instance.v4url = "http://" + device.MDnsDevice.IPv4Address + "/api.php";
        CN_AsyncOperations.Instance.v6url = string.IsNullOrEmpty(device.MDnsDevice.IPv6Address) ? null : "http://[" + device.MDnsDevice.IPv6Address + "]/api.php";
        CN_AsyncOperations.Instance.UserAccount = account;
        ShowLoading(LocalizedText.WaitOrbeResponse);
        // The first request; its answer picks the page to show.
        Request(AlririoCloudTask.USAGE_REPORT);
    }

    /// <summary>
    /// Asks the node: task=N&amp;input_1=...; the answer comes to OnPHPRequestComplete.
    /// </summary>
    private void Request(AlririoCloudTask task, params string[] inputs)
    {
        // With inputs "a b" and null, the body ends &input_1=a+b&input_2=, because UrlEncode turns
        // a space into + and null is sent as empty.
        StringBuilder content = new StringBuilder("task=" + (int)task);
        for (int i = 0; i < inputs.Length; i++)
            content.Append("&input_" + (i + 1) + "=" + HttpUtility.UrlEncode(inputs[i] ?? "", Encoding.UTF8));
        // Recorded before sending, so an answer that comes back at once still finds its task.
        mPendingTask = task;
        if (!CN_AsyncOperations.Instance.MakePHPRequest((int)task, content.ToString()))
            OnPHPRequestComplete(new PHPResponse { type = (short)task, return_code = (short)Return.WEB_REQUEST });
    }

    private void OnPHPRequestComplete(PHPResponse response)
    {
        if (InvokeRequired)
        {
            // Answers can come on another thread, and controls are touched only on the UI thread.
            BeginInvoke(new PHPRequestHandler(OnPHPRequestComplete), response);
            return;
        }
        AlririoCloudTask task = mPendingTask;
        // Cleared before handling, so a second answer for the same task is dropped, as is an
        // answer whose request GoBackMgr cancelled.
        mPendingTask = 0;
        if (task == 0)
            return;
        if (!response.succeeded())
        {
            Logger.Instance.WriteLine("----CCloudNodeWizard_Panel: " + task + " failed: " + response.return_code + " " + response.error);
            // The return code replaces %Error Code% in the localized text appended to the
            // connection error.
            connectError = LocalizedText.MsgOrbeUnableToConnect + " " + LocalizedText.OrbeErrorCode.Replace("%Error Code%", response.return_code.ToString());
            WaitingForDeviceToBeReset = false;
            // Any failure leaves the wizard and returns to the manager.
            GoBackMgr();
            return;
        }
        if (response.data != null)
            mNode = response.data;
        switch (task)
        {
            case AlririoCloudTask.USAGE_REPORT:
                // Modes 2 and 3 show the node. Modes 0, 1 and 4 show the Wi-Fi list when
                // NeedToSetupWifi is set and the settings page otherwise.
                if (mMode == 2 || mMode == 3)
                    ShowNode();
                else if (NeedToSetupWifi)
                    ShowWifi();
                else
                    ShowSettings();
                break;
            case AlririoCloudTask.PROVISION:
                // In mode 2, PROVISION is the rename from the settings dialog, so only the node
                // page is refreshed.
                if (mMode == 2)
                {
                    ShowNode();
                    break;
                }
                if (NeedToConnectLastProfile)
                {
                    // Puts this PC back on its last wireless profile after the node was
                    // provisioned over its own Wi-Fi.
                    UtilFuncs.CloudNodeInstance.ConnectLastWLanProfile(mDevice.UUID, false);
                    NeedToConnectLastProfile = false;
                }
                UtilFuncs.SetCloudNodePWChanged(false);
                WaitingForDeviceToBeAdded = true;
                mWaitCount = 0;
                ShowLoading(LocalizedText.WaitOrbeResponse);
                // The node now has to appear among the user's devices; OnCloudNodeChecked handles
                // each answer.
                AsyncOperations.Instance.CheckIfUserHaveCloudNode();
                break;
            case AlririoCloudTask.FACTORY_RESET:
                // After a factory reset the user has no node, so both flags are cleared and the
                // virtual drive is stopped.
                CcdManager.Instance.HasCloudNode = false;
                CcdManager.Instance.IsCloudNodeCloudPC = false;
                BringDownVirtualDrive();
                if (OnRemoveDeviceLabel != null)
                    OnRemoveDeviceLabel();
                WaitingForDeviceToBeReset = false;
                connectError = "";
                CMyMessageBox.Show(LocalizedText.MsgRestoreSucess, LocalizedText.AlririoPortal, DlgIconType.info, DialogType.normal, false, Location, MsgBoxBtnType.OK);
                GoBackMgr();
                break;
            case AlririoCloudTask.UPDATE_INSTALL:
                ShowNode();
                break;
        }
    }

    private void ShowWifi()
    {
        mWifiList.Controls.Clear();
        // A missing scan result lists no networks.
        foreach (WifiSetting wifi in mNode.wifi_scan_result ?? new List<WifiSetting>())
        {
            // Signal bars are clamped to 1..4, so quality 0 shows 1 bar and 7 shows 4; auth mode 0
            // counts as unsecured.
            ctlWifiItem item = new ctlWifiItem(itemSize.normalSize) { wifiName = wifi.essid, isSecured = wifi.auth_mode != 0, authMode = wifi.auth_mode, encrypType = wifi.encryp_type, wifiStrength = Math.Max(1, Math.Min(4, (int)wifi.quality)) };
            item.OnClickLabel += delegate(object o, EventArgs e)
            {
                // Opening one network hides the controls of all the others.
                foreach (ctlWifiItem other in mWifiList.Controls)
                    if (other != o)
                        other.invisibleAllControls();
            };
            item.OnClickConnButton += delegate(object o, EventArgs e)
            {
                // The chosen network is kept for provisioning, and the settings page follows.
                mWifi = (ctlWifiItem)o;
                ShowSettings();
            };
            mWifiList.Controls.Add(item);
        }
        // The message label is added over the empty list.
        if (mWifiList.Controls.Count == 0)
            NewLabel(mWifiPage, 32, 80, 680, 46, 10f, false).Text = LocalizedText.MsgNoAvailableNetwork;
        ShowPage(mWifiPage);
    }

    private void ShowSettings()
    {
        // Mode 4 re-enters only the password: the title says so, and the name and the cloud-PC
        // choice are locked.
        mSettingsTitle.Text = mMode == 4 ? LocalizedText.OrbePWChangedInfo : LocalizedText.MsgLoginOrbe;
        mAccountLabel.Text = "Account : " + mAccount;
        mPasswordBox.Text = mPassword ?? "";
        // mNode is filled by the USAGE_REPORT answer that leads here.
        mNameBox.Text = mNode.device_name;
        mNameBox.Enabled = mMode != 4;
        mMakeCloudPC.Visible = mMode != 4;
        ShowPage(mSettingsPage);
    }

    private void OnClickNext()
    {
        string name = mNameBox.Text.Trim();
        // A blank name (spaces only) or an empty password does nothing.
        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(mPasswordBox.Text))
            return;
        mPassword = mPasswordBox.Text;
        Configuring = true;
        if (OnStartConfiguringCloudNode != null)
            OnStartConfiguringCloudNode();
        ShowLoading(LocalizedText.MsgConnecting);
        // Provisioning starts in OnTimeZone, once the time zone is known.
        AsyncOperations.Instance.GetTimeZoneFromXML();
    }

    private void OnTimeZone(string timeZone)
    {
        // Ignored unless configuring with no request outstanding, so a late or repeated time zone
        // starts no second provisioning.
        if (!Configuring || mPendingTask != 0)
            return;
        if (mWifi == null)
            Request(AlririoCloudTask.PROVISION, mAccount, mPassword, mNameBox.Text.Trim(), timeZone);
        else
            Request(AlririoCloudTask.PROVISION, mAccount, mPassword, mNameBox.Text.Trim(), timeZone, mWifi.wifiName, mWifi.passWord, mWifi.authMode.ToString(), mWifi.encrypType.ToString());
    }

    /// <summary>
    /// The node signed in: once the user's devices have it (a minute at most), it is registered
    /// as a storage node, and as the cloud PC when chosen.
    /// </summary>
    private void OnCloudNodeChecked()
    {
        if (InvokeRequired)
        {
            BeginInvoke(new Action(OnCloudNodeChecked));
            return;
        }
        if (!WaitingForDeviceToBeAdded)
            return;
        if (!CcdManager.Instance.HasCloudNode)
        {
            // Up to 20 checks, 3 seconds apart: the 20th failing check gives up after 19 waits,
            // about 57 seconds in all.
            if (++mWaitCount < 20)
            {
                System.Windows.Forms.Timer retry = new System.Windows.Forms.Timer { Interval = 3000 };
                // One-shot: the timer is disposed on its first tick, before checking again.
                retry.Tick += delegate { retry.Dispose(); AsyncOperations.Instance.CheckIfUserHaveCloudNode(); };
                retry.Start();
                return;
            }
            WaitingForDeviceToBeAdded = false;
            connectError = LocalizedText.TurnOnAndConnect;
            GoBackMgr();
            return;
        }
        WaitingForDeviceToBeAdded = false;
        // Read before MakeCloudPC changes the setting, so it tells whether this PC was the cloud
        // PC.
        mWasCloudPC = CcdManager.Instance.IsPSNEnabledCache;
        if (mWasCloudPC)   // the library is listed while this PC is still the cloud PC
            CloudNodeMigrationHelper.prepareMigration(new AutoResetEvent(false));
        try
        {
            if (mMakeCloudPC.IsChecked)
                MakeCloudPC();
            else
                CcdManager.Instance.SetPSNEnabled(false, mDevice.DeviceID);
        }
        catch (Exception ex)
        {
            // A failure while registering returns to the manager with the exception's message as
            // the error.
            connectError = ex.Message;
            GoBackMgr();
            return;
        }
        // The node's virtual drive is requested; OnVirtualDriveUp watches it once it starts.
        AsyncOperations.Instance.EnableVirtualDrive();
        Configuring = false;
        if (OnCloudNodeConfigured != null)
            OnCloudNodeConfigured();
        // Mode 2 from here on, so later answers show the node page.
        mMode = 2;
        ShowNode();
        mNodeMessage.Text = mMakeCloudPC.IsChecked ? LocalizedText.MsgAlririoOrbeSetUpFinish.Replace("%CloudPC%", LocalizedText.CloudPCDevice) : "";
        if (mWasCloudPC)
            mNodeMessage.Text += "\r\n" + LocalizedText.ConfmMigrateInfo.Replace("%CloudPC%", LocalizedText.CloudPCDevice);
        // Migration is offered only when this PC was the cloud PC.
        mMigrateButton.Visible = mWasCloudPC;
    }

    /// <summary>
    /// The node becomes the cloud PC in place of this one.
    /// </summary>
    private void MakeCloudPC()
    {
        // This PC's setting is turned off first, with PSNTagFile called with false, before the
        // node's setting is turned on.
        if (CcdManager.Instance.IsPSNEnabledCache)
        {
            CcdManager.Instance.SetPSNEnabled(false);
            UtilFuncs.PSNTagFile(false, CcdManager.Instance.UserName);
        }
        CcdManager.Instance.SetPSNEnabled(true, mDevice.DeviceID);
        CcdManager.Instance.UpdateCloudPC();
        CcdManager.Instance.IsCloudNodeCloudPC = true;
        UtilFuncs.NotifyLoginAndPSNChange();
    }

    private void OnClickMakeCloudPC()
    {
        MakeCloudPC();
        // The label and button follow the new state at once.
        UpdateCloudPCState();
    }

    private void ShowNode()
    {
        mNodeName.Text = mNode != null ? mNode.device_name : LocalizedText.OrbeMgr;
        mNodeState.Text = OutOfIntranet ? LocalizedText.OrbeUnavailable : LocalizedText.OrbeConnected;
        mNodeMessage.Text = "";
        mSettingsButton.Visible = mRestoreButton.Visible = !OutOfIntranet;
        // Shown while the helper reports a migration to continue that has not completed.
        mMigrateButton.Visible = CloudNodeMigrationHelper.requireContinueMigration() && CloudNodeMigrationHelper.getState() != HelperState.MIGRATION_COMPLETED;
        UpdateCloudPCState();
        ShowPage(mNodePage);
    }

    public void UpdateCloudPCState()
    {
        mCloudPCState.Text = CcdManager.Instance.IsCloudNodeCloudPC ? LocalizedText.CloudPCDevice : "";
        // Offered only when the user has a node on this network that is not yet the cloud PC.
        mMakeCloudPCButton.Visible = CcdManager.Instance.HasCloudNode && !CcdManager.Instance.IsCloudNodeCloudPC && !OutOfIntranet;
    }

    private void OnClickSettings()
    {
        // Opens with the node's current name and power-saving mode.
        frmGeneralSettingDialog dialog = new frmGeneralSettingDialog(mNode.device_name, mNode.powerSavingMode());
        dialog.OnClickOKButton += delegate(string name, bool psMode)
        {
            mNode.device_name = name;
            ShowLoading(LocalizedText.MsgOrbeConnecting);
            // A rename reuses PROVISION with an empty password; the current mode decides what its
            // answer does.
            Request(AlririoCloudTask.PROVISION, mAccount, "", name);
        };
        dialog.ShowDialog();
    }

    private void OnClickRestore()
    {
        if (CMyMessageBox.Show(LocalizedText.MsgRestoreWarning, LocalizedText.AlririoPortal, DlgIconType.question, DialogType.normal, false, Location, MsgBoxBtnType.OKCancel) != DialogResult.OK)
            return;
        // Cleared by the answer, whether the reset succeeded or failed.
        WaitingForDeviceToBeReset = true;
        ShowLoading(LocalizedText.RebootAlririoOrbe);
        Request(AlririoCloudTask.FACTORY_RESET);
    }

    public void GoBackMgr()
    {
        // Cancels the outstanding request; clearing the task below also drops its answer if it
        // still arrives.
        if (mPendingTask != 0)
            CN_AsyncOperations.Instance.CancelRequest();
        mPendingTask = 0;
        WaitingForDeviceToBeAdded = false;
        Configuring = false;
        if (OnGoBackMgrEvent != null)
            OnGoBackMgrEvent();
    }

    public void DisableFinishPanel(bool disable)
    {
        mDoneButton.Enabled = !disable;
    }

    /// <summary>
    /// The virtual drive of the node is mounted (its letter the message's wParam): migration copies to it.
    /// </summary>
    public void VDriveMounted(string drive)
    {
        // The argument is the drive letter's character code in decimal, so "69" gives E; int.Parse
        // throws on non-numeric text.
        CloudNodeMigrationHelper.dLetter = ((char)int.Parse(drive)).ToString();
        UtilFuncs.VirtualDriveIsUp = true;
    }

    /// <summary>
    /// Copies the library listed when the node took over as the cloud PC (or what is left of it)
    /// when the node's drive has room for it, showing the progress.
    /// </summary>
    public void StartPreparedMigration()
    {
        mMigration = new CloudNodeMigrationHelper();
        mMigration.InitMigration();
        // With nothing left to copy, the node page is shown instead.
        if (mMigration.fileTotal == 0)
        {
            ShowNode();
            return;
        }
        // The free space of the drive root, such as E:\, comes back in OnVDSpace.
        AsyncOperations.Instance.CheckVDSpace(CloudNodeMigrationHelper.dLetter + ":\\");
    }

    private void OnVDSpace(ulong[] space)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new Action<ulong[]>(OnVDSpace), new object[] { space });
            return;
        }
        // Ignored without a prepared migration or while one is running, so a second answer starts
        // nothing.
        if (mMigration == null || CloudNodeMigrationHelper.running)
            return;
        // space[0] must cover what is left: 10 GB in all with 4 GB done needs 6 GB free. A null
        // answer counts as too little room.
        if (space == null || space[0] < mMigration.allSize - mMigration.compSize)
        {
            PromptMigrationStorageFull();
            return;
        }
        ShowNode();
        mMigrateButton.Visible = false;
        // Progress is shown through OnMigrationState once copying starts.
        mMigration.onUpdateState += OnMigrationState;
        mMigration.startMigration();
    }

    private void OnMigrationState(HelperState state, int current, int total)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new CloudNodeMigrationHelper.dlUpdateState(OnMigrationState), state, current, total);
            return;
        }
        // The completed state shows the total, committing shows the remaining files, and every
        // other state shows copied files and the remaining time.
        mNodeMessage.Text = state == HelperState.MIGRATION_COMPLETED
            ? LocalizedText.MsgMigrateNotifyFinished.Replace("%Total%", total.ToString())
            : state == HelperState.COMMITTING ? LocalizedText.OrbeMigrating + " " + LocalizedText.MigrateRmngFiles.Replace("%Current%", current.ToString()).Replace("%Total%", total.ToString())
            : LocalizedText.MsgMigrating.Replace("%Current%", current.ToString()).Replace("%Total%", total.ToString()) + "\r\n" + LocalizedText.MigrateRmngTime.Replace("%Time%", mMigration.rmngTimeToShow);
    }

    /// <summary>
    /// Signing out or a changed password stops a migration, to resume or not as the helper says.
    /// </summary>
    public void NotifyMigrate(MigrateReason reason)
    {
        if (mMigration == null || !CloudNodeMigrationHelper.running)
            return;
        if (reason == MigrateReason.CCD_SIGNOUT)
            mMigration.onSignout();
        else
            mMigration.onPause();
    }

    public void PromptMigration(string title, string message)
    {
        // A running migration is paused before the message box blocks.
        if (mMigration != null && CloudNodeMigrationHelper.running)
            mMigration.onPause();
        CMyMessageBox.Show(message, title, DlgIconType.warn, DialogType.normal, false, Location, MsgBoxBtnType.OK);
        ShowNode();
    }

    public void PromptMigrationStorageFull()
    {
        PromptMigration(LocalizedText.AlririoOrbeStorageFull, LocalizedText.MsgMigrateOrbeStop);
    }

    /// <summary>
    /// The node is back on the network after its network was set up again: its state is read anew.
    /// </summary>
    public void ReadyForNetworkReset()
    {
        if (!ResetingNetwork)
            return;
        ResetingNetwork = false;
        // Mode 2 reads the node's state again through USAGE_REPORT.
        initWizard(mDevice, 2);
    }

    /// <summary>
    /// The node is not connected to the Internet: the user is asked to set up its network again.
    /// </summary>
    public void PromptForConnectionAndReset()
    {
        // Nothing happens when the user cancels or no node is known.
        if (CMyMessageBox.Show(LocalizedText.MsgOrbeNoInternet + "\r\n" + LocalizedText.MsgResetNetwork, LocalizedText.AlririoPortal, DlgIconType.question, DialogType.normal, false, Location, MsgBoxBtnType.OKCancel) != DialogResult.OK
            || mDevice == null)
            return;
        ResetingNetwork = true;
        // With this set, the USAGE_REPORT answer in modes 0, 1 and 4 leads to the Wi-Fi list.
        NeedToSetupWifi = true;
        if (OnLaunchWizardEvent != null)
            OnLaunchWizardEvent(mDevice);
    }

    /// <summary>
    /// A new firmware for the node: installed at once when critical, else when the user agrees.
    /// </summary>
    public void CheckForUpdate(bool critical)
    {
        // Skipped when the node is unreachable or a request is outstanding.
        if (OutOfIntranet || mPendingTask != 0)
            return;
        // A critical update is applied without asking.
        if (!critical && CMyMessageBox.Show(LocalizedText.OrbeNewVerAva, LocalizedText.AlririoPortal, DlgIconType.question, DialogType.normal, false, Location, MsgBoxBtnType.OKCancel) != DialogResult.OK)
            return;
        ShowLoading(critical ? LocalizedText.MsgApplyingCritUpdate : LocalizedText.OrbeApplyingUpdate);
        // The answer returns to the node page.
        Request(AlririoCloudTask.UPDATE_INSTALL);
    }
}
