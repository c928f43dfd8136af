namespace Setup
{
    partial class SetupUpgradeWindows
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel ImagePanel;
        private System.Windows.Forms.Panel RightPanel;
        private System.Windows.Forms.Button UpgradeBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label UpgradeVersionLabel;
        private System.Windows.Forms.Label CurrentVersionLabel;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Label OldVersionToUpgradeVersionLabel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupUpgradeWindows));
            this.ImagePanel = new System.Windows.Forms.Panel();
            this.UpgradeVersionLabel = new System.Windows.Forms.Label();
            this.CurrentVersionLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.RightPanel = new System.Windows.Forms.Panel();
            this.OldVersionToUpgradeVersionLabel = new System.Windows.Forms.Label();
            this.UpgradeBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.ImagePanel.SuspendLayout();
            this.RightPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ImagePanel
            // 
            this.ImagePanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ImagePanel.Controls.Add(this.UpgradeVersionLabel);
            this.ImagePanel.Controls.Add(this.CurrentVersionLabel);
            this.ImagePanel.Controls.Add(this.label2);
            this.ImagePanel.Controls.Add(this.label1);
            resources.ApplyResources(this.ImagePanel, "ImagePanel");
            this.ImagePanel.Name = "ImagePanel";
            // 
            // UpgradeVersionLabel
            // 
            resources.ApplyResources(this.UpgradeVersionLabel, "UpgradeVersionLabel");
            this.UpgradeVersionLabel.Name = "UpgradeVersionLabel";
            // 
            // CurrentVersionLabel
            // 
            resources.ApplyResources(this.CurrentVersionLabel, "CurrentVersionLabel");
            this.CurrentVersionLabel.Name = "CurrentVersionLabel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // RightPanel
            // 
            this.RightPanel.BackColor = System.Drawing.Color.White;
            this.RightPanel.Controls.Add(this.OldVersionToUpgradeVersionLabel);
            resources.ApplyResources(this.RightPanel, "RightPanel");
            this.RightPanel.Name = "RightPanel";
            // 
            // OldVersionToUpgradeVersionLabel
            // 
            resources.ApplyResources(this.OldVersionToUpgradeVersionLabel, "OldVersionToUpgradeVersionLabel");
            this.OldVersionToUpgradeVersionLabel.Name = "OldVersionToUpgradeVersionLabel";
            // 
            // UpgradeBtn
            // 
            resources.ApplyResources(this.UpgradeBtn, "UpgradeBtn");
            this.UpgradeBtn.Name = "UpgradeBtn";
            this.UpgradeBtn.UseVisualStyleBackColor = true;
            this.UpgradeBtn.Click += new System.EventHandler(this.UpgradeBtn_Click);
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // SetupUpgradeWindows
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.UpgradeBtn);
            this.Controls.Add(this.ImagePanel);
            this.Controls.Add(this.RightPanel);
            this.MaximizeBox = false;
            this.Name = "SetupUpgradeWindows";
            this.Load += new System.EventHandler(this.SetupUpgradeWindows_Load);
            this.ImagePanel.ResumeLayout(false);
            this.RightPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
