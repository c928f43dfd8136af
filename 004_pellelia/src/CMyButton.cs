/*
 * A composite button that draws itself from a label flanked by left and right edge pictures, with
 * an optional icon picture, and swaps their images for the normal, hovered, pressed and disabled
 * states. Mouse events from the label, the icon and the button itself, plus focus changes, route
 * into the ButtonIs* methods, which read the shared flags mbEnabled, mbUnlink, mbWelcome and mType
 * to pick image names. In welcome mode those methods also recompute the size and position of every
 * piece from the image dimensions. Clicks go through MyMouseClicked, which raises OnClickedEvent
 * only while enabled.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;

using System.Windows.Forms;

public partial class CMyButton: Button
{
	/// <summary>
	/// Label that carries the text and the middle background image; the button's Text and ForeColor
	/// are forwarded to it.
	/// </summary>
	protected Label mBtn;
	
	protected PictureBox mPicL;
	protected PictureBox mPicR;
	protected PictureBox mPicUnlink;
	
	/// <summary>
	/// True when the icon picture box is created; it decides both the text padding and whether the
	/// icon images are swapped.
	/// </summary>
	private bool mbUnlink = false;
	private bool mbEnabled = false;
	
	/// <summary>
	/// Selects the welcome layout, in which the state methods resize and reposition the child
	/// controls rather than only swapping images.
	/// </summary>
	private bool mbWelcome = false;
	/// <summary>
	/// Compared only against 1 to choose which cloud icon the welcome layout shows.
	/// </summary>
	private int  mType = 0;
	private ToolTip mTip;

	/// <summary>
	/// Colour that ButtonIsNormal restores after ButtonIsDisabled has set DarkGray.
	/// </summary>
	private Color mNormalColor;

	public CMyButton(int type)
	{
		try
		{
			// Init resets mbWelcome to false and already applies the normal state, so the welcome
			// layout is first used by the next state call, such as setting Text.
			Init(true);
			mbWelcome = true;
			mType = type;
		}
		catch
		{
			Dispose(true);
			throw;
		}
	}

	public CMyButton(bool bUnlinkBtn)
	{
		try
		{
			Init(bUnlinkBtn);
		}
		catch
		{
			Dispose(true);
			throw;
		}
	}

	public CMyButton()
	{
		try
		{
			Init(false);
		}
		catch
		{
			Dispose(true);
			throw;
		}
	}

	/// <summary>
	/// The label, not the Button, holds the text, because the Button face is not painted.
	/// </summary>
	public override string Text
	{
		get
		{
			return mBtn.Text;
		}
		set
		{
			// With an icon and no welcome layout, leading spaces keep the text from starting under
			// the icon, which sits at the left above the label in z-order.
			if((mbUnlink) && (!mbWelcome))
			{
				mBtn.Text = "       " + value;
			}
			else
			{
				mBtn.Text = value;
			}

			// The tooltip goes on the button, the label and both edge pictures, so hovering over
			// any of them shows it.
			mTip.SetToolTip(this, value);
			mTip.SetToolTip(mBtn, value);
			mTip.SetToolTip(mPicL, value);
			mTip.SetToolTip(mPicR, value);

			// Reapplies the normal look; in welcome mode this also reruns the layout for the
			// current size.
			ButtonIsNormal();
		}
	}

	public override Color ForeColor
	{
		get
		{
			return mBtn.ForeColor;
		}
		set
		{
			mBtn.ForeColor = value;
			// Saved so that leaving the disabled state can bring the chosen colour back.
			mNormalColor = value;
		}
	}

	/// <summary>
	/// Hides Control.Enabled rather than overriding it, so callers that hold a Control or Button
	/// reference set only base.Enabled and leave mbEnabled unchanged.
	/// </summary>
	public new bool Enabled
	{
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		get
		{
			return mbEnabled;
		}
		[param: MarshalAsAttribute(UnmanagedType.U1)]
		set				
		{
			// base.Enabled is set first, and mbEnabled before the state call, because
			// ButtonIsNormal and ButtonIsDisabled check mbEnabled.
			base.Enabled = value;
			mbEnabled = value;
			if(value)
			{
				ButtonIsNormal();
			}
			else
			{
				ButtonIsDisabled();
			}

		}
	}


	// Event Handle
	protected void AccepButton_Click(Object o, EventArgs e)
	{
		// Uses the same enabled check as a real click.
		MyMouseClicked(null, null);
	}
	
	protected void MyMouseDown(Object sender, MouseEventArgs e)
	{
		ButtonIsPressed();
	}

	protected void MyMouseEnter(object sender, EventArgs e)
	{
		ButtonIsHovered();
	}

	protected void MyMouseLeave(object sender, EventArgs e)
	{
		ButtonIsNormal();
	}

	protected void MyMouseUp(object sender, MouseEventArgs e)
	{
		ButtonIsNormal();
	}

	protected void MySizeChanged(Object a, EventArgs b)
	{
		// The label is 10 scaled pixels narrower than the button, leaving room for the edges. At
		// DpiRate 1.5 and width 150: label 135, right edge (int)7.5 = 7, left edge (int)8.5 = 8.
		mBtn.Size = new Size((int)(this.Size.Width - DPIAware.DpiRate()*10), this.Size.Height);
		mPicR.Size = new Size((int)(DPIAware.DpiRate()*5), this.Size.Height);
		mPicL.Size = new Size((int)(DPIAware.DpiRate()*5+1), this.Size.Height);

		if(mbUnlink)
		{
			mPicUnlink.Size = new Size((int)(DPIAware.DpiRate()*27), this.Size.Height);
		}
	}
	
	protected void MyEnabledChanged(object sender, EventArgs e)
	{
		System.Diagnostics.Debug.WriteLine("");
	}

	/// <summary>
	/// Every click path lands here. Nothing happens while disabled or when no handler is assigned.
	/// </summary>
	protected void MyMouseClicked(object a, EventArgs b)
	{	
		if(mbEnabled && OnClickedEvent != null)
		{			
			OnClickedEvent();
		}		
	}

	protected void OnFontChanged(Object sender, EventArgs e)
	{
		// The label's font is copied only in Init and here, so later font changes need this
		// handler to reach the text.
		mBtn.Font = this.Font;
	}


	// button state
	protected void ButtonIsHovered()
	{
		if(mbEnabled)
		{
			// The standard layout only swaps images; the docked positions from Init stay as they
			// are.
			if(!mbWelcome)
			{
				mPicR.BackgroundImage = ImageResourceManager.GetImage("btn_h_r");
				mPicL.BackgroundImage = ImageResourceManager.GetImage("btn_h_l");
				mBtn.BackgroundImage = ImageResourceManager.GetImage("btn_h_bg");

				if(mbUnlink)
				{
					mPicUnlink.BackgroundImage = ImageResourceManager.GetImage("btn_h_bg");
					mPicUnlink.Image = ImageResourceManager.GetImage("icon_link_n");
				}

			}
			else
			{
				// The welcome branch lays out left edge, icon, label and right edge from left to
				// right, with no margins or docking.
				mPicL.Margin = new Padding(0);
			    mPicR.Margin = new Padding(0);
			    mPicUnlink.Margin = new Padding(0);
			    mBtn.Margin = new Padding(0);
			    
			    mPicL.BackgroundImage = ImageResourceManager.GetImage("btn_welcome_left_h");
			    mPicR.BackgroundImage = ImageResourceManager.GetImage("btn_welcome_right_h");
			    mPicUnlink.BackgroundImage = ImageResourceManager.GetImage("btn_welcome_middle_h");
			    if(mType == 1)
			    {
			    	mPicUnlink.Image = ImageResourceManager.GetImage("btn_ic_cloud_logo");
			    }
			    else
			    {
			    	mPicUnlink.Image = ImageResourceManager.GetImage("btn_ic_cloud_user");
			    }
						
				mBtn.BackgroundImage = ImageResourceManager.GetImage("btn_welcome_middle_h");
				
				mPicL.Size = new Size(mPicL.BackgroundImage.Width, this.Height);
				mPicR.Size = new Size(mPicR.BackgroundImage.Width, this.Height);
				// The icon width is scaled so its aspect ratio matches the button height. An image
				// of 40x20 at height 32 gives 1280/20 = 64.
				int nWidth = mPicUnlink.Image.Width * this.Height;
				mPicUnlink.Size = new Size(nWidth/mPicUnlink.Image.Height, this.Height);						
				
				// The label takes what is left. At width 200 with 5-pixel edges and a 64-pixel
				// icon, it gets 190-64 = 126, and the right edge lands at x = 5+64+126 = 195.
				int nWidthRes = this.Width - mPicL.Width - mPicR.Width;
				mBtn.Size = new Size(nWidthRes-mPicUnlink.Width, this.Height);
				
				mPicL.Location = new Point(0, 0);
				mPicUnlink.Location = new Point(mPicL.Right, 0);
				mBtn.Location = new Point(mPicUnlink.Right, 0);
				mPicR.Location = new Point(mBtn.Right, 0);
							
				mBtn.Dock = DockStyle.None;
				mBtn.TextAlign = ContentAlignment.MiddleCenter;
				mPicUnlink.BackgroundImageLayout = ImageLayout.Stretch;
				mPicUnlink.SizeMode = PictureBoxSizeMode.StretchImage;
			}
			
		}
	}
	/// <summary>
	/// Mirrors ButtonIsHovered with the pressed ("_p") images and the same welcome layout.
	/// </summary>
	protected void ButtonIsPressed()
	{
		if(mbEnabled)
		{
			if(!mbWelcome)
			{
				mPicL.BackgroundImage = ImageResourceManager.GetImage("btn_p_l");
				mPicR.BackgroundImage = ImageResourceManager.GetImage("btn_p_r");
				mBtn.BackgroundImage = ImageResourceManager.GetImage("btn_p_bg");

				if(mbUnlink)
				{
					mPicUnlink.BackgroundImage = ImageResourceManager.GetImage("btn_p_bg");
					mPicUnlink.Image = ImageResourceManager.GetImage("icon_link_n");
				}
			}
			else
			{
				mPicL.Margin = new Padding(0);
			    mPicR.Margin = new Padding(0);
			    mPicUnlink.Margin = new Padding(0);
			    mBtn.Margin = new Padding(0);
			    
			    mPicL.BackgroundImage = ImageResourceManager.GetImage("btn_welcome_left_p");
			    mPicR.BackgroundImage = ImageResourceManager.GetImage("btn_welcome_right_p");
			    mPicUnlink.BackgroundImage = ImageResourceManager.GetImage("btn_welcome_middle_p");
			    if(mType == 1)
			    {
			    	mPicUnlink.Image = ImageResourceManager.GetImage("btn_ic_cloud_logo");
			    }
			    else
			    {
			    	mPicUnlink.Image = ImageResourceManager.GetImage("btn_ic_cloud_user");
			    }
						
				mBtn.BackgroundImage = ImageResourceManager.GetImage("btn_welcome_middle_p");
				
				mPicL.Size = new Size(mPicL.BackgroundImage.Width, this.Height);
				mPicR.Size = new Size(mPicR.BackgroundImage.Width, this.Height);
				int nWidth = mPicUnlink.Image.Width * this.Height;
				mPicUnlink.Size = new Size(nWidth/mPicUnlink.Image.Height, this.Height);						
				int nWidthRes = this.Width - mPicL.Width - mPicR.Width;
				mBtn.Size = new Size(nWidthRes-mPicUnlink.Width, this.Height);
				
				mPicL.Location = new Point(0, 0);
				mPicUnlink.Location = new Point(mPicL.Right, 0);
				mBtn.Location = new Point(mPicUnlink.Right, 0);
				mPicR.Location = new Point(mBtn.Right, 0);
							
				mBtn.Dock = DockStyle.None;
				mBtn.TextAlign = ContentAlignment.MiddleCenter;
				mPicUnlink.BackgroundImageLayout = ImageLayout.Stretch;
				mPicUnlink.SizeMode = PictureBoxSizeMode.StretchImage;
			}
		}
	}
	/// <summary>
	/// Mirrors the other states with the normal ("_n") images, and also restores the saved text
	/// colour.
	/// </summary>
	protected void ButtonIsNormal()
	{
		if(mbEnabled)
		{
			if(!mbWelcome)
			{
				mPicR.BackgroundImage = ImageResourceManager.GetImage("btn_n_r");
				mPicL.BackgroundImage = ImageResourceManager.GetImage("btn_n_l");

				mBtn.BackgroundImage = ImageResourceManager.GetImage("btn_n_bg");

				if(mbUnlink)
				{
					mPicUnlink.BackgroundImage = ImageResourceManager.GetImage("btn_n_bg");
					mPicUnlink.Image = ImageResourceManager.GetImage("icon_link_n");
				}

				mBtn.ForeColor = mNormalColor;
			}
			else
			{
				mPicL.Margin = new Padding(0);
			    mPicR.Margin = new Padding(0);
			    mPicUnlink.Margin = new Padding(0);
			    mBtn.Margin = new Padding(0);
			    
			    mPicL.BackgroundImage = ImageResourceManager.GetImage("btn_welcome_left_n");
			    mPicR.BackgroundImage = ImageResourceManager.GetImage("btn_welcome_right_n");
			    mPicUnlink.BackgroundImage = ImageResourceManager.GetImage("btn_welcome_middle_n");
			    if(mType == 1)
			    {
			    	mPicUnlink.Image = ImageResourceManager.GetImage("btn_ic_cloud_logo");
			    }
			    else
			    {
			    	mPicUnlink.Image = ImageResourceManager.GetImage("btn_ic_cloud_user");
			    }
				 
				mBtn.BackgroundImage = ImageResourceManager.GetImage("btn_welcome_middle_n");
				mBtn.ForeColor = mNormalColor;
				 
				mPicL.Size = new Size(mPicL.BackgroundImage.Width, this.Height);
				mPicR.Size = new Size(mPicR.BackgroundImage.Width, this.Height);
				int nWidth = mPicUnlink.Image.Width * this.Height;
				mPicUnlink.Size = new Size(nWidth/mPicUnlink.Image.Height, this.Height);						
				int nWidthRes = this.Width - mPicL.Width - mPicR.Width;
				mBtn.Size = new Size(nWidthRes-mPicUnlink.Width, this.Height);
				
				mPicL.Location = new Point(0, 0);
				mPicUnlink.Location = new Point(mPicL.Right, 0);
				mBtn.Location = new Point(mPicUnlink.Right, 0);
				mPicR.Location = new Point(mBtn.Right, 0);
							
				mBtn.Dock = DockStyle.None;
				mBtn.TextAlign = ContentAlignment.MiddleCenter;
				mPicUnlink.BackgroundImageLayout = ImageLayout.Stretch;
				mPicUnlink.SizeMode = PictureBoxSizeMode.StretchImage;
			}
			
		}
	}
	/// <summary>
	/// Takes effect only when mbEnabled is false; the welcome layout has no disabled images of its
	/// own.
	/// </summary>
	protected void ButtonIsDisabled()
	{
		if(!mbEnabled)
		{
			mPicR.BackgroundImage = ImageResourceManager.GetImage("btn_d_r");
			mPicL.BackgroundImage = ImageResourceManager.GetImage("btn_d_l");
			mBtn.BackgroundImage = ImageResourceManager.GetImage("btn_d_bg");

			if(mbUnlink)
			{
				mPicUnlink.BackgroundImage = ImageResourceManager.GetImage("btn_d_bg");
				mPicUnlink.Image = ImageResourceManager.GetImage("icon_link_d");
			}

			mBtn.ForeColor =  Color.DarkGray;
		}
	}

	/// <summary>
	/// base.OnPaint is not called, so the Button's own face is not drawn and only the child
	/// controls are visible.
	/// </summary>
	protected override void OnPaint (PaintEventArgs e)
	{
		if(SystemInformation.HighContrast)
		{
		}
	}

	/// <summary>
	/// Keyboard focus shows the hovered look, and losing focus returns it to normal.
	/// </summary>
	protected void Button_GotFocus(object sender, EventArgs e)
	{
		ButtonIsHovered();
	}

	protected void Button_LostFocus(object sender, EventArgs e)
	{
		ButtonIsNormal();
	}
	
	private void Init(bool bShowUnlinkBtn)
	{
		mbUnlink = bShowUnlinkBtn;
		// Each constructor passes through here, so the welcome flag starts false until a
		// constructor sets it afterwards.
		mbWelcome = false;
		mBtn = new System.Windows.Forms.Label();
		mPicL = new System.Windows.Forms.PictureBox();
		mPicR = new System.Windows.Forms.PictureBox();
		// Layout is suspended while the child controls are configured and added, then resumed
		// without forcing a layout pass.
		this.SuspendLayout();
		// 
		// BackColor
		// 		
		BackColor = MyColor.BackColor;
		
		// 
		// mBtn
		// 
		this.mBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		this.mBtn.Dock = DockStyle.Left;
		this.mBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

		this.mBtn.Location = new System.Drawing.Point((int)(DPIAware.DpiRate()*0), (int)(DPIAware.DpiRate()*0));
		this.mBtn.Margin = new System.Windows.Forms.Padding(1, 0, 0, 1); // left, top, right, bottom
		this.mBtn.Name = "mBtn";
		this.mBtn.Size = new System.Drawing.Size((int)(DPIAware.DpiRate()*100), (int)(DPIAware.DpiRate()*32));
		this.mBtn.TabIndex = 3;
		
		mBtn.Font = this.Font;		
		Color tmpBlack = MyColor.Black;
		ForeColor = tmpBlack;

		if(mbUnlink)
		{
			// Placeholder text, replaced when the caller sets Text.
			this.mBtn.Text = "      1234567890";
			this.mBtn.TextAlign = ContentAlignment.MiddleLeft;
		}
		else
		{
			this.mBtn.Text = "1234567890";
			this.mBtn.TextAlign = ContentAlignment.MiddleCenter;
		}


		// 
		// mPicL
		// 
		this.mPicL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		this.mPicL.Dock = DockStyle.Left;
		this.mPicL.Name = "mPicL";
		this.mPicL.Size = new System.Drawing.Size((int)(DPIAware.DpiRate()*5), (int)(DPIAware.DpiRate()*32));
		this.mPicL.TabIndex = 4;
		this.mPicL.TabStop = false;
		// 
		// mPicR
		// 
		Color tmpTransparent = System.Drawing.Color.Transparent;
		this.mPicR.BackColor = tmpTransparent;
		this.mPicR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		this.mPicR.Dock = System.Windows.Forms.DockStyle.Right;
		this.mPicR.Margin = new System.Windows.Forms.Padding(0);
		this.mPicR.Name = "mPicR";
		this.mPicR.Size = new System.Drawing.Size((int)(DPIAware.DpiRate()*5), (int)(DPIAware.DpiRate()*32));
		this.mPicR.TabIndex = 5;
		this.mPicR.TabStop = false;
		
		// Controls added earlier sit higher in z-order, so the right edge and the icon draw above
		// the label.
		this.Controls.Add(mPicR);
		
		if(mbUnlink)
		{
			// 
			// mPicUnlink
			// 
			this.mPicUnlink = new PictureBox();
			this.mPicUnlink.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mPicUnlink.Margin = new System.Windows.Forms.Padding(0);
			this.mPicUnlink.Name = "mPicUnlink";
			this.mPicUnlink.Size = new System.Drawing.Size((int)(DPIAware.DpiRate()*27), (int)(DPIAware.DpiRate()*29));
			this.mPicUnlink.TabIndex = 5;
			this.mPicUnlink.TabStop = false;
			this.mPicUnlink.Location = new Point(this.mPicL.Size.Width, (int)(DPIAware.DpiRate()*0));
		    // The icon forwards the same mouse events as the label, so pointing at the icon or
		    // clicking it acts like the button.
		    this.mPicUnlink.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MyMouseDown);
			this.mPicUnlink.MouseEnter += new System.EventHandler(this.MyMouseEnter);
			this.mPicUnlink.MouseHover += new System.EventHandler(this.MyMouseEnter);
			this.mPicUnlink.MouseLeave += new System.EventHandler(this.MyMouseLeave);
	    	this.mPicUnlink.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MyMouseUp);
	    	this.mPicUnlink.Click += new System.EventHandler(this.MyMouseClicked);
		}

		this.Controls.Add(mPicUnlink);
		this.Controls.Add(mBtn);
		this.Controls.Add(mPicL);

		// 
		// CMyButton
		// 
		this.Location = new System.Drawing.Point((int)(DPIAware.DpiRate()*122), (int)(DPIAware.DpiRate()*175));
		this.Margin = new System.Windows.Forms.Padding(0);
		this.Size = new System.Drawing.Size((int)(DPIAware.DpiRate()*102), (int)(DPIAware.DpiRate()*32));
		this.TabIndex = 6;
		this.TabStop = true;
		
	    this.SizeChanged += new System.EventHandler(this.MySizeChanged);
	    this.EnabledChanged += new System.EventHandler(this.MyEnabledChanged);
		this.GotFocus += new System.EventHandler(Button_GotFocus);
		this.LostFocus += new System.EventHandler(Button_LostFocus);

		
	    this.mBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MyMouseDown);
		this.mBtn.MouseEnter += new System.EventHandler(this.MyMouseEnter);
		this.mBtn.MouseHover += new System.EventHandler(this.MyMouseEnter);
		this.mBtn.MouseLeave += new System.EventHandler(this.MyMouseLeave);
    	this.mBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MyMouseUp);
    	this.mBtn.Click += new System.EventHandler(MyMouseClicked);

	    // Must be set before ButtonIsNormal, because the field starts false and the state methods
	    // do nothing while it is false.
	    mbEnabled = true;
		ButtonIsNormal();
		
		this.ResumeLayout(false);

		this.FontChanged += new EventHandler(OnFontChanged);
		base.Click += new System.EventHandler(MyMouseClicked);

		if(SystemInformation.HighContrast)
		{
			// Under high contrast a fixed light grey replaces the themed back colour.
			BackColor = Color.FromArgb(241,241,241);
		}
		//
		// tooltip
		//
		mTip = new ToolTip();

		mTip.AutoPopDelay = 5000;
		mTip.InitialDelay = 1000; 
		mTip.ReshowDelay = 1000; 
		mTip.ShowAlways = false;
	}

	public delegate void OnClickedHandler();
	/// <summary>
	/// Raised without arguments from MyMouseClicked; assigning it replaces any earlier handler.
	/// </summary>
	public OnClickedHandler OnClickedEvent;
}
