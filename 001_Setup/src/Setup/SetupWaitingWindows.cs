/*
 * Shows a progress window during setup, driven by static fields that other code sets. Load copies
 * the title, description and form name once, so they must be set before the form loads, then
 * starts a 25 ms timer. Each tick moves the bar one step toward CurrentProcessMax, capped at 100.
 * Once Finish is set, the next tick fills the bar and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Setup
{
    public partial class SetupWaitingWindows : Form
    {
        public static string FormName = "";
        public static string WaitingDescription = "";
        public static string WaitingTitle = "";
        /// <summary>
        /// Ceiling for the bar. With 40 and a 25 ms tick, the bar reaches 40 after 40 ticks, about
        /// one second, then waits until the ceiling rises.
        /// </summary>
        public static int CurrentProcessMax = 0;
        public static bool debugMode = false;
        public static bool Finish = false;
        public SetupWaitingWindows()
        {
            Application.DoEvents();
            InitializeComponent();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager("Setup.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            this.Icon = (Icon)resources.GetObject("AlririoCloud_Docs");
        }

        private void SetupWaitingWindows_Load(object sender, System.EventArgs e)
        {
            Application.DoEvents();
            WaitingTimer.Enabled = true;
            this.WaitingProgressBar.Minimum = 0;
            this.WaitingProgressBar.Maximum = 100;
            this.WaitingDescriptionLabel.Text = WaitingDescription;
            this.WaitingLabel.Text = WaitingTitle;
            this.Text = FormName;

        }

        private void WaitingTimer_Tick(object sender, EventArgs e)
        {
            Application.DoEvents();
            if (this.WaitingProgressBar.Value < CurrentProcessMax && this.WaitingProgressBar.Value < 100)
            {
                this.WaitingProgressBar.Value += 1;
            }
            if (Finish)
            {
                // Filling the bar first lets the FormClosing check below allow the close.
                this.WaitingProgressBar.Value = 100;
                this.Close();
            }
        }

        private void InstallBtn_Click(object sender, EventArgs e)
        {
          
        }

        private void SetupWaitingWindows_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void SetupWaitingWindows_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels every close, from the user or from code, until the bar is full, unless
            // debugMode is set.
            if (this.WaitingProgressBar.Value != 100 && !debugMode)
            {
                e.Cancel = true;
            }
        }
    }
}
