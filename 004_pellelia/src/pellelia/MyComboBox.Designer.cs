namespace pellelia
{
    partial class MyComboBox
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
			this.SuspendLayout();
			// 
			// MyComboBox
			// 
			this.BackColor = MyColor.BackColor;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.DoubleBuffered = true;
			this.Name = "MyComboBox";
			this.Size = new System.Drawing.Size(730, 500);
			this.ResumeLayout(false);
        }

        #endregion
    }
}
