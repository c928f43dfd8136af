/*
 * Shows a borderless waiting dialog with an animated spinner, centred over an owner window or the
 * screen. Two forms work together: the dialog itself sits underneath, and frm_Layout, which it
 * owns and which is keyed transparent on lime, holds the title, description and spinner and is
 * shown modally. ShowWaiting positions both forms, starts the 100 ms timer that cycles the eight
 * spinner frames, and blocks in frm_Layout.ShowDialog until CloseWaiting ends that modal loop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public partial class WaitingDialog : Form
{
    private static string mBackgroundImageName = "small_dialogdialog";

    private const int GWL_STYLE = -16;
    private const uint WS_POPUP = 0x80000000;
    private const uint WS_CHILD = 0x40000000;

    private Label lbl_Title;
    private Label lbl_Description;
    private PictureBox pbx_Wait;
    private Form frm_Layout;
    private System.Windows.Forms.Timer tmr_Rotate;

    int mImageRotateIndex;
    List<Image> mImageRotateList;

    /// <summary>
    /// If any setup step throws, the finally block disposes the half-built form before the
    /// exception leaves the constructor.
    /// </summary>
    public WaitingDialog(Form owner)
    {
        bool success = false;
        try
        {
            this.Initialize();
            this.SetOwner(owner);
            this.SetBackgroundImage();

            // The order of frames in this list is the spin order; RotateWaiting works with any
            // non-zero count.
            mImageRotateIndex = 0;
            mImageRotateList = new List<Image>();
            mImageRotateList.Add(ImageResourceManager.GetImage("icon_processing01"));
            mImageRotateList.Add(ImageResourceManager.GetImage("icon_processing02"));
            mImageRotateList.Add(ImageResourceManager.GetImage("icon_processing03"));
            mImageRotateList.Add(ImageResourceManager.GetImage("icon_processing04"));
            mImageRotateList.Add(ImageResourceManager.GetImage("icon_processing05"));
            mImageRotateList.Add(ImageResourceManager.GetImage("icon_processing06"));
            mImageRotateList.Add(ImageResourceManager.GetImage("icon_processing07"));
            mImageRotateList.Add(ImageResourceManager.GetImage("icon_processing08"));
            success = true;
        }
        finally
        {
            if (!success)
            {
                this.Dispose(true);
            }
        }
    }

    public void ShowWaiting()
    {
        // A dialog that is already visible is left alone, so repeated calls do not stack a second
        // modal loop.
        if (!this.Visible)
        {
            this.SetLocation();
            this.Show();
            this.tmr_Rotate.Start();
            // ShowDialog blocks here until frm_Layout's DialogResult is set, so CloseWaiting has
            // to run from a handler or an Invoke that is processed during this modal loop.
            this.frm_Layout.ShowDialog();
        }
    }
    public void CloseWaiting()
    {
        // Controls.Clear removes the controls without disposing them, so LayoutShown can add the
        // same ones again on the next ShowWaiting. Setting DialogResult closes the modal
        // frm_Layout and lets ShowDialog return.
        this.frm_Layout.Controls.Clear();
        this.frm_Layout.DialogResult = DialogResult.Cancel;
        this.tmr_Rotate.Stop();
        this.Hide();
    }

    private void Initialize()
    {
        this.lbl_Title = new System.Windows.Forms.Label();
        this.lbl_Description = new System.Windows.Forms.Label();
        this.pbx_Wait = new System.Windows.Forms.PictureBox();
        this.frm_Layout = new System.Windows.Forms.Form();
        this.tmr_Rotate = new System.Windows.Forms.Timer();
        this.SuspendLayout();


        this.lbl_Title.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
        this.lbl_Title.Font = MyFont.Regular(11.5F);
        this.lbl_Title.ForeColor = System.Drawing.Color.FromArgb(235, 235, 235);
        // Only rates of exactly 1 and 1.5 get their own y values; any other rate, such as 1.25 or
        // 2, gets the third value, so y is 43 for both.
        this.lbl_Title.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 86), DPIAware.DpiRate() == 1 ? 21 : (DPIAware.DpiRate() == 1.5 ? 34 : 43));
        this.lbl_Title.Name = "lbl_Title";
        this.lbl_Title.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 301), DPIAware.DpiRate() == 1 ? 20 : (DPIAware.DpiRate() == 1.5 ? 27 : 36));
        this.lbl_Title.TabStop = false;
        this.lbl_Title.Text = LocalizedText.AlririoPortal;
        this.lbl_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

        this.lbl_Description.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
        this.lbl_Description.Font = MyFont.Regular(10F);
        this.lbl_Description.ForeColor = MyColor.Black;
        this.lbl_Description.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 127), (int)(DPIAware.DpiRate() * 60));
        this.lbl_Description.Name = "lbl_Description";
        this.lbl_Description.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 320), (int)(DPIAware.DpiRate() * 120));
        this.lbl_Description.Text = LocalizedText.Waiting;
        this.lbl_Description.TabStop = false;

        this.pbx_Wait.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
        this.pbx_Wait.BackgroundImageLayout = ImageLayout.Stretch;
        this.pbx_Wait.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 45), (int)(DPIAware.DpiRate() * 55));
        this.pbx_Wait.Name = "pbx_Wait";
        this.pbx_Wait.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 72), (int)(DPIAware.DpiRate() * 72));
        this.pbx_Wait.TabStop = false;

        this.frm_Layout.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.frm_Layout.AutoScaleMode = AutoScaleMode.Font;
        // Lime is also the TransparencyKey, so areas of the layout form that are not painted over
        // show whatever lies beneath.
        this.frm_Layout.BackColor = System.Drawing.Color.Lime;
        this.frm_Layout.ClientSize = new System.Drawing.Size((int)(DPIAware.DpiRate() * 487), (int)(DPIAware.DpiRate() * 306));
        this.frm_Layout.FormBorderStyle = FormBorderStyle.None;
        this.frm_Layout.Name = "frm_Layout";
        this.frm_Layout.Owner = this;
        this.frm_Layout.ShowIcon = false;
        this.frm_Layout.ShowInTaskbar = false;
        this.frm_Layout.Text = "frm_Layout";
        this.frm_Layout.TransparencyKey = System.Drawing.Color.Lime;
        // The controls are added only when the layout form is shown, not during setup.
        this.frm_Layout.Shown += new EventHandler(this.LayoutShown);

        this.tmr_Rotate.Interval = 100;
        this.tmr_Rotate.Tick += new EventHandler(this.RotateWaiting);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Lime;
        this.ClientSize = new System.Drawing.Size((int)(DPIAware.DpiRate() * 487), (int)(DPIAware.DpiRate() * 306));
        this.FormBorderStyle = FormBorderStyle.None;
        this.Name = "WaitingDialog";
        this.StartPosition = FormStartPosition.Manual;
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Text = LocalizedText.AlririoPortal + this.Name;

        this.ResumeLayout(false);
    }

    private void SetOwner(Form owner)
    {
        if (owner == null)
        {
            // Control.FromHandle returns null for a handle that belongs to no control in this
            // process, so the dialog can end up with no owner.
            IntPtr mainWindow = Module1.FindWindowW(null, LocalizedText.AlririoCloud);
            this.Owner = Control.FromHandle(mainWindow) as Form;
        }
        else
        {
            this.Owner = owner;
        }
    }

    private unsafe void SetLocation()
    {
        Rectangle workScreen = new Rectangle();
        // Example: with a 1920x1040 work area at the origin and a dialog height of 306, Top is (0
        // + 1040 - 306) / 2 = 367.
        if (Owner != null && Owner.Visible)
        {
            workScreen = new Rectangle(Owner.Location, Owner.Size);
        }
        else
        {
            workScreen = SystemInformation.WorkingArea;
        }
        this.Top = (workScreen.Top + workScreen.Bottom - this.Height) / 2;
        this.Left = (workScreen.Left + workScreen.Right - this.Width) / 2;

        Rectangle rec = new Rectangle(Location, Size);
        // If centring on the owner puts any part of the dialog outside the primary work area, the
        // dialog is re-centred on the work area instead.
        if (!SystemInformation.WorkingArea.Contains(rec))
        {
            workScreen = SystemInformation.WorkingArea;
            this.Top = (workScreen.Top + workScreen.Bottom - this.Height) / 2;
            this.Left = (workScreen.Left + workScreen.Right - this.Width) / 2;
        }

        this.Invalidate(workScreen);
        int windowLongPtr = Module1.GetWindowLongW(frm_Layout.Handle.ToInt32(), GWL_STYLE);
        // XOR flips both WS_POPUP and WS_CHILD, then OR forces WS_CHILD on. As a result WS_CHILD
        // is always set, and WS_POPUP ends up the opposite of its current state.
        uint new_value = ((uint)windowLongPtr ^ (WS_POPUP | WS_CHILD)) | WS_CHILD;
        Module1.SetWindowLongW(frm_Layout.Handle.ToInt32(), GWL_STYLE, (int)new_value);
        // The layout form takes the dialog's position so the two forms stay aligned.
        frm_Layout.Location = Location;
    }

    private void LayoutShown(object o, EventArgs e)
    {
        this.frm_Layout.Controls.Add(this.lbl_Title);
        this.frm_Layout.Controls.Add(this.lbl_Description);
        this.frm_Layout.Controls.Add(this.pbx_Wait);
    }
    private void RotateWaiting(object o, EventArgs e)
    {
        // Example: with eight frames, index 7 wraps to (7 + 1) % 8 = 0. Because the index starts
        // at 0, the first tick shows frame 1, not frame 0.
        int imageIndex = (mImageRotateIndex + 1) % mImageRotateList.Count;
        this.mImageRotateIndex = imageIndex;
        pbx_Wait.Image = mImageRotateList[imageIndex];
    }
}
