/*
 * Shows one device as a fixed-size picture tile with a name label, choosing the thumbnail from the
 * device's flags. UpdateImage builds an image resource key from the cloud flag, device type,
 * online state and a selected, hovered or normal suffix, then shows that image. The hover and
 * leave handlers change the private hover flag and redraw. Clicks on the tile or on its name label
 * both go to OnDeviceClick. The state fields are plain fields, so callers must call UpdateImage
 * after changing them to see the result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace pellelia
{
    public class DeviceLabel : PictureBox
    {
        public long DeviceId;
        public string DeviceType;
        public string OSVersion;
        public bool IsAlririo;
        public bool IsOnline;
        public bool IsCloudPC;
        public bool IsSelected;

        public static string WINDOWS_PC = "WindowsPC";
        public static string WINDOWS_DT = "Desktop";
        public static string WINDOWS_NB = "Notebook";
        public static string ANDROID_TB = "Tablet";
        public static string ANDROID_PH = "Phone";
        public static string WINDOWS_NO = "CloudNode";
        public static string WINDOWS_RT = "Windows RT";

        public bool IsCloudNode;

        private Label lbl_DeviceName;
        private string mDeviceName;
        private bool mIsHovered;
        private System.ComponentModel.Container components;

        public Action<DeviceLabel> OnDeviceClick;

        public DeviceLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the full name but shows at most ten characters plus "...", so "LivingRoomPC01"
        /// appears as "LivingRoom..."; the value must not be null, since its Length is read.
        /// </summary>
        public string DeviceName
        {
            get => mDeviceName;
            set
            {
                mDeviceName = value;
                if (value.Length > 10)
                    lbl_DeviceName.Text = value.Substring(0, 10) + "...";
                else
                    lbl_DeviceName.Text = value;
            }
        }

        public void UpdateImage()
        {
            // For a cloud Desktop that is online, hovered and not selected, the key becomes
            // "thumb_cloud_pc_online_h".
            string resourceName = "thumb_";
            if (IsCloudPC == true)
                resourceName += "cloud_";

            // WindowsPC and Notebook share the notebook image, and any type not listed here, Phone
            // or null included, falls through to the phone image.
            if ((DeviceType == WINDOWS_PC) || (DeviceType == WINDOWS_NB))
                resourceName += "notebook_";
            else if (DeviceType == WINDOWS_RT)
                resourceName += "metro_";
            else if (DeviceType == WINDOWS_DT)
                resourceName += "pc_";
            else if (DeviceType == ANDROID_TB)
                resourceName += "tablet_";
            else if (DeviceType == WINDOWS_NO)
                resourceName += "orbe_"; // CloudNode
            else
                resourceName += "phone_";

            if (IsOnline == true)
                resourceName += "online_";
            else
                resourceName += "offline_";

            // Selection wins over hover, so a selected tile keeps its "s" image while the pointer
            // is over it.
            if (IsSelected == true)
            {
                resourceName += "s";
                ForeColor = Color.White;
            }
            else
            {
                if (mIsHovered == true)
                    resourceName += "h";
                else
                    resourceName += "n";

                ForeColor = Color.FromArgb((int)0xFF, (int)0x78, (int)0x78, (int)0x78);
            }


            // In high contrast mode the image is drawn into a new bitmap scaled to the control
            // size (133 by 150 at scale 1, 199 by 225 at 1.5) and set as Image rather than
            // BackgroundImage.
            if (SystemInformation.HighContrast == true)
            {
                Bitmap bmp = new Bitmap((int)Math.Floor((double)(DPIAware.DpiRate() * 133)), (int)Math.Floor((double)(DPIAware.DpiRate() * 150)));
                Graphics g = Graphics.FromImage(bmp);
                g.DrawImage(ImageResourceManager.GetImage(resourceName), 0, 0, (int)Math.Floor((double)(DPIAware.DpiRate() * 133)), (int)Math.Floor((double)(DPIAware.DpiRate() * 150)));

                Image = bmp;
            }
            else
                BackgroundImage = ImageResourceManager.GetImage(resourceName);
        }

        private void InitializeComponent()
        {
            lbl_DeviceName = new Label();

            lbl_DeviceName.BackColor = Color.Transparent;
            lbl_DeviceName.Font = MyFont.Regular(10);
            lbl_DeviceName.ForeColor = MyColor.Black;
            lbl_DeviceName.Location = new Point((int)(DPIAware.DpiRate() * 10), (int)(DPIAware.DpiRate() * 99));
            lbl_DeviceName.Size = new Size((int)(DPIAware.DpiRate() * 110), (int)(DPIAware.DpiRate() * 20));
            lbl_DeviceName.TextAlign = ContentAlignment.MiddleCenter;

            lbl_DeviceName.Click += new EventHandler(this.DeviceLabelClicked);

            BackgroundImageLayout = ImageLayout.Stretch;
            Controls.Add(lbl_DeviceName);
            DoubleBuffered = true;
            Size = new Size((int)Math.Floor((double)(DPIAware.DpiRate() * 133)), (int)Math.Floor((double)(DPIAware.DpiRate() * 150)));
            MouseHover += new EventHandler(this.DeviceLabelMouseHover);
            MouseLeave += new EventHandler(this.DeviceLabelMouseLeave);

            ResumeLayout(false);
        }

        /// <summary>
        /// Clicks on the name label are forwarded to the same callback as clicks on the tile
        /// itself.
        /// </summary>
        private void DeviceLabelClicked(object sender, EventArgs e)
        {
            if (OnDeviceClick != null)
                OnDeviceClick(this);
        }

        private void DeviceLabelMouseHover(object sender, EventArgs e)
        {
            mIsHovered = true;
            UpdateImage();
        }

        private void DeviceLabelMouseLeave(object sender, EventArgs e)
        {
            // MouseLeave also fires when the pointer moves onto the child name label, so hover is
            // cleared only once the cursor is really outside the tile.
            System.Drawing.Point cp = Cursor.Position;
            Point mouseClientCoord;
            mouseClientCoord = this.PointToClient(cp);
            if (ClientRectangle.Contains(mouseClientCoord) == false)
            {
                mIsHovered = false;
                UpdateImage();
            }
        }

        /// <summary>
        /// Does not call base.OnClick, so handlers attached to this control's Click event are not
        /// raised.
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            if (OnDeviceClick != null)
                OnDeviceClick(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
