/*
 * Upgrade prompt. Load copies the static caption, the button texts and one version message into
 * the controls. Upgrade or Cancel sets a static flag and closes the form, and the caller reads it
 * through IsUpgrade or IsCancel. The flags are never reset here, so they persist for the process.
 */
using System;
using System.Windows.Forms;

namespace Setup
{
    public partial class SetupUpgradeWindows : Form
    {
        public static String CurrentVersion = "";
        public static String UpgradeVersion = "";       
        public static String FormName = "";

        private static bool ClickUpgrade = false;
        private static bool ClickCancel = false;

        public static String UpgradeBtnTxt = "";
        public static String CancelBtnTxt = "";
        public static string OldVersionToUpgradeVersion = "";
          

        public SetupUpgradeWindows()
        {
            InitializeComponent();
        }

        public static bool IsUpgrade
        {
            get
            {
                return ClickUpgrade;
            }
        }

        public static bool IsCancel
        {
            get
            {
                return ClickCancel;
            }
        }
     

        private void SetupUpgradeWindows_Load(object sender, EventArgs e)
        {            
            UpgradeBtn.Text = UpgradeBtnTxt;
            CancelBtn.Text = CancelBtnTxt;
            this.Icon = Setup.Properties.Resources.app2;
            this.Text = FormName;
            // The right panel shows only this preformatted string, so the caller must compose the
            // old-to-new version text itself. The side-panel labels keep their resource texts.
            OldVersionToUpgradeVersionLabel.Text = OldVersionToUpgradeVersion;

        }
        
        private void UpgradeBtn_Click(object sender, EventArgs e)
        {
            ClickUpgrade = true;
            this.Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            ClickCancel = true;
            this.Close();
        }
    }
}
