using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace pellelia
{
    public partial class DevicePanel
    {
        public Action Link_Click;
        public Action<long> Unlink_Click;
        public Action Device_Update;

        private System.Windows.Forms.Label lbl_Description;
        private System.Windows.Forms.Label lbl_RegisterProduct;
        private CMyButton btn_RegisterProduct;
        private System.Windows.Forms.Label lbl_Limit;
        private System.Windows.Forms.Panel pnl_DeviceScreen;
        private System.Windows.Forms.Panel pnl_DeviceList;
        private System.Windows.Forms.PictureBox pbx_LeftArrow;
        private System.Windows.Forms.PictureBox pbx_RightArrow;
        private System.Windows.Forms.Panel pnl_Link;
        private System.Windows.Forms.PictureBox pbx_Link;
        private System.Windows.Forms.Label lbl_Link;
        private CMyButton btn_Link;
        private System.Windows.Forms.Panel pnl_SelectedInformation;
        private System.Windows.Forms.Label lbl_SelectedNameTitle;
        private System.Windows.Forms.Label lbl_SelectedPlatformTitle;
        private System.Windows.Forms.Label lbl_SelectedActionTitle;
        private System.Windows.Forms.Label lbl_SelectedName;
        private System.Windows.Forms.Label lbl_SelectedCloud;
        private System.Windows.Forms.Label lbl_SelectedPlatform;
        private CMyButton btn_Unlink;
        private System.Windows.Forms.PictureBox pbx_SelectedInformationLeftLine;
        private System.Windows.Forms.PictureBox pbx_SelectedInformationMiddleLine;
        private System.Windows.Forms.PictureBox pbx_SelectedInformationRightLine;

        private DeviceLabel mSelectedDevice = null;
        private Dictionary<long, DeviceLabel> mDeviceList = null;
        private System.Threading.Mutex mMutex = null;
        private System.Windows.Forms.Timer tmr_SlideShow;
        private string mPassword;
        private System.ComponentModel.Container components = null;

        public DevicePanel() {
            try {
                InitializeComponent();
                btn_RegisterProduct.Visible = UtilFuncs.IsAlririoGroupBrand && !UtilFuncs.IsProductRegistered() ? true : false;
                Size sizeBtn;
                int width;
                double measureResult = System.Windows.Forms.TextRenderer.MeasureText(LocalizedText.LinkNow, btn_Link.Font).Width;
                width = (int)(DPIAware.DpiRate() * 40 + measureResult);
                sizeBtn = new Size(width, (int)(DPIAware.DpiRate() * 28));
                btn_Link.Size = sizeBtn;
                AsyncOperations.Instance.UpdateLinkedDveCompleted += UpdateDevicesStatus;
                mDeviceList = new Dictionary<long, DeviceLabel>();
                mMutex = new System.Threading.Mutex();
                tmr_SlideShow = new System.Windows.Forms.Timer();
                tmr_SlideShow.Interval = 250;
                tmr_SlideShow.Tick += DeviceSlideShow;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        public void RegisterDeviceEvent() {
            CcdManager.Instance.OnDeviceConnectionChanged += OnDeviceConnectionChanged;
            CcdManager.Instance.OnDeviceInfoChanged += OnDeviceInfoChanged;
            CcdManager.Instance.OnStorageNodeUpdate = (Action<ulong>)Delegate.Combine(CcdManager.Instance.OnStorageNodeUpdate, new Action<ulong>(OnStorageNodeUpdate));
        }

        public void UnregisterDeviceEvent() {
            CcdManager.Instance.OnDeviceConnectionChanged -= OnDeviceConnectionChanged;
            CcdManager.Instance.OnDeviceInfoChanged -= OnDeviceInfoChanged;
            CcdManager.Instance.OnStorageNodeUpdate = (Action<ulong>)Delegate.Remove(CcdManager.Instance.OnStorageNodeUpdate, new Action<ulong>(OnStorageNodeUpdate));
        }

        public void ShiftLocationForCustomizeLogo() {
            int offset = (int)(DPIAware.DpiRate() * 93);
            pnl_SelectedInformation.Left += offset;
            lbl_SelectedName.Left += offset;
            lbl_SelectedCloud.Left += offset;
            lbl_SelectedPlatform.Left += offset;
            btn_Unlink.Left += offset;
            pbx_SelectedInformationLeftLine.Left += offset;
            pbx_SelectedInformationMiddleLine.Left += offset;
            pbx_SelectedInformationRightLine.Left += (int)(DPIAware.DpiRate() * 23);
            int delta = (int)(DPIAware.DpiRate() * 23) - offset;
            pnl_SelectedInformation.Width += delta;
            pbx_SelectedInformationMiddleLine.Width += delta;
            pbx_SelectedInformationRightLine.BringToFront();
        }

        protected override void Dispose(bool disposing) {
            try{
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally{
                base.Dispose(disposing);
            }        
        }

        private void InitializeComponent() {
            this.lbl_Description = new System.Windows.Forms.Label();
            this.lbl_RegisterProduct = new System.Windows.Forms.Label();
            this.btn_RegisterProduct = new CMyButton(false);
            this.lbl_Limit = new System.Windows.Forms.Label();
            this.pnl_DeviceScreen = new System.Windows.Forms.Panel();
            this.pnl_DeviceList = new System.Windows.Forms.Panel();
            this.pbx_LeftArrow = new System.Windows.Forms.PictureBox();
            this.pbx_RightArrow = new System.Windows.Forms.PictureBox();
            this.pnl_Link = new System.Windows.Forms.Panel();
            this.pbx_Link = new System.Windows.Forms.PictureBox();
            this.lbl_Link = new System.Windows.Forms.Label();
            this.btn_Link = new CMyButton(true);
            this.pnl_SelectedInformation = new System.Windows.Forms.Panel();
            this.lbl_SelectedNameTitle = new System.Windows.Forms.Label();
            this.lbl_SelectedPlatformTitle = new System.Windows.Forms.Label();
            this.lbl_SelectedActionTitle = new System.Windows.Forms.Label();
            this.lbl_SelectedName = new System.Windows.Forms.Label();
            this.lbl_SelectedCloud = new System.Windows.Forms.Label();
            this.lbl_SelectedPlatform = new System.Windows.Forms.Label();
            this.btn_Unlink = new CMyButton(true);
            this.pbx_SelectedInformationLeftLine = new System.Windows.Forms.PictureBox();
            this.pbx_SelectedInformationMiddleLine = new System.Windows.Forms.PictureBox();
            this.pbx_SelectedInformationRightLine = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // lbl_Description
            // 
            this.lbl_Description.Font = MyFont.Regular(10);
            this.lbl_Description.ForeColor = MyColor.Black;
            this.lbl_Description.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 28));
            this.lbl_Description.Name = "lbl_Description";
            this.lbl_Description.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * (680)), (int)(DPIAware.DpiRate() * (46)));
            this.lbl_Description.Text = LocalizedText.DescAddAlririoDevices;
            this.lbl_Description.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_RegisterProduct
            // 
            this.lbl_RegisterProduct.Font = MyFont.Regular(10);
            this.lbl_RegisterProduct.ForeColor = MyColor.Black;
            this.lbl_RegisterProduct.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 83));
            this.lbl_RegisterProduct.Name = "lbl_RegisterProduct";
            this.lbl_RegisterProduct.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * (520)), (int)(DPIAware.DpiRate() * (28)));
            this.lbl_RegisterProduct.Text = LocalizedText.RegisterProductDescription;
            this.lbl_RegisterProduct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_RegisterProduct
            // 
            this.btn_RegisterProduct.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.btn_RegisterProduct.Font = MyFont.SemiBold();
            this.btn_RegisterProduct.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * (725 - 175)), (int)(DPIAware.DpiRate() * 83));
            this.btn_RegisterProduct.Name = "btn_RegisterProduct";
            this.btn_RegisterProduct.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * (150)), (int)(DPIAware.DpiRate() * 28));
            this.btn_RegisterProduct.TabIndex = 1;
            this.btn_RegisterProduct.Text = LocalizedText.RegisterProduct;
            this.btn_RegisterProduct.OnClickedEvent += new CMyButton.OnClickedHandler(this.btn_RegisterProduct_Click);
            // 
            // lbl_Limit
            // 
            this.lbl_Limit.Font = MyFont.Regular(9);
            this.lbl_Limit.ForeColor = MyColor.Black;
            this.lbl_Limit.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * (0)), (int)(DPIAware.DpiRate() * (150 - 30)));
            this.lbl_Limit.Name = "lbl_Limit";
            this.lbl_Limit.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * (730 - 5)), (int)(DPIAware.DpiRate() * (31)));
            this.lbl_Limit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnl_DeviceScreen
            // 
            this.pnl_DeviceScreen.AutoSize = false;
            this.pnl_DeviceScreen.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnl_DeviceScreen.Controls.Add(this.pnl_DeviceList);
            this.pnl_DeviceScreen.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * (25 + 9)), (int)(DPIAware.DpiRate()*(100 + 54)));
            this.pnl_DeviceScreen.Name = "pnl_DeviceScreen";
            this.pnl_DeviceScreen.Size = new System.Drawing.Size(
                (int)(Math.Floor(DPIAware.DpiRate()*(113 + 20)) * 5), //fit 5 devices for default value to make sure window doesn't resize when adding device
                (int)Math.Floor(DPIAware.DpiRate()*(150)));
            // 
            // pnl_DeviceList
            // 
            this.pnl_DeviceList.AutoSize = true;
            this.pnl_DeviceList.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnl_DeviceList.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * (0)), (int)(DPIAware.DpiRate() * (0)));
            this.pnl_DeviceList.Name = "pnl_DeviceList";
            this.pnl_DeviceList.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * (630)), (int)(DPIAware.DpiRate() * (150 - 3)));
            // 
            // pbx_LeftArrow
            // 
            this.pbx_LeftArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_n_l");
            this.pbx_LeftArrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbx_LeftArrow.Name = "pbx_LeftArrow";
            this.pbx_LeftArrow.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * (6)), (int)(DPIAware.DpiRate() * (214)));
            this.pbx_LeftArrow.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * (27)), (int)(DPIAware.DpiRate() * (30)));
            this.pbx_LeftArrow.MouseHover += new System.EventHandler(this.pbx_Arrow_MouseHover);
            this.pbx_LeftArrow.MouseLeave += new System.EventHandler(this.pbx_Arrow_MouseLeave);
            // 
            // pbx_RightArrow
            // 
            this.pbx_RightArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_n_r");
            this.pbx_RightArrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbx_RightArrow.Name = "pbx_RightArrow";
            this.pbx_RightArrow.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * (698)), (int)(DPIAware.DpiRate() * (214)));
            this.pbx_RightArrow.Size = pbx_LeftArrow.Size;
            this.pbx_RightArrow.MouseHover += new System.EventHandler(this.pbx_Arrow_MouseHover);
            this.pbx_RightArrow.MouseLeave += new System.EventHandler(this.pbx_Arrow_MouseLeave);

            // 
            // pnl_Link
            // 
            this.pnl_Link.BackColor = MyColor.BackColor;
            this.pnl_Link.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnl_Link.BackgroundImage = ImageResourceManager.GetImage("bg_warning");
            this.pnl_Link.Controls.Add(this.pbx_Link);
            this.pnl_Link.Controls.Add(this.lbl_Link);
            this.pnl_Link.Controls.Add(this.btn_Link);
            this.pnl_Link.Location = new System.Drawing.Point((int)(DPIAware.DpiRate()*171), (int)(DPIAware.DpiRate()*160));
            this.pnl_Link.Name = "pnl_Link";
            this.pnl_Link.Size = new System.Drawing.Size((int)(DPIAware.DpiRate()*520), (int)(DPIAware.DpiRate()*138));
            // 
            // pbx_Link
            // 
            this.pbx_Link.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.pbx_Link.BackgroundImage = ImageResourceManager.GetImage("ic_warning");
            this.pbx_Link.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbx_Link.Location = new System.Drawing.Point((int)(DPIAware.DpiRate()*(520 / 2 - 18)), (int)(DPIAware.DpiRate()*10));
            this.pbx_Link.Name = "pbx_Link";
            this.pbx_Link.Size = new System.Drawing.Size((int)(DPIAware.DpiRate()*36), (int)(DPIAware.DpiRate()*36));
            // 
            // lbl_Link
            // 
            this.lbl_Link.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.lbl_Link.Font = MyFont.Bold();
            this.lbl_Link.ForeColor = System.Drawing.Color.FromArgb(201, 81, 81);
            this.lbl_Link.Location = new System.Drawing.Point((int)(DPIAware.DpiRate()*20), (int)(DPIAware.DpiRate()*50));
            this.lbl_Link.Name = "lbl_Link";
            this.lbl_Link.Size = new System.Drawing.Size((int)(DPIAware.DpiRate()*(520 - 40)), (int)(DPIAware.DpiRate()*46));
            this.lbl_Link.Text = LocalizedText.LinkMoreDeviceDescription;
            this.lbl_Link.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_Link
            // 
            this.btn_Link.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.btn_Link.Font = MyFont.SemiBold();
            this.btn_Link.Location = new System.Drawing.Point((int)(DPIAware.DpiRate()*((520 - 120) / 2)), (int)(DPIAware.DpiRate()*100));
            this.btn_Link.Name = "btn_Link";
            this.btn_Link.Size = new System.Drawing.Size((int)(DPIAware.DpiRate()*120), (int)(DPIAware.DpiRate()*28));
            this.btn_Link.TabIndex = 1;
            this.btn_Link.Text = LocalizedText.LinkNow;
            this.btn_Link.OnClickedEvent += new CMyButton.OnClickedHandler(this.btn_Link_Click);
            // 
            // pnl_SelectedInformation
            // 
            this.pnl_SelectedInformation.BackgroundImage = ImageResourceManager.GetImage("info_bar");
            this.pnl_SelectedInformation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnl_SelectedInformation.Controls.Add(this.lbl_SelectedNameTitle);
            this.pnl_SelectedInformation.Controls.Add(this.lbl_SelectedPlatformTitle);
            this.pnl_SelectedInformation.Controls.Add(this.lbl_SelectedActionTitle);
            this.pnl_SelectedInformation.Location = new System.Drawing.Point(pnl_DeviceScreen.Left, (int)(325 * DPIAware.DpiRate()));
            this.pnl_SelectedInformation.Name = "pnl_SelectedInformation";
            this.pnl_SelectedInformation.Size = new System.Drawing.Size(pnl_DeviceScreen.Width, (int)(24 * DPIAware.DpiRate()));
            // 
            // lbl_SelectedNameTitle
            // 
            this.lbl_SelectedNameTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbl_SelectedNameTitle.Font = MyFont.Regular();
            this.lbl_SelectedNameTitle.ForeColor = System.Drawing.Color.White;
            this.lbl_SelectedNameTitle.Location = new System.Drawing.Point((int)(14 * DPIAware.DpiRate()), (int)(1 * DPIAware.DpiRate()));
            this.lbl_SelectedNameTitle.Name = "lbl_SelectedNameTitle";
            this.lbl_SelectedNameTitle.Size = new System.Drawing.Size((int)(215 * DPIAware.DpiRate()), (int)(22 * DPIAware.DpiRate()));
            this.lbl_SelectedNameTitle.Text = LocalizedText.DeviceName;
            this.lbl_SelectedNameTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_SelectedPlatformTitle
            // 
            this.lbl_SelectedPlatformTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbl_SelectedPlatformTitle.Font = MyFont.Regular();
            this.lbl_SelectedPlatformTitle.ForeColor = System.Drawing.Color.White;
            this.lbl_SelectedPlatformTitle.Location = new System.Drawing.Point((int)(232 * DPIAware.DpiRate()), (int)(1 * DPIAware.DpiRate()));
            this.lbl_SelectedPlatformTitle.Name = "lbl_SelectedPlatformTitle";
            this.lbl_SelectedPlatformTitle.Size = new System.Drawing.Size((int)(215 * DPIAware.DpiRate()), (int)(22 * DPIAware.DpiRate()));
            this.lbl_SelectedPlatformTitle.Text = LocalizedText.Platform;
            this.lbl_SelectedPlatformTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_SelectedActionTitle
            // 
            this.lbl_SelectedActionTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbl_SelectedActionTitle.Font = MyFont.Regular();
            this.lbl_SelectedActionTitle.ForeColor = System.Drawing.Color.White;
            this.lbl_SelectedActionTitle.Location = new System.Drawing.Point((int)(450 * DPIAware.DpiRate()), (int)(1 * DPIAware.DpiRate()));
            this.lbl_SelectedActionTitle.Name = "lbl_SelectedActionTitle";
            this.lbl_SelectedActionTitle.Size = new System.Drawing.Size((int)(215 * DPIAware.DpiRate()), (int)(22 * DPIAware.DpiRate()));
            this.lbl_SelectedActionTitle.Text = LocalizedText.Actions;
            this.lbl_SelectedActionTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_SelectedName
            // 
            this.lbl_SelectedName.Font = MyFont.Bold();
            this.lbl_SelectedName.ForeColor = MyColor.Black;
            this.lbl_SelectedName.Location = new System.Drawing.Point(lbl_SelectedNameTitle.Left + pnl_SelectedInformation.Left, (int)(357 * DPIAware.DpiRate()));
            this.lbl_SelectedName.Name = "lbl_SelectedName";
            this.lbl_SelectedName.Size = new System.Drawing.Size((int)(202 * DPIAware.DpiRate()), (int)(20 * DPIAware.DpiRate()));
            this.lbl_SelectedName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.lbl_SelectedCloud.Font = MyFont.Regular(9);
            this.lbl_SelectedCloud.ForeColor = System.Drawing.Color.FromArgb(255, 187, 0);
            this.lbl_SelectedCloud.Image = ImageResourceManager.GetImage("icon_cloud_pc");
            this.lbl_SelectedCloud.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_SelectedCloud.Location = new System.Drawing.Point(lbl_SelectedName.Left, lbl_SelectedName.Bottom);
            this.lbl_SelectedCloud.Name = "lbl_SelectedCloud";
            this.lbl_SelectedCloud.Size = new System.Drawing.Size((int)(202 * DPIAware.DpiRate()), (int)(20 * DPIAware.DpiRate()));
            this.lbl_SelectedCloud.Text = "     " + LocalizedText.CloudPCDevice;
            this.lbl_SelectedCloud.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // lbl_SelectedPlatform
            // 
            this.lbl_SelectedPlatform.Font = MyFont.Regular();
            this.lbl_SelectedPlatform.ForeColor = MyColor.Black;
            this.lbl_SelectedPlatform.Location = new System.Drawing.Point(lbl_SelectedPlatformTitle.Left + pnl_SelectedInformation.Left, lbl_SelectedName.Top);
            this.lbl_SelectedPlatform.Name = "lbl_SelectedPlatform";
            this.lbl_SelectedPlatform.Size = lbl_SelectedName.Size;
            this.lbl_SelectedPlatform.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_Unlink
            // 
            this.btn_Unlink.Enabled = false;
            this.btn_Unlink.Font = MyFont.Regular(10);
            this.btn_Unlink.ForeColor = MyColor.Black;
            this.btn_Unlink.Location = new System.Drawing.Point(
                lbl_SelectedActionTitle.Left + pnl_SelectedInformation.Left,
                (int)((5 * DPIAware.DpiRate()) + lbl_SelectedName.Top));
            this.btn_Unlink.Name = "btn_Unlink";
            this.btn_Unlink.Size = new System.Drawing.Size(
                (int)(130 * DPIAware.DpiRate()), 
                (int)(28 * DPIAware.DpiRate()));
            this.btn_Unlink.TabIndex = 2;
            this.btn_Unlink.Text = LocalizedText.Unlink;
            this.btn_Unlink.OnClickedEvent += new CMyButton.OnClickedHandler(this.btn_Unlink_Click);
            // 
            // pbx_SelectedInformationLeftLine
            // 
            this.pbx_SelectedInformationLeftLine.BackColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.pbx_SelectedInformationLeftLine.Location = new System.Drawing.Point(pnl_SelectedInformation.Left, pnl_SelectedInformation.Bottom);
            this.pbx_SelectedInformationLeftLine.Name = "pbx_SelectedInformationLeftLine";
            this.pbx_SelectedInformationLeftLine.Size = new System.Drawing.Size((int)DPIAware.DpiRate(), (int)(48 * DPIAware.DpiRate()));
            // 
            // pbx_SelectedInformationMiddleLine
            // 
            this.pbx_SelectedInformationMiddleLine.BackgroundImage = ImageResourceManager.GetImage("info_bar_bottom");
            this.pbx_SelectedInformationMiddleLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbx_SelectedInformationMiddleLine.Location = new System.Drawing.Point(pbx_SelectedInformationLeftLine.Left, pbx_SelectedInformationLeftLine.Bottom);
            this.pbx_SelectedInformationMiddleLine.Name = "pbx_SelectedInformationMiddleLine";
            this.pbx_SelectedInformationMiddleLine.Size = new System.Drawing.Size(pnl_SelectedInformation.Width, (int)(DPIAware.DpiRate() * 7));
            // 
            // pbx_SelectedInformationRightLine
            // 
            this.pbx_SelectedInformationRightLine.BackColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.pbx_SelectedInformationRightLine.Location = new System.Drawing.Point(pnl_SelectedInformation.Right - pbx_SelectedInformationLeftLine.Width,
                    pbx_SelectedInformationLeftLine.Top);
            this.pbx_SelectedInformationRightLine.Name = "pbx_SelectedInformationRightLine";
            this.pbx_SelectedInformationRightLine.Size = pbx_SelectedInformationLeftLine.Size;

            // DevicePanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.lbl_Description);
            this.Controls.Add(this.lbl_Limit);
            this.Controls.Add(this.pnl_DeviceScreen);
            this.Controls.Add(this.pbx_LeftArrow);
            this.Controls.Add(this.pbx_RightArrow);
            this.Controls.Add(this.pnl_Link);
            this.Controls.Add(this.pnl_SelectedInformation);
            this.Controls.Add(this.lbl_SelectedName);
            this.Controls.Add(this.lbl_SelectedCloud);
            this.Controls.Add(this.lbl_SelectedPlatform);
            this.Controls.Add(this.btn_Unlink);
            this.Controls.Add(this.pbx_SelectedInformationLeftLine);
            this.Controls.Add(this.pbx_SelectedInformationMiddleLine);
            this.Controls.Add(this.pbx_SelectedInformationRightLine);
            this.DoubleBuffered = true;
            this.Location = new System.Drawing.Point((int)(DPIAware.DpiRate()*(30 - 16)), (int)(DPIAware.DpiRate()*(105 + 2)));
            this.Name = "DevicePanel";
            this.Size = new System.Drawing.Size((int)(DPIAware.DpiRate()*730), (int)(DPIAware.DpiRate()*(430 + 5)));
            this.ResumeLayout(false);
        }

        private void RegisterProductCompleted(bool result) {
            btn_RegisterProduct.Visible = UtilFuncs.IsAlririoGroupBrand && !UtilFuncs.IsProductRegistered() ? true : false;
            if(result == true){
                MessageDialog.ShowMessage("Register product success.", DlgIconType.info, MsgBoxBtnType.OK);
            }else {
                MessageDialog.ShowMessage("Register product fail.", DlgIconType.error, MsgBoxBtnType.OK);
            }
        }

        private void UpdateDevices() { 
            mMutex.WaitOne();
            try {
                pnl_DeviceList.Controls.Clear();
                mDeviceList.Clear();
                mSelectedDevice = null;

                int numDevice = CcdManager.Instance.NumDevices;
                bool found;
                int numCloudPC = CcdManager.Instance.CloudPCNum;
                bool isFirstCloudPCDevice = false;
                int numAlririoDevice = 0;
                int numNonAlririoDevice = 0;
                List<int> index = new List<int>();
                List<int> nonCloudIndex = new List<int>();
                int i;
                for (i = 0; i < numDevice; i++)
                {
                    long id = CcdManager.Instance.GetDeviceID(i);
                    found = false;
                    for (int j = 0; j < numCloudPC; j++)
                    {
                        if (id == CcdManager.Instance.GetCloudPCID(j))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                        index.Add(i);
                    else
                        nonCloudIndex.Add(i);
                }
                index.AddRange(nonCloudIndex);

                for (int k = 0; k < index.Count; k++)
                {
                    DeviceLabel deviceLabel = new DeviceLabel();
                    int orderedIndex = index[k];
                    deviceLabel.DeviceId = CcdManager.Instance.GetDeviceID(orderedIndex);
                    deviceLabel.DeviceType = CcdManager.Instance.GetDeviceClass(orderedIndex);
                    deviceLabel.DeviceName = CcdManager.Instance.GetDeviceName(orderedIndex);
                    deviceLabel.OSVersion = CcdManager.Instance.GetOSVersion(orderedIndex);
                    deviceLabel.IsAlririo = CcdManager.Instance.IsAlririoMachine(orderedIndex);
                    deviceLabel.IsOnline = CcdManager.Instance.IsOnline(orderedIndex) == 2 ? true : false;

                    deviceLabel.Location = new System.Drawing.Point((int)(Math.Floor(DPIAware.DpiRate() * (113 + 20)) * k), (int)(DPIAware.DpiRate()*(0)));
                    deviceLabel.OnDeviceClick += OnDeviceClicked;
                    //Select the 1st cloud PC.
                    for (int j = 0; j < numCloudPC; j++)
                    {
                        if (deviceLabel.DeviceId == CcdManager.Instance.GetCloudPCID(j))
                        {
                            deviceLabel.IsCloudPC = true;
                            if (isFirstCloudPCDevice) {
                                deviceLabel.IsSelected = false;
                                break;
                            } else {
                                deviceLabel.IsSelected = true;
                                mSelectedDevice = deviceLabel;
                                isFirstCloudPCDevice = true;
                                break;
                            }
                        }
                        deviceLabel.IsCloudPC = false;
                        deviceLabel.IsSelected = false;
                    }
                    deviceLabel.UpdateImage();

                    pnl_DeviceList.Controls.Add(deviceLabel);
                    mDeviceList.Add(deviceLabel.DeviceId, deviceLabel);
                    if (deviceLabel.IsAlririo)
                        numAlririoDevice++;
                    else
                        numNonAlririoDevice++;
                }
                lbl_Limit.Text = LocalizedText.Devices + ":(" + numDevice + ")           ";
                if (numDevice <= 5)
                    pnl_DeviceList.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * (0)), (int)(DPIAware.DpiRate() * (0)));
                UpdateArrowStatus();
                UpdateSelectedInformation();
                pnl_Link.BringToFront();
                pnl_Link.Visible = numDevice == 1 ? true : false;
            }catch(Exception e){
                Logger.Instance.WriteLine("Device Manager update devices failed:" + e.Message);
            }finally{
                mMutex.ReleaseMutex();
            }
        }

        private void UpdateDevicesStatus() { 
            UpdateDevices();

            btn_RegisterProduct.Visible = UtilFuncs.IsAlririoGroupBrand && !UtilFuncs.IsProductRegistered() ? true : false;

            this.Show();

            //force to create new linking when no device is linked.
            if (mDeviceList.Count==1 && DialogResult.OK==CMyMessageBox.Show(LocalizedText.LinkMoreDeviceDescription,
                                                          LocalizedText.LinkMoreDeviceTitle,
                                                          DlgIconType.warn,
                                                          DialogType.normal,false,null,MsgBoxBtnType.LinkNowCancel)) {
                btn_Link_Click();
            }
        }

        private void UpdateArrowStatus() {
            int currentLeft = pnl_DeviceList.Left;
            int deviceCount = mDeviceList.Count;
            if (deviceCount > 5) { 
                if (currentLeft > -Math.Floor(DPIAware.DpiRate() * 133) * (deviceCount-5))
                    pbx_RightArrow.Show();
                else
                    pbx_RightArrow.Hide();

                if (currentLeft < 0)
                    pbx_LeftArrow.Show();
                else 
                    pbx_LeftArrow.Hide(); 
            }else {
                pbx_RightArrow.Hide();
                pbx_LeftArrow.Hide();
            }
        }

        private void UpdateSelectedInformation() {
            if (mSelectedDevice != null) {
                lbl_SelectedName.Text = mSelectedDevice.DeviceName;
                lbl_SelectedPlatform.Text = mSelectedDevice.OSVersion;
                btn_Unlink.Enabled = true;
                if (mSelectedDevice.IsCloudPC)
                    lbl_SelectedCloud.Show();
                else
                    lbl_SelectedCloud.Hide();
            } else {
                lbl_SelectedName.Text = string.Empty;
                lbl_SelectedPlatform.Text = string.Empty;
                btn_Unlink.Enabled = false;
                lbl_SelectedCloud.Hide();
            }
        }

        private void OnDeviceClicked(DeviceLabel selected) {
            if (pnl_DeviceList.Controls.Count > 0)
            {
                for (int i = 0; i < pnl_DeviceList.Controls.Count; ++i)
                {
                    var device = (DeviceLabel)pnl_DeviceList.Controls[i];
                    device.IsSelected = false;
                     
                    if (device == selected)
                        device.IsSelected = true;
                    device.UpdateImage();
                }
            }
            mSelectedDevice = selected;
            UpdateSelectedInformation();
        }

        private void OnDeviceConnectionChanged(DeviceConnectionChangeData deviceData)
        {            
            if (this.InvokeRequired)
                this.BeginInvoke(new Action<DeviceConnectionChangeData>(InvokeDeviceConnectionChanged), deviceData);
            else
                this.InvokeDeviceConnectionChanged(deviceData);
        }

        private void OnDeviceInfoChanged(DeviceInfoChangeData deviceData)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new Action<DeviceInfoChangeData>(InvokeDeviceInfoChanged), deviceData);
            else
                this.InvokeDeviceInfoChanged(deviceData);
        }

        private void OnStorageNodeUpdate(UInt64 id) 
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new Action(InvokeStorageNodeUpdate));
            else
                this.InvokeStorageNodeUpdate();
        }

        private void InvokeDeviceConnectionChanged(DeviceConnectionChangeData deviceData)
        {
            long deviceId = deviceData.deviceID;
            bool online = deviceData.State == CONNECTION_STATE.ON_LINE ? true : false;
            if (mDeviceList.ContainsKey(deviceId)) {
                    if (mDeviceList[deviceId].IsOnline != online) {
                        mDeviceList[deviceId].IsOnline = online;
                        mDeviceList[deviceId].UpdateImage();
                    }
            }
        }

        private void InvokeDeviceInfoChanged(DeviceInfoChangeData deviceData)
        {
            long deviceId = deviceData.deviceId;
            int type = deviceData.type;
            if (type == 1) {
                if (!mDeviceList.ContainsKey(deviceId))
                {
                    CcdManager.Instance.UpdateLinkedDevices();
                    UpdateDevices();
                }
            } else if (type == 2) {
                if (mDeviceList.ContainsKey(deviceId))
                {
                    CcdManager.Instance.UpdateLinkedDevices();
                    UpdateDevices();
                }
            } else if(type == 3) {
                if (mDeviceList.ContainsKey(deviceId)) {
                    mDeviceList[deviceId].DeviceName = deviceData.deviceName.ToLower();
                    mDeviceList[deviceId].UpdateImage();
                }
            }
        }

        private void InvokeStorageNodeUpdate() {
            CcdManager.Instance.UpdateCloudPC();
            CcdManager.Instance.UpdateLinkedDevices();
            UpdateDevices();
        }

        private void pbx_Arrow_MouseHover(object sender, EventArgs e)
        {
            var arrow = (PictureBox)sender;

            if(arrow.Name == "pbx_LeftArrow")
                pbx_LeftArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_h_l");
            else
                pbx_RightArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_h_r");

            tmr_SlideShow.Tag = arrow;
            tmr_SlideShow.Start();
        }

        private void DeviceSlideShow(object sender, EventArgs e) {
            var arrow = (PictureBox)((System.Windows.Forms.Timer)sender).Tag;
            int location;
            if(arrow.Name == "pbx_LeftArrow") {
                location = (int)(Math.Floor(DPIAware.DpiRate()*133) + pnl_DeviceList.Left);
                if (pnl_DeviceList.Controls.Count > 5)
                {
                    if (location >= 0)
                    {
                        location = 0;
                        tmr_SlideShow.Stop();
                    }
                    pnl_DeviceList.Location = new System.Drawing.Point(location, (int)(DPIAware.DpiRate() * (0)));
                    UpdateArrowStatus();
                }
            } else {
                double currentLeft = pnl_DeviceList.Left;
                location = (int)(currentLeft - Math.Floor(DPIAware.DpiRate()*133));
                int count = pnl_DeviceList.Controls.Count;
                if (count > 5)
                {
                    double offset = count - 5;
                    if (location <= -Math.Floor(DPIAware.DpiRate()*133) * offset)
                    {
                        location = (int)(-Math.Floor(DPIAware.DpiRate()*133) * offset);
                        tmr_SlideShow.Stop();
                    }
                    UpdateArrowStatus();
                    pnl_DeviceList.Location = new System.Drawing.Point(location, (int)(DPIAware.DpiRate() * (0)));
                    UpdateArrowStatus();
                }
            }
        }

        private void pbx_Arrow_MouseLeave(object sender, EventArgs e) {
            PictureBox arrow = (PictureBox)sender;

            if(arrow.Name == "pbx_LeftArrow")
                pbx_LeftArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_n_l");
            else
                pbx_RightArrow.BackgroundImage = ImageResourceManager.GetImage("arrow_n_r");

            tmr_SlideShow.Stop();
        }
        private void btn_RegisterProduct_Click()
        {
            string username = CcdManager.Instance.UserName;

            //use Session to get password
            StringBuilder retSb = new StringBuilder(100);
            Module1.GetPrivateProfileString("Info", "Session", String.Empty, retSb, 100, UtilFuncs.GetRaldaVelInfoFileFullPath());
            var sessionStr = retSb.ToString();
            var sessionDecrypt = UtilFuncs.Decrypt(sessionStr, username);
            mPassword = sessionDecrypt;


            if (string.IsNullOrEmpty(sessionDecrypt))
            {
                ReenterPasswordForm reenterPasswordForm = new ReenterPasswordForm();
                reenterPasswordForm.ReenterPassword += ReenterPassword;
                TranslucentDialog dialog = new TranslucentDialog(reenterPasswordForm);
                dialog.Owner = (System.Windows.Forms.Form)this.Parent;
                dialog.ShowDialogBox("small_dialogdialog", false, null);
            }

            if (!string.IsNullOrEmpty(mPassword)) 
                AsyncOperations.Instance.RegisterProduct(username, mPassword);
        }

        private void ReenterPassword(string password)
        {
            if(!string.IsNullOrEmpty(password)){
                mPassword = password;
            }
        }

        private void btn_Link_Click()
        {
            if(Link_Click != null)
                Link_Click();
        }

        private void btn_Unlink_Click() {
            try {
                var message = LocalizedText.MsgRemoveSyncData;
                message = message.Replace("{deviceName}", lbl_SelectedName.Text);
                if (CMyMessageBox.Show(message, LocalizedText.AlririoCloud, DlgIconType.question, DialogType.normal,false,null,MsgBoxBtnType.OKCancel)
                        == DialogResult.OK) {

                    long deviceId = mSelectedDevice.DeviceId;
                    if (deviceId== CcdManager.Instance.LocalDeviceID)
                    {
                        Logger.Instance.WriteLine(Logger.Category.UI, "User click Unlink button on Device Panel to sign out");
                        AsyncOperations.Instance.Logout();
                    }
                    else
                    {
                        CcdManager.Instance.Unlink(deviceId);
                        if (Unlink_Click != null)
                            Unlink_Click(mSelectedDevice.DeviceId);
                        mSelectedDevice = null;
                        AsyncOperations.Instance.UpdateLinkedDevices();

                        Logger.Instance.WriteLine(Logger.Category.UI, "User click Unlink button on Device Panel to unlink other device");
                    }
                }

            } catch (Exception ex) {

                string errorMessage = ex.Message;
                bool isNetworkAvailable = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
                if (errorMessage.Contains("32202"))
                    UtilFuncs.PostMsgToItself((int)LocalFuncCode.SsoTokenErrorPopupWindows, 0, 0);
                else if (!errorMessage.Contains("-9032") && !errorMessage.Contains("-9601") && !errorMessage.Contains("-9603") && !errorMessage.Contains("-9610") && isNetworkAvailable) {
                    if (errorMessage.Contains("-9096"))
                        errorMessage = LocalizedText.MsgTimeOut;
                    else if (errorMessage.Contains("-9611"))
                        errorMessage = LocalizedText.MsgSSLError;
                    else
                        errorMessage = UtilFuncs.FilterErrorCode(errorMessage);
                } else
                    errorMessage = LocalizedText.MetroLostConnectionTryAgain;

                CMyMessageBox.ShowErrorMessage(errorMessage);
            }
        }
    }
}
