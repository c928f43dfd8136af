/*
 * A final setup page in Windows Forms. Its caption, heading and button text come from public
 * static fields, which callers must set before the form loads. On load, openLunchbox decides
 * whether the checkbox and its label are shown. The one visible button closes the form.
 */
namespace Setup
{
    using System;
    using System.Windows.Forms;
    using Setup.Properties;

    public class SetupFinishWindows : Form
    {
        private System.ComponentModel.IContainer components;
        private Button BackBtn;
        private Button InstallBtn;
        private Button CancelBtn;
        private Panel RightPanel;
        private CheckBox AcceptCheckBox;
        private Label label2;
        private Label FinishLabel;
        private Panel ImagePanel;

        public static string FinishBtnTxt = "";
        public static string FinishTitle = "";
        /// <summary>
        /// When true, the checkbox starts checked, but no member of this class reads its state
        /// afterwards.
        /// </summary>
        public static bool openLunchbox = false;
        public static string FormName = "";

        /// <summary>
        /// The constructor.
        /// </summary>
        public SetupFinishWindows()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InstallBtn_Click event handler, closes the window.
        /// </summary>
        private void InstallBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SetupFinishWindows_Load(object sender, EventArgs e)
        {
            if (openLunchbox == true)
            {
                label2.Visible = true;
                AcceptCheckBox.Visible = true;
                AcceptCheckBox.Checked = true;
            }
            else
            {
                label2.Visible = false;
                AcceptCheckBox.Visible = false;
            }

            // These static values always replace the designer texts, so later changes to the
            // fields are not shown.
            FinishLabel.Text = FinishTitle;
            InstallBtn.Text = FinishBtnTxt;
            this.Icon = Resources.app2;
            this.Text = FormName;
        }

        /// <summary>
        /// On form closing event handler. 
        /// </summary>
        private void SetupFinishWindows_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Designer-owned components are released only on explicit disposal, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Back and Cancel start hidden and disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.CancelBtn = new System.Windows.Forms.Button();
            this.BackBtn = new System.Windows.Forms.Button();
            this.InstallBtn = new System.Windows.Forms.Button();
            this.RightPanel = new System.Windows.Forms.Panel();
            this.AcceptCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.FinishLabel = new System.Windows.Forms.Label();
            this.ImagePanel = new System.Windows.Forms.Panel();
            this.RightPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            this.CancelBtn.Enabled = false;
            this.CancelBtn.Location = new System.Drawing.Point(225, 237);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(89, 23);
            this.CancelBtn.TabIndex = 7;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Visible = false;
            // 
            // BackBtn
            // 
            this.BackBtn.Enabled = false;
            this.BackBtn.Location = new System.Drawing.Point(13, 237);
            this.BackBtn.Name = "BackBtn";
            this.BackBtn.Size = new System.Drawing.Size(89, 23);
            this.BackBtn.TabIndex = 5;
            this.BackBtn.Text = "Back";
            this.BackBtn.UseVisualStyleBackColor = true;
            this.BackBtn.Visible = false;
            // 
            // InstallBtn
            // 
            this.InstallBtn.Location = new System.Drawing.Point(400, 300);
            this.InstallBtn.Name = "InstallBtn";
            this.InstallBtn.Size = new System.Drawing.Size(89, 30);
            this.InstallBtn.TabIndex = 6;
            this.InstallBtn.Text = "Finish";
            this.InstallBtn.UseVisualStyleBackColor = true;
            this.InstallBtn.Click += new System.EventHandler(this.InstallBtn_Click);
            // 
            // RightPanel
            // 
            this.RightPanel.BackColor = System.Drawing.Color.White;
            this.RightPanel.Controls.Add(this.AcceptCheckBox);
            this.RightPanel.Controls.Add(this.label2);
            this.RightPanel.Controls.Add(this.CancelBtn);
            this.RightPanel.Controls.Add(this.BackBtn);
            this.RightPanel.Controls.Add(this.FinishLabel);
            this.RightPanel.Location = new System.Drawing.Point(161, 0);
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Size = new System.Drawing.Size(340, 296);
            this.RightPanel.TabIndex = 8;
            // 
            // AcceptCheckBox
            // 
            this.AcceptCheckBox.AutoSize = true;
            this.AcceptCheckBox.Location = new System.Drawing.Point(24, 269);
            this.AcceptCheckBox.Name = "AcceptCheckBox";
            this.AcceptCheckBox.Size = new System.Drawing.Size(15, 14);
            this.AcceptCheckBox.TabIndex = 2;
            this.AcceptCheckBox.UseVisualStyleBackColor = true;
            this.AcceptCheckBox.Visible = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label2.Location = new System.Drawing.Point(45, 266);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(269, 25);
            this.label2.TabIndex = 4;
            this.label2.Text = "Launch clear.fi Photo";
            this.label2.Visible = false;
            // 
            // FinishLabel
            // 
            this.FinishLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FinishLabel.Location = new System.Drawing.Point(24, 30);
            this.FinishLabel.Name = "FinishLabel";
            this.FinishLabel.Size = new System.Drawing.Size(290, 158);
            this.FinishLabel.TabIndex = 2;
            this.FinishLabel.Text = "Completed clear.fi Photo Setup Wizard";
            // 
            // ImagePanel
            // 
            this.ImagePanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ImagePanel.Location = new System.Drawing.Point(-3, 0);
            this.ImagePanel.Name = "ImagePanel";
            this.ImagePanel.Size = new System.Drawing.Size(165, 296);
            this.ImagePanel.TabIndex = 9;
            // 
            // SetupFinishWindows
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(500, 334);
            this.Controls.Add(this.ImagePanel);
            this.Controls.Add(this.RightPanel);
            this.Controls.Add(this.InstallBtn);
            this.MaximizeBox = false;
            this.Name = "SetupFinishWindows";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "clear.fi Photo";
            this.Load += new System.EventHandler(this.SetupFinishWindows_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetupFinishWindows_FormClosing);
            this.RightPanel.ResumeLayout(false);
            this.RightPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
