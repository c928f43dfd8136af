using System;
namespace pellelia
{
    partial class TutorialSetupPanel
    {
		private System.ComponentModel.Container components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region 元件設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
			this.cbx_Express = new pellelia.MyComboBox();
			this.lbl_Express_Title = new System.Windows.Forms.Label();
			this.lbl_Express_Description = new System.Windows.Forms.Label();
			this.cbx_Customize = new pellelia.MyComboBox();
			this.lbl_Customize_Title = new System.Windows.Forms.Label();
			this.lbl_Customize_Description = new System.Windows.Forms.Label();
			this.pbx_Illustration.BackgroundImage = ImageResourceManager.GetImage("tutorialsetup_bg");
			this.pbx_Illustration.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			// 
			// pbx_Illustration
			// 
			this.pbx_Illustration.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 0), (int)(DPIAware.DpiRate() * 0));
			this.pbx_Illustration.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 284), (int)(DPIAware.DpiRate() * 500));
			pbx_Illustration.Visible = false;
			this.lbl_Title.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 300), (int)(DPIAware.DpiRate() * 30));
			this.lbl_Title.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 400), (int)(DPIAware.DpiRate() * 50));
			this.lbl_Title.Text = LocalizedText.TutorialSetupTitle;
			this.llb_Description.Location = new System.Drawing.Point(lbl_Title.Left, lbl_Title.Bottom);
			this.llb_Description.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 400), (int)(DPIAware.DpiRate() * 60));
			this.llb_Description.Text = LocalizedText.TutorialSetupDescription;
			// 
			// cbx_Express
			//
			cbx_Express.BackColor = System.Drawing.Color.Transparent;
			cbx_Express.Location = new System.Drawing.Point(lbl_Title.Left, (int)(DPIAware.DpiRate() * 170));
			cbx_Express.Name = "cbx_Express";
			cbx_Express.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 18), (int)(DPIAware.DpiRate() * 18));
			cbx_Express.TabIndex = 1;
			cbx_Express.EnableChanged += new Action<bool>(cbx_Express_EnableChanged);
			// 
			// lbl_Express_Title
			// 
			lbl_Express_Title.BackColor = System.Drawing.Color.Transparent;
			lbl_Express_Title.Font = MyFont.Regular();
			lbl_Express_Title.ForeColor = MyColor.Black;
			lbl_Express_Title.Location = new System.Drawing.Point(cbx_Express.Right, cbx_Express.Top);
			lbl_Express_Title.Name = "lbl_Express_Title";
			lbl_Express_Title.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 382), (int)(DPIAware.DpiRate() * 20));
			lbl_Express_Title.TabStop = false;
			lbl_Express_Title.Text = LocalizedText.TutorialSetupExpressTitle;
			lbl_Express_Title.Click += new System.EventHandler(lbl_Express_Click);
			// 
			// lbl_Express_Description
			// 
			lbl_Express_Description.BackColor = System.Drawing.Color.Transparent;
			lbl_Express_Description.Font = MyFont.Regular();
			lbl_Express_Description.ForeColor = MyColor.Black;
			lbl_Express_Description.Location = new System.Drawing.Point(lbl_Express_Title.Left, lbl_Express_Title.Bottom);
			lbl_Express_Description.Name = "lbl_Express_Description";
			lbl_Express_Description.Size = new System.Drawing.Size(lbl_Express_Title.Width, (int)(DPIAware.DpiRate() * 40));
			lbl_Express_Description.TabStop = false;
			lbl_Express_Description.Text = LocalizedText.TutorialSetupExpressDescription;
			lbl_Express_Description.Click += new System.EventHandler(lbl_Express_Click);
			// 
			// cbx_Customize
			//
			cbx_Customize.BackColor = System.Drawing.Color.Transparent;
			cbx_Customize.Location = new System.Drawing.Point(lbl_Title.Left, (int)(DPIAware.DpiRate() * 240));
			cbx_Customize.Name = "cbx_Customize";
			cbx_Customize.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 18), (int)(DPIAware.DpiRate() * 18));
			cbx_Customize.TabIndex = 2;
			cbx_Customize.EnableChanged += new Action<bool>(cbx_Customize_EnableChanged);
			// 
			// lbl_Customize_Title
			// 
			lbl_Customize_Title.BackColor = System.Drawing.Color.Transparent;
			lbl_Customize_Title.Font = MyFont.Regular();
			lbl_Customize_Title.ForeColor = MyColor.Black;
			lbl_Customize_Title.Location = new System.Drawing.Point(cbx_Customize.Right, cbx_Customize.Top);
			lbl_Customize_Title.Name = "lbl_Customize_Title";
			lbl_Customize_Title.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 382), (int)(DPIAware.DpiRate() * 20));
			lbl_Customize_Title.TabStop = false;
			lbl_Customize_Title.Text = LocalizedText.TutorialSetupCustomizeTitle;
			lbl_Customize_Title.Click += new EventHandler(lbl_Customize_Click);
			// 
			// lbl_Customize_Description
			// 
			lbl_Customize_Description.BackColor = System.Drawing.Color.Transparent;
			lbl_Customize_Description.Font = MyFont.Regular();
			lbl_Customize_Description.ForeColor = MyColor.Black;
			lbl_Customize_Description.Location = new System.Drawing.Point(lbl_Customize_Title.Left, lbl_Customize_Title.Bottom);
			lbl_Customize_Description.Name = "lbl_Customize_Description";
			lbl_Customize_Description.Size = new System.Drawing.Size(lbl_Customize_Title.Width, (int)(DPIAware.DpiRate() * 40));
			lbl_Customize_Description.TabStop = false;
			lbl_Customize_Description.Text = LocalizedText.TutorialSetupCustomizeDescription;
			lbl_Customize_Description.Click += new System.EventHandler(lbl_Customize_Click);
			// 
			// TutorialSetup
			// 
			this.BackColor = MyColor.BackColor;
			this.BackgroundImage = ImageResourceManager.GetImage("tutorialsetup_bg");
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(cbx_Express);
			this.Controls.Add(lbl_Express_Title);
			this.Controls.Add(lbl_Express_Description);
			this.Controls.Add(cbx_Customize);
			this.Controls.Add(lbl_Customize_Title);
			this.Controls.Add(lbl_Customize_Description);
			this.DoubleBuffered = true;
			this.Name = "TutorialSetupPanel";
			this.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 730), (int)(DPIAware.DpiRate() * 500));
			this.ResumeLayout(false);
        }

        #endregion

		private MyComboBox cbx_Express;
		private System.Windows.Forms.Label lbl_Express_Title;
		private System.Windows.Forms.Label lbl_Express_Description;
		private MyComboBox cbx_Customize;
		private System.Windows.Forms.Label lbl_Customize_Title;
		private System.Windows.Forms.Label lbl_Customize_Description;
    }
}
