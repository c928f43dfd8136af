/*
 * Shows a borderless hosted RefreshForm centered over a borderless TranslucentDialog that draws a
 * bitmap. ShowDialogBox changes the dialog's window bits, passes fileName to SetBitmap and centers
 * the dialog on the working area. StartLayoutForm then changes the hosted form's style bits,
 * centers it over the dialog, shows the dialog and runs the form modally, closing the dialog
 * afterward. Dragging with the left button moves both windows, and LocationChanged gives the
 * hosted form the dialog's position and size.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace pellelia
{
    /// <summary>
    /// Base for forms hosted by a TranslucentDialog. mParent is set to the dialog just before the
    /// form is shown modally.
    /// </summary>
    public class RefreshForm : Form
    {
        public Form mParent;

        /// <summary>
        /// Does nothing in this base class.
        /// </summary>
        public virtual void RefreshAll()
        {
        }
    }

    public partial class TranslucentDialog : Form
    {
        /// <summary>
        /// Never null after construction, because the constructor throws otherwise.
        /// </summary>
        private RefreshForm mLayoutForm;
        private bool mbMouseDown;
        /// <summary>
        /// Cursor position inside the dialog at the last press, used as the drag anchor.
        /// </summary>
        private Point mouseDownLocation;

        /// <summary>
        /// The hosted form loses its border, icon, taskbar entry and size grip before it is shown.
        /// A null layoutForm, or any earlier throw, leaves bNeedToFree false, so the finally block
        /// disposes the dialog before the exception escapes.
        /// </summary>
        public TranslucentDialog(RefreshForm layoutForm)
        {
            {
                bool bNeedToFree = false;

                try
                {
                    InitializeComponent();

                    if (layoutForm == null)
                        throw new NullReferenceException();

                    this.mLayoutForm = layoutForm;
                    layoutForm.FormBorderStyle = FormBorderStyle.None;
                    layoutForm.ShowIcon = false;
                    layoutForm.ShowInTaskbar = false;
                    layoutForm.SizeGripStyle = SizeGripStyle.Hide;
                    layoutForm.StartPosition = FormStartPosition.CenterScreen;
                    // The layout form's own moves also fire this handler, which leaves the form
                    // where it was placed.
                    layoutForm.LocationChanged += new System.EventHandler(this.TranslucentDialog_LocationChanged);
                    // The title is a fixed tag followed by the hosted form's text.
                    this.Text = "AlririoCloud_Translucent" + mLayoutForm.Text;
                    bNeedToFree = true;
                }
                finally
                {
                    if (!bNeedToFree)
                        base.Dispose(true);
                }
            }

        }

        /// <summary>
        /// Blocks until the hosted form closes, because StartLayoutForm ends in ShowDialog. The
        /// dialog is closed before this method returns.
        /// </summary>
        public unsafe void ShowDialogBox(string fileName, bool bShowMask, ValueType ptMask)
        {
            IntPtr ptrHwnd = this.Handle;
            // ORs 0x80000 into the value at index -20 and keeps its other bits.
            UInt32 uExStyle = (UInt32)(Module1.GetWindowLongW(ptrHwnd.ToInt32(), -20) | 0x80000);
            ptrHwnd = this.Handle;
            int dwLong = Module1.SetWindowLongW(
                        ptrHwnd.ToInt32(),
                        -20,
                        (Int32)uExStyle
                        );

            SetBitmap(fileName);

            Rectangle rcWorkingArea;
            rcWorkingArea = SystemInformation.WorkingArea;
            // Uses only the working area's size. For example, 1920x1040 with a 630x387 dialog
            // gives Top 326 and Left 645.
            this.Top = (rcWorkingArea.Height - this.Height) / 2;
            this.Left = (rcWorkingArea.Width - this.Width) / 2;
            this.Invalidate(rcWorkingArea);

            ptrHwnd = this.Handle;

            Module1.SetWindowPos(
                ptrHwnd.ToInt32(),
                -1,
                0,
                0,
                0,
                0,
                3u
                );

            StartLayoutForm();

        }

        /// <summary>
        /// The dialog's own LocationChanged goes to the same handler as the hosted form's, and the
        /// three mouse handlers implement dragging.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            {
                System.Drawing.SizeF autoScaleDimensions = new SizeF(6f, 13f);
                AutoScaleDimensions = autoScaleDimensions;
                AutoScaleMode = AutoScaleMode.Font;
                System.Drawing.Size clientSize = new Size((int)(DPIAware.DpiRate() * 630), (int)(DPIAware.DpiRate() * 387));
                ClientSize = clientSize;
                FormBorderStyle = FormBorderStyle.None;
                this.Name = "TranslucentDialog";
                ShowIcon = false;
                ShowInTaskbar = false;
                LocationChanged += new System.EventHandler(TranslucentDialog_LocationChanged);
                MouseUp += TranslucentDialog_MouseUp;
                MouseDown += TranslucentDialog_MouseDown;
                MouseMove += TranslucentDialog_MouseMove;
            }
            this.ResumeLayout(false);
        }

        private unsafe void StartLayoutForm()
        {
            IntPtr ptrHwnd = mLayoutForm.Handle;
            // The XOR flips the two top bits and the OR then forces bit 30 on, so bit 31 ends up
            // inverted and bit 30 is always set. For example, 0x80000000 becomes 0x40000000.
            UInt32 uStyle = (UInt32)(Module1.GetWindowLongW(ptrHwnd.ToInt32(), -16) ^ -1073741824 | 1073741824);
            ptrHwnd = mLayoutForm.Handle;
            int dwLong = Module1.SetWindowLongW(
                        ptrHwnd.ToInt32(),
                        -16,
                        (Int32)uStyle
                        );

            int topOffset;
            int leftOffset;
            unchecked
            {
                // Centers horizontally: a 630-wide dialog and a 400-wide form give a leftOffset of
                // 115.
                leftOffset = (this.Width - this.mLayoutForm.Width) / 2;
                this.mLayoutForm.Left = this.Left + leftOffset;
                topOffset = (this.Height - this.mLayoutForm.Height) / 2;
            }
            this.mLayoutForm.Top = this.Top + topOffset;
            // The Owner keeps the hosted form above the dialog.
            this.mLayoutForm.Owner = this;
            this.mLayoutForm.BringToFront();
            // The dialog is shown modelessly first and the form then runs modally, so Close runs
            // only after the form's ShowDialog returns.
            base.Show();
            this.mLayoutForm.mParent = this;
            this.mLayoutForm.ShowDialog();
            Close();

        }

        #region method
        private void TranslucentDialog_LocationChanged(object o, EventArgs e)
        {
            if (o == this.mLayoutForm)
                return;
            // When the dialog moves, the hosted form takes its exact position and size instead of
            // being centered.
            this.mLayoutForm.Left = Left;
            this.mLayoutForm.Top = Top;
            this.mLayoutForm.Size = Size;
        }

        protected void TranslucentDialog_MouseDown(object sender, MouseEventArgs e)
        {
            Point cursorLocation = new Point(e.X, e.Y);
            // The anchor is recorded for any button, but dragging starts only for the left button.
            mouseDownLocation = cursorLocation;
            if (e.Button == MouseButtons.Left)
            {
                mbMouseDown = true;
            }
        }

        protected void TranslucentDialog_MouseUp(object sender, MouseEventArgs e)
        {
            mbMouseDown = false;
        }

        protected void TranslucentDialog_MouseMove(object sender, MouseEventArgs e)
        {
            if (mbMouseDown)
            {
                int posX = e.X;
                int posY = e.Y;
                // e.X is relative to the dialog, so after the form moves by dx the cursor is back
                // over the anchor and each delta is only the new motion. Pressing at 50 and moving
                // to 57 shifts the dialog 7 pixels.
                int dx = posX - mouseDownLocation.X;
                int dy = posY - mouseDownLocation.Y;

                Left += dx;
                Top += dy;

                var form = mLayoutForm;
                if (form != null)
                {
                    int topOffset;
                    int leftOffset;
                    unchecked
                    {
                        // Re-centers the hosted form with the same offsets StartLayoutForm uses.
                        leftOffset = (Width - form.Width) / 2;
                        mLayoutForm.Left = Left + leftOffset;
                        topOffset = (Height - mLayoutForm.Height) / 2;
                    }
                    mLayoutForm.Top = Top + topOffset;
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 536)
            {
                IntPtr wParam = m.WParam;
                wParam.ToInt32();
            }
            base.WndProc(ref m);
        }
        #endregion

        #region dispose

        #region component designer fields
        private System.ComponentModel.Container components;
        #endregion

        /// <summary>
        /// Disposes the components container when there is one, and base.Dispose runs in finally
        /// even if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Container container = components;
                    if (container != null)
                    {
                        container.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(false);
        }

        #endregion
    }
}
