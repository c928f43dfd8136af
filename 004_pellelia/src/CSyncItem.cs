/*
 * Draws one row of a sync settings list: a separator line, a checkbox drawn as an image, a feature
 * icon, a text label, an optional information icon with a pop-up notes panel, and a hidden button
 * that callers can use. Every check-state change goes through the ImageStatus setter, which swaps
 * the checkbox image, sets the lock flag mCheckDisabled and raises dlCheckedChangeEvent when the
 * state enters or leaves Checked. Mouse events on the checkbox, icon and touch label toggle the
 * state, while IsChecked, SetCheckBoxEnabled and Enabled changes move it into or out of the two
 * locked states. ChangeIconType or SetContents creates the NotesPanel inside the parent container
 * given to the constructor, and the information icon's hover handler places and shows it. Because
 * the information icon is placed from the label's current width, LabelText should be set before
 * ChangeIconType or SetContents is called.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

class CSyncItem : Panel
{
    private PictureBox pictureBox_Line;
    /// <summary>
    /// A text-less label that covers the checkbox and icon area, so clicks and hovers near them
    /// also toggle the checkbox.
    /// </summary>
    private Label mTouchPadPanel;
    private Label mLabel;
    private PictureBox mPic;
    private PictureBox mCheckBox;
    public int mnIndexInList;
    /// <summary>
    /// Raised by the ImageStatus setter only when the state enters or leaves Checked, with the new
    /// checked value.
    /// </summary>
    public dlCheckedChange dlCheckedChangeEvent;
    private PictureBox mExclamationPointPic;
    /// <summary>
    /// Container that receives the NotesPanel, so the panel can extend past this row's bounds. It
    /// may be null, and then the panel is never added.
    /// </summary>
    private Panel parentF;
    /// <summary>
    /// Created again by each call to ChangeIconType for the four note types and by each call to
    /// SetContents. The information icon's hover and leave handlers use the most recent one.
    /// </summary>
    private NotesPanel mNotes;
    private CMyButton mButton;
    // resource
    private ComponentResourceManager mResourceMgr;
    /// <summary>
    /// Lock flag: true while the state is Disabled or Focus. Clicks and hover effects are ignored
    /// while it is set.
    /// </summary>
    private bool mCheckDisabled;
    private StatusType mStatus;
    /// <summary>
    /// The state saved by EnabledIsChanged before it switches to a locked state, and restored on
    /// the next change.
    /// </summary>
    private StatusType mStatusBeforeDisable;
    /// <summary>
    /// Read by IsChecked and SetCheckBoxEnabled, which treat DocSNG rows differently.
    /// </summary>
    private IconType mIconType;
    #region define constructor
    /// <summary>constructor</summary>
    public CSyncItem(Panel parent)
    {
        // Set only after every control is built. If any step throws, the finally block disposes
        // this panel and its children, and the exception still propagates.
        bool releaseMe = false;
        try
        {
            parentF = parent;

            // add controls
            this.pictureBox_Line = new PictureBox();
            this.mCheckBox = new PictureBox();
            this.mExclamationPointPic = new PictureBox();
            this.mPic = new PictureBox();
            this.mLabel = new Label();
            this.mTouchPadPanel = new Label();
            this.mButton = new CMyButton();
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.mButton);
            this.Controls.Add(this.mCheckBox);
            this.Controls.Add(this.mLabel);
            this.Controls.Add(this.mPic);
            this.Controls.Add(this.pictureBox_Line);
            // In WinForms, controls added earlier sit higher in the z-order, so the checkbox and
            // icon stay above this touch label, which only catches clicks in the space around
            // them.
            this.Controls.Add(this.mTouchPadPanel);
            this.Controls.Add(this.mExclamationPointPic);
            // Every position and size is multiplied by the DPI rate; at a rate of 1.5 the row
            // becomes 1092 by 75 pixels.
            this.Size = new System.Drawing.Size((int)(728 * DPIAware.DpiRate()), (int)(50 * DPIAware.DpiRate()));
            this.EnabledChanged += new System.EventHandler(this.EnabledIsChanged);
            // 
            // pictureBox_Line
            // 
            this.pictureBox_Line.BackColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.pictureBox_Line.Location = new System.Drawing.Point((int)(3 * DPIAware.DpiRate()), (int)(5 * DPIAware.DpiRate()));
            this.pictureBox_Line.Name = "pictureBox_Line";
            this.pictureBox_Line.Size = new System.Drawing.Size((int)(690 * DPIAware.DpiRate()), (int)(1 * DPIAware.DpiRate()));
            this.pictureBox_Line.TabIndex = 2;
            this.pictureBox_Line.TabStop = false;
            
            // 
            // mCheckBox
            //
            mCheckBox.Image = ImageResourceManager.GetImage("btn_checkbox_n");
            mCheckBox.BackgroundImageLayout = ImageLayout.Stretch;
            this.mCheckBox.Location = new System.Drawing.Point((int)(11 * DPIAware.DpiRate()), (int)(23 * DPIAware.DpiRate()));
            this.mCheckBox.Name = "mCheckBox";
            this.mCheckBox.Size = new System.Drawing.Size((int)(18 * DPIAware.DpiRate()), (int)(18 * DPIAware.DpiRate()));
            this.mCheckBox.TabIndex = 3;
            this.mCheckBox.TabStop = false;
            this.mCheckBox.MouseLeave += new System.EventHandler(this.mTouchPadPanel_MouseLeave);
            this.mCheckBox.Click += new System.EventHandler(this.mTouchPadPanel_Click);
            this.mCheckBox.MouseHover += new System.EventHandler(this.mTouchPadPanel_MouseHover);
            // 
            // mPic
            // 
            mPic.Image = ImageResourceManager.GetImage("icon_control_contacts_32_");
            this.mPic.Location = new System.Drawing.Point((int)(40 * DPIAware.DpiRate()), (int)(16 * DPIAware.DpiRate()));
            this.mPic.Name = "mPic";
            this.mPic.Size = new System.Drawing.Size((int)(32 * DPIAware.DpiRate()), (int)(32 * DPIAware.DpiRate()));
            this.mPic.TabIndex = 4;
            this.mPic.TabStop = false;
            this.mPic.MouseLeave += new System.EventHandler(this.mTouchPadPanel_MouseLeave);
            this.mPic.Click += new System.EventHandler(this.mTouchPadPanel_Click);
            this.mPic.MouseHover += new System.EventHandler(this.mTouchPadPanel_MouseHover);
            // 
            // mLabel
            // 
            this.mLabel.AutoSize = true;
            this.mLabel.Font = MyFont.Regular(10);
            this.mLabel.ForeColor = MyColor.Black;
            this.mLabel.Location = new System.Drawing.Point((int)(89 * DPIAware.DpiRate()), (int)(23 * DPIAware.DpiRate()));
            this.mLabel.Name = "mLabel";
            this.mLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mLabel.TabIndex = 5;
            this.mLabel.Text = "Contacts sync";
            //
            //mExclamationPointPic
            //
            mExclamationPointPic.Image = ImageResourceManager.GetImage("icon_information_n_24x24");
            mExclamationPointPic.Name = "mExclamationPointPic";
            this.mExclamationPointPic.Size = new System.Drawing.Size((int)(24 * DPIAware.DpiRate()), (int)(24 * DPIAware.DpiRate()));
            this.mExclamationPointPic.TabIndex = 6;
            this.mExclamationPointPic.TabStop = true;
            // Hidden until ChangeIconType selects a type with notes, or until SetCheckBoxEnabled
            // disables a DocSNG row.
            this.mExclamationPointPic.Visible = false;
            this.mExclamationPointPic.MouseLeave += new System.EventHandler(this.mExclamationPointPic_MouseLeave);
            this.mExclamationPointPic.MouseHover += new System.EventHandler(this.mExclamationPointPic_MouseHover);
            //
            this.mTouchPadPanel.Location = new System.Drawing.Point((int)(6 * DPIAware.DpiRate()), (int)(9 * DPIAware.DpiRate()));
            this.mTouchPadPanel.Name = "mTouchPadPanel";
            this.mTouchPadPanel.Size = new System.Drawing.Size((int)(80 * DPIAware.DpiRate()), (int)(34 * DPIAware.DpiRate()));
            this.mTouchPadPanel.TabIndex = 6;
            this.mTouchPadPanel.MouseLeave += new System.EventHandler(this.mTouchPadPanel_MouseLeave);
            this.mTouchPadPanel.Click += new System.EventHandler(this.mTouchPadPanel_Click);
            this.mTouchPadPanel.MouseHover += new System.EventHandler(this.mTouchPadPanel_MouseHover);
            //
            // mButton
            //
            this.mButton.Font = MyFont.SemiBold(10);
            this.mButton.ForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.mButton.Location = new System.Drawing.Point((int)(550 * DPIAware.DpiRate()), (int)(19 * DPIAware.DpiRate()));
            this.mButton.Name = "mButton";
            this.mButton.Size = new System.Drawing.Size((int)(93 * DPIAware.DpiRate()), (int)(26 * DPIAware.DpiRate()));
            this.mButton.TabStop = false;
            this.mButton.Text = "button1";
            // Hidden here; callers reach it through MyButton to set its text and show it.
            this.mButton.Hide();

            this.mCheckDisabled = false;

            releaseMe = true;
        }
        finally
        {
            if (!releaseMe)
            {
                this.Dispose(true);
            }
        }
    }
    #endregion
    // set image
    private StatusType ImageStatus
    {
        get
        {
            return mStatus; ;
        }
        set
        {
            // Disabled and Focus are the two locked states and set the lock flag; Normal, Hover
            // and Checked clear it. A value outside the five states changes neither the image nor
            // the flag.
            switch (value)
            {
                case StatusType.Disabled:
                    mCheckBox.Image = ImageResourceManager.GetImage("btn_checkbox_d");
                    mCheckDisabled = true;
                    break;
                case StatusType.Normal:
                    mCheckBox.Image = ImageResourceManager.GetImage("btn_checkbox_n");
                    mCheckDisabled = false;
                    break;
                case StatusType.Hover:
                    mCheckBox.Image = ImageResourceManager.GetImage("btn_checkbox_h");
                    mCheckDisabled = false;
                    break;
                case StatusType.Checked:
                    mCheckBox.Image = ImageResourceManager.GetImage("btn_checkbox_p");
                    mCheckDisabled = false;
                    break;
                case StatusType.Focus:
                    mCheckBox.Image = ImageResourceManager.GetImage("btn_checkbox_f");
                    mCheckDisabled = true;
                    break;
            }

            bool bChanged = false;
            // Only a move into or out of Checked counts as a change. For example, Checked to
            // Disabled raises the event with false, while Normal to Hover raises nothing.
            if ((mStatus != StatusType.Checked && value == StatusType.Checked) || (mStatus == StatusType.Checked && value != StatusType.Checked))
            {
                bChanged = true; ;
            }
            // The state is stored before the event is raised, so handlers that read IsChecked see
            // the new value.
            mStatus = value;

            if (this.dlCheckedChangeEvent != null && bChanged)
            {
                if (mStatus == StatusType.Checked)
                {
                    this.dlCheckedChangeEvent(this, true);
                }
                else
                {
                    this.dlCheckedChangeEvent(this, false);
                }
            }
        }
    }
    // change icontype
    public IconType ChangeIconType
    {
        set
        {
            // The four types that carry notes show the information icon just to the right of the
            // label, at the label's right edge and the same Y.
            switch (value)
            {
                case IconType.Contacts:
                    mPic.Image = ImageResourceManager.GetImage("icon_control_contacts_32_");
                    mExclamationPointPic.Visible = false;
                    break;
                case IconType.Calendar:
                    mPic.Image = ImageResourceManager.GetImage("icon_control_calendar_32_");
                    mExclamationPointPic.Visible = false;
                    break;
                case IconType.Camera:
                    mPic.Image = ImageResourceManager.GetImage("icon_control_camera_roll_32_");
                    mExclamationPointPic.Visible = false;
                    break;
                case IconType.Browswer:
                    mPic.Image = ImageResourceManager.GetImage("icon_control_browser_32_");
                    mExclamationPointPic.Visible = false;
                    break;
                case IconType.NoteBook:
                    this.mPic.Image = ImageResourceManager.GetImage("icon_control_notebook_32_");
                    mExclamationPointPic.Visible = false;
                    break;
                case IconType.CloudPC:
                    mPic.Image = ImageResourceManager.GetImage("icon_control_cloud_pc_32_");
                    mExclamationPointPic.Visible = true;
                    mExclamationPointPic.Location = new Point(
                        mLabel.Width + mLabel.Location.X,
                        mLabel.Location.Y);
                    break;
                case IconType.DocSNG:
                    mPic.Image = ImageResourceManager.GetImage("icon_control_docsng_32_");
                    mExclamationPointPic.Visible = true;
                    mExclamationPointPic.Location = new Point(
                        mLabel.Width + mLabel.Location.X,
                        mLabel.Location.Y);
                    break;
                case IconType.IOAC:
                    mPic.Image = ImageResourceManager.GetImage("icon_ioac_32_");
                    mExclamationPointPic.Visible = true;
                    mLabel.AutoSize = true;
                    mLabel.TextAlign = ContentAlignment.MiddleLeft;
                    // With this setting, the IOAC label moves up to y=11 before the information
                    // icon is placed beside it.
                    if (MUISetting2.IsRU)
                    {
                        mLabel.Location = new Point((int)(89 * DPIAware.DpiRate()), (int)(11 * DPIAware.DpiRate()));
                    }
                                        
                    mExclamationPointPic.Location = new Point(
                        mLabel.Width + mLabel.Location.X,
                        mLabel.Location.Y);
                    break;
                case IconType.RemoteFile:
                    {
                        mPic.Image = ImageResourceManager.GetImage("ic_ap_files_32");
                        mExclamationPointPic.Visible = true;
                        mExclamationPointPic.Location = new Point(
                            mLabel.Width + mLabel.Location.X,
                            mLabel.Location.Y);
                        break;
                    }
            }
            // Each of these four types gets a new hidden NotesPanel with the matching content,
            // ready for the information icon's hover handler.
            if ((value == IconType.CloudPC) ||
                (value == IconType.IOAC) ||
                (value == IconType.DocSNG) ||
                (value == IconType.RemoteFile))
            {
                this.mNotes = new NotesPanel();
                this.mNotes.BringToFront();
                if (this.parentF != null)
                {
                    this.parentF.Controls.Add(this.mNotes);
                }
                this.mNotes.Hide();
                if (value == IconType.CloudPC)
                {
                    this.mNotes.SetContents(NoteType.CloudPC);
                }
                else if (value == IconType.IOAC)
                {
                    this.mNotes.SetContents(NoteType.IOAC);
                }
                else if (value == IconType.DocSNG)
                {
                    this.mNotes.SetContents(NoteType.DocSNG);
                }
                else if (value == IconType.RemoteFile)
                {
                    this.mNotes.SetContents(NoteType.RemoteFile);
                }
            }
            mIconType = value;
        }
    }
    public string LabelText
    {
        get
        {
            return this.mLabel.Text;
        }
        set
        {
            this.mLabel.Text = value;
        }
    }
    public bool IsChecked
    {
        get
        {
            // Checked is true. A DocSNG row also reads as checked while it is in Disabled, the
            // locked state that the setter uses for "checked". Any other type reads Disabled as
            // unchecked.
            switch ((StatusType)mStatus)
            {
                case StatusType.Checked:
                    return true;
                default:
                    if (this.mIconType == IconType.DocSNG)
                    {
                        if (this.mCheckDisabled == true)
                        {
                            switch ((StatusType)mStatus)
                            {
                                case StatusType.Disabled:
                                    return true;
                            }
                        }
                    }
                    return false;
            }
        }
        set
        {
            // While the lock flag is set, checked maps to Disabled and unchecked maps to Focus, so
            // the row stays locked. Otherwise the values map to Checked and Normal.
            if (value)
            {
                if (mCheckDisabled)
                {
                    ImageStatus = StatusType.Disabled;
                }
                else
                {
                    ImageStatus = StatusType.Checked;
                }
            }
            else
            {
                if (mCheckDisabled)
                {
                    ImageStatus = StatusType.Focus;
                }
                else
                {
                    ImageStatus = StatusType.Normal;
                }
            }
        }
    }
    public CMyButton MyButton
    {
        get
        {
            return this.mButton;
        }
    }
    /// <summary>
    /// Lets callers hide the separator, for example on the first or last row of a list.
    /// </summary>
    public void HideLine()
    {
        this.pictureBox_Line.Visible = false;
    }
    /// <summary>
    /// The states chosen here follow the same mapping as the IsChecked setter: when disabled,
    /// checked becomes Disabled and unchecked becomes Focus.
    /// </summary>
    public void SetCheckBoxEnabled(bool enabled, bool @checked)
    {
        if (enabled == true)
        {
            if (@checked == false)
            {
                ImageStatus = StatusType.Normal;
            }
            else
            {
                ImageStatus = StatusType.Checked;
            }
            // The ImageStatus setter has already set this flag to the same value; the assignment
            // repeats it explicitly.
            this.mCheckDisabled = false;
            // For a DocSNG row, the information icon is shown only while its checkbox is disabled.
            if (this.mIconType == IconType.DocSNG)
            {
                this.mExclamationPointPic.Visible = false;
            }
        }
        else
        {
            if (@checked == false)
            {
                ImageStatus = StatusType.Focus;
            }
            else
            {
                ImageStatus = StatusType.Disabled;
            }
            this.mCheckDisabled = true;
            if (this.mIconType == IconType.DocSNG)
            {
                this.mExclamationPointPic.Visible = true;
            }
        }
    }
    /// <summary>
    /// Places the information icon beside the label and builds a hidden NotesPanel with the given
    /// content, without making the icon visible.
    /// </summary>
    public void SetContents(NoteType type)
    {
        mExclamationPointPic.Location = new Point(
            mLabel.Width + mLabel.Location.X,
            mLabel.Location.Y);
        this.mNotes = new NotesPanel();
        this.mNotes.BringToFront();
        if (this.parentF != null)
        {
            this.parentF.Controls.Add(this.mNotes);
        }
        this.mNotes.Hide();
        this.mNotes.SetContents(type);
    }
    public bool IsCheckEnabled
    {
        get
        {
            return !(mCheckDisabled);
        }
    }
    #region events
    /// <summary>
    /// Disabled means checked and locked, and Focus means unchecked and locked, as the IsChecked
    /// setter maps them.
    /// </summary>
    enum StatusType
    {
        Disabled = 0,
        Normal = 1,
        Hover = 2,
        Checked = 3,
        Focus = 4
    }

    public delegate void dlCheckedChange(CSyncItem senderName, bool bChecked);

    /// <summary>
    /// Shared by the checkbox, the icon and the touch label. Hover highlights only an unlocked,
    /// unchecked box, so the checked image stays in place.
    /// </summary>
    protected void mTouchPadPanel_MouseHover(object sender, EventArgs e)
    {
        if ((mCheckDisabled != true) && (ImageStatus != StatusType.Checked))
        {
            ImageStatus = StatusType.Hover;
        }
    }
    protected void mTouchPadPanel_MouseLeave(object sender, EventArgs e)
    {
        if ((mCheckDisabled != true) && (ImageStatus != StatusType.Checked))
        {
            ImageStatus = StatusType.Normal;
        }
    }
    /// <summary>
    /// Toggles between Checked and Normal on an unlocked box; from Hover a click also gives
    /// Checked. The ImageStatus setter raises the change event before the choice is logged.
    /// </summary>
    protected void mTouchPadPanel_Click(object sender, EventArgs e)
    {
        if(mCheckDisabled != true)
        {
            if (mStatus == StatusType.Checked)
            {
                ImageStatus = StatusType.Normal;
            }
            else
            {
                ImageStatus = StatusType.Checked;
            }
            // The log line uses the control's Name, which is empty unless a caller has set it.
            string status;
            string name = this.Name;
            if (this.IsChecked)
            {
                status = "check";
            }
            else 
            {
                status = "uncheck";
            }
            Logger.Instance.WriteLine(Logger.Category.UI, "User " + status + " " + name);
        }
    }

    protected void mExclamationPointPic_Click(object sender, EventArgs e)
    {
        mExclamationPointPic.Image = ImageResourceManager.GetImage("icon_information_p_24x24");
        int x;
        double dY;
        int y;
        // Places the notes panel so its centre lines up with the icon's right edge, 10 scaled
        // pixels below it. With an icon at X=200 and width 24 and a panel 300 wide, x = 224 - 150
        // = 74.
        x = mExclamationPointPic.Location.X + mExclamationPointPic.Width;
        y = mExclamationPointPic.Location.Y + mExclamationPointPic.Height;
        dY = this.Location.Y + y;
        y = (int)(10 * DPIAware.DpiRate() + dY);
        x = mNotes.Width / -2 + x;
        mNotes.Location = new Point(x, y);
        mNotes.Show();
    }
    protected void mExclamationPointPic_MouseLeave(object sender, EventArgs e)
    {
        // Restores the normal icon image and hides the notes panel; mNotes must already exist.
        mExclamationPointPic.Image = ImageResourceManager.GetImage("icon_information_n_24x24");
        mNotes.Hide();
    }
    protected void mExclamationPointPic_MouseHover(object sender, EventArgs e)
    {
        double dX;
        double dY;
        int x, y;
        // The row's own Y is added because the panel lives in the parent's coordinates; the X uses
        // only the icon's offset inside this row.
        dX = mExclamationPointPic.Location.X + mExclamationPointPic.Width;
        dY = this.Location.Y + mExclamationPointPic.Location.Y;
        // The panel starts 25 scaled pixels to the right of the icon's right edge, level with the
        // icon's top.
        x = (int)(25 * DPIAware.DpiRate() + dX);
        y = (int)dY;
        mNotes.Location = new Point(x, y);

        double dLeft;
        double dRight;
        // If the panel would extend past 700 scaled pixels, it moves left by the overflow and down
        // by 30 scaled pixels. At a rate of 1, an icon at X=250 with width 24 gives x=299; a panel
        // 500 wide would end at 799, so it moves to x=200.
        if (mNotes.Right > (700 * DPIAware.DpiRate()))
        {
            dY = mNotes.Top;
            dLeft = mNotes.Left;
            dRight = mNotes.Right;
            x = (int)(dLeft - (dRight - 700 * DPIAware.DpiRate()));
            y = (int)(30 * DPIAware.DpiRate() + dY);
            mNotes.Location = new Point(x, y);
        }

        // Brought to the front each time it is shown, because it shares the parent with the list
        // rows.
        mNotes.BringToFront();
        mNotes.Show();
    }

    protected void EnabledIsChanged(object sender, EventArgs e)
    {
        // Any state other than Disabled is saved and replaced with Disabled if checked, or Focus
        // if not. A second change restores the saved state. The toggle follows the current image,
        // except that Focus is restored only when Enabled becomes true. Because Disabled and Focus
        // set mCheckDisabled to true, clicks are ignored until the state is restored.
        if ((int)ImageStatus != (int)StatusType.Disabled && !(ImageStatus == StatusType.Focus && this.Enabled))
        {
            // For example, Checked is saved and replaced with Disabled, which raises the change
            // event with false; restoring it later raises the event with true. A saved Hover comes
            // back as Hover.
            this.mStatusBeforeDisable = this.mStatus;
            ImageStatus = (mStatus == StatusType.Checked) ? StatusType.Disabled : StatusType.Focus;
        }
        else
        {
            // Restoring also clears or sets the lock flag according to the restored state.
            ImageStatus = mStatusBeforeDisable;
        }
    }

    /// <summary>
    /// Windows disables the window under a modal dialog without changing its Enabled; Mono sets
    /// the window's Enabled, which would reach EnabledIsChanged through here.
    /// </summary>
    protected override void OnParentEnabledChanged(EventArgs e)
    {
    }

    #endregion
}
