/*
 * Shows a list of updatable products, each an UpdateItem row inside a scrolling table. Above the
 * table is a header row with column labels and a tick box that selects or clears every row; below
 * it is a read-only description area with localized text for the row last selected. Three state
 * methods switch what is visible: State_Waiting shows an eight-frame spinner, State_ProductList
 * shows the rows or a no-update message, and State_Install shows only ticked rows without tick
 * boxes. SetProductInfo adds rows as their data arrives and SetItemsLocation lays them out.
 * CheckChanged and ItemCheckChanged keep header and rows in step, each raising dlItemCheckedEvent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Timers;
using Jayrock.Json;

using Timer = System.Timers.Timer;
using System.Runtime.CompilerServices;

namespace pellelia
{
    /// <summary>
    /// All children are placed by absolute coordinates: each design-time pixel value is multiplied
    /// by DPIAware.DpiRate() and truncated to int, so at a rate of 1.25 the width 647 becomes 808.
    /// </summary>
    public class ProductPanel: Panel
    {
         /// <summary>
         /// Signature of dlItemCheckedEvent. Every raise in this class passes IsItemSelected(), so
         /// the flag means at least one included row is ticked, not the state of any single box.
         /// </summary>
         public delegate void dlItemChecked(bool bChecked);
        //Products: AlririoCloudPortal, Clearfi Photo, Clearfi Media, Alririo Remote File Access, Alririo Video Player
        private Panel mTitleBarPanel;
        /// <summary>
        /// Header tick box. Toggling it runs CheckChanged through the delegate added in InitEvent,
        /// and ItemCheckChanged writes it back so it is ticked only while every included row is
        /// ticked.
        /// </summary>
        private MyCheckBox mCheckBox;
        private Label mItemLabel;
        private Label mVersionLabel;
        private Label mSizeLabel;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
       
        /// <summary>
        /// Created by field initialisers, so all seven rows exist before the constructor body names
        /// them, adds them to mAllItems and wires their events. They are public, so callers read
        /// and change them directly.
        /// </summary>
        public UpdateItem mItemAlririoCloud = new UpdateItem(UpdateItemType.AlririoPortal);
        public UpdateItem mItemClearfiPhoto = new UpdateItem(UpdateItemType.AlririoPhoto);
        public UpdateItem mItemClearfiMedia = new UpdateItem(UpdateItemType.AlririoMedia);
        public UpdateItem mItemDocs = new UpdateItem(UpdateItemType.AlririoDocs);
        public UpdateItem mItemWireless = new UpdateItem(UpdateItemType.Wireless);
        public UpdateItem mItemRemoteFile = new UpdateItem(UpdateItemType.AlririoRemoteFile);
        public UpdateItem mItemVideoPlayer = new UpdateItem(UpdateItemType.AlririoVideoPlayer);
        /// <summary>
        /// Backing delegate for dlItemCheckedEvent; null while nothing is subscribed.
        /// </summary>
        private dlItemChecked mItemCheckedHandler;

        //check for update
        private Label mCheckingUpdateLabe;
        /// <summary>
        /// Spinner shown while checking; OnTimedEvent swaps its Image from mImageList.
        /// </summary>
        private PictureBox mPicCircles;
        /// <summary>
        /// Animation frames, loaded on the first StartCircuit and kept for later runs.
        /// </summary>
        private List<Image> mImageList;

        /// <summary>
        /// Fixed order of all seven rows: AlririoCloud, Photo, Media, Docs, Wireless, RemoteFile,
        /// VideoPlayer. The layout, state and width loops walk this order, with AlririoCloud moved
        /// to the end of the layout outside the small installer.
        /// </summary>
        private List<UpdateItem> mAllItems;
        /// <summary>
        /// Index into mImageList of the frame on screen; wraps to 0 after the last frame.
        /// </summary>
        private int mnImageIndex;
        /// <summary>
        /// Created once by StartCircuit and null until then, which StopCircuit checks.
        /// </summary>
        private System.Timers.Timer mCircuitTimer;
        /// <summary>
        /// Bold heading above the description text; SetProductDect fills it.
        /// </summary>
        private Label szInstallerDescTitle;
        /// <summary>
        /// Read-only multi-line box with the selected row's description, chosen per language by
        /// SetProductDect.
        /// </summary>
        private TextBox szInstallerDesc;
        /// <summary>
        /// Scrolling table that holds the rows, just below the header bar. Its height stays at 147
        /// scaled pixels, and SetItemsLocation places the description area from that height.
        /// </summary>
        private TableLayoutPanel tlp_Product;
        /// <summary>
        /// One-pixel grey separator between the table and the description, hidden until
        /// State_ProductList finds included rows.
        /// </summary>
        private PictureBox pbx_Line;

        /// <summary>
        /// Builds every child control, centres the checking label and spinner from the panel's
        /// final size, and wires the header and row events. The table and separator are created
        /// here but configured and added last.
        /// </summary>
        public ProductPanel() : base()
        {
            mTitleBarPanel = new Panel();
            mItemLabel = new Label();
            mVersionLabel = new Label();
            mSizeLabel = new Label();
            pictureBox2 = new PictureBox();
            pictureBox3 = new PictureBox();
            pictureBox4 = new PictureBox();
            mCheckBox = new MyCheckBox();
            tlp_Product = new TableLayoutPanel();
            pbx_Line = new PictureBox();
           // 
           // mTitleBarPanel
           // 
            this.mTitleBarPanel.BackgroundImage = ImageResourceManager.GetImage("mTitleBarPanel.BackgroundImage");
            // The header tick box, the three dividers and the column labels are children of the
            // header bar, so their locations are relative to it.
            this.mTitleBarPanel.Controls.Add(this.mCheckBox);
            this.mTitleBarPanel.Controls.Add(this.pictureBox4);
            this.mTitleBarPanel.Controls.Add(this.pictureBox3);
            this.mTitleBarPanel.Controls.Add(this.pictureBox2);
            this.mTitleBarPanel.Controls.Add(this.mSizeLabel);
            this.mTitleBarPanel.Controls.Add(this.mVersionLabel);
            this.mTitleBarPanel.Controls.Add(this.mItemLabel);
            this.mTitleBarPanel.Location = new Point((int)(DPIAware.DpiRate() * 0), (int)(DPIAware.DpiRate() * 0));
            this.mTitleBarPanel.Name = "mTitleBarPanel";
            this.mTitleBarPanel.Size = new Size((int)(DPIAware.DpiRate() * 647), (int)(DPIAware.DpiRate() * 22));
            this.mTitleBarPanel.TabIndex = 2;
            // 
            // mCheckBox
            // 
            this.mCheckBox.Location = new Point((int)(DPIAware.DpiRate() * 15), (int)(DPIAware.DpiRate() * 2));
            this.mCheckBox.Name = "mCheckBox";
            this.mCheckBox.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 18), (int)(DPIAware.DpiRate() * 18));
            // 
            // mItemLabel
            // 
            this.mItemLabel.AutoSize = true;
            this.mItemLabel.BackColor = System.Drawing.Color.Transparent;
            // GraphicsUnit.Pixel makes 14 a pixel height, so the font size is scaled by the DPI
            // rate here just like the coordinates.
            this.mItemLabel.Font = new System.Drawing.Font("Segoe UI", (float)(DPIAware.DpiRate() * 14), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mItemLabel.ForeColor = System.Drawing.Color.White;
            this.mItemLabel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 51), (int)(1 * DPIAware.DpiRate()));
            this.mItemLabel.Name = "mItemLabel";
            this.mItemLabel.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 37), (int)(DPIAware.DpiRate() * 19));
            this.mItemLabel.TabIndex = 0;
            this.mItemLabel.Text = LocalizedText.Item;
            // 
            // mVersionLabel
            // 
            this.mVersionLabel.AutoSize = true;
            this.mVersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.mVersionLabel.Font = new System.Drawing.Font("Segoe UI", (float)(DPIAware.DpiRate() * 14), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mVersionLabel.ForeColor = System.Drawing.Color.White;
            this.mVersionLabel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 373), (int)(0 * DPIAware.DpiRate()));
            this.mVersionLabel.Name = "mVersionLabel";
            this.mVersionLabel.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 55), (int)(DPIAware.DpiRate() * 19));
            this.mVersionLabel.TabIndex = 0;
            this.mVersionLabel.Text = LocalizedText.Version;
            // 
            // mSizeLabel
            // 
            this.mSizeLabel.AutoSize = true;
            this.mSizeLabel.BackColor = System.Drawing.Color.Transparent;
            this.mSizeLabel.Font = new System.Drawing.Font("Segoe UI", (float)(DPIAware.DpiRate() * 14), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mSizeLabel.ForeColor = System.Drawing.Color.White;
            this.mSizeLabel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 522), (int)(0 * DPIAware.DpiRate()));
            this.mSizeLabel.Name = "mSizeLabel";
            this.mSizeLabel.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 32), (int)(DPIAware.DpiRate() * 19));
            this.mSizeLabel.TabIndex = 0;
            this.mSizeLabel.Text = LocalizedText.Size;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = ImageResourceManager.GetImage("pictureBox2.BackgroundImage");
            // pictureBox2, pictureBox3 and pictureBox4 all load the image key
            // pictureBox2.BackgroundImage and form 2-pixel column dividers at x 42, 360 and 511,
            // next to the item, version and size labels.
            this.pictureBox2.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 42), (int)(DPIAware.DpiRate() * 0));
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 2), (int)(DPIAware.DpiRate() * 22));
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = ImageResourceManager.GetImage("pictureBox2.BackgroundImage");
            this.pictureBox3.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 360), (int)(DPIAware.DpiRate() * 0));
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 2), (int)(DPIAware.DpiRate() * 22));
            this.pictureBox3.TabIndex = 2;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImage = ImageResourceManager.GetImage("pictureBox2.BackgroundImage");
            this.pictureBox4.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 511), (int)(DPIAware.DpiRate() * 0));
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 2), (int)(DPIAware.DpiRate() * 22));
            this.pictureBox4.TabIndex = 3;
            this.pictureBox4.TabStop = false;
            
            // Only Name is set here; the rows are positioned later by SetItemsLocation or
            // State_Install.
            this.mItemClearfiPhoto.Name = "mItemClearfiPhoto";

            this.mItemClearfiMedia.Name = "mItemClearfiMedia";
           
            this.mItemDocs.Name = "mItemDocs";

            this.mItemAlririoCloud.Name = "mItemAlririoCloud";
       
            this.mItemWireless.Name = "mItemWireless";

            this.mItemRemoteFile.Name = "mItemRemoteFile";
            
            this.mItemVideoPlayer.Name = "mItemVideoPlayer";
            
            this.mPicCircles = new PictureBox();
            // 
            // mPicCircles
            // 
            this.mPicCircles.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 210), (int)(DPIAware.DpiRate() * 129));
            this.mPicCircles.Name = "mPicCircles";
            this.mPicCircles.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 32), (int)(DPIAware.DpiRate() * 32));
            this.mPicCircles.TabIndex = 3;
            this.mPicCircles.TabStop = false;
            
            this.mCheckingUpdateLabe = new Label();

            this.mCheckingUpdateLabe.Font = MyFont.SemiBold();
            this.mCheckingUpdateLabe.ForeColor = MyColor.Black;
            this.mCheckingUpdateLabe.Name = "mCheckingUpdateLabe";
            this.mCheckingUpdateLabe.AutoSize = false;
            // Spans the full panel width so that MiddleCenter alignment centres the text across
            // the panel.
            this.mCheckingUpdateLabe.Size = new Size((int)(DPIAware.DpiRate() * 647), (int)(DPIAware.DpiRate() * 39));
            this.mCheckingUpdateLabe.TabIndex = 4;
            this.mCheckingUpdateLabe.Text = LocalizedText.CheckingForUpdate;
            this.mCheckingUpdateLabe.TextAlign = ContentAlignment.MiddleCenter;

            
            szInstallerDescTitle = new Label();
            szInstallerDescTitle.ForeColor = MyColor.Black;
            szInstallerDescTitle.BackColor = Color.WhiteSmoke;
            szInstallerDescTitle.Name = "szInstallerDescTitle";
            szInstallerDescTitle.BorderStyle = BorderStyle.None;
            szInstallerDescTitle.AutoSize = true;
            szInstallerDescTitle.TabIndex = 8;


            szInstallerDesc = new TextBox();
            szInstallerDesc.ForeColor = MyColor.Black;
            szInstallerDesc.BackColor = Color.WhiteSmoke;
            szInstallerDesc.Name = "szInstallerDesc";
            szInstallerDesc.BorderStyle = BorderStyle.None;
            // Fixed at 625 by 120 scaled pixels with both scroll bars, so long descriptions scroll
            // inside the box instead of growing it.
            szInstallerDesc.Size = new Size((int)(DPIAware.DpiRate() * 625), (int)(DPIAware.DpiRate() * 120));
            szInstallerDesc.TabIndex = 4;
            szInstallerDesc.Multiline = true;
            szInstallerDesc.ReadOnly = true;
            szInstallerDesc.ScrollBars = ScrollBars.Both;
            szInstallerDesc.SizeChanged += new EventHandler(DescSizeChanged);
            // The description controls belong to the panel itself, not to the table, so they stay
            // in place while the table scrolls.
            this.Controls.Add(szInstallerDescTitle);
            this.Controls.Add(szInstallerDesc);
            // In the small installer AlririoCloud cannot be unticked. CheckChanged keeps it
            // checked there.
            if (UpdateItem.SMALL_INSTALLER)
            {
                 this.mItemAlririoCloud.IsCheckBoxEnabled = false;
            }
            
            // Ticked before InitEvent runs, so this first state does not reach CheckChanged and
            // leaves the row boxes untouched.
            this.mCheckBox.IsChecked = true;

            this.BackColor = Color.FromArgb(245, 245, 245);
            this.Controls.Add(this.mTitleBarPanel);
            this.Controls.Add(this.mPicCircles);
            this.Controls.Add(mCheckingUpdateLabe);
            
            // This order decides layout, since SetItemsLocation and State_Install walk mAllItems
            // from the start.
            this.mAllItems = new List<UpdateItem>();
            this.mAllItems.Add(this.mItemAlririoCloud);
            this.mAllItems.Add(this.mItemClearfiPhoto);
            this.mAllItems.Add(this.mItemClearfiMedia);
            this.mAllItems.Add(this.mItemDocs);
            this.mAllItems.Add(this.mItemWireless);
            this.mAllItems.Add(this.mItemRemoteFile);
            this.mAllItems.Add(this.mItemVideoPlayer);

            this.Location = new Point((int)(DPIAware.DpiRate() * 54), (int)(DPIAware.DpiRate() * 2));
            this.Name = "ProductPanel";
            this.Size = new Size((int)(DPIAware.DpiRate() * 647), (int)(DPIAware.DpiRate() * 315));


            // Centring reads the panel's Size, so it has to come after the size above. Both
            // operands are int, so the halves are integer divisions: at rate 1.0, h is (315 - 39)
            // / 2 = 138 and w is (647 - 647) / 2 = 0, which puts the label at (10, 148).
            double h = (this.Height - mCheckingUpdateLabe.Height) / 2;
            double w = (this.Width - mCheckingUpdateLabe.Width) / 2;
            mCheckingUpdateLabe.Location = new Point((int)(DPIAware.DpiRate() * 10 + w), (int)(DPIAware.DpiRate() * 10 +h));

            // The spinner goes above the label with a 10-pixel gap. Continuing that example, x is
            // (647 - 32) / 2 = 307 and y is 148 - 32 - 10 = 106.
            double tempY = mCheckingUpdateLabe.Location.Y - mPicCircles.Height;
            mPicCircles.Location = new Point((this.Width - mPicCircles.Width) / 2, (int)(tempY - DPIAware.DpiRate() * 10));

            // Wiring comes after the header was ticked and after mAllItems was filled, because the
            // handlers added here read every row.
            InitEvent();
            
            tlp_Product.AutoScroll = true;
            tlp_Product.Location = new System.Drawing.Point(0, mTitleBarPanel.Height);
            tlp_Product.Name = "tlp_Product";
            tlp_Product.Size = new System.Drawing.Size(this.Width, (int)(DPIAware.DpiRate() * 147));
            tlp_Product.Margin = new Padding(0);
            // Right padding the width of a vertical scroll bar leaves room for the bar beside the
            // row content.
            tlp_Product.Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);
            pbx_Line.BackColor = System.Drawing.Color.FromArgb(178, 178, 178);
            pbx_Line.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 0), (int)(DPIAware.DpiRate() * 0));
            pbx_Line.Name = "pbx_Line";
            pbx_Line.Size = new System.Drawing.Size(this.Width, (int)(DPIAware.DpiRate()));
            pbx_Line.TabStop = false;
            // Kept hidden until State_ProductList has included rows to show.
            pbx_Line.Visible = false;
            this.Controls.Add(tlp_Product);
            this.Controls.Add(pbx_Line);
        }

        public void DescSizeChanged(object o, EventArgs a)
        {
        }

        /// <summary>
        /// Adds the included rows to the table in mAllItems order, selects the first one placed,
        /// then positions the separator, description heading and description text below the table.
        /// Rows that are not included are neither positioned nor added here.
        /// </summary>
        public void SetItemsLocation()
        {
            int y = 0;
            for (int i = 0; i < mAllItems.Count; i++)
            {
                UpdateItem item = this.mAllItems[i];
                // A row with mIncluded false is skipped and keeps whatever location it had.
                if (item.mIncluded)
                {
                    item.Location = new Point(0, y);

                    // The first item placed at y 0 becomes selected and fills the description. If
                    // that item is AlririoCloud outside the small installer, the next included
                    // item is also at y 0, so it is selected too and its description is the one
                    // left showing.
                    if (y == 0)
                    {
                        ItemOnClick(item);
                    }

                    this.tlp_Product.Controls.Add(item);
                    // Outside the small installer, the AlririoCloud item does not advance y. The
                    // next included item then takes the same row, and the block below moves
                    // AlririoCloud after all the others. For example, with AlririoCloud, Photo and
                    // Media each 40 high, Photo sits at 0, Media at 40, and AlririoCloud ends at
                    // 80.
                    if (UpdateItem.SMALL_INSTALLER || item != mItemAlririoCloud)
                    {
                        y = item.Height + item.Location.Y;
                    }
                }
            }

            // This places AlririoCloud last, at the y that the loop left after the other included
            // items.
            if (UpdateItem.SMALL_INSTALLER == false)
            {
                if (this.mItemAlririoCloud.mIncluded == true)
                {
                    this.mItemAlririoCloud.Location = new Point(0, y);
                    this.tlp_Product.Controls.Add(this.mItemAlririoCloud);

                }
            }
            
            // The description area is placed from the table's fixed height, not from where the
            // last row ended. At rate 1.0, a is 22 + 147 = 169, so the separator lands at y 171,
            // the heading at 172 and the text at 23 + 172 = 195.
            double a = mTitleBarPanel.Height + tlp_Product.Height;
            pbx_Line.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 0), (int)(DPIAware.DpiRate() * 2 + a));
            if (szInstallerDescTitle != null)
            {
                szInstallerDescTitle.Location = new Point((int)(DPIAware.DpiRate() * 20), (int)(DPIAware.DpiRate() * 3 + a));
            }
            if (szInstallerDesc != null)
            {
                szInstallerDesc.Location = new Point((int)(DPIAware.DpiRate() * 20), (int)(DPIAware.DpiRate() * 23 + szInstallerDescTitle.Location.Y));
            }
            this.Invalidate();
        }

        /// <summary>
        /// Fills the description heading and text for one item type. The heading and a default text
        /// come from LocalizedText; a text for the current language found in itemDescript then
        /// replaces the default. Any exception is caught and logged, leaving whatever was set
        /// before it.
        /// </summary>
        public void SetProductDect(UpdateItemType itemType, string itemDescript)
        {
            int i;
            string[] arrayMsg = null;
            string[] split = null;
            string szAvailableLanguages = null;
            Exception ex = null;

            try
            {
                // A type matched by none of these branches leaves both controls with their
                // previous text.
                if (itemType == UpdateItemType.AlririoPortal)
                {
                    szInstallerDescTitle.Text = LocalizedText.AboutAlririoCloud + "\r\n";
                    szInstallerDesc.Text = LocalizedText.MsgAlririoCloudTutorial;
                }
                else if (itemType == UpdateItemType.AlririoMedia)
                {
                    szInstallerDescTitle.Text = LocalizedText.AboutClearfiMedia + "\r\n";
                    szInstallerDesc.Text = LocalizedText.MsgClearfiMediaSimplifyLibrary;
                }
                else if (itemType == UpdateItemType.AlririoPhoto)
                {
                    szInstallerDescTitle.Text = LocalizedText.AboutClearfiPhoto + "\r\n";
                    szInstallerDesc.Text = LocalizedText.MsgClearfiPhotoManageAllPhoto;
                }
                else if (itemType == UpdateItemType.AlririoDocs)
                {
                    szInstallerDescTitle.Text = LocalizedText.AboutAlririoCloudDoc + "\r\n";
                    szInstallerDesc.Text = LocalizedText.MsgAlririoCloudAutoStoreDocument;
                }
                else if (itemType == UpdateItemType.Wireless)
                {
                    szInstallerDescTitle.Text = LocalizedText.InstallAboutWireless + "\r\n";
                    szInstallerDesc.Text = LocalizedText.InstallMsgWireless;
                }
                else if (itemType == UpdateItemType.AlririoRemoteFile)
                {
                    szInstallerDescTitle.Text = LocalizedText.InstallAboutRemoteFile + "\r\n";
                    szInstallerDesc.Text = LocalizedText.InstallMsgRemoteFile;
                }
                else if (itemType == UpdateItemType.AlririoVideoPlayer)
                {
                    // AlririoVideoPlayer has no default, so it shows text only when itemDescript
                    // holds one for the current language.
                    szInstallerDescTitle.Text = string.Empty;
                    szInstallerDesc.Text = string.Empty;
                }

                // itemDescript holds alternating bracketed language codes and texts. Splitting on
                // both brackets with empty entries removed puts codes at even indices and their
                // texts at the odd index after each.
                szAvailableLanguages = UtilFuncs.GetLanguageCode().ToLower();
                split = new String[] { "[", "]" };
                // For example, "[en]Fixes[de]Korrekturen" splits into en, Fixes, de, Korrekturen;
                // when the lower-cased language code is de, index 2 matches and index 3 is shown.
                // A null itemDescript throws here and ends in the catch below.
                arrayMsg = itemDescript.Split(split, StringSplitOptions.RemoveEmptyEntries);
                {

                    // Both sides are lower-cased before comparing. The first match wins, and a
                    // code in last place has no text after it, so it is skipped and the default
                    // stays.
                    for (i = 0; i < arrayMsg.Length; i+=2)
                    {
                        if (arrayMsg[i].ToLower() == szAvailableLanguages)
                        {
                            int j = i + 1;
                            if (j < arrayMsg.Length)		
                            {
                                szInstallerDesc.Text = arrayMsg[j];	
                                break;
                            }
                        }
                    }
                }
               
                // Fonts are set after the text. The description uses size 9.2 instead of 10 when
                // any one of the four MUISetting2 flags below is set.
                szInstallerDescTitle.Font = MyFont.Bold((float)(10));
                if (MUISetting2.IsEL || MUISetting2.IsLT || MUISetting2.IsRU || MUISetting2.IsPL)
                {
                    szInstallerDesc.Font = MyFont.Regular((float)(10 - 0.8));
                }
                else
                {
                    szInstallerDesc.Font = MyFont.Regular((float)(10));
                }
            }
            catch (Exception szMsg)
            {
                ex = szMsg;
                if (this.szInstallerDescTitle != null)
                {
                    Logger.Instance.WriteLine("SetProductDect Exception: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Handler for the header tick box: it copies that box's state to every included item whose
        /// box is enabled. Items that are disabled or not included are forced off. AlririoCloud is
        /// the exception: under the small installer it is forced on instead, so it stays selected
        /// even though its box is disabled there.
        /// </summary>
        public void CheckChanged(bool bChanged)
        {
            //all
            if (mItemAlririoCloud.IsCheckBoxEnabled)
            {
                if (mItemAlririoCloud.mIncluded)
                {
                    mItemAlririoCloud.IsChecked = bChanged;
                }
                else
                {
                    if (UpdateItem.SMALL_INSTALLER)
                        this.mItemAlririoCloud.IsChecked = true;
                    else
                        this.mItemAlririoCloud.IsChecked = false;
                }
            }
            else
            {
                if (UpdateItem.SMALL_INSTALLER)
                    this.mItemAlririoCloud.IsChecked = true;
                else
                    this.mItemAlririoCloud.IsChecked = false;
            }
            
            if (mItemClearfiPhoto.IsCheckBoxEnabled)
            {
                if (mItemClearfiPhoto.mIncluded)
                {
                    mItemClearfiPhoto.IsChecked = bChanged;
                }
                else
                {
                    this.mItemClearfiPhoto.IsChecked = false;
                }
            }
            else
            {
                this.mItemClearfiPhoto.IsChecked = false;
            }

            if (mItemClearfiMedia.IsCheckBoxEnabled)
            {
                if (mItemClearfiMedia.mIncluded)
                {
                    mItemClearfiMedia.IsChecked = bChanged;
                }
                else
                {
                    this.mItemClearfiMedia.IsChecked = false;
                }
            }
            else
            {
                this.mItemClearfiMedia.IsChecked = false;
            }
            
            if (mItemDocs.IsCheckBoxEnabled)
            {
                if (mItemDocs.mIncluded)
                {
                    mItemDocs.IsChecked = bChanged;
                }
                else
                {
                    this.mItemDocs.IsChecked = false;
                }
            }
            else
            {
                this.mItemDocs.IsChecked = false;
            }

            if (mItemWireless.IsCheckBoxEnabled)
            {
                if (mItemWireless.mIncluded)
                {
                    mItemWireless.IsChecked = bChanged;
                }
                else
                {
                    this.mItemWireless.IsChecked = false;
                }
            }
            else
            {
                this.mItemWireless.IsChecked = false;
            }

           

            if (mItemRemoteFile.IsCheckBoxEnabled)
            {
                if (mItemRemoteFile.mIncluded)
                {
                    mItemRemoteFile.IsChecked = bChanged;
                }
                else
                {
                    this.mItemRemoteFile.IsChecked = false;
                }
            }
            else
            {
                this.mItemRemoteFile.IsChecked = false;
            }

            if (mItemVideoPlayer.IsCheckBoxEnabled)
            {
                if (mItemVideoPlayer.mIncluded)
                {
                    mItemVideoPlayer.IsChecked = bChanged;
                }
                else
                {
                    this.mItemVideoPlayer.IsChecked = false;
                }
            }
            else
            {
                this.mItemVideoPlayer.IsChecked = false;
            }
            
            // Raised once, after all seven rows are set. IsItemSelected counts only included rows,
            // so a forced tick on an AlririoCloud row that is not included does not make the flag
            // true.
            raise_dlItemCheckedEvent(IsItemSelected());
        }

        /// <summary>
        /// Maps an item type to its row field. A type with no row gives null, which
        /// SetItemCircuitRun and SetProductInfo check before use.
        /// </summary>
        public UpdateItem GetSpecificItem(UpdateItemType itemType)
        {
            if (itemType == UpdateItemType.AlririoPortal)
                return mItemAlririoCloud;
            else if (itemType == UpdateItemType.AlririoMedia)
                return mItemClearfiMedia;
            else if (itemType == UpdateItemType.AlririoPhoto)
                return mItemClearfiPhoto;
            else if (itemType == UpdateItemType.AlririoDocs)
                return mItemDocs;
            else if (itemType == UpdateItemType.Wireless)
                return mItemWireless;
            else if (itemType == UpdateItemType.AlririoRemoteFile)
                return mItemRemoteFile;
            else if (itemType == UpdateItemType.AlririoVideoPlayer)
                return mItemVideoPlayer;
            return null;
        }

        /// <summary>
        /// True when at least one row is both ticked and included; a ticked row that is not
        /// included does not count.
        /// </summary>
        public bool IsItemSelected()
        {
            if ((this.mItemAlririoCloud.IsChecked && this.mItemAlririoCloud.mIncluded)
                    || (this.mItemClearfiPhoto.IsChecked && this.mItemClearfiPhoto.mIncluded)
                    || (this.mItemClearfiMedia.IsChecked && this.mItemClearfiMedia.mIncluded)
                    || (this.mItemDocs.IsChecked && this.mItemDocs.mIncluded)
                    || (this.mItemWireless.IsChecked && this.mItemWireless.mIncluded)
                    || (this.mItemRemoteFile.IsChecked && this.mItemRemoteFile.mIncluded)
                    || (this.mItemVideoPlayer.IsChecked && this.mItemVideoPlayer.mIncluded))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #region Event Handler

        /// <summary>
        /// Explicit add and remove accessors combine and remove delegates on mItemCheckedHandler.
        /// </summary>
        public event dlItemChecked dlItemCheckedEvent
        {
            // Synchronized on an instance accessor locks this panel, so concurrent subscribe and
            // unsubscribe calls cannot overwrite each other's delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mItemCheckedHandler = (dlItemChecked)Delegate.Combine(mItemCheckedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mItemCheckedHandler = (dlItemChecked)Delegate.Remove(mItemCheckedHandler, value);
            }
        }

        protected void raise_dlItemCheckedEvent(bool bChecked)
        {
            // Copying to a local means the null check and the call use the same delegate, even if
            // a subscriber is removed in between.
            dlItemChecked handler = mItemCheckedHandler;
            if (handler != null)
            {
                handler(bChecked);
            }
        }
        
        /// <summary>
        /// Connects the header box to CheckChanged and each row's click and tick events to
        /// ItemOnClick and ItemCheckChanged.
        /// </summary>
        private void InitEvent()
        {
            // OnCheckChanged is an Action<bool> on MyCheckBox; Delegate.Combine appends
            // CheckChanged to whatever is already assigned instead of replacing it.
            this.mCheckBox.OnCheckChanged = (Action<bool>)Delegate.Combine(this.mCheckBox.OnCheckChanged, new Action<bool>(this.CheckChanged));
            this.mItemAlririoCloud.MouseClickEvent += new UpdateItem.dlMouseClick(this.ItemOnClick);

            this.mItemClearfiPhoto.MouseClickEvent += new UpdateItem.dlMouseClick(this.ItemOnClick);
            this.mItemClearfiMedia.MouseClickEvent += new UpdateItem.dlMouseClick(this.ItemOnClick);
            this.mItemDocs.MouseClickEvent += new UpdateItem.dlMouseClick(this.ItemOnClick);
            this.mItemWireless.MouseClickEvent += new UpdateItem.dlMouseClick(this.ItemOnClick);

            this.mItemRemoteFile.MouseClickEvent += new UpdateItem.dlMouseClick(this.ItemOnClick);
            this.mItemVideoPlayer.MouseClickEvent += new UpdateItem.dlMouseClick(this.ItemOnClick);

            this.mItemAlririoCloud.OnCheckChanged += new UpdateItem.dlCheckChanged(this.ItemCheckChanged);

            this.mItemClearfiPhoto.OnCheckChanged += new UpdateItem.dlCheckChanged(this.ItemCheckChanged);
            this.mItemClearfiMedia.OnCheckChanged += new UpdateItem.dlCheckChanged(this.ItemCheckChanged);
            this.mItemDocs.OnCheckChanged += new UpdateItem.dlCheckChanged(this.ItemCheckChanged);
            this.mItemWireless.OnCheckChanged += new UpdateItem.dlCheckChanged(this.ItemCheckChanged);
            
            this.mItemRemoteFile.OnCheckChanged += new UpdateItem.dlCheckChanged(this.ItemCheckChanged);
            this.mItemVideoPlayer.OnCheckChanged += new UpdateItem.dlCheckChanged(this.ItemCheckChanged);
        }

        /// <summary>
        /// Highlights one row and shows its description. All seven rows are reset to transparent
        /// first, so only the clicked row keeps the highlight colour.
        /// </summary>
        private void ItemOnClick(object sender)
        {
            UpdateItem itemClicked;
            this.mItemAlririoCloud.BackColor = Color.Transparent;

            this.mItemClearfiPhoto.BackColor = Color.Transparent;
            this.mItemClearfiMedia.BackColor = Color.Transparent;
            this.mItemDocs.BackColor = Color.Transparent;
            this.mItemWireless.BackColor = Color.Transparent;
           
            this.mItemRemoteFile.BackColor = Color.Transparent;
            this.mItemVideoPlayer.BackColor = Color.Transparent;

            // sender must be an UpdateItem; the cast throws InvalidCastException for anything
            // else.
            itemClicked = (UpdateItem)sender;
            itemClicked.BackColor = Color.FromArgb(229, 235, 216);

            // The description text comes from the ChangeLog of the UpdateInfo that SetProductInfo
            // assigned to this row.
            SetProductDect(itemClicked.ItemType, itemClicked.ItemInfo.ChangeLog);
        }

        /// <summary>
        /// Runs when any row's tick changes. The header box is ticked only if every row is ticked
        /// or not included. For example, with only Photo and Media included, Photo ticked and Media
        /// not, the Media test fails and the header is cleared.
        /// </summary>
        private void ItemCheckChanged(bool bChanged)
        {
            if (this.mItemAlririoCloud.IsChecked || !this.mItemAlririoCloud.mIncluded)
            {
                if (mItemClearfiPhoto.IsChecked || !mItemClearfiPhoto.mIncluded)
                {
                    if (mItemClearfiMedia.IsChecked || !mItemClearfiMedia.mIncluded)
                    {
                        if (this.mItemDocs.IsChecked || !this.mItemDocs.mIncluded)
                        {
                            if (this.mItemWireless.IsChecked || !this.mItemWireless.mIncluded)
                            {
                                if (this.mItemRemoteFile.IsChecked || !this.mItemRemoteFile.mIncluded)
                                {
                                    if (this.mItemVideoPlayer.IsChecked || !this.mItemVideoPlayer.mIncluded)
                                    {
                                        this.mCheckBox.IsChecked = true;
                                        this.raise_dlItemCheckedEvent(IsItemSelected());
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached when at least one included row is unticked.
            this.mCheckBox.IsChecked = false;
            this.raise_dlItemCheckedEvent(IsItemSelected());
        }
        #endregion
        
        #region Animation in Checking update status

        /// <summary>
        /// Pauses the spinner. The timer and the current frame index are kept, so a later
        /// StartCircuit resumes from that frame.
        /// </summary>
        private void StopCircuit()
        {
            if (mCircuitTimer != null)
            {
                mCircuitTimer.Stop();
            }
        }

        /// <summary>
        /// Starts the spinner. Frames mPicCircle1.Image to mPicCircle8.Image are loaded on first
        /// use and the timer is created once; later calls only restart it.
        /// </summary>
        private void StartCircuit()
        {
            if (mImageList == null)
            {
                this.mImageList = new List<Image>(8);
                for (int i = 1; i < 9; ++i)
                {
                    mImageList.Add(ImageResourceManager.GetImage("mPicCircle" + i + ".Image"));
                }
                this.mnImageIndex = 0;
            }

            if (mCircuitTimer == null)
            {
                // Setting SynchronizingObject to this panel makes the timer raise Elapsed on the
                // panel's UI thread, so OnTimedEvent can set the PictureBox image directly. At 100
                // ms and eight frames, one full turn takes 800 ms.
                this.mCircuitTimer = new System.Timers.Timer();
                this.mCircuitTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
                this.mCircuitTimer.Interval = 100.0;
                // interval = 0.1 second
                this.mCircuitTimer.AutoReset = true;
                // true = repeat = loop
                this.mCircuitTimer.SynchronizingObject = this;
            }
            this.mCircuitTimer.Start();
        }
        /// <summary>
        /// Advances to the next frame and wraps: from index 7 the index becomes 8, reaches the
        /// count and resets to 0. The first tick after the frames load shows frame 1, because the
        /// index starts at 0 and is increased before use.
        /// </summary>
        void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            this.mnImageIndex += 1;
            if (this.mnImageIndex >= this.mImageList.Count)
            {
                this.mnImageIndex = 0;
            }
            this.mPicCircles.Image = this.mImageList[this.mnImageIndex];
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. The string holds the item type's integer
        /// value in its first character and the run flag as 0 or 1 in its second, and only those
        /// two characters are read.
        /// </summary>
        private void _SetItemCircuitRun(object o, EventArgs e)
        {
            String strUpdateTypeAndRun = (String)o;
            UpdateItemType currentItemType = (UpdateItemType)Convert.ToInt32(strUpdateTypeAndRun.Substring(0, 1));
            bool bCircuitRun = Convert.ToBoolean(Convert.ToInt32(strUpdateTypeAndRun.Substring(1, 1)));
            GetSpecificItem(currentItemType).RunCircle = bCircuitRun;
        }

        /// <summary>
        /// Sets whether a row shows its running circle, and may be called from any thread. The
        /// change is queued with BeginInvoke, so this returns before the row changes.
        /// </summary>
        public void SetItemCircuitRun(UpdateItemType itemType, bool bRun)
        {
            if (GetSpecificItem(itemType) != null)
            {
                // For a type whose integer value is 3 and bRun true, this builds "31", since
                // Convert.ToInt32 turns the bool into 1 or 0.
                string szInvokeString = ((int)itemType).ToString() + Convert.ToInt32(bRun);
                BeginInvoke(new EventHandler(this._SetItemCircuitRun), new object[] { szInvokeString });
            }
        }

        #endregion

        #region Set Product in different state

        /// <summary>
        /// Switches to the list view: shows every row with its tick box, hides the spinner, and
        /// shows either the table and description or a no-update message. Returns true when no row
        /// is included.
        /// </summary>
        public bool State_ProductList()
        {
            bool bEmpty = true;
            int i;
            for (i = 0; i < mAllItems.Count; ++i)
            {
                UpdateItem item = mAllItems[i];
                item.Show();
                item.CheckBoxVisible = true;
                if (item != null)
                {
                    if (item.mIncluded)
                        bEmpty = false;
                }
            }

            // While the table's vertical scroll bar is showing, rows are narrowed by its width so
            // they fit beside it.
            for (i = 0; i < mAllItems.Count; ++i)
            {
                if (tlp_Product.VerticalScroll.Visible == true)
                    mAllItems[i].Width = (int)(DPIAware.DpiRate() * 647) - SystemInformation.VerticalScrollBarWidth;
                else
                    mAllItems[i].Width = (int)(DPIAware.DpiRate() * 647);
            }
          
            mPicCircles.Hide();

            // With nothing included, the label is stretched across the panel at its current top
            // and shows NoUpdate instead of the checking text.
            if (bEmpty)
            {
                mCheckingUpdateLabe.Show();
                mCheckingUpdateLabe.AutoSize = false;
                mCheckingUpdateLabe.Location = new System.Drawing.Point(0, mCheckingUpdateLabe.Top);
                mCheckingUpdateLabe.Size = new System.Drawing.Size(this.Width, mCheckingUpdateLabe.Height);
                mCheckingUpdateLabe.Text = LocalizedText.NoUpdate;
                mCheckingUpdateLabe.TextAlign = ContentAlignment.MiddleCenter;
                pbx_Line.Hide();
                szInstallerDescTitle.Hide();
                szInstallerDesc.Hide();
            }
            else
            {
                mCheckingUpdateLabe.Hide();
                tlp_Product.Show();
                pbx_Line.Show();
                szInstallerDescTitle.Show();
                szInstallerDesc.Show();
            }

            // The header box is shown and ticked again on every call, and the spinner timer is
            // stopped.
            mCheckBox.Visible = true;
            mCheckBox.IsChecked = true;

            StopCircuit();
			// Scrolls the table back to the top row.
			tlp_Product.VerticalScroll.Value = 0;
            return bEmpty;
        }

        /// <summary>
        /// Switches to the checking view: hides every row and the description area, shows the
        /// spinner and label, and starts the animation. The label keeps whatever text it last had.
        /// </summary>
        public void State_Waiting()
        {
            for (int i = 0; i < mAllItems.Count; ++i)
            {
                UpdateItem item = mAllItems[i];
                item.Hide();
            }
            mPicCircles.Show();
            mCheckingUpdateLabe.Show();
            pbx_Line.Hide();
            szInstallerDescTitle.Hide();
            szInstallerDesc.Hide();
            StartCircuit();
        }

        /// <summary>
        /// Switches to the install view. Only rows whose own tick box is ticked are placed and
        /// shown, stacked from just below the header bar; every row's tick box, the header box, the
        /// spinner and the label are hidden.
        /// </summary>
        public void State_Install()
        {
            UpdateItem item;
            int y = mTitleBarPanel.Height;
            for (int i = 0; i < mAllItems.Count; ++i)
            {
                item = mAllItems[i];

                if (item.mMyCheckBox.IsChecked == true)
                {
                    // The first ticked row placed is selected. Example at rate 1.0 outside the
                    // small installer, with AlririoCloud, Photo and Media ticked and rows 40 high:
                    // AlririoCloud and Photo both start at 22 and both are selected, so Photo's
                    // description remains; Media goes to 62 and AlririoCloud is then moved to 102.
                    item.Location = new Point(0, y);

                    if (y == mTitleBarPanel.Height)
                    {
                        ItemOnClick(item);
                    }

                    // As in SetItemsLocation, AlririoCloud outside the small installer does not
                    // advance y. It is then moved below all the others after the loop, whether or
                    // not it is shown.
                    if (UpdateItem.SMALL_INSTALLER || item != mItemAlririoCloud)
                    {
                        y = item.Height + item.Location.Y;
                    }
                    item.Show();
                }
                else
                {
                    item.Hide();
                }
                item.CheckBoxVisible = false;
            }
            if (UpdateItem.SMALL_INSTALLER == false)
            {
                mItemAlririoCloud.Location = new Point(0, y);
            }
            mPicCircles.Hide();
            mCheckingUpdateLabe.Hide();
            mCheckBox.Hide();

            StopCircuit();
        }
        #endregion

        /// <summary>
        /// Empties the table and hides it along with the separator and description. The rows stay
        /// in mAllItems and in their fields, so SetProductInfo can add them again.
        /// </summary>
        public void RemoveAllProducts()
        {
            tlp_Product.Controls.Clear();
            for (int i = 0; i < mAllItems.Count; ++i)
            {
                try
                {
                    tlp_Product.Hide();
                }
                catch (Exception)
                {
                }
            }
            pbx_Line.Hide();
            szInstallerDescTitle.Hide();
            szInstallerDesc.Hide();
        }

        /// <summary>
        /// Stores a row's update info and, when it has an AppVersion, adds the row to the table and
        /// resizes all rows. The panel height and the header controls' locations and sizes are
        /// saved first and written back afterwards, so adding and resizing rows leaves them
        /// unchanged. A type with no row does nothing.
        /// </summary>
        public void SetProductInfo(UpdateInfo productInfo, UpdateItemType productType)
        {
            Point point1 = mTitleBarPanel.Location;
            Point point2 = mItemLabel.Location;
            Point point3 = mVersionLabel.Location;
            Point point4 = mSizeLabel.Location;
            Point point5 = pictureBox2.Location;
            Point point6 = pictureBox3.Location;
            Point point7 = pictureBox4.Location;
            Point point8 = mCheckBox.Location;
            Size size1 = mTitleBarPanel.Size;
            Size size2 = mItemLabel.Size;
            Size size3 = mVersionLabel.Size;
            Size size4 = mSizeLabel.Size;
            Size size5 = pictureBox2.Size;
            Size size6 = pictureBox3.Size;
            Size size7 = pictureBox4.Size;
            Size size8 = mCheckBox.Size;

            UpdateItem specificItem = GetSpecificItem(productType);
            if (specificItem != null)
            {
                int tempHeight = this.Height;
                // ItemInfo is set even when AppVersion is null; such a row is only not added to
                // the table here.
                specificItem.ItemInfo = productInfo;
                if (productInfo.AppVersion != (string)null)
                {
                    // Only AlririoCloud fills the description as it arrives. Any error from that
                    // is ignored so that the item is still added.
                    if ((object)specificItem == (object)this.mItemAlririoCloud)
                    {
                        try
                        {
                            SetProductDect(UpdateItemType.AlririoPortal, productInfo.ChangeLog);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    this.tlp_Product.Controls.Add(specificItem);

                    // Rows switch to the narrower width once the table holds more than
                    // nVisableWidth controls. At a rate below 1.25 the fourth row makes every row
                    // 630 pixels wide; at 1.25 the sixth row does, giving 787 because 630 × 1.25 =
                    // 787.5 is truncated.
                    int nVisableWidth = 3;

                    //if DPI is biger than default setting,we change visable width
                    if (DPIAware.DpiRate() >= 1.25)
                    {
                        nVisableWidth = 5;
                    }
                    if (this.tlp_Product.Controls.Count > nVisableWidth)
                    {
                        for (int j = 0; j < mAllItems.Count; ++j)
                        {
                            this.mAllItems[j].Width = (int)(DPIAware.DpiRate() * 630);
                        }
                    }
                    else
                    {
                        for (int j = 0; j < this.mAllItems.Count; ++j)
                        {
                            this.mAllItems[j].Width = (int)(DPIAware.DpiRate() * 647);
                        }
                    }

                    // Restores the panel height saved before the row was added.
                    this.Height = tempHeight;

                    this.mTitleBarPanel.Location = point1;
                    this.mItemLabel.Location = point2;
                    this.mVersionLabel.Location = point3;
                    this.mSizeLabel.Location = point4;
                    this.pictureBox2.Location = point5;
                    this.pictureBox3.Location = point6;
                    this.pictureBox4.Location = point7;
                    this.mCheckBox.Location = point8;

                    this.mTitleBarPanel.Size = size1;
                    this.mItemLabel.Size = size2;
                    this.mVersionLabel.Size = size3;
                    this.mSizeLabel.Size = size4;
                    this.pictureBox2.Size = size5;
                    this.pictureBox3.Size = size6;
                    this.pictureBox4.Size = size7;
                    this.mCheckBox.Size = size8;
                    // The table is placed again directly under the header bar.
                    tlp_Product.Location = new Point(0, mTitleBarPanel.Height);
                }
            }
        }

        /// <summary>
        /// Returns false only when the table is visible and at least one included row is ticked; a
        /// hidden table counts as empty whatever is ticked.
        /// </summary>
        public bool IsEmpty()
        {
            bool bVisable = this.tlp_Product.Visible;
            bool bSelected = false;
            for (int i = 0; i < this.mAllItems.Count; ++i)
            {
                UpdateItem item = mAllItems[i];
                if (item.mIncluded)
                {
                    if (item.IsChecked)
                        bSelected = true;
                }
            }

            if (bVisable && bSelected)
                return false;
            return true;
        }

        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
                base.Dispose(true);
            else
                base.Dispose(false);
        }
    }
}
