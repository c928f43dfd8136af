/*
 * Shows a scrollable list of conflicting copies, one row per ConflictItemContent with a checkbox,
 * preview, size, local modification time and device name, and fetches the row thumbnails one at a
 * time. ConflictItemPanel.Add builds a ConflictItem, queues it, and turns the divider back on for
 * the previous row. StartToDownload requests the first queued thumbnail from CcdManager. Each
 * OnDownloadThumbnailEvent applies the image to the row it was waiting for and then requests the
 * next, so the queue and m_CurrentItem drive the chain. Checkbox changes bubble up from each row's
 * MyCheckBox through both classes' ItemCheckedEvent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using System.Windows.Forms;
using System.Collections.Generic;

namespace pellelia
{
    public class ConflictItemContent
    {
        /// <summary>
        /// A finished thumbnail download is matched back to its row by this value.
        /// </summary>
        public string  name;
        public string  componentId;
        /// <summary>
        /// Truncated to uint when it is passed to the thumbnail request.
        /// </summary>
        public double  revision;
        /// <summary>
        /// Formatted by UtilFuncs.SizeToString for the size label.
        /// </summary>
        public double  size;
        /// <summary>
        /// Seconds since 1970-01-01, converted to local time for the date label; for example, 86400
        /// is one day after that start.
        /// </summary>
        public double  lastChange;
        public double  updateDevice;
        /// <summary>
        /// Sent with name, componentId and revision to request this row's thumbnail.
        /// </summary>
        public string  previewImageUrl;
        public string  downloadUrl;
        public string  deviceName;
    }

    #region class ConflictItem
    /// <summary>
    /// One fixed-layout row whose labels are filled from the ConflictItemContent given to the
    /// constructor, with every position scaled by DPIAware.DpiRate().
    /// </summary>
    public class ConflictItem : UserControl
    {
        #region Field
        public delegate void dlItemChecked(bool bChecked);
        public event dlItemChecked ItemCheckedEvent;

        #region Draw component field

        #region Properties
        /// <summary>
        /// This string property hides Control.Size, which is why InitializeComponent sets the
        /// control's own dimensions through base.Size.
        /// </summary>
        public string Size
        {
            get { return lbl_Size.Text; }
            set { lbl_Size.Text = value; }
        }

        public string Date
        {
            get { return lbl_Date.Text; }
            set { lbl_Date.Text = value; }
        }

        public string DeviceName
        {
            get { return lbl_DeviceName.Text; }
            set { lbl_DeviceName.Text = value; }
        }

        public ConflictItemContent Content
        {
            get { return cf_Content; }
            set { cf_Content = value; }
        }

        public bool IsChecked
        {
            get { return mMyCheckBox.IsChecked; }
            set { mMyCheckBox.IsChecked = value; }
        }

        /// <summary>
        /// Write-only. ConflictItemPanel hides it on the newest row and shows it on every earlier
        /// row.
        /// </summary>
        public bool DividerVisible
        {
            set { mPicDivider.Visible = value; }
        }
        #endregion
        #endregion

        ConflictItemContent cf_Content;

        #region Draw components
        private MyCheckBox mMyCheckBox;
        private System.Windows.Forms.PictureBox mPicPreview;
        private Label lbl_Size;
        private Label lbl_Date;
        private Label lbl_DeviceName;
        private PictureBox mPicDivider;
        #endregion

        #region local function
        /// <summary>
        /// Reads cf_Content, so the content must be assigned before this runs. At a rate of 1 the
        /// checkbox sits at (10,48) and the preview at x = 10 + 18 + 10 = 38. The labels stack at x
        /// 153 with y 33, 48 and 63, each starting where the one above ends. The 1970 DateTime is
        /// Unspecified, so ToLocalTime treats the added seconds as UTC.
        /// </summary>
        private void InitializeComponent()
        {
            this.mMyCheckBox = new MyCheckBox();
            this.mPicPreview = new System.Windows.Forms.PictureBox();
            this.lbl_Size = new System.Windows.Forms.Label();
            this.lbl_Date = new System.Windows.Forms.Label();
            this.lbl_DeviceName = new System.Windows.Forms.Label();
            this.mPicDivider = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.mPicPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicDivider)).BeginInit();
            this.SuspendLayout();
            // 
            // mMyCheckBox
            // 
            this.mMyCheckBox.AutoSize = true;
            System.Drawing.Point mMyCheckBox_loc = new System.Drawing.Point((int)(DPIAware.DpiRate() * 10), (int)(DPIAware.DpiRate() * 48));
            this.mMyCheckBox.Location = mMyCheckBox_loc;
            this.mMyCheckBox.Name = "mMyCheckBox";
            Size mMyCheckBox_size = new Size((int)(DPIAware.DpiRate() * 18), (int)(DPIAware.DpiRate() * 18));
            this.mMyCheckBox.Size = mMyCheckBox_size;
            this.mMyCheckBox.TabIndex = 2;
            this.mMyCheckBox.OnCheckChanged += this.OnCheckedChanged;
            // 
            // mPicPreview
            // 
            this.mPicPreview.BackColor = System.Drawing.Color.Transparent;
            System.Drawing.Point mPicPreview_loc = new System.Drawing.Point((int)(DPIAware.DpiRate() * 10 + this.mMyCheckBox.Width + this.mMyCheckBox.Location.X), (int)(DPIAware.DpiRate() * 8));
            this.mPicPreview.Location = mPicPreview_loc;
            this.mPicPreview.Name = "mPicAlririoCloud";
            Size mPicPreview_size = new Size((int)(DPIAware.DpiRate() * 98), (int)(DPIAware.DpiRate() * 98));
            this.mPicPreview.Size = mPicPreview_size;
            this.mPicPreview.TabStop = false;
            this.mPicPreview.BorderStyle = BorderStyle.FixedSingle;
            this.mPicPreview.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // lbl_Size
            // 
            this.lbl_Size.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Size.ForeColor = System.Drawing.Color.Black;
            System.Drawing.Point lbl_Size_loc = new System.Drawing.Point((int)(DPIAware.DpiRate() * 153), (int)(DPIAware.DpiRate() * 33));
            this.lbl_Size.Location = lbl_Size_loc;
            this.lbl_Size.Name = "lbl_Size";
            this.lbl_Size.TabStop = false;
            this.lbl_Size.Text = UtilFuncs.SizeToString(this.cf_Content.size);
            Size lbl_Size_size = new Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 15));
            this.lbl_Size.Size = lbl_Size_size;
            this.lbl_Size.Font = MyFont.SemiBold(9);
            this.lbl_Size.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // lbl_Date
            // 
            this.lbl_Date.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Date.ForeColor = System.Drawing.Color.Black;
            this.lbl_Date.Location = new System.Drawing.Point(this.lbl_Size.Location.X, this.lbl_Size.Height + this.lbl_Size.Location.Y);
            this.lbl_Date.Name = "lbl_Date";
            this.lbl_Date.TabStop = false;
            DateTime offset = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            DateTime add_time = offset.AddSeconds(cf_Content.lastChange);
            DateTime time2 = add_time.ToLocalTime();                                                                    
            this.lbl_Date.Text = time2.ToString("yyyy/MM/dd h:mm tt");
            Size lbl_Date_size = new Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 15));                                
            this.lbl_Date.Size = lbl_Date_size;
            this.lbl_Date.Font = MyFont.Regular(8);
            this.lbl_Date.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_DeviceName
            // 
            this.lbl_DeviceName.AutoSize = true;
            this.lbl_DeviceName.BackColor = System.Drawing.Color.Transparent;
            this.lbl_DeviceName.ForeColor = System.Drawing.Color.Black;
            this.lbl_DeviceName.Location = new System.Drawing.Point(this.lbl_Size.Location.X, this.lbl_Date.Height + this.lbl_Date.Location.Y);
            this.lbl_DeviceName.Name = "lbl_DeviceName";
            this.lbl_DeviceName.TabStop = false;
            this.lbl_DeviceName.Text = cf_Content.deviceName;
            Size lbl_DeviceName_size = new Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 50));
            this.lbl_DeviceName.MaximumSize = lbl_DeviceName_size;
            this.lbl_DeviceName.Font = MyFont.Regular(8);
            // 
            // pix_divider_line
            // 
            this.mPicDivider.AutoSize = true;
            Point mPicDivider_loc = new Point((int)2, (int)(DPIAware.DpiRate() * 114));
            this.mPicDivider.Location = mPicDivider_loc;
            this.mPicDivider.Name = "mPicDivider";
            this.mPicDivider.TabStop = false;
            this.mPicDivider.Image = ImageResourceManager.GetImage("conflict_diviver");
            Size mPicDivider_size = new Size((int)(DPIAware.DpiRate() * 283), (int)(DPIAware.DpiRate() * 1));
            this.mPicDivider.Size = mPicDivider_size;
            // 
            // ConflictItem
            // 
            this.Controls.Add(this.mMyCheckBox);
            this.Controls.Add(this.mPicPreview);
            this.Controls.Add(this.lbl_Size);
            this.Controls.Add(this.lbl_Date);
            this.Controls.Add(this.lbl_DeviceName);
            this.Controls.Add(this.mPicDivider);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ConflictItem";
            Size ConflictItem_size = new Size((int)(DPIAware.DpiRate() * 270), (int)(DPIAware.DpiRate() * 115));
            base.Size = ConflictItem_size;
            ((System.ComponentModel.ISupportInitialize)(this.mPicPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPicDivider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void OnCheckedChanged(bool bChecked)
        {
            ItemCheckedEvent?.Invoke(bChecked);
        }
        #endregion
        #endregion

        #region construction and destruction

        /// <summary>
        /// bNeedToFree becomes true only after InitializeComponent completes. If that call throws,
        /// the finally block disposes the half-built control before the exception propagates.
        /// </summary>
        public ConflictItem(ConflictItemContent content)
        {
            {
                bool bNeedToFree = false;

                try
                {
                    cf_Content = content;
                    InitializeComponent();
                    bNeedToFree = true;
                }
                finally
                {
                    if (!bNeedToFree)
                        base.Dispose(true);
                }
            }

        }

        /// <summary>
        /// Fits the image into the 98-unit preview square, keeps its aspect ratio and centers it
        /// along the short side. Image.FromStream needs ms to stay open while the image is in use.
        /// </summary>
        public void SetThumbnail(MemoryStream ms)
        {
            mPicPreview.Image = Image.FromStream(ms);

            if (mPicPreview.Image.Width > mPicPreview.Image.Height)
            {
                //寬大於高
                double pic_h = mPicPreview.Image.Height * 98 / mPicPreview.Image.Width;
                // pic_h is computed in int arithmetic before widening. A 400x300 image gives
                // 300*98/400 = 73, so at a rate of 1 the box is 98x73.
                Size size = new Size((int)(DPIAware.DpiRate() * 98), (int)(DPIAware.DpiRate() * pic_h));
                mPicPreview.Size = size;

                Point checkbox_loc = mMyCheckBox.Location;
                double height = DPIAware.DpiRate() * 98;
                // Vertical centering: (98 - 73) * 0.5 = 12.5, so y = (int)(8 + 12.5) = 20.
                double y = (height - mPicPreview.Height) * 0.5;
                double x = mMyCheckBox.Width + checkbox_loc.X;
                Point loc = new Point((int)(DPIAware.DpiRate() * 10 + x), (int)(DPIAware.DpiRate() * 8 + y));
                mPicPreview.Location = loc;
            }
            else
            {
                //高大於寬
                double pic_w = mPicPreview.Image.Width * 98 / mPicPreview.Image.Height;
                // Square images also land here: pic_w is 98 and the box fills the square. A
                // 300x400 image gives 73x98.
                Size size = new Size((int)(DPIAware.DpiRate() * pic_w), (int)(DPIAware.DpiRate() * 98));
                mPicPreview.Size = size;


                Point checkbox_loc = mMyCheckBox.Location;
                double width = DPIAware.DpiRate() * 98;
                double x = (width - mPicPreview.Width) * 0.5;
                // Here y is the checkbox's right edge, and the centering x is added to it. A
                // 73-wide box at rate 1, next to an 18-wide checkbox at X 10, starts at (int)(10 +
                // 28 + 12.5) = 50.
                double y = mMyCheckBox.Width + checkbox_loc.X;
                Point loc = new Point((int)(DPIAware.DpiRate() * 10 + y + x), (int)(DPIAware.DpiRate() * 8));
                mPicPreview.Location = loc;
            }
        }
        #endregion

    }
    #endregion

    #region class ConflictItemPanel
    public class ConflictItemPanel : System.Windows.Forms.FlowLayoutPanel
    {

        #region Field
        public delegate void dlItemChecked(bool bChecked);
        public event dlItemChecked ItemCheckedEvent;

        /// <summary>
        /// Rows still waiting for a thumbnail, in the order they were added. DoCheckDownload
        /// removes one per request.
        /// </summary>
        private Queue<ConflictItem> mDownloadQueue; 
        #endregion
        /// <summary>
        /// The row whose request is outstanding. A download result is applied only if its name
        /// equals this row's content name.
        /// </summary>
        ConflictItem m_CurrentItem;


        #region construction and destruction
        public ConflictItemPanel()
        {
            {                
                bool bNeedToFree = false;

                try
                {
                    this.SuspendLayout();
                    this.ResumeLayout(false);
                    this.PerformLayout();
                    this.AutoScroll = true;
                    this.Name = "ConflictItemPanel";
                    Size mConflictItemPanel_size = new Size((int)(DPIAware.DpiRate() * 298), (int)(DPIAware.DpiRate() * 289));
                    this.Size = mConflictItemPanel_size;
                    this.BackgroundImage = ImageResourceManager.GetImage("conflict_list_bg");
                    mDownloadQueue = new Queue<ConflictItem>();
                    // The handler is removed in Dispose so the shared manager stops calling into
                    // the panel.
                    CcdManager.Instance.OnDownloadThumbnailEvent += OnDownloadThumbnailEvent;

                    bNeedToFree = true;
                }
                finally
                {
                    // Runs only if a step above threw, and disposes the panel before the exception
                    // leaves the constructor.
                    if (!bNeedToFree)
                        base.Dispose(true);
                }
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Removed inside try so that base.Dispose in finally still runs if the removal
                    // throws.
                    CcdManager.Instance.OnDownloadThumbnailEvent -= OnDownloadThumbnailEvent;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(false);
        }

        #endregion
        #region local function

        /// <summary>
        /// The new row starts with its divider hidden, and the previous last row gets its divider
        /// back, so only the final row shows none. The row is queued, but nothing is fetched until
        /// StartToDownload.
        /// </summary>
        public void Add(ConflictItemContent content)
        {
            ConflictItem item = new ConflictItem(content);
            item.ItemCheckedEvent += OnItemCheckChanged;
            item.DividerVisible = false;
            if(this.Controls.Count > 0)
            {
                ((ConflictItem)this.Controls[this.Controls.Count - 1]).DividerVisible = true;
            }
            
            this.Controls.Add(item);

            mDownloadQueue.Enqueue(item);
        }

        public void Clear()
        {
            foreach (ConflictItem item in this.Controls)
            {
                item.ItemCheckedEvent -= OnItemCheckChanged;
            }
            this.Controls.Clear();
        }

        /// <summary>
        /// Returns true at the first checked row. An empty panel gives false.
        /// </summary>
        public bool IsItemChecked()
        {
            foreach (ConflictItem item in this.Controls)
            {
                if(item.IsChecked == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts the chain with a single request; later requests come from
        /// OnDownloadThumbnailEvent. A second call while one is pending would send another request
        /// and replace m_CurrentItem.
        /// </summary>
        public void StartToDownload()
        {
            DoCheckDownload();
        }

        /// <summary>
        /// Returns the contents of rows whose check state equals isChecked, in display order. An
        /// empty panel yields an empty list.
        /// </summary>
        public List<ConflictItemContent> GetCheckedList(bool isChecked)
        {
            List<ConflictItemContent> list = new List<ConflictItemContent>();
            foreach (var item in this.Controls)
            {
                // Relies on every child being a ConflictItem, as Add inserts.
                ConflictItem conflictItem = (ConflictItem)item;
                if(isChecked == true)
                {
                    if(conflictItem.IsChecked == true)
                    {
                        list.Add(conflictItem.Content);
                    }
                }
                else
                {
                    if(conflictItem.IsChecked == false)
                    {
                        list.Add(conflictItem.Content);
                    }
                }
            }
            return list;
        }

        private void OnItemCheckChanged(bool bChecked)
        {
            ItemCheckedEvent?.Invoke(bChecked);
        }

        private void DoCheckDownload()
        {
            if (mDownloadQueue.Count > 0)
            {
                ConflictItem item = mDownloadQueue.Dequeue();
                m_CurrentItem = item;
                CcdManager.Instance.DocSaveAndGo_downloadThumbnail(
                                item.Content.name,
                                item.Content.componentId,
                                (uint)item.Content.revision,
                                item.Content.previewImageUrl
                                );
            }
        }

        /// <summary>
        /// A null stream skips the image but the chain still advances, so one missing thumbnail
        /// does not stop the rest. A result whose name differs from the current row's is applied to
        /// no row.
        /// </summary>
        private void OnDownloadThumbnailEvent(MemoryStream ms, string name, uint revision, int error)
        {
            if (ms != null)
            {
                if(m_CurrentItem != null && m_CurrentItem.Content.name == name)
                {
                    m_CurrentItem.SetThumbnail(ms);
                }
            }

            DoCheckDownload();
        }
        #endregion
    }
    #endregion

}
