namespace pellelia
{
    partial class FeedbackForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackForm));
            this.components = new System.ComponentModel.Container();
            this.tlp_All = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel tlp_body = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Panel panel_cbx_Share = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel panel_lbl_comment = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel panel_lbl_Share = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel panel_tbx_Email = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel panel_footer = new System.Windows.Forms.Panel();
            System.Windows.Forms.TableLayoutPanel tlp_footer = new System.Windows.Forms.TableLayoutPanel();
            this.pbx_Close = new System.Windows.Forms.PictureBox();
            this.lbl_Title = new System.Windows.Forms.Label();
            this.tbx_Email = new System.Windows.Forms.TextBox();
            this.cbx_Email = new pellelia.MyCheckBox();
            this.lbl_Email = new System.Windows.Forms.Label();
            this.lbl_Comment = new System.Windows.Forms.Label();
            this.tbx_Comment = new System.Windows.Forms.TextBox();
            this.cbx_Share = new pellelia.MyCheckBox();
            this.lbl_Share = new System.Windows.Forms.Label();
            this.btn_Submit = new pellelia.CMyButton();
            this.btn_Cancel = new pellelia.CMyButton();
            this.tlp_All.SuspendLayout();
            tlp_body.SuspendLayout();
            panel_cbx_Share.SuspendLayout();
            panel_lbl_comment.SuspendLayout();
            panel_lbl_Share.SuspendLayout();
            panel_tbx_Email.SuspendLayout();
            panel_footer.SuspendLayout();
            tlp_footer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_Close)).BeginInit();
            this.SuspendLayout();
            // 
            // tlp_All
            // 
            this.tlp_All.ColumnCount = 1;
            this.tlp_All.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_All.Controls.Add(tlp_body, 0, 0);
            this.tlp_All.Controls.Add(panel_footer, 0, 1);
            this.tlp_All.Location = new System.Drawing.Point(0, 0);
            this.tlp_All.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_All.Name = "tlp_All";
            this.tlp_All.RowCount = 2;
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 370F));
            this.tlp_All.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tlp_All.Size = new System.Drawing.Size(382, 433);
            this.tlp_All.TabIndex = 0;
            // 
            // tlp_body
            // 
            tlp_body.ColumnCount = 1;
            tlp_body.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlp_body.Controls.Add(panel_cbx_Share, 0, 6);
            tlp_body.Controls.Add(panel_lbl_comment, 0, 2);
            tlp_body.Controls.Add(panel_lbl_Share, 0, 5);
            tlp_body.Controls.Add(panel_tbx_Email, 0, 4);
            tlp_body.Location = new System.Drawing.Point(1, 1);
            tlp_body.Margin = new System.Windows.Forms.Padding(1);
            tlp_body.Name = "tlp_body";
            tlp_body.RowCount = 8;
            tlp_body.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tlp_body.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tlp_body.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            tlp_body.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            tlp_body.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            tlp_body.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            tlp_body.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            tlp_body.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            tlp_body.Size = new System.Drawing.Size(380, 369);
            tlp_body.TabIndex = 0;
            // 
            // panel_cbx_Share
            // 
            panel_cbx_Share.Controls.Add(this.cbx_Share);
            panel_cbx_Share.Location = new System.Drawing.Point(2, 327);
            panel_cbx_Share.Margin = new System.Windows.Forms.Padding(2);
            panel_cbx_Share.Name = "panel_cbx_Share";
            panel_cbx_Share.Size = new System.Drawing.Size(376, 15);
            panel_cbx_Share.TabIndex = 12;
            // 
            // panel_lbl_comment
            // 
            panel_lbl_comment.Controls.Add(this.tbx_Comment);
            panel_lbl_comment.Controls.Add(this.lbl_Comment);
            panel_lbl_comment.Location = new System.Drawing.Point(2, 33);
            panel_lbl_comment.Margin = new System.Windows.Forms.Padding(2);
            panel_lbl_comment.Name = "panel_lbl_comment";
            panel_lbl_comment.Size = new System.Drawing.Size(376, 130);
            panel_lbl_comment.TabIndex = 8;
            // 
            // panel_lbl_Share
            // 
            panel_lbl_Share.Controls.Add(this.lbl_Share);
            panel_lbl_Share.Location = new System.Drawing.Point(2, 283);
            panel_lbl_Share.Margin = new System.Windows.Forms.Padding(2);
            panel_lbl_Share.Name = "panel_lbl_Share";
            panel_lbl_Share.Size = new System.Drawing.Size(376, 40);
            panel_lbl_Share.TabIndex = 7;
            // 
            // panel_tbx_Email
            // 
            panel_tbx_Email.Controls.Add(this.lbl_Email);
            panel_tbx_Email.Controls.Add(this.cbx_Email);
            panel_tbx_Email.Controls.Add(this.tbx_Email);
            panel_tbx_Email.Location = new System.Drawing.Point(2, 181);
            panel_tbx_Email.Margin = new System.Windows.Forms.Padding(2);
            panel_tbx_Email.Name = "panel_tbx_Email";
            panel_tbx_Email.Size = new System.Drawing.Size(376, 97);
            panel_tbx_Email.TabIndex = 6;
            // 
            // panel_footer
            // 
            panel_footer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            panel_footer.Controls.Add(tlp_footer);
            panel_footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel_footer.Location = new System.Drawing.Point(0, 371);
            panel_footer.Margin = new System.Windows.Forms.Padding(0);
            panel_footer.Name = "panel_footer";
            panel_footer.Size = new System.Drawing.Size(382, 62);
            panel_footer.TabIndex = 1;
            // 
            // tlp_footer
            // 
            tlp_footer.ColumnCount = 3;
            tlp_footer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlp_footer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 254F));
            tlp_footer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlp_footer.Controls.Add(this.btn_Submit, 1, 0);
            tlp_footer.Controls.Add(this.btn_Cancel, 2, 0);
            tlp_footer.Location = new System.Drawing.Point(8, 20);
            tlp_footer.Name = "tlp_footer";
            tlp_footer.RowCount = 1;
            tlp_footer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            tlp_footer.Size = new System.Drawing.Size(365, 32);
            tlp_footer.TabIndex = 2;
            // 
            // pbx_Close
            // 
            this.pbx_Close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.pbx_Close.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbx_Close.BackgroundImage")));
            this.pbx_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbx_Close.InitialImage = null;
            this.pbx_Close.Location = new System.Drawing.Point(361, 14);
            this.pbx_Close.Name = "pbx_Close";
            this.pbx_Close.Size = new System.Drawing.Size(8, 8);
            this.pbx_Close.TabIndex = 2;
            this.pbx_Close.TabStop = false;
            this.pbx_Close.MouseLeave += new System.EventHandler(this.pbx_Close_MouseLeave);
            this.pbx_Close.MouseHover += new System.EventHandler(this.pbx_Close_MouseHover);
            this.pbx_Close.Click += new System.EventHandler(this.pbx_Close_Click);
            // 
            // lbl_Title
            // 
            this.lbl_Title.AutoSize = true;
            this.lbl_Title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.lbl_Title.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_Title.ForeColor = System.Drawing.Color.Black;
            this.lbl_Title.Location = new System.Drawing.Point(24, 16);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size(73, 13);
            this.lbl_Title.TabIndex = 1;
            this.lbl_Title.Text = "Submit Issue";
            // 
            // tbx_Email
            // 
            this.tbx_Email.Font = new System.Drawing.Font("Arial", 9F);
            this.tbx_Email.Location = new System.Drawing.Point(2, 32);
            this.tbx_Email.Margin = new System.Windows.Forms.Padding(2);
            this.tbx_Email.MaxLength = 80;
            this.tbx_Email.Name = "tbx_Email";
            this.tbx_Email.Size = new System.Drawing.Size(372, 22);
            this.tbx_Email.TabIndex = 2;
            // 
            // cbx_Email
            // 
            this.cbx_Email.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.cbx_Email.DisplayCheckedMark = false;
            this.cbx_Email.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbx_Email.IsChecked = false;
            this.cbx_Email.Location = new System.Drawing.Point(4, 7);
            this.cbx_Email.Margin = new System.Windows.Forms.Padding(4);
            this.cbx_Email.Name = "cbx_Email";
            this.cbx_Email.Size = new System.Drawing.Size(160, 16);
            this.cbx_Email.TabIndex = 17;
            this.cbx_Email.TextLabel = "Email me updates on status";
            this.cbx_Email.TextXOffset = 20;
            this.cbx_Email.TextYOffset = 0;
            this.cbx_Email.CheckedChanged += new pellelia.MyCheckBox.CheckedHandler(this.cbx_Email_CheckedChanged);
            // 
            // lbl_Email
            // 
            this.lbl_Email.AutoSize = true;
            this.lbl_Email.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Email.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_Email.ForeColor = System.Drawing.Color.Black;
            this.lbl_Email.Location = new System.Drawing.Point(0, 16);
            this.lbl_Email.Name = "lbl_Email";
            this.lbl_Email.Size = new System.Drawing.Size(35, 13);
            this.lbl_Email.TabIndex = 18;
            this.lbl_Email.Text = "Email:";
            // 
            // lbl_Comment
            // 
            this.lbl_Comment.AutoSize = true;
            this.lbl_Comment.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Comment.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_Comment.ForeColor = System.Drawing.Color.Black;
            this.lbl_Comment.Location = new System.Drawing.Point(0, 8);
            this.lbl_Comment.Name = "lbl_Comment";
            this.lbl_Comment.Size = new System.Drawing.Size(67, 13);
            this.lbl_Comment.TabIndex = 15;
            this.lbl_Comment.Text = "Description*";
            // 
            // tbx_Comment
            // 
            this.tbx_Comment.ForeColor = System.Drawing.Color.Gray;
            this.tbx_Comment.Location = new System.Drawing.Point(1, 24);
            this.tbx_Comment.Multiline = true;
            this.tbx_Comment.Name = "tbx_Comment";
            this.tbx_Comment.ReadOnly = true;
            this.tbx_Comment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbx_Comment.Size = new System.Drawing.Size(378, 96);
            this.tbx_Comment.TabIndex = 16;
            this.tbx_Comment.Text = "Let us know about the issue you are facing. Please include steps for us to reprodu" +
    "ce the issue.";
            this.tbx_Comment.Click += new System.EventHandler(this.tbx_Comment_Click);
            this.tbx_Comment.TextChanged += new System.EventHandler(this.tbx_Comment_TextChanged);
            // 
            // cbx_Share
            // 
            this.cbx_Share.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.cbx_Share.DisplayCheckedMark = false;
            this.cbx_Share.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbx_Share.IsChecked = false;
            this.cbx_Share.Location = new System.Drawing.Point(4, 0);
            this.cbx_Share.Margin = new System.Windows.Forms.Padding(4);
            this.cbx_Share.Name = "cbx_Share";
            this.cbx_Share.Size = new System.Drawing.Size(160, 16);
            this.cbx_Share.TabIndex = 18;
            this.cbx_Share.TextLabel = "Share this issue with colleagues";
            this.cbx_Share.TextXOffset = 20;
            this.cbx_Share.TextYOffset = 0;
            this.cbx_Share.CheckedChanged += new pellelia.MyCheckBox.CheckedHandler(this.cbx_Share_CheckedChanged);
            // 
            // lbl_Share
            // 
            this.lbl_Share.AutoSize = true;
            this.lbl_Share.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Share.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_Share.ForeColor = System.Drawing.Color.Black;
            this.lbl_Share.Location = new System.Drawing.Point(0, 0);
            this.lbl_Share.Name = "lbl_Share";
            this.lbl_Share.Size = new System.Drawing.Size(119, 26);
            this.lbl_Share.TabIndex = 19;
            this.lbl_Share.Text = "User Community SharingSettings";
            // 
            // btn_Submit
            // 
            this.btn_Submit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.btn_Submit.Enabled = false;
            this.btn_Submit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Submit.ForeColor = System.Drawing.Color.Black;
            this.btn_Submit.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.btn_Submit.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.btn_Submit.ImageHover = null;
            this.btn_Submit.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btn_Submit.ImageNormal")));
            this.btn_Submit.Location = new System.Drawing.Point(109, 1);
            this.btn_Submit.Margin = new System.Windows.Forms.Padding(1);
            this.btn_Submit.Name = "btn_Submit";
            this.btn_Submit.OuterGlowSize = 2;
            this.btn_Submit.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.btn_Submit.Radius = 7;
            this.btn_Submit.Size = new System.Drawing.Size(78, 30);
            this.btn_Submit.TabIndex = 2;
            this.btn_Submit.Text = "Submit";
            this.btn_Submit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Submit.TextEdgeColor = System.Drawing.Color.LightGray;
            this.btn_Submit.Click += this.btn_Submit_Click;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.btn_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Cancel.ForeColor = System.Drawing.Color.Black;
            this.btn_Cancel.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.btn_Cancel.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.btn_Cancel.ImageHover = null;
            this.btn_Cancel.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btn_Cancel.ImageNormal")));
            this.btn_Cancel.Location = new System.Drawing.Point(191, 1);
            this.btn_Cancel.Margin = new System.Windows.Forms.Padding(1);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.OuterGlowSize = 2;
            this.btn_Cancel.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.btn_Cancel.Radius = 7;
            this.btn_Cancel.Size = new System.Drawing.Size(78, 30);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Cancel.TextEdgeColor = System.Drawing.Color.LightGray;
            this.btn_Cancel.Click += this.btn_Cancel_Click;
            // 
            // FeedbackForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(368, 366);
            this.Controls.Add(this.pbx_Close);
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.tlp_All);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "FeedbackForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send Feedback";
            this.Shown += new System.EventHandler(this.FeedbackForm_Shown);
            this.tlp_All.ResumeLayout(false);
            tlp_body.ResumeLayout(false);
            panel_cbx_Share.ResumeLayout(false);
            panel_lbl_comment.ResumeLayout(false);
            panel_lbl_comment.PerformLayout();
            panel_lbl_Share.ResumeLayout(false);
            panel_lbl_Share.PerformLayout();
            panel_tbx_Email.ResumeLayout(false);
            panel_tbx_Email.PerformLayout();
            panel_footer.ResumeLayout(false);
            tlp_footer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbx_Close)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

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


    }
}
