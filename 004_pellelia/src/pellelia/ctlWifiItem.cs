/*
 * A WinForms list row for one wireless network that shows a 45-pixel-high strip and grows on click
 * to show connect or disconnect inputs. The owner sets the name, connection, security, strength
 * and other flags through the properties, and Load turns them into the status, lock and strength
 * icons and the name text, then hides every input. A click on the row or its name label picks a
 * new height and focus background from those flags and raises OnClickLabel. The button raises
 * OnClickConnButton, and invisibleAllControls returns the row to its collapsed state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace pellelia
{
    public class ctlWifiItem : UserControl
    {
        private System.Windows.Forms.PictureBox picSecure1;
        private System.Windows.Forms.PictureBox picStrength1;
        private System.Windows.Forms.Label lbWifiName1;
        private System.Windows.Forms.PictureBox picStatus1;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Reads every image by name from the resources of ResourceForm, so each name built in the
        /// click and load handlers must exist there.
        /// </summary>
        private System.ComponentModel.ComponentResourceManager resourceMgr;
        private bool _isConnected;
        private bool _isSecure;
        private bool _isOther;
        private int _authMode;
        private int _encrypType;
        private int _strength;
        private string _wifiName;
        private string _password;
        /// <summary>
        /// Cast to int, this is the row width in every resize; diaSize also selects the "dia" image
        /// names and a higher button.
        /// </summary>
        private itemSize miSize;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Label lbPwd;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lbSecurity;
        private System.Windows.Forms.ComboBox cbxSecurity;

        /// <summary>
        /// miSize must be stored before InitializeComponent, which uses it for the width and the
        /// button position.
        /// </summary>
        public ctlWifiItem(itemSize iSize)
        {
            this.miSize = iSize;
            InitializeComponent();
        }

        public string wifiName
        {
            get { return _wifiName; }
            set { _wifiName = value; }
        }

        public bool isConnected
        {
            set { _isConnected = value; }
        }

        public bool isSecured
        {
            set { _isSecure = value; }
        }

        public int authMode
        {
            get { return _authMode; }
            set { _authMode = value; }
        }

        public int encrypType
        {
            get { return _encrypType; }
            set { _encrypType = value; }
        }

        /// <summary>
        /// The getter returns the password box text rather than the stored field;
        /// invisibleAllControls empties that box, so read it before collapsing the row.
        /// </summary>
        public string passWord
        {
            get { return this.txtPwd.Text; }
            set { _password = value; }
        }

        public int wifiStrength
        {
            set { _strength = value; }
        }

        public bool isOther
        {
            set { _isOther = value; }
        }

        /// <summary>
        /// The inputs built here start visible; Load hides them through invisibleAllControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.resourceMgr = new System.ComponentModel.ComponentResourceManager(typeof(pellelia.ResourceForm));
            this.picSecure1 = new System.Windows.Forms.PictureBox();
            this.picStrength1 = new System.Windows.Forms.PictureBox();
            this.lbWifiName1 = new System.Windows.Forms.Label();
            this.picStatus1 = new System.Windows.Forms.PictureBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lbPwd = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.lbName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lbSecurity = new System.Windows.Forms.Label();
            this.cbxSecurity = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.picSecure1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStrength1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus1)).BeginInit();
            this.SuspendLayout();
            // 
            // picSecure1
            // 
            this.picSecure1.BackgroundImage = ((System.Drawing.Image)(resourceMgr.GetObject("CN_wifi_lock")));
            this.picSecure1.BackColor = System.Drawing.Color.Transparent;
            this.picSecure1.Location = new System.Drawing.Point(220, 6);
            this.picSecure1.Name = "picSecure1";
            this.picSecure1.Size = new System.Drawing.Size(14, 17);
            this.picSecure1.TabStop = false;
            // 
            // picStrength1
            // 
            this.picStrength1.BackgroundImage = ((System.Drawing.Image)(resourceMgr.GetObject("CNR_wifi_icon_2")));
            this.picStrength1.BackColor = System.Drawing.Color.Transparent;
            this.picStrength1.Location = new System.Drawing.Point(240, 6);
            this.picStrength1.Name = "picStrength1";
            this.picStrength1.Size = new System.Drawing.Size(16, 15);
            this.picStrength1.TabIndex = 20;
            this.picStrength1.TabStop = false;
            // 
            // lbWifiName1
            // 
            this.lbWifiName1.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbWifiName1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.lbWifiName1.Location = new System.Drawing.Point(21, 8);
            this.lbWifiName1.BackColor = System.Drawing.Color.Transparent;
            this.lbWifiName1.Name = "lbWifiName1";
            this.lbWifiName1.Size = new System.Drawing.Size(100, 19);
            this.lbWifiName1.TabIndex = 19;
            this.lbWifiName1.Text = "Jordan\'s Wi-Fi";
            this.lbWifiName1.Click += new System.EventHandler(this.ctlWifiItem_Click);
            // 
            // picStatus1
            // 
            this.picStatus1.BackgroundImage = ((System.Drawing.Image)(resourceMgr.GetObject("CN_green_light")));
            this.picStatus1.BackColor = System.Drawing.Color.Transparent;
            this.picStatus1.Location = new System.Drawing.Point(5, 8);
            this.picStatus1.Name = "picStatus1";
            this.picStatus1.Size = new System.Drawing.Size(14, 14);
            this.picStatus1.TabIndex = 18;
            this.picStatus1.TabStop = false;
            // 
            // btnConnect
            // 
            this.btnConnect.Font = MyFont.SemiBold(9);
            this.btnConnect.Location = new System.Drawing.Point(140, 15);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(70, 18);
            this.btnConnect.TabIndex = 22;
            this.btnConnect.Text = "Connect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lbPwd
            // 
            this.lbPwd.Font = new System.Drawing.Font("Segoe UI", 14.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.lbPwd.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.lbPwd.BackColor = System.Drawing.Color.Transparent;
            this.lbPwd.Name = "lbPwd";
            this.lbPwd.Size = new System.Drawing.Size(76, 19);
            this.lbPwd.TabIndex = 23;
            this.lbPwd.Text = "Password:";
            // 
            // txtPwd
            // 
            this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPwd.Font = new System.Drawing.Font("Segoe UI", 14.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 136);
            this.txtPwd.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(110, 23);
            this.txtPwd.TabIndex = 24;
            this.txtPwd.UseSystemPasswordChar = true;
            // 
            // lbName
            // 
            this.lbName.Font = new System.Drawing.Font("Segoe UI", 14.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.lbName.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.lbName.Location = new System.Drawing.Point(21, 42);
            this.lbName.BackColor = System.Drawing.Color.Transparent;
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(86, 19);
            this.lbName.TabIndex = 25;
            this.lbName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtName.Font = new System.Drawing.Font("Segoe UI", 14.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 136);
            this.txtName.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.txtName.Location = new System.Drawing.Point(98, 39);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(110, 23);
            this.txtName.TabIndex = 26;
            this.txtName.UseSystemPasswordChar = true;
            // 
            // lbSecurity
            // 
            this.lbSecurity.Font = new System.Drawing.Font("Segoe UI", 14.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.lbSecurity.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.lbSecurity.Location = new System.Drawing.Point(41, 104);
            this.lbSecurity.BackColor = System.Drawing.Color.Transparent;
            this.lbSecurity.Name = "lbSecurity";
            this.lbSecurity.Size = new System.Drawing.Size(86, 19);
            this.lbSecurity.TabIndex = 27;
            this.lbSecurity.Text = "Security:";
            // 
            // cbxSecurity
            // 
            this.cbxSecurity.Font = new System.Drawing.Font("Segoe UI", 14.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 136);
            this.cbxSecurity.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cbxSecurity.Items.AddRange(new object[] {
            "None",
            "WEP",
            "WPA",
            "WPA2"});
            this.cbxSecurity.Location = new System.Drawing.Point(133, 102);
            this.cbxSecurity.Name = "cbxSecurity";
            this.cbxSecurity.Size = new System.Drawing.Size(140, 27);
            this.cbxSecurity.TabIndex = 28;
            // 
            // ctlWifiItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.cbxSecurity);
            this.Controls.Add(this.lbSecurity);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.lbPwd);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.picSecure1);
            this.Controls.Add(this.picStrength1);
            this.Controls.Add(this.lbWifiName1);
            this.Controls.Add(this.picStatus1);
            this.Name = "ctlWifiItem";
            this.Size = new System.Drawing.Size((int)miSize, 45);
            this.MouseHover += new System.EventHandler(this.ctlWifiItem_MouseHover);
            this.Load += new System.EventHandler(this.ctlWifiItem_Load);
            this.Click += new System.EventHandler(this.ctlWifiItem_Click);
            ((System.ComponentModel.ISupportInitialize)(this.picSecure1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStrength1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

            if (miSize == itemSize.diaSize)
            {
                btnConnect.Location = new System.Drawing.Point(140, 8);
            }
        }

        public event EventHandler OnClickConnButton;
        public event EventHandler OnClickLabel;

        /// <summary>
        /// The size name and flags select the layout; for example diaSize, unconnected, secured and
        /// not other gives height 70 and image "CNR_dia_focus_2".
        /// </summary>
        private void ctlWifiItem_Click(object sender, EventArgs e)
        {
            string iSize;
            if (miSize == itemSize.diaSize)
            {
                iSize = "dia";
            }
            else
            {
                iSize = "popup";
            }
            if (!_isConnected)
            {
                btnConnect.Visible = true;

                // A secured row flagged as other shows the password inputs but keeps its size and
                // background.
                if (_isSecure)
                {
                    lbPwd.Visible = true;
                    txtPwd.Visible = true;
                    if (!_isOther)
                    {
                        lbPwd.Location = new System.Drawing.Point(21, 42);
                        txtPwd.Location = new System.Drawing.Point(98, 39);
                        txtPwd.Size = new System.Drawing.Size(110, 23);
                        this.Size = new System.Drawing.Size((int)miSize, 70);
                        this.BackgroundImage = (System.Drawing.Image)resourceMgr.GetObject("CNR_" + iSize + "_focus_2");
                    }
                }
                else
                {
                    // With no password box, the button moves right to x=190 and the lock icon is
                    // hidden.
                    btnConnect.Location = new System.Drawing.Point(190, 8);
                    picSecure1.Visible = false;
                    // The other entry asks for name and security, starts the list at "None" and
                    // grows to 134 pixels.
                    if (_isOther)
                    {
                        lbName.Visible = true;
                        txtName.Visible = true;
                        lbSecurity.Visible = true;
                        cbxSecurity.Visible = true;
                        cbxSecurity.SelectedIndex = 0;
                        this.Size = new System.Drawing.Size((int)miSize, 134);
                        this.BackgroundImage = (System.Drawing.Image)resourceMgr.GetObject("CNR_" + iSize + "_focus_4");
                    }
                    else
                    {
                        this.BackgroundImage = (System.Drawing.Image)resourceMgr.GetObject("CNR_" + iSize + "_focus_2");
                    }
                }
            }
            else
            {
                // A connected row keeps its current height and only swaps the button text and
                // background.
                btnConnect.Visible = true;
                btnConnect.Text = "Disconnect";
                this.BackgroundImage = (System.Drawing.Image)resourceMgr.GetObject("CNR_" + iSize + "_focus_1");
            }

            // Raised after the layout change, so handlers see the expanded size.
            if (OnClickLabel != null)
                OnClickLabel(this, null);
        }

        /// <summary>
        /// Runs once when the control first loads, so property changes made later do not update the
        /// icons or name.
        /// </summary>
        private void ctlWifiItem_Load(object sender, EventArgs e)
        {

            if (_isConnected)
                picStatus1.BackgroundImage = (System.Drawing.Image)resourceMgr.GetObject("CN_green_light");
            else
                picStatus1.BackgroundImage = (System.Drawing.Image)resourceMgr.GetObject("CN_gray_disabled");

            picSecure1.Visible = _isSecure;
            // The strength becomes an image suffix: 3 selects "CNR_wifi_icon_3".
            picStrength1.BackgroundImage = (System.Drawing.Image)resourceMgr.GetObject("CNR_wifi_icon_" + Convert.ToString(_strength));
            lbWifiName1.Text = _wifiName;

            invisibleAllControls();
        }

        /// <summary>
        /// Restores height 45, clears typed text and removes the focus background; the owner can
        /// call it to collapse other rows.
        /// </summary>
        public void invisibleAllControls()
        {
            btnConnect.Visible = false;
            lbName.Visible = false;
            lbPwd.Visible = false;
            lbSecurity.Visible = false;
            txtName.Visible = false;
            txtName.Text = "";
            txtPwd.Visible = false;
            txtPwd.Text = "";
            cbxSecurity.Visible = false;
            this.Size = new System.Drawing.Size((int)miSize, 45);
            this.BackgroundImage = null;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (OnClickConnButton != null)
                OnClickConnButton(this, null);
        }

        private void lbWifiName1_Click(object sender, EventArgs e)
        {
            if (OnClickLabel != null)
                OnClickLabel(this, null);
        }

        private void ctlWifiItem_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call also disposes the child controls added to Controls.
            base.Dispose(disposing);
        }
    }
}
