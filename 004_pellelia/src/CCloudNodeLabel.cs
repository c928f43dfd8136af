/*
 * A clickable device tile built on a Panel, with a status icon, a name label and a serial-number
 * label that sits inside its own sub-panel. UpdateImg picks the icon and background from mbOnline
 * and mbSelected, and hover handlers swap the background only while the tile is not selected.
 * Setting DeviceSN centres the serial sub-panel, clears the label and attaches tooltips, and
 * StartAnimation then reveals the serial one character at a time on a timer. Clicks on the panel
 * or any child raise dlOnClickEvent, always with the tile itself as sender.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LocalDeviceDiscovery;

class CCloudNodeLabel : System.Windows.Forms.Panel
{
	/// <summary>
	/// Read only by UpdateImg, so UpdateImg must be called after changing this or mbSelected for
	/// the tile to redraw.
	/// </summary>
	public bool mbOnline;
	public bool mbSelected;
	/// <summary>
	/// Set on the first timer tick and never cleared here, so after that StartAnimation and
	/// StopAnimation do nothing and the reveal plays at most once per tile.
	/// </summary>
	public bool animationShowed;
	public System.Windows.Forms.PictureBox mStatusIcon;
	public System.Windows.Forms.Label mDeviceNameLabel;
	public System.Windows.Forms.Label mDeviceNameLabelSN;
	public LocalDeviceDiscovery.LocalDeviceInfo mDevice;
	public System.Windows.Forms.Timer timerForAnimation;
	public System.ComponentModel.IContainer timerContainer;
	public System.Windows.Forms.Panel panelForAnimation;

	public CCloudNodeLabel()
		: base()
	{
		mbOnline = true;
		mbSelected = false;
		animationShowed = false;

		this.mDeviceNameLabel = new System.Windows.Forms.Label();
		this.mDeviceNameLabel.Text = "Alririo Orbe";
		this.mDeviceNameLabel.BackColor = System.Drawing.Color.Transparent;
		this.mDeviceNameLabel.Font = MyFont.SemiBold(12);
		this.mDeviceNameLabel.ForeColor = Color.FromArgb(70, 70, 70);
		this.mDeviceNameLabel.TextAlign = ContentAlignment.MiddleCenter;
		this.mDeviceNameLabel.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 128), (int)(DPIAware.DpiRate() * 20));
		this.mDeviceNameLabel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 20), (int)(DPIAware.DpiRate() * 135));
		this.mDeviceNameLabel.Name = "mDeviceNameLabel";
		this.mDeviceNameLabel.Click += new System.EventHandler(DeviceLabelClicked);

		this.mDeviceNameLabelSN = new System.Windows.Forms.Label();
		this.mDeviceNameLabelSN.Text = "1234567890";
		this.mDeviceNameLabelSN.BackColor = System.Drawing.Color.Transparent;
		this.mDeviceNameLabelSN.Font = MyFont.Regular(8);
		this.mDeviceNameLabelSN.ForeColor = Color.FromArgb(129, 129, 129);
		this.mDeviceNameLabelSN.TextAlign = ContentAlignment.MiddleLeft;
		this.mDeviceNameLabelSN.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 164), (int)(DPIAware.DpiRate() * 18));
		this.mDeviceNameLabelSN.Location = new System.Drawing.Point(0, 0);
		this.mDeviceNameLabelSN.Name = "mDeviceNameLabelSN";
		this.mDeviceNameLabelSN.Click += new System.EventHandler(DeviceLabelClicked);


		this.mStatusIcon = new System.Windows.Forms.PictureBox();
		this.mStatusIcon.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 74), (int)(DPIAware.DpiRate() * 181));
		this.mStatusIcon.BackColor = System.Drawing.Color.Transparent;
		this.mStatusIcon.Name = "mStatusIcon";
		this.mStatusIcon.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 22), (int)(DPIAware.DpiRate() * 22));
		this.mStatusIcon.TabIndex = 0;
		this.mStatusIcon.TabStop = false;
		this.mStatusIcon.Click += new System.EventHandler(DeviceLabelClicked);

		this.timerContainer = new System.ComponentModel.Container();
		// Creating the timer inside a container means disposing the container also disposes the
		// timer.
		this.timerForAnimation = new System.Windows.Forms.Timer(this.timerContainer);
		this.timerForAnimation.Enabled = false;
		this.timerForAnimation.Interval = 1000;
		this.timerForAnimation.Tick += new System.EventHandler(this.TimerTick);
		this.delayForAnimation = 0;

		this.panelForAnimation = new Panel();
		this.panelForAnimation.Controls.Add(mDeviceNameLabelSN);
		this.panelForAnimation.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 164), (int)(DPIAware.DpiRate() * 20));
		this.panelForAnimation.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 11), (int)(DPIAware.DpiRate() * 160));
		this.panelForAnimation.Name = "panelForAnimation";
		this.panelForAnimation.BackColor = Color.Transparent;
		panelForAnimation.Click += new System.EventHandler(DeviceLabelClicked);

		this.Controls.Add(this.mStatusIcon);
		this.Controls.Add(this.mDeviceNameLabel);
		this.Controls.Add(this.panelForAnimation);

		this.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 168), (int)(DPIAware.DpiRate() * 217));
		// Hover and leave are also wired to every child below, because the mouse events go to
		// whichever child is under the pointer, not to this panel.
		this.MouseHover += new System.EventHandler(OnMouseHover);
		this.MouseLeave += new System.EventHandler(OnMouseLeave);
		this.DoubleBuffered = true;

		mDevice = null;

		System.Windows.Forms.Control[] tempControls = new System.Windows.Forms.Control[]
			{
				this.mStatusIcon, this.mDeviceNameLabel, this.panelForAnimation,this.mDeviceNameLabelSN
			};

		for (int i = 0; i < tempControls.Length; ++i)
		{
			System.Windows.Forms.Control control = tempControls[i];
			control.MouseHover += new System.EventHandler(OnMouseHover);
			control.MouseLeave += new System.EventHandler(OnMouseLeave);
		}
	}

	public string DeviceSN
	{
		get
		{
			return mDeviceSN;
		}
		set
		{
			// Null or empty values are ignored, so mDeviceSN keeps its previous value.
			if(!string.IsNullOrEmpty(value))
			{
				System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(1, 1));
				System.Drawing.Font font = MyFont.Regular(8);
				System.Drawing.SizeF size = g.MeasureString(value, font);
				int w = (int)size.Width;
				size = g.MeasureString(value, font);
				int h = (int)size.Height;

				mDeviceSN = value;
				// Cleared so the serial appears only through the timer animation and not all at
				// once.
				mDeviceNameLabelSN.Text = "";
				// Centres the measured text width inside the 168-unit tile width, then shifts it 2
				// pixels left; for example, at a rate of 1 with w = 84, x = (168 - 84) * 0.5 - 2 =
				// 40.
				panelForAnimation.Location = new System.Drawing.Point((int)(((DPIAware.DpiRate() * 168) - w ) * 0.5 - 2) , (int)(DPIAware.DpiRate() * 160));

				//Tool
				ToolTip toolTip = new ToolTip();
				toolTip.AutoPopDelay = 5000;
				toolTip.InitialDelay = 1000;
				toolTip.ReshowDelay = 1000;
				toolTip.ShowAlways = false;
				toolTip.SetToolTip(this, value);
				toolTip.SetToolTip(this.mStatusIcon, value);
				toolTip.SetToolTip(this.mDeviceNameLabel, value);
				toolTip.SetToolTip(this.mDeviceNameLabelSN, value);
				toolTip.SetToolTip(this.panelForAnimation, value);
			}
		}
	}

	public void UpdateImg()
	{
		System.ComponentModel.ComponentResourceManager resources = new
					System.ComponentModel.ComponentResourceManager(typeof(pellelia.ResourceForm));

		if (mbOnline)
		{
			mStatusIcon.Image = ImageResourceManager.GetImage("CN_green_light");
		}
		else
		{
			mStatusIcon.Image = ImageResourceManager.GetImage("CN_gray_disabled");
		}

		if (mbSelected)
		{
			this.ForeColor = Color.White;
			this.BackgroundImage = ImageResourceManager.GetImage("Orbe_btn_s");
		}
		else
		{
			this.ForeColor = Color.FromArgb(255, 120, 120, 120);
			this.BackgroundImage = ImageResourceManager.GetImage("Orbe_btn_n");
		}
	}

	public void OnMouseHover(Object sender, System.EventArgs e)
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pellelia.ResourceForm));

		if (mbSelected)
		{
			return;
		}

		this.BackgroundImage = ImageResourceManager.GetImage("Orbe_btn_h");
	}

	public void OnMouseLeave(Object sender, System.EventArgs e)
	{
		// MouseLeave also fires when the pointer moves from this panel onto one of its children.
		// The cursor is therefore checked against the client rectangle, and the normal background
		// is restored only once the pointer has really left the tile.
		Cursor tcc = this.Cursor;
		Point pt = Cursor.Position;
		Point tempMousePos = this.PointToClient(pt);
		if (!this.ClientRectangle.Contains(tempMousePos))
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pellelia.ResourceForm));

			if (mbSelected)
			{
				return;
			}

			this.BackgroundImage = ImageResourceManager.GetImage("Orbe_btn_n");
		}
	}

	public void TimerTick(System.Object sender, System.EventArgs e)
	{
		animationShowed = true;

		// The first tick only counts, giving a one-second pause. On every later tick
		// delayForAnimation stays at 1, so the interval is set to 100 ms each time and one more
		// character is appended. For "ABC", starting at 0 s, the ticks fall at 1 s (pause), 2.0 s
		// "A", 2.1 s "AB" and 2.2 s "ABC", and at 2.3 s the lengths match and the timer stops.
		if (delayForAnimation < 1)
		{
			++delayForAnimation;
		}
		else
		{
			if (delayForAnimation == 1)
			{
				this.timerForAnimation.Interval = 100;
			}

			// Reads mDeviceSN.Length, so DeviceSN must already hold a value when the timer runs.
			if (this.mDeviceNameLabelSN.Text.Length == mDeviceSN.Length)
			{
				this.timerForAnimation.Enabled = false;
			}
			else
			{
				this.mDeviceNameLabelSN.Text = this.mDeviceNameLabelSN.Text + mDeviceSN.Substring(mDeviceNameLabelSN.Text.Length, 1);
			}
		}
	}

	public void StartAnimation()
	{
		// After the first tick, a restart would have no effect, because animationShowed is already
		// true.
		if (!animationShowed)
		{
			delayForAnimation = 0;
			this.timerForAnimation.Interval = 1000;
			this.timerForAnimation.Enabled = true;
			this.mDeviceNameLabelSN.Text = "";
		}
	}

	public void StopAnimation()
	{
		// It only clears the text if no tick has happened yet. Once the reveal has started, the
		// timer keeps running and the partly shown serial stays.
		if (!animationShowed)
		{
			this.timerForAnimation.Enabled = false;
			this.mDeviceNameLabelSN.Text = "";
		}
	}

	public delegate void dlOnClick(Object sender);
	public event dlOnClick dlOnClickEvent;

	protected string mDeviceSN;
	protected int delayForAnimation;
	/// <summary>
	/// Covers clicks on the panel background; clicks on the children arrive through
	/// DeviceLabelClicked. Both paths pass this tile rather than the clicked child.
	/// </summary>
	protected override void OnClick(EventArgs e)
	{
		if (this.dlOnClickEvent != null)
		{
			this.dlOnClickEvent(this);
		}
	}

	protected void DeviceLabelClicked(object sender,System.EventArgs e)
	{
		if (this.dlOnClickEvent != null)
		{
			this.dlOnClickEvent(this);
		}
	}
}
