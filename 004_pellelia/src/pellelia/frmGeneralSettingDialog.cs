/*
 * Borderless, top-most dialog for editing the device name, built in code with every position and
 * size scaled by DpiRate. The constructor stores the starting name and power-saving flag. OK trims
 * the typed name and raises OnClickOKButton before closing, but only when that name is non-empty
 * and it or the checkbox state differs from the start values. The power-saving checkbox and its
 * two labels are created hidden and are never added to Controls.
 */
using System;
using System.Windows.Forms;

using AER_core;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

namespace pellelia
{
    public class frmGeneralSettingDialog : RefreshForm    {
        public DeviceNameTB txtGenSettingCNName;
        public MyCheckBox ckGenSettingPWR;
        private CMyButton btnGenSettingOK;
        private CMyButton btnGenSettingCancel;
        private System.Windows.Forms.Label lbGenSetting;
        private System.Windows.Forms.PictureBox picGenSettingClose;
        private System.Windows.Forms.Label lbGenSettingCNName;
        private System.Windows.Forms.Label lbGenSettingSavingMode;
        private System.Windows.Forms.Label lbGenSettingDesc;
		
        private string _CNName;
        private bool _psMode;
        private System.ComponentModel.Container components;
		public delegate void SetGeneralSettingsHandler(string dName, bool psMode);
        public event SetGeneralSettingsHandler OnClickOKButton;
		
        public frmGeneralSettingDialog(string dName, bool psMode)        {
            this.InitializeComponent(dName,psMode);
        }

        /// <summary>
        /// Copies the event to a local first, so a handler removed between the null check and the
        /// call cannot cause a null invocation. With no subscribers nothing happens.
        /// </summary>
        protected void raise_OnClickOKButton(string dName, bool psMode)
        {
            SetGeneralSettingsHandler handler = this.OnClickOKButton;
            if (handler != null)
            {
                handler(dName, psMode);
            }
        }

        private void InitializeComponent(string dName, bool psMode)        {
            this._CNName = dName;
            this._psMode = psMode;

			this.lbGenSetting = new System.Windows.Forms.Label();
			this.picGenSettingClose = new System.Windows.Forms.PictureBox();
			this.lbGenSettingCNName = new System.Windows.Forms.Label();
			this.txtGenSettingCNName = new pellelia.DeviceNameTB();
            this.lbGenSettingSavingMode = new System.Windows.Forms.Label();
            this.ckGenSettingPWR = new pellelia.MyCheckBox();
            this.lbGenSettingDesc = new System.Windows.Forms.Label();
            this.btnGenSettingOK = new CMyButton();
			this.btnGenSettingCancel = new CMyButton();
			((System.ComponentModel.ISupportInitialize)(this.picGenSettingClose)).BeginInit();
			this.SuspendLayout();
			// 
			// lbGenSetting
			// 
			this.lbGenSetting.AutoSize = false;
            this.lbGenSetting.BackColor = Color.FromArgb(45,45,45);
			this.lbGenSetting.Font = MyFont.SemiBold(10);
			this.lbGenSetting.ForeColor = Color.FromArgb(235, 235, 235);
			this.lbGenSetting.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 23), (int)(DPIAware.DpiRate() * 15));
			this.lbGenSetting.Name = "lbGenSetting";
			this.lbGenSetting.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 400), (int)(DPIAware.DpiRate() * 19));
			this.lbGenSetting.TabIndex = 55;
			this.lbGenSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbGenSetting.Text = LocalizedText.GeneralSetting;
			// 
			// picGenSettingClose
			// 
            this.picGenSettingClose.BackColor = Color.FromArgb(48,46,44);
			this.picGenSettingClose.Image = (Image)ImageResourceManager.GetImage("dialog_close_n");
			this.picGenSettingClose.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 435), (int)(DPIAware.DpiRate() * 20));
			this.picGenSettingClose.Name = "picGenSettingClose";
			this.picGenSettingClose.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 12), (int)(DPIAware.DpiRate() * 12));
			this.picGenSettingClose.TabIndex = 56;
			this.picGenSettingClose.TabStop = false;
			this.picGenSettingClose.Click += new System.EventHandler(this.picGenSettingClose_Click);
			this.picGenSettingClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picGenSettingClose_MouseDown);
			this.picGenSettingClose.MouseLeave += new System.EventHandler(this.picGenSettingClose_MouseLeave);
			this.picGenSettingClose.MouseHover += new System.EventHandler(this.picGenSettingClose_MouseHover);
			// 
			// lbGenSettingCNName
			// 
			this.lbGenSettingCNName.AutoSize = false;
            this.lbGenSettingCNName.BackColor = Color.Transparent;			
			this.lbGenSettingCNName.Font = MyFont.Regular(10);
			this.lbGenSettingCNName.ForeColor = Color.FromArgb(70, 70, 70);
			this.lbGenSettingCNName.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 48), (int)(DPIAware.DpiRate() * 42));
			this.lbGenSettingCNName.Name = "lbGenSettingCNName";
			this.lbGenSettingCNName.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 125), (int)(DPIAware.DpiRate() * 150));
			this.lbGenSettingCNName.TabIndex = 57;
            this.lbGenSettingCNName.TextAlign = ContentAlignment.MiddleLeft;
			this.lbGenSettingCNName.Text = LocalizedText.AlririoOrbeName;
			// 
			// txtGenSettingCNName
			// 
			this.txtGenSettingCNName.Font = MyFont.Regular(10);
			this.txtGenSettingCNName.ForeColor = Color.FromArgb(70, 70, 70);
			this.txtGenSettingCNName.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 179), (int)(DPIAware.DpiRate() * 106));
			this.txtGenSettingCNName.Name = "txtGenSettingCNName";
			this.txtGenSettingCNName.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 190), (int)(DPIAware.DpiRate() * 26));
			this.txtGenSettingCNName.MaxLength = 16;
			this.txtGenSettingCNName.Text = dName;
			this.txtGenSettingCNName.TabIndex = 58;
			// 
			// ckGenSettingPWR
			// 
			this.ckGenSettingPWR.Font = MyFont.Bold(10);
			this.ckGenSettingPWR.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 30), (int)(DPIAware.DpiRate() * 103));
			this.ckGenSettingPWR.Name = "ckGenSettingPWR";
			this.ckGenSettingPWR.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 18), (int)(DPIAware.DpiRate() * 18));
            this.ckGenSettingPWR.Text = LocalizedText.TurnOnPowerSaving;
            this.ckGenSettingPWR.IsChecked = psMode;
            this.ckGenSettingPWR.Hide();
			// 
			// lbGenSettingSavingMode
			// 
            this.lbGenSettingSavingMode.AutoSize = false;
            this.lbGenSettingSavingMode.BackColor = Color.Transparent;
			this.lbGenSettingSavingMode.Font = MyFont.Bold(10);
			this.lbGenSettingSavingMode.ForeColor = Color.FromArgb(70, 70, 70);
			this.lbGenSettingSavingMode.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 50), (int)(DPIAware.DpiRate() * 101));
			this.lbGenSettingSavingMode.Name = "lbGenSettingSavingMode";
			this.lbGenSettingSavingMode.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 370), (int)(DPIAware.DpiRate() * 20));
			this.lbGenSettingSavingMode.TabIndex = 60;
            this.lbGenSettingSavingMode.TextAlign = ContentAlignment.MiddleLeft;
            this.lbGenSettingSavingMode.AutoEllipsis = true; 
			this.lbGenSettingSavingMode.Text = LocalizedText.TurnOnPowerSaving;
            this.lbGenSettingSavingMode.Hide();
			// 
			// lbGenSettingDesc
			// 
			this.lbGenSettingDesc.AutoSize = false;
			this.lbGenSettingDesc.BackColor = Color.Transparent;
			this.lbGenSettingDesc.Font = MyFont.Regular(10);
			this.lbGenSettingDesc.ForeColor = Color.FromArgb(70, 70, 70);
			this.lbGenSettingDesc.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 50), (int)(DPIAware.DpiRate() * 128));
			this.lbGenSettingDesc.Name = "lbGenSettingDesc";
			this.lbGenSettingDesc.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 385), (int)(DPIAware.DpiRate() * 57));
			this.lbGenSettingDesc.TabIndex = 60;
            this.lbGenSettingDesc.AutoEllipsis = true;
			this.lbGenSettingDesc.Text = LocalizedText.MsgPowerSaving;
            this.lbGenSettingDesc.Hide();
			// 
			// btnGenSettingOK
			// 
			this.btnGenSettingOK.Font = MyFont.SemiBold(10);
			this.btnGenSettingOK.ForeColor = Color.FromArgb(70, 70, 70);
			this.btnGenSettingOK.BackColor = Color.FromArgb(240, 240, 240);
			this.btnGenSettingOK.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 170), (int)(DPIAware.DpiRate() * 197));
			this.btnGenSettingOK.Name = "btnGenSettingOK";
			this.btnGenSettingOK.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 22));
			this.btnGenSettingOK.TabIndex = 61;
            this.btnGenSettingOK.Text = LocalizedText.Ok;
            this.btnGenSettingOK.OnClickedEvent += new CMyButton.OnClickedHandler(this.btnGenSettingOK_Click);
			// 
			// btnGenSettingCancel
			// 
			this.btnGenSettingCancel.Font = MyFont.SemiBold(10);
			this.btnGenSettingCancel.ForeColor = Color.FromArgb(70, 70, 70);
			this.btnGenSettingCancel.BackColor = Color.FromArgb(240, 240, 240);
			this.btnGenSettingCancel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 297), (int)(DPIAware.DpiRate() * 197));
			this.btnGenSettingCancel.Name = "btnGenSettingCancel";
			this.btnGenSettingCancel.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 22));
			this.btnGenSettingCancel.TabIndex = 62;
            this.btnGenSettingCancel.Text = LocalizedText.Cancel;
            this.btnGenSettingCancel.OnClickedEvent += new CMyButton.OnClickedHandler(this.btnGenSettingCancel_Click);
			// 
			// frmGeneralSettingDialog
			// 
            this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.FromArgb(240, 240, 240);
			this.ClientSize = new System.Drawing.Size((int)(DPIAware.DpiRate() * 478), (int)(DPIAware.DpiRate() * 262));
            this.Controls.Add(this.btnGenSettingCancel);
            this.Controls.Add(this.btnGenSettingOK);
            this.Controls.Add(this.txtGenSettingCNName);			
			this.Controls.Add(this.lbGenSettingCNName);
			this.Controls.Add(this.picGenSettingClose);
			this.Controls.Add(this.lbGenSetting);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmGeneralSettingDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmGeneralSettingDialog";
			this.TopMost = true;
			this.TransparencyKey = Color.FromArgb(240, 240, 240);
			this.ResumeLayout(false);
			this.PerformLayout();
        }

        #region "Background"
		/// <summary>
		/// Hover, leave and press swap the close image; leave restores the image set at startup.
		/// </summary>
		private void picGenSettingClose_MouseHover(object sender, System.EventArgs e)
		{
			this.picGenSettingClose.Image = (Image)ImageResourceManager.GetImage("dialog_close_h");
		}

		private void picGenSettingClose_MouseLeave(object sender, System.EventArgs e)
		{
			this.picGenSettingClose.Image = (Image)ImageResourceManager.GetImage("dialog_close_n");
		}

		private void picGenSettingClose_MouseDown(object sender, MouseEventArgs e)
		{
			this.picGenSettingClose.Image = (Image)ImageResourceManager.GetImage("dialog_close_p");
		}

		private void picGenSettingClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
        #endregion

        private void btnGenSettingOK_Click()
        {
            string name = txtGenSettingCNName.Text;
            name = name.Trim();  // trim first
			// Example: started with "Orbe", typed "  Orbe  " and the box unchanged, the trimmed
			// name equals _CNName, so the dialog closes without raising the event. An all-space
			// name also closes silently.
			if (string.IsNullOrEmpty(name) == false && (name != _CNName || this.ckGenSettingPWR.IsChecked != _psMode)) {
				// Handlers run before Close, while the dialog is still open.
				this.raise_OnClickOKButton(name, this.ckGenSettingPWR.IsChecked);
				this.Close();
			} else {
				this.Close();
			}
            
        }

        private void btnGenSettingCancel_Click()
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                ((IDisposable)this.components).Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
