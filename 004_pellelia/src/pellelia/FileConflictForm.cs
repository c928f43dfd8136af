/*
 * A top-most dialog that collects files reported as conflicting, lists them, and lets the user
 * pick which versions to keep. Callers first test a path with the static CheckIfConflict, then
 * pass it to AddConflictFile, which marshals onto the UI thread. Selecting a list entry makes it
 * mCurrentConflictList and loads its versions into the item panel. Keep preserves the first
 * checked version, moves the other checked ones to renamed copies and deletes the unchecked ones.
 * The entry then leaves the list either at once or after CcdManager reports sync-back for its
 * component id. When the list empties, ClickCloseEvent is raised.
 */
using pellelia;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

namespace pellelia
{
    public partial class FileConflictForm : RefreshForm
    {
        public event dlClickClose ClickCloseEvent;
        public delegate void dlClickClose();

        private delegate void DSGSyncBackFinishedDelegate(string componentId, string name, string revision);
        public delegate void AddConflictFileDelegate(String filepath, String componentId, String response);

        private System.Windows.Forms.Label lbl_Title;
        private System.Windows.Forms.Label lbl_FileName;
        private System.Windows.Forms.Label lbl_Description;
        private System.Windows.Forms.Label lbl_Close;
        private System.Windows.Forms.Label lbl_InSync;

        private ConflictItemPanel cp_ItemPanel;
        private ConflictListPanel cp_ListPanel;
        private CMyButton btn_Keep;
        private CMyButton btn_Cancel;

        /// <summary>
        /// The entry whose versions fill cp_ItemPanel, or null when none is selected or the entry
        /// was just removed. SetFocus and OnListClicked compare it by reference.
        /// </summary>
        private ConflictList mCurrentConflictList;

        private System.ComponentModel.Container components;


        public int ConflictFileCount
        {
            get
            {
                return cp_ListPanel.Count();
            }
        }


        public FileConflictForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the same "&lt;LocalDeviceID&gt;/&lt;server path&gt;" key that the list uses and
        /// looks up its component id. The ref parameter is overwritten even with null, and the
        /// conflict check only runs when an id was found, so an unknown file returns false.
        /// </summary>
        public static unsafe bool CheckIfConflict(String filepath, ref String componentId, std.basic_string<char>* response)
        {
            bool bRet = false;

            String file = ConvertFilePathToServerPath(filepath);

            String cid = GetComponentIdFromAllList(CcdManager.Instance.LocalDeviceID.ToString() + "/" + file);
            componentId = cid;
            if (cid != null) {
                bRet = DoCheckConflict(CcdManager.Instance.LocalDeviceID.ToString() + "/" + file, componentId, response);
            }

            Logger.Instance.WriteLine("[FileConflict] Check if file conflict => " + bRet + " [" + filepath + "][" + componentId + "]");

            return bRet;
        }

        /// <summary>
        /// Safe to call from any thread. Off the UI thread the work is queued with BeginInvoke, so
        /// the call can return before the entry exists.
        /// </summary>
        public void AddConflictFile(String filepath, String componentId, String response)
        {
            if (this.InvokeRequired)
            {
                Object[] objs = new Object[] { filepath, componentId, response };
                this.BeginInvoke(new AddConflictFileDelegate(InvokeAddConflictFile), objs);
            }
            else
            {
                InvokeAddConflictFile(filepath, componentId, response);
            }
        }

        public void InvokeAddConflictFile(String filepath, String componentId, String response)
        {
            String file = ConvertFilePathToServerPath(filepath);

            String path = CcdManager.Instance.LocalDeviceID.ToString() + "/" + file;

            Logger.Instance.WriteLine("[FileConflict] AddConflictFile formatted => " + path);

            // A component id already in the list gets no second entry. Instead the existing one is
            // passed to FileClosed with false, whereas DocFileClosed passes true.
            if (cp_ListPanel.CheckIfAlreadyExist(componentId) == false)
            {
                cp_ListPanel.Add(path, componentId, response);
            }
            else
            {
                cp_ListPanel.FileClosed(path, false);
            }
        }

        /// <summary>
        /// An unknown id, or the entry already shown, leaves the selection as it is.
        /// </summary>
        public void SetFocus(String componentId)
        {
            ConflictList list = cp_ListPanel.GetItemById(componentId);
            if(list != null && list != mCurrentConflictList)
            {
                OnListClicked(list);
            }
        }

        public void DocFileClosed(String filepath)
        {
            Logger.Instance.WriteLine("[FileConflict] DocFileClosed " + filepath);

            String file = ConvertFilePathToServerPath(filepath);

            String path = CcdManager.Instance.LocalDeviceID.ToString() + "/" + file;
            cp_ListPanel.FileClosed(path, true);
        }

        /// <summary>
        /// Every position and size is multiplied by DPIAware.DpiRate() and truncated to int, so at
        /// 1.5 the close label's x of 595 becomes 892. The close label's y and the ClientSize are
        /// chosen per case: 1, 1.5, or any other rate, which gets double size (1276x1040). Lime is
        /// both BackColor and TransparencyKey, so the uncovered background shows through. Cancel
        /// sits 8 scaled pixels right of Keep: at rate 1 that is 343+120+8=471. The form subscribes
        /// here to CcdManager's sync-back event.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Title = new System.Windows.Forms.Label();
            this.lbl_Description = new System.Windows.Forms.Label();
            this.lbl_FileName = new System.Windows.Forms.Label();
            this.btn_Keep = new CMyButton();
            this.btn_Cancel = new CMyButton();
            this.cp_ItemPanel = new ConflictItemPanel();
            this.cp_ListPanel = new ConflictListPanel();
            this.lbl_Close = new System.Windows.Forms.Label();
            this.lbl_InSync = new System.Windows.Forms.Label();

            this.SuspendLayout();

            // 
            // lbl_Close
            // 
            this.lbl_Close.BackColor = System.Drawing.Color.FromArgb(49, 49, 49);
            this.lbl_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lbl_Close.BackgroundImage = ImageResourceManager.GetImage("btn_close_n");
            int pos_y;
            if (DPIAware.DpiRate() == 1)
            {
                pos_y = 17;
            }
            else if (DPIAware.DpiRate() == 1.5)
            {
                pos_y = 20;
            }
            else
            {
                pos_y = 27;
            }

            this.lbl_Close.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 595), pos_y);
            this.lbl_Close.Name = "lbl_Close";
            this.lbl_Close.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 19), (int)(DPIAware.DpiRate() * 19));
            this.lbl_Close.TabStop = false;
            this.lbl_Close.Click += new EventHandler(this.lbl_Close_Click);
            this.lbl_Close.MouseEnter += new EventHandler(this.lbl_Close_MouseEnter);
            this.lbl_Close.MouseLeave += new EventHandler(this.lbl_Close_MouseLeave);

            // 
            // lbl_Title
            // 
            this.lbl_Title.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.lbl_Title.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.lbl_Title.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 38), (int)(DPIAware.DpiRate() * 56));
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 204), (int)(DPIAware.DpiRate() * 50));
            this.lbl_Title.TabStop = false;
            this.lbl_Title.Text = LocalizedText.ConflictFileListTitle;
            this.lbl_Title.Font = MyFont.SemiBold(14);
            this.lbl_Title.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

            // 
            // cp_ListPanel
            // 
            this.cp_ListPanel.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.cp_ListPanel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 14), (int)(DPIAware.DpiRate() * 112));
            this.cp_ListPanel.Name = "cp_ListPanel";
            this.cp_ListPanel.TabStop = false;
            this.cp_ListPanel.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 240), (int)(DPIAware.DpiRate() * 392));
            this.cp_ListPanel.ClickedEvent += new ConflictListPanel.dlClicked(this.OnListClicked);
            // 
            // lbl_FileName
            // 
            this.lbl_FileName.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.lbl_FileName.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.lbl_FileName.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 285), (int)(DPIAware.DpiRate() * 60));
            this.lbl_FileName.Name = "lbl_FileName";
            this.lbl_FileName.TabStop = false;
            this.lbl_FileName.Text = "Test.txt";
            this.lbl_FileName.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 302), (int)(DPIAware.DpiRate() * 28));
            this.lbl_FileName.Font = MyFont.SemiBold(14);
            this.lbl_FileName.TextAlign = ContentAlignment.TopLeft;
            this.lbl_FileName.AutoEllipsis = true;

            // 
            // lbl_Description
            // 
            this.lbl_Description.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.lbl_Description.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.lbl_Description.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 287), (int)(DPIAware.DpiRate() * 85));
            this.lbl_Description.Name = "lbl_Description";
            this.lbl_Description.TabStop = false;
            this.lbl_Description.Text = LocalizedText.ConflictFileDescription;
            this.lbl_Description.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 302), (int)(DPIAware.DpiRate() * 60));
            this.lbl_Description.Font = MyFont.Regular(9.5f);
            this.lbl_Description.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lbl_InSync
            // 
            this.lbl_InSync.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.lbl_InSync.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.lbl_InSync.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 288), (int)(DPIAware.DpiRate() * 240));
            this.lbl_InSync.Name = "lbl_InSync";
            this.lbl_InSync.TabStop = false;
            this.lbl_InSync.Text = LocalizedText.ConflictFileInSync;
            this.lbl_InSync.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 288), (int)(DPIAware.DpiRate() * 50));
            this.lbl_InSync.Font = MyFont.SemiBold(10);
            this.lbl_InSync.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_InSync.Visible = false;

            // 
            // cp_ItemPanel
            // 
            this.cp_ItemPanel.BackColor = System.Drawing.Color.White;
            this.cp_ItemPanel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 290), (int)(DPIAware.DpiRate() * 150));
            this.cp_ItemPanel.Name = "cp_ItemPanel";
            this.cp_ItemPanel.TabStop = false;
            this.cp_ItemPanel.ItemCheckedEvent += new ConflictItemPanel.dlItemChecked(this.OnItemCheckChanged);
            // 
            // btn_Keep
            // 
            this.btn_Keep.BackColor = System.Drawing.Color.White;
            this.btn_Keep.Font = MyFont.SemiBold(10);
            this.btn_Keep.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 343), (int)(DPIAware.DpiRate() * 460));
            this.btn_Keep.Name = "btn_Keep";
            this.btn_Keep.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 25));
            this.btn_Keep.TabIndex = 5;
            this.btn_Keep.Text = LocalizedText.Keep;
            this.btn_Keep.Enabled = false;
            this.btn_Keep.OnClickedEvent += this.btn_Keep_Click;

            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = System.Drawing.Color.White;
            this.btn_Cancel.Font = MyFont.SemiBold(10);
            this.btn_Cancel.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 8 + this.btn_Keep.Location.X +
                this.btn_Keep.Width), this.btn_Keep.Location.Y);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 25));
            this.btn_Cancel.TabIndex = 6;
            this.btn_Cancel.Text = LocalizedText.Cancel;
            this.btn_Cancel.OnClickedEvent += this.btn_Cancel_Click;

            // 
            // FileConflictForm
            // 

            this.BackColor = System.Drawing.Color.Lime;

            // forms layout
            if (DPIAware.DpiRate() == 1)
            {
                ClientSize = new Size(638, 520);
            }
            else if (DPIAware.DpiRate() == 1.5)
            {
                ClientSize = new Size(957, 780);
            }
            else
            {
                ClientSize = new Size(1276, 1040);
            }

            this.Controls.Add(this.lbl_Description);
            this.Controls.Add(this.lbl_FileName);
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.btn_Keep);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.cp_ItemPanel);
            this.Controls.Add(this.cp_ListPanel);
            this.Controls.Add(this.lbl_Close);
            this.Controls.Add(this.lbl_InSync);
            this.Name = "FileConflictForm";
            this.Text = "FileConflictForm";
            this.TransparencyKey = Color.Lime;
            this.TopMost = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ResumeLayout(false);
            this.PerformLayout();
            ShowIcon = false;
            base.ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;

            Shown += OnFormShown;

            mCurrentConflictList = null;

            CcdManager.Instance.OnDSGSyncBackFinishedEvent += new CcdManager.dlDSGSyncBackFinishedEvent(this.OnDSGSyncBackFinishedEvent);
        }

        private void OnFormShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Restores the normal image before the confirmation box, because the pointer may not leave
        /// the label while the box is up.
        /// </summary>
        private void lbl_Close_Click(object sender, EventArgs e)
        {
            lbl_Close.BackgroundImage = ImageResourceManager.GetImage("btn_close_n");

            DoCheckClose();
        }

        private void lbl_Close_MouseEnter(object sender, EventArgs e)
        {
            lbl_Close.BackgroundImage = ImageResourceManager.GetImage("btn_close_h");
        }

        private void lbl_Close_MouseLeave(object sender, EventArgs e)
        {
            lbl_Close.BackgroundImage = ImageResourceManager.GetImage("btn_close_n");
        }

        /// <summary>
        /// Acts only when an entry is selected and at least one version is checked. Only the first
        /// checked version decides the path taken.
        /// </summary>
        private void btn_Keep_Click()
        {
            if (mCurrentConflictList != null)
            {
                List<ConflictItemContent> checkedList = cp_ItemPanel.GetCheckedList(true);
                if(checkedList.Count < 1)
                {
                    Logger.Instance.WriteLine("[FileConflict] The count of kept files is zero. ERROR!!");
                    return;
                }

                ConflictItemContent item = checkedList[0];
                // If the kept version came from another device and the file is still open, the
                // user is told to close it and nothing changes.
                if (CcdManager.Instance.LocalDeviceID != (Int64)item.updateDevice)
                {
                    if (!mCurrentConflictList.IsFileClosed)
                    {
                        ////////////////////////////////////////////////////////
                        // 선택된 파일을 닫습니다.
                        ////////////////////////////////////////////////////////

                        String msg = LocalizedText.ConflictFileCloseMsg;
                        msg = msg.Replace("%FileName%", mCurrentConflictList.Name);
                        CMyMessageBox.Show(msg, LocalizedText.AlririoPortal, DlgIconType.warn, DialogType.normal,
                            false, Location, MsgBoxBtnType.OK, this);
                        if (mParent != null)
                        {
                            mParent.TopMost = true;
                            this.TopMost = true;
                        }
                        return;
                    }
                }
                else
                {
                    // If the kept version is local, moves and deletes run and the entry is removed
                    // at once. The next entry is selected, or the form asks to close when none
                    // remain.
                    HandleCheckedList(checkedList);
                    HandleUnCheckedList();

                    // 선택된 항목 삭제
                    cp_ListPanel.Remove(mCurrentConflictList);
                    mCurrentConflictList = null;

                    if (cp_ListPanel.Count() > 0)
                    {
                        cp_ListPanel.Enabled = true;

                        btn_Keep.Visible = true;
                        btn_Keep.Enabled = false;
                        btn_Cancel.Visible = true;
                        cp_ItemPanel.Visible = true;
                        lbl_FileName.Visible = true;
                        lbl_Description.Visible = true;
                        lbl_InSync.Visible = false;

                        ConflictList list = cp_ListPanel.GetFirstOne();
                        if (list != null)
                        {
                            OnListClicked(list);
                        }
                    }
                    else
                    {
                        if (ClickCloseEvent != null)
                        {
                            ClickCloseEvent();
                        }
                    }
                    return;
                }            

                // If the version came from another device and the file is closed, the controls
                // give way to the in-sync label and the list is disabled.
                // InvokeDSGSyncBackFinished later removes the entry.
                btn_Keep.Visible = false;
                btn_Cancel.Visible = false;
                cp_ItemPanel.Visible = false;
                lbl_FileName.Visible = false;
                lbl_Description.Visible = false;
                lbl_InSync.Visible = true;

                cp_ListPanel.Enabled = false;

                HandleCheckedList(checkedList);
                HandleUnCheckedList();

                cp_ItemPanel.Clear();
            }
        }


        private void btn_Cancel_Click()
        {
            DoCheckClose();
        }

        /// <summary>
        /// OK raises ClickCloseEvent. Cancel only restores TopMost on the parent and this form,
        /// which the message box may have taken over.
        /// </summary>
        private void DoCheckClose()
        {
            String msg = LocalizedText.ConflictFormCloseMsg;

            if (CMyMessageBox.Show(msg, LocalizedText.AlririoPortal, DlgIconType.warn, DialogType.normal,
                false, Location, MsgBoxBtnType.OKCancel, this) == DialogResult.OK)
            {
                if (ClickCloseEvent != null)
                {
                    ClickCloseEvent();
                }
            }
            else
            {
                if (mParent != null)
                {
                    mParent.TopMost = true;
                    this.TopMost = true;
                }
            }
        }

        /// <summary>
        /// Drops colons and turns backslashes into slashes, so "C:\Docs\a.txt" becomes
        /// "C/Docs/a.txt". Callers prefix it with the device id.
        /// </summary>
        private static String ConvertFilePathToServerPath(String filepath)
        {
            String file = filepath.Replace(":", "");
            file = file.Replace("\\", "/");

            return file;
        }

        /// <summary>
        /// Checking an item enables Keep right away, while unchecking asks the panel whether any
        /// check remains.
        /// </summary>
        private void OnItemCheckChanged(bool bChecked)
        {
            if (bChecked)
            {
                btn_Keep.Enabled = true;
            }
            else
            {
                btn_Keep.Enabled = cp_ItemPanel.IsItemChecked();
            }
        }

        /// <summary>
        /// Index 0 is the kept version and stays as it is. Each later checked version is moved to a
        /// new name built from its device and change time.
        /// </summary>
        private void HandleCheckedList(List<ConflictItemContent> checkedList)
        {
            Logger.Instance.WriteLine("[FileConflict] HandleCheckedList");

            if (checkedList.Count > 1)
            {
                for (int i = 1; i < checkedList.Count; i++)
                {
                    ConflictItemContent item = checkedList[i];

                    // A name with no dot keeps its whole text as the name and gets no extension.
                    int dotIndex = item.name.LastIndexOf(".");

                    String name = dotIndex < 0 ? item.name : item.name.Substring(0, dotIndex);
                    String ext = dotIndex < 0 ? "" : "." + item.name.Substring(dotIndex + 1, item.name.Length - dotIndex - 1);

                    // lastChange is taken as seconds after the Unix epoch in UTC and shown in
                    // local time. "hh" writes the hour on a 12-hour clock.
                    System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
                    dt = dt.AddSeconds(item.lastChange);
                    System.DateTime localDateTime = dt.ToLocalTime();

                    // For "a.b.txt" on device "PC1", the name becomes "a.b (PC1 <timestamp>).txt".
                    // For "README" no extension is appended.
                    name = name + " (" + item.deviceName + " " + localDateTime.ToString("yyyyMMddhhmmss") + ")" + ext;

                    CcdManager.Instance.DocSaveAndGo_MoveDocument(item.name, item.componentId, name, (uint)item.revision);
                    Logger.Instance.WriteLine("[FileConflict] Move => [" + item.name + "][" + item.componentId + "][" + name + "][" + item.revision);
                }
            }
        }

        /// <summary>
        /// Every unchecked version is deleted at its own revision.
        /// </summary>
        private void HandleUnCheckedList()
        {
            Logger.Instance.WriteLine("[FileConflict] HandleUnCheckedList");

            List<ConflictItemContent> unCheckedList = cp_ItemPanel.GetCheckedList(false);
            foreach (ConflictItemContent item in unCheckedList)
            {
                CcdManager.Instance.DocSaveAndGo_DeleteDocument(item.name, item.componentId, (uint)item.revision);
                Logger.Instance.WriteLine("[FileConflict] delete => [" + item.name + "][" + item.componentId + "][" + item.revision + "]");
            }
        }

        /// <summary>
        /// While the in-sync label shows, switching is refused and the message names the entry that
        /// is still pending. Otherwise a different entry clears the panel, becomes current, is
        /// highlighted and has its versions loaded.
        /// </summary>
        private void OnListClicked(ConflictList sender)
        {
            if (lbl_InSync.Visible == true)
            {
                //선택된 파일을 닫습니다.
                String msg = LocalizedText.ConflictFileCloseMsg;
                msg = msg.Replace("%FileName%", mCurrentConflictList.Name);

                CMyMessageBox.Show(msg, LocalizedText.AlririoPortal, DlgIconType.warn, DialogType.normal, 
                    false, Location, MsgBoxBtnType.OK, this);
                if (mParent != null)
                {
                    mParent.TopMost = true;
                    this.TopMost = true;
                }

                return;
            }

            if (mCurrentConflictList != sender)
            {
                cp_ItemPanel.Clear();

                mCurrentConflictList = sender;

                lbl_FileName.Text = sender.Name;

                cp_ListPanel.SetSelect(sender);

                ConflictList selected = mCurrentConflictList;
                GetConflictFileList(selected.FilePath, selected.ComponentId, selected.Response);
            }
        }

        /// <summary>
        /// Raised by CcdManager, possibly off the UI thread, so it is marshalled with BeginInvoke
        /// like AddConflictFile.
        /// </summary>
        private void OnDSGSyncBackFinishedEvent(string componentId, string name, string revision)
        {
            if (this.InvokeRequired)
            {
                Object[] objs = new Object[] { componentId, name, revision };
                this.BeginInvoke(new DSGSyncBackFinishedDelegate(InvokeDSGSyncBackFinished), objs);
            }
            else
            {
                InvokeDSGSyncBackFinished(componentId, name, revision);
            }
        }

        private void InvokeDSGSyncBackFinished(string componentId, string name, string revision)
        {
            Logger.Instance.WriteLine("[FileConflict] sync back finished event=> [" + name + "][" + componentId + "][" + revision + "]");
            if (mCurrentConflictList != null)
            {
                // history 종료 안내 메시지박스 없애기
                CloseMessageBox();

                // Only the pending entry's component id removes it; other ids just close any open
                // message box.
                if (componentId == mCurrentConflictList.ComponentId)
                {
                    cp_ListPanel.Remove(mCurrentConflictList);
                    mCurrentConflictList = null;

                    if (cp_ListPanel.Count() > 0)
                    {
                        cp_ListPanel.Enabled = true;

                        btn_Keep.Visible = true;
                        btn_Keep.Enabled = false;
                        btn_Cancel.Visible = true;
                        cp_ItemPanel.Visible = true;
                        lbl_FileName.Visible = true;
                        lbl_Description.Visible = true;
                        lbl_InSync.Visible = false;

                        ConflictList list = cp_ListPanel.GetFirstOne();
                        if (list != null)
                        {
                            OnListClicked(list);
                        }
                    }
                    else
                    {
                        if (ClickCloseEvent != null)
                        {
                            ClickCloseEvent();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the dialog by its title, the portal name plus "MessageBox". It posts WM_CLOSE
        /// (0x10) asynchronously, and if no such window exists nothing happens.
        /// </summary>
        private void CloseMessageBox()
        {
            const uint WM_CLOSE = 0x10;

            IntPtr hWnd = Module1.FindWindowW(null, LocalizedText.AlririoPortal + "MessageBox");

            if (hWnd.ToInt32() != 0)
            {

                Module1.PostMessageW(hWnd, WM_CLOSE, 0, 0);
            }
        }

        /// <summary>
        /// The finally block makes base.Dispose(true) run even if disposing the components throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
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

        void DisposeComponents()
        {
            System.ComponentModel.Container container = this.components;
            if (container != null)
            {
                container.Dispose();
            }
        }
    }
}
