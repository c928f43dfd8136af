using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.ComponentModel;


namespace pellelia
{
    /// <summary>
    /// Summary description for ResourceForm.
    /// </summary>
    public class ResourceForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;

        public ResourceForm()
        {
            //
            // Required for Windows Form Designer support
            //

            try
            {
                InitializeComponent();
            }
            catch
            {
                // Any exception from InitializeComponent is swallowed, so the caller still
                // receives an instance, but one that is already disposed.
                Dispose();
            }


        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
                components.Dispose();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(ResourceForm));
            this.SuspendLayout();
            // 
            // ResourceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 253);
            this.Name = "ResourceForm";
            this.Text = "ResourceForm";
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Managed components are released only on an explicit Dispose, not from the
                // finalizer.
                if (disposing)
                {
                    DisposeComponents();
                }
            }
            finally
            {
                // Called in finally so the base form releases its own resources even if disposing
                // the components throws.
                base.Dispose(disposing);
            }
        }
    }
}
