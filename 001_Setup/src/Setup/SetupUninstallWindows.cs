/*
 * Asks the user to confirm uninstalling and exposes the answer through the static properties
 * IsUninstall and IsCancel. Load fills label1, both button captions and the window caption from
 * static strings, which must be set before the form is shown. Each button sets its own flag and
 * closes the form. Closing from the title bar sets neither flag, so callers then see both as
 * false. Unlike the other texts, FormName has a non-empty default.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace Setup
{
  public class SetupUninstallWindows : Form
  {
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// The flags are static so the answer is still readable after the form closes; nothing here
    /// resets them between showings.
    /// </summary>
    private static bool ClickUninstall = false;
    private static bool ClickCancel = false;
    private Button CancelBtn;
    public static string FormName = "clear.fi Photo";
    private Button UninstallBtn;
    public static string UninstallBtnTxt="";
    public static String CancelBtnTxt = "";
    public static String UninstallCheck = "";
    private Panel ImagePanel;
    private Panel RightPanel;
    private Label label1;

    public SetupUninstallWindows()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      ResourceManager resources = new ResourceManager("Setup.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("AlririoCloud_Docs")));
    }

    public static bool IsUninstall
    {
      get
      { 
        return ClickUninstall; 
      }
    }

    public static bool IsCancel
    {
      get
      { 
        return ClickCancel; 
      }
    }

    private void UninstallBtn_Click(object sender, System.EventArgs e)
    {
      ClickUninstall = true;
      this.Close();

    }

    private void CancelBtn_Click(object sender, System.EventArgs e)
    {
      ClickCancel = true;
      this.Close();

    }

    /// <summary>
    /// An empty static string here blanks the designer text of that control.
    /// </summary>
    private void SetupUninstallWindows_Load(object sender, System.EventArgs e)
    {
      label1.Text = UninstallCheck;
      UninstallBtn.Text = UninstallBtnTxt;
      CancelBtn.Text = CancelBtnTxt;
      this.Text = FormName; 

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
      this.CancelBtn = new System.Windows.Forms.Button();
      this.UninstallBtn = new System.Windows.Forms.Button();
      this.ImagePanel = new System.Windows.Forms.Panel();
      this.RightPanel = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.RightPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // CancelBtn
      // 
      this.CancelBtn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.CancelBtn.Location = new System.Drawing.Point(399, 277);
      this.CancelBtn.Name = "CancelBtn";
      this.CancelBtn.Size = new System.Drawing.Size(89, 28);
      this.CancelBtn.TabIndex = 17;
      this.CancelBtn.Text = "Cancel";
      this.CancelBtn.UseVisualStyleBackColor = true;
      this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
      // 
      // UninstallBtn
      // 
      this.UninstallBtn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.UninstallBtn.Location = new System.Drawing.Point(296, 277);
      this.UninstallBtn.Name = "UninstallBtn";
      this.UninstallBtn.Size = new System.Drawing.Size(89, 28);
      this.UninstallBtn.TabIndex = 16;
      this.UninstallBtn.Text = "Uninstall";
      this.UninstallBtn.UseVisualStyleBackColor = true;
      this.UninstallBtn.Click += new System.EventHandler(this.UninstallBtn_Click);
      // 
      // ImagePanel
      // 
      this.ImagePanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
      this.ImagePanel.BackgroundImage = global::Setup.Properties.Resources.dlgbmp;
      this.ImagePanel.Location = new System.Drawing.Point(-2, 0);
      this.ImagePanel.Name = "ImagePanel";
      this.ImagePanel.Size = new System.Drawing.Size(165, 273);
      this.ImagePanel.TabIndex = 15;
      // 
      // RightPanel
      // 
      this.RightPanel.BackColor = System.Drawing.Color.White;
      this.RightPanel.Controls.Add(this.label1);
      this.RightPanel.Location = new System.Drawing.Point(162, 0);
      this.RightPanel.Name = "RightPanel";
      this.RightPanel.Size = new System.Drawing.Size(340, 273);
      this.RightPanel.TabIndex = 14;
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.label1.Location = new System.Drawing.Point(25, 31);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(301, 184);
      this.label1.TabIndex = 14;
      this.label1.Text = "Are you sure you want to uninstall this product?";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // SetupUninstallWindows
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(500, 308);
      this.Controls.Add(this.CancelBtn);
      this.Controls.Add(this.UninstallBtn);
      this.Controls.Add(this.ImagePanel);
      this.Controls.Add(this.RightPanel);
      this.MaximizeBox = false;
      this.Name = "SetupUninstallWindows";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "clear.fi Photo";
      this.Load += new System.EventHandler(this.SetupUninstallWindows_Load);
      this.RightPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		


  }
}
