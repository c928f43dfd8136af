using System;
namespace pellelia
{
    partial class PicStreamTutorialPanel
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
			this.cbx_EnablePicStream = new pellelia.MyComboBox();
			this.lbl_EnablePicStream = new System.Windows.Forms.Label();
			this.cbx_DisablePicStream = new pellelia.MyComboBox();
			this.lbl_DisablePicStream = new System.Windows.Forms.Label();
			this.lbl_EnableLater = new System.Windows.Forms.Label();
			this.pbx_Illustration.BackgroundImage = ImageResourceManager.GetImage("tutorial_picstream");

			//
			// cbx_EnablePicStream
			//
			cbx_EnablePicStream.BackColor = MyColor.BackColor;
			cbx_EnablePicStream.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 298), (int)(DPIAware.DpiRate() * 391));
			cbx_EnablePicStream.Name = "cbx_EnablePicStream";
			cbx_EnablePicStream.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 18), (int)(DPIAware.DpiRate() * 18));
			cbx_EnablePicStream.TabIndex = 1;
			cbx_EnablePicStream.EnableChanged += new Action<bool>(cbx_EnablePicStream_EnableChanged);
			// 
			// lbl_EnablePicStream
			// 
			lbl_EnablePicStream.AutoSize = true;
			lbl_EnablePicStream.BackColor = MyColor.BackColor;
			lbl_EnablePicStream.Font = MyFont.Regular();
			lbl_EnablePicStream.ForeColor = MyColor.Black;
			lbl_EnablePicStream.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 314), (int)(DPIAware.DpiRate() * 390));
			lbl_EnablePicStream.Name = "lbl_EnablePicStream";
			lbl_EnablePicStream.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 670), (int)(DPIAware.DpiRate() * 12));
			lbl_EnablePicStream.TabStop = false;
			lbl_EnablePicStream.Text = LocalizedText.PicStreamTutorialEnable;
			lbl_EnablePicStream.Click += new EventHandler(lbl_EnablePicStream_Click);
			// 
			// cbx_DisablePicStream
			//
			cbx_DisablePicStream.BackColor = MyColor.BackColor;
			cbx_DisablePicStream.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 298), (int)(DPIAware.DpiRate() * 417));
			cbx_DisablePicStream.Name = "cbx_DisablePicStream";
			cbx_DisablePicStream.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 18), (int)(DPIAware.DpiRate() * 18));
			cbx_DisablePicStream.TabIndex = 2;
			cbx_DisablePicStream.EnableChanged += new Action<bool>(cbx_DisablePicStream_EnableChanged);
			// 
			// lbl_DisablePicStream
			// 
			lbl_DisablePicStream.AutoSize = true;
			lbl_DisablePicStream.BackColor = MyColor.BackColor;
			lbl_DisablePicStream.Font = MyFont.Regular();
			lbl_DisablePicStream.ForeColor = MyColor.Black;
			lbl_DisablePicStream.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 314), (int)(DPIAware.DpiRate() * 416));
			lbl_DisablePicStream.Name = "lbl_DisablePicStream";
			lbl_DisablePicStream.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 670), (int)(DPIAware.DpiRate() * 12));
			lbl_DisablePicStream.TabStop = false;
			lbl_DisablePicStream.Text = LocalizedText.DontNeedIt;
			lbl_DisablePicStream.Click += new EventHandler(lbl_DisablePicStream_Click);
			// 
			// lbl_EnableLater
			// 
			lbl_EnableLater.AutoSize = true;
			lbl_EnableLater.BackColor = MyColor.BackColor;
			lbl_EnableLater.Font = MyFont.Regular(8f);
			lbl_EnableLater.ForeColor = MyColor.Green;
			lbl_EnableLater.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 314), (int)(DPIAware.DpiRate() * 435));
			lbl_EnableLater.Name = "lbl_EnableLater";
			lbl_EnableLater.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 670), (int)(DPIAware.DpiRate() * 30));
			lbl_EnableLater.TabStop = false;
			lbl_EnableLater.Text = LocalizedText.EnableLater;
			// 
			// TutorialPanel
			// 
			this.BackColor = MyColor.BackColor;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.Controls.Add(cbx_EnablePicStream);
			this.Controls.Add(lbl_EnablePicStream);
			this.Controls.Add(cbx_DisablePicStream);
			this.Controls.Add(lbl_DisablePicStream);
			this.Controls.Add(lbl_EnableLater);
			this.DoubleBuffered = true;
			this.Name = "PicStreamTutorialPanel";
			this.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 730), (int)(DPIAware.DpiRate() * 500));
			this.ResumeLayout(false);
        }

        #endregion

		private MyComboBox cbx_EnablePicStream;
		private System.Windows.Forms.Label lbl_EnablePicStream;
		private MyComboBox cbx_DisablePicStream;
		private System.Windows.Forms.Label lbl_DisablePicStream;
		private System.Windows.Forms.Label lbl_EnableLater;
    }
}
