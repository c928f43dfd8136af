/*
 * Builds the welcome screen as a WinForms panel, with every position and size scaled by
 * DPIAware.DpiRate(). Title, brand and the three info blocks are DrawLabel objects painted in
 * OnPaint rather than child controls; the reminder checkbox, its label, two buttons and a link
 * label are real controls. The constructor builds the layout, then Reset picks the sign-up control
 * and brand text. Button clicks are passed on through the public Action fields, and the checkbox
 * and its label both save the checkbox state through UtilFuncs.SetDRMAChecked.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace pellelia
{
    public class WelcomePanel : Panel
    {
        /// <summary>
        /// Set by the owning form; a click does nothing while these are null.
        /// </summary>
        public Action SignIn_Click;
        public Action SignUp_Click;

        private DrawLabel dlb_Title;
        private DrawLabel dlb_Brand;
        private DrawLabel dlb_AlririoInformationTitle;
        private DrawLabel dlb_AlririoInformationDescription;
        private DrawLabel dlb_WarrantyServiceTitle;
        private DrawLabel dlb_WarrantyServiceDescription;
        private DrawLabel dlb_AlririoApplicationTitle;
        private DrawLabel dlb_AlririoApplicationDescription;
        MyCheckBox cbx_Remind;
        Label lbl_Remind;
        private CMyButton btn_SignUp;
        private CMyButton btn_SignIn;
        private LinkLabel llb_SignUp;
        private System.ComponentModel.Container components;
        
        public WelcomePanel()
        {
            InitializeComponent();
            Reset();
            // The link spans the whole text, so a click anywhere on it fires ClickLink, which
            // reads this LinkData back.
            llb_SignUp.Links.Add(0, llb_SignUp.Text.Length, "https://cloud.example/ops/what");
            cbx_Remind.Visible = UtilFuncs.ShouldShowDRMA();
            lbl_Remind.Visible = cbx_Remind.Visible;
        }
        /// <summary>
        /// Public so the owner can re-run it; the sign-up button and link label sit at the same
        /// spot, so it keeps exactly one of them visible.
        /// </summary>
        public void Reset()
        {
            if (UtilFuncs.AllowNonAlririoOrbeFlow())
                btn_SignUp.Visible = UtilFuncs.GetCloudNode(false).Count > 0 || UtilFuncs.IsAlririoGroupBrand;
            else
                btn_SignUp.Visible = UtilFuncs.IsAlririoGroupBrand;

            llb_SignUp.Enabled = !btn_SignUp.Visible;
            llb_SignUp.Visible = !btn_SignUp.Visible;

            // Brands other than these two leave the brand text as it was.
            if (UtilFuncs.GetBrand() == "gateway")
            {
                dlb_Brand.Text = LocalizedText.GatewayBrand;
            }
            else if (UtilFuncs.GetBrand() == "calmelix bell")
            {
                dlb_Brand.Text = LocalizedText.CalmelixBellBrand;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The DrawLabels are not controls, so they appear only because they are drawn here on
        /// every paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            dlb_Title.Draw(g);
            dlb_Brand.Draw(g);
            dlb_AlririoInformationTitle.Draw(g);
            dlb_AlririoInformationDescription.Draw(g);
            dlb_WarrantyServiceTitle.Draw(g);
            dlb_WarrantyServiceDescription.Draw(g);
            dlb_AlririoApplicationTitle.Draw(g);
            dlb_AlririoApplicationDescription.Draw(g);
        }

        #region Component Designer generated code
            
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dlb_Title = new pellelia.DrawLabel();
            this.dlb_Brand = new pellelia.DrawLabel();
            this.dlb_AlririoInformationTitle = new pellelia.DrawLabel();
            this.dlb_AlririoInformationDescription = new pellelia.DrawLabel();
            this.dlb_WarrantyServiceTitle = new pellelia.DrawLabel();
            this.dlb_WarrantyServiceDescription = new pellelia.DrawLabel();
            this.dlb_AlririoApplicationTitle = new pellelia.DrawLabel();
            this.dlb_AlririoApplicationDescription = new pellelia.DrawLabel();
            this.cbx_Remind = new pellelia.MyCheckBox();
            this.lbl_Remind = new System.Windows.Forms.Label();
            this.btn_SignUp = new CMyButton(CMyButton.Style.Highlighted);
            this.btn_SignIn = new CMyButton(CMyButton.Style.Normal);
            this.llb_SignUp = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // dlb_Title
            // 
            this.dlb_Title.Alignment = System.Drawing.StringAlignment.Near;
            this.dlb_Title.Font = MyFont.ItalicBold((float)(22F));
            this.dlb_Title.ForeColor = MyColor.Green;
            this.dlb_Title.LineAlignment = System.Drawing.StringAlignment.Center;
            this.dlb_Title.Location = new System.Drawing.Point((int)(30 * DPIAware.DpiRate()), (int)(41 * DPIAware.DpiRate()));
            this.dlb_Title.Size = new System.Drawing.Size((int)(670 * DPIAware.DpiRate()), (int)(34 * DPIAware.DpiRate()));
            this.dlb_Title.Text = LocalizedText.WelcomeTitle;
            // 
            // dlb_Brand
            // 
            this.dlb_Brand.Alignment = System.Drawing.StringAlignment.Near;
            this.dlb_Brand.Font = MyFont.ItalicBold((float)(10F));
            this.dlb_Brand.ForeColor = System.Drawing.Color.FromArgb(78,105,8);
            this.dlb_Brand.LineAlignment = System.Drawing.StringAlignment.Center;
            this.dlb_Brand.Location = new System.Drawing.Point((int)(30 * DPIAware.DpiRate()), (int)(83 * DPIAware.DpiRate()));
            this.dlb_Brand.Size = new System.Drawing.Size((int)(670 * DPIAware.DpiRate()), (int)(20 * DPIAware.DpiRate()));
            this.dlb_Brand.Text = "";

            //
            // dlb_AlririoInformationTitle
            // 
            this.dlb_AlririoInformationTitle.Alignment = System.Drawing.StringAlignment.Near;
            this.dlb_AlririoInformationTitle.Font = MyFont.Bold((float)(12F));
            this.dlb_AlririoInformationTitle.ForeColor = MyColor.Green;
            this.dlb_AlririoInformationTitle.LineAlignment = System.Drawing.StringAlignment.Center;
            this.dlb_AlririoInformationTitle.Location = new System.Drawing.Point((int)(490 * DPIAware.DpiRate()), (int)(130 * DPIAware.DpiRate()));
            this.dlb_AlririoInformationTitle.Size = new System.Drawing.Size((int)(200 * DPIAware.DpiRate()), (int)(20 * DPIAware.DpiRate()));
            this.dlb_AlririoInformationTitle.Text = LocalizedText.WelcomeAlririoInformationTitle;

            // 
            // dlb_AlririoInformationDescription
            // 
            this.dlb_AlririoInformationDescription.Alignment = System.Drawing.StringAlignment.Near;
            this.dlb_AlririoInformationDescription.Font = MyFont.Regular((float)(12F));
            this.dlb_AlririoInformationDescription.ForeColor = MyColor.Gray;
            this.dlb_AlririoInformationDescription.LineAlignment = System.Drawing.StringAlignment.Center;
            this.dlb_AlririoInformationDescription.Location = new System.Drawing.Point((int)(490 * DPIAware.DpiRate()), (int)(145 * DPIAware.DpiRate()));
            this.dlb_AlririoInformationDescription.Size = new System.Drawing.Size((int)(200 * DPIAware.DpiRate()), (int)(80 * DPIAware.DpiRate()));
            this.dlb_AlririoInformationDescription.Text = LocalizedText.WelcomeAlririoInformationDescription;

            // 
            // dlb_WarrantyServiceTitle
            // 
            this.dlb_WarrantyServiceTitle.Alignment = System.Drawing.StringAlignment.Near;
            this.dlb_WarrantyServiceTitle.Font = MyFont.Bold((float)(12F));
            this.dlb_WarrantyServiceTitle.ForeColor = MyColor.Green;
            this.dlb_WarrantyServiceTitle.LineAlignment = System.Drawing.StringAlignment.Center;
            this.dlb_WarrantyServiceTitle.Location = new System.Drawing.Point((int)(490 * DPIAware.DpiRate()), (int)(265 * DPIAware.DpiRate()));
            this.dlb_WarrantyServiceTitle.Size = new System.Drawing.Size((int)(200 * DPIAware.DpiRate()), (int)(20 * DPIAware.DpiRate()));
            this.dlb_WarrantyServiceTitle.Text = LocalizedText.WelcomeWarrantyServiceTitle;

            // 
            // dlb_WarrantyServiceDescription
            // 
            this.dlb_WarrantyServiceDescription.Alignment = System.Drawing.StringAlignment.Near;
            this.dlb_WarrantyServiceDescription.Font = MyFont.Regular((float)(12F));
            this.dlb_WarrantyServiceDescription.ForeColor = MyColor.Gray;
            this.dlb_WarrantyServiceDescription.LineAlignment = System.Drawing.StringAlignment.Center;
            this.dlb_WarrantyServiceDescription.Location = new System.Drawing.Point((int)(490 * DPIAware.DpiRate()), (int)(280 * DPIAware.DpiRate()));
            this.dlb_WarrantyServiceDescription.Size = new System.Drawing.Size((int)(200 * DPIAware.DpiRate()), (int)(80 * DPIAware.DpiRate()));
            this.dlb_WarrantyServiceDescription.Text = LocalizedText.WelcomeWarrantyServiceDescription;

            // 
            // dlb_AlririoApplicationTitle
            // 
            this.dlb_AlririoApplicationTitle.Alignment = System.Drawing.StringAlignment.Near;
            this.dlb_AlririoApplicationTitle.Font = MyFont.Bold((float)(12F));
            this.dlb_AlririoApplicationTitle.ForeColor = MyColor.Green;
            this.dlb_AlririoApplicationTitle.LineAlignment = System.Drawing.StringAlignment.Center;
            this.dlb_AlririoApplicationTitle.Location = new System.Drawing.Point((int)(50 * DPIAware.DpiRate()), (int)(270 * DPIAware.DpiRate()));
            this.dlb_AlririoApplicationTitle.Size = new System.Drawing.Size((int)(200 * DPIAware.DpiRate()), (int)(20 * DPIAware.DpiRate()));
            this.dlb_AlririoApplicationTitle.Text = LocalizedText.RemoteFilesTutorialTitle;

            // 
            // dlb_AlririoApplicationDescription
            // 
            this.dlb_AlririoApplicationDescription.Alignment = System.Drawing.StringAlignment.Near;
            this.dlb_AlririoApplicationDescription.Font = MyFont.Regular((float)(12F));
            this.dlb_AlririoApplicationDescription.ForeColor = MyColor.Gray;
            this.dlb_AlririoApplicationDescription.LineAlignment = System.Drawing.StringAlignment.Near;
            this.dlb_AlririoApplicationDescription.Location = new System.Drawing.Point((int)(50 * DPIAware.DpiRate()), (int)(295 * DPIAware.DpiRate()));
            this.dlb_AlririoApplicationDescription.Size = new System.Drawing.Size((int)(320 * DPIAware.DpiRate()), (int)(82 * DPIAware.DpiRate()));
            this.dlb_AlririoApplicationDescription.Text = LocalizedText.WelcomeAlririoApplicationDescription;

            //
            // cbx_Remind
            //
            this.cbx_Remind.BackColor = System.Drawing.Color.Transparent;
            this.cbx_Remind.IsChecked = false;
            this.cbx_Remind.Location = new System.Drawing.Point((int)(40 * DPIAware.DpiRate()), (int)(420 * DPIAware.DpiRate()));
            this.cbx_Remind.Name = "cbx_Remind";
            this.cbx_Remind.Size = new System.Drawing.Size((int)(18 * DPIAware.DpiRate()), (int)(18 * DPIAware.DpiRate()));
            this.cbx_Remind.TabIndex = 1;
            this.cbx_Remind.OnCheckChanged += cbx_Remind_Checked;
            // 
            // lbl_Remind
            //
            this.lbl_Remind.AutoSize = true;
            this.lbl_Remind.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Remind.Font = MyFont.SemiBold();
            this.lbl_Remind.ForeColor = MyColor.Black;
            this.lbl_Remind.Location = new System.Drawing.Point(cbx_Remind.Right, cbx_Remind.Top);
            this.lbl_Remind.Name = "lbl_Remind";
            this.lbl_Remind.Size = new System.Drawing.Size((int)(450 * DPIAware.DpiRate()), (int)(18 * DPIAware.DpiRate()));
            this.lbl_Remind.TabStop = false;
            this.lbl_Remind.Text = LocalizedText.WelcomeRemind;
            this.lbl_Remind.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_Remind.Click += new EventHandler(lbl_Remind_Click);
            // 
            // btn_SignUp
            // 
            this.btn_SignUp.Font = MyFont.Bold((float)(9.5F));
            this.btn_SignUp.ForeColor = MyColor.Green;
            this.btn_SignUp.Location = new System.Drawing.Point((int)(64 * DPIAware.DpiRate()), (int)(450 * DPIAware.DpiRate()));
            this.btn_SignUp.Name = "btn_SignUp";
            this.btn_SignUp.Size = new System.Drawing.Size((int)(270 * DPIAware.DpiRate()), (int)(40 * DPIAware.DpiRate()));
            this.btn_SignUp.TabIndex = 2;
            this.btn_SignUp.Text = LocalizedText.WelcomeCreateId;
            this.btn_SignUp.OnClickedEvent += btn_SignUp_Click;
            // 
            // btn_SignIn
            // 
            this.btn_SignIn.Font = MyFont.Bold((float)(9.5F));
            this.btn_SignIn.ForeColor = MyColor.Black;
            this.btn_SignIn.Location = new System.Drawing.Point((int)(396 * DPIAware.DpiRate()), (int)(450 * DPIAware.DpiRate()));
            this.btn_SignIn.Name = "btn_SignIn";
            this.btn_SignIn.Size = new System.Drawing.Size((int)(270 * DPIAware.DpiRate()), (int)(40 * DPIAware.DpiRate()));
            this.btn_SignIn.TabIndex = 3;
            this.btn_SignIn.Text = LocalizedText.AlreadyAlririoCloudUser;
            this.btn_SignIn.OnClickedEvent += btn_SignIn_Click;
            // 
            // llb_SignUp
            // 
            this.llb_SignUp.BackColor = MyColor.BackColor;
            this.llb_SignUp.Font = MyFont.Bold((float)(12F));
            this.llb_SignUp.ForeColor = MyColor.Black;
            this.llb_SignUp.LinkColor = MyColor.LinkColor;
            this.llb_SignUp.Location = new System.Drawing.Point((int)(64 * DPIAware.DpiRate()), (int)(450 * DPIAware.DpiRate()));
            this.llb_SignUp.Name = "llb_SignUp";
            this.llb_SignUp.Size = new System.Drawing.Size((int)(270 * DPIAware.DpiRate()), (int)(40 * DPIAware.DpiRate()));
            this.llb_SignUp.TabIndex = 2;
            this.llb_SignUp.Text = LocalizedText.HowSignup;
            this.llb_SignUp.TextAlign = ContentAlignment.MiddleCenter;
            this.llb_SignUp.LinkClicked += ClickLink;
            // 
            // WelcomePanel
            // 
            this.BackColor = MyColor.BackColor;
            this.BackgroundImage = ImageResourceManager.GetImage("ic_tutorials_preview");
            this.BackgroundImageLayout = ImageLayout.None;
            this.Controls.Add(this.cbx_Remind);
            this.Controls.Add(this.lbl_Remind);
            this.Controls.Add(this.btn_SignUp);
            this.Controls.Add(this.btn_SignIn);
            this.Controls.Add(this.llb_SignUp);
            this.DoubleBuffered = true;
            this.Name = "WelcomePanel";
            this.Size = new System.Drawing.Size((int)(730 * DPIAware.DpiRate()), (int)(500 * DPIAware.DpiRate()));
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The passed flag is ignored; the checkbox's IsChecked is read directly.
        /// </summary>
        private void cbx_Remind_Checked(bool checked1)
        {
            UtilFuncs.SetDRMAChecked(cbx_Remind.IsChecked);
        }
        /// <summary>
        /// The label is a separate control, so clicking it flips the checkbox by hand and then
        /// saves the new state.
        /// </summary>
        void lbl_Remind_Click(object o, EventArgs e)
        {
            cbx_Remind.IsChecked = !cbx_Remind.IsChecked;
            UtilFuncs.SetDRMAChecked(cbx_Remind.IsChecked);
        }
        private void btn_SignUp_Click()
        {
            if(SignUp_Click != null)
                SignUp_Click();
        }

        private void btn_SignIn_Click()
        {
            if(SignIn_Click != null)
                SignIn_Click();
        }

        /// <summary>
        /// LinkData is the string attached in the constructor.
        /// </summary>
        private void ClickLink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string link = (string)e.Link.LinkData;
            UtilFuncs.ShowUrl(link);
        }
    #endregion

    }
}
