/*
 * Hosts the setup window's top tab strip and decides which of four panels supplied by the caller
 * is visible: control panel, device manager, cloud-node manager or cloud-node wizard. Tab clicks
 * go through OnClickTabButton, which hides every panel and then routes to ControlPanelState,
 * DeviceMgrState or CloudNodeState, each of which reports the new state to the parent SetupForm.
 * Events raised by the manager and wizard panels drive the cloud-node flow: OnLaunchWizard
 * connects to the chosen device and opens the wizard, OnGoBackMgr picks where to return, and
 * OnStartConfiguringCloudNode and OnCloudNodeConfigured open and close a configuration run. The
 * static IsCloudNodeBeingConfigured flag and mCurrentCloudNode are the shared state these paths
 * read. The controller also hosts the sign-out link, the account icon and a product-registration
 * banner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using LocalDevice;
using LocalDeviceDiscovery;
using pellelia;

public class CTabController : Panel
{
	/// <summary>
	/// Signature used to marshal InitWizard onto the UI thread when a delayed connection result
	/// arrives on another thread.
	/// </summary>
	private delegate void Init(LocalDeviceInfo device);

	private delegate void dl_ChangeStateToWizard(bool isShow);

	/// <summary>
	/// Signature used to queue OnGoBackMgr onto the UI thread after a delayed connection fails.
	/// </summary>
	private delegate void dl_GoBackMgr();

	/// <summary>
	/// Static, so it is shared by every instance. OnStartConfiguringCloudNode sets it, and
	/// OnCloudNodeConfigured and the constructor clear it. Tab routing, ShowCloudNdMgPanel and
	/// sign-out read it to leave a running configuration alone.
	/// </summary>
	public static bool IsCloudNodeBeingConfigured = false;
	/// <summary>
	/// Account, Password and LocalDeviceName are handed to the wizard only on the signup-flow path
	/// of OnLaunchWizard and InitWizard.
	/// </summary>
	private string _account;
	private string _password;
	private string _localDeviceName;
	/// <summary>
	/// Optional callback: it receives false when a configuration run starts and true when it ends.
	/// It is null-checked before each call.
	/// </summary>
	public Action<bool> Switch_ExperienceItem;
	/// <summary>
	/// True only after ControlPanelState runs and false after the device-manager or cloud-node
	/// states, so UpdateDocSNG forwards only while the control panel is active.
	/// </summary>
	private bool mIsControlPanelState;
	private SetupForm mParent;
	private CTabButton mTabButton;
	private PictureBox mTopBannerBG;
	private Label mAccountLabel;
	private LinkLabel mSignoutLink;
	private Label mCaptionLabel;
	private PictureBox mAccountPic;
	private ToolTip mAccountToolTip;
	private FlowLayoutPanel flp_RegisterProduct;
	private LinkLabel llb_RegisterProduct;
	private CControlPanel mControlPanel;
	private DevicePanel mDevicePanel;
	private CCloudNodeManage_Panel mCloudNodeMgrPanel;
	private CCloudNodeWizard_Panel mCloudNodeWzdPanel;
	private string mAccountName;
	/// <summary>
	/// Password used for product registration. It comes either from the decrypted stored session or
	/// from the re-entry dialog.
	/// </summary>
	private string mPassword;
	private ControlPanelType mControlPanelType;
	/// <summary>
	/// The tab the controller believes is active. ChangeStateToCloudNodeWizard does nothing unless
	/// this is CloudNodeManagement.
	/// </summary>
	private CTabButton.SelectState mPage;
	private IEnumerable<LocalDeviceInfo> dev;
	private List<LocalDeviceInfo> allDevices;
	private bool mIsWizardPanelShow;
	/// <summary>
	/// Device currently being set up through the wizard, or null for none. Unlinking, removal from
	/// the manager and several return-to-manager paths clear it.
	/// </summary>
	private LocalDeviceInfo mCurrentCloudNode;
	/// <summary>
	/// True only while the wizard's GoBackMgr runs during sign-out. OnGoBackMgr then skips
	/// navigation and only resets the configuring state.
	/// </summary>
	private bool mIsLoginingOut;
	public CTabButton.SelectState Page
	{
		get
		{
			return mPage;
		}
		// Unlike ResetPage, this setter has side effects: it refreshes the registration banner and
		// runs the full tab routing, which hides panels and may start the control-panel switch.
		set
		{
			mPage = value;
			// The banner shows only when the brand check passes and the product is not yet
			// registered.
			flp_RegisterProduct.Visible = (UtilFuncs.IsAlririoGroupBrand && !UtilFuncs.IsProductRegistered());
			OnClickTabButton(mPage);
		}
	}

	public LocalDeviceInfo CurrentCloudNode
	{
		get
		{
			return mCurrentCloudNode;
		}
		set
		{
			mCurrentCloudNode = value;
		}
	}

	public void EnableAlririoCloudPage(bool enable)
	{
		mTabButton.EnableAlririoCloudPage(enable);
	}

	public string Account
	{
		get
		{
			return _account;
		}
		set
		{
			_account = value;
		}
	}

	public string Password
	{
		get
		{
			return _password;
		}
		set
		{
			_password = value;
		}
	}

	public string LocalDeviceName
	{
		get
		{
			return _localDeviceName;
		}
		set
		{
			_localDeviceName = value;
		}
	}

	/// <summary>
	/// Each Panel argument is cast to a concrete panel type, so passing a different type throws
	/// InvalidCastException. The constructor subscribes to the panels' events and lays out every
	/// child in DPI-scaled units.
	/// </summary>
	public CTabController(SetupForm parent, Panel controlPanel, Panel deviceMgr, Panel cloudNodeMgr, Panel cloudNodeWzd)
	{
		ComponentResourceManager ComponentResourceManager = new ComponentResourceManager(typeof(ResourceForm));
		mParent = parent;
		mTopBannerBG = new PictureBox();
		mTabButton = new CTabButton();
		mAccountPic = new PictureBox();
		mAccountLabel = new Label();
		mSignoutLink = new LinkLabel();
		mAccountToolTip = new ToolTip();
		mControlPanel = (CControlPanel)controlPanel;
		mDevicePanel = (DevicePanel)deviceMgr;
		mDevicePanel.Unlink_Click += UnlinkDevice;
		mDevicePanel.Device_Update += DeviceUpdated;
		mCloudNodeMgrPanel = (CCloudNodeManage_Panel)cloudNodeMgr;
		mCloudNodeMgrPanel.OnLaunchWizardEvent += OnLaunchWizard;
		mCloudNodeWzdPanel = (CCloudNodeWizard_Panel)cloudNodeWzd;
		mCloudNodeWzdPanel.OnGoBackMgrEvent += OnGoBackMgr;
		mCloudNodeWzdPanel.OnCloudNodeConfigured += OnCloudNodeConfigured;
		mCloudNodeWzdPanel.OnStartConfiguringCloudNode += OnStartConfiguringCloudNode;
		mCloudNodeWzdPanel.OnRemoveDeviceLabel += OnRemoveDeviceLabel;
		mCloudNodeWzdPanel.OnLaunchWizardEvent += OnLaunchWizard;
		BackColor = Color.FromArgb(250, 250, 250);
		Controls.Add(mAccountLabel);
		Controls.Add(mTabButton);
		Controls.Add(mTopBannerBG);
		Controls.Add(mAccountPic);
		Controls.Add(mSignoutLink);
		VisibleChanged += PanelVisibleChanged;
		Margin = new Padding(0);
		Name = "panel1";
		// Each design size is multiplied by DpiRate. For example, at a rate of 1.5 the panel
		// becomes 1095 by 124 pixels, because the int casts truncate 124.5.
		Size = new Size((int)(DPIAware.DpiRate() * 730.0), (int)(DPIAware.DpiRate() * 83.0));
		Location = new Point((int)(DPIAware.DpiRate() * 14.0), (int)(DPIAware.DpiRate() * 45.0));
		TabIndex = 3;
		mTopBannerBG.Location = new Point((int)(DPIAware.DpiRate() * 0.0), (int)(DPIAware.DpiRate() * 0.0));
		mTopBannerBG.Name = "mTopBannerBG";
		// The banner takes its width from the panel width set just above, so this line must stay
		// after the Size assignment.
		mTopBannerBG.Size = new Size(Size.Width, (int)(DPIAware.DpiRate() * 43.0));
		mTopBannerBG.BackgroundImage = ImageResourceManager.GetImage("topbar_tabs_bg");
		mTopBannerBG.BackgroundImageLayout = ImageLayout.Stretch;
		mTabButton.Location = new Point((int)(DPIAware.DpiRate() * 50.0), (int)(DPIAware.DpiRate() * 8.0));
		mTabButton.Name = "mControlPanelButton";
		mTabButton.Size = new Size((int)(DPIAware.DpiRate() * 630.0), (int)(DPIAware.DpiRate() * 27.0));
		mTabButton.CtrlPanelSelected();
		mTabButton.Font = MyFont.Bold();
		mTabButton.BackColor = Color.FromArgb(240, 240, 240);
		mIsWizardPanelShow = false;
		// Starts with the narrow two-tab layout and the cloud panels hidden.
		ShowCloudNdMgPanel(false);
		mAccountLabel.ForeColor = MyColor.Black;
		mAccountLabel.TabIndex = 6;
		mAccountLabel.Font = MyFont.Regular(9f);
		mAccountLabel.Name = "mAccountLabel";
		mAccountLabel.Text = "Test@vendor.example";
		mAccountLabel.AutoSize = true;
		mAccountLabel.Size = new Size((int)(DPIAware.DpiRate() * 180.0), (int)(DPIAware.DpiRate() * 20.0));
		mAccountLabel.TextAlign = ContentAlignment.MiddleRight;
		mAccountLabel.BackColor = Color.FromArgb(250, 250, 250);
		mSignoutLink.AutoSize = true;
		mSignoutLink.Text = LocalizedText.SignOut;
		mSignoutLink.ForeColor = MyColor.Black;
		mSignoutLink.LinkColor = MyColor.LinkColor;
		mSignoutLink.ActiveLinkColor = MyColor.ActiveLinkColor;
		mSignoutLink.TabIndex = 6;
		mSignoutLink.Font = MyFont.Regular(9f);
		mSignoutLink.Name = "SignoutLink";
		mSignoutLink.LinkClicked += llb_SignOut_LinkClicked;
		mSignoutLink.TextAlign = ContentAlignment.MiddleRight;
		mSignoutLink.BackColor = Color.FromArgb(250, 250, 250);
		mTabButton.OnClickedEvent += OnClickTabButton;
		mAccountPic.BackgroundImage = ImageResourceManager.GetImage("btn_account_n");
		mAccountPic.BackColor = Color.Transparent;
		mAccountPic.Name = "mAccountPic";
		mAccountPic.Size = new Size((int)(DPIAware.DpiRate() * 16.0), (int)(DPIAware.DpiRate() * 16.0));
		mAccountPic.TabIndex = 7;
		mAccountPic.TabStop = false;
		mAccountPic.Click += OnAccountPicClick;
		mAccountPic.MouseHover += OnAccountPicMouseHover;
		mAccountPic.MouseLeave += OnAccountPicMouseLeave;
		mAccountPic.BringToFront();
		mAccountPic.Cursor = Cursors.Hand;
		mAccountToolTip.AutoPopDelay = 1000;
		mAccountToolTip.InitialDelay = 500;
		mAccountToolTip.ReshowDelay = 500;
		mAccountToolTip.ShowAlways = false;
		mAccountToolTip.SetToolTip(mAccountPic, LocalizedText.EditProfile);
		// Positions depend on Width and on the widths of the AutoSize controls at this point. Text
		// changes later call SetAccountLabelLoc again.
		SetAccountLabelLoc();
		mIsLoginingOut = false;
		mCurrentCloudNode = null;
		mPage = CTabButton.SelectState.DevicaManager;
		// Resetting the static flag here also clears it for any other instance.
		IsCloudNodeBeingConfigured = false;
		flp_RegisterProduct = new FlowLayoutPanel();
		llb_RegisterProduct = new LinkLabel();
		flp_RegisterProduct.AutoSize = true;
		flp_RegisterProduct.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		flp_RegisterProduct.BackgroundImage = ImageResourceManager.GetImage("ic_install_hint");
		flp_RegisterProduct.BackgroundImageLayout = ImageLayout.Stretch;
		flp_RegisterProduct.Controls.Add(llb_RegisterProduct);
		flp_RegisterProduct.FlowDirection = FlowDirection.RightToLeft;
		flp_RegisterProduct.Location = new Point((int)(DPIAware.DpiRate() * 20.0), (int)(DPIAware.DpiRate() * 48.0));
		flp_RegisterProduct.MinimumSize = new Size((int)(DPIAware.DpiRate() * 412.0), (int)(DPIAware.DpiRate() * 23.0));
		flp_RegisterProduct.Name = "flp_RegisterProduct";
		flp_RegisterProduct.Size = new Size((int)(DPIAware.DpiRate() * 412.0), (int)(DPIAware.DpiRate() * 23.0));
		// The banner stays hidden until Page is set or a registration attempt completes.
		flp_RegisterProduct.Visible = false;
		llb_RegisterProduct.AutoSize = true;
		llb_RegisterProduct.Font = MyFont.Regular(9f);
		llb_RegisterProduct.ForeColor = MyColor.Black;
		llb_RegisterProduct.BackColor = Color.Transparent;
		llb_RegisterProduct.LinkColor = Color.FromArgb(87, 167, 233);
		llb_RegisterProduct.Location = new Point(3, 4);
		llb_RegisterProduct.Margin = new Padding(0, 0, 20, 0);
		llb_RegisterProduct.MaximumSize = new Size((int)(DPIAware.DpiRate() * 405.0), (int)(DPIAware.DpiRate() * 57.0));
		llb_RegisterProduct.MinimumSize = new Size(0, (int)(DPIAware.DpiRate() * 23.0));
		llb_RegisterProduct.Name = "llb_RegisterProduct";
		// The link text is appended last, after four spaces, so the search below finds it at the
		// end of the string.
		llb_RegisterProduct.Text = LocalizedText.RegisterProductDescription + "    " + LocalizedText.RegisterProduct;
		llb_RegisterProduct.TextAlign = ContentAlignment.MiddleLeft;
		llb_RegisterProduct.LinkClicked += RegisterProduct;
		// LastIndexOf gives a UTF-16 index, which is converted to a text-element count. For
		// example, a Text of "Abc    Reg" gives index 7, a count of 7 and a length of 3, so
		// Links.Add(7, 3) is called. A negative index adds no link.
		int linkStart = llb_RegisterProduct.Text.LastIndexOf(LocalizedText.RegisterProduct);
		if (linkStart >= 0)
		{
			linkStart = new StringInfo(llb_RegisterProduct.Text.Substring(0, linkStart)).LengthInTextElements;
			int linkLength = new StringInfo(LocalizedText.RegisterProduct).LengthInTextElements;
			if (linkStart >= 0 && linkLength > 0)
			{
				llb_RegisterProduct.Links.Add(linkStart, linkLength);
			}
		}
		Controls.Add(flp_RegisterProduct);
		// Delegate.Combine appends this handler, so callbacks already registered on the singleton
		// keep firing.
		AsyncOperations.Instance.RegisterPorductCompleted = (Action<bool>)Delegate.Combine(AsyncOperations.Instance.RegisterPorductCompleted, new Action<bool>(RegisterProductCompleted));
	}

	/// <summary>
	/// Runs on the UI thread after the 500 ms worker finishes. It refreshes the control panel's
	/// statuses and cloud-item style before hiding the other three panels and showing it.
	/// </summary>
	public void ControlPanelState()
	{
		mTabButton.CtrlPanelSelected();
		mIsControlPanelState = true;
		mParent.ChangeState(StateEvent.ControlPanel);
		mControlPanel.UpdateIOACStatus();
		mControlPanel.UpdateDocSNGStatus();
		mControlPanel.InvokeSetCloudItemStyle();
		mDevicePanel.Hide();
		mCloudNodeMgrPanel.Hide();
		mCloudNodeWzdPanel.Hide();
		mControlPanel.Show();
		mPage = CTabButton.SelectState.ControlPanel;
	}

	/// <summary>
	/// Shows no panel directly. It only highlights the tab, records the page, notifies the parent
	/// and requests a linked-device refresh.
	/// </summary>
	public void DeviceMgrState()
	{
		mTabButton.DevMgrSelected();
		mIsControlPanelState = false;
		mPage = CTabButton.SelectState.DevicaManager;
		mParent.ChangeState(StateEvent.DeviceMgr);
		AsyncOperations.Instance.UpdateLinkedDevices();
	}

	public void CloudNodeState()
	{
		// Returns without changing the tab or the page when the user is neither logged in nor in
		// the signup flow.
		if (!CcdManager.Instance.IsLoggedIn && !UtilFuncs.EnterOrbeSignupFlow)
		{
			Logger.Instance.WriteLine("----IsLoggedIn: false, EnterOrbeSignupFlow: false");
			return;
		}
		mTabButton.CloudNdMgrSelected();
		mIsControlPanelState = false;
		mParent.ChangeState(StateEvent.CloudNodeMgr);
		mCloudNodeMgrPanel.AccountName = CcdManager.Instance.UserName;
		mControlPanel.Hide();
		mDevicePanel.Hide();
		// If the account already has a cloud node, the wizard is shown. Otherwise the manager is
		// shown only when a node was discovered, none is selected, and IsPSNEnabledCache or the
		// signup flow is set. If neither holds, both cloud panels stay hidden but the page is
		// still recorded as CloudNodeManagement.
		if (CcdManager.Instance.HasCloudNode)
		{
			mCloudNodeMgrPanel.Hide();
			mCloudNodeWzdPanel.Show();
			mIsWizardPanelShow = true;
			mCloudNodeWzdPanel.UpdateCloudPCState();
			LocalDeviceInfo currentNode = mCurrentCloudNode;
			// With no selected node, the wizard is initialised in mode 3, unless it is waiting for
			// a device to be added or is out of the intranet.
			if (currentNode == null)
			{
				CCloudNodeWizard_Panel wizardPanel = mCloudNodeWzdPanel;
				if (!wizardPanel.WaitingForDeviceToBeAdded && !wizardPanel.OutOfIntranet)
				{
					wizardPanel.initWizard(null, 3);
				}
			}
			else
			{
				CCloudNodeWizard_Panel wizardPanel = mCloudNodeWzdPanel;
				// With a selected node, the wizard is re-initialised in mode 2 only when it is out
				// of the intranet.
				if (wizardPanel.OutOfIntranet)
				{
					wizardPanel.initWizard(currentNode, 2);
				}
			}
		}
		else if (mCloudNodeMgrPanel.IsDiscovedCloudNode && mCurrentCloudNode == null && (CcdManager.Instance.IsPSNEnabledCache || UtilFuncs.EnterOrbeSignupFlow))
		{
			mCloudNodeWzdPanel.Hide();
			mCloudNodeMgrPanel.Show();
			mCloudNodeMgrPanel.SelectFirstDevice();
			Logger.Instance.WriteLine("----Show CloudNodeMgrPanel: 1");
			mIsWizardPanelShow = false;
			mCurrentCloudNode = null;
		}
		mAccountLabel.Text = CcdManager.Instance.UserName;
		// The account label's AutoSize width follows the new user name, so the chain is
		// re-aligned.
		SetAccountLabelLoc();
		mPage = CTabButton.SelectState.CloudNodeManagement;
	}

	public void ItemsRestore()
	{
		mControlPanel.ItemsRestore();
	}

	public void UpdateDocSNG()
	{
		if (mIsControlPanelState)
		{
			mControlPanel.UpdateDocSNGStatus();
		}
	}

	/// <summary>
	/// The tab button is hidden during the re-layout and shown again at the end. Both layouts are
	/// centred on the 730-unit panel: at rate 1 the wide one spans 50 to 680 and the narrow one 155
	/// to 575, and both midpoints are 365.
	/// </summary>
	public void ShowCloudNdMgPanel(bool isShow)
	{
		mTabButton.Hide();
		mTabButton.ShowCloudNdMgrBtn(isShow);
		if (isShow)
		{
			mTabButton.Location = new Point((int)(DPIAware.DpiRate() * 50.0), (int)(DPIAware.DpiRate() * 8.0));
			mTabButton.Size = new Size((int)(DPIAware.DpiRate() * 630.0), (int)(DPIAware.DpiRate() * 27.0));
			// While a configuration run is active, the wizard or manager choice is left as it is.
			if (!IsCloudNodeBeingConfigured)
			{
				if (CcdManager.Instance.HasCloudNode)
				{
					ChangeStateToCloudNodeWizard(true);
					if (mCurrentCloudNode == null)
					{
						mCloudNodeWzdPanel.initWizard(null, 3);
					}
				}
				else
				{
					// The node is cleared first because ChangeStateToCloudNodeWizard(false) shows
					// the manager only when mCurrentCloudNode is null.
					if (mCurrentCloudNode != null)
					{
						mCurrentCloudNode = null;
					}
					ChangeStateToCloudNodeWizard(false);
				}
			}
		}
		else
		{
			mTabButton.Location = new Point((int)(DPIAware.DpiRate() * 155.0), (int)(DPIAware.DpiRate() * 8.0));
			mTabButton.Size = new Size((int)(DPIAware.DpiRate() * 420.0), (int)(DPIAware.DpiRate() * 27.0));
			mCloudNodeMgrPanel.Hide();
			mCloudNodeWzdPanel.Hide();
			mIsWizardPanelShow = false;
		}
		mTabButton.Show();
		Logger.Instance.WriteLine("----CTabController::ShowCloudNdMgPanel: 0");
	}

	/// <summary>
	/// Ignored unless the cloud-node tab is the current page, and it returns silently on a non-UI
	/// thread without marshalling. The manager is shown only when isWizard is false, the account
	/// has no cloud node and no node is selected. For example, isWizard false with HasCloudNode
	/// true still shows the wizard. If no node exists but one is selected, nothing changes.
	/// </summary>
	public void ChangeStateToCloudNodeWizard(bool isWizard)
	{
		if (mPage != CTabButton.SelectState.CloudNodeManagement)
		{
			Logger.Instance.WriteLine("----CTabController::ChangeStateToCloudNodeWizard, return");
		}
		else
		{
			if (InvokeRequired)
			{
				return;
			}
			mIsWizardPanelShow = isWizard;
			if (!isWizard && !CcdManager.Instance.HasCloudNode)
			{
				if (mCurrentCloudNode == null)
				{
					mCloudNodeWzdPanel.Hide();
					mCloudNodeMgrPanel.Show();
					mCloudNodeMgrPanel.SelectFirstDevice();
					Logger.Instance.WriteLine("----Show CloudNodeMgrPanel: 3");
				}
			}
			else
			{
				mCloudNodeWzdPanel.UpdateCloudPCState();
				mCloudNodeMgrPanel.Hide();
				mCloudNodeWzdPanel.Show();
				mIsWizardPanelShow = true;
			}
		}
	}

	public ControlPanelType ControlPanelLayout
	{
		set
		{
			mControlPanel.LayoutType = value;
		}
		get
		{
			return mControlPanel.LayoutType;
		}
	}

	private void ReleaseResources()
	{
	}

	/// <summary>
	/// Changes only the field; no panel is shown or hidden.
	/// </summary>
	public void ResetPage()
	{
		mPage = CTabButton.SelectState.DevicaManager;
	}

	private void OnClickTabButton(CTabButton.SelectState state)
	{
		// Every panel is hidden first, so each branch starts from a blank area.
		mDevicePanel.Hide();
		mControlPanel.Hide();
		mCloudNodeMgrPanel.Hide();
		mCloudNodeWzdPanel.Hide();
		mAccountLabel.Text = CcdManager.Instance.UserName;
		SetAccountLabelLoc();
		if (state == CTabButton.SelectState.DevicaManager)
		{
			DeviceMgrState();
		}
		else if (state == CTabButton.SelectState.ControlPanel)
		{
			mTabButton.CtrlPanelSelected();
			// The worker only waits, and the switch happens in its completion handler, which
			// BackgroundWorker raises on the UI thread that started it. The waiting dialog is
			// closed there.
			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += SwitchToControlPanelRun;
			worker.RunWorkerCompleted += SwitchToControlPanelComplete;
			worker.RunWorkerAsync();
			UtilFuncs.MainWaitingDialog.ShowWaiting();
		}
		else if (state == CTabButton.SelectState.CloudNodeManagement)
		{
			// Falls back to the device manager only when all of these hold: no cloud node, no
			// selected node, no configuration running, and either no node is discovered or both
			// IsPSNEnabledCache and the signup flow are off. For example, a node that was not
			// discovered with IsPSNEnabledCache true still falls back.
			if (!CcdManager.Instance.HasCloudNode && ((!CcdManager.Instance.IsPSNEnabledCache && !UtilFuncs.EnterOrbeSignupFlow) || !mCloudNodeMgrPanel.IsDiscovedCloudNode) && mCurrentCloudNode == null && !IsCloudNodeBeingConfigured)
			{
				Logger.Instance.WriteLine("----switch the current tab to devicemgr forcefully");
				ShowCloudNdMgPanel(false);
				DeviceMgrState();
			}
			else
			{
				CloudNodeState();
			}
		}
	}

	private void OnAccountPicClick(object sender, EventArgs e)
	{
		UtilFuncs.ShowUrl("http://account.vendor.example");
	}

	private void OnAccountPicMouseLeave(object sender, EventArgs e)
	{
		mAccountPic.BackgroundImage = ImageResourceManager.GetImage("btn_account_n");
	}

	private void OnAccountPicMouseHover(object sender, EventArgs e)
	{
		mAccountPic.BackgroundImage = ImageResourceManager.GetImage("btn_account_h");
	}

	/// <summary>
	/// Sign-out needs one confirmation, or two while a cloud node is being configured. Both
	/// accepted paths post message 1127 to the window.
	/// </summary>
	private void llb_SignOut_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		string text = null;
		DialogResult result;
		try
		{
			result = CMyMessageBox.Show(LocalizedText.MsgLogoutCheck, LocalizedText.SignOut, DlgIconType.question, DialogType.normal, false, null, MsgBoxBtnType.OKCancel);
			if (result != DialogResult.OK)
			{
				return;
			}
			if (IsCloudNodeBeingConfigured)
			{
				result = CMyMessageBox.Show(LocalizedText.MsgCloseAP, LocalizedText.SignOut, DlgIconType.question, DialogType.normal, false, null, MsgBoxBtnType.OKCancel);
				if (result != DialogResult.OK)
				{
					return;
				}
				// The flag spans only the synchronous GoBackMgr call, so any return to the manager
				// during it skips navigation.
				mIsLoginingOut = true;
				mCloudNodeWzdPanel.GoBackMgr();
				mIsLoginingOut = false;
				Logger.Instance.WriteLine(Logger.Category.UI, "User click Sign Out button and persist to sign out when Orbe is configured");
				UtilFuncs.PostMsgToItself(1127, 0, 0);
			}
			else
			{
				Logger.Instance.WriteLine(Logger.Category.UI, "User click Sign Out button and persist to sign out");
				UtilFuncs.PostMsgToItself(1127, 0, 0);
			}
		}
		catch (Exception ex)
		{
			text = ex.Message;
			Logger.Instance.WriteLine("User click to sign out failed : " + text);
			// Other exception texts are only logged. A message containing "32202" still posts
			// message 1127, and one containing "9611" shows the SSL error and posts message 1322.
			if (text.Contains("32202"))
			{
				UtilFuncs.PostMsgToItself(1127, 0, 0);
			}
			else if (text.Contains("9611"))
			{
				CMyMessageBox.Show(LocalizedText.MsgSSLError, LocalizedText.AlririoPortal, DlgIconType.warn, DialogType.normal, false, null, MsgBoxBtnType.OK);
				UtilFuncs.PostMsgToItself(1322, 0, 0);
			}
		}
	}

	private void PanelVisibleChanged(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Builds a right-aligned chain on one row: the sign-out link sits 20 scaled units from the
	/// right edge, the account label sits to its left, and the icon to the label's left. For
	/// example, at rate 1 with Width 730, a link 60 wide lands at X 650, a label 120 wide at 530,
	/// and the 16-wide icon at 514.
	/// </summary>
	private void SetAccountLabelLoc()
	{
		int linkLeft = Width - mSignoutLink.Width;
		mSignoutLink.Location = new Point((int)(linkLeft - DPIAware.DpiRate() * 20.0), (int)(DPIAware.DpiRate() * 52.0));
		mAccountLabel.Location = new Point(mSignoutLink.Location.X - mAccountLabel.Width, mSignoutLink.Location.Y);
		mAccountPic.Location = new Point(mAccountLabel.Location.X - mAccountPic.Width, mSignoutLink.Location.Y);
	}

	private void RegisterProduct(object sender, LinkLabelLinkClickedEventArgs e)
	{
		string accountName = CcdManager.Instance.UserName;
		StringBuilder stringBuilder = new StringBuilder(100);
		// Reads the Session value from the Info section of the info file into a 100-character
		// buffer. It is then decrypted with the account name.
		Module1.GetPrivateProfileString("Info", "Session", string.Empty, stringBuilder, 100u, UtilFuncs.GetRaldaVelInfoFileFullPath());
		// mPassword is overwritten even when the result is empty, so an earlier password is not
		// reused.
		string password = (mPassword = UtilFuncs.Decrypt(stringBuilder.ToString(), accountName));
		// If nothing usable is stored, the re-entry dialog is shown. The check below sees a
		// password only if ReenterPassword has already filled mPassword by then; otherwise no
		// registration is attempted.
		if (string.IsNullOrEmpty(password))
		{
			ReenterPasswordForm content = new ReenterPasswordForm();
			content.ReenterPassword = (Action<string>)Delegate.Combine(content.ReenterPassword, new Action<string>(ReenterPassword));
			TranslucentDialog dialog = new TranslucentDialog(content);
			dialog.Owner = (Form)Parent;
			dialog.ShowDialogBox("small_dialogdialog", false, null);
		}
		if (!string.IsNullOrEmpty(mPassword))
		{
			AsyncOperations.Instance.RegisterProduct(accountName, mPassword);
		}
	}

	/// <summary>
	/// Empty input is ignored, so mPassword keeps its previous value.
	/// </summary>
	private void ReenterPassword(string password)
	{
		if (!string.IsNullOrEmpty(password))
		{
			mPassword = password;
		}
	}

	/// <summary>
	/// The banner is refreshed first so it disappears once registration succeeds. A false result
	/// shows the incorrect-password text as both title and body.
	/// </summary>
	private void RegisterProductCompleted(bool result)
	{
		flp_RegisterProduct.Visible = (UtilFuncs.IsAlririoGroupBrand && !UtilFuncs.IsProductRegistered());
		if (result)
		{
			MessageDialog.ShowMessage(LocalizedText.RegisterProductSuccessTitle, LocalizedText.RegisterProductSuccessDescription, DlgIconType.info, MsgBoxBtnType.OK);
		}
		else
		{
			MessageDialog.ShowMessage(LocalizedText.MsgPasswordIncorrect, LocalizedText.MsgPasswordIncorrect, DlgIconType.error, MsgBoxBtnType.OK);
		}
	}

	/// <summary>
	/// Runs on a pool thread and only delays the tab switch by 500 ms.
	/// </summary>
	private void SwitchToControlPanelRun(object o, DoWorkEventArgs e)
	{
		Thread.Sleep(500);
	}

	private void SwitchToControlPanelComplete(object o, RunWorkerCompletedEventArgs e)
	{
		ControlPanelState();
		UtilFuncs.MainWaitingDialog.CloseWaiting();
	}

	/// <summary>
	/// Marks configuration as started before connecting, which disables the cloud tab and hides
	/// sign-out. Every failure path ends in OnGoBackMgr, which clears that state again.
	/// </summary>
	private void OnLaunchWizard(LocalDeviceInfo dv)
	{
		UtilFuncs.CloudNodeInstance.StopForceProbe();
		Logger.Instance.WriteLine("----StopForceProbe, OnLaunchWizard");
		OnStartConfiguringCloudNode();
		mCloudNodeMgrPanel.Hide();
		mCloudNodeWzdPanel.ShowLoading();
		mCurrentCloudNode = dv;
		mCloudNodeWzdPanel.connectError = "";
		// A device with no MDnsDevice triggers a disconnect warning. Cancelling returns to the
		// manager before any connection is tried.
		if (mCurrentCloudNode.MDnsDevice == null)
		{
			Point location = Location;
			if (CMyMessageBox.Show(LocalizedText.WillBeDisconnected, LocalizedText.AlririoPortal, DlgIconType.info, DialogType.normal, false, location, MsgBoxBtnType.OKCancel) != DialogResult.OK)
			{
				OnGoBackMgr();
				return;
			}
		}
		// Every error branch below follows the same order: reconnect the last WLAN profile if one
		// is known, show a message with its code substituted for the placeholder, then return. The
		// codes are 1, 32, 33 and 28.
		LocalDeviceDiscoveryConnectResult connectResult = UtilFuncs.CloudNodeInstance.Connect(((Device)mCurrentCloudNode).UUID, true);
		if (connectResult == LocalDeviceDiscoveryConnectResult.RESULT_ERROR)
		{
			Logger.Instance.WriteLine("----OnLaunchWizard: ConnectResult->RESULT_ERROR");
			LocalDeviceInfo cloudNode = mCurrentCloudNode;
			if (cloudNode != null && cloudNode.LastConnectedProfile != null)
			{
				Logger.Instance.WriteLine("----ConnectLastWLanProfile after OnLaunchWizard->RESULT_ERROR");
				UtilFuncs.CloudNodeInstance.ConnectLastWLanProfile(((Device)mCurrentCloudNode).UUID, false);
			}
			Point location2 = Location;
			CMyMessageBox.Show(LocalizedText.MsgOrbeNotFound.Replace("%Error Code%", 1 + ""), LocalizedText.OrbeNotFound, DlgIconType.error, DialogType.normal, false, location2, MsgBoxBtnType.OK);
			OnGoBackMgr();
		}
		else if (connectResult == LocalDeviceDiscoveryConnectResult.RESULT_OK)
		{
			Logger.Instance.WriteLine("----OnLaunchWizard: ConnectResult->RESULT_OK");
			// An immediate connection needs no Wi-Fi setup, and the wizard starts in mode 0.
			mCloudNodeWzdPanel.NeedToSetupWifi = false;
			Logger.Instance.WriteLine("----OnLaunchWizard, NeedToSetupWifi: " + mCloudNodeWzdPanel.NeedToSetupWifi);
			mCloudNodeMgrPanel.Hide();
			mCloudNodeWzdPanel.Show();
			mIsWizardPanelShow = true;
			if (UtilFuncs.AllowNonAlririoOrbeFlow() && UtilFuncs.EnterOrbeSignupFlow)
			{
				mCloudNodeWzdPanel.initWizard(mCurrentCloudNode, 0, Account, Password, LocalDeviceName);
			}
			else
			{
				mCloudNodeWzdPanel.initWizard(mCurrentCloudNode, 0);
			}
		}
		else if (connectResult == LocalDeviceDiscoveryConnectResult.RESULT_ERROR_NO_WLAN_PROFILE)
		{
			Logger.Instance.WriteLine("----OnLaunchWizard: ConnectResult->RESULT_ERROR_NO_WLAN_PROFILE");
			LocalDeviceInfo cloudNode = mCurrentCloudNode;
			if (cloudNode != null && cloudNode.LastConnectedProfile != null)
			{
				Logger.Instance.WriteLine("----ConnectLastWLanProfile after OnLaunchWizard->RESULT_ERROR_NO_WLAN_PROFILE");
				UtilFuncs.CloudNodeInstance.ConnectLastWLanProfile(((Device)mCurrentCloudNode).UUID, false);
			}
			Point location3 = Location;
			CMyMessageBox.Show(LocalizedText.ConnectToValidWifi, LocalizedText.AlririoPortal, DlgIconType.error, DialogType.normal, false, location3, MsgBoxBtnType.OK);
			OnGoBackMgr();
		}
		else if (connectResult == LocalDeviceDiscoveryConnectResult.RESULT_ERROR_BAND_NOT_SUPPORT)
		{
			Logger.Instance.WriteLine("----OnLaunchWizard: ConnectResult->RESULT_ERROR_BAND_NOT_SUPPORT");
			LocalDeviceInfo cloudNode = mCurrentCloudNode;
			if (cloudNode != null && cloudNode.LastConnectedProfile != null)
			{
				Logger.Instance.WriteLine("----ConnectLastWLanProfile after OnLaunchWizard->RESULT_ERROR_BAND_NOT_SUPPORT");
				UtilFuncs.CloudNodeInstance.ConnectLastWLanProfile(((Device)mCurrentCloudNode).UUID, false);
			}
			Point location4 = Location;
			CMyMessageBox.Show(LocalizedText.WifiBandChannelError + "\r\n" + LocalizedText.MsgFindOtherNetwork.Replace("%Error Code%", 32 + ""), LocalizedText.AlririoPortal, DlgIconType.error, DialogType.normal, false, location4, MsgBoxBtnType.OK);
			OnGoBackMgr();
		}
		else if (connectResult == LocalDeviceDiscoveryConnectResult.RESULT_ERROR_SECURITY_NOT_SUPPORT)
		{
			Logger.Instance.WriteLine("----OnLaunchWizard: ConnectResult->RESULT_ERROR_SECURITY_NOT_SUPPORT");
			LocalDeviceInfo cloudNode = mCurrentCloudNode;
			if (cloudNode != null && cloudNode.LastConnectedProfile != null)
			{
				Logger.Instance.WriteLine("----ConnectLastWLanProfile after OnLaunchWizard->RESULT_ERROR_SECURITY_NOT_SUPPORT");
				UtilFuncs.CloudNodeInstance.ConnectLastWLanProfile(((Device)mCurrentCloudNode).UUID, false);
			}
			Point location5 = Location;
			CMyMessageBox.Show(LocalizedText.WifiSecurityModeError + "\r\n" + LocalizedText.MsgFindOtherNetwork.Replace("%Error Code%", 33 + ""), LocalizedText.AlririoPortal, DlgIconType.error, DialogType.normal, false, location5, MsgBoxBtnType.OK);
			OnGoBackMgr();
		}
		else if (connectResult == LocalDeviceDiscoveryConnectResult.RESULT_ERROR_NO_DHCP_SUPPORT)
		{
			Logger.Instance.WriteLine("----OnLaunchWizard: ConnectResult->RESULT_ERROR_NO_DHCP_SUPPORT");
			LocalDeviceInfo cloudNode = mCurrentCloudNode;
			if (cloudNode != null && cloudNode.LastConnectedProfile != null)
			{
				Logger.Instance.WriteLine("----ConnectLastWLanProfile after OnLaunchWizard->RESULT_ERROR_NO_DHCP_SUPPORT");
				UtilFuncs.CloudNodeInstance.ConnectLastWLanProfile(((Device)mCurrentCloudNode).UUID, false);
			}
			Point location6 = Location;
			CMyMessageBox.Show(LocalizedText.OrbeWifiDHCPDisabled, LocalizedText.AlririoPortal, DlgIconType.error, DialogType.normal, false, location6, MsgBoxBtnType.OK);
			OnGoBackMgr();
		}
		else if (connectResult == LocalDeviceDiscoveryConnectResult.RESULT_DELAY)
		{
			// The result comes later through DeviceConnectionResultNotify.
			// NeedToConnectLastProfile makes OnGoBackMgr restore the previous profile if the user
			// leaves first.
			mCloudNodeWzdPanel.Show();
			mCloudNodeWzdPanel.NeedToConnectLastProfile = true;
			Logger.Instance.WriteLine("----OnLaunchWizard: ConnectResult->RESULT_DELAY");
			UtilFuncs.CloudNodeInstance.DeviceConnectionResultNotify += OnCloudNode_DeviceConnectionResult;
		}
		else
		{
			Logger.Instance.WriteLine("----OnLaunchWizard: ConnectResult->RESULT_ERROR_UNKNOWN");
			LocalDeviceInfo cloudNode = mCurrentCloudNode;
			if (cloudNode != null && cloudNode.LastConnectedProfile != null)
			{
				Logger.Instance.WriteLine("----ConnectLastWLanProfile after OnLaunchWizard->RESULT_ERROR_UNKNOWN");
				UtilFuncs.CloudNodeInstance.ConnectLastWLanProfile(((Device)mCurrentCloudNode).UUID, false);
			}
			Point location7 = Location;
			CMyMessageBox.Show(LocalizedText.TryItAgain.Replace("%Error Code%", 28 + ""), LocalizedText.AlririoPortal, DlgIconType.error, DialogType.normal, false, location7, MsgBoxBtnType.OK);
			OnGoBackMgr();
		}
	}

	/// <summary>
	/// Every path ends with exactly one call to OnCloudNodeConfigured: the sign-out path calls it
	/// early and returns, and all others reach the final call.
	/// </summary>
	private void OnGoBackMgr()
	{
		mIsWizardPanelShow = false;
		// Restores the previous WLAN profile once and clears the pending flag so it is not
		// restored again.
		if (mCloudNodeWzdPanel.NeedToConnectLastProfile)
		{
			LocalDeviceInfo cloudNode = mCurrentCloudNode;
			if (cloudNode != null && cloudNode.LastConnectedProfile != null)
			{
				Logger.Instance.WriteLine("----ConnectLastWLanProfile after OnGoBackMgr");
				UtilFuncs.CloudNodeInstance.ConnectLastWLanProfile(((Device)mCurrentCloudNode).UUID, false);
				mCloudNodeWzdPanel.NeedToConnectLastProfile = false;
			}
		}
		mCloudNodeWzdPanel.Hide();
		if (mIsLoginingOut)
		{
			OnCloudNodeConfigured();
			return;
		}
		// connectError is set by a failed delayed connection before this method is queued. It is
		// shown here and cleared by OnCloudNodeConfigured.
		if (!string.IsNullOrEmpty(mCloudNodeWzdPanel.connectError))
		{
			Point location = Location;
			CMyMessageBox.Show(mCloudNodeWzdPanel.connectError, LocalizedText.AlririoPortal, DlgIconType.error, DialogType.normal, false, location, MsgBoxBtnType.OK);
		}
		if (CcdManager.Instance.HasCloudNode)
		{
			mCloudNodeMgrPanel.Hide();
			mCloudNodeWzdPanel.Show();
			LocalDeviceInfo cloudNode = mCurrentCloudNode;
			// For a configured node, the wizard re-opens in mode 4 if the node password changed,
			// otherwise in mode 2. With no node and not out of intranet, it uses mode 3. Any other
			// case only logs.
			if (cloudNode != null && UtilFuncs.IsCloudeNodeConfigured((int)cloudNode.DeviceID))
			{
				if (UtilFuncs.IsCloudNodePWChanged())
				{
					mCloudNodeWzdPanel.initWizard(mCurrentCloudNode, 4);
				}
				else
				{
					mCloudNodeWzdPanel.initWizard(mCurrentCloudNode, 2);
				}
			}
			else
			{
				if (cloudNode == null && !mCloudNodeWzdPanel.OutOfIntranet)
				{
					mCurrentCloudNode = null;
					mCloudNodeWzdPanel.initWizard(null, 3);
				}
				else if (cloudNode != null)
				{
					Logger.Instance.WriteLine("----OnGoBackMgr: nothing happened? device->UUID" + ((Device)mCurrentCloudNode).UUID + ", deviceID->" + cloudNode.DeviceID);
				}
			}
			mIsWizardPanelShow = true;
		}
		else
		{
			// Without a cloud node, the manager is shown when one was discovered and
			// IsPSNEnabledCache or the signup flow allows it. Otherwise the narrow tab layout
			// returns and, outside the signup flow, the device manager is shown.
			if (mCloudNodeMgrPanel.IsDiscovedCloudNode && (CcdManager.Instance.IsPSNEnabledCache || UtilFuncs.EnterOrbeSignupFlow))
			{
				mDevicePanel.Hide();
				mCurrentCloudNode = null;
				mCloudNodeMgrPanel.Show();
				mCloudNodeMgrPanel.SelectFirstDevice();
				Logger.Instance.WriteLine("----Show CloudNodeMgrPanel: 2");
			}
			else
			{
				mCurrentCloudNode = null;
				ShowCloudNdMgPanel(false);
				if (!UtilFuncs.EnterOrbeSignupFlow)
				{
					DeviceMgrState();
				}
			}
		}
		OnCloudNodeConfigured();
	}

	/// <summary>
	/// Undoes every change made by OnStartConfiguringCloudNode and also clears any pending
	/// connection error text.
	/// </summary>
	private void OnCloudNodeConfigured()
	{
		IsCloudNodeBeingConfigured = false;
		mCloudNodeWzdPanel.Configuring = false;
		mCloudNodeWzdPanel.ResetingNetwork = false;
		mTabButton.EnableAlririoCloudPage(true);
		mCloudNodeWzdPanel.DisableFinishPanel(false);
		mSignoutLink.Show();
		mCloudNodeWzdPanel.connectError = "";
		if (this.Switch_ExperienceItem != null)
		{
			this.Switch_ExperienceItem(true);
		}
	}

	private void OnStartConfiguringCloudNode()
	{
		IsCloudNodeBeingConfigured = true;
		mCloudNodeWzdPanel.Configuring = true;
		mTabButton.EnableAlririoCloudPage(false);
		mCloudNodeWzdPanel.DisableFinishPanel(true);
		mSignoutLink.Hide();
		if (this.Switch_ExperienceItem != null)
		{
			this.Switch_ExperienceItem(false);
		}
	}

	/// <summary>
	/// Drops the selected node only when the unlinked device has the same ID.
	/// </summary>
	private void UnlinkDevice(long deviceId)
	{
		LocalDeviceInfo cloudNode = mCurrentCloudNode;
		if (cloudNode != null && deviceId == cloudNode.DeviceID)
		{
			mCurrentCloudNode = null;
		}
	}

	private void DeviceUpdated()
	{
		mParent.ChangeState(StateEvent.DeviceMgr);
	}

	/// <summary>
	/// Removes the node from the manager list, but keeps it selected while the wizard waits for the
	/// device to reset.
	/// </summary>
	private void OnRemoveDeviceLabel()
	{
		LocalDeviceInfo cloudNode = mCurrentCloudNode;
		if (cloudNode != null)
		{
			mCloudNodeMgrPanel.RemoveCloudNodeDevice(cloudNode);
			if (!mCloudNodeWzdPanel.WaitingForDeviceToBeReset)
			{
				mCurrentCloudNode = null;
			}
		}
	}

	/// <summary>
	/// Unsubscribes first, so only one notification is handled per delayed connect. Success uses a
	/// blocking Invoke when called off the UI thread, while failure queues OnGoBackMgr with
	/// BeginInvoke.
	/// </summary>
	private void OnCloudNode_DeviceConnectionResult(object sender, LocalDeviceConnectResultEventArgs e)
	{
		UtilFuncs.CloudNodeInstance.DeviceConnectionResultNotify -= OnCloudNode_DeviceConnectionResult;
		mCurrentCloudNode = e.Device;
		mCloudNodeWzdPanel.connectError = "";
		if (e.Result == LocalDeviceDiscoveryConnectResult.RESULT_OK)
		{
			// A delayed success needs Wi-Fi setup, unlike the immediate success in OnLaunchWizard.
			mCloudNodeWzdPanel.NeedToSetupWifi = true;
			Logger.Instance.WriteLine("----OnLaunchWizard, NeedToSetupWifi: " + mCloudNodeWzdPanel.NeedToSetupWifi);
			Logger.Instance.WriteLine("----OnLaunchWizard: ConnectResult->RESULT_DELAY_OK");
			if (InvokeRequired)
			{
				Invoke(new Init(InitWizard), new object[1] { e.Device });
			}
			else
			{
				InitWizard(e.Device);
			}
		}
		else
		{
			if (mCurrentCloudNode != null && mCurrentCloudNode.LastConnectedProfile != null)
			{
				Logger.Instance.WriteLine("----ConnectLastWLanProfile after OnCloudNode_DeviceConnectionResult");
				UtilFuncs.CloudNodeInstance.ConnectLastWLanProfile(((Device)mCurrentCloudNode).UUID, false);
				// Clearing the flag here stops the queued OnGoBackMgr from restoring the profile a
				// second time.
				mCloudNodeWzdPanel.NeedToConnectLastProfile = false;
			}
			if (e.Result == LocalDeviceDiscoveryConnectResult.RESULT_ERROR_CONNECT_FAIL)
			{
				mCloudNodeWzdPanel.connectError = LocalizedText.ConnectToValidWifi;
				Logger.Instance.WriteLine("----OnLaunchWizard: ConnectResult->RESULT_ERROR_CONNECT_FAIL");
			}
			else if (e.Result == LocalDeviceDiscoveryConnectResult.RESULT_ERROR_MDNS_TIMEOUT)
			{
				// An mDNS timeout uses code 3. Any other failure uses the plain valid-Wi-Fi
				// message.
				mCloudNodeWzdPanel.connectError = LocalizedText.MsgFindOtherNetwork.Replace("%Error Code%", 3 + "");
				Logger.Instance.WriteLine("----OnLaunchWizard: ConnectResult->RESULT_ERROR_MDNS_TIMEOUT");
			}
			else
			{
				mCloudNodeWzdPanel.connectError = LocalizedText.ConnectToValidWifi;
				Logger.Instance.WriteLine("----OnLaunchWizard: ConnectResult->RESULT_DELAY_ERROR");
			}
			BeginInvoke(new dl_GoBackMgr(OnGoBackMgr));
		}
	}

	/// <summary>
	/// Opens the wizard in mode 1, the mode used after a delayed connection. Credentials are passed
	/// only in the signup flow.
	/// </summary>
	private void InitWizard(LocalDeviceInfo device)
	{
		mCloudNodeMgrPanel.Hide();
		mCloudNodeWzdPanel.Show();
		mIsWizardPanelShow = true;
		if (UtilFuncs.AllowNonAlririoOrbeFlow() && UtilFuncs.EnterOrbeSignupFlow)
		{
			mCloudNodeWzdPanel.initWizard(device, 1, Account, Password, LocalDeviceName);
		}
		else
		{
			mCloudNodeWzdPanel.initWizard(device, 1);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// The finally block makes base disposal run even if ReleaseResources throws.
			try
			{
				ReleaseResources();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
	}
}
