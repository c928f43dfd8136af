/*
 * License-acceptance dialog whose texts come from static string fields. Load copies them over the
 * designer defaults, so they must be set before the form is shown. Install stays disabled until
 * the accept box is checked. Install or Cancel records a static flag and closes the form, and the
 * caller then reads IsInstall or IsCancel. Closing by the title bar sets neither flag.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;


namespace Setup
{
    public partial class SetupStartWindows : Form
    {
        public static String FormName = "";
        /// <summary>
        /// These flags are static and never reset here, so once set they stay true for the rest of
        /// the process, across new instances.
        /// </summary>
        private static bool ClickInstall = false;
        private static bool ClickCancel = false;

        public static String LicenseNameLabelNote = "";
        public static String IacceptNote = "";
        public static String InstallBtnTxt = "";
        public static String CancelBtnTxt = "";
        public static String EULATxt = "";


        public SetupStartWindows()
        {
            InitializeComponent();
        }
               

        private void AcceptCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            // Install follows the check box both ways, so unchecking it disables Install again.
            if (AcceptCheckBox.Checked)
            {
                InstallBtn.Enabled = true;
            }
            else
            {
                InstallBtn.Enabled = false;
            }
        }

        public static bool IsInstall
        {
            get
            {
                return ClickInstall;
            }
        }

        public static bool IsCancel
        {
            get
            {
                return ClickCancel;
            }
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            ClickCancel = true;
            this.Close();
        }

        private void InstallBtn_Click(object sender, EventArgs e)
        {
            ClickInstall = true;
            this.StartPanel.Visible = false;
            this.Close();
        }

        private void BackBtn_Click(object sender, EventArgs e)
        {
            
        }


        private void WaitingTimer_Tick(object sender, EventArgs e)
        {

        }

        private void SetupStartWindows_Load(object sender, EventArgs e)
        {
            LicenseNameLabel.Text = LicenseNameLabelNote;
            InstallBtn.Text = InstallBtnTxt;
            CancelBtn.Text = CancelBtnTxt;
            label2.Text = IacceptNote;
            this.Text = FormName;
            LicenseAgreementTextBox.Text = EULATxt;
            this.Icon = Setup.Properties.Resources.app2;
        }

        private void LicenseAgreementTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Process.Start hands the clicked link text to the shell, which opens it with the
            // default handler, such as a browser for a URL.
            Process.Start(e.LinkText);
        }
    }
}
