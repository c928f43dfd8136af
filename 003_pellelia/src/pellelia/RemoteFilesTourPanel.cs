/*
 * Runs a multi-step tutorial panel that guides the user through enabling remote file access,
 * installing a mobile app, signing in on a phone or tablet, and browsing files. The current step
 * lives in mProgress, and ChangeProgress moves it forward one step on the UI thread, skipping
 * steps that CcdManager reports as already done. OnPaint draws the illustration, then the step's
 * own drawables, then the title; only btn_Next, btn_Experience and flp_Hint are real child
 * controls. A timer animates the enable checkbox, and DetectMobile listens for device changes only
 * while the DownloadApp step is showing. Call Start to begin and Stop to halt the timer and drop
 * the CcdManager subscription.
 */
namespace pellelia
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;
    using System.Timers;

    /// <summary>
    /// Draws most of its content by hand from DrawLabel and DrawImage fields, so any change to
    /// their Text or Image becomes visible only after an Invalidate.
    /// </summary>
    public class RemoteFilesTourPanel : Panel
    {
        /// <summary>
        /// The declaration order matters: InvokeChangeProgress advances by adding one modulo the
        /// number of names (5). Start is only a reset value; advancing from BrowseFile (4) gives (4
        /// + 1) % 5 = 0, which wraps back to Start.
        /// </summary>
        protected enum Progress
        {
            Start = 0,
            EnableService = 1,
            DownloadApp = 2,
            SignInMobile = 3,
            BrowseFile = 4
        }

        /// <summary>
        /// Raised by btn_Next on the BrowseFile step when set; if it is null, Next instead advances
        /// and wraps to Start.
        /// </summary>
        public Action Finish_Click;
        public Action Show_Click;
        /// <summary>
        /// Raised by btn_Experience, which is visible only on the BrowseFile step.
        /// </summary>
        public Action Experience_Click;

        /// <summary>
        /// These DrawLabel and DrawImage fields are not added to Controls; OnPaint and the Paint*
        /// helpers call their Draw methods directly.
        /// </summary>
        protected DrawLabel dlb_Title;
        protected DrawLabel dlb_Description;
        protected DrawImage dim_Illustration;
        protected CMyButton btn_Next;
        //* EnableService
        protected DrawImage dim_Checkbox;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread because no
        /// SynchronizingObject is set, so tmr_CheckboxAnimate_Play runs off the UI thread.
        /// </summary>
        protected System.Timers.Timer tmr_CheckboxAnimate;
        /// <summary>
        /// Animation frame 0 to 5, used as the suffix of the checkbox image name; the value 5 marks
        /// the animation as finished.
        /// </summary>
        protected int mCheckboxStep;
        //* DownloadApp
        protected PlatformButton pbt_Android;
        protected PlatformButton pbt_iOS;
        protected PlatformButton pbt_Windows;
        protected DrawLabel dlb_Download;
        protected DrawLabel dlb_AppName;
        protected FlowLayoutPanel flp_Hint;
        protected Label lbl_Hint;
        protected DrawImage dim_OK;
        /// <summary>
        /// Set true only when the SignInMobile step is entered; PaintSignInMobile copies it into
        /// btn_Next.Enabled.
        /// </summary>
        protected bool mHaveSignInMobile;
        //* BrowseFile
        protected DrawLabel dlb_RemoteFiles;
        protected DrawLabel dlb_Device;
        //*
        protected CMyButton btn_Experience;

        /// <summary>
        /// The tour's current step; every paint and mouse handler branches on it.
        /// </summary>
        protected Progress mProgress;

        private System.ComponentModel.Container components;

        /// <summary>
        /// Widens btn_Experience so its localized text fits, overriding the fixed width set in
        /// InitializeComponent.
        /// </summary>
        public RemoteFilesTourPanel()
        {
            this.InitializeComponent();

            // calc size of btn_experience according to text
            Size size = TextRenderer.MeasureText(LocalizedText.ExperienceOthers, this.btn_Experience.Font);
            // Adds 13 DPI-scaled pixels of padding to the text width; for example, at DpiRate 1.5
            // with 150 px of text, 19.5 + 150 = 169.5, truncated to 169.
            int width = (int)(DPIAware.DpiRate() * (13) + size.Width);

            Size newsize = new Size(width, this.btn_Experience.Height);
            this.btn_Experience.Size = newsize;
        }

        /// <summary>
        /// Resets to Start and then advances once, so the first visible step is EnableService, or a
        /// later step if CcdManager says the service is already on.
        /// </summary>
        public void Start()
        {
            this.mProgress = Progress.Start;
            this.ChangeProgress();
        }

        /// <summary>
        /// Leaves mProgress unchanged; resetting the frame makes a later run replay the animation
        /// from frame 0.
        /// </summary>
        public void Stop()
        {
            this.tmr_CheckboxAnimate.Stop();
            CcdManager.Instance.OnDeviceInfoChanged -= this.DetectMobile;
            this.mCheckboxStep = 0;
        }

        //*********************************************************************************
        // Event :: Override
        //*********************************************************************************
        protected override void OnPaint(PaintEventArgs e)
        {
            // Drawing order sets the layering: the illustration goes underneath, the step content
            // overlays it, and the title is drawn last.
            Graphics graphics = e.Graphics;
            // NearestNeighbor keeps scaled bitmaps sharp-edged rather than blurred.
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            this.dim_Illustration.Draw(graphics);

            // Start and any other value fall through to default, so only the illustration and
            // title are drawn.
            switch (this.mProgress)
            {
                case Progress.EnableService:
                    this.PaintEnableService(graphics);
                    break;
                case Progress.DownloadApp:
                    this.PaintDownloadApp(graphics);
                    break;
                case Progress.SignInMobile:
                    this.PaintSignInMobile(graphics);
                    break;
                case Progress.BrowseFile:
                    this.PaintBrowseFile(graphics);
                    break;
                default:
                    break;
            }
            this.dlb_Title.Draw(graphics);
        }

        // Designer generated code -------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
            // Detaching from the CcdManager singleton's event stops it from holding a reference to
            // this panel or calling it after disposal.
            if (disposing)
            {
                try
                {
                    CcdManager.Instance.OnDeviceInfoChanged -= this.DetectMobile;
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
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

        /// <summary>
        /// All positions and sizes are multiplied by DPIAware.DpiRate() from a 730x500 base layout,
        /// then truncated to int.
        /// </summary>
        private void InitializeComponent()
        {
            this.dlb_Title = new DrawLabel();
            this.dlb_Description = new DrawLabel();
            this.dim_Illustration = new DrawImage();
            this.btn_Next = new CMyButton();
            this.dim_Checkbox = new DrawImage();
            this.tmr_CheckboxAnimate = new System.Timers.Timer();
            this.pbt_Android = new PlatformButton();
            this.pbt_iOS = new PlatformButton();
            this.pbt_Windows = new PlatformButton();
            this.dlb_Download = new DrawLabel();
            this.dlb_AppName = new DrawLabel();
            this.flp_Hint = new FlowLayoutPanel();
            this.lbl_Hint = new Label();
            this.dim_OK = new DrawImage();
            this.dlb_RemoteFiles = new DrawLabel();
            this.dlb_Device = new DrawLabel();
            this.btn_Experience = new CMyButton();
            this.SuspendLayout();

            // 
            // dlb_Title
            // 
            this.dlb_Title.Alignment = StringAlignment.Near;
            this.dlb_Title.Font = MyFont.Bold(14f);
            this.dlb_Title.ForeColor = MyColor.Black;
            this.dlb_Title.LineAlignment = StringAlignment.Center;
            this.dlb_Title.Location = new Point((int)(DPIAware.DpiRate() * (30)), (int)(DPIAware.DpiRate() * (20)));
            this.dlb_Title.Size = new Size((int)(DPIAware.DpiRate() * (670)), (int)(DPIAware.DpiRate() * (40)));
            this.dlb_Title.Text = LocalizedText.BeforeEnableRemoteFilesTitle;

            // 
            // dlb_Description
            // 
            this.dlb_Description.Alignment = StringAlignment.Near;
            this.dlb_Description.Font = MyFont.Regular(14f);
            this.dlb_Description.ForeColor = MyColor.Black;
            this.dlb_Description.LineAlignment = StringAlignment.Center;
            this.dlb_Description.Location = new Point((int)(DPIAware.DpiRate() * (245)), (int)(DPIAware.DpiRate() * (260)));
            this.dlb_Description.Size = new Size((int)(DPIAware.DpiRate() * (400)), (int)(DPIAware.DpiRate() * (30)));
            this.dlb_Description.Text = LocalizedText.RemoteFilesTutorialTitle;

            // 
            // dim_Illustration
            // 
            this.dim_Illustration.Image = ImageResourceManager.GetImage("enable_remotefiles");
            this.dim_Illustration.Location = new Point((int)(DPIAware.DpiRate() * (25)), (int)(DPIAware.DpiRate() * (120)));
            this.dim_Illustration.Size = new Size((int)(DPIAware.DpiRate() * (680)), (int)(DPIAware.DpiRate() * (310)));

            // 
            // btn_Next
            // 
            this.btn_Next.Enabled = false;
            this.btn_Next.Font = MyFont.SemiBold();
            this.btn_Next.Location = new Point((int)(DPIAware.DpiRate() * (580)), (int)(DPIAware.DpiRate() * (452)));
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new Size((int)(DPIAware.DpiRate() * (120)), (int)(DPIAware.DpiRate() * (28)));
            this.btn_Next.TabIndex = 1;
            this.btn_Next.Text = LocalizedText.Next;
            this.btn_Next.OnClickedEvent += new CMyButton.OnClickedHandler(this.btn_Next_Click);

            // 
            // dim_Checkbox
            // 
            this.dim_Checkbox.Image = ImageResourceManager.GetImage("picstream_tab_left_0");
            this.dim_Checkbox.Location = new Point((int)(DPIAware.DpiRate() * (81)), (int)(DPIAware.DpiRate() * (253)));
            this.dim_Checkbox.Size = new Size((int)(DPIAware.DpiRate() * (42)), (int)(DPIAware.DpiRate() * (42)));

            // 
            // tmr_CheckboxAnimate
            // 
            this.tmr_CheckboxAnimate.AutoReset = true;
            this.tmr_CheckboxAnimate.Interval = 75;
            this.tmr_CheckboxAnimate.Elapsed += new ElapsedEventHandler(this.tmr_CheckboxAnimate_Play);

            this.pbt_Android.Location = new Point((int)(DPIAware.DpiRate() * (25)), (int)(DPIAware.DpiRate() * (130)));
            this.pbt_Android.Text = "Android";

            this.pbt_iOS.Location = new Point((int)(DPIAware.DpiRate() * (25)), (int)(DPIAware.DpiRate() * (200)));
            this.pbt_iOS.Text = "iOS";

            this.pbt_Windows.Location = new Point((int)(DPIAware.DpiRate() * (25)), (int)(DPIAware.DpiRate() * (270)));
            this.pbt_Windows.Text = "Windows 8";

            this.dlb_Download.Alignment = StringAlignment.Near;
            this.dlb_Download.Font = MyFont.Regular(10f);
            this.dlb_Download.ForeColor = MyColor.Black;
            this.dlb_Download.LineAlignment = StringAlignment.Near;
            this.dlb_Download.Location = new Point((int)(DPIAware.DpiRate() * 30), (int)(DPIAware.DpiRate() * 70));
            this.dlb_Download.Size = new Size((int)(DPIAware.DpiRate() * 670), (int)(DPIAware.DpiRate() * 35));
            this.dlb_Download.Text = LocalizedText.RemoteFilesGoogleQR;

            this.dlb_AppName.Alignment = StringAlignment.Near;
            this.dlb_AppName.Font = MyFont.Regular(12f);
            this.dlb_AppName.ForeColor = MyColor.Black;
            this.dlb_AppName.LineAlignment = StringAlignment.Near;
            this.dlb_AppName.Location = new Point((int)(DPIAware.DpiRate() * (520)), (int)(DPIAware.DpiRate() * (367)));
            this.dlb_AppName.Size = new Size((int)(DPIAware.DpiRate() * (180)), (int)(DPIAware.DpiRate() * (25)));
            this.dlb_AppName.Text = LocalizedText.RemoteFilesTutorialTitle;

            // 
            // flp_Hint
            // 
            this.flp_Hint.AutoSize = true;
            this.flp_Hint.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flp_Hint.BackgroundImage = ImageResourceManager.GetImage("ic_install_hint");
            this.flp_Hint.BackgroundImageLayout = ImageLayout.Stretch;
            this.flp_Hint.Controls.Add(this.lbl_Hint);
            this.flp_Hint.FlowDirection = FlowDirection.RightToLeft;
            this.flp_Hint.Location = new Point((int)(DPIAware.DpiRate() * (155)), (int)(DPIAware.DpiRate() * (452)));
            this.flp_Hint.MinimumSize = new Size((int)(DPIAware.DpiRate() * (412)), (int)(DPIAware.DpiRate() * (23)));
            this.flp_Hint.Name = "flp_Hint";
            this.flp_Hint.Size = new Size((int)(DPIAware.DpiRate() * (412)), (int)(DPIAware.DpiRate() * (23)));
            this.flp_Hint.Visible = false;

            this.lbl_Hint.AutoSize = true;
            this.lbl_Hint.Font = MyFont.Regular(9f);
            this.lbl_Hint.BackColor = Color.Transparent;
            this.lbl_Hint.Location = new Point(3, 4);
            this.lbl_Hint.Margin = new Padding(0, 0, 10, 0);
            this.lbl_Hint.MaximumSize = new Size((int)(DPIAware.DpiRate() * (405)), (int)(DPIAware.DpiRate() * (57)));
            this.lbl_Hint.MinimumSize = new Size(0, (int)(DPIAware.DpiRate() * (23)));
            this.lbl_Hint.Name = "lbl_Hint";
            this.lbl_Hint.Text = LocalizedText.LinkTourSignInToContinue;
            this.lbl_Hint.TextAlign = ContentAlignment.MiddleLeft;

            this.dim_OK.Image = ImageResourceManager.GetImage("ic_install_ok");
            this.dim_OK.Location = new Point((int)(DPIAware.DpiRate() * (540)), (int)(DPIAware.DpiRate() * (450)));
            this.dim_OK.Size = new Size((int)(DPIAware.DpiRate() * (27)), (int)(DPIAware.DpiRate() * (27)));

            this.dlb_RemoteFiles.Alignment = StringAlignment.Near;
            this.dlb_RemoteFiles.Font = MyFont.SemiBold(14f);
            this.dlb_RemoteFiles.ForeColor = Color.White;
            this.dlb_RemoteFiles.LineAlignment = StringAlignment.Center;
            this.dlb_RemoteFiles.Location = new Point((int)(DPIAware.DpiRate() * (420)), (int)(DPIAware.DpiRate() * (140)));
            this.dlb_RemoteFiles.Size = new Size((int)(DPIAware.DpiRate() * (200)), (int)(DPIAware.DpiRate() * (30)));
            this.dlb_RemoteFiles.Text = LocalizedText.RemoteFilesTutorialTitle;

            this.dlb_Device.Alignment = StringAlignment.Near;
            this.dlb_Device.Font = MyFont.SemiBold(14f);
            this.dlb_Device.ForeColor = Color.White;
            this.dlb_Device.LineAlignment = StringAlignment.Center;
            this.dlb_Device.Location = new Point((int)(DPIAware.DpiRate() * (440)), (int)(DPIAware.DpiRate() * (220)));
            this.dlb_Device.Size = new Size((int)(DPIAware.DpiRate() * (150)), (int)(DPIAware.DpiRate() * (30)));
            this.dlb_Device.Text = string.Empty;

            this.btn_Experience.Enabled = true;
            this.btn_Experience.Font = MyFont.SemiBold();
            this.btn_Experience.Location = new Point((int)(DPIAware.DpiRate() * (25)), (int)(DPIAware.DpiRate() * (452)));
            this.btn_Experience.Name = "btn_Experience";
            this.btn_Experience.Size = new Size((int)(DPIAware.DpiRate() * (180)), (int)(DPIAware.DpiRate() * (28)));
            this.btn_Experience.TabIndex = 3;
            this.btn_Experience.Text = LocalizedText.ExperienceOthers;
            this.btn_Experience.Visible = false;
            this.btn_Experience.OnClickedEvent += new CMyButton.OnClickedHandler(this.btn_Experience_Click);

            // 
            // RemoteFilesTourPanel
            // 
            this.BackColor = MyColor.BackColor;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.Controls.Add(this.btn_Next);
            this.Controls.Add(this.btn_Experience);
            this.Controls.Add(this.flp_Hint);
            this.DoubleBuffered = true;
            this.Name = "RemoteFilesTourPanel";
            this.Size = new Size((int)(DPIAware.DpiRate() * (730)), (int)(DPIAware.DpiRate() * (500)));

            this.MouseClick += new MouseEventHandler(this.RemoteFilesTourPanel_MouseClick);
            this.MouseDown += new MouseEventHandler(this.RemoteFilesTourPanel_MouseDown);
            this.MouseMove += new MouseEventHandler(this.RemoteFilesTourPanel_MouseMove);
            this.MouseUp += new MouseEventHandler(this.RemoteFilesTourPanel_MouseUp);
            this.ResumeLayout(false);
        }

        // -------------------------------------------------------------------------------

        private void ChangeProgress()
        {
            // A CcdManager event can call this through DetectMobile on another thread; BeginInvoke
            // queues the step change asynchronously, so in that case the caller returns before the
            // step has changed.
            Action act = new Action(this.InvokeChangeProgress);
            if (this.InvokeRequired)
            {
                this.BeginInvoke(act, null);
            }
            else
            {
                act();
            }
        }
        private void InvokeChangeProgress()
        {
            // number is 5, the count of Progress names; progress is the next step index, wrapping
            // from 4 to 0.
            int number = Enum.GetNames(typeof(Progress)).Length;
            int progress = ((Convert.ToInt32(this.mProgress) + 1) % number);
            this.mProgress = (Progress)progress;
            // The first switch may skip steps depending on the state of the newly entered step;
            // the second switch then sets visuals for whatever step results.
            switch (progress)
            {
                case (int)Progress.EnableService:
                    // If remote files are already enabled, the checkbox step is skipped and the
                    // tour goes to DownloadApp, or to SignInMobile when a linked Phone, Tablet or
                    // Windows RT device exists.
                    if (CcdManager.Instance.IsRemoteFileEnabled() == true)
                    {
                        this.mProgress = Progress.DownloadApp;
                        // The event subscription is settled at the end of this method according to
                        // the final step, so it is removed here first.
                        CcdManager.Instance.OnDeviceInfoChanged -= this.DetectMobile;
                        CcdManager.Instance.UpdateLinkedDevices();

                        for (int j = 0; j < CcdManager.Instance.NumDevices; j++)
                        {
                            if ("Phone" == CcdManager.Instance.GetDeviceClass(j)
                                || "Tablet" == CcdManager.Instance.GetDeviceClass(j)
                                || "Windows RT" == CcdManager.Instance.GetDeviceClass(j))
                            {
                                // Takes CcdManager.Instance.DeviceName, not a name looked up by
                                // index j.
                                this.dlb_Device.Text = CcdManager.Instance.DeviceName;
                                this.mProgress = Progress.SignInMobile;

                                break;
                            }
                        }
                    }
                    break;
                // Reached when Next is pressed on EnableService; a device that is already linked
                // moves the tour straight on to SignInMobile.
                case (int)Progress.DownloadApp:
                    CcdManager.Instance.UpdateLinkedDevices();

                    for (int j = 0; j < CcdManager.Instance.NumDevices; j++)
                    {
                        if ("Phone" == CcdManager.Instance.GetDeviceClass(j)
                            || "Tablet" == CcdManager.Instance.GetDeviceClass(j)
                            || "Windows RT" == CcdManager.Instance.GetDeviceClass(j))
                        {
                            this.dlb_Device.Text = CcdManager.Instance.DeviceName;
                            this.mProgress = Progress.SignInMobile;

                            break;
                        }
                    }
                    break;
                default:
                    break;
            }

            // DownloadApp and SignInMobile set identical Android-first visuals and differ only in
            // mHaveSignInMobile.
            switch (this.mProgress)
            {
                case Progress.EnableService:
                    dlb_Title.Text = LocalizedText.BeforeEnableRemoteFilesTitle;

                    dim_Illustration.Image = ImageResourceManager.GetImage("enable_remotefiles");
                    dim_Checkbox.Image = ImageResourceManager.GetImage("picstream_tab_left_0");
                    dlb_Description.Text = LocalizedText.RemoteFilesTutorialTitle;
                    // Resets the frame so the checkbox animation starts from frame 0 again.
                    mCheckboxStep = 0;

                    break;
                case Progress.DownloadApp:
                    this.pbt_Android.Status = ButtonStatus.Hover;
                    this.pbt_iOS.Status = ButtonStatus.Normal;
                    this.pbt_Windows.Status = ButtonStatus.Normal;
                    dlb_Title.Text = LocalizedText.DownloadRemoteFilesAppTitle;

                    dim_Illustration.Image = ImageResourceManager.GetImage("download_android_remotefiles");
                    dlb_Download.Text = LocalizedText.RemoteFilesGoogleQR;
                    dlb_AppName.Text = LocalizedText.RemoteFilesTutorialTitle;
                    this.mHaveSignInMobile = false;

                    break;
                case Progress.SignInMobile:
                    this.pbt_Android.Status = ButtonStatus.Hover;
                    this.pbt_iOS.Status = ButtonStatus.Normal;
                    this.pbt_Windows.Status = ButtonStatus.Normal;
                    dlb_Title.Text = LocalizedText.DownloadRemoteFilesAppTitle;

                    dim_Illustration.Image = ImageResourceManager.GetImage("download_android_remotefiles");
                    dlb_Download.Text = LocalizedText.RemoteFilesGoogleQR;
                    dlb_AppName.Text = LocalizedText.RemoteFilesTutorialTitle;
                    this.mHaveSignInMobile = true;

                    break;
                case Progress.BrowseFile:
                    this.dlb_Device.Text = CcdManager.Instance.DeviceName;
                    dlb_Title.Text = LocalizedText.CheckRemoteFiles;

                    dim_Illustration.Image = ImageResourceManager.GetImage("browse_file");
                    break;
                default:
                    break;
            }
            // Invalidate(false) repaints only this panel and leaves child controls alone.
            this.Invalidate(false);

            // Next stays disabled on EnableService until PaintEnableService sees frame 5, and on
            // DownloadApp until DetectMobile moves the tour on.
            this.btn_Next.Enabled = 
                (mProgress == Progress.EnableService || mProgress == Progress.DownloadApp) ? false : true;
            this.btn_Experience.Visible = (mProgress == Progress.BrowseFile) ? true : false;
            // The install hint appears only while waiting on the DownloadApp step.
            this.flp_Hint.Visible = (mProgress == Progress.DownloadApp) ? true : false;
            switch (mProgress)
            {
                case Progress.BrowseFile:
                    this.btn_Next.Text = LocalizedText.Finish;
                    break;
                case Progress.SignInMobile:
                case Progress.DownloadApp:
                    this.btn_Next.Text = LocalizedText.Continue;
                    break;
                default:
                    this.btn_Next.Text = LocalizedText.Next;
                    break;
            }

            // Only the DownloadApp step listens for device changes; removing a handler that was
            // never attached leaves the event unchanged.
            if(mProgress == Progress.DownloadApp)
            {
                CcdManager.Instance.OnDeviceInfoChanged += this.DetectMobile;
            }
            else
            {
                CcdManager.Instance.OnDeviceInfoChanged -= this.DetectMobile;
            }
        }

        /// <summary>
        /// Only a click inside the checkbox bounds on the EnableService step starts the animation.
        /// </summary>
        private void RemoteFilesTourPanel_MouseClick(object o, MouseEventArgs e)
        {
            if (mProgress == Progress.EnableService)
            {
                if (new Rectangle(dim_Checkbox.Location, dim_Checkbox.Size).Contains(e.Location))
                {
                    tmr_CheckboxAnimate.Start();
                }
            }
        }

        /// <summary>
        /// Each 75 ms tick moves frames 0 to 5 over five ticks, about 375 ms. The sixth tick finds
        /// step 5, stops the timer, registers the storage node and enables remote files, so the
        /// modulo 6 never actually wraps.
        /// </summary>
        private void tmr_CheckboxAnimate_Play(object o, EventArgs e)
        {
            switch (this.mCheckboxStep)
            {
                case 5:
                    tmr_CheckboxAnimate.Stop();
                    CcdManager.Instance.RegisterStorageNode();
                    CcdManager.Instance.SetRemoteFileEnabled(true);
                    break;
                default:
                    this.mCheckboxStep = (this.mCheckboxStep + 1) % 6;
                    break;
            }
            this.Invalidate(false);
        }

        /// <summary>
        /// This method enables Next and changes the title as side effects of painting, so those
        /// changes happen on the first paint after frame 5.
        /// </summary>
        private void PaintEnableService(Graphics graphics)
        {
            this.dim_Checkbox.Image = ImageResourceManager.GetImage("picstream_tab_left_" + this.mCheckboxStep.ToString());
            this.dim_Checkbox.Draw(graphics);
            this.dlb_Description.Draw(graphics);
            if (mCheckboxStep == 5)
            {
                this.dlb_Title.Text = LocalizedText.AfterEnableRemoteFilesTitle;
                this.btn_Next.Enabled = true;
            }
        }

        /// <summary>
        /// Only the Android and iOS buttons respond to presses; pbt_Windows is never hit-tested or
        /// drawn.
        /// </summary>
        private void RemoteFilesTourPanel_MouseDown(object o, MouseEventArgs e)
        {
            switch (this.mProgress)
            {
                case Progress.DownloadApp:
                case Progress.SignInMobile:
                    if (this.pbt_Android.Contains(e.Location))
                    {
                        this.pbt_Android.Status = ButtonStatus.Press;
                        this.Invalidate(false);
                    }
                    else if (this.pbt_iOS.Contains(e.Location))
                    {
                        this.pbt_iOS.Status = ButtonStatus.Press;
                        this.Invalidate(false);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Hovering a platform switches the illustration and QR text to that platform. A button
        /// that is not under the cursor is reset to Normal only if it is not in Hover, so the last
        /// hovered platform stays highlighted after the cursor leaves.
        /// </summary>
        private void RemoteFilesTourPanel_MouseMove(object o, MouseEventArgs e)
        {
            switch (this.mProgress)
            {
                case Progress.DownloadApp:
                case Progress.SignInMobile:
                    if (this.pbt_Android.Contains(e.Location))
                    {
                        this.pbt_Android.Status = ButtonStatus.Hover;
                        this.pbt_iOS.Status = ButtonStatus.Normal;
                        this.pbt_Windows.Status = ButtonStatus.Normal;
                        this.dim_Illustration.Image = ImageResourceManager.GetImage("download_android_remotefiles");
                        this.dlb_Download.Text = LocalizedText.RemoteFilesGoogleQR;
                        this.dlb_AppName.Text = LocalizedText.RemoteFilesTutorialTitle;
                        this.Invalidate(false);
                    }
                    else
                    {
                        PlatformButton button = this.pbt_Android;
                        if (button.Status != ButtonStatus.Hover)
                        {
                            button.Status = ButtonStatus.Normal;
                            this.Invalidate(false);
                        }
                    }
                    if (this.pbt_iOS.Contains(e.Location))
                    {
                        this.pbt_iOS.Status = ButtonStatus.Hover;
                        this.pbt_Android.Status = ButtonStatus.Normal;
                        this.pbt_Windows.Status = ButtonStatus.Normal;
                        this.dim_Illustration.Image = ImageResourceManager.GetImage("download_ios_remotefiles");
                        this.dlb_Download.Text = LocalizedText.RemoteFilesAppleQR;
                        this.dlb_AppName.Text = LocalizedText.RemoteFilesTutorialTitle;
                        this.Invalidate(false);
                    }
                    else
                    {
                        PlatformButton button2 = this.pbt_iOS;
                        if (button2.Status != ButtonStatus.Hover)
                        {
                            button2.Status = ButtonStatus.Normal;
                            this.Invalidate(false);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Releasing the mouse over a button returns it from Press to Hover.
        /// </summary>
        private void RemoteFilesTourPanel_MouseUp(object o, MouseEventArgs e)
        {
            switch (this.mProgress)
            {
                case Progress.DownloadApp:
                case Progress.SignInMobile:
                    if (this.pbt_Android.Contains(e.Location))
                    {
                        this.pbt_Android.Status = ButtonStatus.Hover;
                        this.Invalidate(false);
                    }
                    else if (this.pbt_iOS.Contains(e.Location))
                    {
                        this.pbt_iOS.Status = ButtonStatus.Hover;
                        this.Invalidate(false);
                    }
                    break;
                default:
                    break;
            }
        }

        private void PaintDownloadApp(Graphics graphics)
        {
            this.pbt_Android.Draw(graphics);
            this.pbt_iOS.Draw(graphics);
            this.dlb_Download.Draw(graphics);
            this.dlb_AppName.Draw(graphics);
        }

        /// <summary>
        /// Same as PaintDownloadApp, plus an OK mark; Next's enabled state is applied here during
        /// paint from mHaveSignInMobile.
        /// </summary>
        private void PaintSignInMobile(Graphics graphics)
        {
            this.pbt_Android.Draw(graphics);
            this.pbt_iOS.Draw(graphics);
            this.dlb_Download.Draw(graphics);
            this.dlb_AppName.Draw(graphics);
            this.dim_OK.Draw(graphics);

            this.btn_Next.Enabled = this.mHaveSignInMobile;
        }

        /// <summary>
        /// The handler for CcdManager.OnDeviceInfoChanged, attached only during DownloadApp. It
        /// refreshes the linked-device list and advances only when the changed device's id matches
        /// a linked Phone, Tablet or Windows RT device.
        /// </summary>
        private void DetectMobile(DeviceInfoChangeData device)
        {
            CcdManager.Instance.UpdateLinkedDevices();

            for (int i = 0; i < CcdManager.Instance.NumDevices; i++)
            {
                if(
                        device.deviceId == CcdManager.Instance.GetDeviceID(i)
                    &&  (
                            "Phone" == CcdManager.Instance.GetDeviceClass(i)
                        ||  "Tablet" == CcdManager.Instance.GetDeviceClass(i)
                        ||  "Windows RT" == CcdManager.Instance.GetDeviceClass(i)
                    ))
                {
                    // Advancing from DownloadApp lands on SignInMobile, and the end of
                    // InvokeChangeProgress then detaches this handler.
                    this.ChangeProgress();
                    this.Invalidate(false);
                    break;
                }
            }
        }

        private void PaintBrowseFile(Graphics graphics)
        {
            this.dlb_RemoteFiles.Draw(graphics);
            this.dlb_Device.Draw(graphics);
        }

        /// <summary>
        /// On BrowseFile, Next raises Finish_Click when it is set; on every other step it advances,
        /// for example from SignInMobile to BrowseFile.
        /// </summary>
        private void btn_Next_Click()
        {
            if (this.mProgress == Progress.BrowseFile && this.Finish_Click != null)
            {
                this.Finish_Click();
            }
            else
            {
                this.ChangeProgress();
            }
        }

        private void btn_Experience_Click()
        {
            if (this.Experience_Click != null)
            {
                this.Experience_Click();
            }
        }
    }
}
