/*
 * Creates a borderless form that is hidden from the taskbar. Right after creation, it changes the
 * window's extended style through Win32 calls and applies a named bitmap.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace pellelia
{
    public partial class DialogMask : Form
    {
        public DialogMask()
        {
            InitializeComponent();

            unsafe
            {
                // Reading Handle creates the native window. In C#, ^ binds tighter than |, so the
                // current style is XORed with the first mask and then ORed with the second. Every
                // bit of the second mask ends up set, and the one bit found only in the first mask
                // is flipped.
                uint Val = (uint)(Module1.GetWindowLongW(Handle.ToInt32(), Module1.GWL_EXSTYLE) ^ 0xC0080000 | 0x40080000);
                Module1.SetWindowLongW(Handle.ToInt32(), Module1.GWL_EXSTYLE, (int)Val);
            }
            SetBitmap("box_shadow");
        }
        #region Windows Form Designer generated code
        private IContainer components;
        private void fml()
        {
            IContainer container = this.components;
            if (container == null)
                return;
            container.Dispose();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DialogMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DialogMask";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "DialogMask";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Releases the components container through fml, then the base form. The finally block
        /// makes sure base.Dispose(true) runs even if that step throws.
        /// </summary>
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    fml();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
        #endregion
    }
}
