/*
 * Implements a borderless frame form that sits behind a separate DialogBoxControl window holding
 * the text and buttons. The frame keeps the control window matched to its own position and size,
 * and it moves the pair together when dragged with the mouse. The user's choice arrives through
 * the control window's OnGetDialogResult callback and is stored in mResult. StartControlWindow
 * restyles the control window and shows it modally over the frame, then closes the frame when that
 * modal loop ends. The static Show helpers and ShowErrorMessage each build a box, show it and
 * return mResult; ShowErrorMessage chooses the title and buttons by matching the message text.
 */
namespace pellelia {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class CMyMessageBox : Form {
        /// <summary>
        /// Separate window that displays the content; created in the constructor and released in
        /// ReleaseResources.
        /// </summary>
        public DialogBoxControl controlwindow;
        private Container components;
        private Form mOwner;
        private dlButtonOK dlButtonOKHandler;
        /// <summary>
        /// Set by GetDialogResult and read by callers after ShowDialogBox returns.
        /// </summary>
        public DialogResult mResult;
        /// <summary>
        /// Non-zero while the left button is held; the drag handlers use it as a flag.
        /// </summary>
        protected int m_bMouseDown;
        protected Point mouseDownLocation;
        protected DialogType m_dialogtype;
        /// <summary>
        /// Path reapplied through SetBitmap from WndProc.
        /// </summary>
        protected string m_szBitmapPath;
        protected bool mIsWaitingBox;

        public CMyMessageBox(MsgBoxBtnType buttonStyle) {
            bool initialized = false;
            // If InitializeComponent or creating the control window throws, the finally block
            // disposes the partly built form before the exception propagates.
            try {
                this.InitializeComponent();
                // Both the frame and the control window raise LocationChange, so moving either one
                // snaps the control window back onto the frame.
                this.LocationChanged += new EventHandler(this.LocationChange);
                this.controlwindow = new DialogBoxControl(buttonStyle);
                this.controlwindow.LocationChanged += new EventHandler(this.LocationChange);
                this.mIsWaitingBox = false;
                initialized = true;
            }
            finally {
                if (!initialized) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Closes the control window on the form's own UI thread. From another thread it posts
        /// InvokeCloseWindows with BeginInvoke and returns without waiting; on the UI thread it
        /// runs the close directly.
        /// </summary>
        public void CloseWindows() {
            Action method = new Action(this.InvokeCloseWindows);
            if (this.InvokeRequired) {
                this.BeginInvoke(method);
            }
            else {
                method();
            }
        }

        private void ReleaseResources() {
            // Unhooks LocationChange, stops the timer and closes the control window. The field is
            // then nulled, so InvokeCloseWindows and a repeated call skip it.
            if (this.controlwindow != null) {
                this.controlwindow.LocationChanged -= new EventHandler(this.LocationChange);
                this.controlwindow.StopTimer();
                this.controlwindow.Close();
                this.controlwindow = null;
            }
            this.MouseUp -= new MouseEventHandler(this.panel1_MouseUp);
            this.MouseDown -= new MouseEventHandler(this.panel1_MouseDown);
            this.MouseMove -= new MouseEventHandler(this.panel1_MouseMove);
            IContainer components = this.components;
            if (components != null) {
                components.Dispose();
            }
        }

        /// <summary>
        /// Client size scales with DPIAware.DpiRate(). At a rate of 1.5, the 630 by 387 base
        /// becomes 945 by 580, because the cast truncates 580.5. The mouse handlers hooked here
        /// make the whole frame draggable.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            SizeF scaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleDimensions = scaleDimensions;
            this.AutoScaleMode = AutoScaleMode.Font;
            Size size = new Size((int) (DPIAware.DpiRate() * 630.0), (int) (DPIAware.DpiRate() * 387.0));
            this.ClientSize = size;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "CMyMessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = LocalizedText.AlririoPortal + "MessageBox";
            this.MouseUp += new MouseEventHandler(this.panel1_MouseUp);
            this.MouseDown += new MouseEventHandler(this.panel1_MouseDown);
            this.MouseMove += new MouseEventHandler(this.panel1_MouseMove);
            this.ResumeLayout(false);
        }

        private void InvokeCloseWindows() {
            // Copies the field to a local so the null check and the Close call see the same
            // reference, even if ReleaseResources nulls the field in between.
            DialogBoxControl controlwindow = this.controlwindow;
            if (controlwindow != null) {
                controlwindow.Close();
            }
        }

        private void LocationChange(object o, EventArgs e) {
            // Only properties that differ are written, so the control window ends with the frame's
            // left, top and size.
            if (this.controlwindow.Left != this.Left) {
                this.controlwindow.Left = this.Left;
            }
            if (this.controlwindow.Top != this.Top) {
                this.controlwindow.Top = this.Top;
            }
            Size size = this.Size;
            if (this.controlwindow.Size != size) {
                size = this.Size;
                this.controlwindow.Size = size;
            }
        }

        public event dlButtonOK dlButtonOKEvent {
            // Synchronized locks the instance while a handler is combined or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                this.dlButtonOKHandler = (dlButtonOK) Delegate.Combine(this.dlButtonOKHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                this.dlButtonOKHandler = (dlButtonOK) Delegate.Remove(this.dlButtonOKHandler, value);
            }
        }

        [SpecialName]
        protected void raise_dlButtonOKEvent() {
            // Takes a snapshot of the delegate before the null check, so removing a handler
            // between the check and the call cannot leave a null to invoke.
            dlButtonOK handler = this.dlButtonOKHandler;
            if (handler != null) {
                handler();
            }
        }

        public void ShowDialogBox(string szMsg) {
            // Shows an info box with the portal title and the normal layout.
            this.ShowDialogBox(szMsg, LocalizedText.AlririoPortal, DlgIconType.info, DialogType.normal);
        }

        /// <summary>
        /// If a window whose title is the AlririoCloud text is found, it becomes the owner. The
        /// cast assumes the handle belongs to a Form in this process. If no such window is found,
        /// mOwner keeps whatever value it had before.
        /// </summary>
        public void ShowDialogBox(string szMsg, string szTitle, DlgIconType type, DialogType dtype) {
            IntPtr hwnd = Module1.FindWindowW(null, LocalizedText.AlririoCloud);
            if (hwnd != IntPtr.Zero) {
                this.mOwner = (Form) Control.FromHandle(hwnd);
            }
            this.ShowDialogBox(szMsg, szTitle, type, dtype, this.mOwner);
        }

        public void ShowWaitingBox() {
            // Marks the box as a waiting box, then shows the localized waiting text with the wait
            // icon.
            this.mIsWaitingBox = true;
            this.ShowDialogBox(LocalizedText.Waiting, LocalizedText.AlririoPortal, DlgIconType.wait, DialogType.normal);
        }

        /// <summary>
        /// Requires controlwindow to exist. It rewrites the control window's style, aligns it with
        /// the frame, makes the frame its owner and shows it. The frame is shown modelessly and the
        /// control window modally, and base.Close runs only after that modal dialog returns.
        /// </summary>
        public void StartControlWindow(DialogType dtype) {
            this.m_dialogtype = dtype;
            IntPtr handle = this.controlwindow.Handle;
            // XOR with -1073741824 (0xC0000000) flips bits 31 and 30, and the OR then forces bit
            // 30 on. Example: 0x80000000 becomes 0x40000000, and 0 becomes 0xC0000000.
            uint style = (uint) ((Module1.GetWindowLongW(handle.ToInt32(), -16) ^ -1073741824) | 0x40000000);
            handle = this.controlwindow.Handle;
            Module1.SetWindowLongW(handle.ToInt32(), -16, (int) style);
            this.controlwindow.Left = this.Left;
            this.controlwindow.Top = this.Top;
            Size size = this.Size;
            this.controlwindow.Size = size;
            this.controlwindow.Owner = this;
            this.controlwindow.BringToFront();
            // Adds GetDialogResult to the control window's callback. That method stores the choice
            // and closes the control window, which ends ShowDialog below.
            this.controlwindow.OnGetDialogResult = (Action<DialogResult>) Delegate.Combine(this.controlwindow.OnGetDialogResult, new Action<DialogResult>(this.GetDialogResult));
            this.Show();
            IntPtr msgProcWindow = Module1.FindWindowW(null, "Alririo TS MsgProc ");
            // If a visible window with this exact title exists, the control window is made
            // non-topmost.
            if ((msgProcWindow.ToInt32() != 0) && (Module1.IsWindowVisible(msgProcWindow.ToInt32()) != 0)) {
                this.controlwindow.TopMost = false;
            }
            this.controlwindow.ShowDialog();
            base.Close();
        }

        public void ShowMask(int bShow, ValueType ptMask) {
        }

        public void SetText(string msg) {
            // Replaces the displayed text through the control window.
            this.controlwindow.SetMsg(msg);
        }

        public int ProgressValue {
            set {
            }
        }

        public static DialogResult Show(string szMsg, string szTitle, DlgIconType type, DialogType dtype, [MarshalAs(UnmanagedType.U1)] bool bShowMask, ValueType ptMask, MsgBoxBtnType buttonStyle, Form owner) {
            // Each Show overload creates a new box, shows it and returns its mResult.
            CMyMessageBox box = new CMyMessageBox(buttonStyle);
            box.ShowDialogBox(szMsg, szTitle, type, dtype, owner);
            return box.mResult;
        }

        public static DialogResult Show(string szMsg, string szTitle, DlgIconType type, DialogType dtype, [MarshalAs(UnmanagedType.U1)] bool bShowMask, ValueType ptMask, MsgBoxBtnType buttonStyle) {
            CMyMessageBox box = new CMyMessageBox(buttonStyle);
            // Without an explicit owner, the four-argument ShowDialogBox looks up the owner window
            // by its title.
            box.ShowDialogBox(szMsg, szTitle, type, dtype);
            return box.mResult;
        }

        public static DialogResult Show(string message, DlgIconType iconType, MsgBoxBtnType buttontType, Form owner) {
            CMyMessageBox box = new CMyMessageBox(buttontType);
            box.ShowDialogBox(message, LocalizedText.AlririoPortal, iconType, DialogType.normal, owner);
            return box.mResult;
        }

        public static DialogResult Show(string msg) {
            return Show(msg, LocalizedText.AlririoPortal, DlgIconType.info, DialogType.normal, false, null, MsgBoxBtnType.Ok);
        }

        public static DialogResult ShowErrorMessage(string errorMessage) {
            // Titles are chosen by exact, case-sensitive ordinal comparison against known
            // localized texts. The first match wins, an unmatched message keeps the portal title,
            // and both device-limit messages map to the same title.
            string szTitle = LocalizedText.AlririoPortal;
            MsgBoxBtnType buttonStyle = MsgBoxBtnType.Ok;
            DialogType dialogType = DialogType.normal;
            if (string.Equals(errorMessage, LocalizedText.AboutDescription)) {
                szTitle = LocalizedText.AboutAlririoCloud;
            }
            else if (string.Equals(errorMessage, LocalizedText.LinkMoreDeviceDescription)) {
                szTitle = LocalizedText.LinkMoreDeviceTitle;
            }
            else if (string.Equals(errorMessage, LocalizedText.MetroLostConnectionTryAgain)) {
                szTitle = LocalizedText.ConnectionLostTitle;
            }
            else if (string.Equals(errorMessage, LocalizedText.MsgSSLError)) {
                szTitle = LocalizedText.MetroCorrectTime;
            }
            else if (string.Equals(errorMessage, LocalizedText.MsgAlririoIDorPasswordIsIncorrect)) {
                szTitle = LocalizedText.MsgAlririoIDorPasswordIsIncorrectTitle;
            }
            else if (string.Equals(errorMessage, LocalizedText.MsgPasswordIncorrect)) {
                szTitle = LocalizedText.MsgPasswordIncorrect;
            }
            else if (string.Equals(errorMessage, LocalizedText.IdUnavaiableDescription)) {
                szTitle = LocalizedText.IdUnavaiableTitle;
            }
            else if (string.Equals(errorMessage, LocalizedText.MsgDeviceMaxLimited)) {
                szTitle = LocalizedText.TooManyDevice;
            }
            else if (string.Equals(errorMessage, LocalizedText.MsgAllDeviceMaxLimited)) {
                szTitle = LocalizedText.TooManyDevice;
            }
            else if (string.Equals(errorMessage, LocalizedText.MsgCheckYourEmailBox)) {
                szTitle = LocalizedText.AlririoIDNotActivated;
            }
            else if (string.Equals(errorMessage, LocalizedText.MsgInvalidEmail)) {
                szTitle = LocalizedText.Conflict;
            }
            // Only the unhandled-error text, followed by two newlines and the send-feedback
            // prompt, switches to the mid layout with SendReport and Cancel buttons; every other
            // message gets a single Ok button.
            string feedbackMessage = (LocalizedText.MsgUnhandledError + Environment.NewLine + Environment.NewLine) + LocalizedText.ReportSendFeedback;
            if (string.Equals(errorMessage, feedbackMessage)) {
                dialogType = DialogType.mid;
                buttonStyle = MsgBoxBtnType.SendReportCancel;
            }
            return Show(errorMessage, szTitle, DlgIconType.error, dialogType, false, null, buttonStyle);
        }

        protected void GetDialogResult(DialogResult result) {
            // Stores the result before closing the control window, so the value is in place when
            // its ShowDialog returns.
            this.mResult = result;
            this.controlwindow.Close();
        }

        protected void ChangeVisible(object sender, EventArgs e) {
        }

        protected void panel1_MouseDown(object sender, MouseEventArgs e) {
            // Records the press point in client coordinates; only the left button starts a drag.
            Point point = new Point(e.X, e.Y);
            this.mouseDownLocation = point;
            if (e.Button == MouseButtons.Left) {
                this.m_bMouseDown = 1;
            }
        }

        protected void panel1_MouseMove(object sender, MouseEventArgs e) {
            // Client coordinates stay relative to the moving frame, so each delta is the step
            // since the last move. Example: pressed at (10,10) with the pointer now at (15,12),
            // the frame moves 5 right and 2 down.
            if (this.m_bMouseDown != 0) {
                int x = e.X;
                int y = e.Y;
                int deltaX = x - this.mouseDownLocation.X;
                int deltaY = y - this.mouseDownLocation.Y;
                this.Left += deltaX;
                this.Top += deltaY;
                // Centres the control window on the frame. Example: a 630-wide frame and a
                // 600-wide control window put it 15 pixels in from the frame's left edge.
                int offsetX = (this.Width - this.controlwindow.Width) / 2;
                this.controlwindow.Left = this.Left + offsetX;
                int offsetY = (this.Height - this.controlwindow.Height) / 2;
                this.controlwindow.Top = this.Top + offsetY;
            }
        }

        protected void panel1_MouseUp(object sender, MouseEventArgs e) {
            // Any button release ends the drag.
            this.m_bMouseDown = 0;
        }

        protected override void WndProc(ref Message m) {
            // On message 0x218 with wParam 0x12, which the log text names WM_POWERBROADCAST, the
            // bitmap is set again. Every message, handled or not, still reaches the base WndProc.
            if (m.Msg == 0x218) {
                IntPtr wParam = m.WParam;
                if (wParam.ToInt32() == 0x12) {
                    Logger.Instance.WriteLine(("MyMessageBox::WndProc " + "WM_POWERBROADCAST, SetBitmap again.").ToString());
                    this.SetBitmap(this.m_szBitmapPath);
                }
            }
            base.WndProc(ref m);
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (!disposing) {
                base.Dispose(false);
            }
            else {
                // The try makes base.Dispose(true) run even if ReleaseResources throws.
                try {
                    this.ReleaseResources();
                }
                finally {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Parameterless delegate type behind dlButtonOKEvent.
        /// </summary>
        public delegate void dlButtonOK();
    }
}
