/*
 * Progress dialog driven by static fields that other code updates while it is open. Each
 * one-second tick advances the bar by one toward CurrentProcessMax, capped at 100. Once Finish is
 * true the bar is set to 100 and the form closes. Closing is refused while the bar is below 100
 * unless debugMode is set.
 */
using System;
using System.Windows.Forms;

namespace Setup
{
    public partial class SetupWaitingWindows : Form
    {
        public static String FormName = "";
        public static String WaitingDescription = "";
        public static String WaitingTitle = "";
        public static int CurrentProcessMax = 0;
        public static bool debugMode = false;
        public static bool Finish = false;
       
       

        public SetupWaitingWindows()
        {
            Application.DoEvents();
            InitializeComponent();
        }

        private void SetupWaitingWindows_Load(object sender, EventArgs e)
        {
            Application.DoEvents();
            WaitingTimer.Enabled = true;
            WaitingProgressBar.Minimum = 0;
            WaitingProgressBar.Maximum = 100;
            WaitingDescriptionLabel.Text = WaitingDescription;
            WaitingLabel.Text = WaitingTitle;
            this.ClearFiImg.Image = AOPimg.Image;
            this.Icon = Setup.Properties.Resources.app2;
            this.Text = FormName;
            
        }
    
      
        private void WaitingTimer_Tick(object sender, EventArgs e)
        {
              Application.DoEvents();

              // With CurrentProcessMax at 30 and the bar at 0, the bar reaches 30 after about 30
              // ticks. It then waits there until the maximum is raised or Finish is set.
              if (WaitingProgressBar.Value < SetupWaitingWindows.CurrentProcessMax && WaitingProgressBar.Value < 100)
            {
                  WaitingProgressBar.Value = WaitingProgressBar.Value + 1;
            }

            if (SetupWaitingWindows.Finish == true)
              {
                // Setting 100 first lets the FormClosing check accept this Close.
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
            if (this.WaitingProgressBar.Value != 100)
            {
                if (!debugMode)
                    e.Cancel = true;
            }

        }
    }
}
