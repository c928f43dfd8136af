using System;
using System.Drawing;
using System.Windows.Forms;
using pellelia;

public enum StateEvent
{
    ControlPanel,
    DeviceMgr,
    CloudNodeMgr,
    ForceDisablePSN
}

/// <summary>
/// The window SettingsForm shows over its AlphaBGForm background: the welcome page for a user who
/// is not signed in; the sign-in and sign-up pages, the main window's tabs and the cloud-node
/// wizard are filled in by the issues their tags name.
/// </summary>
public class SetupForm : Form
{
    public event MouseEventHandler TitleMouseDown;
    public event MouseEventHandler TitleMouseMove;
    public event MouseEventHandler TitleMouseUp;
    public event Action OnClickMinimize;
    public event Action OnClickClose;

    public bool ApplyThenLaunch { get; set; }
    public bool HasReset { get; set; }
    public bool IsDuringTutorial { get; set; }
    public bool IsExperienceTour { get; set; }
    public bool IsUnlinked { get; set; }
    public bool ShouldShowCloudNodePage { get; set; }

    private TrayIcon mIcon;
    private WelcomePanel mWelcomePanel;
    private CCloudNodeWizard_Panel mCloudNodeWizard;
    private CCloudNodeManage_Panel mCloudNodeManager;
    private bool mShowCloudNodeManager;

    public SetupForm(TrayIcon icon)
    {
        mIcon = icon;
        mCloudNodeWizard = new CCloudNodeWizard_Panel();
        mCloudNodeManager = new CCloudNodeManage_Panel(this);
        UtilFuncs.CloudNodeInstance.DeviceAdded += DiscoveryAddOrbeDevice;
        UtilFuncs.CloudNodeInstance.DeviceUpdated += DiscoveryAddOrbeDevice;
        UtilFuncs.CloudNodeInstance.DeviceRemoved += DiscoveryRemoveOrbeDevice;
        SuspendLayout();
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = MyColor.BackColor;
        ClientSize = new Size((int)(730 * DPIAware.DpiRate()), (int)(500 * DPIAware.DpiRate()));
        FormBorderStyle = FormBorderStyle.None;
        Name = "SetupForm";
        ShowInTaskbar = false;
        Text = LocalizedText.AlririoCloud;
        MouseDown += delegate(object o, MouseEventArgs e) { if (TitleMouseDown != null) TitleMouseDown(o, e); };
        MouseMove += delegate(object o, MouseEventArgs e) { if (TitleMouseMove != null) TitleMouseMove(o, e); };
        MouseUp += delegate(object o, MouseEventArgs e) { if (TitleMouseUp != null) TitleMouseUp(o, e); };
        FormClosing += delegate(object o, FormClosingEventArgs e)
        {
            // Closing only hides the window; the client keeps running in the tray.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                if (OnClickClose != null) OnClickClose();
            }
        };
        Resize += delegate(object o, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized && OnClickMinimize != null) OnClickMinimize();
        };
        ResumeLayout(false);
    }

    /// <summary>
    /// Shows the welcome page (sign in, sign up) and brings the window, with its background, to
    /// the front.
    /// </summary>
    public void ShowSignInPage()
    {
        if (mWelcomePanel == null)
        {
            mWelcomePanel = new WelcomePanel();
            mWelcomePanel.Location = new Point(0, 0);
            mWelcomePanel.SignIn_Click = ShowSignIn;
            mWelcomePanel.SignUp_Click = ShowSignUp;
            Controls.Add(mWelcomePanel);
        }
        mWelcomePanel.Reset();
        mWelcomePanel.Show();
        mWelcomePanel.BringToFront();
        Form background = Owner;
        if (background != null)
        {
            background.WindowState = FormWindowState.Normal;
            background.Show();
            background.Activate();
        }
        else
        {
            Show();
        }
    }

    /// <summary>
    /// Whether the main window offers the cloud-node manager: true once the user has a cloud node
    /// or one was discovered.
    /// </summary>
    public void ShowCloudNdMgPanel(bool show)
    {
        mShowCloudNodeManager = show;
    }

    public bool CloudNodeBeingConfigured()
    {
        return mCloudNodeWizard.Configuring;
    }

    private void ShowSignIn()
    {
        throw new NotImplementedException("[ccd]");
    }

    private void ShowSignUp()
    {
        throw new NotImplementedException("[ccd]");
    }

    public void SetPassword(string password)
    {
        throw new NotImplementedException("[ccd]");
    }

    public void LoginStateForPWChanged()
    {
        throw new NotImplementedException("[ccd]");
    }

    public bool IsDocSNG
    {
        get { throw new NotImplementedException("[main-window]"); }
    }

    public bool IsIOACChecked
    {
        get { throw new NotImplementedException("[main-window]"); }
    }

    public void ChangeState(StateEvent state)
    {
        throw new NotImplementedException("[main-window]");
    }

    public void SetControlPage()
    {
        throw new NotImplementedException("[main-window]");
    }

    public bool IsNormalTypeApply()
    {
        throw new NotImplementedException("[main-window]");
    }

    public bool IsSyncPanelState()
    {
        throw new NotImplementedException("[main-window]");
    }

    public bool EnableService(int hWnd, int service)
    {
        throw new NotImplementedException("[main-window]");
    }

    public void ResetSettings()
    {
        throw new NotImplementedException("[main-window]");
    }

    public void ResetSettingsComplete(string result, bool enableCameraRoll, bool enableRemoteFile)
    {
        throw new NotImplementedException("[main-window]");
    }

    public void UpdateDocSNG()
    {
        throw new NotImplementedException("[main-window]");
    }

    public void UpdateIOAC()
    {
        throw new NotImplementedException("[main-window]");
    }

    public bool CloudNodeDiscovered()
    {
        return mCloudNodeManager.IsDiscovedCloudNode;
    }

    /// <summary>
    /// Switching the main window to its cloud-node tab is the tab controller's.
    /// </summary>
    public void SetTabControlCloudNodePage()
    {
        throw new NotImplementedException("[main-window]");
    }

    /// <summary>
    /// A node found or changed on the network: an unconfigured one is listed in the cloud-node
    /// manager and the tray's cloud-node menu.
    /// </summary>
    public void DiscoveryAddOrbeDevice(object sender, LocalDeviceDiscovery.LocalDeviceDiscoveryEventArgs e)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new EventHandler<LocalDeviceDiscovery.LocalDeviceDiscoveryEventArgs>(DiscoveryAddOrbeDevice), sender, e);
            return;
        }
        mCloudNodeManager.UpdateCloudNodeDevice(e.Device);
        mIcon.UpdateNodeDevice(e.Device);
    }

    private void DiscoveryRemoveOrbeDevice(object sender, LocalDeviceDiscovery.LocalDeviceDiscoveryEventArgs e)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new EventHandler<LocalDeviceDiscovery.LocalDeviceDiscoveryEventArgs>(DiscoveryRemoveOrbeDevice), sender, e);
            return;
        }
        mCloudNodeManager.RemoveCloudNodeDevice(e.Device);
        mIcon.RemoveNodeDevice(e.Device);
    }

    /// <summary>
    /// What the tray's launch asked of the node ("5" its network, "8" a critical update, "7" an
    /// optional one).
    /// </summary>
    public void CheckForCNUpdate(string action)
    {
        if (InvokeRequired)
        {
            Invoke(new Action<string>(CheckForCNUpdate), action);
            return;
        }
        if (action == "5")
            PromptForConnectionAndReset();
        else if (action == "8")
            FoundCriticalUpdate();
        else if (action == "7")
            FoundOptionalUpdate();
    }

    public void CheckForCloudNodeLabelAnimation()
    {
        mCloudNodeManager.shouldCheckForAnimation = true;
        mCloudNodeManager.CheckForAnimation();
    }

    public void FoundCriticalUpdate()
    {
        mCloudNodeWizard.CheckForUpdate(true);
    }

    public void FoundOptionalUpdate()
    {
        mCloudNodeWizard.CheckForUpdate(false);
    }

    public void NotifyMigrate(CCloudNodeWizard_Panel.MigrateReason reason)
    {
        mCloudNodeWizard.NotifyMigrate(reason);
    }

    public void PromptForConnectionAndReset()
    {
        mCloudNodeWizard.PromptForConnectionAndReset();
    }

    public void PromptMigrationStorageFull()
    {
        mCloudNodeWizard.PromptMigrationStorageFull();
    }

    public void PromptMigrationLogOut()
    {
        mCloudNodeWizard.PromptMigration(LocalizedText.MigrateOrbeLogout, LocalizedText.MsgMigrateOrbeStop);
    }

    public void PromptMigrationUnavailable()
    {
        mCloudNodeWizard.PromptMigration(LocalizedText.AlririoOrbeOffline, LocalizedText.MsgMigrateOrbeOffline);
    }

    public void ReadyForCloudNodeNetworkReset()
    {
        mCloudNodeWizard.ReadyForNetworkReset();
    }

    public void VDriveMounted(string drive)
    {
        mCloudNodeWizard.VDriveMounted(drive);
    }
}
