namespace pellelia
{
    partial class FeedbackForm
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlp_All;
        private System.Windows.Forms.TextBox tbx_Email;
        private MyCheckBox cbx_Email;
        private System.Windows.Forms.Label lbl_Email;
        private System.Windows.Forms.Label lbl_Comment;
        private System.Windows.Forms.TextBox tbx_Comment;
        private MyCheckBox cbx_Share;
        private System.Windows.Forms.Label lbl_Share;
        private CMyButton btn_Submit;
        private CMyButton btn_Cancel;
        private System.Windows.Forms.PictureBox pbx_Close;
        private System.Windows.Forms.Label lbl_Title;
        private System.ComponentModel.Container components;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing"> 如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.tlp_All = new System.Windows.Forms.TableLayoutPanel();
            this.cbx_Email = new pellelia.MyCheckBox();
            this.lbl_Email = new System.Windows.Forms.Label();
            this.tbx_Comment = new System.Windows.Forms.TextBox();
            this.lbl_Comment = new System.Windows.Forms.Label();
            this.btn_Submit = new CMyButton();
            this.btn_Cancel = new CMyButton();
            this.pbx_Close = new System.Windows.Forms.PictureBox();
            this.lbl_Title = new System.Windows.Forms.Label();
            this.tbx_Email = new System.Windows.Forms.TextBox();
            this.cbx_Share = new pellelia.MyCheckBox();
            this.lbl_Share = new System.Windows.Forms.Label();
            this.tlp_All.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_Close)).BeginInit();
            this.SuspendLayout();
            // 
            // tlp_All
            // 
            this.tlp_All.AutoSize = true;
            this.tlp_All.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(73)))), ((int)(((byte)(101)))));
            this.tlp_All.ColumnCount = 3;
            this.tlp_All.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlp_All.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_All.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlp_All.Controls.Add(this.cbx_Share, 1, 10);
            this.tlp_All.Controls.Add(this.lbl_Share, 1, 9);
            this.tlp_All.Controls.Add(this.cbx_Email, 1, 6);
            this.tlp_All.Controls.Add(this.lbl_Email, 1, 5);
            this.tlp_All.Controls.Add(this.tbx_Email, 1, 7);
            this.tlp_All.Controls.Add(this.tbx_Comment, 1, 3);
            this.tlp_All.Controls.Add(this.lbl_Comment, 1, 2);
            this.tlp_All.Controls.Add(this.btn_Submit, 1, 13);
            this.tlp_All.Controls.Add(this.btn_Cancel, 1, 14);
            this.tlp_All.Controls.Add(this.pbx_Close, 2, 0);
            this.tlp_All.Controls.Add(this.lbl_Title, 1, 1);
            this.tlp_All.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_All.Name = "tlp_All";
            this.tlp_All.RowCount = 17;
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlp_All.Size = new System.Drawing.Size(400, 485);
            this.tlp_All.TabIndex = 0;
            // 
            // cbx_Email
            // 
            this.cbx_Email.BorderColor = System.Drawing.Color.Transparent;
            this.cbx_Email.Checked = false;
            this.cbx_Email.FalseImgBg = null;
            this.cbx_Email.IsChecked = false;
            this.cbx_Email.IsFlat = false;
            this.cbx_Email.Location = new System.Drawing.Point(15, 285);
            this.cbx_Email.Name = "cbx_Email";
            this.cbx_Email.Size = new System.Drawing.Size(130, 25);
            this.cbx_Email.TabIndex = 12;
            this.cbx_Email.Text = "myCheckBox1";
            this.cbx_Email.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbx_Email.TrueImgBg = null;
            this.cbx_Email.CheckedChanged += new System.Action<bool>(this.cbx_Email_CheckedChanged);
            // 
            // lbl_Email
            // 
            this.tlp_All.SetColumnSpan(this.lbl_Email, 2);
            this.lbl_Email.Location = new System.Drawing.Point(18, 260);
            this.lbl_Email.Name = "lbl_Email";
            this.lbl_Email.Size = new System.Drawing.Size(370, 25);
            this.lbl_Email.TabIndex = 0;
            this.lbl_Email.Text = "Reply to my email:";
            this.lbl_Email.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbx_Comment
            // 
            this.tbx_Comment.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tlp_All.SetColumnSpan(this.tbx_Comment, 2);
            this.tbx_Comment.ForeColor = System.Drawing.Color.Gray;
            this.tbx_Comment.Location = new System.Drawing.Point(15, 78);
            this.tbx_Comment.Margin = new System.Windows.Forms.Padding(15, 3, 15, 3);
            this.tbx_Comment.Multiline = true;
            this.tbx_Comment.Name = "tbx_Comment";
            this.tbx_Comment.ReadOnly = true;
            this.tbx_Comment.Size = new System.Drawing.Size(370, 145);
            this.tbx_Comment.TabIndex = 0;
            this.tbx_Comment.TextChanged += new System.EventHandler(this.tbx_Comment_TextChanged);
            this.tbx_Comment.Click += new System.EventHandler(this.tbx_Comment_Click);
            // 
            // lbl_Comment
            // 
            this.tlp_All.SetColumnSpan(this.lbl_Comment, 2);
            this.lbl_Comment.Location = new System.Drawing.Point(18, 53);
            this.lbl_Comment.Name = "lbl_Comment";
            this.lbl_Comment.Size = new System.Drawing.Size(304, 25);
            this.lbl_Comment.TabIndex = 0;
            this.lbl_Comment.Text = "Please tell us about the problems";
            this.lbl_Comment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_Submit
            // 
            this.btn_Submit.Enabled = false;
            this.btn_Submit.Location = new System.Drawing.Point(15, 380);
            this.btn_Submit.Margin = new System.Windows.Forms.Padding(15, 5, 15, 3);
            this.btn_Submit.Name = "btn_Submit";
            this.btn_Submit.OnlyOneTextLong = false;
            this.btn_Submit.Size = new System.Drawing.Size(185, 30);
            this.btn_Submit.TabIndex = 1;
            this.btn_Submit.Text = "SUBMIT";
            this.btn_Submit.Click += new System.Action(this.btn_Submit_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(15, 420);
            this.btn_Cancel.Margin = new System.Windows.Forms.Padding(15, 5, 15, 3);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.OnlyOneTextLong = false;
            this.btn_Cancel.Size = new System.Drawing.Size(185, 30);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "CANCEL";
            this.btn_Cancel.Click += new System.Action(this.btn_Cancel_Click);
            // 
            // pbx_Close
            // 
            this.pbx_Close.BackColor = System.Drawing.Color.Transparent;
            this.pbx_Close.BackgroundImage = global::ImageResourceManager.GetImage("send_feedback_close_n");
            this.pbx_Close.Location = new System.Drawing.Point(372, 3);
            this.pbx_Close.Name = "pbx_Close";
            this.tlp_All.SetRowSpan(this.pbx_Close, 2);
            this.pbx_Close.Size = new System.Drawing.Size(24, 24);
            this.pbx_Close.TabIndex = 3;
            this.pbx_Close.TabStop = false;
            this.pbx_Close.Click += new System.EventHandler(this.pbx_Close_Click);
            this.pbx_Close.MouseHover += new System.EventHandler(this.pbx_Close_MouseHover);
            // 
            // lbl_Title
            // 
            this.tlp_All.SetColumnSpan(this.lbl_Title, 2);
            this.lbl_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 17.25F);
            this.lbl_Title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.lbl_Title.Location = new System.Drawing.Point(15, 24);
            this.lbl_Title.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size(374, 25);
            this.lbl_Title.TabIndex = 0;
            this.lbl_Title.Text = "Share with Alririo";
            this.lbl_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbx_Email
            // 
            this.tbx_Email.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tlp_All.SetColumnSpan(this.tbx_Email, 2);
            this.tbx_Email.ForeColor = System.Drawing.Color.Black;
            this.tbx_Email.Location = new System.Drawing.Point(15, 315);
            this.tbx_Email.Margin = new System.Windows.Forms.Padding(15, 3, 15, 3);
            this.tbx_Email.Multiline = true;
            this.tbx_Email.Name = "tbx_Email";
            this.tbx_Email.Size = new System.Drawing.Size(370, 25);
            this.tbx_Email.TabIndex = 0;
            // 
            // cbx_Share
            // 
            this.cbx_Share.BorderColor = System.Drawing.Color.Transparent;
            this.cbx_Share.Checked = false;
            this.cbx_Share.FalseImgBg = null;
            this.cbx_Share.IsChecked = false;
            this.cbx_Share.IsFlat = false;
            this.cbx_Share.Location = new System.Drawing.Point(15, 350);
            this.cbx_Share.Name = "cbx_Share";
            this.cbx_Share.Size = new System.Drawing.Size(370, 25);
            this.cbx_Share.TabIndex = 13;
            this.cbx_Share.Text = "I want to share system status and logs with Alririo";
            this.cbx_Share.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbx_Share.TrueImgBg = null;
            this.cbx_Share.CheckedChanged += new System.Action<bool>(this.cbx_Share_CheckedChanged);
            // 
            // lbl_Share
            // 
            this.tlp_All.SetColumnSpan(this.lbl_Share, 2);
            this.lbl_Share.Location = new System.Drawing.Point(18, 325);
            this.lbl_Share.Name = "lbl_Share";
            this.lbl_Share.Size = new System.Drawing.Size(370, 25);
            this.lbl_Share.TabIndex = 0;
            this.lbl_Share.Text = "Help us identify and confirm bugs by submitting your log files.";
            this.lbl_Share.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FeedbackForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(400, 485);
            this.Controls.Add(this.tlp_All);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FeedbackForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "拿干譛こ璁€ъ螃籀";
            this.Shown += new System.EventHandler(this.FeedbackForm_Shown);
            this.tlp_All.ResumeLayout(false);
            this.tlp_All.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_Close)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
