namespace pellelia
{
    partial class UpdateItem
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.mPicAlririoCloud = new System.Windows.Forms.PictureBox();
            this.mPicBottomLine = new System.Windows.Forms.PictureBox();
            this.mPicDoc = new System.Windows.Forms.PictureBox();
            this.mPicClearFiPhoto = new System.Windows.Forms.PictureBox();
            this.mPicClearFiMedia = new System.Windows.Forms.PictureBox();
            this.mPicCircles = new System.Windows.Forms.PictureBox();
            this.mPicDoc_s = new System.Windows.Forms.PictureBox();
            this.mPicRemoteFile_s = new System.Windows.Forms.PictureBox();
            this.mPicRemoteFile = new System.Windows.Forms.PictureBox();
            this.mProductName = new System.Windows.Forms.Label();
            this.mProductVersion = new System.Windows.Forms.Label();
            this.mProductSize = new System.Windows.Forms.Label();
            this.mPicClearFiPhoto_s = new System.Windows.Forms.PictureBox();
            this.mPicClearFiMedia_s = new System.Windows.Forms.PictureBox();
            this.mPicVideoPlayer_s = new System.Windows.Forms.PictureBox();
            this.mPicAlririoCloud_s = new System.Windows.Forms.PictureBox();
            this.mPicWireless_s = new System.Windows.Forms.PictureBox();
            this.mPicWireless = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.mPicAlririoCloud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicBottomLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicClearFiPhoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicClearFiMedia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicCircles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicDoc_s)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicRemoteFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicRemoteFile_s)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicClearFiMedia_s)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicClearFiPhoto_s)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicVideoPlayer_s)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicAlririoCloud_s)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicWireless_s)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicWireless)).BeginInit();
            this.SuspendLayout();
            // 
            // mPicAlririoCloud
            // 
            this.mPicAlririoCloud.BackColor = System.Drawing.Color.Transparent;
            this.mPicAlririoCloud.Image = ImageResourceManager.GetImage("mPicAlririoCloud.Image");
            this.mPicAlririoCloud.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 56), (int)(DPIAware.DpiRate() * 11));
            this.mPicAlririoCloud.Name = "mPicAlririoCloud";
            this.mPicAlririoCloud.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 32), (int)(DPIAware.DpiRate() * 32));
            this.mPicAlririoCloud.TabIndex = 0;
            this.mPicAlririoCloud.TabStop = false;
            this.mPicAlririoCloud.Visible = false;
            // 
            // mPicBottomLine
            // 
            this.mPicBottomLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.mPicBottomLine.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 0), (int)(DPIAware.DpiRate() * 0));
            this.mPicBottomLine.Name = "mPicBottomLine";
            this.mPicBottomLine.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 647), (int)(1 * DPIAware.DpiRate()));
            this.mPicBottomLine.TabIndex = 3;
            this.mPicBottomLine.TabStop = false;
            // 
            // mPicDoc
            // 
            this.mPicDoc.BackColor = System.Drawing.Color.Transparent;
            this.mPicDoc.Image = ImageResourceManager.GetImage("mPicDoc.Image");
            this.mPicDoc.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 306), (int)(DPIAware.DpiRate() * 11));
            this.mPicDoc.Name = "mPicDoc";
            this.mPicDoc.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 32), (int)(DPIAware.DpiRate() * 32));
            this.mPicDoc.TabIndex = 4;
            this.mPicDoc.TabStop = false;
            this.mPicDoc.Visible = false;
            // 
            // mPicRemoteFile
            // 
            this.mPicRemoteFile.BackColor = System.Drawing.Color.Transparent;
            this.mPicRemoteFile.Image = ImageResourceManager.GetImage("mPicRemoteFile.Image");
            this.mPicRemoteFile.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 306), (int)(DPIAware.DpiRate() * 11));
            this.mPicRemoteFile.Name = "mPicRemoteFile";
            this.mPicRemoteFile.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 32), (int)(DPIAware.DpiRate() * 32));
            this.mPicRemoteFile.TabIndex = 4;
            this.mPicRemoteFile.TabStop = false;
            this.mPicRemoteFile.Visible = false;
            // 
            // mPicClearFiPhoto
            // 
            this.mPicClearFiPhoto.BackColor = System.Drawing.Color.Transparent;
            this.mPicClearFiPhoto.Image = ImageResourceManager.GetImage("mPicClearFiPhoto.Image");
            this.mPicClearFiPhoto.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 251), (int)(DPIAware.DpiRate() * 11));
            this.mPicClearFiPhoto.Name = "mPicClearFiPhoto";
            this.mPicClearFiPhoto.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 32), (int)(DPIAware.DpiRate() * 32));
            this.mPicClearFiPhoto.TabIndex = 5;
            this.mPicClearFiPhoto.TabStop = false;
            this.mPicClearFiPhoto.Visible = false;
            // 
            // mPicClearFiMedia
            // 
            this.mPicClearFiMedia.BackColor = System.Drawing.Color.Transparent;
            this.mPicClearFiMedia.Image = ImageResourceManager.GetImage("mPicClearFiMedia.Image");
            this.mPicClearFiMedia.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 196), (int)(DPIAware.DpiRate() * 11));
            this.mPicClearFiMedia.Name = "mPicClearFiMedia";
            this.mPicClearFiMedia.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 32), (int)(DPIAware.DpiRate() * 32));
            this.mPicClearFiMedia.TabIndex = 6;
            this.mPicClearFiMedia.TabStop = false;
            this.mPicClearFiMedia.Visible = false;
            // 
            // mPicCircles
            // 
            this.mPicCircles.BackColor = System.Drawing.Color.Transparent;
            this.mPicCircles.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 10), (int)(DPIAware.DpiRate() * 14));
            this.mPicCircles.Name = "mPicCircles";
            this.mPicCircles.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 24), (int)(DPIAware.DpiRate() * 24));
            this.mPicCircles.TabIndex = 7;
            this.mPicCircles.TabStop = false;
            this.mPicCircles.Visible = false;
            // 
            // mPicDoc_s
            // 
            this.mPicDoc_s.BackColor = System.Drawing.Color.Transparent;
            this.mPicDoc_s.Image = ImageResourceManager.GetImage("mPicDoc_s.Image");
            this.mPicDoc_s.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 611), (int)(DPIAware.DpiRate() * -2));
            this.mPicDoc_s.Name = "mPicDoc_s";
            this.mPicDoc_s.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 24), (int)(DPIAware.DpiRate() * 24));
            this.mPicDoc_s.TabIndex = 4;
            this.mPicDoc_s.TabStop = false;
            this.mPicDoc_s.Visible = false;
            // 
            // mPicRemoteFile_s
            // 
            this.mPicRemoteFile_s.BackColor = System.Drawing.Color.Transparent;
            this.mPicRemoteFile_s.Image = ImageResourceManager.GetImage("mPicRemoteFile_s.Image");
            this.mPicRemoteFile_s.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 611), (int)(DPIAware.DpiRate() * -2));
            this.mPicRemoteFile_s.Name = "mPicRemoteFile_s";
            this.mPicRemoteFile_s.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 24), (int)(DPIAware.DpiRate() * 24));
            this.mPicRemoteFile_s.TabIndex = 4;
            this.mPicRemoteFile_s.TabStop = false;
            this.mPicRemoteFile_s.Visible = false;
            // 
            // mProductName
            // 
            this.mProductName.AutoSize = true;
            this.mProductName.BackColor = System.Drawing.Color.Transparent;
            this.mProductName.Font = new System.Drawing.Font("Segoe UI", (float)(14 * DPIAware.DpiRate()), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.mProductName.Location = new System.Drawing.Point((int)(101 * DPIAware.DpiRate()), (int)(15 * DPIAware.DpiRate()));
            this.mProductName.Name = "mProductName";
            this.mProductName.Size = new System.Drawing.Size((int)(72 * DPIAware.DpiRate()), (int)(19 * DPIAware.DpiRate()));
            this.mProductName.TabIndex = 1;
            this.mProductName.Text = "Alririo Portal";
            // 
            // mProductVersion
            // 
            this.mProductVersion.AutoSize = true;
            this.mProductVersion.BackColor = System.Drawing.Color.Transparent;
            this.mProductVersion.Font = new System.Drawing.Font("Segoe UI", (float)(14 * DPIAware.DpiRate()), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.mProductVersion.Location = new System.Drawing.Point((int)(372 * DPIAware.DpiRate()), (int)(16 * DPIAware.DpiRate()));
            this.mProductVersion.Name = "mProductVersion";
            this.mProductVersion.Size = new System.Drawing.Size((int)(0 * DPIAware.DpiRate()), (int)(19 * DPIAware.DpiRate()));
            this.mProductVersion.TabIndex = 1;
            // 
            // mProductSize
            // 
            this.mProductSize.AutoSize = true;
            this.mProductSize.BackColor = System.Drawing.Color.Transparent;
            this.mProductSize.Font = new System.Drawing.Font("Segoe UI", (float)(14 * DPIAware.DpiRate()), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.mProductSize.Location = new System.Drawing.Point((int)(521 * DPIAware.DpiRate()), (int)(16 * DPIAware.DpiRate()));
            this.mProductSize.Name = "mProductSize";
            this.mProductSize.Size = new System.Drawing.Size((int)(78 * DPIAware.DpiRate()), (int)(19 * DPIAware.DpiRate()));
            this.mProductSize.TabIndex = 1;
            this.mProductSize.Text = "%size% MB";
            // 
            // mPicClearFiPhoto_s
            // 
            this.mPicClearFiPhoto_s.BackColor = System.Drawing.Color.Transparent;
            this.mPicClearFiPhoto_s.Image = ImageResourceManager.GetImage("mPicClearFiPhoto_s.Image");
            this.mPicClearFiPhoto_s.Location = new System.Drawing.Point((int)(467 * DPIAware.DpiRate()), (int)(1 * DPIAware.DpiRate()));
            this.mPicClearFiPhoto_s.Name = "mPicClearFiPhoto_s";
            this.mPicClearFiPhoto_s.Size = new System.Drawing.Size((int)(24 * DPIAware.DpiRate()), (int)(24 * DPIAware.DpiRate()));
            this.mPicClearFiPhoto_s.TabIndex = 4;
            this.mPicClearFiPhoto_s.TabStop = false;
            this.mPicClearFiPhoto_s.Visible = false;
            // 
            // mPicClearFiMedia_s
            // 
            this.mPicClearFiMedia_s.BackColor = System.Drawing.Color.Transparent;
            this.mPicClearFiMedia_s.Image = ImageResourceManager.GetImage("mPicClearFiMedia_s.Image");
            this.mPicClearFiMedia_s.Location = new System.Drawing.Point((int)(438 * DPIAware.DpiRate()), (int)(1 * DPIAware.DpiRate()));
            this.mPicClearFiMedia_s.Name = "mPicClearFiMedia_s";
            this.mPicClearFiMedia_s.Size = new System.Drawing.Size((int)(24 * DPIAware.DpiRate()), (int)(24 * DPIAware.DpiRate()));
            this.mPicClearFiMedia_s.TabIndex = 4;
            this.mPicClearFiMedia_s.TabStop = false;
            this.mPicClearFiMedia_s.Visible = false;
            // 
            // mPicVideoPlayer_s
            // 
            this.mPicVideoPlayer_s.BackColor = System.Drawing.Color.Transparent;
            this.mPicVideoPlayer_s.Image = ImageResourceManager.GetImage("mPicVideoPlayer_s.Image");
            this.mPicVideoPlayer_s.Location = new System.Drawing.Point((int)(467 * DPIAware.DpiRate()), (int)(1 * DPIAware.DpiRate()));
            this.mPicVideoPlayer_s.Name = "mPicClearFiPhoto_s";
            this.mPicVideoPlayer_s.Size = new System.Drawing.Size((int)(24 * DPIAware.DpiRate()), (int)(24 * DPIAware.DpiRate()));
            this.mPicVideoPlayer_s.TabIndex = 4;
            this.mPicVideoPlayer_s.TabStop = false;
            this.mPicVideoPlayer_s.Visible = false;
            // 
            // mPicAlririoCloud_s
            // 
            this.mPicAlririoCloud_s.BackColor = System.Drawing.Color.Transparent;
            this.mPicAlririoCloud_s.Image = ImageResourceManager.GetImage("mPicAlririoCloud_s.Image");
            this.mPicAlririoCloud_s.Location = new System.Drawing.Point((int)(56 * DPIAware.DpiRate()), (int)(6 * DPIAware.DpiRate()));
            this.mPicAlririoCloud_s.Name = "mPicAlririoCloud_s";
            this.mPicAlririoCloud_s.Size = new System.Drawing.Size((int)(24 * DPIAware.DpiRate()), (int)(27 * DPIAware.DpiRate()));
            this.mPicAlririoCloud_s.TabIndex = 4;
            this.mPicAlririoCloud_s.TabStop = false;
            this.mPicAlririoCloud_s.Visible = false;
            // 
            // mPicWireless_s
            // 
            this.mPicWireless_s.BackColor = System.Drawing.Color.Transparent;
            this.mPicWireless_s.Image = ImageResourceManager.GetImage("mPicWireless_s.Image");
            this.mPicWireless_s.Location = new System.Drawing.Point((int)(605 * DPIAware.DpiRate()), (int)(21 * DPIAware.DpiRate()));
            this.mPicWireless_s.Name = "mPicWireless_s";
            this.mPicWireless_s.Size = new System.Drawing.Size((int)(24 * DPIAware.DpiRate()), (int)(24 * DPIAware.DpiRate()));
            this.mPicWireless_s.TabIndex = 4;
            this.mPicWireless_s.TabStop = false;
            this.mPicWireless_s.Visible = false;
            // 
            // mPicWireless
            // 
            this.mPicWireless.BackColor = System.Drawing.Color.Transparent;
            this.mPicWireless.Image = ImageResourceManager.GetImage("mPicWireless.Image");
            this.mPicWireless.Location = new System.Drawing.Point((int)(354 * DPIAware.DpiRate()), (int)(11 * DPIAware.DpiRate()));
            this.mPicWireless.Name = "mPicWireless";
            this.mPicWireless.Size = new System.Drawing.Size((int)(32 * DPIAware.DpiRate()), (int)(32 * DPIAware.DpiRate()));
            this.mPicWireless.TabIndex = 4;
            this.mPicWireless.TabStop = false;
            this.mPicWireless.Visible = false;
            // 
            // UpdateItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mPicCircles);
            this.Controls.Add(this.mPicClearFiMedia);
            this.Controls.Add(this.mPicClearFiPhoto);
            this.Controls.Add(this.mPicWireless_s);
            this.Controls.Add(this.mPicDoc_s);
            this.Controls.Add(this.mPicRemoteFile);
            this.Controls.Add(this.mPicRemoteFile_s);
            this.Controls.Add(this.mPicAlririoCloud_s);
            this.Controls.Add(this.mPicClearFiPhoto_s);
            this.Controls.Add(this.mPicClearFiMedia_s);
            this.Controls.Add(this.mPicVideoPlayer_s);
            this.Controls.Add(this.mPicWireless);
            this.Controls.Add(this.mPicDoc);
            this.Controls.Add(this.mPicBottomLine);
            this.Controls.Add(this.mProductSize);
            this.Controls.Add(this.mProductVersion);
            this.Controls.Add(this.mProductName);
            this.Controls.Add(this.mPicAlririoCloud);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UpdateItem";
            this.Size = new System.Drawing.Size((int)(647 * DPIAware.DpiRate()), (int)(48 * DPIAware.DpiRate()));
            ((System.ComponentModel.ISupportInitialize)(this.mPicAlririoCloud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicBottomLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicClearFiPhoto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicClearFiMedia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicCircles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicDoc_s)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicRemoteFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicRemoteFile_s)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicClearFiMedia_s)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicClearFiPhoto_s)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicVideoPlayer_s)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicAlririoCloud_s)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicWireless_s)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicWireless)).EndInit();
            this.PerformLayout();

        }

        #endregion
    }
}
