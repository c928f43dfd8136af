/*
 * Three wizard steps built on BaseTutorialPanel, each offering two MyComboBox options with
 * clickable labels that act as a mutually exclusive pair. Each constructor builds the controls,
 * centers them horizontally and calls Reset to choose the starting option. When one box reports it
 * became enabled through EnableChanged, its handler sets the partner box to Normal and calls
 * ValidateChoice, which turns btn_Next on only when an accepted state is present. IsEnabled reads
 * the chosen option and, in most cases, only counts it once mClickNext is true; Reset clears that
 * flag again.
 */
namespace pellelia
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  public class DocsTutorialPanel : BaseTutorialPanel
  {
    private MyComboBox cbx_EnableDocs;

    private Label lbl_EnableDocs;

    private MyComboBox cbx_DisableDocs;

    private Label lbl_DisableDocs;

    private Label lbl_EnableLater;

    private Container components;

    public DocsTutorialPanel()
    {
      // If any setup step throws, the half-built control is disposed through the base class and
      // the exception is rethrown, so a failed constructor does not leave its controls unreleased.
      try
      {
        this.InitializeComponent();
        this.lbl_Title.Text = LocalizedText.DocsTutorialTitle;
        this.llb_Description.Text = LocalizedText.DocsTutorialDescription;
        // Centers the checkbox plus the wider of the two labels within the panel width. For
        // example, a width of 730, a box of 18 and a widest label of 300 give (730 - 18 - 300) / 2
        // = 206. The other controls are then placed relative to this box, and the hint label goes
        // under the second label.
        Point point = new Point((this.Width - this.cbx_EnableDocs.Width - Math.Max(this.lbl_EnableDocs.Width, this.lbl_DisableDocs.Width)) / 2, this.cbx_EnableDocs.Top);
        this.cbx_EnableDocs.Location = point;
        Point location = new Point(this.cbx_EnableDocs.Right, this.cbx_EnableDocs.Top);
        this.lbl_EnableDocs.Location = location;
        Point location2 = new Point(this.cbx_EnableDocs.Left, this.cbx_DisableDocs.Top);
        this.cbx_DisableDocs.Location = location2;
        Point location3 = new Point(this.cbx_DisableDocs.Right, this.cbx_DisableDocs.Top);
        this.lbl_DisableDocs.Location = location3;
        Point location4 = new Point(this.lbl_DisableDocs.Left, this.cbx_DisableDocs.Bottom);
        this.lbl_EnableLater.Location = location4;
        this.Reset();
      }
      catch
      {
        base.Dispose(true);
        throw;
      }
    }

    public void Reset()
    {
      // The Office support check decides both the starting selection and whether the user may
      // change it.
      bool support = UtilFuncs.IsOfficeVersionSupport();
      if (support)
      {
        this.cbx_EnableDocs.State = ComboBoxState.Enable;
        this.cbx_DisableDocs.State = ComboBoxState.Normal;
        this.llb_Description.Text = LocalizedText.DocsTutorialDescription;
      }
      else
      {
        // When Office is not supported, the enable box is only shown in View state and the disable
        // box is set to Disable. The description gains a second line with the not-supported
        // notice.
        this.cbx_EnableDocs.State = ComboBoxState.View;
        this.cbx_DisableDocs.State = ComboBoxState.Disable;
        this.llb_Description.Text = LocalizedText.DocsTutorialDescription + Environment.NewLine + LocalizedText.OfficeNotSupport;
      }
      // All four choice controls are disabled together when support is missing, so the preset
      // states from above cannot be changed.
      this.cbx_EnableDocs.Enabled = support;
      this.cbx_DisableDocs.Enabled = support;
      this.lbl_EnableDocs.Enabled = support;
      this.lbl_DisableDocs.Enabled = support;
      // Clearing mClickNext makes IsEnabled report false until the flag is set again.
      this.mClickNext = false;
      this.ValidateChoice();
    }

    public bool IsEnabled
    {
      get
      {
        // Returns true only after mClickNext is set and the enable box is still in Enable state.
        // Before that it returns false whatever is ticked.
        if (this.mClickNext)
        {
          return this.cbx_EnableDocs.State == ComboBoxState.Enable;
        }
        else
        {
          return false;
        }
      }
    }

    private void DisposeComponents()
    {
      if (this.components != null)
      {
        this.components.Dispose();
      }
    }

    /// <summary>
    /// Every position and size is a base pixel value multiplied by DPIAware.DpiRate() and truncated
    /// to int. For example, at a rate of 1.5 the x of 298 becomes 447 and the 18 by 18 box becomes
    /// 27 by 27.
    /// </summary>
    private void InitializeComponent()
    {
      this.cbx_EnableDocs = new MyComboBox();
      this.lbl_EnableDocs = new Label();
      this.cbx_DisableDocs = new MyComboBox();
      this.lbl_DisableDocs = new Label();
      this.lbl_EnableLater = new Label();
      this.pbx_Illustration.BackgroundImage = ImageResourceManager.GetImage("tutorial_docs");
      this.cbx_EnableDocs.BackColor = MyColor.BackColor;
      this.cbx_EnableDocs.Location = new Point((int)((double)DPIAware.DpiRate() * 298.0), (int)((double)DPIAware.DpiRate() * 391.0));
      this.cbx_EnableDocs.Name = "cbx_EnableDocs";
      this.cbx_EnableDocs.Size = new Size((int)((double)DPIAware.DpiRate() * 18.0), (int)((double)DPIAware.DpiRate() * 18.0));
      this.cbx_EnableDocs.TabIndex = 1;
      this.cbx_EnableDocs.EnableChanged = (Action<bool>)Delegate.Combine(this.cbx_EnableDocs.EnableChanged, new Action<bool>(this.cbx_EnableDocs_EnableChanged));
      this.lbl_EnableDocs.AutoSize = true;
      this.lbl_EnableDocs.BackColor = MyColor.BackColor;
      this.lbl_EnableDocs.Font = MyFont.Regular();
      this.lbl_EnableDocs.ForeColor = MyColor.Black;
      this.lbl_EnableDocs.Location = new Point((int)((double)DPIAware.DpiRate() * 314.0), (int)((double)DPIAware.DpiRate() * 390.0));
      this.lbl_EnableDocs.Name = "lbl_EnableDocs";
      this.lbl_EnableDocs.Size = new Size((int)((double)DPIAware.DpiRate() * 670.0), (int)((double)DPIAware.DpiRate() * 12.0));
      this.lbl_EnableDocs.TabStop = false;
      this.lbl_EnableDocs.Text = LocalizedText.DocsTutorialEnable;
      this.lbl_EnableDocs.Click += new EventHandler(this.lbl_EnableDocs_Click);
      this.cbx_DisableDocs.BackColor = MyColor.BackColor;
      this.cbx_DisableDocs.Location = new Point((int)((double)DPIAware.DpiRate() * 298.0), (int)((double)DPIAware.DpiRate() * 417.0));
      this.cbx_DisableDocs.Name = "cbx_DisableDocs";
      this.cbx_DisableDocs.Size = new Size((int)((double)DPIAware.DpiRate() * 18.0), (int)((double)DPIAware.DpiRate() * 18.0));
      this.cbx_DisableDocs.TabIndex = 2;
      this.cbx_DisableDocs.EnableChanged = (Action<bool>)Delegate.Combine(this.cbx_DisableDocs.EnableChanged, new Action<bool>(this.cbx_DisableDocs_EnableChanged));
      this.lbl_DisableDocs.AutoSize = true;
      this.lbl_DisableDocs.BackColor = MyColor.BackColor;
      this.lbl_DisableDocs.Font = MyFont.Regular();
      this.lbl_DisableDocs.ForeColor = MyColor.Black;
      this.lbl_DisableDocs.Location = new Point((int)((double)DPIAware.DpiRate() * 314.0), (int)((double)DPIAware.DpiRate() * 416.0));
      this.lbl_DisableDocs.Name = "lbl_DisableDocs";
      this.lbl_DisableDocs.Size = new Size((int)((double)DPIAware.DpiRate() * 670.0), (int)((double)DPIAware.DpiRate() * 12.0));
      this.lbl_DisableDocs.TabStop = false;
      this.lbl_DisableDocs.Text = LocalizedText.DontNeedIt;
      this.lbl_DisableDocs.Click += new EventHandler(this.lbl_DisableDocs_Click);
      this.lbl_EnableLater.AutoSize = true;
      this.lbl_EnableLater.BackColor = MyColor.BackColor;
      this.lbl_EnableLater.Font = MyFont.Regular(8f);
      this.lbl_EnableLater.ForeColor = MyColor.Green;
      this.lbl_EnableLater.Location = new Point((int)((double)DPIAware.DpiRate() * 314.0), (int)((double)DPIAware.DpiRate() * 435.0));
      this.lbl_EnableLater.Name = "lbl_EnableLater";
      this.lbl_EnableLater.Size = new Size((int)((double)DPIAware.DpiRate() * 670.0), (int)((double)DPIAware.DpiRate() * 30.0));
      this.lbl_EnableLater.TabStop = false;
      this.lbl_EnableLater.Text = LocalizedText.EnableLater;
      this.BackColor = MyColor.BackColor;
      this.BackgroundImageLayout = ImageLayout.Center;
      this.Controls.Add(this.cbx_EnableDocs);
      this.Controls.Add(this.lbl_EnableDocs);
      this.Controls.Add(this.cbx_DisableDocs);
      this.Controls.Add(this.lbl_DisableDocs);
      this.Controls.Add(this.lbl_EnableLater);
      this.DoubleBuffered = true;
      this.Name = "DocsTutorialPanel";
      this.Size = new Size((int)((double)DPIAware.DpiRate() * 730.0), (int)((double)DPIAware.DpiRate() * 500.0));
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Called with true when the enable box becomes enabled. It resets the disable box to Normal
    /// and hides the later-enable hint. ValidateChoice runs whether the value is true or false.
    /// </summary>
    private void cbx_EnableDocs_EnableChanged(bool enabled)
    {
      if (enabled)
      {
        this.cbx_DisableDocs.State = ComboBoxState.Normal;
        this.lbl_EnableLater.Visible = false;
      }
      this.ValidateChoice();
    }

    /// <summary>
    /// Clicking the label only sets the box state and the hint visibility. The partner reset and
    /// the Next button update happen in the EnableChanged handler.
    /// </summary>
    private void lbl_EnableDocs_Click(object sender, EventArgs e)
    {
      this.cbx_EnableDocs.State = ComboBoxState.Enable;
      this.lbl_EnableLater.Visible = false;
    }

    /// <summary>
    /// Mirrors the enable handler: choosing "don't need it" clears the enable box and shows the
    /// hint about enabling later.
    /// </summary>
    private void cbx_DisableDocs_EnableChanged(bool enabled)
    {
      if (enabled)
      {
        this.cbx_EnableDocs.State = ComboBoxState.Normal;
        this.lbl_EnableLater.Visible = true;
      }
      this.ValidateChoice();
    }

    private void lbl_DisableDocs_Click(object sender, EventArgs e)
    {
      this.cbx_DisableDocs.State = ComboBoxState.Enable;
      this.lbl_EnableLater.Visible = true;
    }

    private void ValidateChoice()
    {
      // The third test lets Next stay enabled in the unsupported case, where Reset has set the
      // disable box to Disable and no box can be ticked.
      this.btn_Next.Enabled = (this.cbx_EnableDocs.State == ComboBoxState.Enable || this.cbx_DisableDocs.State == ComboBoxState.Enable || this.cbx_DisableDocs.State == ComboBoxState.Disable);
    }

    /// <summary>
    /// With disposing true, the owned components are disposed, and the finally block still runs
    /// base.Dispose(true) while the return skips base.Dispose(false). With disposing false, only
    /// base.Dispose(false) runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        try
        {
          this.DisposeComponents();
          return;
        }
        finally
        {
          base.Dispose(true);
        }
      base.Dispose(false);
    }
  }
  public class RemoteFilesTutorialPanel : BaseTutorialPanel
  {
    private MyComboBox cbx_EnableRemoteFiles;

    private Label lbl_EnableRemoteFiles;

    private MyComboBox cbx_DisableRemoteFiles;

    private Label lbl_DisableRemoteFiles;

    private Label lbl_EnableLater;

    private Container components;

    public RemoteFilesTutorialPanel()
    {
      try
      {
        this.InitializeComponent();
        this.lbl_Title.Text = LocalizedText.RemoteFilesTutorialTitle;
        this.llb_Description.Text = LocalizedText.RemoteFilesTutorialDescription;
        // The Previous button is hidden on this step only.
        this.btn_Previous.Visible = false;
        Point point = new Point((this.Width - this.cbx_EnableRemoteFiles.Width - Math.Max(this.lbl_EnableRemoteFiles.Width, this.lbl_DisableRemoteFiles.Width)) / 2, this.cbx_EnableRemoteFiles.Top);
        this.cbx_EnableRemoteFiles.Location = point;
        Point location = new Point(this.cbx_EnableRemoteFiles.Right, this.cbx_EnableRemoteFiles.Top);
        this.lbl_EnableRemoteFiles.Location = location;
        Point location2 = new Point(this.cbx_EnableRemoteFiles.Left, this.cbx_DisableRemoteFiles.Top);
        this.cbx_DisableRemoteFiles.Location = location2;
        Point location3 = new Point(this.cbx_DisableRemoteFiles.Right, this.cbx_DisableRemoteFiles.Top);
        this.lbl_DisableRemoteFiles.Location = location3;
        Point location4 = new Point(this.lbl_DisableRemoteFiles.Left, this.cbx_DisableRemoteFiles.Bottom);
        this.lbl_EnableLater.Location = location4;
        this.Reset();
      }
      catch
      {
        base.Dispose(true);
        throw;
      }
    }

    public void Reset()
    {
      // Unlike the docs step, there is no support check here, so the enable option is always
      // preselected and Next is enabled right away.
      this.cbx_EnableRemoteFiles.State = ComboBoxState.Enable;
      this.cbx_DisableRemoteFiles.State = ComboBoxState.Normal;
      this.mClickNext = false;
      this.ValidateChoice();
    }

    public bool IsEnabled
    {
      get
      {
        if (this.mClickNext)
        {
          return this.cbx_EnableRemoteFiles.State == ComboBoxState.Enable;
        }
        else
        {
          return false;
        }
      }
    }

    private void DisposeComponents()
    {
      if (this.components != null)
      {
        this.components.Dispose();
      }
    }

    private void InitializeComponent()
    {
      this.cbx_EnableRemoteFiles = new MyComboBox();
      this.lbl_EnableRemoteFiles = new Label();
      this.cbx_DisableRemoteFiles = new MyComboBox();
      this.lbl_DisableRemoteFiles = new Label();
      this.lbl_EnableLater = new Label();
      this.pbx_Illustration.BackgroundImage = ImageResourceManager.GetImage("tutorial_remotefiles");
      this.cbx_EnableRemoteFiles.BackColor = MyColor.BackColor;
      this.cbx_EnableRemoteFiles.Location = new Point((int)((double)DPIAware.DpiRate() * 298.0), (int)((double)DPIAware.DpiRate() * 391.0));
      this.cbx_EnableRemoteFiles.Name = "cbx_EnableRemoteFiles";
      this.cbx_EnableRemoteFiles.Size = new Size((int)((double)DPIAware.DpiRate() * 18.0), (int)((double)DPIAware.DpiRate() * 18.0));
      this.cbx_EnableRemoteFiles.TabIndex = 1;
      this.cbx_EnableRemoteFiles.EnableChanged = (Action<bool>)Delegate.Combine(this.cbx_EnableRemoteFiles.EnableChanged, new Action<bool>(this.cbx_EnableRemoteFiles_EnableChanged));
      this.lbl_EnableRemoteFiles.AutoSize = true;
      this.lbl_EnableRemoteFiles.BackColor = MyColor.BackColor;
      this.lbl_EnableRemoteFiles.Font = MyFont.Regular();
      this.lbl_EnableRemoteFiles.ForeColor = MyColor.Black;
      this.lbl_EnableRemoteFiles.Location = new Point((int)((double)DPIAware.DpiRate() * 314.0), (int)((double)DPIAware.DpiRate() * 390.0));
      this.lbl_EnableRemoteFiles.Name = "lbl_EnableRemoteFiles";
      this.lbl_EnableRemoteFiles.Size = new Size((int)((double)DPIAware.DpiRate() * 670.0), (int)((double)DPIAware.DpiRate() * 12.0));
      this.lbl_EnableRemoteFiles.TabStop = false;
      this.lbl_EnableRemoteFiles.Text = LocalizedText.RemoteFilesTutorialEnable;
      this.lbl_EnableRemoteFiles.Click += new EventHandler(this.lbl_EnableRemoteFiles_Click);
      this.cbx_DisableRemoteFiles.BackColor = MyColor.BackColor;
      this.cbx_DisableRemoteFiles.Location = new Point((int)((double)DPIAware.DpiRate() * 298.0), (int)((double)DPIAware.DpiRate() * 417.0));
      this.cbx_DisableRemoteFiles.Name = "cbx_DisableRemoteFiles";
      this.cbx_DisableRemoteFiles.Size = new Size((int)((double)DPIAware.DpiRate() * 18.0), (int)((double)DPIAware.DpiRate() * 18.0));
      this.cbx_DisableRemoteFiles.TabIndex = 2;
      this.cbx_DisableRemoteFiles.EnableChanged = (Action<bool>)Delegate.Combine(this.cbx_DisableRemoteFiles.EnableChanged, new Action<bool>(this.cbx_DisableRemoteFiles_EnableChanged));
      this.lbl_DisableRemoteFiles.AutoSize = true;
      this.lbl_DisableRemoteFiles.BackColor = MyColor.BackColor;
      this.lbl_DisableRemoteFiles.Font = MyFont.Regular();
      this.lbl_DisableRemoteFiles.ForeColor = MyColor.Black;
      this.lbl_DisableRemoteFiles.Location = new Point((int)((double)DPIAware.DpiRate() * 314.0), (int)((double)DPIAware.DpiRate() * 416.0));
      this.lbl_DisableRemoteFiles.Name = "lbl_DisableRemoteFiles";
      this.lbl_DisableRemoteFiles.Size = new Size((int)((double)DPIAware.DpiRate() * 670.0), (int)((double)DPIAware.DpiRate() * 12.0));
      this.lbl_DisableRemoteFiles.TabStop = false;
      this.lbl_DisableRemoteFiles.Text = LocalizedText.DontNeedIt;
      this.lbl_DisableRemoteFiles.Click += new EventHandler(this.lbl_DisableRemoteFiles_Click);
      this.lbl_EnableLater.AutoSize = true;
      this.lbl_EnableLater.BackColor = MyColor.BackColor;
      this.lbl_EnableLater.Font = MyFont.Regular(8f);
      this.lbl_EnableLater.ForeColor = MyColor.Green;
      this.lbl_EnableLater.Location = new Point((int)((double)DPIAware.DpiRate() * 314.0), (int)((double)DPIAware.DpiRate() * 435.0));
      this.lbl_EnableLater.Name = "lbl_EnableLater";
      this.lbl_EnableLater.Size = new Size((int)((double)DPIAware.DpiRate() * 670.0), (int)((double)DPIAware.DpiRate() * 30.0));
      this.lbl_EnableLater.TabStop = false;
      this.lbl_EnableLater.Text = LocalizedText.EnableLater;
      this.BackColor = MyColor.BackColor;
      this.BackgroundImageLayout = ImageLayout.Center;
      this.Controls.Add(this.cbx_EnableRemoteFiles);
      this.Controls.Add(this.lbl_EnableRemoteFiles);
      this.Controls.Add(this.cbx_DisableRemoteFiles);
      this.Controls.Add(this.lbl_DisableRemoteFiles);
      this.Controls.Add(this.lbl_EnableLater);
      this.DoubleBuffered = true;
      this.Name = "RemoteFilesTutorialPanel";
      this.Size = new Size((int)((double)DPIAware.DpiRate() * 730.0), (int)((double)DPIAware.DpiRate() * 500.0));
      this.ResumeLayout(false);
    }

    private void cbx_EnableRemoteFiles_EnableChanged(bool enabled)
    {
      if (enabled)
      {
        this.cbx_DisableRemoteFiles.State = ComboBoxState.Normal;
        this.lbl_EnableLater.Visible = false;
      }
      this.ValidateChoice();
    }

    private void lbl_EnableRemoteFiles_Click(object sender, EventArgs e)
    {
      this.cbx_EnableRemoteFiles.State = ComboBoxState.Enable;
      this.lbl_EnableLater.Visible = false;
    }

    private void cbx_DisableRemoteFiles_EnableChanged(bool enabled)
    {
      if (enabled)
      {
        this.cbx_EnableRemoteFiles.State = ComboBoxState.Normal;
        this.lbl_EnableLater.Visible = true;
      }
      this.ValidateChoice();
    }

    private void lbl_DisableRemoteFiles_Click(object sender, EventArgs e)
    {
      this.cbx_DisableRemoteFiles.State = ComboBoxState.Enable;
      this.lbl_EnableLater.Visible = true;
    }

    private void ValidateChoice()
    {
      // This has no Disable-state test because nothing on this panel sets that state.
      this.btn_Next.Enabled = (this.cbx_EnableRemoteFiles.State == ComboBoxState.Enable || this.cbx_DisableRemoteFiles.State == ComboBoxState.Enable);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        try
        {
          this.DisposeComponents();
          return;
        }
        finally
        {
          base.Dispose(true);
        }
      base.Dispose(false);
    }
  }
  public class CloudTutorialPanel : BaseTutorialPanel
  {
    private MyComboBox cbx_Remain;

    private Label lbl_Remain;

    private MyComboBox cbx_Replace;

    private Label lbl_Replace;

    private bool mShow;

    private Container components;

    public CloudTutorialPanel()
    {
      try
      {
        this.InitializeComponent();
        this.lbl_Title.Text = LocalizedText.CloudTutorialTitle;
        this.llb_Description.Text = LocalizedText.CloudTutorialDescription;
        // Uses the same centering rule as the other steps, but this panel has no hint label to
        // place.
        Point point = new Point((this.Width - this.cbx_Remain.Width - Math.Max(this.lbl_Remain.Width, this.lbl_Replace.Width)) / 2, this.cbx_Remain.Top);
        this.cbx_Remain.Location = point;
        Point location = new Point(this.cbx_Remain.Right, this.cbx_Remain.Top);
        this.lbl_Remain.Location = location;
        Point location2 = new Point(this.cbx_Remain.Left, this.cbx_Replace.Top);
        this.cbx_Replace.Location = location2;
        Point location3 = new Point(this.cbx_Replace.Right, this.cbx_Replace.Top);
        this.lbl_Replace.Location = location3;
        this.Reset();
      }
      catch
      {
        base.Dispose(true);
        throw;
      }
    }

    public void Reset()
    {
      // Both options are shown only when IsThereAnotherCloudPC is nonzero and IsPSNEnabled is
      // false. Otherwise the whole choice is hidden.
      byte showFlag = (byte)((CcdManager.Instance.IsThereAnotherCloudPC != 0UL && !CcdManager.Instance.IsPSNEnabled) ? 1 : 0);
      this.mShow = (showFlag != 0);
      this.cbx_Remain.Visible = (showFlag != 0);
      this.lbl_Remain.Visible = this.mShow;
      this.cbx_Replace.Visible = this.mShow;
      this.lbl_Replace.Visible = this.mShow;
      // When the choice is hidden, Replace is preselected so ValidateChoice still enables Next.
      // When it is shown, Remain is preselected.
      if (!this.mShow)
      {
        this.cbx_Replace.State = ComboBoxState.Enable;
      }
      else
      {
        this.cbx_Remain.State = ComboBoxState.Enable;
        this.cbx_Replace.State = ComboBoxState.Normal;
      }
      this.mClickNext = false;
      this.ValidateChoice();
    }

    public bool IsEnabled
    {
      get
      {
        // Replace counts only while its box is in Enable state and CcdManager reports no cloud
        // node.
        bool replaceChosen = this.cbx_Replace.State == ComboBoxState.Enable && !CcdManager.Instance.HasCloudNode;
        // While the choice is hidden, the result does not wait for mClickNext. While it is shown,
        // the replace choice must also be confirmed by mClickNext.
        if (!this.mShow)
        {
          return replaceChosen;
        }
        int result;
        if (replaceChosen && this.mClickNext)
        {
          result = 1;
        }
        else
        {
          result = 0;
        }
        return (byte)result != 0;
      }
    }

    private void DisposeComponents()
    {
      if (this.components != null)
      {
        this.components.Dispose();
      }
    }

    private void InitializeComponent()
    {
      this.cbx_Remain = new MyComboBox();
      this.lbl_Remain = new Label();
      this.cbx_Replace = new MyComboBox();
      this.lbl_Replace = new Label();
      this.pbx_Illustration.BackgroundImage = ImageResourceManager.GetImage("tutorial_cloud");
      this.cbx_Remain.BackColor = MyColor.BackColor;
      this.cbx_Remain.Location = new Point((int)((double)DPIAware.DpiRate() * 298.0), (int)((double)DPIAware.DpiRate() * 391.0));
      this.cbx_Remain.Name = "cbx_Remain";
      this.cbx_Remain.Size = new Size((int)((double)DPIAware.DpiRate() * 18.0), (int)((double)DPIAware.DpiRate() * 18.0));
      this.cbx_Remain.TabIndex = 1;
      this.cbx_Remain.EnableChanged = (Action<bool>)Delegate.Combine(this.cbx_Remain.EnableChanged, new Action<bool>(this.cbx_Remain_EnableChanged));
      this.lbl_Remain.AutoSize = true;
      this.lbl_Remain.BackColor = MyColor.BackColor;
      this.lbl_Remain.Font = MyFont.Regular();
      this.lbl_Remain.ForeColor = MyColor.Black;
      this.lbl_Remain.Location = new Point((int)((double)DPIAware.DpiRate() * 314.0), (int)((double)DPIAware.DpiRate() * 390.0));
      this.lbl_Remain.Name = "lbl_Remain";
      this.lbl_Remain.Size = new Size((int)((double)DPIAware.DpiRate() * 670.0), (int)((double)DPIAware.DpiRate() * 30.0));
      this.lbl_Remain.TabStop = false;
      this.lbl_Remain.Text = LocalizedText.CloudTutorialEnable;
      this.lbl_Remain.Click += new EventHandler(this.lbl_Remain_Click);
      this.cbx_Replace.BackColor = MyColor.BackColor;
      this.cbx_Replace.Location = new Point((int)((double)DPIAware.DpiRate() * 298.0), (int)((double)DPIAware.DpiRate() * 421.0));
      this.cbx_Replace.Name = "cbx_Replace";
      this.cbx_Replace.Size = new Size((int)((double)DPIAware.DpiRate() * 18.0), (int)((double)DPIAware.DpiRate() * 18.0));
      this.cbx_Replace.TabIndex = 2;
      this.cbx_Replace.EnableChanged = (Action<bool>)Delegate.Combine(this.cbx_Replace.EnableChanged, new Action<bool>(this.cbx_Replace_EnableChanged));
      this.lbl_Replace.AutoSize = true;
      this.lbl_Replace.BackColor = MyColor.BackColor;
      this.lbl_Replace.Font = MyFont.Regular();
      this.lbl_Replace.ForeColor = MyColor.Black;
      this.lbl_Replace.Location = new Point((int)((double)DPIAware.DpiRate() * 314.0), (int)((double)DPIAware.DpiRate() * 420.0));
      this.lbl_Replace.Name = "lbl_Replace";
      this.lbl_Replace.Size = new Size((int)((double)DPIAware.DpiRate() * 670.0), (int)((double)DPIAware.DpiRate() * 30.0));
      this.lbl_Replace.TabStop = false;
      this.lbl_Replace.Text = LocalizedText.CloudTutorialDisable;
      this.lbl_Replace.Click += new EventHandler(this.lbl_Replace_Click);
      this.BackColor = MyColor.BackColor;
      this.BackgroundImageLayout = ImageLayout.Center;
      this.Controls.Add(this.cbx_Remain);
      this.Controls.Add(this.lbl_Remain);
      this.Controls.Add(this.cbx_Replace);
      this.Controls.Add(this.lbl_Replace);
      this.DoubleBuffered = true;
      this.Name = "CloudTutorialPanel";
      this.Size = new Size((int)((double)DPIAware.DpiRate() * 730.0), (int)((double)DPIAware.DpiRate() * 500.0));
      this.ResumeLayout(false);
    }

    private void cbx_Remain_EnableChanged(bool enabled)
    {
      if (enabled)
      {
        this.cbx_Replace.State = ComboBoxState.Normal;
      }
      this.ValidateChoice();
    }

    /// <summary>
    /// As on the other panels, a label click only sets its box's state, and the partner reset and
    /// Next update are left to the EnableChanged handler.
    /// </summary>
    private void lbl_Remain_Click(object sender, EventArgs e)
    {
      this.cbx_Remain.State = ComboBoxState.Enable;
    }

    private void cbx_Replace_EnableChanged(bool enabled)
    {
      if (enabled)
      {
        this.cbx_Remain.State = ComboBoxState.Normal;
      }
      this.ValidateChoice();
    }

    private void lbl_Replace_Click(object sender, EventArgs e)
    {
      this.cbx_Replace.State = ComboBoxState.Enable;
    }

    /// <summary>
    /// Next is enabled when either option box is in Enable state.
    /// </summary>
    private void ValidateChoice()
    {
      this.btn_Next.Enabled = (this.cbx_Remain.State == ComboBoxState.Enable || this.cbx_Replace.State == ComboBoxState.Enable);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        try
        {
          this.DisposeComponents();
          return;
        }
        finally
        {
          base.Dispose(true);
        }
      base.Dispose(false);
    }
  }
}
