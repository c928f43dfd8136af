namespace pellelia
{
    public partial class PicStreamTourPanel
    {
        private System.ComponentModel.Container components;

        private void InitializeComponent()
        {
            this.dlb_Title = new pellelia.DrawLabel();
            this.dlb_Description = new pellelia.DrawLabel();
            this.dim_Illustration = new pellelia.DrawImage();
            this.btn_Next = new CMyButton();
            this.dim_Checkbox = new pellelia.DrawImage();
            this.tmr_CheckboxAnimate = new System.Timers.Timer();
            this.pbt_Android = new pellelia.PlatformButton();
            this.pbt_iOS = new pellelia.PlatformButton();
            this.pbt_Windows = new pellelia.PlatformButton();
            this.dlb_Download = new pellelia.DrawLabel();
            this.dlb_AppName = new pellelia.DrawLabel();
            this.flp_Hint = new System.Windows.Forms.FlowLayoutPanel();
            this.lbl_Hint = new System.Windows.Forms.Label();
            this.dim_OK = new pellelia.DrawImage();
            this.fsw_Photo = new System.IO.FileSystemWatcher();
            this.dim_Photo = new pellelia.DrawImage();
            this.dim_MobilePhoto = new pellelia.DrawImage();
            this.dim_TabletPhoto = new pellelia.DrawImage();
            this.dim_NotebookPhoto = new pellelia.DrawImage();
            this.dim_Mask = new pellelia.DrawImage();
            this.btn_Show = new CMyButton();
            this.btn_Experience = new CMyButton();
            this.tmr_UploadAnimate = new System.Timers.Timer();
            this.SuspendLayout();
            // 
            // dlb_Title
            // 
            this.dlb_Title.Alignment = System.Drawing.StringAlignment.Near;
            this.dlb_Title.Font = ((System.Drawing.Font)(MyFont.Bold(14)));
            this.dlb_Title.ForeColor = MyColor.Black;
            this.dlb_Title.LineAlignment = System.Drawing.StringAlignment.Center;
            this.dlb_Title.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 30), (int)(DPIAware.DpiRate() * 20));
            this.dlb_Title.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 670), (int)(DPIAware.DpiRate() * 40));
            this.dlb_Title.Text = LocalizedText.BeforeEnablePicStreamTitle;
            // 
            // dlb_Description
            // 
            this.dlb_Description.Alignment = System.Drawing.StringAlignment.Near;
            this.dlb_Description.Font = ((System.Drawing.Font)(MyFont.Regular(14)));
            this.dlb_Description.ForeColor = MyColor.Black;
            this.dlb_Description.LineAlignment = System.Drawing.StringAlignment.Center;
            this.dlb_Description.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 245), (int)(DPIAware.DpiRate() * 240));
            this.dlb_Description.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 400), (int)(DPIAware.DpiRate() * 30));
            this.dlb_Description.Text = LocalizedText.PicStreamTutorialTitle;
            // 
            // dim_Illustration
            // 
            this.dim_Illustration.Image = ImageResourceManager.GetImage("enable_picstream");
            this.dim_Illustration.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 120));
            this.dim_Illustration.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 680), (int)(DPIAware.DpiRate() * 310));
            // 
            // btn_Next
            // 
            this.btn_Next.Enabled = false;
            this.btn_Next.Font = MyFont.SemiBold();
            this.btn_Next.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 580), (int)(DPIAware.DpiRate() * 452));
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 28));
            this.btn_Next.TabIndex = 1;
            this.btn_Next.Text = LocalizedText.Next;
            this.btn_Next.OnClickedEvent += new CMyButton.OnClickedHandler(this.btn_Next_Click);
            // 
            // dim_Checkbox
            // 
            this.dim_Checkbox.Image = ImageResourceManager.GetImage("picstream_tab_left_0");
            this.dim_Checkbox.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 81), (int)(DPIAware.DpiRate() * 233));
            this.dim_Checkbox.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 42), (int)(DPIAware.DpiRate() * 42));
            // 
            // tmr_CheckboxAnimate
            // 
            this.tmr_CheckboxAnimate.AutoReset = true;
            this.tmr_CheckboxAnimate.Interval = 75D;
            this.tmr_CheckboxAnimate.Elapsed += new System.Timers.ElapsedEventHandler(this.tmr_CheckboxAnimate_Play);
            // 
            // pbt_Android
            // 
            this.pbt_Android.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 130));
            this.pbt_Android.Text = "Android";
            // 
            // pbt_iOS
            // 
            this.pbt_iOS.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 200));
            this.pbt_iOS.Text = "iOS";
            // 
            // pbt_Windows
            // 
            this.pbt_Windows.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 270));
            this.pbt_Windows.Text = "Windows 8";
            // 
            // dlb_Download
            // 
            this.dlb_Download.Alignment = System.Drawing.StringAlignment.Near;
            this.dlb_Download.Font = ((System.Drawing.Font)(MyFont.Regular(10)));
            this.dlb_Download.ForeColor = MyColor.Black;
            this.dlb_Download.LineAlignment = System.Drawing.StringAlignment.Near;
            this.dlb_Download.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 30), (int)(DPIAware.DpiRate() * 70));
            this.dlb_Download.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 670), (int)(DPIAware.DpiRate() * 35));
            this.dlb_Download.Text = LocalizedText.PicStreamGoogleQR;
            // 
            // dlb_AppName
            // 
            this.dlb_AppName.Alignment = System.Drawing.StringAlignment.Near;
            this.dlb_AppName.Font = ((System.Drawing.Font)(MyFont.Regular(12)));
            this.dlb_AppName.ForeColor = MyColor.Black;
            this.dlb_AppName.LineAlignment = System.Drawing.StringAlignment.Near;
            this.dlb_AppName.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 520), (int)(DPIAware.DpiRate() * 367));
            this.dlb_AppName.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 180), (int)(DPIAware.DpiRate() * 25));
            this.dlb_AppName.Text = LocalizedText.AlririoPortal;
            // 
            // flp_Hint
            // 
            this.flp_Hint.AutoSize = true;
            this.flp_Hint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flp_Hint.BackgroundImage = ImageResourceManager.GetImage("ic_install_hint");
            this.flp_Hint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.flp_Hint.Controls.Add(this.lbl_Hint);
            this.flp_Hint.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flp_Hint.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 155), (int)(DPIAware.DpiRate() * 452));
            this.flp_Hint.MinimumSize = new System.Drawing.Size((int)(DPIAware.DpiRate() * 412), (int)(DPIAware.DpiRate() * 23));
            this.flp_Hint.Name = "flp_Hint";
            this.flp_Hint.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 412), (int)(DPIAware.DpiRate() * 23));
            this.flp_Hint.Visible = false;
            // 
            // lbl_Hint
            // 
            this.lbl_Hint.AutoSize = true;
            this.lbl_Hint.Font = ((System.Drawing.Font)(MyFont.Regular(9)));
            this.lbl_Hint.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Hint.Location = new System.Drawing.Point(3, 4);
            this.lbl_Hint.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lbl_Hint.MaximumSize = new System.Drawing.Size((int)(DPIAware.DpiRate() * 405), (int)(DPIAware.DpiRate() * 57));
            this.lbl_Hint.MinimumSize = new System.Drawing.Size(0, (int)(DPIAware.DpiRate() * 23));
            this.lbl_Hint.Name = "lbl_Hint";
            this.lbl_Hint.Text = LocalizedText.LinkTourSignInToContinue;
            this.lbl_Hint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dim_OK
            // 
            this.dim_OK.Image = ImageResourceManager.GetImage("ic_install_ok");
            this.dim_OK.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 540), (int)(DPIAware.DpiRate() * 450));
            this.dim_OK.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 27), (int)(DPIAware.DpiRate() * 27));
            // 
            // fsw_Photo
            // 
            this.fsw_Photo.IncludeSubdirectories = true;
            this.fsw_Photo.NotifyFilter = System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.Attributes | System.IO.NotifyFilters.LastWrite;
            this.fsw_Photo.Created += new System.IO.FileSystemEventHandler(this.PhotoCreated);
            this.fsw_Photo.Path = UtilFuncs.GetPicStreamFolder();
            // 
            // dim_Photo
            // 
            this.dim_Photo.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 221), (int)(DPIAware.DpiRate() * 183));
            this.dim_Photo.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 305), (int)(DPIAware.DpiRate() * 174));
            // 
            // dim_MobilePhoto
            // 
            this.dim_MobilePhoto.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 110), (int)(DPIAware.DpiRate() * 340));
            this.dim_MobilePhoto.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 110), (int)(DPIAware.DpiRate() * 62));
            // 
            // dim_TabletPhoto
            // 
            this.dim_TabletPhoto.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 285), (int)(DPIAware.DpiRate() * 163));
            this.dim_TabletPhoto.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 198), (int)(DPIAware.DpiRate() * 114));
            // 
            // dim_NotebookPhoto
            // 
            this.dim_NotebookPhoto.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 394), (int)(DPIAware.DpiRate() * 224));
            this.dim_NotebookPhoto.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 218), (int)(DPIAware.DpiRate() * 124));
            // 
            // dim_Mask
            // 
            this.dim_Mask.Image = ImageResourceManager.GetImage("check_photo_mask");
            this.dim_Mask.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 120));
            this.dim_Mask.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 680), (int)(DPIAware.DpiRate() * 310));
            // 
            // btn_Show
            // 
            this.btn_Show.Enabled = true;
            this.btn_Show.Font = MyFont.SemiBold();
            this.btn_Show.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 310), (int)(DPIAware.DpiRate() * 452));
            this.btn_Show.Name = "btn_Show";
            this.btn_Show.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 140), (int)(DPIAware.DpiRate() * 28));
            this.btn_Show.TabIndex = 2;
            this.btn_Show.Text = LocalizedText.CheckClearfiPhoto;
            this.btn_Show.Visible = false;
            this.btn_Show.OnClickedEvent += new CMyButton.OnClickedHandler(this.btn_Show_Click);
            // 
            // btn_Experience
            // 
            this.btn_Experience.Enabled = true;
            this.btn_Experience.Font = MyFont.SemiBold();
            this.btn_Experience.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 452));
            this.btn_Experience.Name = "btn_Experience";
            this.btn_Experience.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 180), (int)(DPIAware.DpiRate() * 28));
            this.btn_Experience.TabIndex = 3;
            this.btn_Experience.Text = LocalizedText.ExperienceOthers;
            this.btn_Experience.Visible = false;
            this.btn_Experience.OnClickedEvent += new CMyButton.OnClickedHandler(this.btn_Experience_Click);
            // 
            // tmr_UploadAnimate
            // 
            this.tmr_UploadAnimate.AutoReset = true;
            this.tmr_UploadAnimate.Interval = 100D;
            this.tmr_UploadAnimate.Elapsed += new System.Timers.ElapsedEventHandler(this.tmr_UploadAnimate_Play);
            // 
            // PicStreamTourPanel
            // 
            this.BackColor = MyColor.BackColor;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.btn_Next);
            this.Controls.Add(this.btn_Show);
            this.Controls.Add(this.btn_Experience);
            this.Controls.Add(this.flp_Hint);
            this.DoubleBuffered = true;
            this.Name = "PicStreamTourPanel";
            this.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 730), (int)(DPIAware.DpiRate() * 500));
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PicStreamTourPanel_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicStreamTourPanel_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicStreamTourPanel_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicStreamTourPanel_MouseUp);
            this.ResumeLayout(false);

        }
    }
}
