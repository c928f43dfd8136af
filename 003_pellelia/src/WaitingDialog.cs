/*
 * Shows a modal busy indicator made of two borderless windows at the same spot: the WaitingDialog
 * form itself and an inner layout form that carries the title, the description and an animated
 * picture. ShowWaiting positions both windows, shows the outer form and starts a timer that cycles
 * through eight images. It then opens the layout form with ShowDialog, which blocks the caller
 * until CloseWaiting sets its DialogResult. The labels and picture box are added to the layout
 * form each time it is shown and removed again by CloseWaiting, so the pair can be shown
 * repeatedly. Sizes and positions are scaled by DPIAware.DpiRate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

public partial class WaitingDialog : Form
{
    private Label lbl_Title;
    private Label lbl_Description;
    private PictureBox pbx_Wait;
    private Form frm_Layout;
    private Timer tmr_Rotate;
    /// <summary>
    /// Index of the image currently shown; RotateWaiting advances it with wrap-around.
    /// </summary>
    private int mImageRotateIndex;
    private List<Image> mImageRotateList;

    private static string mBackgroundImageName = "small_dialogdialog";

    /// <summary>
    /// A null owner makes SetOwner look up the main window by title. If any step throws, the
    /// finally block disposes the half-built form and the exception still reaches the caller.
    /// </summary>
    public WaitingDialog(Form owner)
    {
        bool success = false;
        try
        {
            this.Initialize();

            this.SetOwner(owner);
            this.SetBackgroundImage();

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
                base.Dispose(true);
            }
        }
    }

    public void ShowWaiting()
    {
        // Calling again while the dialog is visible does nothing, so ShowDialog is not attempted a
        // second time on the open layout form.
        if (!Visible)
        {
            SetLocation();

            Show();

            tmr_Rotate.Start();

            // Code after ShowWaiting runs only once CloseWaiting has closed the layout form, so
            // CloseWaiting has to be reached through an event handled while the dialog is up.
            frm_Layout.ShowDialog();
        }
    }

    public void CloseWaiting()
    {
        // Removing the controls pairs with LayoutShown, which adds them again on the next show.
        // Setting DialogResult on the modal layout form closes it and lets ShowDialog return.
        frm_Layout.Controls.Clear();
        frm_Layout.DialogResult = DialogResult.Cancel;

        tmr_Rotate.Stop();

        Hide();
    }

    private void Initialize()
    {
        this.lbl_Title = new System.Windows.Forms.Label();
        this.lbl_Description = new System.Windows.Forms.Label();
        this.pbx_Wait = new System.Windows.Forms.PictureBox();

        this.frm_Layout = new System.Windows.Forms.Form();

        this.tmr_Rotate = new System.Windows.Forms.Timer();

        this.SuspendLayout();

        // 
        // lbl_Title
        // 
        this.lbl_Title.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
        this.lbl_Title.Font = MyFont.Regular(11.5f);
        this.lbl_Title.ForeColor = System.Drawing.Color.FromArgb(235, 235, 235);
        // The title's vertical offset and height use fixed values for each DPI rate instead of
        // scaling. At rate 1 the label sits at y 21 with height 20, and at 1.5 at y 34 with height
        // 27; any other rate gets 43 and 36. At rate 1.5 the x offset is (int)(86 * 1.5) = 129.
        this.lbl_Title.Location = new System.Drawing.Point((int)(86 * DPIAware.DpiRate()), DPIAware.DpiRate() == 1 ? 21 : (DPIAware.DpiRate() == 1.5 ? 34 : 43));
        this.lbl_Title.Name = "lbl_Title";
        this.lbl_Title.Size = new System.Drawing.Size((int)(301 * DPIAware.DpiRate()), DPIAware.DpiRate() == 1 ? 20 : (DPIAware.DpiRate() == 1.5 ? 27 : 36));
        this.lbl_Title.TabStop = false;
        this.lbl_Title.Text = LocalizedText.AlririoPortal;
        this.lbl_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

        // 
        // lbl_Description
        // 
        this.lbl_Description.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
        this.lbl_Description.Font = MyFont.Regular(10f);
        this.lbl_Description.ForeColor = MyColor.Black;
        this.lbl_Description.Location = new System.Drawing.Point((int)(127 * DPIAware.DpiRate()), (int)(60 * DPIAware.DpiRate()));
        this.lbl_Description.Name = "lbl_Description";
        this.lbl_Description.Size = new System.Drawing.Size((int)(320 * DPIAware.DpiRate()), (int)(120 * DPIAware.DpiRate()));
        this.lbl_Description.Text = LocalizedText.Waiting;
        this.lbl_Description.TabStop = false;

        // 
        // pbx_Wait
        // 
        this.pbx_Wait.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
        this.pbx_Wait.BackgroundImageLayout = ImageLayout.Stretch;
        this.pbx_Wait.Location = new System.Drawing.Point((int)(45 * DPIAware.DpiRate()), (int)(55 * DPIAware.DpiRate()));
        this.pbx_Wait.Name = "pbx_Wait";
        this.pbx_Wait.Size = new System.Drawing.Size((int)(72 * DPIAware.DpiRate()), (int)(72 * DPIAware.DpiRate()));
        this.pbx_Wait.TabStop = false;

        // 
        // frm_Layout
        // 
        this.frm_Layout.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.frm_Layout.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        // Lime together with the TransparencyKey below makes the layout form's bare background
        // see-through, so only its controls show over the outer form.
        this.frm_Layout.BackColor = System.Drawing.Color.Lime;
        this.frm_Layout.ClientSize = new System.Drawing.Size((int)(487 * DPIAware.DpiRate()), (int)(306 * DPIAware.DpiRate()));
        this.frm_Layout.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.frm_Layout.Name = "frm_Layout";
        // Making this dialog the owner keeps the layout window in front of it.
        this.frm_Layout.Owner = this;
        this.frm_Layout.ShowIcon = false;
        this.frm_Layout.ShowInTaskbar = false;
        this.frm_Layout.Text = "frm_Layout";
        this.frm_Layout.TransparencyKey = System.Drawing.Color.Lime;
        // Controls are added on Shown rather than here, because CloseWaiting removes them each
        // time.
        this.frm_Layout.Shown += new System.EventHandler(this.LayoutShown);

        // 
        // tmr_Rotate
        // 
        this.tmr_Rotate.Interval = 100;
        this.tmr_Rotate.Tick += new System.EventHandler(this.RotateWaiting);

        // 
        // WaitingDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Lime;
        this.ClientSize = new System.Drawing.Size((int)(487 * DPIAware.DpiRate()), (int)(306 * DPIAware.DpiRate()));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "WaitingDialog";
        // Manual start position lets SetLocation choose where the dialog appears.
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Text = LocalizedText.AlririoPortal + this.Name;
        this.ResumeLayout(false);
    }

    private void SetOwner(Form owner)
    {
        if (owner == null)
        {
            // With no owner given, the top-level window titled AlririoCloud is used. If it is not
            // found, FromHandle returns null and the dialog has no owner.
            IntPtr handle = Module1.FindWindowW(null, LocalizedText.AlririoCloud);
            Owner = (Form)Form.FromHandle(handle);
        }
        else
        {
            Owner = owner;
        }
    }

    private void SetLocation()
    {
        Rectangle area = new Rectangle();

        // The owner's bounds are used only while the owner is visible; otherwise the dialog is
        // centred in the screen working area.
        if (Owner != null && Owner.Visible)
        {
            Size ownerSize = Owner.Size;
            Point ownerLocation = Owner.Location;
            Rectangle ownerRect = new Rectangle(ownerLocation, ownerSize);
            area = ownerRect;
        }
        else
        {
            area = SystemInformation.WorkingArea;
        }

        // Centring example: an area from Top 0 to Bottom 1040 with a height of 306 gives (0 + 734)
        // / 2 = 367.
        Top = (area.Top + (area.Bottom - Height)) / 2;
        Left = (area.Left + (area.Right - Width)) / 2;

        Size formSize = Size;
        Point formLocation = Location;
        Rectangle formRect = new Rectangle(formLocation, formSize);
        // If centring on the owner pushes part of the dialog off the working area, the dialog is
        // centred on the working area instead.
        if (!(SystemInformation.WorkingArea).Contains(formRect))
        {
            area = SystemInformation.WorkingArea;
            Top = (area.Top + (area.Bottom - Height)) / 2;
            Left = (area.Left + (area.Right - Width)) / 2;
        }

        Invalidate(area);

        IntPtr frmHwnd = this.frm_Layout.Handle;
        // Reads the layout form's window style (index -16) and rewrites it. The XOR toggles the
        // top two bits and the OR then forces bit 30 back on, so the net effect is bit 31 toggled
        // and bit 30 set. Reading Handle also creates the window if it does not exist yet.
        UInt32 frmFlags = (UInt32)(Module1.GetWindowLongW(frmHwnd.ToInt32(), -16) ^ -1073741824 | 1073741824);
        IntPtr frmFlgHwnd = this.frm_Layout.Handle;
        Module1.SetWindowLongW(frmFlgHwnd.ToInt32(), -16, (Int32)frmFlags);

        Point frmPosition = Location;
        // The layout form is placed at the dialog's own location so the two windows line up.
        frm_Layout.Location = frmPosition;
    }

    private void LayoutShown(object o, EventArgs e)
    {
        frm_Layout.Controls.Add(lbl_Title);
        frm_Layout.Controls.Add(lbl_Description);
        frm_Layout.Controls.Add(pbx_Wait);
    }

    private void RotateWaiting(object o, EventArgs e)
    {
        // Example: with eight images, index 7 gives (7 + 1) % 8 = 0, which wraps to the first
        // image. Starting from 0, the first tick shows index 1, and the box has no image until
        // then.
        int index = (mImageRotateIndex + 1) % mImageRotateList.Count;
        mImageRotateIndex = index;
        pbx_Wait.Image = mImageRotateList[index];
    }
}
