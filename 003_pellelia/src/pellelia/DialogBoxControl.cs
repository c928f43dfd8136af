/*
 * Builds a borderless, always-on-top message box whose captions, button positions and extra
 * pictures depend on the button style passed to the constructor. The dialog never sets its own
 * DialogResult or closes itself: it reports the choice through the OnGetDialogResult callback. The
 * constructor builds the controls and then SetBtnProps lays them out for that style. Callers then
 * fill in title, message and icon through the setters. The child controls are only attached to the
 * form when it is first shown, and focus then goes to one of the two buttons. With more than one
 * icon image, a timer on the UI thread cycles through them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Win32;

namespace pellelia
{
    /// <summary>
    /// Every position and size is a design value at scale 1 multiplied by DPIAware.DpiRate() and
    /// truncated to int. For example, at rate 1.5 an x of 86 becomes (int)(129.0) = 129.
    /// </summary>
    public class DialogBoxControl : Form
    {
        /// <summary>
        /// These controls are created and configured in InitializeComponent but only become
        /// children of the form in RefreshAll.
        /// </summary>
        private Label lbl_Title;
        private Label lbl_Close;
        private PictureBox pbx_Logo;
        private LinkLabel llb_Description;
        private CMyButton btn_Ok;
        private CMyButton btn_Cancel;
        private CheckBox cbx_Remind;
        private PictureBox pbx_Alririo;
        private PictureBox pbx_AlririoCloud;

        /// <summary>
        /// This is the only way the user's choice leaves the dialog. OK reports DialogResult.OK,
        /// the close label reports None, and Cancel reports None or Cancel depending on the remind
        /// checkbox. When nothing is subscribed, clicks have no effect.
        /// </summary>
        public Action<DialogResult> OnGetDialogResult;

        //this is the window icon timer
        private System.Timers.Timer mTimer = null;
        /// <summary>
        /// Frames shown in pbx_Logo, in order. When this holds more than one image, the frames are
        /// cycled by the timer.
        /// </summary>
        private List<System.Drawing.Image> mImageList;
        /// <summary>
        /// The index of the frame currently shown. It starts at -1 so the first tick shows frame 0.
        /// </summary>
        private int mnImageIndex;

        //curr button type
        private MsgBoxBtnType mButtonStyle;

        /// <summary>
        /// SetBtnProps must run after InitializeComponent, because it moves and relabels controls
        /// that InitializeComponent creates.
        /// </summary>
        public DialogBoxControl(MsgBoxBtnType buttonStyle)
        {
            InitializeComponent();

            mButtonStyle = buttonStyle;

            SetBtnProps();
        }

        public void SetTitle(String szTitle)
        {
			this.lbl_Title.Text = szTitle;
        }

        public void SetMsg(String szMsg)
        {
            this.llb_Description.Text = szMsg;
        }

        public void send_feedback()
        {
            var InProcForm = (FeedbackForm)null;
            // FindWindowW with a null class name searches by window title alone. A zero handle
            // means no window with that title exists.
            IntPtr found = Module1.FindWindowW((String)null, LocalizedText.AlririoPortal + "FeedbackMessageBox");
            // Any window that is already open receives message 0x0010 before a new feedback form
            // is created.
            if (found.ToInt32() != 0)
                Module1.PostMessageW(found, 0x0010, 0, 0);
            InProcForm = new FeedbackForm(true, "AlririoCloud");
            InProcForm.Share = true;
            InProcForm.Email = CcdManager.Instance.UserName;
            InProcForm.IsUnknown = true;
            InProcForm.AutoSend();
        }

        public void CloseButtonVisible(bool bVisible)
        {
            this.lbl_Close.Visible = bVisible;
        }

        /// <summary>
        /// Imgs must hold at least one image. With a single image it is shown directly. With two or
        /// more, no frame is set here and the first timer tick shows frame 0.
        /// </summary>
        public void SetIcon(List<System.Drawing.Image> Imgs)
        {
            mImageList = Imgs;
            mnImageIndex = -1;
            if (Imgs.Count > 1)
            {
                StartTimer();
            }
            else
            {
                this.pbx_Logo.Image = mImageList[0];
            }
        }

        /// <summary>
        /// Elapsed fires every 100 ms and repeats, so the logo changes about ten times a second.
        /// Each call creates a new timer and replaces the reference in mTimer.
        /// </summary>
        public void StartTimer()
        {
            mTimer = new System.Timers.Timer();
            mTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            // Ticks are marshalled to the form's UI thread.
            mTimer.SynchronizingObject = this;
            mTimer.Interval = 100;
            mTimer.AutoReset = true;
            mTimer.Start();
        }
        /// <summary>
        /// Stops the timer if there is one and clears the reference, so calling this when no timer
        /// was started does nothing.
        /// </summary>
        public void StopTimer()
        {
            if (mTimer != null)
            {
                mTimer.Stop();
            }
            mTimer = null;
        }

        /// <summary>
        /// Applies only when MUISetting2.IsKO is set. The form is resized and SetBtnProps is rerun
        /// so the buttons and links are laid out again for the current style.
        /// </summary>
        public void ResetLayoutForKO(int width, int height)
        {
            if (MUISetting2.IsKO)
            {
                Width = width;
                Height = height;
                SetBtnProps();
            }
        }

        /// <summary>
        /// InitializeComponent never adds these controls to the form, so this is where they become
        /// visible children. It runs from the Shown handler.
        /// </summary>
        public void RefreshAll()
        {
            this.Controls.Add(lbl_Title);
            this.Controls.Add(lbl_Close);
            this.Controls.Add(pbx_Logo);
            this.Controls.Add(llb_Description);
            this.Controls.Add(btn_Ok);
            this.Controls.Add(btn_Cancel);
            this.Controls.Add(cbx_Remind);
            this.Controls.Add(pbx_Alririo);
            this.Controls.Add(pbx_AlririoCloud);
        }      

        #region Windows Form Designer generated code
        private IContainer components;
        /// <summary>
        /// Disposes the components container when one exists. When components is null, it returns
        /// without doing anything.
        /// </summary>
        private void fmk()
        {
            IContainer container = this.components;
            if (container == null)
                return;
            container.Dispose();
        }

        /// <summary>
        /// The title's y position and height are picked from a small table instead of being
        /// multiplied by the rate. Rate 1 gives 21/20, rate 1.5 gives 34/27, and any other rate
        /// gives 43/36. The form's back colour and TransparencyKey are both Lime, so uncovered
        /// areas of the form are drawn transparent.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Close = new System.Windows.Forms.Label();
            this.pbx_Logo = new System.Windows.Forms.PictureBox();
            this.lbl_Title = new System.Windows.Forms.Label();
            this.llb_Description = new System.Windows.Forms.LinkLabel();
            this.btn_Ok = new CMyButton();
            this.btn_Cancel = new CMyButton();
            this.cbx_Remind = new System.Windows.Forms.CheckBox();
            this.pbx_Alririo = new System.Windows.Forms.PictureBox();
            this.pbx_AlririoCloud = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_Title
            // 
            this.lbl_Title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.lbl_Title.Font = MyFont.Regular(11.5f);
            this.lbl_Title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.lbl_Title.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 86), DPIAware.DpiRate() == 1 ? 21 : (DPIAware.DpiRate() == 1.5) ? 34 : 43);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 301), DPIAware.DpiRate() == 1 ? 20 : (DPIAware.DpiRate() == 1.5) ? 27 : 36);
            this.lbl_Title.TabStop = false;
            this.lbl_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // lbl_Close
            // 
            this.lbl_Close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.lbl_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lbl_Close.Image = ImageResourceManager.GetImage("btn_dialog_close_n");
            this.lbl_Close.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 447), (int)(DPIAware.DpiRate()*25));
            this.lbl_Close.Name = "lbl_Close";
            this.lbl_Close.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 12), (int)(DPIAware.DpiRate() * 12));
            this.lbl_Close.TabStop = false;
            this.lbl_Close.Click += new System.EventHandler(this.lbl_Close_Click);
            // 
            // pbx_Logo
            // 
            this.pbx_Logo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.pbx_Logo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbx_Logo.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 45), (int)(DPIAware.DpiRate() * 55));
            this.pbx_Logo.Name = "pbx_Logo";
            this.pbx_Logo.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 72), (int)(DPIAware.DpiRate() * 72));
            this.pbx_Logo.TabStop = false;
            // 
            // llb_Description
            // 
            this.llb_Description.ActiveLinkColor = MyColor.ActiveLinkColor;
            this.llb_Description.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.llb_Description.Font = MyFont.Regular(10f);
            this.llb_Description.ForeColor = MyColor.Black;
            this.llb_Description.LinkColor = MyColor.LinkColor;
            this.llb_Description.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 127), (int)(DPIAware.DpiRate() * 60));
            this.llb_Description.Name = "llb_Description";
            this.llb_Description.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 320), (int)(DPIAware.DpiRate() * 120));
            this.llb_Description.TabStop = false;
            this.llb_Description.VisitedLinkColor = MyColor.VisitedLinkColor;
            this.llb_Description.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ClickLink);
            // 
            // btn_Ok
            // 
            this.btn_Ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.btn_Ok.Font = MyFont.Regular();
            this.btn_Ok.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 202), (int)(DPIAware.DpiRate() * 180));
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 26));
            this.btn_Ok.TabIndex = 2;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.btn_Cancel.Font = MyFont.Regular();
            this.btn_Cancel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 332), (int)(DPIAware.DpiRate() * 180));
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 26));
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Visible = false;
            // 
            // cbx_Remind
            // 
            this.cbx_Remind.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.cbx_Remind.Font = MyFont.Regular();
            this.cbx_Remind.ForeColor = MyColor.Black;
            this.cbx_Remind.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 30), (int)(DPIAware.DpiRate() * 180));
            this.cbx_Remind.Name = "cbx_Remind";
            this.cbx_Remind.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 172), (int)(DPIAware.DpiRate() * 26));
            this.cbx_Remind.TabIndex = 1;
            this.cbx_Remind.Text = LocalizedText.MsgRemindLater;
            this.cbx_Remind.Visible = false;
            // 
            // pbx_Alririo
            // 
            this.pbx_Alririo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.pbx_Alririo.BackgroundImage = ImageResourceManager.GetImage("ic_about_alririo");
            this.pbx_Alririo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbx_Alririo.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 200), (int)(DPIAware.DpiRate() * 60));
            this.pbx_Alririo.Name = "pbx_Alririo";
            this.pbx_Alririo.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 48), (int)(DPIAware.DpiRate() * 13));
            this.pbx_Alririo.TabStop = false;
            this.pbx_Alririo.Visible = false;
            // 
            // pbx_AlririoCloud
            // 
            this.pbx_AlririoCloud.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.pbx_AlririoCloud.BackgroundImage = ImageResourceManager.GetImage("ic_about_acercloud");
            this.pbx_AlririoCloud.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbx_AlririoCloud.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 200), (int)(DPIAware.DpiRate() * 90));
            this.pbx_AlririoCloud.Name = "pbx_AlririoCloud";
            this.pbx_AlririoCloud.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 105), (int)(DPIAware.DpiRate() * 17));
            this.pbx_AlririoCloud.TabStop = false;
            this.pbx_AlririoCloud.Visible = false;
            // 
            // DialogBoxControl
            // 
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lime;
            this.ClientSize = new System.Drawing.Size((int)(DPIAware.DpiRate() * 487), (int)(DPIAware.DpiRate() * 397));
            this.CancelButton = this.btn_Cancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DialogBoxControl";
            this.ShowInTaskbar = false;
            this.Text = "DialogBoxControl";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Lime;
            ((System.ComponentModel.ISupportInitialize)(this.pbx_Logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            this.btn_Ok.OnClickedEvent += new CMyButton.OnClickedHandler(this.btn_Ok_Click);
            this.btn_Cancel.OnClickedEvent += new CMyButton.OnClickedHandler(this.btn_Cancel_Click);
            this.Shown += new System.EventHandler(this.DialogBoxControl_Shown);
        }

        private void DialogBoxControl_Shown(object sender, System.EventArgs e)
        {

            // Controls are attached here, when the form is first shown, before focus can be given
            // to a button.
            this.RefreshAll();
            // Focus goes to Cancel for the logout style. It also goes to Cancel for any style
            // whose message text equals LocalizedText.MsgLogoutCheck, which can be set through
            // SetMsg. In every other case focus goes to OK.
            if ((mButtonStyle == MsgBoxBtnType.MBTN_YN_LOGOUT) || (llb_Description.Text == LocalizedText.MsgLogoutCheck))
            {
                btn_Cancel.Focus();
            }
            else
            {
                btn_Ok.Focus();
            }
        }
        private void SetBtnProps()
        {
            // Link ranges are cleared first so that rerunning this method from ResetLayoutForKO
            // does not stack a second copy of the agree-style links.
            this.llb_Description.Links.Clear();

            switch (mButtonStyle)
            {
                case MsgBoxBtnType.MBTN_NOBUTTON:
                    // Styles with no matching case keep the layout from InitializeComponent. In
                    // that layout OK sits at (202,180) with its designer text, and Cancel is
                    // hidden.
                    btn_Ok.Hide();
                    btn_Cancel.Hide();
                    break;
                case MsgBoxBtnType.MBTN_OK:
                    btn_Ok.Text = LocalizedText.Ok;
                    // Cancel is hidden here, so OK takes the right-hand slot. At rate 1 that is
                    // (332,180) instead of (202,180).
                    btn_Ok.Location = btn_Cancel.Location;
                    btn_Ok.Show();
                    btn_Cancel.Hide();
                    break;
                case MsgBoxBtnType.MBTN_OK_CANCEL:
                    btn_Ok.Text = LocalizedText.Ok;
                    btn_Cancel.Text = LocalizedText.Cancel;
                    btn_Ok.Show();
                    btn_Cancel.Show();
                    break;
                case MsgBoxBtnType.MBTN_YN:
                    btn_Ok.Text = LocalizedText.Yes;
                    btn_Cancel.Text = LocalizedText.No;
                    btn_Ok.Show();
                    btn_Cancel.Show();
                    break;
                case MsgBoxBtnType.MBTN_YN_INSTALL:
                    btn_Ok.Text = LocalizedText.Install;
                    btn_Cancel.Text = LocalizedText.Skip;
                    btn_Ok.Show();
                    btn_Cancel.Show();
			        // The remind checkbox is moved above the buttons and widened. The description
			        // is shortened from 120 to 94 so the two do not overlap at y 154.
			        cbx_Remind.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 45), (int)(DPIAware.DpiRate() * 154));
                    cbx_Remind.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 402), (int)(DPIAware.DpiRate() * 26));
				    llb_Description.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 320), (int)(DPIAware.DpiRate() * 94));
                    cbx_Remind.Show();
                    break;
                case MsgBoxBtnType.MBTN_YN_REINSTALL:
                    btn_Ok.Text = LocalizedText.Install;
                    btn_Cancel.Text = LocalizedText.Exit;
                    btn_Ok.Show();
                    btn_Cancel.Show();
                    break;
                case MsgBoxBtnType.MBTN_YN_AGREE://for EULA First Login  
                    btn_Ok.Text = LocalizedText.Agree;
                    btn_Cancel.Text = LocalizedText.Disagree;
                    // The buttons drop from y 180 to y 243, and the description grows from 120 to
                    // 183 high to fill the space.
                    btn_Ok.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 202), (int)(DPIAware.DpiRate() * 243));
                    btn_Cancel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 332), (int)(DPIAware.DpiRate() * 243));
                    llb_Description.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 320), (int)(DPIAware.DpiRate() * 183));
                    btn_Ok.Show();
                    btn_Cancel.Show();
                    // This style writes its own description text, so the link ranges below are
                    // computed against exactly that text.
                    this.llb_Description.Text = LocalizedText.NewEulaAgree;
                    // IndexOf counts UTF-16 chars, but the ranges are passed to Links.Add in text
                    // elements. A prefix of 10 chars that contains one surrogate pair gives 10
                    // from IndexOf but 9 from StringInfo.
                    int nStartPos = this.llb_Description.Text.IndexOf(LocalizedText.TermsOfService);//get the Terms of service's pos
                    int nLinkLength = LocalizedText.TermsOfService.Length;//get the Terms of service's length
                    if (nStartPos >= 0)
                    {
                        //linklabel will sign special text string which is not display normal in japanese machine, use Text element count
                        nStartPos = new StringInfo(this.llb_Description.Text.Substring(0, nStartPos)).LengthInTextElements;
                        nLinkLength = new StringInfo(LocalizedText.TermsOfService).LengthInTextElements;
                        if (nStartPos >= 0 && nLinkLength > 0)
                            this.llb_Description.Links.Add(nStartPos, nLinkLength, UtilFuncs.GetToSLink());
                    }
                    // Same conversion as for the terms link, applied to the privacy policy text.
                    // If the phrase is not found, no link is added.
                    nStartPos = this.llb_Description.Text.IndexOf(LocalizedText.PrivacyPolicy);//get the privacy policy's pos
                    nLinkLength = LocalizedText.PrivacyPolicy.Length; //get the  Privacy policy's length
                    if (nStartPos >= 0)
                    {
                        //linklabel will sign special text string which is not display normal in japanese machine, use Text element count
                        nStartPos = new StringInfo(this.llb_Description.Text.Substring(0, nStartPos)).LengthInTextElements;
                        nLinkLength = new StringInfo(LocalizedText.PrivacyPolicy).LengthInTextElements;
                        if (nStartPos >= 0 && nLinkLength > 0)
                            this.llb_Description.Links.Add(nStartPos, nLinkLength, UtilFuncs.GetPPLink());
                    }
                    break;
                case MsgBoxBtnType.MBTN_ABOUT:
                    btn_Ok.Hide();
                    btn_Cancel.Hide();
                    pbx_Alririo.Show();
                    pbx_AlririoCloud.Show();
                    // The about layout has no buttons. The logo grows from 72 to 128 square, and
                    // the description moves to x 200 below the two pictures.
                    pbx_Logo.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 45), (int)(DPIAware.DpiRate() * 70));
                    pbx_Logo.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 128), (int)(DPIAware.DpiRate() * 128));
                    llb_Description.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 200), (int)(DPIAware.DpiRate() * 160));
                    llb_Description.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 250), (int)(DPIAware.DpiRate() * 50));
                    break;
                case MsgBoxBtnType.MBTN_YN_LOGOUT://logout warning message 
                    btn_Ok.Text = LocalizedText.Signin;
                    btn_Cancel.Text = LocalizedText.CloseButton;
                    btn_Ok.Show();
                    btn_Cancel.Show();
                    break;
                case MsgBoxBtnType.MBTN_YN_LINK:
                    btn_Ok.Text = LocalizedText.LinkNow;
                    btn_Cancel.Text = LocalizedText.Later;
                    btn_Ok.Show();
                    btn_Cancel.Show();
                    break;
                case MsgBoxBtnType.MBTN_YN_UNHANDLED_EXCEPTION:
                    btn_Ok.Text = LocalizedText.Report;
                    btn_Cancel.Text = LocalizedText.Cancel;
                    lbl_Title.Text = LocalizedText.MsgUnhandledErrorTitle;
                    btn_Ok.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 202), (int)(DPIAware.DpiRate() * 243));
                    btn_Cancel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 332), (int)(DPIAware.DpiRate() * 243));
                    llb_Description.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 320), (int)(DPIAware.DpiRate() * 183));
                    btn_Ok.Show();
                    btn_Cancel.Show();
                    // In addition to btn_Ok_Click, which is subscribed in InitializeComponent, OK
                    // also runs send_feedback for this style.
                    btn_Ok.OnClickedEvent += send_feedback;
                    break;
                case MsgBoxBtnType.MBTN_YN_CYBER_CONFLICT:
                    btn_Ok.Text = LocalizedText.Yes;
                    btn_Cancel.Text = LocalizedText.OrbeKeepAndQuit;
                    lbl_Title.Text = LocalizedText.Conflict;
                    btn_Ok.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 202), (int)(DPIAware.DpiRate() * 243));
                    btn_Cancel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 332), (int)(DPIAware.DpiRate() * 243));
                    llb_Description.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 320), (int)(DPIAware.DpiRate() * 183));
                    btn_Ok.Show();
                    btn_Cancel.Show();
                    break;
                case MsgBoxBtnType.MBTN_YN_IOAC_UNAVAILABLE:
                    btn_Ok.Text = LocalizedText.MetroEnable;
                    btn_Cancel.Text = LocalizedText.KeepSettings;
                    lbl_Title.Text = LocalizedText.BalloonIOACUnAvailableTitle;
                    btn_Ok.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 202), (int)(DPIAware.DpiRate() * 243));
                    btn_Cancel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 332), (int)(DPIAware.DpiRate() * 243));
                    llb_Description.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 320), (int)(DPIAware.DpiRate() * 183));
                    btn_Ok.Show();
                    btn_Cancel.Show();
                    break;
            }
        }

        private void btn_Ok_Click()
        {
            if (null != OnGetDialogResult)
            {
                OnGetDialogResult(DialogResult.OK);
            }
        }

        private void btn_Cancel_Click()
        {
            // isRemind is always true, so the test reduces to checking that the checkbox is
            // visible and unchecked. For the install style, an unchecked box reports None and a
            // checked box reports Cancel. For every other style the box is hidden, so the result
            // is Cancel.
            bool isRemind = true;
            if (null != OnGetDialogResult)
            {
                if ((isRemind == cbx_Remind.Visible)
                        && (false == cbx_Remind.Checked))
                {
                    OnGetDialogResult(DialogResult.None);
                }
                else
                {
                    OnGetDialogResult(DialogResult.Cancel);
                }
            }
        }

        /// <summary>
        /// The close label reports None, the same value as Cancel with an unchecked remind box.
        /// </summary>
        private void lbl_Close_Click(object sender, EventArgs e)
        {
            if (null != OnGetDialogResult)
            {
                OnGetDialogResult(DialogResult.None);
            }
        }
        /// <summary>
        /// Runs on the UI thread because SynchronizingObject is set to the form. The index wraps
        /// back to zero. With three frames it goes -1→0→1→2→0.
        /// </summary>
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            mnImageIndex++;
            if (mnImageIndex >= mImageList.Count)
            {
                mnImageIndex = 0;
            }
            pbx_Logo.Image = mImageList[mnImageIndex];
        }

        private void ClickLink(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkData holds the address stored by Links.Add in SetBtnProps.
            UtilFuncs.ShowUrl((String)e.Link.LinkData);
        }
        /**
        @brief   Dispose resources
        @param   bDisposing true: inner resources are going to be dipsosed 
        */
        protected override void Dispose(bool bDisposing)
        {
            // When disposing, the components container is released first. The finally block makes
            // sure base.Dispose(true) runs even if that throws.
            if (bDisposing)
            {
                try
                {
                    fmk();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
        #endregion
    }
}
