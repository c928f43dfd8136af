/*
 * Animated busy indicator: a timer swaps the background image through eight numbered frames, using
 * the 72 or 24 variant chosen at construction. Disposing the container also disposes the timer.
 */
using System;
using System.Windows.Forms;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

namespace pellelia
{
    public class ctlLoadingIcon : UserControl
    {
		private ComponentResourceManager resourceMgr;
		
        private System.Windows.Forms.Timer tmrLoading;
        private iconSize miSize;
        private int iCount;
        private string imageName;

        /// <summary>
        /// miSize is stored before InitializeComponent because that method reads it to pick the
        /// control size.
        /// </summary>
        public ctlLoadingIcon(iconSize iSize)
        {
            this.miSize = iSize;

            this.InitializeComponent();
        }

        /// <summary>
        /// Size scales by DpiRate: at a rate of 1.5 a large icon is 108 px square, and a small one
        /// truncates 36.75 to 36.
        /// </summary>
        private void InitializeComponent()
        {
            this.resourceMgr = new ComponentResourceManager(typeof(ResourceForm));
            this.components = new System.ComponentModel.Container();
            this.tmrLoading = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tmrLoading
            // 
            this.tmrLoading.Enabled = true;
            this.tmrLoading.Tick += new System.EventHandler(this.tmrLoading_Tick);
            // 
            // ctlLoadingIcon
            // 
            this.Name = "ctlLoadingIcon";
            this.ResumeLayout(false);
            Color col = Color.Transparent;
            this.BackColor = col;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Load += new System.EventHandler(this.ctlLoadingIcon_Load);
            if (this.miSize == iconSize.Large)
            {
                Size iconSize = new Size((int)(DPIAware.DpiRate() * 72), (int)(DPIAware.DpiRate() * 72));
                this.Size = iconSize;
            }
            else
            {
                Size iconSize = new Size((int)(DPIAware.DpiRate() * 24.5), (int)(DPIAware.DpiRate() * 24.5));
                this.Size = iconSize;
            }
        }

        private void tmrLoading_Tick(object sender, EventArgs e)
        {
            this.BackgroundImage = null;
            this.imageName = string.Empty;
            if (this.miSize == iconSize.Large)
            {
                this.imageName = this.imageName + "ic_loading_72_0" + Convert.ToString(this.iCount);
            }
            else
            {
                this.imageName = this.imageName + "ic_loading_24_0" + Convert.ToString(this.iCount);
            }
            this.BackgroundImage = ImageResourceManager.GetImage(this.imageName);

            // Counter runs 1 to 8 then wraps, so frame 08 is followed by frame 01.
            if (this.iCount == 8)
            {
                this.iCount = 1;
            }
            else
            {
                this.iCount++;
            }
        }
        private void ctlLoadingIcon_Load(object sender, EventArgs e)
        {
            this.iCount = 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

       private IContainer components;
    }
}
