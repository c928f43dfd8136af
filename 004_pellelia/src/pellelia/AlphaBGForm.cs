/*
 * Shows a borderless layered background window and keeps another form centered on it as an owned,
 * child-styled window. Initial sets the layered and style bits, picks a culture-specific image
 * name and centers the window on the working area. SetControlledWindow then attaches the
 * foreground form. Mouse drags on this form, or drags forwarded from elsewhere, move it and
 * re-center the controlled form, and visibility changes are mirrored onto that form. WndProc ends
 * the program on a session-end query and redraws the bitmap on a UI state update.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Globalization;

namespace pellelia
{
    public partial class AlphaBGForm : Form
    {
        private const int GWL_STYLE = -16;
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_LAYERED = 0x80000;
        private const int WS_MINIMIZEBOX = 0x20000;
        private const int WS_MAXIMIZEBOX = 0x10000;
        private const int WS_CHILD = 0x40000000;
        /// <summary>
        /// XORed into the controlled form's style in SetControlledWindow.
        /// </summary>
        private const int ExcludeStyle = unchecked((int)0xC0010000);
        private const int FromBorder = WS_CHILD;
        private const int CS_DBLCLKS = 0x8;
        private const int WM_QUERYENDSESSION = 0x11;
        private const int WM_CHANGEUISTATE = 0x218;
        private const int UPDATEUISTATE = 18;

        [DllImport("user32.dll", EntryPoint = "GetWindowLongW")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongW")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        private System.ComponentModel.Container components = null;
        private Form mLayoutForm = null;
        private bool mIsMouseDown = false;
        private bool mIsSystemShutDown = false;
        private bool mIsSupportMinize = false;
        private Point mMouseDownLocation;
        /// <summary>
        /// Kept so WndProc can redraw the same culture-adjusted bitmap later.
        /// </summary>
        private string mImgaeName;

        public AlphaBGForm(string imageName, string CaptionTitle, bool isSupportMinized)
        {
            try
            {
                Initial(imageName, CaptionTitle, isSupportMinized);
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        public AlphaBGForm(string imageName, string CaptionTitle)
        {
            try
            {
                Initial(imageName, CaptionTitle, false);
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Must run before this form's visibility changes, since FormVisibleChanged uses
        /// mLayoutForm without a null check.
        /// </summary>
        public void SetControlledWindow(Form layoutForm)
        {
            mLayoutForm = layoutForm;

            IntPtr layoutFormHandler = layoutForm.Handle;
            // Because & binds tighter than |, this is the style XOR ExcludeStyle with the maximize
            // bit cleared and WS_CHILD then set; reading Handle creates the window if it does not
            // exist yet.
            uint layoutFromStyle = unchecked((uint)((GetWindowLong(layoutFormHandler, GWL_STYLE) ^ ExcludeStyle) & ~WS_MAXIMIZEBOX | FromBorder));
            SetWindowLong(layoutFormHandler, GWL_STYLE, unchecked((int)layoutFromStyle));

            RestoreControlWindowLocation();
            // An owned form stays in front of its owner and is minimized and closed along with it.
            mLayoutForm.Owner = this;
        }

        // form moved
        public void panel1_MouseDown(object o, MouseEventArgs e)
        {
            Point pt = e.Location;
            // Stored for every button, so drag offsets are measured from where the press happened.
            mMouseDownLocation = pt;

            if (e.Button == MouseButtons.Left)
            {
                mIsMouseDown = true;
            }
        }

        // form moved
        public void panel1_MouseMove(object o, MouseEventArgs e)
        {
            if (mIsMouseDown)
            {
                // Shifts the form by the pointer's movement since the press: with Left 100 and a
                // press at X 20, moving to X 30 gives 100 - 20 + 30 = 110.
                int diffX = Left - mMouseDownLocation.X;
                Left = e.X + diffX;

                int diffY = this.Top - mMouseDownLocation.Y;
                Top = e.Y + diffY;

                // Keeps the controlled form centered after each move.
                RestoreControlWindowLocation();
            }
        }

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
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #region override windows message handler
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_QUERYENDSESSION) // system is shutdown
            {
                // Sets the flag and starts program exit, yet the message still falls through to
                // base.WndProc below.
                mIsSystemShutDown = true;
                Logger.Instance.WriteLine(Logger.Category.MSG, "Receive WM_QUERYENDSESSION to exit program");
                UtilFuncs.ExitProgram();
            }
            else if (m.Msg == WM_CHANGEUISTATE)
            {
                IntPtr wParam = m.WParam;
                int wparam = wParam.ToInt32();
                // Only this wParam value triggers a redraw; other UI state changes go straight to
                // the base handler.
                if (wparam == UPDATEUISTATE)
                {
                    SetBitmap(mImgaeName);
                }
            }
            base.WndProc(ref m);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;
                // Applied whenever the window handle is created, adding the minimize box and
                // double-click notifications on top of the base parameters.
                param.Style |= WS_MINIMIZEBOX;
                param.ClassStyle |= CS_DBLCLKS;

                return param;
            }
        }
        #endregion override windows message handler

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AlphaBGForm
            SizeF afSizeF = new SizeF(6F, 13F);
            this.AutoScaleDimensions = afSizeF;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "AlphaBGForm";
            this.RightToLeftLayout = true;
            this.LocationChanged += new System.EventHandler(this.FormLocationChanged);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            this.VisibleChanged += new EventHandler(FormVisibleChanged);
            this.ResumeLayout(false);
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        private void Initial(string imageName, string CaptionTitle, bool isSupportMinized)
        {
            InitializeComponent();
            this.Text = CaptionTitle;

            #region layered window style
            int exStyle = GetWindowLong(this.Handle, GWL_EXSTYLE);
            exStyle |= WS_EX_LAYERED;
            SetWindowLong(this.Handle, GWL_EXSTYLE, exStyle);

            int ntSyle;
            ntSyle = GetWindowLong(this.Handle, GWL_STYLE);
            ntSyle &= ~WS_MAXIMIZEBOX;
            SetWindowLong(this.Handle, GWL_STYLE, ntSyle);
            #endregion

            CultureInfo uiCultureInfo = MUISetting2.GetUICulture2();
            // Only other images get a culture suffix: under UI culture zh-Hant, "abc" becomes
            // "abc_cht", while "help_box_bg2" keeps its name.
            if (imageName != "help_box_bg2")
            {
                if (uiCultureInfo.Name.ToLower() == "zh-hant")
                {
                    imageName += "_cht";
                }
                else if (uiCultureInfo.Name.ToLower() == "zh-chs")
                {
                    imageName += "_chs";
                }
            }
            mImgaeName = imageName;

            SetBitmap(imageName);

            // set uniform form location
            Rectangle sysAreaRect = SystemInformation.WorkingArea;
            // Centers on the working area's size, not its origin: a 1920 by 1040 area and an 800
            // by 600 form give Top 220 and Left 560.
            Top = (sysAreaRect.Height - Height) / 2;
            Left = (sysAreaRect.Width - Width) / 2;
            Invalidate(sysAreaRect);

            mIsSystemShutDown = false;
            mIsSupportMinize = isSupportMinized;
        }

        private void RestoreControlWindowLocation()
        {
            Form layoutForm = mLayoutForm;
            if (layoutForm != null)
            {
                // Integer halves of the size difference: an 800-wide background and a 758-wide
                // form give diffX 21, so the form sits 21 pixels in.
                int diffX = (Width - layoutForm.Width) / 2;
                mLayoutForm.Left = Left + diffX;
                int diffY = (Height - mLayoutForm.Height) / 2;
                mLayoutForm.Top = Top + diffY;
            }
        }

        private void FormVisibleChanged(object o, EventArgs e)
        {
            bool isVisiable = true;
            // Mirrors this form's visibility onto the controlled form.
            if (Visible == isVisiable)
            {
                mLayoutForm.Show();
            }
            else
            {
                mLayoutForm.Hide();
            }
        }

        private void FormLocationChanged(object o, EventArgs e)
        {
            // Undoes any maximize, so the background keeps its fixed size.
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
        }
    }
}
