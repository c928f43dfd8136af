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
    private bool mShowCloudNodeManager;

    public SetupForm(TrayIcon icon)
    {
        mIcon = icon;
        mCloudNodeWizard = new CCloudNodeWizard_Panel();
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
        throw new NotImplementedException("[cloud-node]");
    }

    public void SetTabControlCloudNodePage()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void DiscoveryAddOrbeDevice(object sender, LocalDeviceDiscovery.LocalDeviceDiscoveryEventArgs e)
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void CheckForCNUpdate(string action)
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void CheckForCloudNodeLabelAnimation()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void FoundCriticalUpdate()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void FoundOptionalUpdate()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void NotifyMigrate(CCloudNodeWizard_Panel.MigrateReason reason)
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void PromptForConnectionAndReset()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void PromptMigrationStorageFull()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void PromptMigrationLogOut()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void PromptMigrationUnavailable()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void ReadyForCloudNodeNetworkReset()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void VDriveMounted(string drive)
    {
        throw new NotImplementedException("[cloud-node]");
    }
}
