namespace Setup
{
    partial class SetupWaitingWindows
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar WaitingProgressBar;
        private System.Windows.Forms.Panel WaitingPanel;
        private System.Windows.Forms.Label WaitingLabel;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button BackBtn;
        private System.Windows.Forms.Button InstallBtn;
        private System.Windows.Forms.Label WaitingDescriptionLabel;     
        private System.Windows.Forms.PictureBox ClearFiImg;
        private System.Windows.Forms.Timer WaitingTimer;
        private System.Windows.Forms.PictureBox MediaImg;
        private System.Windows.Forms.PictureBox PhotoImg;
        private System.Windows.Forms.PictureBox VideoImg;
        private System.Windows.Forms.PictureBox AOPimg;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupWaitingWindows));
            this.WaitingProgressBar = new System.Windows.Forms.ProgressBar();
            this.WaitingPanel = new System.Windows.Forms.Panel();
            this.AOPimg = new System.Windows.Forms.PictureBox();
            this.VideoImg = new System.Windows.Forms.PictureBox();
            this.MediaImg = new System.Windows.Forms.PictureBox();
            this.PhotoImg = new System.Windows.Forms.PictureBox();
            this.WaitingDescriptionLabel = new System.Windows.Forms.Label();
            this.ClearFiImg = new System.Windows.Forms.PictureBox();
            this.WaitingLabel = new System.Windows.Forms.Label();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.BackBtn = new System.Windows.Forms.Button();
            this.InstallBtn = new System.Windows.Forms.Button();
            this.WaitingTimer = new System.Windows.Forms.Timer(this.components);
            this.WaitingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AOPimg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VideoImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MediaImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhotoImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClearFiImg)).BeginInit();
            this.SuspendLayout();
            // 
            // WaitingProgressBar
            // 
            this.WaitingProgressBar.Location = new System.Drawing.Point(41, 166);
            this.WaitingProgressBar.Name = "WaitingProgressBar";
            this.WaitingProgressBar.Size = new System.Drawing.Size(418, 23);
            this.WaitingProgressBar.TabIndex = 0;
            // 
            // WaitingPanel
            // 
            this.WaitingPanel.BackColor = System.Drawing.Color.White;
            this.WaitingPanel.Controls.Add(this.AOPimg);
            this.WaitingPanel.Controls.Add(this.VideoImg);
            this.WaitingPanel.Controls.Add(this.MediaImg);
            this.WaitingPanel.Controls.Add(this.PhotoImg);
            this.WaitingPanel.Controls.Add(this.WaitingDescriptionLabel);
            this.WaitingPanel.Controls.Add(this.ClearFiImg);
            this.WaitingPanel.Controls.Add(this.WaitingLabel);
            this.WaitingPanel.Controls.Add(this.WaitingProgressBar);
            this.WaitingPanel.Location = new System.Drawing.Point(-1, -1);
            this.WaitingPanel.Name = "WaitingPanel";
            this.WaitingPanel.Size = new System.Drawing.Size(502, 296);
            this.WaitingPanel.TabIndex = 9;
            // 
            // AOPimg
            // 
            this.AOPimg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.AOPimg.Image = ((System.Drawing.Image)(resources.GetObject("AOPimg.Image")));
            this.AOPimg.Location = new System.Drawing.Point(205, 13);
            this.AOPimg.Name = "AOPimg";
            this.AOPimg.Size = new System.Drawing.Size(52, 51);
            this.AOPimg.TabIndex = 7;
            this.AOPimg.TabStop = false;
            this.AOPimg.Visible = false;
            // 
            // VideoImg
            // 
            this.VideoImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.VideoImg.Image = ((System.Drawing.Image)(resources.GetObject("VideoImg.Image")));
            this.VideoImg.Location = new System.Drawing.Point(263, 14);
            this.VideoImg.Name = "VideoImg";
            this.VideoImg.Size = new System.Drawing.Size(52, 51);
            this.VideoImg.TabIndex = 7;
            this.VideoImg.TabStop = false;
            this.VideoImg.Visible = false;
            // 
            // MediaImg
            // 
            this.MediaImg.Image = ((System.Drawing.Image)(resources.GetObject("MediaImg.Image")));
            this.MediaImg.Location = new System.Drawing.Point(321, 13);
            this.MediaImg.Name = "MediaImg";
            this.MediaImg.Size = new System.Drawing.Size(52, 51);
            this.MediaImg.TabIndex = 6;
            this.MediaImg.TabStop = false;
            this.MediaImg.Visible = false;
            // 
            // PhotoImg
            // 
            this.PhotoImg.Image = ((System.Drawing.Image)(resources.GetObject("PhotoImg.Image")));
            this.PhotoImg.Location = new System.Drawing.Point(379, 13);
            this.PhotoImg.Name = "PhotoImg";
            this.PhotoImg.Size = new System.Drawing.Size(52, 51);
            this.PhotoImg.TabIndex = 5;
            this.PhotoImg.TabStop = false;
            this.PhotoImg.Visible = false;
            // 
            // WaitingDescriptionLabel
            // 
            this.WaitingDescriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.WaitingDescriptionLabel.Location = new System.Drawing.Point(38, 90);
            this.WaitingDescriptionLabel.Name = "WaitingDescriptionLabel";
            this.WaitingDescriptionLabel.Size = new System.Drawing.Size(421, 64);
            this.WaitingDescriptionLabel.TabIndex = 4;
            this.WaitingDescriptionLabel.Text = "Please wait while the Setup Wizard installs clear.fi Photo.";
            // 
            // ClearFiImg
            // 
            this.ClearFiImg.Location = new System.Drawing.Point(437, 13);
            this.ClearFiImg.Name = "ClearFiImg";
            this.ClearFiImg.Size = new System.Drawing.Size(52, 51);
            this.ClearFiImg.TabIndex = 3;
            this.ClearFiImg.TabStop = false;
            // 
            // WaitingLabel
            // 
            this.WaitingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.WaitingLabel.Location = new System.Drawing.Point(38, 28);
            this.WaitingLabel.Name = "WaitingLabel";
            this.WaitingLabel.Size = new System.Drawing.Size(271, 44);
            this.WaitingLabel.TabIndex = 2;
            this.WaitingLabel.Text = "Installing clear.fi Photo";
            // 
            // CancelBtn
            // 
            this.CancelBtn.Enabled = false;
            this.CancelBtn.Location = new System.Drawing.Point(399, 300);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(89, 30);
            this.CancelBtn.TabIndex = 12;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Visible = false;
            // 
            // BackBtn
            // 
            this.BackBtn.Enabled = false;
            this.BackBtn.Location = new System.Drawing.Point(190, 300);
            this.BackBtn.Name = "BackBtn";
            this.BackBtn.Size = new System.Drawing.Size(89, 30);
            this.BackBtn.TabIndex = 10;
            this.BackBtn.Text = "Back";
            this.BackBtn.UseVisualStyleBackColor = true;
            this.BackBtn.Visible = false;
            // 
            // InstallBtn
            // 
            this.InstallBtn.Enabled = false;
            this.InstallBtn.Location = new System.Drawing.Point(280, 300);
            this.InstallBtn.Name = "InstallBtn";
            this.InstallBtn.Size = new System.Drawing.Size(89, 30);
            this.InstallBtn.TabIndex = 11;
            this.InstallBtn.Text = "Next";
            this.InstallBtn.UseVisualStyleBackColor = true;
            this.InstallBtn.Visible = false;
            this.InstallBtn.Click += new System.EventHandler(this.InstallBtn_Click);
            // 
            // WaitingTimer
            // 
            this.WaitingTimer.Interval = 1000;
            this.WaitingTimer.Tick += new System.EventHandler(this.WaitingTimer_Tick);
            // 
            // SetupWaitingWindows
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(500, 334);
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
            ((System.ComponentModel.ISupportInitialize)(this.AOPimg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VideoImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MediaImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhotoImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClearFiImg)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
