/*
 * Shows the license step of setup and records the user's choice in static flags that other code
 * reads after the form closes. Load copies the caption texts from static fields into the controls
 * and fills the rich text box from an embedded RTF stream named by LanguageSelect.EULA. The
 * Install button starts disabled and is enabled only while AcceptCheckBox is checked. Install sets
 * ClickInstall, Cancel sets ClickCancel, and either button closes the form. The flags are static
 * and nothing here resets them, so they keep their values after the form is disposed.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Drawing;
using System.Diagnostics;
using System.IO;

namespace Setup
{
  public class SetupStartWindows : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;
    private Panel RightPanel;
    private Label label2;
    private RichTextBox LicenseAgreementTextBox;
    private Label LicenseNameLabel;
    private CheckBox AcceptCheckBox;
    private Button BackBtn;
    private Button InstallBtn;
    private Button CancelBtn;
    /// <summary>
    /// Closing through the title bar sets neither flag, so callers then see both IsInstall and
    /// IsCancel as false.
    /// </summary>
    private static bool ClickInstall = false;
    private static bool ClickCancel = false;
    private Panel StartPanel;
    public static string FormName = "";
    public static string LicenseNameLabelNote = "";
    public static string IacceptNote = "";
    public static string InstallBtnTxt = "";
    public static string CancelBtnTxt = "";
    public static string EULATxt = "";
    private Panel ImagePanel;


    public SetupStartWindows()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      ResourceManager resources = new ResourceManager("Setup.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("AlririoCloud_Docs")));
    }

    /// <summary>
    /// The check state is mirrored into InstallBtn.Enabled: checking the box enables Install and
    /// unchecking disables it again, and the designer starts the button disabled.
    /// </summary>
    private void AcceptCheckBox_CheckStateChanged(object sender, System.EventArgs e)
    {
      if (AcceptCheckBox.Checked == true)
      {
        InstallBtn.Enabled = true;
      }
      else
      {
        InstallBtn.Enabled = false;
      }
    }

    public static bool IsInstall
    {
      get
      {
        return ClickInstall;
      }
    }

    public static bool IsCancel
    {
      get
      {
        return ClickCancel;
      }
    }

    private void CancelBtn_Click(object sender, System.EventArgs e)
    {
      ClickCancel = true;
      this.Close();
    }

    private void InstallBtn_Click(object sender, System.EventArgs e)
    {
      ClickInstall = true;
      // StartPanel holds every control on the form, so hiding it blanks the window before Close
      // runs.
      StartPanel.Visible = false;
      this.Close();
    }

    private void BackBtn_Click(object sender, System.EventArgs e)
    {
    }

    private void WaitingTimer_Tick(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Every caption set here overwrites its designer text, so the static strings must be assigned
    /// before the form is shown.
    /// </summary>
    private void SetupStartWindows_Load(object sender, System.EventArgs e)
    {
      LicenseNameLabel.Text = LicenseNameLabelNote;
      InstallBtn.Text = InstallBtnTxt;
      CancelBtn.Text = CancelBtnTxt;
      label2.Text = IacceptNote;
      this.Text = FormName;
      System.Reflection.Assembly Tempasm = System.Reflection.Assembly.GetExecutingAssembly();
      // The manifest resource name comes from LanguageSelect.EULA, which must already hold the
      // full embedded name; the stream is then parsed as RichText.
      System.IO.Stream tempstream = Tempasm.GetManifestResourceStream(LanguageSelect.EULA);
      LicenseAgreementTextBox.LoadFile(tempstream, RichTextBoxStreamType.RichText); 
    }

    private void LicenseAgreementTextBox_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
    {
      // The clicked link text is handed to Process.Start, which opens it with the shell's default
      // handler.
      System.Diagnostics.Process.Start(e.LinkText);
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
      this.RightPanel = new System.Windows.Forms.Panel();
      this.AcceptCheckBox = new System.Windows.Forms.CheckBox();
      this.label2 = new System.Windows.Forms.Label();
      this.LicenseAgreementTextBox = new System.Windows.Forms.RichTextBox();
      this.LicenseNameLabel = new System.Windows.Forms.Label();
      this.BackBtn = new System.Windows.Forms.Button();
      this.InstallBtn = new System.Windows.Forms.Button();
      this.CancelBtn = new System.Windows.Forms.Button();
      this.StartPanel = new System.Windows.Forms.Panel();
      this.ImagePanel = new System.Windows.Forms.Panel();
      this.RightPanel.SuspendLayout();
      this.StartPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // RightPanel
      // 
      this.RightPanel.BackColor = System.Drawing.Color.White;
      this.RightPanel.Controls.Add(this.AcceptCheckBox);
      this.RightPanel.Controls.Add(this.label2);
      this.RightPanel.Controls.Add(this.LicenseAgreementTextBox);
      this.RightPanel.Controls.Add(this.LicenseNameLabel);
      this.RightPanel.Location = new System.Drawing.Point(162, 0);
      this.RightPanel.Name = "RightPanel";
      this.RightPanel.Size = new System.Drawing.Size(340, 273);
      this.RightPanel.TabIndex = 1;
      // 
      // AcceptCheckBox
      // 
      this.AcceptCheckBox.AutoSize = true;
      this.AcceptCheckBox.Location = new System.Drawing.Point(24, 239);
      this.AcceptCheckBox.Name = "AcceptCheckBox";
      this.AcceptCheckBox.Size = new System.Drawing.Size(15, 14);
      this.AcceptCheckBox.TabIndex = 2;
      this.AcceptCheckBox.UseVisualStyleBackColor = true;
      this.AcceptCheckBox.CheckStateChanged += new System.EventHandler(this.AcceptCheckBox_CheckStateChanged);
      // 
      // label2
      // 
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.label2.Location = new System.Drawing.Point(45, 236);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(281, 30);
      this.label2.TabIndex = 4;
      this.label2.Text = "I accept the terms in the License Agreement";
      // 
      // LicenseAgreementTextBox
      // 
      this.LicenseAgreementTextBox.Location = new System.Drawing.Point(22, 38);
      this.LicenseAgreementTextBox.Name = "LicenseAgreementTextBox";
      this.LicenseAgreementTextBox.Size = new System.Drawing.Size(304, 191);
      this.LicenseAgreementTextBox.TabIndex = 3;
      this.LicenseAgreementTextBox.Text = "";
      this.LicenseAgreementTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.LicenseAgreementTextBox_LinkClicked);
      // 
      // LicenseNameLabel
      // 
      this.LicenseNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.LicenseNameLabel.Location = new System.Drawing.Point(21, 9);
      this.LicenseNameLabel.Name = "LicenseNameLabel";
      this.LicenseNameLabel.Size = new System.Drawing.Size(306, 33);
      this.LicenseNameLabel.TabIndex = 2;
      this.LicenseNameLabel.Text = "Please read the clear.fi Photo License Agreement";
      // 
      // BackBtn
      // 
      this.BackBtn.Enabled = false;
      this.BackBtn.Location = new System.Drawing.Point(189, 277);
      this.BackBtn.Name = "BackBtn";
      this.BackBtn.Size = new System.Drawing.Size(89, 28);
      this.BackBtn.TabIndex = 2;
      this.BackBtn.Text = "Back";
      this.BackBtn.UseVisualStyleBackColor = true;
      this.BackBtn.Visible = false;
      this.BackBtn.Click += new System.EventHandler(this.BackBtn_Click);
      // 
      // InstallBtn
      // 
      this.InstallBtn.Enabled = false;
      this.InstallBtn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.InstallBtn.Location = new System.Drawing.Point(296, 277);
      this.InstallBtn.Name = "InstallBtn";
      this.InstallBtn.Size = new System.Drawing.Size(89, 28);
      this.InstallBtn.TabIndex = 3;
      this.InstallBtn.Text = "Install";
      this.InstallBtn.UseVisualStyleBackColor = true;
      this.InstallBtn.Click += new System.EventHandler(this.InstallBtn_Click);
      // 
      // CancelBtn
      // 
      this.CancelBtn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.CancelBtn.Location = new System.Drawing.Point(400, 277);
      this.CancelBtn.Name = "CancelBtn";
      this.CancelBtn.Size = new System.Drawing.Size(89, 28);
      this.CancelBtn.TabIndex = 4;
      this.CancelBtn.Text = "Cancel";
      this.CancelBtn.UseVisualStyleBackColor = true;
      this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
      // 
      // StartPanel
      // 
      this.StartPanel.Controls.Add(this.ImagePanel);
      this.StartPanel.Controls.Add(this.RightPanel);
      this.StartPanel.Controls.Add(this.CancelBtn);
      this.StartPanel.Controls.Add(this.BackBtn);
      this.StartPanel.Controls.Add(this.InstallBtn);
      this.StartPanel.Location = new System.Drawing.Point(-1, 0);
      this.StartPanel.Name = "StartPanel";
      this.StartPanel.Size = new System.Drawing.Size(503, 311);
      this.StartPanel.TabIndex = 5;
      // 
      // ImagePanel
      // 
      this.ImagePanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
      this.ImagePanel.BackgroundImage = global::Setup.Properties.Resources.dlgbmp;
      this.ImagePanel.Location = new System.Drawing.Point(-2, 0);
      this.ImagePanel.Name = "ImagePanel";
      this.ImagePanel.Size = new System.Drawing.Size(165, 273);
      this.ImagePanel.TabIndex = 10;
      // 
      // SetupStartWindows
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(500, 308);
      this.Controls.Add(this.StartPanel);
      this.MaximizeBox = false;
      this.Name = "SetupStartWindows";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "clear.fi Photo";
      this.Load += new System.EventHandler(this.SetupStartWindows_Load);
      this.RightPanel.ResumeLayout(false);
      this.RightPanel.PerformLayout();
      this.StartPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		
 

  }
}
