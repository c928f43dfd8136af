/*
 * Builds a fixed 959 by 478 window of panels, labels and images for an update and install flow,
 * with no event handlers or logic of its own. The constructor calls InitializeComponent, which
 * creates each control, suspends layout, sets positions and images from the form's resource file,
 * nests the controls in panels and then resumes layout. Nothing here changes visibility or text
 * after construction.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace pellelia
{
	public class UpdateFormForCoding : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts hidden, and at x 436 with width 647 it reaches to x 1083, past the 959-pixel
		/// client width.
		/// </summary>
		private System.Windows.Forms.Panel ProductPanel;
		/// <summary>
		/// Header row whose column captions are split by the 2-pixel-wide divider images.
		/// </summary>
		private System.Windows.Forms.Panel mTitleBarPanel;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label mSizeLabel;
		private System.Windows.Forms.Label mVersionLabel;
		private System.Windows.Forms.Label mItemLabel;
		private System.Windows.Forms.CheckBox mCheckBox;
		private System.Windows.Forms.Label mCheckingUpdateLabe;
		/// <summary>
		/// Sits beside the checking label but is given no image.
		/// </summary>
		private System.Windows.Forms.PictureBox mPicCircle;
		/// <summary>
		/// The eight 32-pixel circles share y -1 and step right from x 543 to 915, each with its
		/// own resource image.
		/// </summary>
		private System.Windows.Forms.PictureBox mPicCircle8;
		private System.Windows.Forms.PictureBox mPicCircle7;
		private System.Windows.Forms.PictureBox mPicCircle6;
		private System.Windows.Forms.PictureBox mPicCircle5;
		private System.Windows.Forms.PictureBox mPicCircle4;
		private System.Windows.Forms.PictureBox mPicCircle3;
		private System.Windows.Forms.PictureBox mPicCircle2;
		private System.Windows.Forms.PictureBox mPicCircle1;
		/// <summary>
		/// The eight 24-pixel circles share y 37, spanning x 652 to 929.
		/// </summary>
		private System.Windows.Forms.PictureBox mPicCircle1_s;
		private System.Windows.Forms.PictureBox mPicCircle8_s;
		private System.Windows.Forms.PictureBox mPicCircle7_s;
		private System.Windows.Forms.PictureBox mPicCircle6_s;
		private System.Windows.Forms.PictureBox mPicCircle4_s;
		private System.Windows.Forms.PictureBox mPicCircle2_s;
		private System.Windows.Forms.PictureBox mPicCircle3_s;
		private System.Windows.Forms.PictureBox mPicCircle5_s;
		/// <summary>
		/// Overlaps mFinishPanel; because mFinishPanel is added to the form first, it sits in
		/// front.
		/// </summary>
		private System.Windows.Forms.Panel mEULAPanel;
		private System.Windows.Forms.RichTextBox mEULAText;
		private System.Windows.Forms.Panel mFinishPanel;
		private System.Windows.Forms.CheckBox mLaunchCheckBox;
		private System.Windows.Forms.Label mClickFinishLabel;
		private System.Windows.Forms.Label mCompleteLabel;
		private System.Windows.Forms.Label mCongraLable;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label mLaunchLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UpdateFormForCoding()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is released only on an explicit dispose; the base call runs
			// either way.
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateFormForCoding));
			this.ProductPanel = new System.Windows.Forms.Panel();
			this.mCheckingUpdateLabe = new System.Windows.Forms.Label();
			this.mPicCircle = new System.Windows.Forms.PictureBox();
			this.mTitleBarPanel = new System.Windows.Forms.Panel();
			this.mCheckBox = new System.Windows.Forms.CheckBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.mSizeLabel = new System.Windows.Forms.Label();
			this.mVersionLabel = new System.Windows.Forms.Label();
			this.mItemLabel = new System.Windows.Forms.Label();
			this.mPicCircle2 = new System.Windows.Forms.PictureBox();
			this.mPicCircle3 = new System.Windows.Forms.PictureBox();
			this.mPicCircle4 = new System.Windows.Forms.PictureBox();
			this.mPicCircle5 = new System.Windows.Forms.PictureBox();
			this.mPicCircle6 = new System.Windows.Forms.PictureBox();
			this.mPicCircle7 = new System.Windows.Forms.PictureBox();
			this.mPicCircle8 = new System.Windows.Forms.PictureBox();
			this.mPicCircle1 = new System.Windows.Forms.PictureBox();
			this.mPicCircle1_s = new System.Windows.Forms.PictureBox();
			this.mPicCircle8_s = new System.Windows.Forms.PictureBox();
			this.mPicCircle7_s = new System.Windows.Forms.PictureBox();
			this.mPicCircle6_s = new System.Windows.Forms.PictureBox();
			this.mPicCircle4_s = new System.Windows.Forms.PictureBox();
			this.mPicCircle2_s = new System.Windows.Forms.PictureBox();
			this.mPicCircle3_s = new System.Windows.Forms.PictureBox();
			this.mPicCircle5_s = new System.Windows.Forms.PictureBox();
			this.mEULAPanel = new System.Windows.Forms.Panel();
			this.mEULAText = new System.Windows.Forms.RichTextBox();
			this.mFinishPanel = new System.Windows.Forms.Panel();
			this.mLaunchCheckBox = new System.Windows.Forms.CheckBox();
			this.mLaunchLabel = new System.Windows.Forms.Label();
			this.mClickFinishLabel = new System.Windows.Forms.Label();
			this.mCompleteLabel = new System.Windows.Forms.Label();
			this.mCongraLable = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ProductPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle)).BeginInit();
			this.mTitleBarPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle1_s)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle8_s)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle7_s)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle6_s)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle4_s)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle2_s)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle3_s)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle5_s)).BeginInit();
			this.mEULAPanel.SuspendLayout();
			this.mFinishPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// ProductPanel
			// 
			this.ProductPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(250)), ((System.Byte)(250)), ((System.Byte)(250)));
			this.ProductPanel.Controls.Add(this.mCheckingUpdateLabe);
			this.ProductPanel.Controls.Add(this.mPicCircle);
			this.ProductPanel.Controls.Add(this.mTitleBarPanel);
			this.ProductPanel.Location = new System.Drawing.Point(436, 89);
			this.ProductPanel.Name = "ProductPanel";
			this.ProductPanel.Size = new System.Drawing.Size(647, 297);
			this.ProductPanel.TabIndex = 4;
			this.ProductPanel.Visible = false;
			// 
			// mCheckingUpdateLabe
			// 
			this.mCheckingUpdateLabe.AutoSize = true;
			this.mCheckingUpdateLabe.Location = new System.Drawing.Point(263, 137);
			this.mCheckingUpdateLabe.Name = "mCheckingUpdateLabe";
			this.mCheckingUpdateLabe.Size = new System.Drawing.Size(117, 13);
			this.mCheckingUpdateLabe.TabIndex = 4;
			this.mCheckingUpdateLabe.Text = "Checking for updates...";
			// 
			// mPicCircle
			// 
			this.mPicCircle.Location = new System.Drawing.Point(208, 129);
			this.mPicCircle.Name = "mPicCircle";
			this.mPicCircle.Size = new System.Drawing.Size(32, 32);
			this.mPicCircle.TabIndex = 3;
			this.mPicCircle.TabStop = false;
			// 
			// mTitleBarPanel
			// 
			this.mTitleBarPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTitleBarPanel.BackgroundImage")));
			this.mTitleBarPanel.Controls.Add(this.mCheckBox);
			this.mTitleBarPanel.Controls.Add(this.pictureBox4);
			this.mTitleBarPanel.Controls.Add(this.pictureBox3);
			this.mTitleBarPanel.Controls.Add(this.pictureBox2);
			this.mTitleBarPanel.Controls.Add(this.mSizeLabel);
			this.mTitleBarPanel.Controls.Add(this.mVersionLabel);
			this.mTitleBarPanel.Controls.Add(this.mItemLabel);
			this.mTitleBarPanel.Location = new System.Drawing.Point(0, 0);
			this.mTitleBarPanel.Name = "mTitleBarPanel";
			this.mTitleBarPanel.Size = new System.Drawing.Size(647, 22);
			this.mTitleBarPanel.TabIndex = 2;
			// 
			// mCheckBox
			// 
			this.mCheckBox.AutoSize = true;
			this.mCheckBox.Location = new System.Drawing.Point(16, 4);
			this.mCheckBox.Name = "mCheckBox";
			this.mCheckBox.Size = new System.Drawing.Size(15, 14);
			this.mCheckBox.TabIndex = 4;
			this.mCheckBox.UseVisualStyleBackColor = true;
			// 
			// pictureBox4
			// 
			this.pictureBox4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox4.BackgroundImage")));
			this.pictureBox4.Location = new System.Drawing.Point(511, 0);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(2, 22);
			this.pictureBox4.TabIndex = 3;
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
			this.pictureBox3.Location = new System.Drawing.Point(360, 0);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(2, 22);
			this.pictureBox3.TabIndex = 2;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
			this.pictureBox2.Location = new System.Drawing.Point(42, 0);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(2, 22);
			this.pictureBox2.TabIndex = 1;
			this.pictureBox2.TabStop = false;
			// 
			// mSizeLabel
			// 
			this.mSizeLabel.AutoSize = true;
			this.mSizeLabel.BackColor = System.Drawing.Color.Transparent;
			this.mSizeLabel.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.mSizeLabel.ForeColor = System.Drawing.Color.White;
			this.mSizeLabel.Location = new System.Drawing.Point(522, 0);
			this.mSizeLabel.Name = "mSizeLabel";
			this.mSizeLabel.Size = new System.Drawing.Size(32, 19);
			this.mSizeLabel.TabIndex = 0;
			this.mSizeLabel.Text = "Size";
			// 
			// mVersionLabel
			// 
			this.mVersionLabel.AutoSize = true;
			this.mVersionLabel.BackColor = System.Drawing.Color.Transparent;
			this.mVersionLabel.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.mVersionLabel.ForeColor = System.Drawing.Color.White;
			this.mVersionLabel.Location = new System.Drawing.Point(373, 0);
			this.mVersionLabel.Name = "mVersionLabel";
			this.mVersionLabel.Size = new System.Drawing.Size(55, 19);
			this.mVersionLabel.TabIndex = 0;
			this.mVersionLabel.Text = "Version";
			// 
			// mItemLabel
			// 
			this.mItemLabel.AutoSize = true;
			this.mItemLabel.BackColor = System.Drawing.Color.Transparent;
			this.mItemLabel.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.mItemLabel.ForeColor = System.Drawing.Color.White;
			this.mItemLabel.Location = new System.Drawing.Point(51, 1);
			this.mItemLabel.Name = "mItemLabel";
			this.mItemLabel.Size = new System.Drawing.Size(37, 19);
			this.mItemLabel.TabIndex = 0;
			this.mItemLabel.Text = "Item";
			// 
			// mPicCircle2
			// 
			this.mPicCircle2.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle2.Image")));
			this.mPicCircle2.Location = new System.Drawing.Point(597, -1);
			this.mPicCircle2.Name = "mPicCircle2";
			this.mPicCircle2.Size = new System.Drawing.Size(32, 32);
			this.mPicCircle2.TabIndex = 3;
			this.mPicCircle2.TabStop = false;
			// 
			// mPicCircle3
			// 
			this.mPicCircle3.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle3.Image")));
			this.mPicCircle3.Location = new System.Drawing.Point(655, -1);
			this.mPicCircle3.Name = "mPicCircle3";
			this.mPicCircle3.Size = new System.Drawing.Size(32, 32);
			this.mPicCircle3.TabIndex = 3;
			this.mPicCircle3.TabStop = false;
			// 
			// mPicCircle4
			// 
			this.mPicCircle4.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle4.Image")));
			this.mPicCircle4.Location = new System.Drawing.Point(719, -1);
			this.mPicCircle4.Name = "mPicCircle4";
			this.mPicCircle4.Size = new System.Drawing.Size(32, 32);
			this.mPicCircle4.TabIndex = 3;
			this.mPicCircle4.TabStop = false;
			// 
			// mPicCircle5
			// 
			this.mPicCircle5.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle5.Image")));
			this.mPicCircle5.Location = new System.Drawing.Point(766, -1);
			this.mPicCircle5.Name = "mPicCircle5";
			this.mPicCircle5.Size = new System.Drawing.Size(32, 32);
			this.mPicCircle5.TabIndex = 3;
			this.mPicCircle5.TabStop = false;
			// 
			// mPicCircle6
			// 
			this.mPicCircle6.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle6.Image")));
			this.mPicCircle6.Location = new System.Drawing.Point(818, -1);
			this.mPicCircle6.Name = "mPicCircle6";
			this.mPicCircle6.Size = new System.Drawing.Size(32, 32);
			this.mPicCircle6.TabIndex = 3;
			this.mPicCircle6.TabStop = false;
			// 
			// mPicCircle7
			// 
			this.mPicCircle7.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle7.Image")));
			this.mPicCircle7.Location = new System.Drawing.Point(870, -1);
			this.mPicCircle7.Name = "mPicCircle7";
			this.mPicCircle7.Size = new System.Drawing.Size(32, 32);
			this.mPicCircle7.TabIndex = 3;
			this.mPicCircle7.TabStop = false;
			// 
			// mPicCircle8
			// 
			this.mPicCircle8.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle8.Image")));
			this.mPicCircle8.Location = new System.Drawing.Point(915, -1);
			this.mPicCircle8.Name = "mPicCircle8";
			this.mPicCircle8.Size = new System.Drawing.Size(32, 32);
			this.mPicCircle8.TabIndex = 3;
			this.mPicCircle8.TabStop = false;
			// 
			// mPicCircle1
			// 
			this.mPicCircle1.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle1.Image")));
			this.mPicCircle1.Location = new System.Drawing.Point(543, -1);
			this.mPicCircle1.Name = "mPicCircle1";
			this.mPicCircle1.Size = new System.Drawing.Size(32, 32);
			this.mPicCircle1.TabIndex = 3;
			this.mPicCircle1.TabStop = false;
			// 
			// mPicCircle1_s
			// 
			this.mPicCircle1_s.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle1_s.Image")));
			this.mPicCircle1_s.Location = new System.Drawing.Point(652, 37);
			this.mPicCircle1_s.Name = "mPicCircle1_s";
			this.mPicCircle1_s.Size = new System.Drawing.Size(24, 24);
			this.mPicCircle1_s.TabIndex = 5;
			this.mPicCircle1_s.TabStop = false;
			// 
			// mPicCircle8_s
			// 
			this.mPicCircle8_s.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle8_s.Image")));
			this.mPicCircle8_s.Location = new System.Drawing.Point(929, 37);
			this.mPicCircle8_s.Name = "mPicCircle8_s";
			this.mPicCircle8_s.Size = new System.Drawing.Size(24, 24);
			this.mPicCircle8_s.TabIndex = 6;
			this.mPicCircle8_s.TabStop = false;
			// 
			// mPicCircle7_s
			// 
			this.mPicCircle7_s.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle7_s.Image")));
			this.mPicCircle7_s.Location = new System.Drawing.Point(890, 37);
			this.mPicCircle7_s.Name = "mPicCircle7_s";
			this.mPicCircle7_s.Size = new System.Drawing.Size(24, 24);
			this.mPicCircle7_s.TabIndex = 7;
			this.mPicCircle7_s.TabStop = false;
			// 
			// mPicCircle6_s
			// 
			this.mPicCircle6_s.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle6_s.Image")));
			this.mPicCircle6_s.Location = new System.Drawing.Point(851, 37);
			this.mPicCircle6_s.Name = "mPicCircle6_s";
			this.mPicCircle6_s.Size = new System.Drawing.Size(24, 24);
			this.mPicCircle6_s.TabIndex = 8;
			this.mPicCircle6_s.TabStop = false;
			// 
			// mPicCircle4_s
			// 
			this.mPicCircle4_s.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle4_s.Image")));
			this.mPicCircle4_s.Location = new System.Drawing.Point(768, 37);
			this.mPicCircle4_s.Name = "mPicCircle4_s";
			this.mPicCircle4_s.Size = new System.Drawing.Size(24, 24);
			this.mPicCircle4_s.TabIndex = 9;
			this.mPicCircle4_s.TabStop = false;
			// 
			// mPicCircle2_s
			// 
			this.mPicCircle2_s.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle2_s.Image")));
			this.mPicCircle2_s.Location = new System.Drawing.Point(690, 37);
			this.mPicCircle2_s.Name = "mPicCircle2_s";
			this.mPicCircle2_s.Size = new System.Drawing.Size(24, 24);
			this.mPicCircle2_s.TabIndex = 10;
			this.mPicCircle2_s.TabStop = false;
			// 
			// mPicCircle3_s
			// 
			this.mPicCircle3_s.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle3_s.Image")));
			this.mPicCircle3_s.Location = new System.Drawing.Point(729, 37);
			this.mPicCircle3_s.Name = "mPicCircle3_s";
			this.mPicCircle3_s.Size = new System.Drawing.Size(24, 24);
			this.mPicCircle3_s.TabIndex = 11;
			this.mPicCircle3_s.TabStop = false;
			// 
			// mPicCircle5_s
			// 
			this.mPicCircle5_s.Image = ((System.Drawing.Image)(resources.GetObject("mPicCircle5_s.Image")));
			this.mPicCircle5_s.Location = new System.Drawing.Point(812, 37);
			this.mPicCircle5_s.Name = "mPicCircle5_s";
			this.mPicCircle5_s.Size = new System.Drawing.Size(24, 24);
			this.mPicCircle5_s.TabIndex = 12;
			this.mPicCircle5_s.TabStop = false;
			// 
			// mEULAPanel
			// 
			this.mEULAPanel.BackColor = System.Drawing.Color.Transparent;
			this.mEULAPanel.Controls.Add(this.mEULAText);
			this.mEULAPanel.Location = new System.Drawing.Point(20, 130);
			this.mEULAPanel.Name = "mEULAPanel";
			this.mEULAPanel.Size = new System.Drawing.Size(609, 259);
			this.mEULAPanel.TabIndex = 13;
			// 
			// mEULAText
			// 
			this.mEULAText.BackColor = System.Drawing.Color.WhiteSmoke;
			this.mEULAText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.mEULAText.Location = new System.Drawing.Point(0, 0);
			this.mEULAText.Name = "mEULAText";
			this.mEULAText.Size = new System.Drawing.Size(609, 259);
			this.mEULAText.TabIndex = 1;
			this.mEULAText.Text = "";
			// 
			// mFinishPanel
			// 
			this.mFinishPanel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.mFinishPanel.Controls.Add(this.mLaunchCheckBox);
			this.mFinishPanel.Controls.Add(this.mLaunchLabel);
			this.mFinishPanel.Controls.Add(this.mClickFinishLabel);
			this.mFinishPanel.Controls.Add(this.mCompleteLabel);
			this.mFinishPanel.Controls.Add(this.mCongraLable);
			this.mFinishPanel.Controls.Add(this.pictureBox1);
			this.mFinishPanel.Location = new System.Drawing.Point(58, 127);
			this.mFinishPanel.Name = "mFinishPanel";
			this.mFinishPanel.Size = new System.Drawing.Size(609, 259);
			this.mFinishPanel.TabIndex = 14;
			// 
			// mLaunchCheckBox
			// 
			this.mLaunchCheckBox.AutoSize = true;
			this.mLaunchCheckBox.Font = new System.Drawing.Font("Segoe UI", 10.5F);
			this.mLaunchCheckBox.Location = new System.Drawing.Point(224, 180);
			this.mLaunchCheckBox.Name = "mLaunchCheckBox";
			this.mLaunchCheckBox.Size = new System.Drawing.Size(15, 14);
			this.mLaunchCheckBox.TabIndex = 3;
			this.mLaunchCheckBox.UseVisualStyleBackColor = true;
			// 
			// mLaunchLabel
			// 
			this.mLaunchLabel.AutoSize = true;
			this.mLaunchLabel.Font = new System.Drawing.Font("Segoe UI", 10.5F);
			this.mLaunchLabel.Location = new System.Drawing.Point(245, 177);
			this.mLaunchLabel.Name = "mLaunchLabel";
			this.mLaunchLabel.Size = new System.Drawing.Size(153, 19);
			this.mLaunchLabel.TabIndex = 2;
			this.mLaunchLabel.Text = "Launch AlririoCloud now.";
			// 
			// mClickFinishLabel
			// 
			this.mClickFinishLabel.AutoSize = true;
			this.mClickFinishLabel.Font = new System.Drawing.Font("Segoe UI", 10.5F);
			this.mClickFinishLabel.Location = new System.Drawing.Point(227, 224);
			this.mClickFinishLabel.Name = "mClickFinishLabel";
			this.mClickFinishLabel.Size = new System.Drawing.Size(170, 19);
			this.mClickFinishLabel.TabIndex = 2;
			this.mClickFinishLabel.Text = "Click finish to this installer.";
			// 
			// mCompleteLabel
			// 
			this.mCompleteLabel.AutoSize = true;
			this.mCompleteLabel.Font = new System.Drawing.Font("Segoe UI", 10.5F);
			this.mCompleteLabel.Location = new System.Drawing.Point(216, 111);
			this.mCompleteLabel.Name = "mCompleteLabel";
			this.mCompleteLabel.Size = new System.Drawing.Size(192, 19);
			this.mCompleteLabel.TabIndex = 2;
			this.mCompleteLabel.Text = "Your installation is completed.";
			// 
			// mCongraLable
			// 
			this.mCongraLable.AutoSize = true;
			this.mCongraLable.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mCongraLable.Location = new System.Drawing.Point(238, 83);
			this.mCongraLable.Name = "mCongraLable";
			this.mCongraLable.Size = new System.Drawing.Size(143, 23);
			this.mCongraLable.TabIndex = 1;
			this.mCongraLable.Text = "Congratulations.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(264, 6);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(82, 76);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// UpdateFormForCoding
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(959, 478);
			this.Controls.Add(this.mFinishPanel);
			this.Controls.Add(this.mEULAPanel);
			this.Controls.Add(this.mPicCircle5_s);
			this.Controls.Add(this.mPicCircle3_s);
			this.Controls.Add(this.mPicCircle2_s);
			this.Controls.Add(this.mPicCircle4_s);
			this.Controls.Add(this.mPicCircle6_s);
			this.Controls.Add(this.mPicCircle7_s);
			this.Controls.Add(this.mPicCircle8_s);
			this.Controls.Add(this.mPicCircle1_s);
			this.Controls.Add(this.ProductPanel);
			this.Controls.Add(this.mPicCircle1);
			this.Controls.Add(this.mPicCircle8);
			this.Controls.Add(this.mPicCircle2);
			this.Controls.Add(this.mPicCircle7);
			this.Controls.Add(this.mPicCircle3);
			this.Controls.Add(this.mPicCircle6);
			this.Controls.Add(this.mPicCircle4);
			this.Controls.Add(this.mPicCircle5);
			this.Name = "UpdateFormForCoding";
			this.Text = "UpdateFormForCoding";
			this.ProductPanel.ResumeLayout(false);
			this.ProductPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle)).EndInit();
			this.mTitleBarPanel.ResumeLayout(false);
			this.mTitleBarPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle1_s)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle8_s)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle7_s)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle6_s)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle4_s)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle2_s)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle3_s)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicCircle5_s)).EndInit();
			this.mEULAPanel.ResumeLayout(false);
			this.mFinishPanel.ResumeLayout(false);
			this.mFinishPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
