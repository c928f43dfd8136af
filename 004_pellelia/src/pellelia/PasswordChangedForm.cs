/*
 * Shows a borderless, always-on-top dialog with the given user id and a password box. The typed
 * password goes to SignInEvnt, and the sign-out link invokes SignOutEvent. InitializeComponent
 * builds the layout panel, but the panel only joins the form when it is shown. Sign In stays
 * disabled until the box has text; Cancel and the close picture just close the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace pellelia
{
    public class PasswordChangedForm : RefreshForm
    {
        /// <summary>
        /// Receives the password text on Sign In; when null, the click does nothing.
        /// </summary>
        public System.Action<String> SignInEvnt;
        public System.Action SignOutEvent;
        #region UI Property
        private System.Windows.Forms.TableLayoutPanel tlp_All;
        private System.Windows.Forms.PictureBox pbx_Close;
        private System.Windows.Forms.Label lbl_Title;
        private System.Windows.Forms.Label lbl_EmailTitle;
        private System.Windows.Forms.Label lbl_Email;
        private System.Windows.Forms.LinkLabel llb_Signout;
        private System.Windows.Forms.Label lbl_PasswordTitle;
        private System.Windows.Forms.TextBox tbx_Password;
        private CMyButton btn_SignIn;
        private CMyButton btn_Cancel;
        #endregion
        private String mUserId;
        private System.ComponentModel.Container components;
        public PasswordChangedForm(String userId)
        {
            try
            {
                InitializeComponent();
                mUserId = userId;
                lbl_Email.Text = userId;

            }
            catch
            {
                // If building the controls throws, the half-built form is disposed before the
                // exception is rethrown.
                base.Dispose(true);
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // The finally runs base cleanup even if disposing components throws.
                try 
                {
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

        #region InitializeComponet
        /// <summary>
        /// Sizes scale by DpiRate, but the edge columns and rows pick fixed values: 17 at rate 1,
        /// 25 at 1.5, and 37 at any other rate. Lime is both the back color and the
        /// TransparencyKey, so uncovered form area is see-through.
        /// </summary>
        private void InitializeComponent()
        {
            tlp_All = new System.Windows.Forms.TableLayoutPanel();
            pbx_Close = new System.Windows.Forms.PictureBox();
            lbl_Title = new System.Windows.Forms.Label();
            lbl_EmailTitle = new System.Windows.Forms.Label();
            lbl_Email = new System.Windows.Forms.Label();
            llb_Signout = new System.Windows.Forms.LinkLabel();
            lbl_PasswordTitle = new System.Windows.Forms.Label();
            tbx_Password = new System.Windows.Forms.TextBox();
            btn_SignIn = new CMyButton();
            btn_Cancel = new CMyButton();
            tlp_All.SuspendLayout();
            this.SuspendLayout();

            // tlp_All
            tlp_All.BackColor = System.Drawing.Color.Transparent;
            tlp_All.ColumnCount = 8;
            tlp_All.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, DPIAware.DpiRate() == 1 ? 17 : DPIAware.DpiRate() == 1.5 ? 25 : 37));
            tlp_All.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, (float)(21F * DPIAware.DpiRate())));
            tlp_All.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, (float)(197F * DPIAware.DpiRate())));
            tlp_All.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlp_All.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, (float)(12F * DPIAware.DpiRate())));
            tlp_All.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlp_All.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, (float)(21F * DPIAware.DpiRate())));
            tlp_All.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, DPIAware.DpiRate() == 1 ? 17 : DPIAware.DpiRate() == 1.5 ? 25 : 37));
            tlp_All.Controls.Add(pbx_Close, 6, 1);
            tlp_All.Controls.Add(lbl_Title, 1, 1);
            tlp_All.Controls.Add(lbl_EmailTitle, 2, 2);
            tlp_All.Controls.Add(lbl_Email, 2, 3);
            tlp_All.Controls.Add(llb_Signout, 2, 5);
            tlp_All.Controls.Add(lbl_PasswordTitle, 2, 7);
            tlp_All.Controls.Add(tbx_Password, 2, 8);
            tlp_All.Controls.Add(btn_SignIn, 3, 10);
            tlp_All.Controls.Add(btn_Cancel, 5, 10);
            tlp_All.Dock = System.Windows.Forms.DockStyle.Fill;
            tlp_All.Location = new System.Drawing.Point((int)(0 * DPIAware.DpiRate()), (int)(0 * DPIAware.DpiRate()));
            tlp_All.Name = "tlp_All";
            tlp_All.Padding = new System.Windows.Forms.Padding(0);
            tlp_All.RowCount = 13;
            tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, DPIAware.DpiRate() == 1 ? 13 : DPIAware.DpiRate() == 1.5 ? 20 : 27));
            tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, DPIAware.DpiRate() == 1 ? 21 : DPIAware.DpiRate() == 1.5 ? 27 : 36));
            tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, (float)(26F * DPIAware.DpiRate())));
            tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, (float)(20F * DPIAware.DpiRate())));
            tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, (float)(25F * DPIAware.DpiRate())));
            tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, (float)(25F * DPIAware.DpiRate())));
            tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, (float)(32F * DPIAware.DpiRate())));
            tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, (float)(28F * DPIAware.DpiRate())));
            tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, (float)(5F * DPIAware.DpiRate())));
            tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, (float)(30F * DPIAware.DpiRate())));
            tlp_All.Size = new System.Drawing.Size((int)(458 * DPIAware.DpiRate()), (int)(280 * DPIAware.DpiRate()));

            // lbl_Title
            lbl_Title.AutoSize = true;
            lbl_Title.BackColor = System.Drawing.Color.FromArgb(48, 46, 44);
            tlp_All.SetColumnSpan(this.lbl_Title, 5);
            lbl_Title.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl_Title.Font = MyFont.SemiBold(10F);
            lbl_Title.ForeColor = System.Drawing.Color.FromArgb(235, 235, 235);
            lbl_Title.Location = new System.Drawing.Point((int)(19 * DPIAware.DpiRate()), (int)(11 * DPIAware.DpiRate()));
            lbl_Title.Name = "lbl_Title";
            lbl_Title.Size = new System.Drawing.Size((int)(398 * DPIAware.DpiRate()), (int)(23 * DPIAware.DpiRate()));
            lbl_Title.Text = LocalizedText.PWChangedTitle;
            lbl_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // lbl_EmailTitle
            lbl_EmailTitle.AutoSize = true;
            lbl_EmailTitle.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            lbl_EmailTitle.Dock = System.Windows.Forms.DockStyle.Bottom;
            lbl_EmailTitle.Font = MyFont.SemiBold(10F);
            lbl_EmailTitle.Location = new System.Drawing.Point((int)(40 * DPIAware.DpiRate()), (int)(34 * DPIAware.DpiRate()));
            lbl_EmailTitle.Name = "lbl_EmailTitle";
            lbl_EmailTitle.Size = new System.Drawing.Size((int)(191 * DPIAware.DpiRate()), (int)(23 * DPIAware.DpiRate()));
            lbl_EmailTitle.Text = LocalizedText.Email;
            lbl_EmailTitle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

            // lbl_Email
            lbl_Email.AutoSize = true;
            lbl_Email.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            tlp_All.SetColumnSpan(this.lbl_Email, 4);
            lbl_Email.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Email.Font = MyFont.SemiBold(10F);
            lbl_Email.Location = new System.Drawing.Point((int)(40 * DPIAware.DpiRate()), (int)(60 * DPIAware.DpiRate()));
            lbl_Email.Name = "lbl_Email";
            lbl_Email.Size = new System.Drawing.Size((int)(191 * DPIAware.DpiRate()), (int)(20 * DPIAware.DpiRate()));
            lbl_Email.Text = "";
            lbl_Email.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

            // llb_Signout
            llb_Signout.AutoSize = true;
            llb_Signout.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            llb_Signout.Dock = System.Windows.Forms.DockStyle.Fill;
            llb_Signout.Font = MyFont.SemiBold(10F);
            llb_Signout.Location = new System.Drawing.Point((int)(40 * DPIAware.DpiRate()), (int)(90 * DPIAware.DpiRate()));
            llb_Signout.LinkColor = MyColor.LinkColor;
            llb_Signout.Name = "llb_Signout";
            llb_Signout.Size = new System.Drawing.Size((int)(191 * DPIAware.DpiRate()), (int)(25 * DPIAware.DpiRate()));
            llb_Signout.TabIndex = 1;
            llb_Signout.TabStop = true;
            llb_Signout.Text = LocalizedText.PWChangedSignOut;
            llb_Signout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            llb_Signout.Click += new System.EventHandler(this.llb_Signout_Click);

            // lbl_PasswordTitle
            lbl_PasswordTitle.AutoSize = true;
            lbl_PasswordTitle.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            lbl_PasswordTitle.Font = MyFont.SemiBold(10F);
            lbl_PasswordTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl_PasswordTitle.Location = new System.Drawing.Point((int)(40 * DPIAware.DpiRate()), (int)(140 * DPIAware.DpiRate()));
            lbl_PasswordTitle.Name = "lbl_PasswordTitle";
            lbl_PasswordTitle.Size = new System.Drawing.Size((int)(191 * DPIAware.DpiRate()), (int)(25 * DPIAware.DpiRate()));
            lbl_PasswordTitle.Text = LocalizedText.Password;
            lbl_PasswordTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // tbx_Password
            tbx_Password.Dock = System.Windows.Forms.DockStyle.Fill;
            tbx_Password.Font = MyFont.SemiBold(10F);
            tbx_Password.Location = new System.Drawing.Point((int)(40 * DPIAware.DpiRate()), (int)(168 * DPIAware.DpiRate()));
            tbx_Password.Name = "tbx_Password";
            tlp_All.SetColumnSpan(this.tbx_Password, 4);
            tbx_Password.Size = new System.Drawing.Size((int)(191 * DPIAware.DpiRate()), (int)(22 * DPIAware.DpiRate()));
            tbx_Password.TabIndex = 2;
            tbx_Password.UseSystemPasswordChar = true;
            tbx_Password.TextChanged += new System.EventHandler(this.CheckPasswordEmpty);

            // btn_SignIn
            btn_SignIn.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            btn_SignIn.Dock = System.Windows.Forms.DockStyle.Fill;
            btn_SignIn.Enabled = false;
            btn_SignIn.Font = MyFont.SemiBold(10F);
            btn_SignIn.Location = new System.Drawing.Point((int)(237 * DPIAware.DpiRate()), (int)(216 * DPIAware.DpiRate()));
            btn_SignIn.Name = "btn_SignIn";
            btn_SignIn.Size = new System.Drawing.Size((int)(81 * DPIAware.DpiRate()), (int)(21 * DPIAware.DpiRate()));
            btn_SignIn.TabIndex = 3;
            btn_SignIn.Text = LocalizedText.Signin;
            btn_SignIn.UseVisualStyleBackColor = true;
            btn_SignIn.OnClickedEvent += new CMyButton.OnClickedHandler(btn_SignIn_Click);

            // btn_Cancel
            btn_Cancel.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            btn_Cancel.Dock = System.Windows.Forms.DockStyle.Fill;
            btn_Cancel.Font = MyFont.SemiBold(10F);
            btn_Cancel.Location = new System.Drawing.Point((int)(336 * DPIAware.DpiRate()), (int)(216 * DPIAware.DpiRate()));
            btn_Cancel.Name = "btn_Cancel";
            btn_Cancel.Size = new System.Drawing.Size((int)(81 * DPIAware.DpiRate()), (int)(21 * DPIAware.DpiRate()));
            btn_Cancel.TabIndex = 4;
            btn_Cancel.Text = LocalizedText.Cancel;
            btn_Cancel.UseVisualStyleBackColor = true;
            btn_Cancel.OnClickedEvent += new CMyButton.OnClickedHandler(btn_Cancel_Click);
            
            // pbx_Close
            pbx_Close.BackColor = System.Drawing.Color.FromArgb(48, 46, 44); 
            pbx_Close.BackgroundImage = ImageResourceManager.GetImage("send_feedback_close_n");
            pbx_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            pbx_Close.Dock = System.Windows.Forms.DockStyle.Fill;
            pbx_Close.Name = "pbx_Close";
            pbx_Close.Click += new System.EventHandler(this.pbx_Close_Click);
            pbx_Close.MouseHover += new System.EventHandler(this.pbx_Close_MouseHover);
            pbx_Close.MouseLeave += new System.EventHandler(this.pbx_Close_MouseLeave);
            

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Lime;
            this.ClientSize = new System.Drawing.Size((int)(458 * DPIAware.DpiRate()), (int)(280 * DPIAware.DpiRate()));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(3000, 3000);
            this.MinimizeBox = false;
            this.Name = "PasswordChange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PasswordChange";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Lime;
            this.Shown += new EventHandler(PasswordChangedForm_Shown);

            tlp_All.ResumeLayout(false);
            tlp_All.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private void PasswordChangedForm_Shown(object sender, EventArgs e)
        {
            // Until Shown fires, the form has no child controls.
            this.Controls.Add(tlp_All);
            tbx_Password.Focus();
        }
        #region MouseHandler

        private void btn_SignIn_Click()
        {
            if(SignInEvnt != null)
            {
                SignInEvnt(tbx_Password.Text);
            }
        }

        private void btn_Cancel_Click()
        {
            Close();
        }

        private void llb_Signout_Click(object sender, System.EventArgs e)
        {
            // The local copy keeps the null check and the call on the same delegate.
            var action = SignOutEvent;
            if(action != null)
                action.Invoke();
        }

        private void pbx_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void pbx_Close_MouseHover(object sender, System.EventArgs e)
        {
            pbx_Close.BackgroundImage = ImageResourceManager.GetImage("send_feedback_close_h");
        }

        private void pbx_Close_MouseLeave(object sender, System.EventArgs e)
        {
            pbx_Close.BackgroundImage = ImageResourceManager.GetImage("send_feedback_close_n");
        }

        private void CheckPasswordEmpty(object sender, EventArgs e)
        {
            // This runs on every text change, so deleting the last character disables Sign In
            // again.
            if(tbx_Password.Text.Length == 0)
                btn_SignIn.Enabled = false;
            else
                btn_SignIn.Enabled = true;
        }
        #endregion
    }
}
