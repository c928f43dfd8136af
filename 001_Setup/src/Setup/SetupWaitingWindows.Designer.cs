namespace Setup
{
    partial class SetupWaitingWindows
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.WaitingProgressBar = new System.Windows.Forms.ProgressBar();
            this.WaitingPanel = new System.Windows.Forms.Panel();
            this.WaitingDescriptionLabel = new System.Windows.Forms.Label();
            this.AlririoCloudDocsImg = new System.Windows.Forms.PictureBox();
            this.WaitingLabel = new System.Windows.Forms.Label();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.BackBtn = new System.Windows.Forms.Button();
            this.InstallBtn = new System.Windows.Forms.Button();
            this.WaitingTimer = new System.Windows.Forms.Timer(this.components);
            this.WaitingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlririoCloudDocsImg)).BeginInit();
            this.SuspendLayout();
            // 
            // WaitingProgressBar
            // 
            this.WaitingProgressBar.Location = new System.Drawing.Point(41, 153);
            this.WaitingProgressBar.Name = "WaitingProgressBar";
            this.WaitingProgressBar.Size = new System.Drawing.Size(418, 21);
            this.WaitingProgressBar.TabIndex = 0;
            // 
            // WaitingPanel
            // 
            this.WaitingPanel.BackColor = System.Drawing.Color.White;
            this.WaitingPanel.Controls.Add(this.WaitingDescriptionLabel);
            this.WaitingPanel.Controls.Add(this.AlririoCloudDocsImg);
            this.WaitingPanel.Controls.Add(this.WaitingLabel);
            this.WaitingPanel.Controls.Add(this.WaitingProgressBar);
            this.WaitingPanel.Location = new System.Drawing.Point(-1, -1);
            this.WaitingPanel.Name = "WaitingPanel";
            this.WaitingPanel.Size = new System.Drawing.Size(502, 273);
            this.WaitingPanel.TabIndex = 9;
            // 
            // WaitingDescriptionLabel
            // 
            this.WaitingDescriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.WaitingDescriptionLabel.Location = new System.Drawing.Point(38, 83);
            this.WaitingDescriptionLabel.Name = "WaitingDescriptionLabel";
            this.WaitingDescriptionLabel.Size = new System.Drawing.Size(421, 59);
            this.WaitingDescriptionLabel.TabIndex = 4;
            this.WaitingDescriptionLabel.Text = "Please wait while the Setup Wizard installs clear.fi Photo.";
            this.WaitingDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AlririoCloudDocsImg
            // 
            this.AlririoCloudDocsImg.Image = global::Setup.Properties.Resources.AlririoCloud_Docs_48;
            this.AlririoCloudDocsImg.Location = new System.Drawing.Point(437, 12);
            this.AlririoCloudDocsImg.Name = "AlririoCloudDocsImg";
            this.AlririoCloudDocsImg.Size = new System.Drawing.Size(52, 47);
            this.AlririoCloudDocsImg.TabIndex = 3;
            this.AlririoCloudDocsImg.TabStop = false;
            // 
            // WaitingLabel
            // 
            this.WaitingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.WaitingLabel.Location = new System.Drawing.Point(38, 26);
            this.WaitingLabel.Name = "WaitingLabel";
            this.WaitingLabel.Size = new System.Drawing.Size(271, 41);
            this.WaitingLabel.TabIndex = 2;
            this.WaitingLabel.Text = "Installing clear.fi Photo";
            // 
            // CancelBtn
            // 
            this.CancelBtn.Enabled = false;
            this.CancelBtn.Location = new System.Drawing.Point(399, 277);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(89, 28);
            this.CancelBtn.TabIndex = 12;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Visible = false;
            // 
            // BackBtn
            // 
            this.BackBtn.Enabled = false;
            this.BackBtn.Location = new System.Drawing.Point(190, 277);
            this.BackBtn.Name = "BackBtn";
            this.BackBtn.Size = new System.Drawing.Size(89, 28);
            this.BackBtn.TabIndex = 10;
            this.BackBtn.Text = "Back";
            this.BackBtn.UseVisualStyleBackColor = true;
            this.BackBtn.Visible = false;
            // 
            // InstallBtn
            // 
            this.InstallBtn.Enabled = false;
            this.InstallBtn.Location = new System.Drawing.Point(280, 277);
            this.InstallBtn.Name = "InstallBtn";
            this.InstallBtn.Size = new System.Drawing.Size(89, 28);
            this.InstallBtn.TabIndex = 11;
            this.InstallBtn.Text = "Next";
            this.InstallBtn.UseVisualStyleBackColor = true;
            this.InstallBtn.Visible = false;
            this.InstallBtn.Click += new System.EventHandler(this.InstallBtn_Click);
            // 
            // WaitingTimer
            // 
            this.WaitingTimer.Interval = 25;
            this.WaitingTimer.Tick += new System.EventHandler(this.WaitingTimer_Tick);
            // 
            // SetupWaitingWindows
            // 
            this.AcceptButton = this.BackBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(500, 308);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.BackBtn);
            this.Controls.Add(this.InstallBtn);
            this.Controls.Add(this.WaitingPanel);
            this.MaximizeBox = false;
            this.Name = "SetupWaitingWindows";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "clear.fi Photo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetupWaitingWindows_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SetupWaitingWindows_FormClosed);
            this.Load += new System.EventHandler(this.SetupWaitingWindows_Load);
            this.WaitingPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AlririoCloudDocsImg)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar WaitingProgressBar;
        private System.Windows.Forms.Panel WaitingPanel;
        private System.Windows.Forms.Label WaitingLabel;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button BackBtn;
        private System.Windows.Forms.Button InstallBtn;
        private System.Windows.Forms.Label WaitingDescriptionLabel;
        private System.Windows.Forms.PictureBox AlririoCloudDocsImg;
        private System.Windows.Forms.Timer WaitingTimer;
    }
}
