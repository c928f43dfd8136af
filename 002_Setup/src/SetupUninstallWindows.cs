/*
 * Uninstall confirmation dialog. The caller sets the static texts and Load copies them into the
 * controls. Uninstall or Cancel sets a static flag and closes the form, and the caller reads it
 * through IsUninstall or IsCancel. Closing by the title bar sets neither flag.
 */
using System;
using Setup.Properties;
using System.Windows.Forms;
namespace Setup
{
    public partial class SetupUninstallWindows : Form
    {
        /// <summary>
        /// Unlike the button texts and the question, the caption has a non-empty default, so it
        /// shows even if the caller never sets it.
        /// </summary>
        public static String FormName = "clear.fi Photo";
        private static bool ClickUninstall = false;
        private static bool ClickCancel = false;

       

        public static String UninstallBtnTxt = "";
        public static String CancelBtnTxt = "";
        public static String UninstallCheck = "";

        public SetupUninstallWindows()
        {
            InitializeComponent();
        }      

        public static bool IsUninstall
        {
            get
            {
                return ClickUninstall;
            }
        }

        public static bool IsCancel
        {
            get
            {
                return ClickCancel;
            }
        }
     
        private void UninstallBtn_Click(object sender, EventArgs e)
        {
            ClickUninstall = true;
            this.Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            ClickCancel = true;
            this.Close();
        }

        private void SetupUninstallWindows_Load(object sender, EventArgs e)
        {
            label1.Text = UninstallCheck;
            UninstallBtn.Text = UninstallBtnTxt;
            CancelBtn.Text = CancelBtnTxt;
            this.Text = FormName;
            this.Icon = Setup.Properties.Resources.app2;
        }
    }
}
