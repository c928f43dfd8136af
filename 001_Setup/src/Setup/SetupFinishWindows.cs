/*
 * Shows the last page of setup and closes when its single visible button is clicked. Load copies
 * the static title, button caption and window caption into the controls, and openLunchbox decides
 * whether the launch option row is shown. Clicking the button calls Program.launchDocs first, but
 * only when Program reports m_docsRunning and the install action is Upgrade. The statics must be
 * assigned before the form is shown, because Load reads them only once.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Drawing;

namespace Setup
{
  public class SetupFinishWindows : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;
    private Button CancelBtn;
    private Button BackBtn;
    private Button InstallBtn;
    private Panel RightPanel;
    private CheckBox AcceptCheckBox;
    private Label label2;
    private Label FinishLabel;
    private Panel ImagePanel;

    /// <summary>
    /// These texts are read only in the Load handler and replace the designer captions, so an empty
    /// value leaves that control blank.
    /// </summary>
    public static string FinishBtnTxt="";
    public static string FinishTitle="";
    /// <summary>
    /// When true, Load shows label2 and checks AcceptCheckBox; when false, it hides both.
    /// </summary>
    public static bool openLunchbox = false;
    public static string FormName = "";
    public SetupFinishWindows()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // The icon is taken by name from the embedded resource set, and the cast requires that entry
      // to be an Icon.
      ResourceManager resources = new ResourceManager("Setup.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("AlririoCloud_Docs")));
    }
 
    private void InstallBtn_Click(object sender, System.EventArgs e)
    {
      // Both conditions are Program statics; for a fresh install, or when m_docsRunning is false,
      // the click only closes the form.
      if(Setup.Program.m_docsRunning && Setup.Program.InstallAction == Program.Action.Upgrade)
      {
        Program.launchDocs();
      }
      this.Close();
    }

    private void SetupFinishWindows_Load(object sender, System.EventArgs e)
    {
      if (openLunchbox == true)
      { 
        label2.Visible = true;
        AcceptCheckBox.Checked = true;
      }
      else 
      {
        label2.Visible = false;
        AcceptCheckBox.Visible = false;
      }

      FinishLabel.Text=FinishTitle;
      InstallBtn.Text = FinishBtnTxt;
      this.Text = FormName; 
    }

    private void SetupFinishWindows_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {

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
      this.BackBtn = new System.Windows.Forms.Button();
      this.InstallBtn = new System.Windows.Forms.Button();
      this.RightPanel = new System.Windows.Forms.Panel();
      this.AcceptCheckBox = new System.Windows.Forms.CheckBox();
      this.label2 = new System.Windows.Forms.Label();
      this.FinishLabel = new System.Windows.Forms.Label();
      this.ImagePanel = new System.Windows.Forms.Panel();
      this.RightPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // CancelBtn
      // 
      this.CancelBtn.Enabled = false;
      this.CancelBtn.Location = new System.Drawing.Point(225, 219);
      this.CancelBtn.Name = "CancelBtn";
      this.CancelBtn.Size = new System.Drawing.Size(89, 21);
      this.CancelBtn.TabIndex = 7;
      this.CancelBtn.Text = "Cancel";
      this.CancelBtn.UseVisualStyleBackColor = true;
      this.CancelBtn.Visible = false;
      // 
      // BackBtn
      // 
      this.BackBtn.Enabled = false;
      this.BackBtn.Location = new System.Drawing.Point(13, 219);
      this.BackBtn.Name = "BackBtn";
      this.BackBtn.Size = new System.Drawing.Size(89, 21);
      this.BackBtn.TabIndex = 5;
      this.BackBtn.Text = "Back";
      this.BackBtn.UseVisualStyleBackColor = true;
      this.BackBtn.Visible = false;
      // 
      // InstallBtn
      // 
      this.InstallBtn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.InstallBtn.Location = new System.Drawing.Point(400, 277);
      this.InstallBtn.Name = "InstallBtn";
      this.InstallBtn.Size = new System.Drawing.Size(89, 28);
      this.InstallBtn.TabIndex = 6;
      this.InstallBtn.Text = "Finish";
      this.InstallBtn.UseVisualStyleBackColor = true;
      this.InstallBtn.Click += new System.EventHandler(this.InstallBtn_Click);
      // 
      // RightPanel
      // 
      this.RightPanel.BackColor = System.Drawing.Color.White;
      this.RightPanel.Controls.Add(this.AcceptCheckBox);
      this.RightPanel.Controls.Add(this.label2);
      this.RightPanel.Controls.Add(this.CancelBtn);
      this.RightPanel.Controls.Add(this.BackBtn);
      this.RightPanel.Controls.Add(this.FinishLabel);
      this.RightPanel.Location = new System.Drawing.Point(161, 0);
      this.RightPanel.Name = "RightPanel";
      this.RightPanel.Size = new System.Drawing.Size(340, 273);
      this.RightPanel.TabIndex = 8;
      // 
      // AcceptCheckBox
      // 
      this.AcceptCheckBox.AutoSize = true;
      this.AcceptCheckBox.Location = new System.Drawing.Point(24, 248);
      this.AcceptCheckBox.Name = "AcceptCheckBox";
      this.AcceptCheckBox.Size = new System.Drawing.Size(15, 14);
      this.AcceptCheckBox.TabIndex = 2;
      this.AcceptCheckBox.UseVisualStyleBackColor = true;
      this.AcceptCheckBox.Visible = false;
      // 
      // label2
      // 
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.label2.Location = new System.Drawing.Point(45, 246);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(269, 23);
      this.label2.TabIndex = 4;
      this.label2.Text = "Launch clear.fi Photo";
      this.label2.Visible = false;
      // 
      // FinishLabel
      // 
      this.FinishLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.FinishLabel.Location = new System.Drawing.Point(24, 28);
      this.FinishLabel.Name = "FinishLabel";
      this.FinishLabel.Size = new System.Drawing.Size(290, 146);
      this.FinishLabel.TabIndex = 2;
      this.FinishLabel.Text = "Completed clear.fi Photo Setup Wizard";
      // 
      // ImagePanel
      // 
      this.ImagePanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
      this.ImagePanel.BackgroundImage = global::Setup.Properties.Resources.dlgbmp;
      this.ImagePanel.Location = new System.Drawing.Point(-3, 0);
      this.ImagePanel.Name = "ImagePanel";
      this.ImagePanel.Size = new System.Drawing.Size(165, 273);
      this.ImagePanel.TabIndex = 9;
      // 
      // SetupFinishWindows
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(500, 308);
      this.Controls.Add(this.ImagePanel);
      this.Controls.Add(this.RightPanel);
      this.Controls.Add(this.InstallBtn);
      this.MaximizeBox = false;
      this.Name = "SetupFinishWindows";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "clear.fi Photo";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetupFinishWindows_FormClosing);
      this.Load += new System.EventHandler(this.SetupFinishWindows_Load);
      this.RightPanel.ResumeLayout(false);
      this.RightPanel.PerformLayout();
      this.ResumeLayout(false);

    }



  }
}
