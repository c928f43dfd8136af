/*
 * A Windows Forms panel that shows discovered devices as a horizontally scrolling row of
 * selectable labels, and can switch to a login view for a single device. Discovery code sends
 * devices through AddCloudNodeDevice, UpdateCloudNodeDevice and RemoveCloudNodeDevice. These keep
 * mNodeDeviceList and the labels in mNodeListPanel in step while holding a Monitor lock on the
 * list, then recentre the row and refresh the scroll arrows. Clicking a label marks it as
 * selected, and the Next button passes that label's device to OnLaunchWizardEvent subscribers.
 * UpdateLayout decides which control group is visible, while the mouse handlers swap normal, hover
 * and pressed images, and a completed arrow press shifts the row by one label width.
 */
namespace pellelia{
    using LocalDevice;
    using LocalDeviceDiscovery;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Both views live in one control tree. Apart from the scroll arrows, which UpdateArrowStatus
    /// shows and hides, only UpdateLayout decides which controls are visible, so a new control must
    /// be added to the visibility lists there.
    /// </summary>
    public class CCloudNodeManage_Panel : Panel
    {
        /// <summary>
        /// Builds every control, scales the discovery-view controls by DPIAware.DpiRate(), and
        /// wires the handlers. It ends in the device-picking layout. The parent form is kept only
        /// so the logout confirmation box can be placed at its location.
        /// </summary>
        public CCloudNodeManage_Panel(Form parent)
        {
            // Looks up device, background and management-icon images by key from ResourceForm's
            // resources. The arrow images come from ImageResourceManager instead.
            ComponentResourceManager manager = new ComponentResourceManager(typeof(pellelia.ResourceForm));
            this.mParent = parent;
            this.mTitle = new Label();
            this.mDescription = new Label();
            this.mNextButton = new CMyButton();
            this.mNodeListPanel = new Panel();
            this.mNodeListPanelBase = new Panel();
            this.mRightArrow = new PictureBox();
            this.mLeftArrow = new PictureBox();
            this.mDeviceIcon = new PictureBox();
            this.mDeviceStateIcon = new PictureBox();
            this.mLinePic = new PictureBox();
            this.mCloudNodeName = new Label();
            this.mLogoutButton = new CMyButton();
            this.mBackground = new PictureBox();
            this.mConMgrIcon = new PictureBox();
            this.mConMgrTitle = new Label();
            this.mConMgrDesc = new Label();
            this.mSysMgrIcon = new PictureBox();
            this.mSysMgrTitle = new Label();
            this.mSysMgrDesc = new Label();
            this.mAccountLabel = new Label();
            this.mAccount = new Label();
            this.mPassword = new Label();
            this.mPasswordTextBox = new TextBox();
            this.Name = "CloudNodeManage_Panel";
            this.BackColor = Color.FromArgb(250, 250, 250);
            // Design sizes are multiplied by the DPI rate and truncated to int. For example, at a
            // rate of 1.5 the 730x445 panel becomes 1095x667.
            this.Size = new Size((int)(DPIAware.DpiRate() * 730.0), (int)(DPIAware.DpiRate() * 445.0));
            this.Location = new Point((int)(DPIAware.DpiRate() * 14.0), (int)(DPIAware.DpiRate() * 95.0));
            this.TabIndex = 7;

            this.mTitle.Font = MyFont.Bold(14f);
            this.mTitle.ForeColor = MyColor.Black;
            this.mTitle.Location = new Point((int)(DPIAware.DpiRate() * 32.0), (int)(DPIAware.DpiRate() * 22.0));
            this.mTitle.Name = "mTitle";
            this.mTitle.Size = new Size((int)(DPIAware.DpiRate() * 680.0), (int)(DPIAware.DpiRate() * 46.0));
            this.mTitle.TabIndex = 2;
            this.mTitle.Text = LocalizedText.ThankPurchase;
            this.mTitle.TextAlign = ContentAlignment.MiddleLeft;

            this.mDescription.Font = MyFont.Regular(10f);
            this.mDescription.ForeColor = MyColor.Black;
            this.mDescription.Location = new Point((int)(DPIAware.DpiRate() * 32.0), (int)(DPIAware.DpiRate() * 70.0));
            this.mDescription.Name = "mDescription";
            this.mDescription.Size = new Size((int)(DPIAware.DpiRate() * 680.0), (int)(DPIAware.DpiRate() * 46.0));
            this.mDescription.TabIndex = 2;
            this.mDescription.Text = LocalizedText.ChooseOrbe;
            this.mDescription.TextAlign = ContentAlignment.MiddleLeft;

            this.mNextButton.ForeColor = MyColor.Black;
            this.mNextButton.BackColor = Color.Transparent;
            this.mNextButton.Font = MyFont.SemiBold();
            this.mNextButton.Size = new Size((int)(DPIAware.DpiRate() * 120.0), (int)(DPIAware.DpiRate() * 28.0));
            this.mNextButton.Location = new Point((int)(DPIAware.DpiRate() * 570.0), (int)(DPIAware.DpiRate() * 400.0));
            // Delegate.Combine appends OnClickNext to any handlers the button already carries
            // instead of replacing them, which is the same as using +=.
            this.mNextButton.OnClickedEvent = (CMyButton.OnClickedHandler) Delegate.Combine(mNextButton.OnClickedEvent, new CMyButton.OnClickedHandler(OnClickNext));
            this.mNextButton.Text = LocalizedText.Next;

            // This base panel is a fixed-size viewport. The inner mNodeListPanel grows with its
            // labels, and scrolling moves the inner panel's X into negative values, so labels
            // outside the base's bounds are clipped by it.
            this.mNodeListPanelBase.AutoSize = false;
            this.mNodeListPanelBase.Name = "mDevicesPanel";
            this.mNodeListPanelBase.TabIndex = 13;
            this.mNodeListPanelBase.BackColor = Color.FromArgb(250, 250, 250);
            this.mNodeListPanelBase.Location = new Point((int)(DPIAware.DpiRate() * 31.0), (int)(DPIAware.DpiRate() * 140.0));
            this.mNodeListPanelBase.Size = new Size((int)(DPIAware.DpiRate() * 672.0), (int)(DPIAware.DpiRate() * 217.0));
            // Because the inner panel is a child of the base, its Location is relative to the
            // base, and (0,0) puts the first label at the base's left edge.
            this.mNodeListPanelBase.Controls.Add(this.mNodeListPanel);

            this.mNodeListPanel.AutoSize = true;
            this.mNodeListPanel.Location = new Point(0, 0);
            this.mNodeListPanel.Name = "mNodeListPanel";
            this.mNodeListPanel.Size = new Size((int)(DPIAware.DpiRate() * 630.0), (int)(DPIAware.DpiRate() * 110.0));
            this.mNodeListPanel.TabIndex = 13;
            this.mNodeListPanel.BackColor = Color.FromArgb(250, 250, 250);

            mLeftArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_n_l");
            mLeftArrow.BackgroundImageLayout = ImageLayout.Center;
            mLeftArrow.Size = new Size((int)(DPIAware.DpiRate() * 27.0), (int)(DPIAware.DpiRate() * 30.0));

            // Places the left arrow just left of the viewport and centres it vertically. At rate 1
            // this gives x = 31 - 27 = 4 and y = 140 + (217 - 30) / 2 = 233. The arrows keep this
            // constructor-time position while Add and Remove move the base. They only appear with
            // more than four labels, and by then the base is back at x = 31.
            mLeftArrow.Location = new Point(
                mNodeListPanelBase.Location.X - mLeftArrow.Size.Width,
                mNodeListPanelBase.Location.Y + ((mNodeListPanelBase.Size.Height - mLeftArrow.Size.Height) / 2));
            mLeftArrow.Name = "mLeftArrow";
            mLeftArrow.TabIndex = 14;
            mLeftArrow.TabStop = false;
            mLeftArrow.Visible = false;
            // Both arrows share these four handlers, which tell them apart by the control Name.
            // The Name strings "mLeftArrow" and "mRightArrow" therefore have to stay as they are.
            mLeftArrow.MouseHover += new EventHandler(this.ArrowMouseHover);
            mLeftArrow.MouseDown += new MouseEventHandler(this.ArrowMouseDown);
            mLeftArrow.MouseUp += new MouseEventHandler(this.ArrowMouseUp);
            mLeftArrow.MouseLeave += new EventHandler(this.ArrowMouseLeave);

            mRightArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_n_r");
            mRightArrow.BackgroundImageLayout = ImageLayout.Center;

            // The right arrow starts at the viewport's right edge (31 + 672 = 703 at rate 1) and
            // uses the left arrow's Y. Its position does not depend on its own size, which is set
            // afterwards.
            mRightArrow.Location = new Point(
                mNodeListPanelBase.Location.X + mNodeListPanelBase.Size.Width, 
                mLeftArrow.Location.Y);

            mRightArrow.Name = "mRightArrow";
            mRightArrow.Size = new Size((int)(DPIAware.DpiRate() * 27.0), (int)(DPIAware.DpiRate() * 30.0));
            mRightArrow.TabIndex = 15;
            mRightArrow.TabStop = false;
            mRightArrow.Visible = false;
            mRightArrow.MouseHover += new EventHandler(this.ArrowMouseHover);
            mRightArrow.MouseDown += new MouseEventHandler(this.ArrowMouseDown);
            mRightArrow.MouseUp += new MouseEventHandler(this.ArrowMouseUp);
            mRightArrow.MouseLeave += new EventHandler(this.ArrowMouseLeave);

            // The device-information and login group uses raw pixel coordinates that are not
            // multiplied by the DPI rate, unlike the discovery-view controls above.
            this.mDeviceIcon.Location = new Point(190, 30);
            this.mDeviceIcon.Name = "mDeviceIcon";
            this.mDeviceIcon.Size = new Size(0x86, 0xb1);
            this.mDeviceIcon.TabIndex = 0;
            this.mDeviceIcon.TabStop = false;
            this.mDeviceIcon.Image = ((Image)(manager.GetObject("CN_node_icon")));


            this.mDeviceStateIcon.Location = new Point(0x14a, 0x61);
            this.mDeviceStateIcon.Name = "mDeviceStateIcon";
            this.mDeviceStateIcon.Size = new Size(0x16, 0x16);
            this.mDeviceStateIcon.TabIndex = 0;
            this.mDeviceStateIcon.TabStop = false;
            this.mDeviceStateIcon.Image = ((Image)(manager.GetObject("CN_green_light")));

            this.mCloudNodeName.Font = MyFont.Bold(15f);
            this.mCloudNodeName.ForeColor = Color.FromArgb(70, 70, 70);
            this.mCloudNodeName.Location = new Point(0x163, 90);
            this.mCloudNodeName.Name = "mCloudNodeName";
            this.mCloudNodeName.Size = new Size(300, 30);
            this.mCloudNodeName.TabIndex = 2;
            this.mCloudNodeName.Text = "TestCloudNode";
            this.mCloudNodeName.TextAlign = ContentAlignment.MiddleLeft;


            this.mLogoutButton.ForeColor = MyColor.Black;
            this.mLogoutButton.Font = MyFont.SemiBold(); 
            this.mLogoutButton.Size = new Size(190, 28);
            this.mLogoutButton.Location = new Point(508, 408);
            // Uses the same appending pattern as the Next button, so a click runs OnClickLogOut
            // after any handlers already attached.
            this.mLogoutButton.OnClickedEvent = (CMyButton.OnClickedHandler) Delegate.Combine(this.mLogoutButton.OnClickedEvent, new CMyButton.OnClickedHandler(this.OnClickLogOut));
            this.mLogoutButton.Text = "Logout this Alririo Orbe";


            this.mBackground.Location = new Point(0x1c, 230);
            this.mBackground.BackColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.mBackground.Name = "mBackground";
            this.mBackground.Size = new Size(0x29f, 160);
            this.mBackground.TabIndex = 10;
            this.mBackground.TabStop = false;
            this.mBackground.Image = ((Image)(manager.GetObject("CN_login_content_bg")));

            this.mLinePic.Location = new Point(0x41, 0x137);
            this.mLinePic.BackColor = Color.FromArgb(0xff, 0xd0, 0xd0, 0xd0);
            this.mLinePic.Name = "mLinePic";
            this.mLinePic.Size = new Size(595, 1);
            this.mLinePic.TabIndex = 1;
            this.mLinePic.TabStop = false;

            this.mConMgrIcon.Location = new Point(0x41, 0xf4);
            this.mConMgrIcon.BackColor = Color.FromArgb(240, 240, 240);
            this.mConMgrIcon.Name = "mConMgrIcon";
            this.mConMgrIcon.Size = new Size(55, 55);
            this.mConMgrIcon.TabIndex = 1;
            this.mConMgrIcon.TabStop = false;
            this.mConMgrIcon.Image = ((Image)(manager.GetObject("CN_con_n")));
            // The two management icons share these handlers, which choose the normal, hover or
            // pressed image by the control Name.
            this.mConMgrIcon.MouseHover += new EventHandler(this.ManagementMouseHover);
            this.mConMgrIcon.MouseDown += new MouseEventHandler(this.ManagementMouseDown);
            this.mConMgrIcon.MouseUp += new MouseEventHandler(this.ManagementMouseUp);
            this.mConMgrIcon.MouseLeave += new EventHandler(this.ManagementMouseLeave);

            this.mConMgrTitle.Font = MyFont.Bold(10f);
            this.mConMgrTitle.BackColor = Color.FromArgb(240, 240, 240);
            this.mConMgrTitle.ForeColor = Color.FromArgb(70, 70, 70);
            this.mConMgrTitle.Location = new Point(130, 248);
            this.mConMgrTitle.Name = "mConMgrTitle";
            this.mConMgrTitle.Size = new Size(500, 20);
            this.mConMgrTitle.TabIndex = 2;
            this.mConMgrTitle.Text = "Connection Management";
            this.mConMgrTitle.TextAlign = ContentAlignment.MiddleLeft;

            this.mConMgrDesc.Font = MyFont.SemiBold(10f);
            this.mConMgrDesc.BackColor = Color.FromArgb(240, 240, 240);
            this.mConMgrDesc.ForeColor = Color.FromArgb(70, 70, 70);
            this.mConMgrDesc.Location = new Point(130, 271);
            this.mConMgrDesc.Name = "mConMgrDesc";
            this.mConMgrDesc.Size = new Size(500, 20);
            this.mConMgrDesc.TabIndex = 2;
            this.mConMgrDesc.Text = "Set up Alririo Orbe connetion and view detail information";
            this.mConMgrDesc.TextAlign = ContentAlignment.MiddleLeft;

            this.mSysMgrIcon.Location = new Point(0x41, 0x145);
            this.mSysMgrIcon.BackColor = Color.FromArgb(240, 240, 240);
            this.mSysMgrIcon.Name = "mSysMgrIcon";
            this.mSysMgrIcon.Size = new Size(55, 55);
            this.mSysMgrIcon.TabIndex = 0;
            this.mSysMgrIcon.TabStop = false;
            this.mSysMgrIcon.Image = ((Image)(manager.GetObject("CN_sys_n")));
            this.mSysMgrIcon.MouseHover += new EventHandler(this.ManagementMouseHover);
            this.mSysMgrIcon.MouseDown += new MouseEventHandler(this.ManagementMouseDown);
            this.mSysMgrIcon.MouseUp += new MouseEventHandler(this.ManagementMouseUp);
            this.mSysMgrIcon.MouseLeave += new EventHandler(this.ManagementMouseLeave);

            this.mSysMgrTitle.Font = MyFont.Bold(10f);
            this.mSysMgrTitle.ForeColor = Color.FromArgb(70, 70, 70);
            this.mSysMgrTitle.BackColor = Color.FromArgb(240, 240, 240);
            this.mSysMgrTitle.Location = new Point(0x82, 0x147);
            this.mSysMgrTitle.Name = "mSysMgrTitle";
            this.mSysMgrTitle.Size = new Size(500, 20);
            this.mSysMgrTitle.TabIndex = 2;
            this.mSysMgrTitle.Text = "System Management";
            this.mSysMgrTitle.TextAlign = ContentAlignment.MiddleLeft;

            this.mSysMgrDesc.Font = MyFont.SemiBold(10f);
            this.mSysMgrDesc.BackColor = Color.FromArgb(240, 240, 240);
            this.mSysMgrDesc.ForeColor = Color.FromArgb(70, 70, 70);
            this.mSysMgrDesc.Location = new Point(130, 352);
            this.mSysMgrDesc.Name = "mSysMgrDesc";
            this.mSysMgrDesc.Size = new Size(500, 20);
            this.mSysMgrDesc.TabIndex = 2;
            this.mSysMgrDesc.Text = "Restore system, erase Alririo Orbe contents, and system upgrade";
            this.mSysMgrDesc.TextAlign = ContentAlignment.MiddleLeft;

            // Set by ManagementMouseDown and cleared by ManagementMouseUp or ManagementMouseLeave.
            this.mbMgrMouseDown = false;

            this.mAccountLabel.Font = MyFont.SemiBold(10f);
            this.mAccountLabel.BackColor = Color.FromArgb(240, 240, 240);
            this.mAccountLabel.ForeColor = Color.FromArgb(70, 70, 70);
            this.mAccountLabel.Location = new Point(62, 295);
            this.mAccountLabel.Name = "mAccountLabel";
            this.mAccountLabel.Size = new Size(100, 30);
            this.mAccountLabel.TabIndex = 2;
            this.mAccountLabel.Text = "Account :";
            this.mAccountLabel.TextAlign = ContentAlignment.MiddleLeft;

            this.mAccount.Font = MyFont.Bold(10f);
            this.mAccount.BackColor = Color.FromArgb(240, 240, 240);
            this.mAccount.ForeColor = Color.FromArgb(70, 70, 70);
            this.mAccount.Location = new Point(162, 295);
            this.mAccount.Name = "mAccount";
            this.mAccount.Size = new Size(400, 30);
            this.mAccount.TabIndex = 2;
            this.mAccount.TextAlign = ContentAlignment.MiddleLeft;

            this.mPassword.Font = MyFont.SemiBold(10f); 
            this.mPassword.BackColor = Color.FromArgb(240, 240, 240);
            this.mPassword.ForeColor = Color.FromArgb(70, 70, 70);
            this.mPassword.Location = new Point(62, 332);
            this.mPassword.Name = "mPassword";
            this.mPassword.Size = new Size(80, 30);
            this.mPassword.TabIndex = 2;
            this.mPassword.Text = LocalizedText.Password + " :";
            this.mPassword.TextAlign = ContentAlignment.MiddleLeft;

            this.mPasswordTextBox.Font = MyFont.Regular();
            this.mPasswordTextBox.ForeColor = MyColor.Black;
            this.mPasswordTextBox.Location = new Point(162, 335);
            this.mPasswordTextBox.Name = "mPasswordTextBox";
            this.mPasswordTextBox.Size = new Size(254, 30);
            // Puts the text box one tab stop after the password label.
            this.mPasswordTextBox.TabIndex = mPassword.TabIndex + 1;
            // Masks typed characters with '*'.
            this.mPasswordTextBox.PasswordChar = '*';

            // Starts as true. Only the IsCloudNdInIntra property reads or changes it.
            this.mbIsCloudNdInIntra = true;

            // In WinForms, controls added earlier sit higher in the z-order. Adding mBackground
            // after the labels and icons keeps it drawn behind them, so this order matters.
            this.Controls.Add(this.mTitle);
            this.Controls.Add(this.mDescription);
            this.Controls.Add(this.mNextButton);
            this.Controls.Add(this.mAccount);
            this.Controls.Add(this.mAccountLabel);
            this.Controls.Add(this.mPasswordTextBox);
            this.Controls.Add(this.mPassword);
            this.Controls.Add(this.mLogoutButton);
            this.Controls.Add(this.mLinePic);
            this.Controls.Add(this.mDeviceStateIcon);
            this.Controls.Add(this.mDeviceIcon);
            this.Controls.Add(this.mCloudNodeName);
            this.Controls.Add(this.mConMgrTitle);
            this.Controls.Add(this.mConMgrDesc);
            this.Controls.Add(this.mConMgrIcon);
            this.Controls.Add(this.mSysMgrTitle);
            this.Controls.Add(this.mSysMgrDesc);
            this.Controls.Add(this.mSysMgrIcon);
            this.Controls.Add(this.mBackground);
            this.Controls.Add(this.mNodeListPanelBase);
            this.Controls.Add(this.mRightArrow);
            this.Controls.Add(this.mLeftArrow);
            // Switches to the picking view. The arrows stay hidden because their Visible flag was
            // set to false above.
            UpdateLayout(LayoutType.CloudNodeDiscovered);

            // The list is created only after UpdateLayout, which does not touch it. Any method
            // that locks the list would throw before this point, because Monitor.Enter rejects
            // null.
            this.mNodeDeviceList = new List<LocalDeviceInfo>();

            // Animation checks stay off until a caller sets this public field to true.
            this.shouldCheckForAnimation = false;
        }

        /// <summary>
        /// Called from Dispose before base disposal. Its body is empty, so only base Panel disposal
        /// releases anything.
        /// </summary>
        private void vp_UninitializeComponents()
        {
        }

        /// <summary>
        /// Switches between the picking view and the login view by toggling Visible, and moves and
        /// retitles the shared title and description labels.
        /// </summary>
        public void UpdateLayout(LayoutType type)
        {
            switch (type)
            {
                // The Configured case leaves every control as it is.
                case LayoutType.Configured:     
                    break;
                // The login view hides the picking controls and the management group. It shows the
                // device picture, name, background and login fields, and moves the title into the
                // background area using fixed pixel coordinates.
                case LayoutType.PasswordChanged:
                    mDescription.Visible = false;
                    mLogoutButton.Visible = false;
                    mLinePic.Visible = false;
                    mConMgrTitle.Visible = false;
                    mConMgrDesc.Visible = false;
                    mConMgrIcon.Visible = false;
                    mSysMgrTitle.Visible = false;
                    mSysMgrDesc.Visible = false;
                    mSysMgrIcon.Visible = false;
                    mNodeListPanelBase.Visible = false;
                    mNextButton.Visible = false;
                    mRightArrow.Visible = false;
                    mLeftArrow.Visible = false;

                    mDeviceStateIcon.Visible = true;
                    mDeviceIcon.Visible = true;
                    mCloudNodeName.Visible = true;
                    mBackground.Visible = true;

                    // The title's grey background matches the 240 grey used by the other labels
                    // that sit over the background picture.
                    mTitle.BackColor = Color.FromArgb(240, 240, 240);
                    mTitle.Visible = true;
                    mTitle.Location = new Point(45, 244);
                    mTitle.Text = "Please login your Alririo ID to this Alririo Orbe";
                    mTitle.Size = new Size(550, 46);
                    
                    mAccount.Visible = true;
                    mAccountLabel.Visible = true;
                    mPassword.Visible = true;
                    mPasswordTextBox.Visible = true;

                    break;
                // The picking view reverses the login view. It also restores the title and
                // description to DPI-scaled positions, because the login view moved the title.
                case LayoutType.CloudNodeDiscovered:

                    mAccount.Visible = false;
                    mAccountLabel.Visible = false;
                    mPassword.Visible = false;
                    mPasswordTextBox.Visible = false;

                    mLogoutButton.Visible = false;
                    mLinePic.Visible = false;
                    mDeviceStateIcon.Visible = false;
                    mDeviceIcon.Visible = false;
                    mCloudNodeName.Visible = false;
                    mBackground.Visible = false;
                    mConMgrTitle.Visible = false;
                    mConMgrDesc.Visible = false;
                    mConMgrIcon.Visible = false;
                    mSysMgrTitle.Visible = false;
                    mSysMgrDesc.Visible = false;
                    mSysMgrIcon.Visible = false;

                    mTitle.Text = LocalizedText.ThankPurchase;
                    mTitle.Size = new Size((int)(DPIAware.DpiRate() * 680.0), (int)(DPIAware.DpiRate() * 46.0));
                    mTitle.Location = new Point((int)(DPIAware.DpiRate() * 32.0), (int)(DPIAware.DpiRate() * 22.0));
                    mDescription.Size = new Size((int)(DPIAware.DpiRate() * 680.0), (int)(DPIAware.DpiRate() * 46.0));
                    // The description's Y here is 60, not the 70 set in the constructor. The
                    // constructor ends by calling this case, so 60 is the position actually used
                    // at start.
                    mDescription.Location = new Point((int)(DPIAware.DpiRate() * 32.0), (int)(DPIAware.DpiRate() * 60.0));
                    mDescription.Text = LocalizedText.ChooseOrbe;

                    mTitle.Visible = true;
                    mDescription.Visible = true;
                    mNextButton.Visible = true;
                    mNodeListPanelBase.Visible = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds a label for a device whose UUID is not already listed and ignores repeats. The
        /// label goes at count * 168 scaled pixels, then the label and the device are appended in
        /// the same step, so label order in Controls matches list order.
        /// </summary>
        public void AddCloudNodeDevice(LocalDeviceInfo device)
        {
            // The lock on the list also covers changes to the label controls, so all three
            // mutators keep the list and the labels consistent.
            Monitor.Enter(this.mNodeDeviceList);
            for (int i = 0; i < mNodeDeviceList.Count; i++)
            {
                if (mNodeDeviceList[i].UUID == device.UUID)
                {
                    Monitor.Exit(this.mNodeDeviceList);
                    return;
                }
            }
            // Recentres the row using the count before the add. The first device moves the base to
            // x = 287, the second to 197, the third to 110, and the fourth and later to 31, where
            // the full 672-wide viewport is used.
            if (mNodeDeviceList.Count == 0)
                mNodeListPanelBase.Location = new Point((int)(DPIAware.DpiRate() * 287.0), (int)(DPIAware.DpiRate() * 140.0));
            else if (mNodeDeviceList.Count == 1)
                mNodeListPanelBase.Location = new Point((int)(DPIAware.DpiRate() * 197.0), (int)(DPIAware.DpiRate() * 140.0));
            else if(mNodeDeviceList.Count == 2)
                mNodeListPanelBase.Location = new Point((int)(DPIAware.DpiRate() * 110.0), (int)(DPIAware.DpiRate() * 140.0));
            else
                mNodeListPanelBase.Location = new Point((int)(DPIAware.DpiRate() * 31.0), (int)(DPIAware.DpiRate() * 140.0));

            CCloudNodeLabel label = new CCloudNodeLabel();
            label.DeviceSN = device.UUID;
            label.mDevice = device;
            label.UpdateImg();
            // Each label is 168 design pixels to the right of the previous one. For example, with
            // two existing labels at rate 1 the new label lands at x = 336.
            double x = mNodeDeviceList.Count * 168;
            label.Location = new Point((int)(DPIAware.DpiRate() * x), 0);
            // A click on the label reaches DeviceLabelClicked, which moves the selection to that
            // label.
            label.dlOnClickEvent += new CCloudNodeLabel.dlOnClick(this.DeviceLabelClicked);
            mNodeListPanel.Controls.Add(label);
            mNodeDeviceList.Add(device);

            Logger.Instance.WriteLine("----CCloudNodeManage_Panel::AddDeviceLabel, dv->UUID: " + device.UUID);

            // Runs while the lock is still held, so the animation decision sees the updated label
            // count.
            this.CheckForAnimation();

            Monitor.Exit(this.mNodeDeviceList);

            // The arrows are refreshed after the lock is released. UpdateArrowStatus reads only
            // the label controls and the inner panel position.
            this.UpdateArrowStatus();
        }

        /// <summary>
        /// Removes the device with a matching UUID and does nothing if it is absent. It deletes the
        /// list entry, stops and removes the matching label, closes the gap by laying the rest out
        /// again, and recentres the row.
        /// </summary>
        public void RemoveCloudNodeDevice(LocalDeviceInfo device)
        {
            CCloudNodeLabel label = null;
            Monitor.Enter(this.mNodeDeviceList);

            int index;
            bool found = false;
            for (index = 0; index < mNodeDeviceList.Count; index++)
            {
                if (mNodeDeviceList[index].UUID == device.UUID)
                {
                    Logger.Instance.WriteLine("----CCloudNodeManage_Panel::RemoveDeviceLabel, dv->UUID: " + device.UUID);
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                Monitor.Exit(this.mNodeDeviceList);
                return;
            }

            mNodeDeviceList.RemoveAt(index);

            for (int i = 0; i < mNodeListPanel.Controls.Count; i++)
            {
                label = (CCloudNodeLabel)mNodeListPanel.Controls[i];
                if (label.mDevice.UUID == device.UUID)
                    break;
            }
            // Stops the label's animation before the label leaves the control tree.
            label.StopAnimation();
            mNodeListPanel.Controls.Remove(label);

            // j steps in unscaled units of 168 and is scaled when applied. For example, the third
            // remaining label at rate 1.25 goes to 336 * 1.25 = 420.
            for (int i = 0, j = 0; i < mNodeListPanel.Controls.Count; i++, j += 168)
            {
                label = (CCloudNodeLabel)mNodeListPanel.Controls[i];
                label.Location = new Point((int)(DPIAware.DpiRate() * j), 0);
            }

            // Keyed on the count after removal, so the base ends where Add would have put it for
            // that many labels. One label left returns to 287, and an empty list falls through to
            // 31.
            if (mNodeDeviceList.Count == 1)
                mNodeListPanelBase.Location = new Point((int)(DPIAware.DpiRate() * 287.0), (int)(DPIAware.DpiRate() * 140.0));
            else if (mNodeDeviceList.Count == 2)
                mNodeListPanelBase.Location = new Point((int)(DPIAware.DpiRate() * 197.0), (int)(DPIAware.DpiRate() * 140.0));
            else if (mNodeDeviceList.Count == 3)
                mNodeListPanelBase.Location = new Point((int)(DPIAware.DpiRate() * 110.0), (int)(DPIAware.DpiRate() * 140.0));
            else
                mNodeListPanelBase.Location = new Point((int)(DPIAware.DpiRate() * 31.0), (int)(DPIAware.DpiRate() * 140.0));

            this.CheckForAnimation();

            Monitor.Exit(this.mNodeDeviceList);

            this.UpdateArrowStatus();
        }

        /// <summary>
        /// For a known UUID, the device is removed if it is no longer configurable; otherwise its
        /// list entry and label are replaced. An unknown configurable device is added and announced
        /// with a posted message. An unknown non-configurable device is ignored.
        /// </summary>
        public void UpdateCloudNodeDevice(LocalDeviceInfo device)
        {
            // Records whether the UUID was already in the list, which decides whether the device
            // is added after the lock is released.
            bool sw = false; 
            Monitor.Enter(this.mNodeDeviceList);
            for (int i = 0; i < mNodeDeviceList.Count; i++)
            {
                if (mNodeDeviceList[i].UUID == device.UUID)
                {
                    // only non-config cloud node is discovered.
                    if (!UtilFuncs.IsCloudNodeConfiurable(device))
                    {
                        // Releases the lock before calling RemoveCloudNodeDevice, which takes the
                        // lock itself and refreshes the arrows after releasing it.
                        Monitor.Exit(this.mNodeDeviceList);
                        this.RemoveCloudNodeDevice(device);
                        return;
                    }

                    // Replacing the entry in place keeps list order aligned with label order.
                    mNodeDeviceList[i] = device;
                    Logger.Instance.WriteLine("----CCloudNodeManage_Panel::UpdateCloudNodeDevice, dv->UUID: " + device.UUID);
                    // Logs the device's addresses when mDNS data is present. A null MDnsDevice is
                    // only logged and does not stop the update.
                    if (device.MDnsDevice != null)
                    {
                        if (!string.IsNullOrEmpty(device.MDnsDevice.IPv4Address))
                            Logger.Instance.WriteLine("----CCloudNodeManage_Panel::UpdateDeviceLabel, dv->IPv4: " + device.MDnsDevice.IPv4Address);
                        if (!string.IsNullOrEmpty(device.MDnsDevice.IPv6Address))
                            Logger.Instance.WriteLine("----CCloudNodeManage_Panel::UpdateDeviceLabel, dv->IPv6: " + device.MDnsDevice.IPv6Address);
                    }
                    else
                        Logger.Instance.WriteLine("----CCloudNodeManage_Panel::UpdateDeviceLabel, dv->UUID: " + device.UUID + ", MDnsDevice is null now");
                    sw = true;
                    break; 
                }
            }

            // Finds the label by the UUID of its current device and swaps in the new device
            // object. The label image is not redrawn here.
            for (int i = 0; i < mNodeListPanel.Controls.Count; i++)
            {
                CCloudNodeLabel label = (CCloudNodeLabel)mNodeListPanel.Controls[i];
                if (label.mDevice.UUID == device.UUID)
                {
                    // update
                    label.mDevice = device;
                    break; 
                }
            }

            // Released before AddCloudNodeDevice, which acquires the lock again itself.
            Monitor.Exit(this.mNodeDeviceList);

            // add new device
            if (!sw && device != null && UtilFuncs.IsCloudNodeConfiurable(device))
            {
                this.AddCloudNodeDevice(device);
                // Posts the discovery message with zero parameters, only after the new label
                // exists.
                UtilFuncs.PostMsgToItself((int)PanelFormMessage.WM_CLOUD_NODE_DISCOVERED, 0, 0);
            }
        }

        /// <summary>
        /// Selects by DeviceID, unlike the other methods, which match on UUID. Every label is
        /// cleared and any label whose device matches is marked selected. If none match, nothing
        /// stays selected. Each label is redrawn so its image shows the new state.
        /// </summary>
        public void SetSelectItem(long deviceId)
        {
            CCloudNodeLabel label;

            int count = mNodeListPanel.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                label = (CCloudNodeLabel)mNodeListPanel.Controls[i];
                label.mbSelected = false;
                if (label.mDevice.DeviceID == deviceId)
                    label.mbSelected = true;

                label.UpdateImg();
            }
        }
        /// <summary>
        /// Selects the first label in Controls order, which is insertion order. With no labels,
        /// nothing happens.
        /// </summary>
        public void SelectFirstDevice()
        {
            CCloudNodeLabel label;

            int count = mNodeListPanel.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                label = (CCloudNodeLabel)mNodeListPanel.Controls[i];
                label.mbSelected = false;
                if (i == 0)
                    label.mbSelected = true;

                label.UpdateImg();
            }
        }

        /// <summary>
        /// Sets only the Enabled state of the six connection and system management controls. Their
        /// visibility is left to UpdateLayout.
        /// </summary>
        public void EnableConfigureManagement(bool isEnable)
        {
            if (isEnable)
            { 
                mConMgrIcon.Enabled = true; 
                mConMgrTitle.Enabled = true;
                mConMgrDesc.Enabled = true;
                mSysMgrIcon.Enabled = true;
                mSysMgrTitle.Enabled = true;
                mSysMgrDesc.Enabled = true;
            }
            else
            {
                mConMgrIcon.Enabled = false;
                mConMgrTitle.Enabled = false;
                mConMgrDesc.Enabled = false;
                mSysMgrIcon.Enabled = false;
                mSysMgrTitle.Enabled = false;
                mSysMgrDesc.Enabled = false;
            }
        }
        /// <summary>
        /// Does nothing unless shouldCheckForAnimation is set.
        /// </summary>
        public void CheckForAnimation()
        {
            if (shouldCheckForAnimation)
            {
                int num3;
                int count = this.mNodeListPanel.Controls.Count;
                // A single label has its animation stopped, every label animates when there are
                // two or more, and with zero labels nothing is called.
                if (count == 1)
                {
                    ((CCloudNodeLabel)this.mNodeListPanel.Controls[0]).StopAnimation();
                }
                else if (count > 1)
                {
                    num3 = 0;
                    do
                    {
                        ((CCloudNodeLabel)this.mNodeListPanel.Controls[num3]).StartAnimation();
                        num3++;
                    }
                    while (num3 < count);
                }
            }
        }


        /// <summary>
        /// Raised by OnClickNext with the device of the chosen label.
        /// </summary>
        public event dlLaunchWizardEvent OnLaunchWizardEvent;


        private void OnClickNext()
        {
            CCloudNodeLabel labelSelected = null;

            foreach (Control label in this.mNodeListPanel.Controls)
            {
                labelSelected = ((CCloudNodeLabel)label);
                if (labelSelected.mbSelected)
                {
                    break;
                }
            }

            if (labelSelected != null)
            {
                // Copying the delegate to a local before the null check means a subscriber removed
                // in between cannot cause a null reference during the call.
                dlLaunchWizardEvent handler = this.OnLaunchWizardEvent;
                if (handler != null)
                    handler(labelSelected.mDevice);
            }
        }
        /// <summary>
        /// Asks for confirmation in a message box placed at the parent form's location. On OK, it
        /// only switches the panel back to the picking view.
        /// </summary>
        private void OnClickLogOut()
        {
            try
            {
                var loc = mParent.Location;

                if (CMyMessageBox.Show(LocalizedText.MsgLogoutCheck, LocalizedText.AlririoPortal, DlgIconType.question, DialogType.normal, true, loc, MsgBoxBtnType.YesCancel) == DialogResult.OK)
                {
                    UpdateLayout(LayoutType.CloudNodeDiscovered);
                }

            }
            catch (Exception e)
            {
                // Any exception is logged with its message. When the message contains "32202", a
                // network-lost message is also posted to the form.
                Logger.Instance.WriteLine("CCloudNodeManage_Panel::OnClickLogOut " + e.Message);

                if (e.Message.Contains("32202"))
                    UtilFuncs.PostMsgToItself((int)PanelFormMessage.WM_CLOUD_NETWORK_LOST, 0, 0);
            }
        }


        /// <summary>
        /// Scrolls the row left by one scaled label width, clamped at -168 * rate * (count - 4).
        /// For example, with 6 labels at rate 1, X goes 0 → -168 → -336; further clicks compute
        /// -504 and clamp back to -336. With four or fewer labels nothing moves.
        /// </summary>
        private void mRightArrow_Click(object sender, EventArgs e)
        {
            int num = (int)(mNodeListPanel.Location.X - DPIAware.DpiRate() * 168.0);
            int count = mNodeListPanel.Controls.Count;
            if (count > 4)
            {
                double num1 = count - 4;
                if (num <= (DPIAware.DpiRate() * -168.0 * num1))
                {
                    num = (int)(DPIAware.DpiRate() * -168.0 * num1);
                }
                UpdateArrowStatus();
                // The second UpdateArrowStatus call, after the move, is the one that reflects the
                // new position.
                mNodeListPanel.Location = new Point(num, 0);
                UpdateArrowStatus();
            }
        }

        /// <summary>
        /// Scrolls the row right by one scaled label width and clamps at 0. For example, -336 →
        /// -168 → 0, and then it stays at 0. With four or fewer labels nothing moves.
        /// </summary>
        private void mLeftArrow_Click(object sender, EventArgs e)
        {
            int num = (int)(DPIAware.DpiRate() * 168.0 + mNodeListPanel.Location.X);
            if (mNodeListPanel.Controls.Count > 4)
            {
                if (num >= 0)
                {
                    num = 0;
                }
                mNodeListPanel.Location = new Point(num, 0);
                UpdateArrowStatus();
            }
        }

        /// <summary>
        /// Shows the hover image of whichever arrow raised the event, identified by Name.
        /// </summary>
        private void ArrowMouseHover(object sender, EventArgs e)
        {
            PictureBox b = (PictureBox)sender;
            if (b.Name == "mLeftArrow")
            {
                mLeftArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_h_l");
            }
            else
            {
                mRightArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_h_r");
            }
        }

        /// <summary>
        /// Scrolls only if a press was registered on an arrow and the pointer did not leave in
        /// between, then restores the normal image. The press flag is shared by both arrows.
        /// </summary>
        private void ArrowMouseUp(object sender, MouseEventArgs e)
        {
            PictureBox b = (PictureBox)sender;
            if (this.mbArrowMouseDown)
            {
                if (b.Name == "mLeftArrow")
                {
                    mLeftArrow_Click(sender, null);
                }
                else
                {
                    mRightArrow_Click(sender, null); 
                }
            }
            if (b.Name == "mLeftArrow")
            {
                mLeftArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_n_l");
            }
            else
            {
                mRightArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_n_r");
            }
            this.mbArrowMouseDown = false;
        }

        /// <summary>
        /// Restores the normal image and clears the press flag. Releasing the button after dragging
        /// off an arrow therefore does not scroll.
        /// </summary>
        private void ArrowMouseLeave(object sender, EventArgs e)
        {
            PictureBox b = (PictureBox)sender;
            if (b.Name == "mLeftArrow")
            {
                mLeftArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_n_l");
            }
            else
            {
                mRightArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_n_r");
            }
            this.mbArrowMouseDown = false;
        }

        /// <summary>
        /// Shows the pressed image and records the press for ArrowMouseUp.
        /// </summary>
        private void ArrowMouseDown(object sender, MouseEventArgs e)
        {
            PictureBox b = (PictureBox)sender;
            if (b.Name == "mLeftArrow")
            {
                mLeftArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_p_l");
            }
            else
            {
                mRightArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_p_r");
            }
            this.mbArrowMouseDown = true;
        }

        /// <summary>
        /// With more than four labels, the right arrow shows while X is above the minimum -168 *
        /// rate * (count - 4), and the left arrow shows while X &lt; 0. For example, with 5 labels
        /// at rate 1, X = 0 shows only the right arrow, and X = -168 shows only the left.
        /// </summary>
        private void UpdateArrowStatus()
        {
            int x = mNodeListPanel.Location.X;
            int count = mNodeListPanel.Controls.Count;
            if (count > 4)
            {
                if (x > DPIAware.DpiRate() * -168.0 * (count - 4))
                {
                    mRightArrow.Show();
                }
                else
                {
                    mRightArrow.Hide();
                }
                if (x < 0)
                {
                    mLeftArrow.Show();
                }
                else
                {
                    mLeftArrow.Hide();
                }
            }
            else
            {
                // With four or fewer labels, both arrows hide and the row snaps back to 0.
                // Removing labels down to four therefore undoes any scroll.
                mRightArrow.Hide();
                mLeftArrow.Hide();
                mNodeListPanel.Location = new Point(0, 0);
            }
        }

        /// <summary>
        /// Only delegates to UpdateArrowStatus.
        /// </summary>
        private void UpdateDevicesStatus()
        {
            this.UpdateArrowStatus();
        }

        /// <summary>
        /// The sender is the label that raised dlOnClickEvent. Comparing references leaves exactly
        /// that label selected, and every label is redrawn.
        /// </summary>
        private void DeviceLabelClicked(object sender)
        {
            CCloudNodeLabel label2;
            CCloudNodeLabel label = (CCloudNodeLabel)sender;
            int count = mNodeListPanel.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                label2 = (CCloudNodeLabel)mNodeListPanel.Controls[i];
                label2.mbSelected = false;
                if (label2 == label)
                {
                    label2.mbSelected = true;
                }
                label2.UpdateImg();
            }
        }

        private void ManagementMouseHover(object sender, EventArgs e)
        {
            PictureBox b = (PictureBox)sender;
            // A new resource manager is created on each event to fetch the hover image.
            ComponentResourceManager manager = new ComponentResourceManager(typeof(pellelia.ResourceForm));
            if (b.Name == "mConMgrIcon")
            {
                mConMgrIcon.Image = ((Image)(manager.GetObject("CN_con_h")));
            }
            else
            {
                mSysMgrIcon.Image = ((Image)(manager.GetObject("CN_sys_h")));
            }
        }

        /// <summary>
        /// Restores the normal image of the released icon and clears the press flag.
        /// </summary>
        private void ManagementMouseUp(object sender, MouseEventArgs e)
        {
            PictureBox b = (PictureBox)sender;
            ComponentResourceManager manager = new ComponentResourceManager(typeof(pellelia.ResourceForm));
            if (b.Name == "mConMgrIcon")
            {
                mConMgrIcon.Image = ((Image)(manager.GetObject("CN_con_n")));
            }
            else
            {
                mSysMgrIcon.Image = ((Image)(manager.GetObject("CN_sys_n")));
            }
            this.mbMgrMouseDown = false;
        }

        /// <summary>
        /// Restores the normal image when the pointer leaves, and clears the press flag so it does
        /// not stay set.
        /// </summary>
        private void ManagementMouseLeave(object sender, EventArgs e)
        {
            PictureBox b = (PictureBox)sender;
            ComponentResourceManager manager = new ComponentResourceManager(typeof(pellelia.ResourceForm));
            if (b.Name == "mConMgrIcon")
            {
                mConMgrIcon.Image = ((Image)(manager.GetObject("CN_con_n")));
            }
            else
            {
                mSysMgrIcon.Image = ((Image)(manager.GetObject("CN_sys_n")));
            }
            this.mbMgrMouseDown = false;
        }

        /// <summary>
        /// Shows the pressed image and sets the shared press flag.
        /// </summary>
        private void ManagementMouseDown(object sender, MouseEventArgs e)
        {
            PictureBox b = (PictureBox)sender;
            ComponentResourceManager manager = new ComponentResourceManager(typeof(pellelia.ResourceForm));
            if (b.Name == "mConMgrIcon")
            {
                mConMgrIcon.Image = ((Image)(manager.GetObject("CN_con_p")));
            }
            else
            {
                mSysMgrIcon.Image = ((Image)(manager.GetObject("CN_sys_p")));
            }
            this.mbMgrMouseDown = true;
        }


        /// <summary>
        /// When disposing, vp_UninitializeComponents runs first, and the finally block makes sure
        /// base disposal still happens if it throws. In the finalizer path, only base disposal
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
            {
                base.Dispose(disposing);
            }
            else
            {
                try
                {
                    this.vp_UninitializeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Receives the device of the label that was selected when Next was clicked.
        /// </summary>
        public delegate void dlLaunchWizardEvent(LocalDeviceInfo dv);

        /// <summary>
        /// UpdateLayout switches on these names, so the explicit numbers matter only to code that
        /// converts them to or from int.
        /// </summary>
        public enum LayoutType
        {
            CloudNodeDiscovered = 2,
            PasswordChanged = 1,
            Configured = 0
        }

        /// <summary>
        /// Starts as false in the constructor. While it is false, CheckForAnimation does nothing.
        /// </summary>
        public bool shouldCheckForAnimation;

        /// <summary>
        /// True when at least one device is listed. The count is read under the same lock the
        /// mutators use.
        /// </summary>
        public bool IsDiscovedCloudNode
        {
            get
            {
                bool result = false;
                Monitor.Enter(this.mNodeDeviceList);
                if (mNodeDeviceList.Count > 0)
                    result = true;

                Monitor.Exit(this.mNodeDeviceList);
                return result;
            }
        }

        /// <summary>
        /// Plain read and write of the flag, with no effect on layout.
        /// </summary>
        public bool IsCloudNdInIntra
        {
            get
            {
                return this.mbIsCloudNdInIntra;
            }
            set
            {
                this.mbIsCloudNdInIntra = value;
            }
        }

        /// <summary>
        /// Write-only. The text appears beside the account label, which is visible only in the
        /// login view.
        /// </summary>
        public string AccountName
        {
            set
            {
                mAccount.Text = value;
            }
        }

        /// <summary>
        /// Used only as the anchor point for the logout confirmation box.
        /// </summary>
        private Form mParent;

        private Label mTitle;
        private Label mDescription;
        private CMyButton mNextButton;

        /// <summary>
        /// Public, and also used as the lock object for all list and label changes. Its entries are
        /// in the same order as the labels in mNodeListPanel.
        /// </summary>
        public List<LocalDeviceInfo> mNodeDeviceList;
        
        //Using panel for moveable list
        private Panel mNodeListPanel;
        /// <summary>
        /// Fixed-size viewport that clips the scrolling inner panel. Add and Remove move it to
        /// centre short rows.
        /// </summary>
        private Panel mNodeListPanelBase;
        private PictureBox mRightArrow;
        private PictureBox mLeftArrow;
        /// <summary>
        /// Shared by both arrows. Set on press, and cleared on release or when the pointer leaves.
        /// </summary>
        private bool mbArrowMouseDown;

        private Label mCloudNodeName;
        private PictureBox mDeviceIcon;
        private PictureBox mDeviceStateIcon;
        private PictureBox mLinePic;

        private PictureBox mBackground;
        private CMyButton mLogoutButton;

        private PictureBox mConMgrIcon;
        private Label mConMgrTitle;
        private Label mConMgrDesc;

        private PictureBox mSysMgrIcon;
        private Label mSysMgrTitle;
        private Label mSysMgrDesc;

        /// <summary>
        /// Set by ManagementMouseDown and cleared on release or when the pointer leaves either
        /// management icon.
        /// </summary>
        private bool mbMgrMouseDown;
        /// <summary>
        /// Backing field for IsCloudNdInIntra. It starts as true.
        /// </summary>
        private bool mbIsCloudNdInIntra;
        /// <summary>
        /// The account, password label and password box are visible only in the login view, and
        /// AccountName fills in the account text.
        /// </summary>
        private Label mAccountLabel;
        private Label mAccount;
        private Label mPassword;
        private TextBox mPasswordTextBox;
    }
}
