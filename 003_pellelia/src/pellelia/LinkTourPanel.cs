/*
 * Runs a wizard panel for linking a second device, moving through the Progress states Setup,
 * DownloadApp and SignInMobile. Start resets the state and calls ChangeProgress, which moves one
 * state forward on the UI thread and then sets the title, illustration and buttons to match. Most
 * visuals are not child controls: OnPaint draws them for the current state, and the mouse handlers
 * hit-test the platform buttons by hand. In DownloadApp the panel listens for CCD device changes,
 * and a phone, tablet or Windows RT device moves it on to SignInMobile, where Next raises
 * Finish_Click.
 */
namespace pellelia {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class LinkTourPanel : Panel {
        public Action Skip_Click;
        public Action Previous_Click;
        public Action Finish_Click;
        public Action Show_Click;
        public Action Experience_Click;

        /// <summary>
        /// These drawn items are never added to Controls; OnPaint draws them, and only the panel's
        /// own mouse events reach them.
        /// </summary>
        protected DrawLabel dlb_Title;
        protected DrawLabel dlb_Description;
        protected DrawImage dim_Illustration;
        protected CMyButton btn_Skip;
        protected CMyButton btn_Previous;
        protected CMyButton btn_Next;

        protected PlatformButton pbt_Android;
        protected PlatformButton pbt_iOS;
        protected PlatformButton pbt_Windows;
        protected DrawLabel dlb_Download;
        protected DrawLabel dlb_AppName;
        
        /// <summary>
        /// The hint bar is a real child control, shown only in DownloadApp; its label auto-sizes up
        /// to a scaled 405x57, and the bar grows or shrinks around it from a 412x23 minimum.
        /// </summary>
        protected FlowLayoutPanel flp_Hint;
        protected Label lbl_Hint;
        protected DrawImage dim_OK;

        /// <summary>
        /// True only in SignInMobile; PaintSignInMobile copies it into btn_Next.Enabled on each
        /// paint.
        /// </summary>
        protected bool mHaveSignInMobile;
        /// <summary>
        /// Stays at Start, the default, until Start() runs; in Start only the illustration and
        /// title are painted.
        /// </summary>
        protected Progress mProgress;

        private Container components;

        public LinkTourPanel() {
            InitializeComponent();
        }

        public void ShowPrevious(bool show) {
            btn_Previous.Visible = show;
        }

        /// <summary>
        /// Setting Start first makes ChangeProgress land on Setup, because it always moves forward
        /// by one: (0 + 1) % 4 = 1.
        /// </summary>
        public void Start() {
            this.mProgress = Progress.Start;
            this.ChangeProgress();
        }

        public void Stop() {
        }

        /// <summary>
        /// Paints back to front: the illustration, then the current state's content, then the title
        /// on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            Graphics graphics = e.Graphics;
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dim_Illustration.Draw(graphics);
            switch (this.mProgress) {
                case Progress.Setup:
                    this.dlb_Description.Draw(graphics);
                    break;
                case Progress.DownloadApp:
                    this.PaintDownloadApp(graphics);
                    break;
                case Progress.SignInMobile:
                    this.PaintSignInMobile(graphics);
                    break;
            }
            this.dlb_Title.Draw(graphics);
        }

        /// <summary>
        /// All positions and sizes are design values scaled by DPIAware.DpiRate(), so at a rate of
        /// 1.5 the 730x500 panel becomes 1095x750. Only the three buttons and the hint bar join
        /// Controls, and the mouse events are hooked up for the drawn platform buttons.
        /// </summary>
        private void InitializeComponent() {
            //  暫停控制項的配置邏輯
            this.SuspendLayout();

            //  產生DrawLabel物件的執行個體
            this.dlb_Title = new DrawLabel();
            //  設定文字水平對齊方式
            this.dlb_Title.Alignment = StringAlignment.Near;
            //  設定文字格式
            this.dlb_Title.Font = MyFont.Bold(14.0f);
            //  設定文字顏色
            this.dlb_Title.ForeColor = MyColor.Black;
            //  設定文字垂直對齊方式
            this.dlb_Title.LineAlignment = StringAlignment.Center;
            //  設定文字在控制項中的位置
            this.dlb_Title.Location = new Point((int)(DPIAware.DpiRate() * 30), (int)(DPIAware.DpiRate() * 20));
            //  設定文字的顯示範圍
            this.dlb_Title.Size = new Size((int)(DPIAware.DpiRate() * 670), (int)(DPIAware.DpiRate() * 45));
            //  設定文字內容
            this.dlb_Title.Text = LocalizedText.LinkTourSetupTitle;

            //  產生DrawLabel物件的執行個體
            this.dlb_Description = new DrawLabel();
            //  設定文字水平對齊方式
            this.dlb_Description.Alignment = StringAlignment.Near;
            //  設定文字格式
            this.dlb_Description.Font = MyFont.Regular(10.0f);
            //  設定文字顏色
            this.dlb_Description.ForeColor = MyColor.Black;
            //  設定文字垂直對齊方式
            this.dlb_Description.LineAlignment = StringAlignment.Near;
            //  設定文字在控制項中的位置
            this.dlb_Description.Location = new Point((int)(DPIAware.DpiRate() * 30), (int)(DPIAware.DpiRate() * 70));
            //  設定文字的顯示範圍
            this.dlb_Description.Size = new Size((int)(DPIAware.DpiRate() * 670), (int)(DPIAware.DpiRate() * 35));
            //  設定文字內容
            this.dlb_Description.Text = LocalizedText.TutorialSetupDescription;

            //  產生DrawImage物件的執行個體
            this.dim_Illustration = new DrawImage();
            //  設定圖片
            this.dim_Illustration.Image = ImageResourceManager.GetImage("ic_setup2ndDevice");
            //  設定圖片在控制項中的位置
            this.dim_Illustration.Location = new Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 120));
            //  設定圖片的顯示範圍
            this.dim_Illustration.Size = new Size((int)(DPIAware.DpiRate() * 680), (int)(DPIAware.DpiRate() * 310));

            //  產生CMyButton物件的執行個體
            this.btn_Skip = new CMyButton();
            //  是否啟用控制項
            this.btn_Skip.Enabled = true;
            //  設定按鈕的文字格式
            this.btn_Skip.Font = MyFont.SemiBold();
            //  設定按鈕在控制項中的位置
            this.btn_Skip.Location = new Point((int)(DPIAware.DpiRate() * 30), (int)(DPIAware.DpiRate() * 452));
            this.btn_Skip.Name = "btn_Skip";
            //  設定按鈕的寬度與高度
            this.btn_Skip.Size = new Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 28));
            this.btn_Skip.TabIndex = 1;
            //  設定按鈕的文字內容
            this.btn_Skip.Text = LocalizedText.LinkTourSetupLater;
            //  指定按下按鈕event的執行方法
            this.btn_Skip.OnClickedEvent += btn_Skip_Click;

            //  產生CMyButton物件的執行個體
            this.btn_Previous = new CMyButton();
            //  是否啟用控制項
            this.btn_Previous.Enabled = true;
            //  設定按鈕的文字格式
            this.btn_Previous.Font = MyFont.SemiBold();
            //  設定按鈕在控制項中的位置
            this.btn_Previous.Location = new Point((int)(DPIAware.DpiRate() * 440), (int)(DPIAware.DpiRate() * 452));
            this.btn_Previous.Name = "btn_Previous";
            //  設定按鈕的寬度與高度
            this.btn_Previous.Size = new Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 28));
            this.btn_Previous.TabIndex = 2;
            //  設定按鈕的文字內容
            this.btn_Previous.Text = LocalizedText.Previous;
            //  指定按下按鈕event的執行方法
            this.btn_Previous.OnClickedEvent += btn_Previous_Click;

            //  產生CMyButton物件的執行個體
            this.btn_Next = new CMyButton();
            //  是否啟用控制項
            this.btn_Next.Enabled = true;
            //  設定按鈕的文字格式
            this.btn_Next.Font = MyFont.SemiBold();
            //  設定按鈕在控制項中的位置
            this.btn_Next.Location = new Point((int)(DPIAware.DpiRate() * 580), (int)(DPIAware.DpiRate() * 452));
            this.btn_Next.Name = "btn_Next";
            //  設定按鈕的寬度與高度
            this.btn_Next.Size = new Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 28));
            this.btn_Next.TabIndex = 2;
            //  設定按鈕的文字內容
            this.btn_Next.Text = LocalizedText.Next;
            //  指定按下按鈕event的執行方法
            this.btn_Next.OnClickedEvent += btn_Next_Click;

            //  產生PlatformButton物件的執行個體
            this.pbt_Android = new PlatformButton();
            //  設定按鈕在控制項中的位置
            this.pbt_Android.Location = new Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 130));
            //  設定按鈕的文字內容
            this.pbt_Android.Text = "Android";

            //  產生PlatformButton物件的執行個體
            this.pbt_iOS = new PlatformButton();
            //  設定按鈕在控制項中的位置
            this.pbt_iOS.Location = new Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 200));
            //  設定按鈕的文字內容
            this.pbt_iOS.Text = "iOS";

            //  產生PlatformButton物件的執行個體
            this.pbt_Windows = new PlatformButton();
            //  設定按鈕在控制項中的位置
            this.pbt_Windows.Location = new Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 270));
            //  設定按鈕的文字內容
            this.pbt_Windows.Text = "Windows 8";

            //  產生DrawLabel物件的執行個體
            this.dlb_Download = new DrawLabel();
            //  設定文字水平對齊方式
            this.dlb_Download.Alignment = StringAlignment.Near;
            //  設定文字格式
            this.dlb_Download.Font = MyFont.Regular(10.0f);
            //  設定文字顏色
            this.dlb_Download.ForeColor = MyColor.Black;
            //  設定文字垂直對齊方式
            this.dlb_Download.LineAlignment = StringAlignment.Near;
            //  設定文字在控制項中的位置
            this.dlb_Download.Location = new Point((int)(DPIAware.DpiRate() * 30), (int)(DPIAware.DpiRate() * 70));
            //  設定文字的顯示範圍
            this.dlb_Download.Size = new Size((int)(DPIAware.DpiRate() * 670), (int)(DPIAware.DpiRate() * 35));
            //  設定文字內容
            this.dlb_Download.Text = LocalizedText.RemoteFilesGoogleQR;

            //  產生DrawLabel物件的執行個體
            this.dlb_AppName = new DrawLabel();
            //  設定文字水平對齊方式
            this.dlb_AppName.Alignment = StringAlignment.Near;
            //  設定文字格式
            this.dlb_AppName.Font = MyFont.Regular(12.0f);
            //  設定文字顏色
            this.dlb_AppName.ForeColor = MyColor.Black;
            //  設定文字垂直對齊方式
            this.dlb_AppName.LineAlignment = StringAlignment.Near;
            //  設定文字在控制項中的位置
            this.dlb_AppName.Location = new Point((int)(DPIAware.DpiRate() * 525), (int)(DPIAware.DpiRate() * 367));
            //  設定文字的顯示範圍
            this.dlb_AppName.Size = new Size((int)(DPIAware.DpiRate() * 180), (int)(DPIAware.DpiRate() * 25));
            //  設定文字內容
            this.dlb_AppName.Text = LocalizedText.RemoteFilesTutorialTitle;

            //  產生FlowLayoutPanel物件的執行個體
            this.flp_Hint = new FlowLayoutPanel();
            //  產生Label物件的執行個體
            this.lbl_Hint = new Label();
            //  是否自動調整控制項大小
            this.flp_Hint.AutoSize = true;
            //  設定控制項大小的調整方式
            this.flp_Hint.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            //  設定背景圖片
            this.flp_Hint.BackgroundImage = ImageResourceManager.GetImage("ic_install_hint");
            //  設定背景圖片在控制項中顯示的配置方式
            this.flp_Hint.BackgroundImageLayout = ImageLayout.Stretch;
            //  將直屬於控制項底下的所有子控制項放進集合
            this.flp_Hint.Controls.Add(this.lbl_Hint);
            //  取得或設定子控制項顯示位置
            this.flp_Hint.FlowDirection = FlowDirection.RightToLeft;
            //  設定控制項在父控制項中的顯示位置
            this.flp_Hint.Location = new Point((int)(DPIAware.DpiRate() * 155), (int)(DPIAware.DpiRate() * 452));
            //  設定控制項可縮限的最小程度的高度與寬度
            this.flp_Hint.MinimumSize = new Size((int)(DPIAware.DpiRate() * 412), (int)(DPIAware.DpiRate() * 23));
            this.flp_Hint.Name = "flp_Hint";
            //  設定控制項的高度與寬度
            this.flp_Hint.Size = new Size((int)(DPIAware.DpiRate() * 412), (int)(DPIAware.DpiRate() * 23));
            this.flp_Hint.Visible = false;

            //  是否自動調整文字範圍
            this.lbl_Hint.AutoSize = true;
            //  設定控制項顯示文字的格式
            this.lbl_Hint.Font = MyFont.Regular(9.0f);
            //  設定控制項的顏色
            this.lbl_Hint.BackColor = Color.Transparent;
            //  設定控制項在父控制項中的顯示位置
            this.lbl_Hint.Location = new Point(3, 4);
            //  設定控制項內容的右、下、左方的邊界空間
            this.lbl_Hint.Margin = new Padding(0, 0, 10, 0);
            //  設定控制項可擴展的最大程度的高度與寬度
            this.lbl_Hint.MaximumSize = new Size((int)(DPIAware.DpiRate() * 405), (int)(DPIAware.DpiRate() * 57));
            //  設定控制項可縮限的最小程度的高度與寬度
            this.lbl_Hint.MinimumSize = new Size(0, (int)(DPIAware.DpiRate() * 23));
            this.lbl_Hint.Name = "lbl_Hint";
            //  設定控制項顯示的文字
            this.lbl_Hint.Text = LocalizedText.LinkTourSignInToContinue;
            //  控制項內容的對齊方式
            this.lbl_Hint.TextAlign = ContentAlignment.MiddleLeft;

            //  產生DrawImage物件的執行個體
            this.dim_OK = new DrawImage();
            //  設定圖片
            this.dim_OK.Image = ImageResourceManager.GetImage("ic_install_ok");
            //  設定圖片在控制項中的位置
            this.dim_OK.Location = new Point((int)(DPIAware.DpiRate() * 540), (int)(DPIAware.DpiRate() * 450));
            //  設定圖片的顯示範圍
            this.dim_OK.Size = new Size((int)(DPIAware.DpiRate() * 27), (int)(DPIAware.DpiRate() * 27));

            //  設定控制項的顏色
            this.BackColor = MyColor.BackColor;
            //  viewport底質(圖片) 顯示方式
            this.BackgroundImageLayout = ImageLayout.Center;
            //  將直屬於控制項底下的所有子控制項放進集合
            this.Controls.Add(this.btn_Skip);
            //  將直屬於控制項底下的所有子控制項放進集合
            this.Controls.Add(this.btn_Previous);
            //  將直屬於控制項底下的所有子控制項放進集合
            this.Controls.Add(this.btn_Next);
            //  將直屬於控制項底下的所有子控制項放進集合
            this.Controls.Add(this.flp_Hint);
            //  將控制項設定為雙緩衝方式
            this.DoubleBuffered = true;
            this.Name = "LinkTourPanel";
            //  設定控制項的高度與寬度
            this.Size = new Size((int)(DPIAware.DpiRate() * 730), (int)(DPIAware.DpiRate() * 500));
            //  滑鼠左鍵按下時，指定要執行的方法
            this.MouseDown += LinkTourPanel_MouseDown;
            //  滑鼠相對於控制項移動時，指定要執行的方法
            this.MouseMove += LinkTourPanel_MouseMove;
            //  滑鼠左鍵放開時，指定要執行的方法
            this.MouseUp += LinkTourPanel_MouseUp;
            //  恢復控制項的配置邏輯
            this.ResumeLayout(false);
        }

        /// <summary>
        /// When called from another thread, such as the CCD callback in DetectMobile, this queues
        /// the state change on the UI thread with BeginInvoke, so the change happens later, not
        /// before this returns.
        /// </summary>
        private void ChangeProgress() {
            Action o_Method = new Action(this.InvokeChangeProgress);
            if (this.InvokeRequired) {
                this.BeginInvoke(o_Method, null);
            }
            else {
                o_Method();
            }
        }

        private void InvokeChangeProgress() {
            // Steps wrap modulo the enum count of 4: SignInMobile (3) goes to (3 + 1) % 4 = 0,
            // which is Start.
            int value = Enum.GetNames(typeof(Progress)).Length;
            int i = (Convert.ToInt32(this.mProgress) + 1) % value;
            this.mProgress = (Progress)i;
            // When DownloadApp (index 2) would be entered, it is skipped straight to SignInMobile
            // if a linked device of class Phone, Tablet or Windows RT already exists.
            if (i == 2) {
                CcdManager.Instance.UpdateLinkedDevices();
                for (int j = 0; j < CcdManager.Instance.NumDevices; j++) {
                    if ((CcdManager.Instance.GetDeviceClass(j) == "Phone") || (CcdManager.Instance.GetDeviceClass(j) == "Tablet") || (CcdManager.Instance.GetDeviceClass(j) == "Windows RT")) {
                        this.mProgress = Progress.SignInMobile;
                        break;
                    }
                }
            }
            switch (this.mProgress) {
                case Progress.Setup:
                    this.dlb_Title.Text = LocalizedText.LinkTourSetupTitle;
                    this.dim_Illustration.Image = ImageResourceManager.GetImage("ic_setup2ndDevice");
                    break;
                case Progress.DownloadApp:
                    // Both platform steps start with Android selected, showing its image and text.
                    this.pbt_Android.Status = ButtonStatus.Hover;
                    this.pbt_iOS.Status = ButtonStatus.Normal;
                    this.pbt_Windows.Status = ButtonStatus.Normal;
                    this.dlb_Title.Text = LocalizedText.LinkTourSetupTitle;
                    this.dim_Illustration.Image = ImageResourceManager.GetImage("download_android_remotefiles");
                    this.dlb_Download.Text = LocalizedText.RemoteFilesGoogleQR;
                    this.dlb_AppName.Text = LocalizedText.RemoteFilesTutorialTitle;
                    this.mHaveSignInMobile = false;
                    break;
                case Progress.SignInMobile:
                    this.pbt_Android.Status = ButtonStatus.Hover;
                    this.pbt_iOS.Status = ButtonStatus.Normal;
                    this.pbt_Windows.Status = ButtonStatus.Normal;
                    this.dlb_Title.Text = LocalizedText.LinkTourSetupTitle;
                    this.dim_Illustration.Image = ImageResourceManager.GetImage("download_android_remotefiles");
                    this.dlb_Download.Text = LocalizedText.RemoteFilesGoogleQR;
                    this.dlb_AppName.Text = LocalizedText.RemoteFilesTutorialTitle;
                    this.mHaveSignInMobile = true;
                    break;
            }

            // Repaints the drawn items; the child controls below update themselves.
            this.Invalidate(false);

            // Previous shows only in Setup, overriding any earlier ShowPrevious call; Next is
            // disabled while waiting in DownloadApp.
            this.btn_Previous.Visible = this.mProgress == Progress.Setup;
            this.btn_Next.Enabled = this.mProgress != Progress.DownloadApp;
            this.flp_Hint.Visible = this.mProgress == Progress.DownloadApp;
            switch (this.mProgress) {
                case Progress.SignInMobile:
                case Progress.DownloadApp:
                    this.btn_Next.Text = LocalizedText.Continue;
                    break;
                default:
                    this.btn_Next.Text = LocalizedText.Next;
                    break;
            }
            // The device listener is attached only for DownloadApp, and each change to any other
            // state detaches it.
            if (this.mProgress == Progress.DownloadApp) {
                //  註冊CCD DeviceInfoChanged事件的Callback函式
                CcdManager.Instance.OnDeviceInfoChanged += DetectMobile;
            }
            else {
                //  取消註冊CCD DeviceInfoChanged事件的Callback函式
                CcdManager.Instance.OnDeviceInfoChanged -= DetectMobile;
            }
        }

        private void LinkTourPanel_MouseDown(object o, MouseEventArgs e) {
            // The platform buttons react only in the two steps that paint them; Android is tested
            // first and wins if both contain the point.
            if ((this.mProgress == Progress.DownloadApp) || (this.mProgress == Progress.SignInMobile)) {
                Point location = e.Location;
                if (this.pbt_Android.Contains(location)) {
                    this.pbt_Android.Status = ButtonStatus.Press;
                    this.Invalidate(false);
                    return;
                }
                location = e.Location;
                if (this.pbt_iOS.Contains(location)) {
                    this.pbt_iOS.Status = ButtonStatus.Press;
                    this.Invalidate(false);
                }
            }
        }

        private void LinkTourPanel_MouseMove(object o, MouseEventArgs e) {
            if ((this.mProgress == Progress.DownloadApp) || (this.mProgress == Progress.SignInMobile)) {
                Point location = e.Location;
                if (this.pbt_Android.Contains(location)) {
                    this.pbt_Android.Status = ButtonStatus.Hover;
                    this.pbt_iOS.Status = ButtonStatus.Normal;
                    this.pbt_Windows.Status = ButtonStatus.Normal;
                    this.dim_Illustration.Image = ImageResourceManager.GetImage("download_android_remotefiles");
                    this.dlb_Download.Text = LocalizedText.RemoteFilesGoogleQR;
                    this.dlb_AppName.Text = LocalizedText.RemoteFilesTutorialTitle;
                    this.Invalidate(false);
                }
                else if (this.pbt_Android.Status != ButtonStatus.Hover) {
                    this.pbt_Android.Status = ButtonStatus.Normal;
                    this.Invalidate(false);
                }
                location = e.Location;
                if (this.pbt_iOS.Contains(location)) {
                    this.pbt_iOS.Status = ButtonStatus.Hover;
                    this.pbt_Android.Status = ButtonStatus.Normal;
                    this.pbt_Windows.Status = ButtonStatus.Normal;
                    this.dim_Illustration.Image = ImageResourceManager.GetImage("download_ios_remotefiles");
                    this.dlb_Download.Text = LocalizedText.RemoteFilesAppleQR;
                    this.dlb_AppName.Text = LocalizedText.RemoteFilesTutorialTitle;
                    this.Invalidate(false);
                }
                else if (this.pbt_iOS.Status != ButtonStatus.Hover) {
                    this.pbt_iOS.Status = ButtonStatus.Normal;
                    this.Invalidate(false);
                }
            }
        }

        /// <summary>
        /// Releasing over a platform button sets it back to Hover, which keeps it selected.
        /// </summary>
        private void LinkTourPanel_MouseUp(object o, MouseEventArgs e) {
            if ((this.mProgress == Progress.DownloadApp) || (this.mProgress == Progress.SignInMobile)) {
                Point location = e.Location;
                if (this.pbt_Android.Contains(location)) {
                    this.pbt_Android.Status = ButtonStatus.Hover;
                    this.Invalidate(false);
                    return;
                }
                location = e.Location;
                if (this.pbt_iOS.Contains(location)) {
                    this.pbt_iOS.Status = ButtonStatus.Hover;
                    this.Invalidate(false);
                }
            }
        }

        private void PaintDownloadApp(Graphics graphics) {
            this.pbt_Android.Draw(graphics);
            this.pbt_iOS.Draw(graphics);
            this.dlb_Download.Draw(graphics);
            this.dlb_AppName.Draw(graphics);
        }

        private void PaintSignInMobile(Graphics graphics) {
            this.pbt_Android.Draw(graphics);
            this.pbt_iOS.Draw(graphics);
            this.dlb_Download.Draw(graphics);
            this.dlb_AppName.Draw(graphics);
            this.dim_OK.Draw(graphics);
            // Applies Next's enabled state from mHaveSignInMobile again on every paint of this
            // step.
            this.btn_Next.Enabled = this.mHaveSignInMobile;
        }

        /// <summary>
        /// CcdManager calls this on device-info changes while the panel is in DownloadApp. It
        /// refreshes the device list and moves on only if the changed device's ID matches a listed
        /// Phone, Tablet or Windows RT device. Moving on from DownloadApp reaches SignInMobile,
        /// which detaches this listener.
        /// </summary>
        private void DetectMobile(DeviceInfoChangeData device) {
            CcdManager.Instance.UpdateLinkedDevices();
            for (int i = 0; i < CcdManager.Instance.NumDevices; i++) {
                if ((device.deviceId == CcdManager.Instance.GetDeviceID(i)) && ((CcdManager.Instance.GetDeviceClass(i) == "Phone") || (CcdManager.Instance.GetDeviceClass(i) == "Tablet") || (CcdManager.Instance.GetDeviceClass(i) == "Windows RT"))) {
                    this.ChangeProgress();
                    this.Invalidate(false);
                    break;
                }
            }
        }

        private void btn_Skip_Click() {
            //  取消註冊CCD DeviceInfoChanged事件的Callback函式
            CcdManager.Instance.OnDeviceInfoChanged -= DetectMobile;
            if (this.Skip_Click != null) {
                this.Skip_Click();
            }
        }

        private void btn_Previous_Click() {
            if (this.Previous_Click != null) {
                this.Previous_Click();
            }
        }

        private void btn_Next_Click() {
            // In SignInMobile, Next finishes the tour; in other cases, including SignInMobile with
            // no Finish_Click set, it moves one step forward, and SignInMobile wraps to Start.
            if ((this.mProgress == Progress.SignInMobile) && (this.Finish_Click != null)) {
                this.Finish_Click();
            }
            else {
                this.ChangeProgress();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    // CcdManager.Instance keeps this handler through its event, so it is detached
                    // here to stop callbacks from reaching a disposed panel.
                    CcdManager.Instance.OnDeviceInfoChanged -= DetectMobile;
                    this.DisposeComponents();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }

        private void DisposeComponents() {
            IContainer container = this.components;
            if (container != null) {
                container.Dispose();
            }
        }

        /// <summary>
        /// The order matters: InvokeChangeProgress moves forward by integer value and checks index
        /// 2 for DownloadApp.
        /// </summary>
        protected enum Progress {
            Start,
            Setup,
            DownloadApp,
            SignInMobile
        }
    }
}
