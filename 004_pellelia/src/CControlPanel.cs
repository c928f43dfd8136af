/*
 * Implements a settings panel with five service rows (CSyncItem) plus Apply and Discard buttons.
 * mServiceStatusList holds each row's baseline check state: ButtonStatus enables both buttons only
 * while some row differs from it, ApplySetting sends only the differing rows to AsyncOperations,
 * and ItemsRestore copies the baseline back into the rows. Reset or UpdateItemCheckedDict must run
 * before ApplySetting, ItemsRestore or ButtonStatus, because those read all five keys and the
 * dictionary starts empty. DrawNormalType stacks the rows vertically and shows the IOAC row only
 * when the cloud or remote-file row is checked and IOAC is supported. Checking IOAC starts an
 * asynchronous readiness check whose result comes back through IsIoacReadyComplete, with
 * mIsCheckingIOAC keeping programmatic changes from starting another check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using pellelia;

public class CControlPanel : Panel
{
    /// <summary>
    /// Window message posted to this application's own window through UtilFuncs.PostMsgToItself
    /// when IOAC was checked but is now reported as not allowed.
    /// </summary>
    private const int WM_IOAC_PERMISSION_CHANGE = 1318;

    /// <summary>
    /// Sizes and positions are scaled by DPIAware.DpiRate() and truncated to int. For example, at a
    /// rate of 1.5 the Apply button lands at (645, 586), because 391 × 1.5 = 586.5, and its size is
    /// 180×42.
    /// </summary>
    public CControlPanel(Form parent)
    {
        try
        {
            mParent = parent;
            mCaptionLabel = new Label();
            
            mPicStream = new CSyncItem(this);
            mCloudPCItem = new CSyncItem(this);
            mDocSNGItem = new CSyncItem(this);
            mRemoteFileItem = new CSyncItem(this);
            mIOACItem = new CSyncItem(this);

            btn_Apply = new CMyButton();
            // Both buttons start disabled and are enabled only by ButtonStatus once a row differs
            // from its baseline.
            btn_Apply.Enabled = false;
            btn_Apply.Font = MyFont.SemiBold();
            btn_Apply.Location = new System.Drawing.Point(
                (int)(DPIAware.DpiRate() * 430), (int)(DPIAware.DpiRate() * 391));
            btn_Apply.Name = "btn_Apply";
            btn_Apply.Size = new System.Drawing.Size(
                (int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 28));
            btn_Apply.TabIndex = 1;
            btn_Apply.Text = LocalizedText.Apply;
            btn_Apply.OnClickedEvent += btn_Apply_Click;

            btn_Discard = new CMyButton();
            btn_Discard.Enabled = false;
            btn_Discard.Font = MyFont.SemiBold();
            btn_Discard.Location = new System.Drawing.Point(
                (int)(DPIAware.DpiRate() * 580), (int)(DPIAware.DpiRate() * 391));
            btn_Discard.Name = "btn_Discard";
            btn_Discard.Size = new System.Drawing.Size(
                (int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 28));
            btn_Discard.TabIndex = 2;
            btn_Discard.Text = LocalizedText.Discard;
            btn_Discard.OnClickedEvent += btn_Discard_Click;

            mEndLinePic = new PictureBox();

            mCaptionLabel.Font = MyFont.Regular();
            mCaptionLabel.ForeColor = MyColor.Black;
            mCaptionLabel.Name = "mCaptionLabel";
            mCaptionLabel.TabStop = false;
            mCaptionLabel.Text = LocalizedText.DescSelectItems;
            mCaptionLabel.AutoSize = true;
            mCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;

            // mPicStream
            mPicStream.LabelText = LocalizedText.PicStream;
            mPicStream.ChangeIconType = IconType.Camera;
            mPicStream.MyButton.Text = LocalizedText.Browse;
            mPicStream.MyButton.Width = (int)(DPIAware.DpiRate() * 130);
            // Each row's Name is the key under which ApplySetting reports that row's change.
            mPicStream.Name = "PicStream";
            mPicStream.MyButton.OnClickedEvent += OnCameraRollButtonClick;

            // mCloudPCItem
            mCloudPCItem.LabelText = LocalizedText.EnableCloudPC;
            mCloudPCItem.ChangeIconType = IconType.CloudPC;
            mCloudPCItem.Name = "CloudPC";
            mCloudPCItem.MyButton.Text = LocalizedText.BrowseLib;
            mCloudPCItem.MyButton.Width = (int)(DPIAware.DpiRate() * 130);
            mCloudPCItem.MyButton.OnClickedEvent += OnCloudPCButtonClick;

            // mDocSNGItem
            mDocSNGItem.Name = "Docs";
            mDocSNGItem.LabelText = LocalizedText.DocsSync;
            mDocSNGItem.ChangeIconType = IconType.DocSNG;
            mDocSNGItem.MyButton.Text = LocalizedText.Activate;
            mDocSNGItem.MyButton.Width = (int)(DPIAware.DpiRate() * 130);
            mDocSNGItem.MyButton.OnClickedEvent += OnActivateAddInClick;

            // mRemoteFileItem
            mRemoteFileItem.Name = "RemoteFile";
            mRemoteFileItem.LabelText = LocalizedText.RemoteFilesSync;
            mRemoteFileItem.ChangeIconType = IconType.RemoteFile;
            mRemoteFileItem.MyButton.Text = LocalizedText.BrowseUpload;
            mRemoteFileItem.MyButton.Width = (int)(DPIAware.DpiRate() * 130);
            mRemoteFileItem.MyButton.OnClickedEvent += OnRemoteFileButtonClick;

            // mIOACItem
            mIOACItem.Name = "IOAC";
            mIOACItem.LabelText = LocalizedText.EnableIOAC;
            // The IOAC row gets no button handler; its changes are handled only through
            // ItemCheckedChange.
            mIOACItem.ChangeIconType = IconType.IOAC;


            mEndLinePic.BackColor = Color.FromArgb(255, 178, 178, 178);
            mEndLinePic.Name = "pictureBox_Line";
            // The separator is DpiRate() pixels tall after truncation, so it is 1 px at rates 1.0
            // and 1.5.
            mEndLinePic.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 690), (int)(DPIAware.DpiRate()));
            mEndLinePic.TabStop = false;

            // Starting in FirstApply means the first DrawNormalType(false) call does a full
            // layout.
            mLayoutType = ControlPanelType.FirstApply;    
            Controls.Add(mCaptionLabel);
            Controls.Add(mPicStream);
            Controls.Add(mCloudPCItem);
            Controls.Add(mDocSNGItem);
            Controls.Add(mRemoteFileItem);
            Controls.Add(mIOACItem);
            Controls.Add(mEndLinePic);
            Controls.Add(mIcon);
            Controls.Add(btn_Apply);
            Controls.Add(btn_Discard);

            // All five rows report check changes to the same handler, which tells them apart by
            // comparing the sender reference.
            mPicStream.dlCheckedChangeEvent += ItemCheckedChange;
            mCloudPCItem.dlCheckedChangeEvent += ItemCheckedChange;
            mDocSNGItem.dlCheckedChangeEvent += ItemCheckedChange;
            mRemoteFileItem.dlCheckedChangeEvent += ItemCheckedChange;
            mIOACItem.dlCheckedChangeEvent += ItemCheckedChange;

            this.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 728), (int)(DPIAware.DpiRate() * 430));
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.DoubleBuffered = true;

            mIsCheckingIOAC = false;
            IsDocSNGEnabled = false;
            // Created empty here; its keys are filled later by UpdateItemCheckedDict or
            // ResetCheckStateForPWChanged.
            mServiceStatusList = new Dictionary<CSyncItem, bool>();


            // Subscribes to the singletons' events: the IOAC readiness result, and storage-node
            // updates and deletes, which restyle the cloud row.
            AsyncOperations.Instance.IsIoacReadyCompleted += IsIoacReadyComplete;
            CcdManager.Instance.OnStorageNodeUpdate += StorageNodeUpdateEvent;
            CcdManager.Instance.OnStorageNodeDelete += StorageNodeDeleteEvent;
        }
        catch
        {
            // Disposes the controls already created before rethrowing, so a half-built panel does
            // not keep its handles.
            base.Dispose(true);
            throw;
        }
    }


    /// <summary>
    /// Tells whether the Docs check box is usable. UpdateDocSNGStatus and ItemsRestore set it.
    /// </summary>
    public bool IsDocSNGEnabled;

    private Form mParent;
    private ControlPanelType mLayoutType;
    private int mNormalTypePositionY;
    private Dictionary<CSyncItem, Boolean> mServiceStatusList;

    private System.Windows.Forms.Label mSelectItemTitleLabel;
    private Label mCaptionLabel;

    private CSyncItem mPicStream;
    private CSyncItem mCloudPCItem;
    private CSyncItem mDocSNGItem;
    private CSyncItem mRemoteFileItem;
    private CSyncItem mIOACItem;

    private CMyButton btn_Apply;
    private CMyButton btn_Discard;

    /// <summary>
    /// Re-entry guard. While it is true, ItemCheckedChange ignores IOAC check changes, so setting
    /// the IOAC row from code does not start another readiness check.
    /// </summary>
    private bool mIsCheckingIOAC;

    private PictureBox mEndLinePic;
    private PictureBox mIcon;

    //-----------------------------------------------------------------
    //
    //          Functions
    //
    //----------------------------------------------------------------- 
    private void RemoveEventFilter()
    {
    }

    /// <summary>
    /// Loads the check states from their sources and makes them the new baseline through
    /// UpdateItemCheckedDict, which also forces a redraw and disables both buttons.
    /// </summary>
    public void Reset(bool enableCameraRoll, bool enableRemoteFile)
    {
        // A disabled cloud check box keeps whatever state SetCloudItemStyle forced on it.
        if (mCloudPCItem.IsCheckEnabled)
        {
            mCloudPCItem.IsChecked = CcdManager.Instance.IsPSNEnabled;
        }
        mPicStream.IsChecked = enableCameraRoll;
        mRemoteFileItem.IsChecked = enableRemoteFile;
        mDocSNGItem.IsChecked = UtilFuncs.DocsEnable;
        UpdateItemCheckedDict();
    }

    /// <summary>
    /// Does nothing unless logged in. It collects only the rows whose state differs from the
    /// baseline; if only PicStream went from false to true, the result is {"PicStream": true}. The
    /// dictionary is passed on even when it is empty, and the baseline itself is left unchanged
    /// here.
    /// </summary>
    public void ApplySetting()
    {
        if (CcdManager.Instance.IsLoggedIn)
        {
            if (mIOACItem.Visible || mIOACItem.Tag != null)
            {
                // Clears the "1" marker that the IsIOACVisible setter puts on the IOAC row.
                mIOACItem.Tag = null;
            }
            Dictionary<string, bool> items = new Dictionary<string, bool>();
            
            if (mServiceStatusList[mCloudPCItem] != mCloudPCItem.IsChecked)
            {
                items.Add(mCloudPCItem.Name, mCloudPCItem.IsChecked);
                if (mCloudPCItem.IsChecked)
                    Logger.Instance.WriteLine(Logger.Category.UI, "User want to enable Cloud service");
                else
                    Logger.Instance.WriteLine(Logger.Category.UI, "User want to disable Cloud service");
            }
            if (mServiceStatusList[mPicStream] != mPicStream.IsChecked)
            {
                items.Add(mPicStream.Name, mPicStream.IsChecked);
                if (mPicStream.IsChecked)
                    Logger.Instance.WriteLine(Logger.Category.UI, "User want to enable PicStream service");
                else
                    Logger.Instance.WriteLine(Logger.Category.UI, "User want to disable PicSctream service");
            }
            if (mServiceStatusList[mRemoteFileItem] != mRemoteFileItem.IsChecked)
            {
                items.Add(mRemoteFileItem.Name, mRemoteFileItem.IsChecked);
                if (mRemoteFileItem.IsChecked)
                    Logger.Instance.WriteLine(Logger.Category.UI, "User want to enable RemoteFile service");
                else
                    Logger.Instance.WriteLine(Logger.Category.UI, "User want to disable RemoteFile service");
            }
            if (mServiceStatusList[mDocSNGItem] != mDocSNGItem.IsChecked)
            {
                items.Add(mDocSNGItem.Name, mDocSNGItem.IsChecked);
                if (mDocSNGItem.IsChecked)
                    Logger.Instance.WriteLine(Logger.Category.UI, "User want to enable Docs service");
                else
                    Logger.Instance.WriteLine(Logger.Category.UI, "User want to disable Docs service");
            }
            if (mServiceStatusList[mIOACItem] != mIOACItem.IsChecked)
            {
                items.Add(mIOACItem.Name, mIOACItem.IsChecked);
                if (mIOACItem.IsChecked)
                    Logger.Instance.WriteLine(Logger.Category.UI, "User want to enable IOAC service");
                else
                    Logger.Instance.WriteLine(Logger.Category.UI, "User want to disable IOAC service");
            }
            AsyncOperations.Instance.ApplySettings(items);
        }
    }

    /// <summary>
    /// Reverts every row to its baseline. A KeyNotFoundException from an unfilled baseline, or any
    /// other failure, is only logged.
    /// </summary>
    public void ItemsRestore()
    {
        try
        {
            CSyncItem Temp = mCloudPCItem;
            // The cloud row is reverted only while its check box is enabled, matching Reset.
            if(Temp.IsCheckEnabled)
            {
                mCloudPCItem.IsChecked = mServiceStatusList[Temp];
            }
            mPicStream.IsChecked = mServiceStatusList[mPicStream];
            mDocSNGItem.IsChecked = mServiceStatusList[mDocSNGItem];
            mRemoteFileItem.IsChecked = mServiceStatusList[mRemoteFileItem];
            mIOACItem.IsChecked = mServiceStatusList[mIOACItem];

            // Re-checks whether the Docs feature is supported and reapplies the check box's
            // enabled state together with its current check.
            IsDocSNGEnabled = UtilFuncs.IsOfficeVersionSupport();
            mDocSNGItem.SetCheckBoxEnabled(IsDocSNGEnabled, IsDocSNGChecked);

            Logger.Instance.WriteLine(Logger.Category.UI, "Restore all items successfully");
        }
        catch (System.Exception e)
        {
            Logger.Instance.WriteLine(Logger.Category.ERR, "Restore all items failed: " + e.ToString());
        }
    }

    #region Draw layout
    /// <summary>
    /// Lays out the rows only when the layout is not yet Normal or when bForceRedraw is true. Each
    /// row's top is the previous control's Bottom plus a gap scaled by DpiRate. For example, at
    /// rate 1.0 with the caption's Bottom at 50, the cloud row goes to y = 57 and the next row to
    /// the cloud row's Bottom + 4.
    /// </summary>
    public void DrawNormalType(bool bForceRedraw)
    {
        const bool Yes = true;
        if (mLayoutType != ControlPanelType.Normal || bForceRedraw)
        {
            mLayoutType = ControlPanelType.Normal;
            this.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 14), (int)(DPIAware.DpiRate() * 104));
            mCaptionLabel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 30));

            int y = mCaptionLabel.Bottom;
            mCloudPCItem.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 7 + y));
            CSyncItem currItem = mCloudPCItem;

            // On the UI thread this restyles the cloud row before its Bottom is read below. Called
            // from another thread, it is only queued, so that Bottom is read before the restyle.
            InvokeSetCloudItemStyle();

            y = currItem.Bottom;
            mPicStream.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 4 + y));
            currItem = mPicStream;

            y = currItem.Bottom;
            mDocSNGItem.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 4 + y));
            currItem = mDocSNGItem;
            UpdateDocSNGStatus();

            y = currItem.Bottom;
            mRemoteFileItem.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 4 + y));
            currItem = mRemoteFileItem;

            // If the IOAC row stays hidden, currItem is still the remote-file row, so the
            // separator goes under that row.
            if (mCloudPCItem.IsChecked || mRemoteFileItem.IsChecked)
            {
                if (UtilFuncs.IsSupportIoac)
                {
                    mIOACItem.Show();
                    y = currItem.Bottom;
                    mIOACItem.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 25),
                        (int)(DPIAware.DpiRate() * 4 + y));

                    // Refreshes the IOAC baseline and check from the live state. If the row was
                    // checked but the live state is off, the permission-change message is posted,
                    // the same as in UpdateIOACStatus.
                    bool isChecked = IsIOACChecked;
                    bool current = UtilFuncs.IsIOACCheck("UpdateIOACStatus");
                    mServiceStatusList[mIOACItem] = current;
                    IsIOACChecked = current;
                    if (isChecked && !current)
                        UtilFuncs.PostMsgToItself(WM_IOAC_PERMISSION_CHANGE, 0, 0);
                    currItem = mIOACItem;
                }
                else
                {
                    mIOACItem.Hide();
                }
            }
            else
            {
                mIOACItem.Hide();
            }
            y = currItem.Bottom;
            mEndLinePic.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 28),
                        (int)(DPIAware.DpiRate() * 9 + y));

            // Browse buttons follow installed products. If the first product identifier is
            // installed, both buttons are hidden. Otherwise the PicStream button is shown, and the
            // cloud button is shown unless the second identifier is installed.
            if (!UtilFuncs.IsProductInstalled("b5ad89f2-03d3-4206-8487-018298007dd0"))
            {
                mPicStream.MyButton.Show();
                if (!UtilFuncs.IsProductInstalled("e9af1707-3f3a-49e2-8345-4f2d629d0876"))
                {
                    mCloudPCItem.MyButton.Show();
                }
                else
                {
                    mCloudPCItem.MyButton.Hide();
                }
            }
            else
            {
                mPicStream.MyButton.Hide();
                mCloudPCItem.MyButton.Hide();
            }

            mRemoteFileItem.MyButton.Show();
            // The shortcut is created again on every full redraw while RemoteFile is checked.
            if (mRemoteFileItem.IsChecked == Yes)
            {
                UtilFuncs.CreateShortcutInInExplorer();
            }
        }
    }

    /// <summary>
    /// Chooses one of three states for the Docs row. If the feature is unsupported, the row is
    /// disabled with an Alert note and no button. If the row is checked but the add-in is not
    /// enabled, the row is disabled with a NotActivated note and the Activate button is shown.
    /// Otherwise the row is enabled and the button is hidden.
    /// </summary>
    public void UpdateDocSNGStatus()
    {
        if (!UtilFuncs.IsOfficeVersionSupport())
        {
            IsDocSNGEnabled = false;
            mDocSNGItem.SetContents(NoteType.Alert);
            mDocSNGItem.MyButton.Hide();
        }
        else if (IsDocSNGChecked && !UtilFuncs.IsAddInEnabled(OperationEnum.Query))
        {
            IsDocSNGEnabled = false;
            mDocSNGItem.SetContents(NoteType.NotActivated);
            mDocSNGItem.MyButton.Show();
        }
        else
        {
            IsDocSNGEnabled = true;
            mDocSNGItem.MyButton.Hide();
        }
        mDocSNGItem.SetCheckBoxEnabled(IsDocSNGEnabled, IsDocSNGChecked);
    }

    #endregion
    #region properties
    public bool IsCameraRollChecked
    {
        set { mPicStream.IsChecked = value; }
        get { return mPicStream.IsChecked; }
    }

    public bool IsRemoteFileChecked
    {
        set { mRemoteFileItem.IsChecked = value; }
        get { return mRemoteFileItem.IsChecked; }
    }

    /// <summary>
    /// The setter also writes the baseline, so setting it from code does not count as a pending
    /// change for ButtonStatus. The tutorial variant below sets only the row.
    /// </summary>
    public bool IsDocSNGChecked
    {
        set
        { 
            var Temp = mServiceStatusList;
            if (Temp != null)
            {
                Temp[mDocSNGItem] = value;
            }
            mDocSNGItem.IsChecked = value; 
        }
        get { return mDocSNGItem.IsChecked; }
    }

    public bool IsDocSNGCheckedWhenTutorial
    {
        set { mDocSNGItem.IsChecked = value; }
    }

    public bool IsCloudPCChecked
    {
        set { mCloudPCItem.IsChecked = value; }
        get { return mCloudPCItem.IsChecked; }
    }

    public bool IsIOACChecked
    {
        set { mIOACItem.IsChecked = value; }
        get { return mIOACItem.IsChecked; }
    }

    /// <summary>
    /// The Tag "1" records that the row was made visible through this property. ApplySetting clears
    /// it.
    /// </summary>
    public bool IsIOACVisible
    {
        set
        {
            const bool Yes = true;
            mIOACItem.Visible = value;
            if (value == Yes)
            {
                mIOACItem.Tag = "1";
            }
            else
            {
                mIOACItem.Tag = null;
            }
        }
        get { return mIOACItem.Visible; }
    }
    /// <summary>
    /// The setter ignores the assigned value and switches to the Normal layout, laying out the rows
    /// only when the layout is not already Normal.
    /// </summary>
    public ControlPanelType LayoutType 
    {
        get { return mLayoutType; }
        set{ DrawNormalType(false); }
    }
    #endregion

    /// <summary>
    /// Refreshes the IOAC row only while it is visible. A change from checked to unchecked also
    /// posts the permission-change message.
    /// </summary>
    public void UpdateIOACStatus()
    {
        const bool Yes = true;
        if (mIOACItem.Visible)
        {
            bool isChecked = IsIOACChecked;
            bool current = UtilFuncs.IsIOACCheck("UpdateIOACStatus");
            mServiceStatusList[mIOACItem] = current;
            IsIOACChecked = current;
            if (isChecked == Yes && !current)
                UtilFuncs.PostMsgToItself(WM_IOAC_PERMISSION_CHANGE, 0, 0);
        }
    }

    /// <summary>
    /// Takes a snapshot of all five rows as the baseline, redraws, and disables both buttons. It
    /// then mirrors the row states into the UtilFuncs flags, so the flags reflect any IOAC reset
    /// made above.
    /// </summary>
    public void UpdateItemCheckedDict()
    {
        const bool Yes = true;
        mServiceStatusList.Clear();
        mServiceStatusList.Add(mPicStream, mPicStream.IsChecked);
        mServiceStatusList.Add(mCloudPCItem, mCloudPCItem.IsChecked);
        mServiceStatusList.Add(mRemoteFileItem, mRemoteFileItem.IsChecked);
        mServiceStatusList.Add(mDocSNGItem, mDocSNGItem.IsChecked);
        mServiceStatusList.Add(mIOACItem, mIOACItem.IsChecked);

        DrawNormalType(true);
        btn_Apply.Enabled = false;
        btn_Discard.Enabled = false;

        // IOAC needs the cloud or remote-file service. Without either, the IOAC policy is turned
        // off in the service when IOAC is supported, and both the row and its baseline are cleared
        // after the snapshot.
        if (!mCloudPCItem.IsChecked && !mRemoteFileItem.IsChecked)
        {
            if (UtilFuncs.IsSupportIoac == Yes)
                UtilFuncs.OperateCcdbyService(CCDMonSrv.REQTYPE.ReqSetIoacPolicyDisabled, "UpdateItemCheckedDict", false);
            mServiceStatusList[mIOACItem] = false;
            IsIOACChecked = false;
        }

        UtilFuncs.PicStreamEnable = IsCameraRollChecked;
        UtilFuncs.DocsEnable = IsDocSNGChecked;
        UtilFuncs.RemoteFilesEnable = IsRemoteFileChecked;
        UtilFuncs.CloudEnable = IsCloudPCChecked;
        UtilFuncs.AlwaysConnectEnable = IsIOACChecked;
    }

    /// <summary>
    /// 重置各類功能的狀態，於密碼被修改時使用
    /// </summary>
    public void ResetCheckStateForPWChanged()
    {
        mPicStream.IsChecked = false;
        mCloudPCItem.IsChecked = false;
        mDocSNGItem.IsChecked = false;
        mRemoteFileItem.IsChecked = false;
        mIOACItem.IsChecked = false;
        // Replaces the baseline with a new dictionary in which every row is false.
        mServiceStatusList = new Dictionary<CSyncItem, bool>();
        mServiceStatusList.Add(mPicStream, mPicStream.IsChecked);
        mServiceStatusList.Add(mCloudPCItem, mCloudPCItem.IsChecked);
        mServiceStatusList.Add(mDocSNGItem, mDocSNGItem.IsChecked);
        mServiceStatusList.Add(mRemoteFileItem, mRemoteFileItem.IsChecked);
        mServiceStatusList.Add(mIOACItem, mIOACItem.IsChecked);
        // Marks the layout as Normal without laying it out, so a later DrawNormalType(false) call
        // skips the layout.
        mLayoutType = ControlPanelType.Normal;
    }

    /// <summary>
    /// Sets the cloud row's label, check box and note. If a cloud node exists and is a CloudPC, the
    /// row is locked through SetCheckBoxEnabled(false, true) and its baseline is set to false. In
    /// every other case the row is enabled with IsPSNEnabled as the check box's second argument,
    /// and the baseline copies the row's current check.
    /// </summary>
    public void SetCloudItemStyle()
    {
        mCloudPCItem.ChangeIconType = IconType.CloudPC;
        if (CcdManager.Instance.HasCloudNode)
        {
            CcdManager.Instance.UpdateLinkedDevices();
            CcdManager.Instance.CheckIfUserHaveCloudNode();
            if (CcdManager.Instance.IsCloudNodeCloudPC)
            {
                mCloudPCItem.LabelText = LocalizedText.OrbeAlreadyConfigured;
                mCloudPCItem.SetCheckBoxEnabled(false, true);
                mCloudPCItem.SetContents(NoteType.CloudPC);
                mServiceStatusList[mCloudPCItem] = false;
            }
            else
            {
                mCloudPCItem.LabelText = LocalizedText.EnableCloudPC;
                mCloudPCItem.SetCheckBoxEnabled(true, CcdManager.Instance.IsPSNEnabled);
                mCloudPCItem.SetContents(NoteType.None);
                mServiceStatusList[mCloudPCItem] = mCloudPCItem.IsChecked;
            }
        }
        else
        {
            mCloudPCItem.LabelText = LocalizedText.EnableCloudPC;
            mCloudPCItem.SetCheckBoxEnabled(true, CcdManager.Instance.IsPSNEnabled);
            mCloudPCItem.SetContents(NoteType.None);
            mServiceStatusList[mCloudPCItem] = mCloudPCItem.IsChecked;
        }
    }

    /// <summary>
    /// Storage-node events can arrive off the UI thread. BeginInvoke queues the call on the
    /// control's thread without waiting, and on the UI thread the call runs at once.
    /// </summary>
    public void InvokeSetCloudItemStyle()
    {
        Action action = SetCloudItemStyle;
        if(this.InvokeRequired)
        {
            this.BeginInvoke(action);
        }
        else
            action();
    }
    //-----------------------------------------------------------------
    //
    //          Event Handler
    //
    //-----------------------------------------------------------------
    private void ItemCheckedChange(CSyncItem sender, bool bChecked)
    {
        const bool Yes = true;
        // An IOAC change made while a readiness check is running returns here without touching the
        // buttons.
        if ((sender == mIOACItem) && (mIsCheckingIOAC == Yes))
        {
            return;
        }
        // The user checking IOAC starts an asynchronous readiness check. Both buttons stay
        // disabled, and ButtonStatus is skipped until IsIoacReadyComplete runs.
        if ((sender == mIOACItem) && (mIsCheckingIOAC != Yes) && (mIOACItem.IsChecked))
        {
            mIsCheckingIOAC = Yes;
            btn_Apply.Enabled = false;
            btn_Discard.Enabled = false;
            AsyncOperations.Instance.IsIoacReady(false);
            return;
        }
        else if (sender == mCloudPCItem || sender == mRemoteFileItem)
        {
            mIsCheckingIOAC = Yes;
            CSyncItem currItem = mCloudPCItem;
            int y = currItem.Bottom;
            mPicStream.Location = new System.Drawing.Point(currItem.Left, (int)(4 * DPIAware.DpiRate() + y));
            currItem = mPicStream;

            y = currItem.Bottom;
            mDocSNGItem.Location = new System.Drawing.Point(currItem.Left, (int)(4 * DPIAware.DpiRate() + y));
            currItem = mDocSNGItem;

            y = currItem.Bottom;
            mRemoteFileItem.Location = new System.Drawing.Point(currItem.Left, (int)(4 * DPIAware.DpiRate() + y));
            currItem = mRemoteFileItem;

            if (mCloudPCItem.IsChecked || mRemoteFileItem.IsChecked)
            {
                if (UtilFuncs.IsSupportIoac)
                {
                    mIOACItem.Show();
                    y = currItem.Bottom;
                    mIOACItem.Location = new System.Drawing.Point(currItem.Left,
                        (int)(4 * DPIAware.DpiRate() + y));
                    currItem = mIOACItem;
                }
                else
                {
                    mIOACItem.Hide();
                }
            }
            else
            {
                mIOACItem.Hide();
            }
            y = currItem.Bottom;
            int x = currItem.Left;
            // Puts the separator 3×DpiRate to the right of the last row's Left. At rate 1.0 with
            // Left at 25, that gives x = 28, matching DrawNormalType.
            mEndLinePic.Location = new System.Drawing.Point((int)(3 * DPIAware.DpiRate() + x), (int)(DPIAware.DpiRate() * 9 + y));
            mIsCheckingIOAC = false;
        }
        ButtonStatus(sender);
    }

    /// <summary>
    /// Enables both buttons exactly when at least one of the five rows differs from its baseline.
    /// If a key is missing, the exception is swallowed and the buttons keep their previous state.
    /// </summary>
    private void ButtonStatus(CSyncItem sender)
    {
        try
        {
            int b = (mServiceStatusList[mPicStream] != mPicStream.IsChecked || mServiceStatusList[mDocSNGItem] != mDocSNGItem.IsChecked || mServiceStatusList[mRemoteFileItem] != mRemoteFileItem.IsChecked || mServiceStatusList[mCloudPCItem] != mCloudPCItem.IsChecked || mServiceStatusList[mIOACItem] != mIOACItem.IsChecked) ? 1 : 0;
            bool enable = (b) != 0 ? true : false;
            btn_Apply.Enabled = enable;
            btn_Discard.Enabled = enable;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Receives the readiness result from AsyncOperations. It posts the permission-change message
    /// when the user checked IOAC, the baseline was off and the result is false. It then sets the
    /// row to the result under the guard and recomputes the buttons. For example, a false result
    /// unchecks the row, and with a false baseline both buttons stay disabled.
    /// </summary>
    private void IsIoacReadyComplete(bool result)
    {
        const bool Yes = true;       
        if ((mIOACItem.IsChecked == Yes) && (mServiceStatusList[mIOACItem] == false) && (result == false))
        {
            UtilFuncs.PostMsgToItself(WM_IOAC_PERMISSION_CHANGE, 0, 0);
        }
        mIsCheckingIOAC = true;
        mIOACItem.IsChecked = result;
        mIsCheckingIOAC = false;
        ButtonStatus(mIOACItem);
    }

    /// <summary>
    /// Opens the PicStream folder, or the user's Pictures folder when IsPSNEnabled is true.
    /// </summary>
    private void OnCameraRollButtonClick()
    {
        string path = UtilFuncs.GetPicStreamFolder();
        if(CcdManager.Instance.IsPSNEnabled)
        {
            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
        }
        UtilFuncs.OpenWithShell(path);
    }

    private void OnCloudPCButtonClick()
    {
        // DirectoryInfo of the executable's path has the folder holding the executable as its
        // Parent, so the tool is looked for next to this program.
        string fileName = System.Environment.ExpandEnvironmentVariables(Path.Combine(new DirectoryInfo(Application.ExecutablePath).Parent.FullName, "ClearfiPreferencePage.exe"));
        string argument = string.Empty;
        IntPtr windowHandle = UtilFuncs.LaunchProcess(fileName, argument, ProcessWindowStyle.Normal, false, false).MainWindowHandle;
        unsafe
        {
            // Brings the launched process's main window to the foreground through a native call.
            Module1.SetForegroundWindow((HWND__*)windowHandle.ToPointer());
        }
    }

    private void OnActivateAddInClick()
    {
        // Requests that the add-in be enabled, then re-evaluates the Docs row so its note and
        // button match the result.
        UtilFuncs.IsAddInEnabled(OperationEnum.Enable);
        UpdateDocSNGStatus();
    }

    private void OnRemoteFileButtonClick()
    {
        UtilFuncs.OpenWithShell(UtilFuncs.GetRemoteFileFolder());
    }

    // ControPanel small button event
    private void btn_Apply_Click()
    {
        Logger.Instance.WriteLine(Logger.Category.UI, "User click Apply button on Control panel");
        // A Docs change while Office is running only brings up a warning; the settings are still
        // applied.
        if (mServiceStatusList[mDocSNGItem] != mDocSNGItem.IsChecked && UtilFuncs.IsOfficeRunning())
        {
            CMyMessageBox.Show(LocalizedText.OfficeHasLaunched, LocalizedText.AlririoPortal, DlgIconType.warn, DialogType.normal, false, null, MsgBoxBtnType.ok);
        }

        // If the cloud row is checked and another CloudPC exists, the user must confirm with OK.
        // Any other answer unchecks the cloud row before applying, so its change is dropped when
        // its baseline was off.
        if(IsCloudPCChecked &&
            0 != CcdManager.Instance.IsThereAnotherCloudPC &&
            DialogResult.OK != CMyMessageBox.Show(LocalizedText.MsgReplaceAnotherCloudPC, LocalizedText.AlririoPortal, DlgIconType.question, DialogType.normal, false, null, MsgBoxBtnType.okCancel))
        {
            IsCloudPCChecked = false;
        }

        ApplySetting();
    }

    private void btn_Discard_Click()
    {
        Logger.Instance.WriteLine(Logger.Category.UI, "User click Discard button on Control panel");
        ItemsRestore();
    }

    /// <summary>
    /// The node id is not used; any update or delete of a storage node restyles the cloud row.
    /// </summary>
    private void StorageNodeUpdateEvent(ulong id)
    {
        InvokeSetCloudItemStyle();
    }

    private void StorageNodeDeleteEvent(ulong id)
    {
        InvokeSetCloudItemStyle();
    }

    ///<summary>
    ///Dispose
    ///</summary>
    ///<param name="disposing">
    ///true if this method was invoked from the Dispose() method, 
    ///otherwise false.
    ///</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                RemoveEventFilter();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
}
