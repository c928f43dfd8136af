/*
 * Hosts a help window made of two forms: a HelpForm holding the content and an AlphaBGForm drawing
 * the layered background behind it. The host stays invisible, with zero opacity and no taskbar
 * button, and builds both children during construction. It binds the help form to the background,
 * which centers and owns it. The help form's title mouse events go to the background's drag
 * handlers, so dragging the title moves both, and isAutoExist decides what closing a child does.
 */
using System.Windows.Forms;
using AutoUpdate;

public class HelpBGForm : Form
{
    private System.ComponentModel.Container components = null;

    private HelpForm mHelpForm;
    private pellelia.AlphaBGForm mAlphaForm;
    /// <summary>
    /// When true, closing either child form ends the whole application instead of only this window.
    /// </summary>
    private bool isAutoExist;
    public HelpBGForm(string APTitle, int DeptId, bool isAutoExit, string AppIconPath)
    {
        try
        {
            isAutoExist = isAutoExit;
            InitializeComponent(APTitle, DeptId, AppIconPath);
        }
        catch
        {
            // Releases whatever was built before the failure, then rethrows the original
            // exception.
            Dispose(true);
            throw;
        }
    }
    public HelpBGForm(string APTitle, int DeptId, bool isAutoExit)
    {
        try
        {
            isAutoExist = isAutoExit;
            InitializeComponent(APTitle, DeptId, null);
        }
        catch
        {
            Dispose(true);
            throw;
        }
    }

    /// <summary>
    /// Restores both forms from a minimized state before raising the help form above the
    /// background.
    /// </summary>
    public void MyBringToFront()
    {
        mAlphaForm.WindowState = FormWindowState.Normal;
        mHelpForm.WindowState = FormWindowState.Normal;
        mHelpForm.BringToFront();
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent(string APTitle, int DeptId, string AppIconPath)
    {
        this.SuspendLayout();
        //
        // HelpBGForm
        //
        System.Drawing.SizeF afSizeF = new System.Drawing.SizeF(8F, 16F);
        this.AutoScaleDimensions = afSizeF;
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Name = "HelpBGForm";
        this.Text = "HelpBGForm";
        System.Drawing.Size dstSize = new System.Drawing.Size((int)(DPIAware.DpiRate() * 758d), (int)(DPIAware.DpiRate() * 567d));
        this.ClientSize = dstSize;
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Opacity = 0d;
        System.Drawing.Size formSize = new System.Drawing.Size((int)(DPIAware.DpiRate() * 758d), (int)(DPIAware.DpiRate() * 567d));
        this.Size = formSize;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.ResumeLayout(false);

        #region create help form handler
        mHelpForm = new HelpForm(APTitle, DeptId, AppIconPath);
        mHelpForm.TitleMouseUpEvent += OnHelpFormTitleMouseUp;
        mHelpForm.TitleMouseDownEvent += OnHelpFormTitleMouseDown;
        mHelpForm.TitleMouseMoveEvent += OnHelpFormTitleMouseMove;
        mHelpForm.Closevent += OnHelpFormClosed;
        mHelpForm.Minimizevent += OnHelpFormMinimized;
        #endregion

        #region create alpha blend background from
        mAlphaForm = new pellelia.AlphaBGForm("help_box_bg2", APTitle + " " + LocalizedText.HelpItem + " ", true);
        mAlphaForm.SetControlledWindow(mHelpForm);
        mAlphaForm.FormClosed += OnAlphaFormClosed;
        #endregion
        this.Load += OnFormLoaded;
    }

    private void OnFormLoaded(object sender, System.EventArgs e)
    {
        // Runs on this form's Load, so the children appear only once the host is shown.
        mHelpForm.Show();
        mAlphaForm.Show();
    }

    private void OnHelpFormClosed()
    {
        if (isAutoExist)
        {
            System.Windows.Forms.Application.Exit();
        }
        else
        {
            // Closing the background also raises OnAlphaFormClosed, which closes this form as
            // well.
            mAlphaForm.Close();
            this.Close();
        }
    }
    private void OnAlphaFormClosed(object sender, FormClosedEventArgs e)
    {
        if (isAutoExist)
        {
            System.Windows.Forms.Application.Exit();
        }
        else
        {
            Logger.Instance.WriteLine("Close Help Form UI");
            this.Close();
        }
    }

    private void OnHelpFormMinimized()
    {
        mAlphaForm.WindowState = FormWindowState.Minimized;
        this.WindowState = FormWindowState.Minimized;
    }


    private void OnHelpFormTitleMouseUp(object sender, MouseEventArgs e)
    {
        mAlphaForm.panel1_MouseUp(sender, e);
    }

    private void OnHelpFormTitleMouseDown(object sender, MouseEventArgs e)
    {
        mAlphaForm.panel1_MouseDown(sender, e);
    }

    private void OnHelpFormTitleMouseMove(object sender, MouseEventArgs e)
    {
        mAlphaForm.panel1_MouseMove(sender, e);
    }
    #endregion Windows Form Designer generated code

}
