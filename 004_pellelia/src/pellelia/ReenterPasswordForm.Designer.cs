namespace pellelia
{
    partial class ReenterPasswordForm : RefreshForm
    {
        private System.Windows.Forms.Label lbl_Title;
        private System.Windows.Forms.PictureBox pbx_Close;
        private System.Windows.Forms.Label lbl_Password;
        private System.Windows.Forms.TextBox tbx_Password;
        private CMyButton btn_RegisterProduct;
        
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.lbl_Title = new System.Windows.Forms.Label();
            this.pbx_Close = new System.Windows.Forms.PictureBox();
            this.lbl_Password = new System.Windows.Forms.Label();
            this.tbx_Password = new System.Windows.Forms.TextBox();
            this.btn_RegisterProduct = new CMyButton();
            this.SuspendLayout();
            // 
            // lbl_Title
            // 
            this.lbl_Title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.lbl_Title.Font = MyFont.Regular(11.5F);
            this.lbl_Title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.lbl_Title.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 86), (int)(DPIAware.DpiRate() == 1 ? 21 : DPIAware.DpiRate() == 1.5 ? 34 : 43));
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 301), (int)(DPIAware.DpiRate() == 1 ? 20 : DPIAware.DpiRate() == 1.5 ? 27 : 36));
            this.lbl_Title.TabStop = false;
            this.lbl_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbx_Close
            // 
            this.pbx_Close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(46)))), ((int)(((byte)(44)))));
            this.pbx_Close.BackgroundImage = ImageResourceManager.GetImage("send_feedback_close_n");
            this.pbx_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbx_Close.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 447), (int)(DPIAware.DpiRate() * 25));
            this.pbx_Close.Name = "pbx_Close";
            this.pbx_Close.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 12), (int)(DPIAware.DpiRate() * 12));
            this.pbx_Close.Click += new System.EventHandler(this.pbx_Close_Click);
            this.pbx_Close.MouseHover += new System.EventHandler(this.pbx_Close_MouseHover);
            this.pbx_Close.MouseLeave += new System.EventHandler(this.pbx_Close_MouseLeave);
            // 
            // lbl_Password
            // 
            this.lbl_Password.AutoSize = true;
            this.lbl_Password.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.lbl_Password.Font = MyFont.SemiBold(10F);
            this.lbl_Password.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 50), (int)(DPIAware.DpiRate() * 70));
            this.lbl_Password.Name = "lbl_Password";
            this.lbl_Password.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 191), (int)(DPIAware.DpiRate() * 25));
            this.lbl_Password.Text = "Please re-enter your password.";
            this.lbl_Password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbx_Password
            // 
            this.tbx_Password.Font = MyFont.SemiBold(10F);
            this.tbx_Password.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 50), (int)(DPIAware.DpiRate() * 98));
            this.tbx_Password.Name = "tbx_Password";
            this.tbx_Password.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 191), (int)(DPIAware.DpiRate() * 22));
            this.tbx_Password.TabIndex = 1;
            this.tbx_Password.UseSystemPasswordChar = true;
            this.tbx_Password.TextChanged += new System.EventHandler(this.tbx_Password_TextChanged);
            // 
            // btn_RegisterProduct
            // 
            this.btn_RegisterProduct.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.btn_RegisterProduct.Enabled = false;
            this.btn_RegisterProduct.Font = MyFont.SemiBold(10F);
            this.btn_RegisterProduct.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 294), (int)(DPIAware.DpiRate() * 176));
            this.btn_RegisterProduct.Name = "btn_RegisterProduct";
            this.btn_RegisterProduct.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 150), (int)(DPIAware.DpiRate() * 28));
            this.btn_RegisterProduct.TabIndex = 2;
            this.btn_RegisterProduct.Text = "Register Product";
            this.btn_RegisterProduct.UseVisualStyleBackColor = true;
            this.btn_RegisterProduct.OnClickedEvent += new CMyButton.OnClickedHandler(this.btn_RegisterProduct_Click);
            // 
            // PasswordChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Lime;
            this.ClientSize = new System.Drawing.Size((int)(DPIAware.DpiRate() * 487), (int)(DPIAware.DpiRate() * 397));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(3000, 3000);
            this.MinimizeBox = false;
            this.Name = "PasswordChange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PasswordChange";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Lime;
            this.ResumeLayout(false);

            this.Shown += new System.EventHandler(this.ReenterPasswordForm_Shown);
        }

        private void ReenterPasswordForm_Shown(object sender, System.EventArgs e)
        {
            Controls.Add(this.lbl_Title);
            Controls.Add(this.pbx_Close);
            Controls.Add(this.lbl_Password);
            Controls.Add(this.tbx_Password);
            Controls.Add(this.btn_RegisterProduct);

            tbx_Password.Focus();
        }
    }
}
