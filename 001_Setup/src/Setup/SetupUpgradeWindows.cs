/*
 * Asks the user to confirm an upgrade and reports the answer through the static properties
 * IsUpgrade and IsCancel. Most of the layout and default text comes from the form's own resource
 * file through ComponentResourceManager.ApplyResources, so positions and captions are not visible
 * in this code. Load overrides both button captions, the window caption and
 * OldVersionToUpgradeVersionLabel from static strings, which must be assigned before the form is
 * shown. Each button sets its own flag and closes the form, and the flags keep their values after
 * the form is gone.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace Setup
{
  public class SetupUpgradeWindows : Form
  {
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Closing from the title bar leaves both flags false, which callers can tell apart from an
    /// explicit Cancel.
    /// </summary>
    private static bool ClickUpgrade = false;
    private static bool ClickCancel = false;
    public static string CurrentVersion="";
    public static string UpgradeVersion="";
    public static string FormName = "";
    private Panel ImagePanel;
    private Panel RightPanel;
    private Button UpgradeBtn;
    private Label label1;
    private Label label2;
    private Label UpgradeVersionLabel;
    private Label CurrentVersionLabel;
    private Button CancelBtn;
    public static string UpgradeBtnTxt="";
    public static string CancelBtnTxt="";
    public static string OldVersionToUpgradeVersion="";
    private Label OldVersionToUpgradeVersionLabel;

    public SetupUpgradeWindows()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      ResourceManager resources = new ResourceManager("Setup.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("AlririoCloud_Docs")));
    }

    public static bool IsUpgrade
    {
      get
      { 
        return ClickUpgrade; 
      }
    }

    public static bool IsCancel
    {
      get
      { 
        return ClickCancel; 
      }
    }

    /// <summary>
    /// Only these four texts are replaced; the version labels inside ImagePanel keep whatever text
    /// the resource file gives them.
    /// </summary>
    private void SetupUpgradeWindows_Load(object sender, System.EventArgs e)
    {
      UpgradeBtn.Text = UpgradeBtnTxt;
      CancelBtn.Text = CancelBtnTxt;
      this.Text = FormName; 
      OldVersionToUpgradeVersionLabel.Text = OldVersionToUpgradeVersion;
    }

    private void UpgradeBtn_Click(object sender, System.EventArgs e)
    {
      ClickUpgrade = true;
      this.Close();
    }

    private void CancelBtn_Click(object sender, System.EventArgs e)
    {
      ClickCancel = true;
      this.Close();
    }



    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
		
    #endregion

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupUpgradeWindows));
      this.ImagePanel = new System.Windows.Forms.Panel();
      this.UpgradeVersionLabel = new System.Windows.Forms.Label();
      this.CurrentVersionLabel = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.RightPanel = new System.Windows.Forms.Panel();
      this.OldVersionToUpgradeVersionLabel = new System.Windows.Forms.Label();
      this.UpgradeBtn = new System.Windows.Forms.Button();
      this.CancelBtn = new System.Windows.Forms.Button();
      this.ImagePanel.SuspendLayout();
      this.RightPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // ImagePanel
      // 
      this.ImagePanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
      this.ImagePanel.BackgroundImage = global::Setup.Properties.Resources.dlgbmp;
      this.ImagePanel.Controls.Add(this.UpgradeVersionLabel);
      this.ImagePanel.Controls.Add(this.CurrentVersionLabel);
      this.ImagePanel.Controls.Add(this.label2);
      this.ImagePanel.Controls.Add(this.label1);
      resources.ApplyResources(this.ImagePanel, "ImagePanel");
      this.ImagePanel.Name = "ImagePanel";
      // 
      // UpgradeVersionLabel
      // 
      resources.ApplyResources(this.UpgradeVersionLabel, "UpgradeVersionLabel");
      this.UpgradeVersionLabel.Name = "UpgradeVersionLabel";
      // 
      // CurrentVersionLabel
      // 
      resources.ApplyResources(this.CurrentVersionLabel, "CurrentVersionLabel");
      this.CurrentVersionLabel.Name = "CurrentVersionLabel";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // RightPanel
      // 
      this.RightPanel.BackColor = System.Drawing.Color.White;
      this.RightPanel.Controls.Add(this.OldVersionToUpgradeVersionLabel);
      resources.ApplyResources(this.RightPanel, "RightPanel");
      this.RightPanel.Name = "RightPanel";
      // 
      // OldVersionToUpgradeVersionLabel
      // 
      resources.ApplyResources(this.OldVersionToUpgradeVersionLabel, "OldVersionToUpgradeVersionLabel");
      this.OldVersionToUpgradeVersionLabel.Name = "OldVersionToUpgradeVersionLabel";
      // 
      // UpgradeBtn
      // 
      resources.ApplyResources(this.UpgradeBtn, "UpgradeBtn");
      this.UpgradeBtn.Name = "UpgradeBtn";
      this.UpgradeBtn.UseVisualStyleBackColor = true;
      this.UpgradeBtn.Click += new System.EventHandler(this.UpgradeBtn_Click);
      // 
      // CancelBtn
      // 
      resources.ApplyResources(this.CancelBtn, "CancelBtn");
      this.CancelBtn.Name = "CancelBtn";
      this.CancelBtn.UseVisualStyleBackColor = true;
      this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
      // 
      // SetupUpgradeWindows
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.CancelBtn);
      this.Controls.Add(this.UpgradeBtn);
      this.Controls.Add(this.ImagePanel);
      this.Controls.Add(this.RightPanel);
      this.MaximizeBox = false;
      this.Name = "SetupUpgradeWindows";
      this.Load += new System.EventHandler(this.SetupUpgradeWindows_Load);
      this.ImagePanel.ResumeLayout(false);
      this.RightPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		

  }
}
