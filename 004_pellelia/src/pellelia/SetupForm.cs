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
/// is not signed in, the sign-in and sign-up pages, the page that asks to verify a new account's
/// e-mail, and the main window's tabs for a signed-in user, with the cloud-node wizard.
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
    private SignInPanel mSignInPanel = new SignInPanel();
    private SignUpPanel mSignUpPanel = new SignUpPanel();
    private VerifyPanel mVerifyPanel = new VerifyPanel();
    // The account and password of the last sign-in or sign-up begun here.
    private string mEmail;
    private string mPassword;
    private CCloudNodeWizard_Panel mCloudNodeWizard;
    private CCloudNodeManage_Panel mCloudNodeManager;
    private bool mShowCloudNodeManager;
    private CTabController mTabController;
    private CControlPanel mControlPanel;
    private DevicePanel mDevicePanel;
    private LinkTourPanel mLinkTour;
    private PicStreamTourPanel mPicStreamTour;
    private RemoteFilesTourPanel mRemoteFilesTour;
    private BaseTutorialPanel[] mTutorial;
    private int mTutorialStep;

    public SetupForm(TrayIcon icon)
    {
        mIcon = icon;
        mCloudNodeWizard = new CCloudNodeWizard_Panel();
        mControlPanel = new CControlPanel(this);
        mDevicePanel = new DevicePanel();
        mCloudNodeManager = new CCloudNodeManage_Panel(this);
        mTabController = new CTabController(this, mControlPanel, mDevicePanel, mCloudNodeManager, mCloudNodeWizard);
        foreach (Control panel in new Control[] { mTabController, mControlPanel, mDevicePanel, mCloudNodeManager, mCloudNodeWizard })
        {
            panel.Hide();
            Controls.Add(panel);
        }
        mDevicePanel.RegisterDeviceEvent();
        UtilFuncs.MainWaitingDialog = new WaitingDialog(this);
        mIcon.TourClick = ShowTour;
        AsyncOperations.Instance.ApplySettingsComplete += ApplySettingsComplete;
        UtilFuncs.CloudNodeInstance.DeviceAdded += DiscoveryAddOrbeDevice;
        UtilFuncs.CloudNodeInstance.DeviceUpdated += DiscoveryAddOrbeDevice;
        UtilFuncs.CloudNodeInstance.DeviceRemoved += DiscoveryRemoveOrbeDevice;
        SuspendLayout();
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = MyColor.BackColor;
        ClientSize = new Size((int)(758 * DPIAware.DpiRate()), (int)(558 * DPIAware.DpiRate()));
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
        mSignInPanel.Back_Click = ShowSignInPage;
        mSignInPanel.Next_Click = delegate { SignIn(mSignInPanel.Email, mSignInPanel.Password, false); };
        mSignUpPanel.Back_Click = ShowSignInPage;
        mSignUpPanel.Next_Click = SignUp;
        // The terms were agreed to on the sign-up page.
        mVerifyPanel.Back_Click = ShowSignUp;
        mVerifyPanel.Next_Click = delegate { SignIn(mEmail, mPassword, true); };
        foreach (Control page in new Control[] { mSignInPanel, mSignUpPanel, mVerifyPanel })
        {
            page.Visible = false;
            Controls.Add(page);
        }
        AsyncOperations.Instance.LoginComplete += OnLoginComplete;
        AsyncOperations.Instance.RegisterComplete += OnRegisterComplete;
        AsyncOperations.Instance.LogoutComplete += OnLogoutComplete;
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
        ShowPage(mWelcomePanel);
    }

    /// <summary>
    /// Shows one page alone and brings the window, with its background, to the front.
    /// </summary>
    private void ShowPage(Control page)
    {
        foreach (Control control in Controls)
            control.Visible = control == page;
        page.BringToFront();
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
        mTabController.ShowCloudNdMgPanel(show);
    }

    public bool CloudNodeBeingConfigured()
    {
        return mCloudNodeWizard.Configuring;
    }

    private void ShowSignIn()
    {
        ShowPage(mSignInPanel);
    }

    private void ShowSignUp()
    {
        ShowPage(mSignUpPanel);
    }

    private void SignIn(string email, string password, bool eula)
    {
        if (UtilFuncs.IsGuest())
        {
            CMyMessageBox.ShowErrorMessage(LocalizedText.GuestNotSupprted);
            return;
        }
        mEmail = email;
        mPassword = password;
        AsyncOperations.Instance.Login(email, password, Environment.MachineName.ToLower(), false, eula, false);
    }

    private void SignUp()
    {
        if (UtilFuncs.IsGuest())
        {
            CMyMessageBox.ShowErrorMessage(LocalizedText.GuestNotSupprted);
            return;
        }
        mEmail = mSignUpPanel.Email;
        mPassword = mSignUpPanel.Password;
        AsyncOperations.Instance.Register(mEmail, mPassword, Environment.MachineName.ToLower(), false, mSignUpPanel.FirstName,
            mSignUpPanel.LastName, mSignUpPanel.CountryCode, mSignUpPanel.ContactAgree, mSignUpPanel.WithProduct);
    }

    /// <summary>
    /// The message for a failed sign-in, sign-up or sign-out, by the code in the error text.
    /// </summary>
    private static string ErrorText(string result)
    {
        if (result.Contains("-32205"))
            return LocalizedText.MsgAlririoIDorPasswordIsIncorrect;
        if (result.Contains("-32206"))
            return LocalizedText.MsgCheckYourEmailBox;
        if (result.Contains("-32210"))
            return LocalizedText.IdUnavaiableDescription;
        if (result.Contains("-32211"))
            return LocalizedText.MsgInvalidEmail;
        if (result.Contains("-9096"))
            return LocalizedText.MsgTimeOut;
        if (result.Contains("-9611"))
            return LocalizedText.MsgSSLError;
        if (result.Contains("-9032") || result.Contains("-9603"))
            return LocalizedText.MetroLostConnectionTryAgain;
        return UtilFuncs.FilterErrorCode(result);
    }

    /// <summary>
    /// Signed in: SettingsForm goes on to the main window's tabs. An account that has not agreed to
    /// the terms yet (30440) is asked to, and signed in again when it agrees.
    /// </summary>
    private void OnLoginComplete(string result)
    {
        if (result.Contains("30440"))
        {
            if (CMyMessageBox.Show(LocalizedText.NewEulaAgree, LocalizedText.EndUserLicenseAgreement, DlgIconType.info, DialogType.normal, false, null, MsgBoxBtnType.MBTN_YN_AGREE) == DialogResult.OK)
                SignIn(mEmail, mPassword, true);
        }
        else if (result.Length > 0)
        {
            CMyMessageBox.ShowErrorMessage(ErrorText(result));
        }
    }

    /// <summary>
    /// A new account waits for its activation mail: the verify page, whose Next signs it in. One
    /// validated at once has been signed in: SettingsForm goes on to the main window's tabs.
    /// </summary>
    private void OnRegisterComplete(string result)
    {
        if (result == EmailStatus.UserValidate.ToString())
        {
            mVerifyPanel.Email = mEmail;
            ShowPage(mVerifyPanel);
        }
        else if (result.Length > 0)
        {
            CMyMessageBox.ShowErrorMessage(ErrorText(result));
        }
    }

    /// <summary>
    /// Signed out: the welcome page, with the sign-in and sign-up pages empty as on a first start.
    /// </summary>
    private void OnLogoutComplete(string result)
    {
        if (result.Length == 0)
        {
            mSignInPanel.Clear();
            mSignUpPanel.Clear();
            ShowSignInPage();
        }
        else
            CMyMessageBox.ShowErrorMessage(ErrorText(result));
    }

    /// <summary>
    /// The password the password-changed panel signs in with, kept on the sign-in page should that
    /// sign-in fail.
    /// </summary>
    public void SetPassword(string password)
    {
        mPassword = password;
        mSignInPanel.Password = password;
    }

    /// <summary>
    /// The password was changed elsewhere: the window gives way to the password-changed panel, with
    /// the sign-in page for this account behind it.
    /// </summary>
    public void LoginStateForPWChanged()
    {
        mEmail = CcdManager.Instance.UserName;
        mSignInPanel.Email = mEmail;
        mSignInPanel.Password = string.Empty;
        foreach (Control control in Controls)
            control.Visible = control == mSignInPanel;
        if (Owner != null)
            Owner.Hide();
    }

    /// <summary>Whether Docs save-and-go is on, as last applied.</summary>
    public bool IsDocSNG
    {
        get { return UtilFuncs.DocsEnable; }
    }

    public bool IsIOACChecked
    {
        get { return mControlPanel.IsIOACChecked; }
    }

    /// <summary>
    /// Shows the tab the controller switched to (the controller shows the control panel and the
    /// cloud-node panels itself) in place of the welcome and account pages.
    /// </summary>
    public void ChangeState(StateEvent state)
    {
        foreach (Control page in new Control[] { mWelcomePanel, mSignInPanel, mSignUpPanel, mVerifyPanel })
            if (page != null)
                page.Hide();
        mTabController.Show();
        if (state == StateEvent.DeviceMgr)
        {
            mControlPanel.Hide();
            mCloudNodeManager.Hide();
            mCloudNodeWizard.Hide();
            mDevicePanel.Show();
        }
        else if (state == StateEvent.ForceDisablePSN)
        {
            mControlPanel.IsCloudPCChecked = false;
            mControlPanel.UpdateItemCheckedDict();
        }
    }

    public void SetControlPage()
    {
        mTabController.Page = CTabButton.SelectState.ControlPanel;
    }

    public bool IsNormalTypeApply()
    {
        return mTabController.ControlPanelLayout == ControlPanelType.Normal;
    }

    /// <summary>True while the control panel is on screen: its unapplied choices must stay.</summary>
    public bool IsSyncPanelState()
    {
        return Visible && mControlPanel.Visible;
    }

    /// <summary>
    /// Another program (hWnd) asks for a service, by its IconType: its switch is turned on and
    /// applied. False for a service the control panel does not have.
    /// </summary>
    public bool EnableService(int hWnd, int service)
    {
        switch ((IconType)service)
        {
            case IconType.Camera: mControlPanel.IsCameraRollChecked = true; break;
            case IconType.CloudPC: mControlPanel.IsCloudPCChecked = true; break;
            case IconType.DocSNG: mControlPanel.IsDocSNGCheckedWhenTutorial = true; break;
            case IconType.RemoteFile: mControlPanel.IsRemoteFileChecked = true; break;
            default: return false;
        }
        mControlPanel.ApplySetting();
        return true;
    }

    /// <summary>Reads the settings back from the CCD; ResetSettingsComplete shows them.</summary>
    public void ResetSettings()
    {
        AsyncOperations.Instance.ResetSettings();
    }

    public void ResetSettingsComplete(string result, bool enableCameraRoll, bool enableRemoteFile)
    {
        if (!string.IsNullOrEmpty(result))
            CMyMessageBox.ShowErrorMessage(result);
        mControlPanel.Reset(enableCameraRoll, enableRemoteFile);
        mControlPanel.UpdateItemCheckedDict();
        mTabController.Page = mTabController.Page;
        if (UtilFuncs.IsFirstRun())
            ShowTutorial();
    }

    /// <summary>
    /// The first run's tutorial over the main window: the setup type, then for a customized setup
    /// a page a service; the choices are applied as the control panel's.
    /// </summary>
    private void ShowTutorial()
    {
        mTutorial = new BaseTutorialPanel[] { new TutorialSetupPanel(), new PicStreamTutorialPanel(), new CloudTutorialPanel(), new DocsTutorialPanel(), new RemoteFilesTutorialPanel() };
        foreach (BaseTutorialPanel page in mTutorial)
        {
            page.Location = mTabController.Location;
            page.Next_Click = delegate { ShowTutorialStep(mTutorialStep + 1); };
            page.Previous_Click = delegate { ShowTutorialStep(mTutorialStep - 1); };
            page.Hide();
            Controls.Add(page);
        }
        IsDuringTutorial = true;
        mIcon.SetTourItem(false);
        ShowTutorialStep(0);
    }

    private void ShowTutorialStep(int step)
    {
        bool express = ((TutorialSetupPanel)mTutorial[0]).IsExpressSetup;
        if (step < mTutorial.Length && !(step == 1 && express))
        {
            mTutorialStep = step;
            foreach (BaseTutorialPanel page in mTutorial)
                page.Visible = page == mTutorial[step];
            mTutorial[step].BringToFront();
            return;
        }
        mTutorial[mTutorialStep].Hide();
        IsDuringTutorial = false;
        mIcon.SetTourItem(true);
        SetControlPage();
        mControlPanel.IsCameraRollChecked = express || ((PicStreamTutorialPanel)mTutorial[1]).IsEnabled;
        mControlPanel.IsCloudPCChecked = ((CloudTutorialPanel)mTutorial[2]).IsEnabled;
        mControlPanel.IsDocSNGCheckedWhenTutorial = express && UtilFuncs.IsOfficeVersionSupport() || ((DocsTutorialPanel)mTutorial[3]).IsEnabled;
        mControlPanel.IsRemoteFileChecked = express || ((RemoteFilesTutorialPanel)mTutorial[4]).IsEnabled;
        mControlPanel.ApplySetting();
    }

    private void ApplySettingsComplete(string result)
    {
        if (!string.IsNullOrEmpty(result))
        {
            CMyMessageBox.ShowErrorMessage(result);
            mControlPanel.ItemsRestore();
        }
        else
            mControlPanel.UpdateItemCheckedDict();
    }

    /// <summary>
    /// The tray's Tour: the experience tour over the main window, from linking a mobile device on
    /// to PicStream and Remote Files; each panel's Experience button goes on to the next, Show
    /// ends it on the control panel, Finish ends it where it was.
    /// </summary>
    private void ShowTour()
    {
        if (mLinkTour == null)
        {
            mLinkTour = new LinkTourPanel();
            mPicStreamTour = new PicStreamTourPanel();
            mRemoteFilesTour = new RemoteFilesTourPanel();
            mLinkTour.ShowPrevious(false);
            mLinkTour.Skip_Click = mLinkTour.Finish_Click = delegate { ShowTourPanel(mPicStreamTour); };
            mPicStreamTour.Experience_Click = delegate { ShowTourPanel(mRemoteFilesTour); };
            mRemoteFilesTour.Experience_Click = delegate { ShowTourPanel(mLinkTour); };
            mPicStreamTour.Finish_Click = mRemoteFilesTour.Finish_Click = delegate { EndTour(false); };
            mPicStreamTour.Show_Click = mRemoteFilesTour.Show_Click = delegate { EndTour(true); };
            foreach (Control tour in new Control[] { mLinkTour, mPicStreamTour, mRemoteFilesTour })
            {
                tour.Location = mTabController.Location;
                tour.Hide();
                Controls.Add(tour);
            }
        }
        IsExperienceTour = true;
        mIcon.SetTourItem(false);
        ShowTourPanel(mLinkTour);
        UtilFuncs.PostMsgToItself(1323, 0, 0);
    }

    private void ShowTourPanel(Control tour)
    {
        mLinkTour.Stop();
        mPicStreamTour.Stop();
        mRemoteFilesTour.Stop();
        foreach (Control panel in new Control[] { mLinkTour, mPicStreamTour, mRemoteFilesTour })
            panel.Visible = panel == tour;
        tour.BringToFront();
        if (tour == mLinkTour) mLinkTour.Start();
        else if (tour == mPicStreamTour) mPicStreamTour.Start();
        else mRemoteFilesTour.Start();
    }

    private void EndTour(bool showControlPanel)
    {
        ShowTourPanel(mLinkTour);
        mLinkTour.Stop();
        mLinkTour.Hide();
        IsExperienceTour = false;
        mIcon.SetTourItem(true);
        if (showControlPanel)
            SetControlPage();
    }

    public void UpdateDocSNG()
    {
        mTabController.UpdateDocSNG();
    }

    public void UpdateIOAC()
    {
        mControlPanel.UpdateIOACStatus();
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
        mTabController.Page = CTabButton.SelectState.CloudNodeManagement;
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

    /// <summary>
    /// Tells a running migration to the cloud node that the user signs out or changed his password;
    /// with none running there is nothing to tell.
    /// </summary>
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
