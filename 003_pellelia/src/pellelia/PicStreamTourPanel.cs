/*
 * Runs a multi-step guided tour on a panel that walks the user through turning on a photo-stream
 * service, installing a mobile app, linking a mobile device, taking a photo and watching it reach
 * other devices. mProgress holds the current step, and ChangeProgress advances it on the UI
 * thread, skipping steps that are already done. It then resets the labels, images, buttons, file
 * watcher and device-event hook for the new step. OnPaint draws the illustration, then the step's
 * own content, then the title, and some paint helpers also decide when Next is enabled. Two timers
 * drive frame animations, while a FileSystemWatcher and a device-info event detect progress made
 * outside the panel; the host supplies the Finish, Show and Experience callbacks, and Start must
 * be called to begin.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Alririo.Local.ANI;

namespace pellelia
{
    public partial class PicStreamTourPanel : Panel
    {
        #region Fields

        /// <summary>
        /// Tour steps in display order. The numbers matter because InvokeChangeProgress advances by
        /// adding one modulo the member count of 7, so CheckPhoto wraps back to Start.
        /// </summary>
        protected enum Progress : int
        {
            Start = 0,
            EnableService = 1,
            DownloadApp = 2,
            SignInMobile = 3,
            EnableServiceOnMobile = 4,
            TakePhoto = 5,
            CheckPhoto = 6
        }

        /// <summary>
        /// Frame count of the upload animation: mUploadStep runs from 0 to 9, and PaintCheckPhoto
        /// turns it into an opacity of step/9.
        /// </summary>
        protected static int mTotalUploadStep = 10;

        protected DrawLabel dlb_Title;
        protected DrawLabel dlb_Description;
        protected DrawImage dim_Illustration;
        protected CMyButton btn_Next;
        protected DrawImage dim_Checkbox;
        /// <summary>
        /// Fires every 75 ms as set in InitializeComponent, and no SynchronizingObject is set, so
        /// ticks run off the UI thread; each tick advances mCheckboxStep.
        /// </summary>
        protected System.Timers.Timer tmr_CheckboxAnimate;
        /// <summary>
        /// Current checkbox animation frame, from 0 to 5; frame 5 means the service has been
        /// switched on and Next may be enabled.
        /// </summary>
        protected int mCheckboxStep;

        protected PlatformButton pbt_Android;
        protected PlatformButton pbt_iOS;
        protected PlatformButton pbt_Windows;
        protected DrawLabel dlb_Download;
        protected DrawLabel dlb_AppName;
        protected FlowLayoutPanel flp_Hint;
        protected Label lbl_Hint;
        protected DrawImage dim_OK;
        /// <summary>
        /// Set true on entering SignInMobile; PaintSignInMobile copies it into btn_Next.Enabled.
        /// </summary>
        protected bool mHaveSignInMobile;

        /// <summary>
        /// Watches the folder from UtilFuncs.GetPicStreamFolder, including subfolders; raising
        /// events is enabled only while on TakePhoto.
        /// </summary>
        protected FileSystemWatcher fsw_Photo;
        /// <summary>
        /// Becomes true once PhotoCreated has built the thumbnails; PaintTakePhoto enables Next
        /// from it.
        /// </summary>
        protected bool mHavePhoto;
        protected DrawImage dim_Photo;
        protected DrawImage dim_MobilePhoto;
        protected DrawImage dim_TabletPhoto;
        protected DrawImage dim_NotebookPhoto;
        protected DrawImage dim_Mask;

        protected CMyButton btn_Show;
        protected CMyButton btn_Experience;

        /// <summary>
        /// Ticks every 100 ms from entering CheckPhoto until mUploadStep reaches its last frame.
        /// </summary>
        protected System.Timers.Timer tmr_UploadAnimate; // faked progress
        protected int mUploadStep;

        /// <summary>
        /// The step currently shown. OnPaint, the mouse handlers and btn_Next_Click read it, and
        /// only Start and InvokeChangeProgress write it.
        /// </summary>
        protected Progress mProgress;

        #endregion Fields

        #region Events

        /// <summary>
        /// Point 2 closed
        /// </summary>
        public Action Finish_Click;
        /// <summary>
        /// Point 2 show clearfi snap shot
        /// </summary>
        public Action Show_Click;
        /// <summary>
        /// Point 2 want to try
        /// </summary>
        public Action Experience_Click;

        #endregion Events

        #region Methods - Public

        /// <summary>
        /// Builds the controls, then widens btn_Experience to the width of its localized text plus
        /// a DPI-scaled 13-pixel margin, keeping the designer height.
        /// </summary>
        public PicStreamTourPanel()
        {
            // If setup throws, the half-built panel is disposed before the exception is rethrown,
            // so components already created are released.
            try
            {
                InitializeComponent();

                // Resetup some UI components
                Size size;
                var width = (int)(DPIAware.DpiRate() * 13 + TextRenderer.MeasureText(LocalizedText.ExperienceOthers, btn_Experience.Font).Width);
                size = new Size(width, btn_Experience.Height);
                btn_Experience.Size = size;
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Start this panel
        /// </summary>
        public void Start()
        {
            // Setting Start first means ChangeProgress moves to EnableService, or further if the
            // service and a mobile device are already set up, no matter where an earlier run
            // stopped.
            this.mProgress = Progress.Start;
            ChangeProgress();
        }

        /// <summary>
        /// Undoes per-step state (timers, frame counters, flags, watcher, device hook) so a later
        /// Start begins clean; mProgress is left as is and is reset by Start.
        /// </summary>
        public void Stop()
        {
            // Progress.EnableService
            tmr_CheckboxAnimate.Stop();
            mCheckboxStep = 0;

            // Progress.DownloadApp
            CcdManager.Instance.OnDeviceInfoChanged -= DetectMobile;

            // Progress.EnableServiceOnMobile
            mHaveSignInMobile = false;

            // Progress.TakePhoto
            this.fsw_Photo.EnableRaisingEvents = false;
            this.mHavePhoto = false;

            // Progress.CheckPhoto
            tmr_UploadAnimate.Stop();
            mUploadStep = 0;
        }
        #endregion Methods - Public

        #region Methods - Protected

        /// <summary>
        /// Unhooks DetectMobile from the CcdManager singleton's event so it no longer calls into
        /// this panel; base.Dispose runs in finally, so it still happens if unhooking fails.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    CcdManager.Instance.OnDeviceInfoChanged -= DetectMobile;
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Draw order matters: the illustration goes first as the background, the step overlays
        /// over it, and the title last so nothing covers it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Setup paint behavior
            var graphics = e.Graphics;
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            // Paint background
            dim_Illustration.Draw(graphics);

            // Paint progress
            switch (mProgress)
            {
                case Progress.EnableService:
                    PaintEnableService(graphics);
                    break;
                case Progress.DownloadApp:
                    PaintDownloadApp(graphics);
                    break;
                case Progress.SignInMobile:
                    PaintSignInMobile(graphics);
                    break;
                // EnableServiceOnMobile has no overlay, so only the illustration and the title are
                // drawn.
                case Progress.EnableServiceOnMobile:
                    break;
                case Progress.TakePhoto:
                    PaintTakePhoto(graphics);
                    break;
                case Progress.CheckPhoto:
                    PaintCheckPhoto(graphics);
                    break;
                default:
                    break;
            }

            // Paint title always on top
            dlb_Title.Draw(graphics);
        }
        #endregion Methods - Protected

        #region Methods - Private

        /// <summary>
        /// Entry point for every step change. Callers may be off the UI thread, so it posts
        /// InvokeChangeProgress with BeginInvoke when needed and runs it directly otherwise.
        /// </summary>
        private void ChangeProgress()
        {
            Action action = InvokeChangeProgress;
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action.Invoke();
        }

        /// <summary>
        /// Advances one step, may skip ahead, then sets up every control for the resulting step.
        /// Example: from Start, with camera roll already on and a linked "Tablet", 0+1 gives
        /// EnableService, the first check jumps to DownloadApp, and the device scan then sets
        /// SignInMobile.
        /// </summary>
        private void InvokeChangeProgress()
        {
            bool haveCR = true;

            // Change progress
            int totalCount = Enum.GetNames(typeof(Progress)).Length;
            // Wraps around: from CheckPhoto, (6+1)%7 = 0 gives Start, for which OnPaint draws no
            // overlay.
            int newValue = (Convert.ToInt32(mProgress) + 1) % totalCount;
            this.mProgress = (Progress)newValue;

            // Jump to other steps if needed
            switch (newValue)
            {
                // Skips the enabling step when the service is already on. It also repeats the
                // DownloadApp device scan, so a linked phone, tablet or Windows RT device goes
                // straight to SignInMobile.
                case (int)Progress.EnableService:
                    if (CcdManager.Instance.IsCameraRollEnabled() == haveCR)
                    {
                        this.mProgress = Progress.DownloadApp;
                        CcdManager.Instance.OnDeviceInfoChanged -= DetectMobile;
                        CcdManager.Instance.UpdateLinkedDevices();
                        for (int i = 0; i < CcdManager.Instance.NumDevices; i++)
                        {
                            var deviceClass = CcdManager.Instance.GetDeviceClass(i);
                            if (deviceClass == "Phone" || deviceClass == "Tablet" || deviceClass == "Windows RT")
                            {
                                this.mProgress = Progress.SignInMobile;
                                break;
                            }
                        }
                    }
                    break;
                // Reached through Next from EnableService; if a qualifying device is already
                // linked, the wait for one is skipped.
                case (int)Progress.DownloadApp:
                    CcdManager.Instance.UpdateLinkedDevices();
                    for (int i = 0; i < CcdManager.Instance.NumDevices; i++)
                    {
                        var deviceClass = CcdManager.Instance.GetDeviceClass(i);
                        if (deviceClass == "Phone" || deviceClass == "Tablet" || deviceClass == "Windows RT")
                        {
                            this.mProgress = Progress.SignInMobile;
                            break;
                        }
                    }
                    break;
            }

            // Paint progress
            switch (mProgress)
            {
                // Resets the checkbox to frame 0 and the title to the before-enabling text,
                // because PaintEnableService replaces the title once frame 5 is painted.
                case Progress.EnableService:
                    dlb_Title.Text = LocalizedText.BeforeEnablePicStreamTitle;
                    dim_Illustration.Image = ImageResourceManager.GetImage("enable_picstream");
                    dim_Checkbox.Image = ImageResourceManager.GetImage("picstream_tab_left_0");
                    dlb_Description.Text = LocalizedText.PicStreamTutorialTitle;
                    mCheckboxStep = 0;
                    break;
                case Progress.DownloadApp:
                    // Android starts selected, so its QR text shows first; the mouse handlers
                    // switch between Android and iOS later.
                    pbt_Android.Status = ButtonStatus.Hover;
                    pbt_iOS.Status = ButtonStatus.Normal;
                    pbt_Windows.Status = ButtonStatus.Normal;
                    dlb_Title.Text = LocalizedText.DownloadPicStreamAppTitle;
                    dim_Illustration.Image = ImageResourceManager.GetImage("download_android_app");
                    dlb_Download.Text = LocalizedText.PicStreamGoogleQR;
                    dlb_AppName.Text = LocalizedText.AlririoPortal;
                    // DownloadApp and SignInMobile show the same content and differ in this flag
                    // and in the OK mark painted by PaintSignInMobile; the flag decides whether
                    // Next becomes enabled.
                    mHaveSignInMobile = false;
                    break;
                case Progress.SignInMobile:
                    pbt_Android.Status = ButtonStatus.Hover;
                    pbt_iOS.Status = ButtonStatus.Normal;
                    pbt_Windows.Status = ButtonStatus.Normal;
                    dlb_Title.Text = LocalizedText.DownloadPicStreamAppTitle;
                    dim_Illustration.Image = ImageResourceManager.GetImage("download_android_app");
                    dlb_Download.Text = LocalizedText.PicStreamGoogleQR;
                    dlb_AppName.Text = LocalizedText.AlririoPortal;
                    mHaveSignInMobile = true;
                    break;
                case Progress.EnableServiceOnMobile:
                    dlb_Title.Text = LocalizedText.EnablePicStreamForMobileTitle;
                    dim_Illustration.Image = ImageResourceManager.GetImage("enable_picstream_mobile");
                    break;
                case Progress.TakePhoto:
                    dlb_Title.Text = LocalizedText.TakePhotoTitle;
                    dim_Illustration.Image = ImageResourceManager.GetImage("take_photo");
                    // Cleared so Next stays disabled until a new photo arrives during this visit
                    // to the step.
                    mHavePhoto = false;
                    break;
                case Progress.CheckPhoto:
                    dlb_Title.Text = LocalizedText.CheckPhotoTitle;
                    dim_Illustration.Image = ImageResourceManager.GetImage("check_photo");
                    // The upload animation restarts at frame 0 each time CheckPhoto is entered.
                    mUploadStep = 0;
                    tmr_UploadAnimate.Start();
                    break;
                default:
                    break;
            }
            Invalidate(false);

            // Handle FileSystemWatcher
            var enableWatcher = mProgress == Progress.TakePhoto ? (byte)1 : (byte)0;
            // The watcher raises events only while on TakePhoto, so files created during other
            // steps are ignored.
            this.fsw_Photo.EnableRaisingEvents = enableWatcher == 1 ? true : false;

            // Handle Next button
            btn_Next.Enabled = (mProgress == Progress.EnableService ||
                                 mProgress == Progress.DownloadApp ||
                                 mProgress == Progress.TakePhoto) ? false : true;

            // Show clearfi snap shot & experience others only on Progress.CheckPhoto
            var showButtons = mProgress == Progress.CheckPhoto ? (byte)1 : (byte)0;
            this.btn_Show.Visible = showButtons == 1 ? true : false;
            var showButtons2 = mProgress == Progress.CheckPhoto ? (byte)1 : (byte)0;
            this.btn_Experience.Visible = showButtons2 == 1 ? true : false;

            // Show download hint
            var showHint = mProgress == Progress.DownloadApp ? (byte)1 : (byte)0;
            // The install hint shows only on DownloadApp, which is the step used while no
            // qualifying mobile device is linked yet.
            this.flp_Hint.Visible = showHint == 1 ? true : false;

            // Next button text is "Finish" on Progress.CheckPhoto, "Continue" on Progress.SignInMobile or Progress.DowloadApp, "Next" on other Progress
            if (mProgress == Progress.CheckPhoto)
            {
                this.btn_Next.Text = LocalizedText.Finish;
            }
            else if (mProgress == Progress.SignInMobile || mProgress == Progress.DownloadApp)
            {
                this.btn_Next.Text = LocalizedText.Continue;
            }
            else
            {
                this.btn_Next.Text = LocalizedText.Next;
            }

            // Hook/unhook device info changed event
            if (mProgress == Progress.DownloadApp)
                CcdManager.Instance.OnDeviceInfoChanged += DetectMobile;
            else
                CcdManager.Instance.OnDeviceInfoChanged -= DetectMobile;
        }

        /// <summary>
        /// Only on EnableService does a click inside the checkbox image's bounds start the
        /// animation; clicks elsewhere or on other steps are ignored.
        /// </summary>
        private void PicStreamTourPanel_MouseClick(object o, MouseEventArgs e)
        {
            if (mProgress == Progress.EnableService)
            {
                if (new Rectangle(dim_Checkbox.Location, dim_Checkbox.Size).Contains(e.Location))
                    tmr_CheckboxAnimate.Start();
            }
        }

        /// <summary>
        /// Advances frames 0 to 5, then on the tick after frame 5 stops the timer and turns the
        /// camera-roll service on. At 75 ms per tick that is six ticks, about 450 ms.
        /// </summary>
        private void tmr_CheckboxAnimate_Play(object o, System.Timers.ElapsedEventArgs e)
        {
            int step = mCheckboxStep;

            if (step == 5)
            {
                tmr_CheckboxAnimate.Stop();
                // The step is not advanced here; PaintEnableService enables Next once frame 5 is
                // painted, and the user moves on.
                CcdManager.Instance.SetCameraRollEnabled(true);
                // Change to click "Next" button by user
            }
            else
            {
                // Step is below 5 here, so the modulo never wraps and the value stays in 0..5.
                mCheckboxStep = (step + 1) % 6;
            }
            this.Invalidate(false);

        }

        /// <summary>
        /// Picks the frame image by name from the current step; for example, step 3 loads
        /// "picstream_tab_left_3". At frame 5 it also switches the title and enables Next, which is
        /// why InvokeChangeProgress disables Next on entering this step.
        /// </summary>
        private void PaintEnableService(Graphics graphics)
        {
            // Monitor current status
            int step = mCheckboxStep;
            dim_Checkbox.Image = ImageResourceManager.GetImage("picstream_tab_left_" + step);
            dim_Checkbox.Draw(graphics);
            dlb_Description.Draw(graphics);
            if (mCheckboxStep == 5)
            {
                dlb_Title.Text = LocalizedText.AfterEnablePicStreamTitle;
                btn_Next.Enabled = true;
            }
        }

        /// <summary>
        /// Gives press feedback for the Android and iOS platform buttons on the two download steps.
        /// </summary>
        private void PicStreamTourPanel_MouseDown(object o, MouseEventArgs e)
        {
            switch (mProgress)
            {
                case Progress.DownloadApp:
                case Progress.SignInMobile:
                    if (pbt_Android.Contains(e.Location))
                    {
                        pbt_Android.Status = ButtonStatus.Press;
                        this.Invalidate(false);
                    }
                    else if (pbt_iOS.Contains(e.Location))
                    {
                        pbt_iOS.Status = ButtonStatus.Press;
                        this.Invalidate(false);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Hovering a platform button selects it: its Hover status, illustration, QR text and app
        /// name replace the other's. Leaving a button does not clear Hover, so the last hovered
        /// platform stays selected; the else branches only reset a status other than Hover, such as
        /// Press, to Normal.
        /// </summary>
        private void PicStreamTourPanel_MouseMove(object o, MouseEventArgs e)
        {
            switch (mProgress)
            {
                case Progress.DownloadApp:
                case Progress.SignInMobile:
                    if (pbt_Android.Contains(e.Location))
                    {
                        pbt_Android.Status = ButtonStatus.Hover;
                        pbt_iOS.Status = ButtonStatus.Normal;
                        pbt_Windows.Status = ButtonStatus.Normal;

                        dim_Illustration.Image = ImageResourceManager.GetImage("download_android_app");
                        dlb_Download.Text = LocalizedText.PicStreamGoogleQR;
                        dlb_AppName.Text = LocalizedText.AlririoPortal;

                        Invalidate(false);
                    }
                    else if (pbt_Android.Status != ButtonStatus.Hover)
                    {
                        pbt_Android.Status = ButtonStatus.Normal;
                        Invalidate(false);
                    }
                    if (pbt_iOS.Contains(e.Location))
                    {
                        pbt_iOS.Status = ButtonStatus.Hover;
                        pbt_Android.Status = ButtonStatus.Normal;
                        pbt_Windows.Status = ButtonStatus.Normal;

                        dim_Illustration.Image = ImageResourceManager.GetImage("download_ios_app");
                        dlb_Download.Text = LocalizedText.PicStreamAppleQR;
                        dlb_AppName.Text = LocalizedText.PicStreamTutorialTitle;

                        Invalidate(false);
                    }
                    else if (pbt_iOS.Status != ButtonStatus.Hover)
                    {
                        pbt_iOS.Status = ButtonStatus.Normal;
                        Invalidate(false);
                    }
                    break;
                default:
                    break;
            }


        }

        /// <summary>
        /// Releasing over a button returns it from Press to Hover, which matches the selected look
        /// set by MouseMove.
        /// </summary>
        private void PicStreamTourPanel_MouseUp(object o, MouseEventArgs e)
        {
            switch (mProgress)
            {
                case Progress.DownloadApp:
                case Progress.SignInMobile:
                    if (pbt_Android.Contains(e.Location))
                    {
                        pbt_Android.Status = ButtonStatus.Hover;
                        Invalidate(false);
                    }
                    else if (pbt_iOS.Contains(e.Location))
                    {
                        pbt_iOS.Status = ButtonStatus.Hover;
                        Invalidate(false);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Draws over the illustration: first the platform buttons, then the download text and the
        /// app name.
        /// </summary>
        private void PaintDownloadApp(Graphics graphics)
        {
            pbt_Android.Draw(graphics);
            pbt_iOS.Draw(graphics);
            dlb_Download.Draw(graphics);
            dlb_AppName.Draw(graphics);
        }

        /// <summary>
        /// Same as PaintDownloadApp plus the OK mark; Next follows mHaveSignInMobile, which
        /// InvokeChangeProgress set true on entering this step.
        /// </summary>
        private void PaintSignInMobile(Graphics graphics)
        {
            pbt_Android.Draw(graphics);
            pbt_iOS.Draw(graphics);
            dlb_Download.Draw(graphics);
            dlb_AppName.Draw(graphics);
            dim_OK.Draw(graphics);

            btn_Next.Enabled = mHaveSignInMobile;
        }

        /// <summary>
        /// Subscribed only while on DownloadApp. When the changed device is in the linked list with
        /// class Phone, Tablet or Windows RT, it advances one step, which from DownloadApp lands on
        /// SignInMobile; other devices are ignored.
        /// </summary>
        private void DetectMobile(DeviceInfoChangeData device)
        {
            CcdManager.Instance.UpdateLinkedDevices();
            for (int i = 0; i < CcdManager.Instance.NumDevices; i++)
            {
                var deviceClass = CcdManager.Instance.GetDeviceClass(i);
                if (device.deviceId == CcdManager.Instance.GetDeviceID(i)
                    && (deviceClass == "Phone" || deviceClass == "Tablet" || deviceClass == "Windows RT"))
                {
                    // ChangeProgress moves to the UI thread, and since the new step is not
                    // DownloadApp it unhooks this handler.
                    this.ChangeProgress();
                    this.Invalidate(false);
                    break;
                }
            }
        }

        /// <summary>
        /// Runs for each file created under the photo-stream folder. It waits 2 s, maps the file to
        /// its copy under My Pictures if one exists, and builds four letterboxed thumbnails. It
        /// then marks the photo as received and stops the watcher, so only the first photo is used.
        /// </summary>
        private void PhotoCreated(object o, FileSystemEventArgs e)
        {
            // Ignore *.sync_temp due to photos will be temp copy/move file and rename after a while
            if (e.Name.Contains(".sync_temp"))
                return;
            // Only Created is subscribed, so this guard keeps any other change type out.
            if (e.ChangeType != WatcherChangeTypes.Created)
                return;

            string newPath = e.FullPath;
            // Gives the file time to finish arriving before it is opened.
            System.Threading.Thread.Sleep(2000);
            var photoPath = FindPhotoInLibrary(newPath);
            if (File.Exists(photoPath))
            {
                // The same decoded image feeds all four thumbnails; GetThumbNail may rotate it in
                // place, so the later calls see the already rotated image.
                var fs = File.OpenRead(photoPath);
                var photo = Image.FromStream(fs);
                dim_Photo.Image = GetThumbNail(photo, dim_Photo.Size);
                dim_MobilePhoto.Image = GetThumbNail(photo, dim_MobilePhoto.Size);
                dim_TabletPhoto.Image = GetThumbNail(photo, dim_TabletPhoto.Size);
                dim_NotebookPhoto.Image = GetThumbNail(photo, dim_NotebookPhoto.Size);
                fs.Close();
                this.mHavePhoto = true;
                this.Invalidate(false);
                // Stops further events, so later files do not replace the thumbnails.
                fsw_Photo.EnableRaisingEvents = false;
            }
        }

        /// <summary>
        /// Turns the created file's parent folder name, with '_' changed to '-', into a wildcard
        /// over the top-level folders in My Pictures, and the file name into a wildcard inside
        /// each. Example: "a_b\IMG1.jpg" searches folders "*a-b*" for "*IMG1.jpg*". The first match
        /// wins, and with none the input path comes back unchanged.
        /// </summary>
        private string FindPhotoInLibrary(string photoPath)
        {
            var file = new FileInfo(photoPath);
            var dir = "*" + file.Directory.Name.Replace('_', '-') + "*";
            var filename = "*" + file.Name + "*";
            var dirs = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)).GetDirectories(dir);
            for (int i = 0; i < dirs.Length; i++)
            {
                var results = dirs[i].GetFiles(filename);
                if (results.Length > 0)
                    return results[0].FullName;
            }
            return photoPath;
        }

        /// <summary>
        /// Returns a bitmap of the given size on black, with the image scaled to full height and
        /// centered horizontally; portrait images are first rotated 270 degrees in place. Example:
        /// 4000×3000 into 305×174 gives rate 1.333 and a 232×174 target at (36,0); a wider ratio
        /// than the box gives a negative X, cropping both sides.
        /// </summary>
        private Image GetThumbNail(Image image, Size size)
        {
            Image resized = new Bitmap(size.Width, size.Height);
            var g = Graphics.FromImage(resized);
            if (image.Width < image.Height)   // Portrait
                image.RotateFlip(RotateFlipType.Rotate270FlipNone);
            double rate = (double)image.Width / image.Height;
            Size target = new Size((int)(size.Height * rate), size.Height);
            Point position = new Point((size.Width - target.Width) / 2, (size.Height - target.Height) / 2);
            g.Clear(Color.Black);
            g.DrawImage(image, position.X, position.Y, target.Width, target.Height);
            return resized;
        }

        /// <summary>
        /// TakePhoto draws nothing over the illustration; this paint only keeps Next in step with
        /// mHavePhoto, so the repaint that PhotoCreated requests is what enables Next.
        /// </summary>
        private void PaintTakePhoto(Graphics graphics)
        {
            // Next is enabled once a photo has arrived. The flag is cleared when the tour enters
            // TakePhoto again or stops.
            btn_Next.Enabled = mHavePhoto ? true : false;
        }

        /// <summary>
        /// The mobile thumbnail shows fully from the start, while the tablet and notebook
        /// thumbnails fade in with opacity step/9 (step 3 gives 0.33, step 9 gives 1.0); the mask
        /// is drawn last over all of them.
        /// </summary>
        private void PaintCheckPhoto(Graphics graphics)
        {
            dim_MobilePhoto.Draw(graphics);
            double rate;
            int step = mUploadStep;

            // At step 0 the two fade-ins are skipped entirely rather than drawn at zero opacity.
            if (step > 0)
            {
                rate = (double)step / (mTotalUploadStep - 1);
                dim_TabletPhoto.DrawSemiopaque(graphics, rate);
                dim_NotebookPhoto.DrawSemiopaque(graphics, rate);
            }

            dim_Mask.Draw(graphics);
        }

        /// <summary>
        /// Advances frames 0 to 9, one every 100 ms, then stops on the next tick, about one second
        /// in all. Like the checkbox timer it runs off the UI thread and only asks for a repaint.
        /// </summary>
        private void tmr_UploadAnimate_Play(object o, System.Timers.ElapsedEventArgs e)
        {
            int step = mUploadStep;

            if (step == mTotalUploadStep - 1)
            {
                tmr_UploadAnimate.Stop();
                // Change to click "Finish" button by user
            }
            else
            {
                mUploadStep = (step + 1) % mTotalUploadStep;
            }
            this.Invalidate(false);
        }

        /// <summary>
        /// Handle CMyButton click event
        /// </summary>
        private void btn_Next_Click()
        {
            // On CheckPhoto, Next reads Finish and hands control to the host; if no handler is
            // attached, ChangeProgress wraps the tour back to Start.
            if (mProgress == Progress.CheckPhoto && Finish_Click != null)
            {
                Finish_Click();
            }
            else
            {
                ChangeProgress();
            }
        }

        /// <summary>
        /// Forwards the click to the host callback and does nothing when none is set.
        /// </summary>
        private void btn_Show_Click()
        {
            if (Show_Click != null)
                Show_Click();
        }

        private void btn_Experience_Click()
        {
            if (Experience_Click != null)
                Experience_Click();
        }
        #endregion Methods - Private
    }
}
