/*
 * Defines an empty 284 by 253 pixel Windows Forms window. Its constructor calls
 * InitializeComponent, which sets size and font scaling between SuspendLayout and ResumeLayout.
 */
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;

namespace pellelia
{
    public class ResourceForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components;
    
        public ResourceForm()
        { 
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourceForm));
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 253);
            this.Name = "ResourceForm";
            this.Text = "ResourceForm";
            this.ResumeLayout(false);

        }
        
        /// <summary>
        /// Disposes the component container only on explicit disposal, then lets the base Form
        /// release its resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
