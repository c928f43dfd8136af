/*
 * Shows one updatable product as a list row, with an icon, a name, a version, a size and a
 * checkbox, and passes clicks and check changes out through its own events. The constructor builds
 * the designer controls first, then Init adds the checkbox, applies the type, shrinks the row and
 * centres it vertically. Setting ItemInfo fills in the version and size and decides whether the
 * row is included and critical. RunCircle swaps the checkbox for a spinner that a timer animates
 * on the UI thread. Positions and sizes are multiplied by DPIAware.DpiRate() and truncated to int.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace pellelia
{
    public partial class UpdateItem : UserControl
    {
        public static bool SMALL_INSTALLER = false;

        public Label mProductName;
        public Label mProductVersion;
        /// <summary>
        /// True after ItemInfo is given an UpdateInfo whose AppVersion is non-null, and false when
        /// it is given one whose AppVersion is null.
        /// </summary>
        public bool mIncluded;
        public UpdateInfo mUpdateInfo;
        public PictureBox mPicAlririoCloud;
        public PictureBox mPicDoc;
        public PictureBox mPicClearFiPhoto;
        public PictureBox mPicClearFiMedia;
        public PictureBox mPicRemoteFile;
        public PictureBox mPicBottomLine;
        public Label mProductSize;

        public UpdateItemType mType;

        public MyCheckBox mMyCheckBox;
        public PictureBox mPicCircles;
        public List<Image> mImageList;
        public int mnImageIndex;

        public System.Timers.Timer mTimer;
        public PictureBox mPicRemoteFile_s;
        public PictureBox mPicDoc_s;
        public PictureBox mPicClearFiMedia_s;
        public PictureBox mPicClearFiPhoto_s;
        public PictureBox mPicAlririoCloud_s;
        public PictureBox mPicVideoPlayer_s;
        /// <summary>
        /// Size in megabytes, which the ProductSize setter stores before formatting it into the
        /// size label.
        /// </summary>
        public double mdTotalSize = 0.0;
        /// <summary>
        /// Only the ItemInfo setter sets this, and only ever to true, so a row stays critical after
        /// a later non-critical ItemInfo.
        /// </summary>
        public bool mbCritical = false;
        private PictureBox mPicWireless_s;
        private PictureBox mPicWireless;

        public UpdateItem(UpdateItemType type)
        {
            // If InitializeComponent or Init throws, this flag stays false and the finally block
            // disposes the half-built control before the exception propagates.
            bool successfull = false;
            try
            {
                InitializeComponent();
                Init(type);
                successfull = true;
            }
            finally
            {
                if (!successfull)
                    base.Dispose(true);
            }
        }
        public void Init(UpdateItemType type)
        {
            mMyCheckBox = new MyCheckBox();
            mMyCheckBox.AutoSize = true;

            // The int casts truncate. At a rate of 1.25, for example, 15 * 1.25 = 18.75 becomes
            // 18.
            Point pointChkChanged = new Point((int)(15 * DPIAware.DpiRate()), (int)(20 * DPIAware.DpiRate()));
            mMyCheckBox.Location = pointChkChanged;
            mMyCheckBox.Name = "mMyCheckBox";
            Size sizeChkChanged = new System.Drawing.Size((int)(18 * DPIAware.DpiRate()), (int)(18 * DPIAware.DpiRate()));
            mMyCheckBox.Size = sizeChkChanged;
            mMyCheckBox.TabIndex = 2;
            this.Controls.Add(mMyCheckBox);

            // Applied before the height and positions change below. For Empty it also hides the
            // checkbox that was just added.
            ItemType = type;

            // Overrides the designer height of 48 scaled pixels. The shifts of 6 that follow move
            // the labels and icons up to fit. At rate 1, for example, the name label's Y goes from
            // 15 to 9.
            this.Height = (int)(37 * DPIAware.DpiRate());

            mPicCircles.Location = new Point(mPicCircles.Location.X, (int)(mPicCircles.Location.Y - 6 * DPIAware.DpiRate()));
            mMyCheckBox.Location = new Point(mMyCheckBox.Location.X, (int)(mMyCheckBox.Location.Y - 6 * DPIAware.DpiRate()));
            mProductName.Location = new Point(mProductName.Location.X, (int)(mProductName.Location.Y - 6 * DPIAware.DpiRate()));
            mProductSize.Location = new Point(mProductSize.Location.X, (int)(mProductSize.Location.Y - 6 * DPIAware.DpiRate()));
            mProductVersion.Location = new Point(mProductVersion.Location.X, (int)(mProductVersion.Location.Y - 6 * DPIAware.DpiRate()));

            // A click on the row, on one of its labels, on the checkbox or on either cloud icon is
            // routed to one handler, so subscribers see a single row event.
            this.MouseClick += OnComponentMouseClick;
            mPicAlririoCloud.MouseClick += OnComponentMouseClick;
            mPicAlririoCloud_s.MouseClick += OnComponentMouseClick;
            mProductName.MouseClick += OnComponentMouseClick;
            mProductVersion.MouseClick += OnComponentMouseClick;
            mProductSize.MouseClick += OnComponentMouseClick;
            mMyCheckBox.MouseClick += OnComponentMouseClick;
            mMyCheckBox.OnCheckChanged += CheckChanged;

            double rate = DPIAware.DpiRate();
            Point pt = mPicAlririoCloud_s.Location;
            Point pt2 = mPicAlririoCloud_s.Location;
            pt = new Point(pt2.X, pt.Y);
            mPicAlririoCloud_s.Location = pt;

            mPicAlririoCloud_s.Width = (int)mPicAlririoCloud_s.Width;
            mPicAlririoCloud_s.Height = (int)mPicAlririoCloud_s.Height;

            mPicCircles.Location = new Point(mPicCircles.Location.X, (int)(mPicCircles.Location.Y - 6 * rate));
            mPicCircles.Size = new Size((int)(24 * rate), (int)(24 * rate));

            // Puts the one-pixel separator on the last row of the new height: 36 at rate 1.
            mPicBottomLine.Location = new Point(0, this.Height - 1);

            mProductName.Location = new Point( mProductName.Location.X, mProductName.Location.Y);
            mProductVersion.Location = new Point(mProductVersion.Location.X, mProductVersion.Location.Y);
            mProductSize.Location = new Point(mProductSize.Location.X, mProductSize.Location.Y);

            // Centres the checkbox vertically. At rate 1, with a height of 18, that gives (37 -
            // 18) / 2 = 9. AutoSize may change the checkbox height, and the current height is what
            // is used.
            Point ptChk = new Point(mMyCheckBox.Left, (this.Height - mMyCheckBox.Height) / 2);
            mMyCheckBox.Location = ptChk;

            Point ptCircle = new Point(mPicCircles.Left, (this.Height - mPicCircles.Height) / 2);
            mPicCircles.Location = ptCircle;

        }

        public delegate void dlCheckChanged(bool Checked);
        public event dlCheckChanged OnCheckChanged;
        /// <summary>
        /// Relays the inner MyCheckBox's check change to this row's OnCheckChanged subscribers,
        /// with no change to the value.
        /// </summary>
        public void CheckChanged(bool bChanged)
        {
            if (OnCheckChanged != null)
                OnCheckChanged(bChanged);
        }

        public delegate void dlMouseClick(object sender);
        public event dlMouseClick MouseClickEvent;
        /// <summary>
        /// The sender passed on is always this row, not the child control that was clicked, and the
        /// mouse arguments are dropped.
        /// </summary>
        public void OnComponentMouseClick(object sender, MouseEventArgs args)
        {
            if (MouseClickEvent != null)
                MouseClickEvent(this);
            return;
        }

        public UpdateInfo ItemInfo
        {
            set
            {
                // A null AppVersion means the product has no update, so the row is excluded and
                // unchecked. If value itself is null, the property access throws.
                if (value.AppVersion == null)
                {
                    mIncluded = false;
                    this.IsChecked = false;
                }
                else
                {
                    mIncluded = true;
                    long nType = value.UpdateType;
                    // Either bit marks the update as critical. For example, UpdateType 10 (binary
                    // 1010) has both bits set, while 5 (binary 0101) has neither.
                    if ((nType & 2L) != 0 ||
                        (nType & 8L) != 0)
                        mbCritical = true;
                }
                this.mProductVersion.Text = value.AppVersion;

                mUpdateInfo = value;
                // AppSize is divided by 1,000,000 to give megabytes. For example, 12,345,678
                // becomes 12.345678, which the size label shows as "12.35 MB".
                ProductSize = ((double)value.AppSize) / 1000000;
            }
            get
            {
                return this.mUpdateInfo;
            }
        }

        public UpdateItemType ItemType
        {
            get
            {
                return this.mType;
            }
            // Sets the row's icon and product name from the type. Empty hides the row's content,
            // and for Empty the name label keeps its designer text "Alririo Portal". AlririoPortal
            // keeps the designer icon.
            set
            {
                this.mType = value;
                // Shown for every type, Empty included. Empty hides only the large
                // mPicAlririoCloud, not this small icon.
                mPicAlririoCloud_s.Show();
                switch (mType)
                {
                    case UpdateItemType.AlririoPortal:
                        mProductName.Text = "Alririo Portal";
                        break;
                    case UpdateItemType.AlririoMedia:
                        mPicAlririoCloud_s.Image = mPicClearFiMedia_s.Image;
                        mProductName.Text = "Alririo Media";
                        break;
                    case UpdateItemType.AlririoPhoto:
                        mPicAlririoCloud_s.Image = mPicClearFiPhoto_s.Image;
                        mProductName.Text = "Alririo Photo";
                        break;
                    case UpdateItemType.AlririoDocs:
                        mPicAlririoCloud_s.Image = mPicDoc_s.Image;
                        mProductName.Text = "Alririo Docs";
                        break;
                    case UpdateItemType.Wireless:
                        mPicAlririoCloud_s.Image = mPicWireless_s.Image;
                        mProductName.Text = LocalizedText.InstallAboutWireless;
                        break;
                    case UpdateItemType.Empty:
                        mMyCheckBox.Hide();
                        mPicAlririoCloud.Hide();
                        mProductName.Hide();
                        mProductVersion.Hide();
                        mProductSize.Hide();
                        break;
                    case UpdateItemType.AlririoRemoteFile:
                        mPicAlririoCloud_s.Image = mPicRemoteFile_s.Image;
                        mProductName.Text = "Alririo Remote Files";
                        break;
                    case UpdateItemType.AlririoVideoPlayer:
                        mPicAlririoCloud_s.Image = mPicVideoPlayer_s.Image;
                        mProductName.Text = "Alririo Video Player";
                        break;
                }
            }
        }

        /// <summary>
        /// Set-only. True replaces the checkbox with the animated spinner and false restores the
        /// checkbox.
        /// </summary>
        public bool RunCircle
        {
            set
            {
                if (value)
                {
                     mMyCheckBox.Hide();
                     Point ptCircle;

                     Size circleSize = new Size((int)(24 * DPIAware.DpiRate()), (int)(24 * DPIAware.DpiRate()));
                     mPicCircles.Size = circleSize;
                     // Centres the spinner vertically with the same formula Init uses: (37 - 24) /
                     // 2 = 6 at rate 1.
                     ptCircle = new Point(mPicCircles.Left, (this.Height - mPicCircles.Height) / 2);
                     mPicCircles.Location = ptCircle;
                     mPicCircles.Show();
                     StartTimer();
                }
                else
                {
                     mMyCheckBox.Show();
                     mPicCircles.Hide();
                     // Only stops the timer, so the spinner keeps its current frame index for the
                     // next run.
                     StopTimer();
                }
            }
        }

        public bool CheckBoxVisible
        {
            set
            {
                mMyCheckBox.Visible = value;
            }
        }

        public bool IsChecked
        {
            set
            {
                mMyCheckBox.IsChecked = value;
            }
            get
            {
                return mMyCheckBox.IsChecked;
            }
        }

        public bool IsCheckBoxEnabled
        {
            set
            {
                mMyCheckBox.Enabled = value;
            }
            get
            {
                return mMyCheckBox.Enabled;
            }
        }

        public double ProductSize
        {
            set
            {
                mdTotalSize = value;
                // The placeholder is replaced in place. After the first call the text no longer
                // contains "%size%", so later calls change mdTotalSize but leave the label text as
                // it is.
                this.mProductSize.Text = this.mProductSize.Text.Replace("%size%", string.Format("{0:F2}",value));
            }
            get
            {
                return mdTotalSize;
            }
        }

        public bool IsCritical
        {
            get
            {
                return mbCritical;
            }
        }

        private void StopTimer()
        {
            if (mTimer != null)
            {
                mTimer.Stop();
            }
        }
        private void StartTimer()
        {

            // The eight frames, mPicCircle1_s to mPicCircle8_s, are loaded once and kept. The
            // frame index is reset only on that first load, so a restarted spinner continues from
            // its last frame.
            if (null == mImageList)
            {
                mImageList = new List<Image>(8);
                for (int index = 1; index < 9; index++)
                {
                    mImageList.Add(ImageResourceManager.GetImage("mPicCircle" + index.ToString() + "_s.Image"));
                }

                mnImageIndex = 0;
            }
            mTimer = new System.Timers.Timer();
            mTimer.SynchronizingObject = this;
            mTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);

            // At 100 ms per frame, a full eight-frame cycle takes 800 ms. AutoReset makes the
            // timer fire repeatedly until it is stopped.
            mTimer.Interval = 100;
            mTimer.AutoReset = true;
            mTimer.Start();

        }
        /// <summary>
        /// Runs on the UI thread that owns the control, because the timer's SynchronizingObject is
        /// set to this row. It sets the image of a PictureBox from that thread.
        /// </summary>
        private void OnTimedEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            // The index goes up before the image is shown, so the first tick shows the second
            // frame. After the eighth frame (index 7) the index wraps to 0.
            ++mnImageIndex;

            if (mnImageIndex >= mImageList.Count)
                mnImageIndex = 0;

            mPicCircles.Image = mImageList[mnImageIndex];
        }
    }
}
