namespace Setup
{
    partial class SetupStartWindows
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel RightPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RichTextBox LicenseAgreementTextBox;
        private System.Windows.Forms.Label LicenseNameLabel;
        private System.Windows.Forms.CheckBox AcceptCheckBox;
        private System.Windows.Forms.Button BackBtn;
        private System.Windows.Forms.Button InstallBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Panel StartPanel;
        private System.Windows.Forms.Panel ImagePanel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {

            this.RightPanel = new System.Windows.Forms.Panel();
            this.AcceptCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.LicenseAgreementTextBox = new System.Windows.Forms.RichTextBox();
            this.LicenseNameLabel = new System.Windows.Forms.Label();
            this.BackBtn = new System.Windows.Forms.Button();
            this.InstallBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.StartPanel = new System.Windows.Forms.Panel();
            this.ImagePanel = new System.Windows.Forms.Panel();
            this.RightPanel.SuspendLayout();
            this.StartPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // RightPanel
            // 
            this.RightPanel.BackColor = System.Drawing.Color.White;
            this.RightPanel.Controls.Add(this.AcceptCheckBox);
            this.RightPanel.Controls.Add(this.label2);
            this.RightPanel.Controls.Add(this.LicenseAgreementTextBox);
            this.RightPanel.Controls.Add(this.LicenseNameLabel);
            this.RightPanel.Location = new System.Drawing.Point(162, 0);
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Size = new System.Drawing.Size(340, 296);
            this.RightPanel.TabIndex = 1;
            // 
            // AcceptCheckBox
            // 
            this.AcceptCheckBox.AutoSize = true;
            this.AcceptCheckBox.Location = new System.Drawing.Point(24, 259);
            this.AcceptCheckBox.Name = "AcceptCheckBox";
            this.AcceptCheckBox.Size = new System.Drawing.Size(15, 14);
            this.AcceptCheckBox.TabIndex = 2;
            this.AcceptCheckBox.UseVisualStyleBackColor = true;
            this.AcceptCheckBox.CheckStateChanged += new System.EventHandler(this.AcceptCheckBox_CheckStateChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label2.Location = new System.Drawing.Point(45, 256);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(281, 33);
            this.label2.TabIndex = 4;
            this.label2.Text = "I accept the terms in the License Agreement";
            // 
            // LicenseAgreementTextBox
            // 
            this.LicenseAgreementTextBox.Location = new System.Drawing.Point(22, 41);
            this.LicenseAgreementTextBox.Name = "LicenseAgreementTextBox";
            this.LicenseAgreementTextBox.ReadOnly = true;
            this.LicenseAgreementTextBox.Size = new System.Drawing.Size(304, 207);
            this.LicenseAgreementTextBox.TabIndex = 3;
            this.LicenseAgreementTextBox.Text = "";
            this.LicenseAgreementTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.LicenseAgreementTextBox_LinkClicked);
            // 
            // LicenseNameLabel
            // 
            this.LicenseNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.LicenseNameLabel.Location = new System.Drawing.Point(21, 10);
            this.LicenseNameLabel.Name = "LicenseNameLabel";
            this.LicenseNameLabel.Size = new System.Drawing.Size(306, 36);
            this.LicenseNameLabel.TabIndex = 2;
            this.LicenseNameLabel.Text = "Please read the clear.fi Photo License Agreement";
            // 
            // BackBtn
            // 
            this.BackBtn.Enabled = false;
            this.BackBtn.Location = new System.Drawing.Point(189, 300);
            this.BackBtn.Name = "BackBtn";
            this.BackBtn.Size = new System.Drawing.Size(89, 30);
            this.BackBtn.TabIndex = 2;
            this.BackBtn.Text = "Back";
            this.BackBtn.UseVisualStyleBackColor = true;
            this.BackBtn.Visible = false;
            this.BackBtn.Click += new System.EventHandler(this.BackBtn_Click);
            // 
            // InstallBtn
            // 
            this.InstallBtn.Enabled = false;
            this.InstallBtn.Location = new System.Drawing.Point(296, 300);
            this.InstallBtn.Name = "InstallBtn";
            this.InstallBtn.Size = new System.Drawing.Size(89, 30);
            this.InstallBtn.TabIndex = 3;
            this.InstallBtn.Text = "Install";
            this.InstallBtn.UseVisualStyleBackColor = true;
            this.InstallBtn.Click += new System.EventHandler(this.InstallBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Location = new System.Drawing.Point(400, 300);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(89, 30);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // StartPanel
            // 
            this.StartPanel.Controls.Add(this.ImagePanel);
            this.StartPanel.Controls.Add(this.RightPanel);
            this.StartPanel.Controls.Add(this.CancelBtn);
            this.StartPanel.Controls.Add(this.BackBtn);
            this.StartPanel.Controls.Add(this.InstallBtn);
            this.StartPanel.Location = new System.Drawing.Point(-1, 0);
            this.StartPanel.Name = "StartPanel";
            this.StartPanel.Size = new System.Drawing.Size(503, 337);
            this.StartPanel.TabIndex = 5;
            // 
            // ImagePanel
            // 
            this.ImagePanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ImagePanel.Location = new System.Drawing.Point(-2, 0);
            this.ImagePanel.Name = "ImagePanel";
            this.ImagePanel.Size = new System.Drawing.Size(165, 296);
            this.ImagePanel.TabIndex = 10;
            // 
            // SetupStartWindows
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(500, 334);
            this.Controls.Add(this.StartPanel);
            this.MaximizeBox = false;
            this.Name = "SetupStartWindows";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "clear.fi Photo";
            this.Load += new System.EventHandler(this.SetupStartWindows_Load);
            this.RightPanel.ResumeLayout(false);
            this.RightPanel.PerformLayout();
            this.StartPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
