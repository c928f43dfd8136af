/*
 * Builds a DPI-scaled WinForms panel for an email verification step, with a title, an
 * illustration, a description, a resend link and Back/Next buttons. The constructor makes just the
 * "send again" part of the resend text clickable. Setting Email stores the address and puts it
 * into the description's %emailAddress% placeholder. Back and Next clicks go to caller-supplied
 * Action delegates. The resend link asks CcdManager to resend mail to the stored address and shows
 * the result in a dialog.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace pellelia
{
    public class VerifyPanel : Panel
    {
        #region project variable

        private TableLayoutPanel tlp_All;

        private Label lbl_Title;

        private PictureBox pbx_Illustration;

        private LinkLabel llb_Description;

        private Label lbl_Email;

        private Label lbl_Notice;

        private LinkLabel llb_Resend;

        private CMyButton btn_Back;

        private CMyButton btn_Next;

        #endregion

        #region public variable

        public Action Back_Click;

        public Action Next_Click;

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlp_All = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_Title = new System.Windows.Forms.Label();
            this.pbx_Illustration = new System.Windows.Forms.PictureBox();
            this.llb_Description = new System.Windows.Forms.LinkLabel();
            this.lbl_Email = new System.Windows.Forms.Label();
            this.lbl_Notice = new System.Windows.Forms.Label();
            this.llb_Resend = new System.Windows.Forms.LinkLabel();
            this.btn_Back = new CMyButton();
            this.btn_Next = new CMyButton();
            this.tlp_All.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_Illustration)).BeginInit();
            this.SuspendLayout();
            // 
            // tlp_All
            // 
            this.tlp_All.BackColor = MyColor.BackColor;
            this.tlp_All.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_All.Location = new System.Drawing.Point(0, 0);
            this.tlp_All.Name = "tlp_All";
            this.tlp_All.Size = new System.Drawing.Size(730, 500);
            // 
            // lbl_Title
            // 
            this.lbl_Title.BackColor = MyColor.BackColor;
            this.lbl_Title.Font = MyFont.Bold(14F);
            this.lbl_Title.ForeColor = MyColor.Black;
            this.lbl_Title.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 122), (int)(DPIAware.DpiRate() * 30));
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 608), (int)(DPIAware.DpiRate() * 30));
            this.lbl_Title.TabStop = false;
            this.lbl_Title.Text = LocalizedText.VerifyAlririoID;
            // 
            // pbx_Illustration
            // 
            this.pbx_Illustration.BackgroundImage = ImageResourceManager.GetImage("ico_verify");
            this.pbx_Illustration.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbx_Illustration.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 30));
            this.pbx_Illustration.Name = "pbx_Illustration";
            this.pbx_Illustration.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 82), (int)(DPIAware.DpiRate() * 76));
            this.pbx_Illustration.TabStop = false;
            // 
            // llb_Description
            // 
            this.llb_Description.BackColor = MyColor.BackColor;
            this.llb_Description.Font = MyFont.SemiBold();
            this.llb_Description.ForeColor = MyColor.Black;
            this.llb_Description.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 122), (int)(DPIAware.DpiRate() * 60));
            this.llb_Description.Name = "llb_Description";
            this.llb_Description.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 608), (int)(DPIAware.DpiRate() * 30));
            this.llb_Description.TabStop = false;
            this.llb_Description.Text = LocalizedText.SendValidationCodeToMail;
            // 
            // lbl_Email
            // 
            this.lbl_Email.AutoSize = true;
            this.lbl_Email.BackColor = MyColor.BackColor;
            this.lbl_Email.Font = MyFont.Bold(14F);
            this.lbl_Email.ForeColor = MyColor.Green;
            this.lbl_Email.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 122), (int)(DPIAware.DpiRate() * 120));
            this.lbl_Email.Name = "lbl_Email";
            this.lbl_Email.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 608), (int)(DPIAware.DpiRate() * 60));
            this.lbl_Email.TabStop = false;
            this.lbl_Email.Text = String.Empty;
            // 
            // lbl_Notice
            // 
            this.lbl_Notice.AutoSize = true;
            this.lbl_Notice.BackColor = MyColor.BackColor;
            this.lbl_Notice.Font = MyFont.Regular();
            this.lbl_Notice.ForeColor = MyColor.Black;
            this.lbl_Notice.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 122), (int)(DPIAware.DpiRate() * 180));
            this.lbl_Notice.Name = "lbl_Notice";
            this.lbl_Notice.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 608), (int)(DPIAware.DpiRate() * 60));
            this.lbl_Notice.TabStop = false;
            this.lbl_Notice.Text = LocalizedText.ClickActivationLink + Environment.NewLine + LocalizedText.ClickNext;
            // 
            // llb_Resend
            // 
            this.llb_Resend.BackColor = MyColor.BackColor;
            this.llb_Resend.Font = MyFont.Regular();
            this.llb_Resend.ForeColor = MyColor.Black;
            this.llb_Resend.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 122), (int)(DPIAware.DpiRate() * 120));
            this.llb_Resend.Name = "llb_Resend";
            this.llb_Resend.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 608), (int)(DPIAware.DpiRate() * 20));
            this.llb_Resend.TabIndex = 1;
            this.llb_Resend.TabStop = false;
            this.llb_Resend.Text = LocalizedText.NotReceiveEmail + LocalizedText.SendAgain;
            // 
            // btn_Back
            // 
            this.btn_Back.Font = MyFont.SemiBold();
            this.btn_Back.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 430), (int)(DPIAware.DpiRate() * 452));
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 28));
            this.btn_Back.TabIndex = 2;
            this.btn_Back.Text = LocalizedText.Previous;
            this.btn_Back.OnClickedEvent += new CMyButton.OnClickedHandler(this.btn_Back_Click);
            // 
            // btn_Next
            // 
            this.btn_Next.Enabled = false;
            this.btn_Next.Font = MyFont.SemiBold();
            this.btn_Next.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 580), (int)(DPIAware.DpiRate() * 452));
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 28));
            this.btn_Next.TabIndex = 3;
            this.btn_Next.Text = LocalizedText.Next;
            this.btn_Next.OnClickedEvent += new CMyButton.OnClickedHandler(this.btn_Next_Click);
            // 
            // VerifyPanel
            // 
            this.BackColor = MyColor.BackColor;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.pbx_Illustration);
            this.Controls.Add(this.llb_Description);
            this.Controls.Add(this.llb_Resend);
            this.Controls.Add(this.btn_Back);
            this.Controls.Add(this.btn_Next);
            this.DoubleBuffered = true;
            this.Name = "VerifyPanel";
            this.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 730), (int)(DPIAware.DpiRate() * 500));
            ((System.ComponentModel.ISupportInitialize)(this.pbx_Illustration)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region public function

        public VerifyPanel()
        {
            try
            {
                InitializeComponent();

                // A LinkLabel's default link covers its whole text, so the links are cleared
                // before the single computed link is added.
                this.llb_Description.Links.Clear();
                this.llb_Resend.Links.Clear();

                // Next starts enabled here, overriding the disabled state set in
                // InitializeComponent.
                this.btn_Next.Enabled = true;

                // The link start and length are counted in text elements through StringInfo, so a
                // surrogate pair or a combining sequence counts as one. For example, "Not
                // received? Send again" gives a 14-element prefix, so the link is (14, 10).
                int index = this.llb_Resend.Text.IndexOf(LocalizedText.SendAgain);
                if (index >= 0)
                {
                    //計算連結文字起始位置
                    index = new StringInfo(this.llb_Resend.Text.Substring(0, index)).LengthInTextElements;
                    //計算連結文字長度
                    int iLen = new StringInfo(LocalizedText.SendAgain).LengthInTextElements;
                    if (index >= 0 && iLen > 0)
                    {
                        //加入連結文字
                        this.llb_Resend.Links.Add(index, iLen);
                    }
                }
                this.llb_Resend.LinkClicked += this.ResendClick;
            }
            catch
            {
                // If construction throws, the partly built control is disposed and the exception
                // is rethrown to the caller.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// A null value is ignored, so the address and description keep their previous values.
        /// Until it is set, the getter returns an empty string.
        /// </summary>
        public string Email
        {
            get { return this.lbl_Email.Text; }
            set
            {
                if (value != null)
                {
                    this.lbl_Email.Text = value;
                    this.llb_Description.Text = LocalizedText.SendValidationCodeToMail.Replace("%emailAddress%", value);
                }
            }
        }

        #endregion

        #region Event Handler

        private void btn_Back_Click()
        {
            if (Back_Click != null)
            {
                Back_Click();
            }
        }

        private void btn_Next_Click()
        {
            if (Next_Click != null)
            {
                Next_Click();
            }
        }
        private void ResendClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Resending is skipped while no address has been set. A return value of 0 counts as
            // success, and any other value counts as failure.
            if (String.IsNullOrEmpty(this.lbl_Email.Text) == false)
            {
                if (CcdManager.Instance.ResendValidationMail(this.lbl_Email.Text) == 0)
                {
                    MessageDialog.ShowMessage(LocalizedText.MsgResendValidationSuccessful, DlgIconType.info, MsgBoxBtnType.oneBtn);
                }
                else
                {
                    MessageDialog.ShowMessage(LocalizedText.MsgResendValidationFailed, DlgIconType.info, MsgBoxBtnType.oneBtn);
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block runs base disposal even if releasing the components container
                // throws.
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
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
    }
}
