/*
 * Builds a scrollable list of selectable conflict entries. ConflictListPanel creates one
 * ConflictList control for each path passed to Add, shows only the text after the last "/", and
 * keeps the component id, path and response on the item for later lookups. A click on any part of
 * an item raises the item's ClickedEvent, which the panel passes on through its own ClickedEvent.
 * Callers then use SetSelect to mark one item, which changes that item's background image. The
 * lookups cast every child control to ConflictList, so the panel must hold only such items.
 */
using System;
using System.Windows.Forms;

namespace pellelia
{
	/// <summary>
	///  A ListBox Item
	/// </summary>
	public class ConflictList : UserControl
  {
    #region Events

    public delegate void dlClicked(ConflictList sender);
    public event dlClicked ClickedEvent;
    /// <summary>
    /// The delegate is copied to a local first, so a handler removed between the null check and the
    /// call cannot lead to a call on null.
    /// </summary>
    protected void raise_ClickedEvent(ConflictList value0)
    {
      dlClicked tempEvent = ClickedEvent;
      if (tempEvent != null) {
        tempEvent(value0);
      }
    }

    #endregion

    #region Class Constructor
    public ConflictList()
		{
      InitializeComponent();
    }
    #endregion

    #region Property
    /// <summary>
    /// This property hides Control.Name. The setter also keeps the full text in m_WholeName, which
    /// OnLoaded uses for the tooltips, while the getter returns the label text.
    /// </summary>
    public string Name
    {
      get
      {
        return lbl_Name.Text;
      }
      set
      {
        m_WholeName = value;
        lbl_Name.Text = value;
      }
    }

    public string FilePath
    {
      get
      {
        return filepath;
      }
      set
      {
        filepath = value;
      }
    }

    public string ComponentId
    {
      get
      {
        return com_id; 
      }
      set
      {
        com_id = value;
      }
    }

    public string Response
    {
      get
      {
        return mResponse;
      }
      set
      {
        mResponse = value;
      }
    }

    public bool IsFileClosed
    {
      get
      {
        return bIsFileClosed;
      }
      set
      {
        bIsFileClosed = value;
      }
    }

    /// <summary>
    /// When true, the "_f" image is shown, and when false the "_n" image. The hover and press
    /// handlers check mIsSelect, so a selected item keeps its look until this is set to false.
    /// </summary>
    public bool Select
    {
      get
      {
        return mIsSelect;
      }
      set
      {
        mIsSelect = value;
        if (value)
          BackgroundImage = ImageResourceManager.GetImage("conflict_list_f");
        else
          BackgroundImage = ImageResourceManager.GetImage("conflict_list_n");
      }
    }

    #endregion

    #region Private API
    /// <summary>
    /// All sizes and positions are multiplied by DpiRate. For example, at a rate of 1.5 the item is
    /// 360 by 54. The label's x position is the picture's right edge plus 5 scaled pixels.
    /// </summary>
    void InitializeComponent()
    {
      // 
      // mPic
      // 
      this.mPic = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(mPic)).BeginInit();
      // 
      // lbl_Name
      // 
      this.lbl_Name = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // mPic
      // 
      this.mPic.Location = new System.Drawing.Point((int)(10*DPIAware.DpiRate()), (int)(10*DPIAware.DpiRate()));
      this.mPic.AutoSize = true;
      this.mPic.Name = "mPicAlririoCloud";
      this.mPic.Size = new System.Drawing.Size((int)(20*DPIAware.DpiRate()), (int)(20*DPIAware.DpiRate()));
      this.mPic.TabStop = false;
			this.mPic.BackColor = System.Drawing.Color.Green;
			this.mPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.mPic.Visible = false;
			// 
			// lbl_Name
			// 
			this.lbl_Name.AutoSize = false;
      this.lbl_Name.BackColor = System.Drawing.Color.Transparent;
      this.lbl_Name.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
      this.lbl_Name.Location = new System.Drawing.Point((int)(5*DPIAware.DpiRate()) + this.mPic.Location.X + this.mPic.Width, (int)(5 * DPIAware.DpiRate()));
      this.lbl_Name.Name = "lbl_Name";
      this.lbl_Name.TabStop = false;
      this.lbl_Name.Text = "file";
      this.lbl_Name.Size = new System.Drawing.Size((int)(170*DPIAware.DpiRate()), (int)(26*DPIAware.DpiRate()));
      this.lbl_Name.Font = MyFont.Regular(10f);
      this.lbl_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lbl_Name.AutoEllipsis = true;
      // 
      // ConflictList
      // 
      this.Controls.Add(this.mPic);
      this.Controls.Add(this.lbl_Name);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "ConflictList";
			this.Size = new System.Drawing.Size((int)(240*DPIAware.DpiRate()), (int)(36*DPIAware.DpiRate()));
			this.BackgroundImage = ImageResourceManager.GetImage("conflict_list_n");
			this.PerformLayout();

			this.mPic.Click += new System.EventHandler(this.ConflictList_Click);
			this.lbl_Name.Click += new System.EventHandler(this.ConflictList_Click);
			this.Click += new System.EventHandler(this.ConflictList_Click);
			this.mPic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConflictList_MouseDown);
			this.mPic.MouseEnter += new System.EventHandler(this.ConflictList_MouseEnter);
			this.mPic.MouseLeave += new System.EventHandler(this.ConflictList_MouseLeave);
			this.lbl_Name.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConflictList_MouseDown);
			this.lbl_Name.MouseEnter += new System.EventHandler(this.ConflictList_MouseEnter);
			this.lbl_Name.MouseLeave += new System.EventHandler(this.ConflictList_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConflictList_MouseDown);
			this.MouseEnter += new System.EventHandler(this.ConflictList_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.ConflictList_MouseLeave);

			Load += new System.EventHandler(this.OnLoaded);

      mToolTip = new ToolTip();
      mToolTip.AutoPopDelay = 5000;
      mToolTip.InitialDelay = 1000;
      mToolTip.ReshowDelay = 1000;
      mToolTip.ShowAlways = false;

      bIsFileClosed = false;
      mIsSelect = false;
		}
		#endregion

		#region Event handling
		/// <summary>
		/// The tooltips are set on Load and not in the constructor, because Add assigns Name only
		/// after the item has been created.
		/// </summary>
		private void OnLoaded(object sender, EventArgs e)
    {
      mToolTip.SetToolTip(this, m_WholeName);
      mToolTip.SetToolTip(mPic, m_WholeName);
      mToolTip.SetToolTip(lbl_Name, m_WholeName);
    }

		/// <summary>
		/// The click restores the grey text that MouseDown turned white, and only then notifies
		/// listeners.
		/// </summary>
		private void ConflictList_Click(object sender, EventArgs e)
		{
      lbl_Name.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
      raise_ClickedEvent(this);
		}

		/// <summary>
		/// The pressed look is applied only to an item that is not selected.
		/// </summary>
		private void ConflictList_MouseDown(object sender, MouseEventArgs e)
		{
      if (!mIsSelect) {
        lbl_Name.ForeColor = System.Drawing.Color.White;
        BackgroundImage = ImageResourceManager.GetImage("conflict_list_p");
      }
		}

		private void ConflictList_MouseEnter(object sender, EventArgs e)
		{
      if (!mIsSelect)
        BackgroundImage = ImageResourceManager.GetImage("conflict_list_h");
		}

		/// <summary>
		/// The normal look is restored only for an item that is not selected.
		/// </summary>
		private void ConflictList_MouseLeave(object sender, EventArgs e)
		{
      if (!mIsSelect) {
        lbl_Name.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        BackgroundImage = ImageResourceManager.GetImage("conflict_list_n");
      }
		}
    #endregion

    #region Private Member
    string com_id = "";
    string filepath = "";
    string mResponse = "";

    bool mIsSelect = false;
    bool bIsFileClosed = false;
    // Required designer variable.
    private System.ComponentModel.Container components = null;

    private System.Windows.Forms.PictureBox mPic;
    private System.Windows.Forms.Label lbl_Name;
    string m_WholeName = "";
    ToolTip mToolTip;

    #endregion
  }
  public class ConflictListPanel : FlowLayoutPanel
  {
    /// <summary>
    ///  ItemClickedHandler
    /// </summary>
    public delegate void dlClicked(ConflictList sender);
    public event dlClicked ClickedEvent;

    protected void raise_ClickedEvent(ConflictList value0)
    {
      dlClicked handler = this.ClickedEvent;
      if (handler != null) {
        handler(value0);
      }
    }

    #region Constructor
    public ConflictListPanel()
    {
      this.SuspendLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
      // AutoScroll lets the panel scroll when there are more items than fit.
      this.AutoScroll = true;
      this.Name = "ConflictListPanel";
    }
    private void InitializeComponent()
    {
    }
    #endregion
    public int Count()//Return items Count
    {
      return this.Controls.Count;
    }
    /// <summary>
    /// The name is the part after the last "/". For "a/b/c.txt", pos is 3, so the name is "c.txt".
    /// A path with no "/" gives pos -1, so the name is the whole string.
    /// </summary>
    public void Add(string filepath, string com_id, string response)
    {
      ConflictList item = new ConflictList();
      int pos = filepath.LastIndexOf("/");
      string sName = filepath.Substring(pos + 1, filepath.Length - pos - 1);
      item.Name = sName;
      item.FilePath = filepath;
      item.ComponentId = com_id;
      item.Response = response;
      item.ClickedEvent += new ConflictList.dlClicked(this.OnItemClicked);
      this.Controls.Add(item);
    }
    public void Remove(ConflictList item)
    {
      // An item that is not in the panel is ignored.
      if(this.Controls.Contains(item))
        this.Controls.Remove(item);
    }
    public void Clear()
    {
      int j = this.Controls.Count;
      int i;
      // Each item's handler is removed before the controls are cleared.
      for (i = 0; i < j; i++) {
        ((ConflictList)this.Controls[i]).ClickedEvent -= new ConflictList.dlClicked(this.OnItemClicked);
      }
      this.Controls.Clear();
    }

    public bool CheckIfAlreadyExist(string com_id)
    {
      int j = this.Controls.Count;
      for (int i = 0; i < j; i++) {
        // This is an ordinal string comparison, and the method returns on the first match.
        if (((ConflictList)this.Controls[i]).ComponentId == com_id) {
          return true;
        }
      }
      return false;
    }

    public void FileClosed(string filepth, bool isClose)
    {
      ConflictList item;
      int j = this.Controls.Count;
      // Only the first item with the same path is updated, and the result is logged either way.
      for (int i = 0; i < j; i++) {
        item = (ConflictList)this.Controls[i];
        if (item.FilePath == filepth) {
          item.IsFileClosed = isClose;
          Logger.Instance.WriteLine("[FileConflict] FileClosed : found path");
          return;
        }
      }
      Logger.Instance.WriteLine("[FileConflict] FileClosed : Can't find the path");
    }

    public ConflictList GetFirstOne()
    {
      // Returns null when the panel is empty.
      if (this.Controls.Count>0) {
        return (ConflictList) this.Controls[0];
      }
      return null;
    }
    public ConflictList GetItemById(string id)
    {
      ConflictList item;
      int j = this.Controls.Count;
      for (int i = 0; i < j; i++) {
        item = ((ConflictList)this.Controls[i]);
        if (item.ComponentId == id) {
          return item;
        }
      }
      return null;
    }

    /// <summary>
    /// 將指定的 item 設為 Select，且將其他 item 標記為 UnSelect
    /// </summary>
    public void SetSelect(ConflictList item)
    {
      // Passing null, or an item that is not in the panel, deselects every item.
      for (int i = 0; i < Controls.Count; i++) {
        ConflictList exitItem = (ConflictList)this.Controls[i];
        if (exitItem == item) {
          exitItem.Select = true;
        }
        else {
          exitItem.Select = false;
        }
      }
    }

    /// <summary>
    /// Item Clicked event handler passthrough
    /// </summary>
    private void OnItemClicked(ConflictList sender)
    {
      this.raise_ClickedEvent(sender);
    }

    protected override void Dispose(bool disposing)
    {
      // Both branches end in base.Dispose with the same flag.
      if (disposing) {
        try {
        } finally {
          base.Dispose(disposing);
        }
      }
      else {
        base.Dispose(disposing);
      }
    }
  }
}
