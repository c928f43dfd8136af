/*
 * Runs a borderless help window with a tree of FAQ categories and items on the left and a
 * WebBrowser on the right. Shortly after the form is shown, a one-shot timer checks connectivity.
 * If the network is up, it asks RequestFAQ for categories; if not, it fills the tree with local
 * offline HTML pages. RequestFAQ reports back through events that may arrive on other threads, so
 * each handler marshals onto the UI thread through BeginInvoke. The Invoke* methods there build
 * tree nodes, chain follow-up requests (next page, next hidden category) and close the shared
 * waiting dialog. Network address changes are debounced by a second timer whose running flag is
 * guarded by a mutex. Closing never closes the form itself; it raises Closevent for the owner to
 * act on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Ionic.Zip;
using Regsvr32;
using Microsoft.Win32.TaskScheduler;
using System.Linq;
using Jayrock.Json.Conversion;
using WUApiLib; 
using LocalDevice.Common;
using System.Resources;

#pragma warning disable 0618

namespace AutoUpdate
{
    public partial class HelpForm
        : Form
    {
        // Delegate 
        delegate void GetPrimaryCategoryDelegate();
        /// <summary>
        /// These delegate types let BeginInvoke run the matching Invoke* methods on the UI thread;
        /// their parameter lists must match those methods, because the object[] arguments passed
        /// with BeginInvoke are bound by position.
        /// </summary>
        delegate void GetPrimaryFAQDelegate();
        delegate void GetSecondCategoryDelegate(bool isSuccess, string errorMsg);
        delegate void GetSecondFAQDelegate(bool isSuccess, string errorMsg, Object Data, string nextUrl);
        delegate void ShowOfflineContentDelegate();

        // Event
        public event dlFormClose Closevent;
        public event dlFormMinimize Minimizevent;
        public event dlTitleMouseDown TitleMouseDownEvent;
        public event dlTitleMouseMove TitleMouseMoveEvent;
        public event dlTitleMouseUp TitleMouseUpEvent;
        /// <summary>
        /// The form has no border, so mouse activity on the title label and the close and minimize
        /// buttons is forwarded to subscribers through these delegates instead of being handled
        /// here.
        /// </summary>
        public delegate void dlFormClose();
        public delegate void dlFormMinimize();
        public delegate void dlTitleMouseDown(object sender, MouseEventArgs e);
        public delegate void dlTitleMouseMove(object sender, MouseEventArgs e);
        public delegate void dlTitleMouseUp(object sender, MouseEventArgs e);

        /// <summary>
        /// Each raise_ method copies the event to a local before the null check, so a subscriber
        /// removed between the check and the call cannot cause a null invocation; with no
        /// subscribers the call does nothing.
        /// </summary>
        protected void raise_TitleMouseUpEvent(object sender, MouseEventArgs e)
        {
            dlTitleMouseUp handler = TitleMouseUpEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void raise_TitleMouseDownEvent(object sender, MouseEventArgs e)
        {
            dlTitleMouseDown handler = TitleMouseDownEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void raise_TitleMouseMoveEvent(object sender, MouseEventArgs e)
        {
            dlTitleMouseMove handler = TitleMouseMoveEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Raised by the close button, by ShowError and by FormClosing; the form relies on the
        /// subscriber to hide or dispose it.
        /// </summary>
        protected void raise_Closevent()
        {
            dlFormClose handler = Closevent;
            if (handler != null)
            {
                handler();
            }
        }

        protected void raise_Minimizevent()
        {
            dlFormMinimize handler = Minimizevent;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// m_ReqDeptId must be set before InitializeComponent, because that method logs it and
        /// GetAppIcon reads it to choose the icon. The id also decides which offline items appear
        /// and whether the main FAQ page is loaded (not for 60).
        /// </summary>
        public HelpForm(string APTitle, int DeptId, string AppIconPath)
        {
            m_ReqDeptId = DeptId;
            InitializeComponent(APTitle, AppIconPath);
        }

        /// <summary>
        /// Passing a null icon path makes InitializeComponent fall back to GetAppIcon, which picks
        /// a built-in image from the id.
        /// </summary>
        public HelpForm(string APTitle, int DeptId)
        {
            m_ReqDeptId = DeptId;
            InitializeComponent(APTitle, null);
        }

        /// <summary>
        /// Child controls are added here rather than in InitializeComponent, so they first appear
        /// once the form is shown. The delay timer is started before ShowWaiting so the first
        /// request is scheduled whatever ShowWaiting does before it returns.
        /// </summary>
        private void OnFormShown(Object sender, EventArgs e)
        {
            this.Controls.Add(mTitle);
            this.Controls.Add(mAppCaption);
            this.Controls.Add(mAppIcon);
            this.Controls.Add(mClosePictureBox);
            this.Controls.Add(mMininumPictureBox);
            this.Controls.Add(mTreeView);
            this.Controls.Add(mWebBrowser);

            mDelayTimer.Start();
            ShowWaiting();
        }

        private void OnFormActivated(Object sender, EventArgs e)
        {
            this.BringToFront();
        }

        /// <summary>
        /// A System.Timers.Timer with no synchronizing object fires on a thread-pool thread, so the
        /// offline branch must go through BeginInvoke. The category request is issued from this
        /// thread, and its reply returns through OnFAQGetSecondCategory, which does its own
        /// marshalling.
        /// </summary>
        private void OnDelayTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            mDelayTimer.Stop();
            Logger.Instance.WriteLine("[Help] OnDelayTimedEvent");

            if (UtilFuncs.IsNetworkConnect())
            {
                Logger.Instance.WriteLine("[Help] network is connect, do second category");
                mFAQ.GetSecondCategory(UtilFuncs.GetLanguageCode(), m_ReqDeptId);
            }
            else
            {
                Logger.Instance.WriteLine("[Help] network is not connect, show offlie content");
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new ShowOfflineContentDelegate(InvokeShowOfflineContent));
                }
                else {
                    InvokeShowOfflineContent();
                }
            }
        }

        /// <summary>
        /// NetworkAddressChanged can fire repeatedly on background threads. The mutex makes the
        /// check-and-set of mIsNetWorkTimerRunning atomic, so only one 5-second timer is pending at
        /// a time. A change that arrives while the timer is pending only sets mTryAgain. Example:
        /// two changes 1 s apart start the timer and set the flag; if the network is still down at
        /// 5 s, the timer restarts once more and clears the flag.
        /// </summary>
        private void OnNetWorkAddressChaged(Object sender, EventArgs e)
        {
            Logger.Instance.WriteLine("[Help] OnNetWorkAddressChaged");
            mNetWorkTimerMutex.WaitOne();
            if (!mIsNetWorkTimerRunning)
            {
                mIsNetWorkTimerRunning = true;
                mTryAgain = false;
                Logger.Instance.WriteLine("[Help] timer Start");
                mNetworkTimer.Start();
            }
            else {
                mTryAgain = true;
            }
            mNetWorkTimerMutex.ReleaseMutex();
        }

        /// <summary>
        /// When the timer fires with the network up, categories are requested again and the running
        /// flag is cleared. With the network down, a pending mTryAgain buys exactly one more
        /// 5-second wait; otherwise the flag is cleared, so the next address change can start a
        /// fresh timer.
        /// </summary>
        private void OnNetworkChangedTimerEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            mNetworkTimer.Stop();
            Logger.Instance.WriteLine("[Help] OnNetworkChangedTimerEvent");

            if (UtilFuncs.IsNetworkConnect())
            {
                Logger.Instance.WriteLine("[Help] network is connect, do second category");
                mFAQ.GetSecondCategory(UtilFuncs.GetLanguageCode(), m_ReqDeptId);
                mTryAgain = false;
                mNetWorkTimerMutex.WaitOne();
                mIsNetWorkTimerRunning = false;
                mNetWorkTimerMutex.ReleaseMutex();
            }
            else {
                Logger.Instance.WriteLine("[Help] network is not connect");
                if (mTryAgain == true)
                {
                    Logger.Instance.WriteLine("[Help] Try again flag is true.");
                    mTryAgain = false;
                    mNetworkTimer.Start();
                }
                else {
                    mNetWorkTimerMutex.WaitOne();
                    mIsNetWorkTimerRunning = false;
                    mNetWorkTimerMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// ImageIndex doubles as node state and must stay in step with mImageList's order (close,
        /// open, dot): 0 is a collapsed category, 1 an expanded category, 2 an FAQ leaf.
        /// mTreeView_NodeMouseClick switches on exactly these values.
        /// </summary>
        private void mTreeView_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 0;
            e.Node.SelectedImageIndex = 0;
        }

        private void mTreeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 1;
            e.Node.SelectedImageIndex = 1;
        }

        /// <summary>
        /// The tree is OwnerDrawAll, so nothing is drawn unless these two calls draw it. Titles are
        /// drawn from ToolTipText, because many nodes are created with empty Text.
        /// </summary>
        private void mTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = false;
            DrawNodeIcon(e);
            DrawNodeText(e);
        }

        /// <summary>
        /// The node is selected first because InvokeGetSecondFAQ later adds the fetched items under
        /// mTreeView.SelectedNode. A collapsed category that is not yet Finished triggers a fetch,
        /// while a loaded one just expands. Online links go through WebBrowserNavigate so
        /// connectivity is checked again; offline items hold local file paths and are loaded
        /// directly.
        /// </summary>
        private void mTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            mTreeView.SelectedNode = e.Node;

            if (e.Node.Tag != null)
            {
                switch (e.Node.ImageIndex)
                {
                    case 0:
                        {
                            SecondCategory item = (SecondCategory)e.Node.Tag;
                            if (!item.Finished)
                            {
                                mFAQ.GetSecondFAQ(UtilFuncs.GetLanguageCode(), item);
                                ShowWaiting();
                            }
                            else
                            {
                                e.Node.Expand();
                            }
                            break;
                        }
                    case 1:
                        {
                            e.Node.Collapse();
                            break;
                        }
                    case 2:
                        {
                            FAQItem item = (FAQItem)e.Node.Tag;
                            if (item.IsOnline)
                            {
                                WebBrowserNavigate(item.LinkURL);
                            }
                            else
                            {
                                mWebBrowser.Url = new Uri(item.LinkURL, UriKind.Absolute);
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The tooltip is set only when the hovered node's text differs from the current one, so
        /// moving within one node does not call SetToolTip on every mouse move. Empty areas and
        /// untagged nodes clear it.
        /// </summary>
        private void mTreeView_MouseMove(object sender, MouseEventArgs e)
        {
            TreeNode HotNode = mTreeView.GetNodeAt(e.X, e.Y);
            if (HotNode != null)
            {
                if (HotNode.Tag != null)
                {
                    if (HotNode.ToolTipText != mToolTip.GetToolTip(mTreeView))
                    {
                        mToolTip.SetToolTip(mTreeView, HotNode.ToolTipText);
                    }
                }
                else
                {
                    mToolTip.SetToolTip(mTreeView, "");
                }
            }
            else
            {
                mToolTip.SetToolTip(mTreeView, "");
            }
        }

        /// <summary>
        /// Walks the category list from index, adding each visible category as a collapsed root
        /// node. At the first hidden category it requests that category's FAQ and returns;
        /// InvokeGetSecondFAQ then adds those items at root level and calls back here with the next
        /// index. Example: [A visible, B hidden, C visible] from 0 adds A, fetches B, and after B's
        /// reply resumes at 2 to add C. An index at or past the end goes straight to the finishing
        /// step.
        /// </summary>
        private void CheckCategory(List<SecondCategory> list, int index)
        {
            if (index < list.Count)
            {
                for (int i = index; i < list.Count; i++)
                {
                    SecondCategory category = list[i];
                    if (category.Visible == false)
                    {
                        mFAQ.GetSecondFAQ(UtilFuncs.GetLanguageCode(), category);
                        return;
                    }
                    else
                    {
                        TreeNode node = new TreeNode("", 0, 0);
                        node.ToolTipText = category.CategoryName;
                        node.ForeColor = Color.FromArgb(69, 69, 69);
                        node.Tag = category;
                        mTreeView.Nodes.Add(node);
                    }
                }
            }

            // finish
            if (m_ReqDeptId != 60)
            {
                if (mFAQ.SecondCategoryMainFaqURL != null && mFAQ.SecondCategoryMainFaqURL != String.Empty)
                {
                    mWebBrowser.Url = new Uri(mFAQ.SecondCategoryMainFaqURL, UriKind.Absolute);
                }
            }
            CloseWaiting();
        }

        /// <summary>
        /// Shared by the caption and the icon. Clearing the tree selection and moving focus to the
        /// caption drops the highlighted node (HideSelection is off) before the main FAQ page is
        /// shown. Nothing happens when that URL is null or empty.
        /// </summary>
        private void mAppCaptionMouseClick(object sender, MouseEventArgs e)
        {
            if (mFAQ.SecondCategoryMainFaqURL != null && mFAQ.SecondCategoryMainFaqURL != String.Empty)
            {
                
                mTreeView.SelectedNode = null;
                mAppCaption.Focus();
                WebBrowserNavigate(mFAQ.SecondCategoryMainFaqURL);
            }
        }

        private void mAppCaption_MouseHover(object sender, EventArgs e)
        {
            mAppCaption.BackColor = Color.FromArgb(235, 235, 235);
            mAppIcon.BackColor = Color.FromArgb(235, 235, 235);
        }

        /// <summary>
        /// The icon and caption sit side by side, and MouseLeave fires when the cursor moves from
        /// one onto the other. The grey is restored only when the cursor is outside both bounds, so
        /// the pair stays highlighted as one.
        /// </summary>
        private void mAppCaption_MouseLeave(object sender, EventArgs e)
        {
            Point p = Cursor.Position;
            Point p1 = this.PointToClient(p);
            Rectangle r = mAppCaption.Bounds;
            if (!r.Contains(p1))
            {
                Point p2 = this.PointToClient(p);
                Rectangle r1 = mAppIcon.Bounds;
                if (!r1.Contains(p2))
                {
                    mAppCaption.BackColor = Color.FromArgb(223, 223, 223);
                    mAppIcon.BackColor = Color.FromArgb(223, 223, 223);
                }
            }
        }

        /// <summary>
        /// NetworkChange is a static event that keeps a reference to this form until the handler is
        /// removed, so it is detached before the close is handed to the owner.
        /// </summary>
        private void mClosePictureBox_Click(object sender, EventArgs e)
        {
            System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged -= new System.Net.NetworkInformation.NetworkAddressChangedEventHandler(OnNetWorkAddressChaged);
            raise_Closevent();
        }

        private void mClosePictureBox_MouseHover(object sender, EventArgs e)
        {
            mClosePictureBox.BackgroundImage = ImageResourceManager.GetImage("btn_close_h");
        }

        private void mClosePictureBox_MouseLeave(object sender, EventArgs e)
        {
            mClosePictureBox.BackgroundImage = ImageResourceManager.GetImage("btn_close_n");
        }

        private void mMininumPictureBox_Click(object sender, EventArgs e)
        {
            raise_Minimizevent();
        }

        private void mMininumPictureBox_MouseHover(object sender, EventArgs e)
        {
            mMininumPictureBox.BackgroundImage = ImageResourceManager.GetImage("btn_minimize_h");
        }

        private void mMininumPictureBox_MouseLeave(object sender, EventArgs e)
        {
            mMininumPictureBox.BackgroundImage = ImageResourceManager.GetImage("btn_minimize_n");
        }

        /// <summary>
        /// WebBrowser
        /// </summary>
        /// 
        private void WebBrowserNavigate(string URL)
        {
            // The connectivity check can block, so it runs on a BackgroundWorker with the URL as
            // its argument. ShowWaiting is closed again in CheckInternetAsyncCompleted.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(CheckInternetAsync);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CheckInternetAsyncCompleted);
            worker.RunWorkerAsync(URL);
            ShowWaiting();
        }

        /// <summary>
        /// DoWork runs on a thread-pool thread, so the browser is reached only through BeginInvoke.
        /// When the network is down, the offline list replaces the whole tree instead of
        /// navigating.
        /// </summary>
        private void CheckInternetAsync(object sender, DoWorkEventArgs e)
        {
            if (UtilFuncs.IsNetworkConnect())
            {
                String URL = e.Argument as String;
                this.BeginInvoke((MethodInvoker)delegate { mWebBrowser.Url = new System.Uri(URL, UriKind.Absolute); });
            }
            else
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new ShowOfflineContentDelegate(InvokeShowOfflineContent));
                }
                else {
                    InvokeShowOfflineContent();
                }
            }
        }

        /// <summary>
        /// The worker is started from the UI thread, so BackgroundWorker raises this completion on
        /// that thread, and closing the dialog directly is allowed.
        /// </summary>
        private void CheckInternetAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            CloseWaiting();
        }

        /// <summary>
        /// The variable x holds the vertical position. By default the icon sits image.Height/2
        /// below the row top, aligned with the first of two wrapped lines. If the title fits on one
        /// line, the icon is centred instead. Fit width is DpiRate*173 plus Indent*(1-Level).
        /// Example at DpiRate 1 with ItemHeight 50 and a 12-pixel image: centred gives a top offset
        /// of 25-6=19 instead of 6. Horizontally the icon starts at Bounds.X + Margin width (15) +
        /// Level*Indent.
        /// </summary>
        private void DrawNodeIcon(DrawTreeNodeEventArgs e)
        {
            if (mImageList != null)
            {
                Int32 ImageIndex = e.Node.ImageIndex;
                if (ImageIndex >= 0)
                {
                    Image image = mImageList.Images[ImageIndex];
                    int x = e.Bounds.Y + image.Height / 2;

                    int level = 1 - e.Node.Level;
                    double blank = mTreeView.Indent * level;
                    int width = (int)(DPIAware.DpiRate() * 173 + blank);
                    SizeF sizeTitle = e.Graphics.MeasureString(e.Node.ToolTipText, mTreeView.Font);
                    
                    if (sizeTitle.Width <= (float)width)
                    {
                        int a = image.Height / 2;
                        int b = e.Bounds.Height / 2 - a;
                        x = e.Bounds.Y + b;
                    }

                    Rectangle rect = new Rectangle(e.Bounds.X + mTreeView.Margin.Size.Width + (e.Node.Level - 1) * mTreeView.Indent + mTreeView.Indent, x, image.Width, image.Height);
                    Rectangle Destrect = rect;
                    Rectangle Srcrect = new Rectangle(0, 0, image.Width, image.Height);
                    e.Graphics.DrawImage(image, Destrect, Srcrect, GraphicsUnit.Pixel);
                }
            }
        }

        /// <summary>
        /// The text box starts 8 pixels right of the icon and uses the same fit width as
        /// DrawNodeIcon, so the centring decision matches the icon's. LineLimit shows only whole
        /// lines and EllipsisWord trims overflow. A title that fits is centred vertically; a longer
        /// one is top-aligned so it wraps within ItemHeight. Selected rows are green, others grey.
        /// </summary>
        private void DrawNodeText(DrawTreeNodeEventArgs e)
        {
            if (e.Node.ImageIndex >= 0)
            {
                int image_x = e.Node.Level - 1;
                int margin_width = mTreeView.Indent * image_x;
                int mergin = mTreeView.Margin.Size.Width + margin_width;
                int x = mTreeView.Indent + mergin;
                Image image = mImageList.Images[e.Node.ImageIndex];

                int level = 1 - e.Node.Level;
                double blank = mTreeView.Indent * level;
                int width = (int)(DPIAware.DpiRate() * 173 + blank);

                Rectangle rect = new Rectangle(x + image.Width + e.Bounds.X + 8, e.Bounds.Y, width, e.Bounds.Height);
                Rectangle clipRect = rect;
                string title = e.Node.ToolTipText;
                StringFormat stringFormat = new StringFormat();
                stringFormat.FormatFlags = StringFormatFlags.LineLimit;
                stringFormat.Trimming = StringTrimming.EllipsisWord;
                SizeF sizeTitle = e.Graphics.MeasureString(e.Node.ToolTipText, mTreeView.Font);
                
                if (sizeTitle.Width <= (float)width)
                {
                    stringFormat.LineAlignment = StringAlignment.Center;
                }

                SolidBrush textBrush;
                if ((e.State & TreeNodeStates.Selected) != 0)
                {
                    textBrush = new SolidBrush(Color.FromArgb(133, 187, 35));
                }
                else
                {
                    textBrush = new SolidBrush(Color.FromArgb(124, 124, 124));
                }
                RectangleF rectangle = (RectangleF)clipRect;
                e.Graphics.DrawString(e.Node.ToolTipText, mTreeView.Font, textBrush, rectangle, stringFormat);
            }
        }

        /// <summary>
        /// Estimates the content height as root nodes plus the children of expanded roots, one
        /// level deep only, times ItemHeight. Example: 8 roots, one expanded with 3 children, gives
        /// 11*50=550, which exceeds a 445-pixel tree and returns true.
        /// </summary>
        private bool IsTreeViewScrollBarVisible()
        {
            int itemCount = mTreeView.Nodes.Count;
            foreach (TreeNode item in mTreeView.Nodes)
            {
                if ((item.Nodes.Count > 0) && item.IsExpanded)
                {
                    itemCount = item.Nodes.Count + itemCount;
                }
            }

            return ((mTreeView.ItemHeight * itemCount) > mTreeView.Height);
        }

        private void mWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        #region Invoke FAQ

        /// <summary>
        /// The nodes come from mFAQ's cached list rather than the event argument, so the cache must
        /// already be filled when the event fires. A null or empty list shows the error dialog,
        /// which also raises Closevent.
        /// </summary>
        private void InvokeGetPrimaryCategory()
        {
            List<PrimaryCategory> list = mFAQ.PrimaryCategoryCacheList;
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    PrimaryCategory item = list[i];
                    TreeNode node = new TreeNode(item.DeptName + "          ", 0, 0);
                    node.ToolTipText = item.DeptName;
                    node.ForeColor = Color.FromArgb(69, 69, 69);
                    node.Tag = item;
                    mTreeView.Nodes.Add(node);
                }

                CloseWaiting();
            }
            else
            {
                CloseWaiting();
                ShowError();
            }
        }

        /// <summary>
        /// The selected root node's Index is used to find its PrimaryCategory in the cache. This
        /// works because root nodes were added in list order. The fetched items become leaf
        /// children of that node, and the category is marked Finished so a later click only expands
        /// it. With nothing selected, no items are added but the waiting dialog still closes.
        /// </summary>
        private void InvokeGetPrimaryFAQ()
        {
            Logger.Instance.WriteLine("[Help] InvokeGetPrimaryFAQ ");
            List<FAQItem> list = mFAQ.FAQItemCacheList;
            if (list != null && list.Count > 0)
            {
                if (mTreeView.SelectedNode != null)
                {
                    List<PrimaryCategory> PrimaryCategoryList = mFAQ.PrimaryCategoryCacheList;
                    if (PrimaryCategoryList != null && mTreeView.SelectedNode.Index < PrimaryCategoryList.Count)
                    {
                        PrimaryCategory primaryCategory = PrimaryCategoryList[mTreeView.SelectedNode.Index];
                        primaryCategory.Finished = true;
                    }

                    int count = list.Count;
                    Logger.Instance.WriteLine("[Help] list count " + count);

                    for (int i = 0; i < list.Count; i++)
                    {
                        FAQItem faqItem = list[i];
                        TreeNode node = new TreeNode(faqItem.Title + "         ", 2, 2);
                        node.ToolTipText = faqItem.Title;
                        node.ForeColor = Color.FromArgb(124, 124, 124);
                        node.Tag = faqItem;
                        mTreeView.SelectedNode.Nodes.Add(node);
                    }

                    mTreeView.SelectedNode.Expand();
                }

                CloseWaiting();
            }
            else
            {
                CloseWaiting();
                mWebBrowser.Url = null;
                ShowError();
            }
        }

        /// <summary>
        /// Data is the SecondCategory the request was made for. For a visible category, the items
        /// go under the selected node. For a hidden one, the items go straight to root level and
        /// the category walk in CheckCategory continues. The cache is read afresh on each call and
        /// holds one page of results.
        /// </summary>
        private void InvokeGetSecondFAQ(bool isSuccess, string errorMsg, Object Data, string nextUrl)
        {
            List<FAQItem> list = mFAQ.FAQItemCacheList;
            if (isSuccess == true && list != null && list.Count > 0)
            {
                if (Data != null)
                {
                    SecondCategory category = (SecondCategory)Data;
                    category.Finished = true;

                    if (category.Visible == true)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            FAQItem faqItem = list[i];
                            TreeNode node = new TreeNode("", 2, 2);
                            node.ToolTipText = faqItem.Title;
                            node.ForeColor = Color.FromArgb(124, 124, 124);
                            node.Tag = faqItem;
                            mTreeView.SelectedNode.Nodes.Add(node);
                        }

                        // A non-null nextUrl means more pages follow. The waiting dialog stays
                        // open, and the next reply re-enters this method and appends to the same
                        // node; only the last page expands it and closes the dialog.
                        if (nextUrl != null)
                        {
                            mFAQ.GetNextFAQ(nextUrl, category);
                        }
                        else
                        {
                            mTreeView.SelectedNode.Expand();
                            CloseWaiting();
                        }

                    }
                    else
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            FAQItem faqItem = list[i];
                            TreeNode node = new TreeNode("", 2, 2);
                            node.ToolTipText = faqItem.Title;
                            node.ForeColor = Color.FromArgb(69, 69, 69);
                            node.Tag = faqItem;
                            mTreeView.Nodes.Add(node);
                        }

                        if (nextUrl != null)
                        {
                            mFAQ.GetNextFAQ(nextUrl, category);
                        }
                        else
                        {
                            int index = mFAQ.SecondCategoryCacheList.IndexOf(category);
                            if (index != -1)
                            {
                                // When the hidden category is the last one in the list, the
                                // finishing step runs here; otherwise the walk resumes at the
                                // following category.
                                if (index == mFAQ.SecondCategoryCacheList.Count - 1)
                                {
                                    // finish
                                    if (m_ReqDeptId != 60)
                                    {
                                        if (mFAQ.SecondCategoryMainFaqURL != null && mFAQ.SecondCategoryMainFaqURL != String.Empty)
                                        {
                                            mWebBrowser.Url = new Uri(mFAQ.SecondCategoryMainFaqURL, UriKind.Absolute);
                                        }
                                    }
                                    CloseWaiting();
                                }
                                else
                                {
                                    // get next category
                                    CheckCategory(mFAQ.SecondCategoryCacheList, index + 1);
                                }
                            }
                        }

                    }
                }
            }
            else
            {
                // A failure with no error message is treated as loss of connectivity and shows the
                // offline list. A failure with a message clears the browser and shows the error
                // dialog.
                if (errorMsg == null)
                {
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new ShowOfflineContentDelegate(InvokeShowOfflineContent));
                    }
                    else {
                        InvokeShowOfflineContent();
                    }
                }
                else {
                    CloseWaiting();
                    mWebBrowser.Url = null;
                    ShowError();
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree from local pages: each path is the install path, Help\Offline, a page
        /// id and the three-letter language code. For example, an install path of C:\App\ and the
        /// code ENU give C:\App\Help\Offline\9901015-Windows-ENU.html. The first item is selected
        /// and loaded at once. The third item is added only for ids 10 and 40.
        /// </summary>
        private void InvokeShowOfflineContent()
        {
            mTreeView.SelectedNode = null;
            mTreeView.Nodes.Clear();

            #region FAQ_1
            FAQItem faqItem = new FAQItem();
            faqItem.LinkURL = UtilFuncs.GetInstallPath() + "Help\\Offline\\9901015-Windows-" + UtilFuncs.GetThreeLetterLanguageCode() + ".html";
            faqItem.IsOnline = false;

            TreeNode node = new TreeNode("", 2, 2);
            node.ToolTipText = LocalizedText.HelpCantSeeContentInCloud;
            node.ForeColor = Color.FromArgb(124, 124, 124);
            node.Tag = faqItem;
            mTreeView.Nodes.Add(node);
            mTreeView.SelectedNode = node;
            mTreeView.Focus();
            mWebBrowser.Url = new System.Uri(faqItem.LinkURL, UriKind.Absolute);
            #endregion

            #region FAQ_2
            FAQItem faqItem2 = new FAQItem();
            faqItem2.LinkURL = UtilFuncs.GetInstallPath() + "Help\\Offline\\9901016-Windows-" + UtilFuncs.GetThreeLetterLanguageCode() + ".html";
            faqItem2.IsOnline = false;

            TreeNode node2 = new TreeNode("", 2, 2);
            node2.ToolTipText = LocalizedText.HelpCanUseAppWhenAirplane;
            node2.ForeColor = Color.FromArgb(124, 124, 124);
            node2.Tag = faqItem2;
            mTreeView.Nodes.Add(node2);
            #endregion

            #region FAQ_3
            switch (m_ReqDeptId)
            {
                case 10:
                case 40:
                    FAQItem faqItem3 = new FAQItem();
                    faqItem3.LinkURL = UtilFuncs.GetInstallPath() + "Help\\Offline\\9901017-Windows-" + UtilFuncs.GetThreeLetterLanguageCode() + ".html";
                    faqItem3.IsOnline = false;

                    TreeNode node3 = new TreeNode("", 2, 2);
                    node3.ToolTipText = LocalizedText.HelpCanUseDocsWhenNoInternet;
                    node3.ForeColor = Color.FromArgb(124, 124, 124);
                    node3.Tag = faqItem3;
                    mTreeView.Nodes.Add(node3);
                    break;
            }
            #endregion

            // Selection is assigned again after the waiting dialog closes, so the first item is
            // still the selected one once the dialog is gone.
            CloseWaiting();
            mTreeView.SelectedNode = node;
        }

        #endregion

        /// <summary>
        /// The list argument is not used; InvokeGetPrimaryCategory reads mFAQ's cache instead. When
        /// already on the UI thread, the method is called directly rather than queued.
        /// </summary>
        private void OnFAQGetPrimaryCategory(List<PrimaryCategory> sender)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GetPrimaryCategoryDelegate(InvokeGetPrimaryCategory));
            }
            else
            {
                InvokeGetPrimaryCategory();
            }
        }

        /// <summary>
        /// The array order (isSuccess, errorMsg) must match GetSecondCategoryDelegate, because
        /// BeginInvoke binds it by position.
        /// </summary>
        private void OnFAQGetSecondCategory(List<SecondCategory> sender, bool isSuccess, string errorMsg)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GetSecondCategoryDelegate(InvokeGetSecondCategory), new object[] { isSuccess, errorMsg });
            }
            else
            {
                InvokeGetSecondCategory(isSuccess, errorMsg);
            }
        }

        /// <summary>
        /// The four values are passed in the order of InvokeGetSecondFAQ's parameters. Data carries
        /// the requesting category so the reply can be matched to its node or to its position in
        /// the list.
        /// </summary>
        private void OnFAQGetSecondFAQ(List<FAQItem> sender, bool isSuccess, string errorMsg, Object Data, string nextUrl)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GetSecondFAQDelegate(InvokeGetSecondFAQ), new object[] { isSuccess, errorMsg, Data, nextUrl });
            }
            else
            {
                InvokeGetSecondFAQ(isSuccess, errorMsg, Data, nextUrl);
            }
        }

        private void OnFAQGetPrimaryFAQ(List<FAQItem> sender)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GetPrimaryFAQDelegate(InvokeGetPrimaryFAQ));
            }
            else
            {
                InvokeGetPrimaryFAQ();
            }
        }

        private void OnTitleMouseUp(object sender, MouseEventArgs e)
        {
            raise_TitleMouseUpEvent(sender, e);
        }

        private void OnTitleMouseDown(object sender, MouseEventArgs e)
        {
            raise_TitleMouseDownEvent(sender, e);
        }

        private void OnTitleMouseMove(object sender, MouseEventArgs e)
        {
            raise_TitleMouseMoveEvent(sender, e);
        }

        #region UI Action

        /// <summary>
        /// At most one waiting dialog exists at a time: repeated calls while one is open do
        /// nothing. CloseWaiting sets the field back to null so the next call can create a new one.
        /// </summary>
        private void ShowWaiting()
        {
            if (mWaitingDialog == null)
            {
                mWaitingDialog = new pellelia.CMyMessageBox(pellelia.MsgBoxBtnType.BTN_NONE);
                mWaitingDialog.ShowDialogBox(LocalizedText.Waiting, LocalizedText.HelpItem, pellelia.DlgIconType.wait, pellelia.DialogType.normal, this);
            }
        }

        private void CloseWaiting()
        {
            if (mWaitingDialog != null)
            {
                mWaitingDialog.CloseWindows();
                mWaitingDialog = null;
            }
        }

        /// <summary>
        /// mErrorDialog is never reset to null, so the error dialog appears at most once per form
        /// instance. Closevent is raised immediately after it is shown.
        /// </summary>
        private void ShowError()
        {
            if (mErrorDialog == null)
            {
                UtilFuncs.FilterErrorCode("The Help system is busy now.");
                mErrorDialog = new pellelia.CMyMessageBox(pellelia.MsgBoxBtnType.BTN_SETTINGCLOUD_APPLY);
                mErrorDialog.ShowDialogBox(LocalizedText.MsgUnhandledError + System.Environment.NewLine + System.Environment.NewLine + LocalizedText.ReportSendFeedback, LocalizedText.HelpItem, pellelia.DlgIconType.error, pellelia.DialogType.mid, this);
                raise_Closevent();
            }
        }

        /// <summary>
        /// Maps the request id to a built-in image; any id not listed here, 10 included, gets the
        /// default image.
        /// </summary>
        private System.Drawing.Image GetAppIcon()
        {
            System.Drawing.Image image;

            switch (m_ReqDeptId)
            {
                case 20:
                    image = ImageResourceManager.GetImage("mPicClearFiPhoto.Image");
                    break;
                case 30:
                    image = ImageResourceManager.GetImage("mPicClearFiMedia.Image");
                    break;
                case 40:
                    image = ImageResourceManager.GetImage("mPicDoc.Image");
                    break;
                case 50:
                    image = ImageResourceManager.GetImage("mPicRemoteFile.Image");
                    break;
                default:
                    image = ImageResourceManager.GetImage("mPicAlririoCloud.Image");
                    break;
            }

            return image;
        }
        #endregion

        /// <summary>
        /// Each close request is cancelled and handed to the owner through Closevent. The handler
        /// removes itself first, so a later Close call is not cancelled and really closes the form.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            this.FormClosing -= new FormClosingEventHandler(OnFormClosing);
            System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged -= new System.Net.NetworkInformation.NetworkAddressChangedEventHandler(OnNetWorkAddressChaged);
            e.Cancel = true;
            raise_Closevent();
        }

        /// <summary>
        /// Builds every control with positions and sizes multiplied by DpiRate. For example, at 1.5
        /// the tree lands at (22,150) with size 367x667. The close and minimize buttons use fixed
        /// tops chosen per DPI rate, and the image-list order defines the ImageIndex states. The
        /// Lime back colour is also the TransparencyKey, so the form's own background is drawn
        /// transparent. The method then creates both one-shot timers, subscribes to RequestFAQ,
        /// NetworkChange and FormClosing, and resets the dialog fields, flags and mutex.
        /// </summary>
        private void InitializeComponent(string APTitle, string AppIconPath)
        {
            this.mTitle = new System.Windows.Forms.Label();
            this.mAppCaption = new System.Windows.Forms.Label();
            this.mTreeView = new MyTreeView();
            this.mImageList = new System.Windows.Forms.ImageList();
            this.mWebBrowser = new System.Windows.Forms.WebBrowser();
            this.mClosePictureBox = new System.Windows.Forms.PictureBox();
            this.mMininumPictureBox = new System.Windows.Forms.PictureBox();
            this.mAppIcon = new System.Windows.Forms.PictureBox();
            this.mToolTip = new System.Windows.Forms.ToolTip();
            this.SuspendLayout();

            // 
            // mTitle
            //
            this.mTitle.BackColor = System.Drawing.Color.FromArgb(47, 45, 42);
            this.mTitle.ForeColor = System.Drawing.Color.White;
            this.mTitle.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 280), (int)(DPIAware.DpiRate() * 2));
            this.mTitle.Name = "mTitle";
            this.mTitle.TabStop = false;
            this.mTitle.Text = LocalizedText.HelpItem;
            this.mTitle.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 200), (int)(DPIAware.DpiRate() * 32));
            this.mTitle.Font = MyFont.SemiBold(15);
            this.mTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mTitle.MouseUp += new MouseEventHandler(OnTitleMouseUp);
            this.mTitle.MouseDown += new MouseEventHandler(OnTitleMouseDown);
            this.mTitle.MouseMove += new MouseEventHandler(OnTitleMouseMove);

            // 
            // mAppCaption
            //
            this.mAppCaption.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.mAppCaption.ForeColor = System.Drawing.Color.FromArgb(47, 44, 42);
            this.mAppCaption.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 62), (int)(DPIAware.DpiRate() * 47));
            this.mAppCaption.Name = "mTitle";
            this.mAppCaption.TabStop = false;
            this.mAppCaption.Text = APTitle;
            this.mAppCaption.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 681), (int)(DPIAware.DpiRate() * 52));
            this.mAppCaption.Font = MyFont.SemiBold(16);
            this.mAppCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mAppCaption.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.mAppCaption.MouseClick += new MouseEventHandler(mAppCaptionMouseClick);
            this.mAppCaption.MouseHover += new EventHandler(mAppCaption_MouseHover);
            this.mAppCaption.MouseLeave += new EventHandler(mAppCaption_MouseLeave);

            //
            // mAppIcon
            //
            this.mAppIcon.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
            if (AppIconPath == null)
            {
                this.mAppIcon.BackgroundImage = GetAppIcon();
            }
            else
            {
                try
                {
                    if(File.Exists(AppIconPath))
                    {
                        this.mAppIcon.BackgroundImage = System.Drawing.Image.FromFile(AppIconPath);
                    }
                    else
                    {
                        Logger.Instance.WriteLine("[Help] App icon not exist!!!!");
                    }
                }
                catch (Exception e)
                {
                    Logger.Instance.WriteLine("[Help] Can't load app icon:" + e.ToString());
                }
            }
            this.mAppIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mAppIcon.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 15), (int)(DPIAware.DpiRate() * 47));
            this.mAppIcon.Name = "mAppIcon";
            this.mAppIcon.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 50), (int)(DPIAware.DpiRate() * 52));
            this.mAppIcon.TabStop = false;
            this.mAppIcon.MouseClick += new MouseEventHandler(mAppCaptionMouseClick);
            this.mAppIcon.MouseHover += new EventHandler(mAppCaption_MouseHover);
            this.mAppIcon.MouseLeave += new EventHandler(mAppCaption_MouseLeave);

            //
            // mClosePictureBox
            //
            this.mClosePictureBox.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.mClosePictureBox.BackgroundImage = ImageResourceManager.GetImage("btn_close_n");
            this.mClosePictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            int top;
            if (DPIAware.DpiRate() == 1.0f)
            {
                top = 17;
            }
            else {
                if (DPIAware.DpiRate() == 1.5f)
                {
                    top = 24;
                }
                else {
                    top = 25;
                }
            }
            this.mClosePictureBox.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 710), top); 
            
            this.mClosePictureBox.Name = "mClosePictureBox";
            this.mClosePictureBox.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 19), (int)(DPIAware.DpiRate() * 19));
            this.mClosePictureBox.TabIndex = 6;
            this.mClosePictureBox.TabStop = false;
            this.mClosePictureBox.Click += new System.EventHandler(this.mClosePictureBox_Click);
            this.mClosePictureBox.MouseHover += new System.EventHandler(this.mClosePictureBox_MouseHover);
            this.mClosePictureBox.MouseLeave += new System.EventHandler(this.mClosePictureBox_MouseLeave);

            //
            // mMininumPictureBox
            //
            this.mMininumPictureBox.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.mMininumPictureBox.BackgroundImage = ImageResourceManager.GetImage("btn_minimize_n");
            this.mMininumPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            int marginTop;
            if (DPIAware.DpiRate() == 1.0f)
            {
                marginTop = 17;
            }
            else
            {
                if (DPIAware.DpiRate() == 1.5f)
                {
                    marginTop = 24;
                }
                else
                {
                    marginTop = 25;
                }
            }
            this.mMininumPictureBox.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 691), marginTop);
            this.mMininumPictureBox.Name = "mClosePictureBox";
            this.mMininumPictureBox.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 19), (int)(DPIAware.DpiRate() * 19));
            this.mMininumPictureBox.TabStop = false;
            this.mMininumPictureBox.Click += new System.EventHandler(this.mMininumPictureBox_Click);
            this.mMininumPictureBox.MouseHover += new System.EventHandler(this.mMininumPictureBox_MouseHover);
            this.mMininumPictureBox.MouseLeave += new System.EventHandler(this.mMininumPictureBox_MouseLeave);

            // 
            // mImageList
            // 
            this.mImageList.ImageSize = new System.Drawing.Size(12, 12);
            this.mImageList.Images.Add(ImageResourceManager.GetImage("help_ic_close"));
            this.mImageList.Images.Add(ImageResourceManager.GetImage("help_ic_open"));
            this.mImageList.Images.Add(ImageResourceManager.GetImage("help_ic_dot"));

            // 
            // mTreeView
            //
            this.mTreeView.BackColor = Color.FromArgb(250, 250, 250); 
            this.mTreeView.ForeColor = Color.FromArgb(69, 69, 69); 
            this.mTreeView.CheckBoxes = true;
            this.mTreeView.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.mTreeView.BorderStyle = BorderStyle.None; 
            this.mTreeView.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 15), (int)(DPIAware.DpiRate() * 100));
            this.mTreeView.Name = "mTreeView";
            this.mTreeView.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 245), (int)(DPIAware.DpiRate() * 445));
            this.mTreeView.ClientSize = new System.Drawing.Size((int)(DPIAware.DpiRate() * 245), (int)(DPIAware.DpiRate() * 445));
            this.mTreeView.TabStop = false;
            this.mTreeView.ImageIndex = 0;
            this.mTreeView.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.mTreeView.ItemHeight = (int)(DPIAware.DpiRate() * 50);
            this.mTreeView.Font = MyFont.Regular(12);
            this.mTreeView.ImageList = mImageList;
            this.mTreeView.SelectedImageIndex = 0;
            this.mTreeView.ShowLines = false;
            this.mTreeView.ShowPlusMinus = false;
            this.mTreeView.ShowNodeToolTips = false;
            this.mTreeView.FullRowSelect = true;
            this.mTreeView.HideSelection = false; 
            this.mTreeView.AfterCollapse += new TreeViewEventHandler(this.mTreeView_AfterCollapse);
            this.mTreeView.AfterExpand += new TreeViewEventHandler(this.mTreeView_AfterExpand);
            this.mTreeView.DrawNode += new DrawTreeNodeEventHandler(this.mTreeView_DrawNode);
            this.mTreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.mTreeView_NodeMouseClick);
            this.mTreeView.MouseMove += new MouseEventHandler(this.mTreeView_MouseMove);

            this.mToolTip.AutoPopDelay = 5000;
            this.mToolTip.InitialDelay = 1000;
            this.mToolTip.ReshowDelay = 1000;
            this.mToolTip.ShowAlways = false;

            // 
            // mWebBrowser
            //
            this.mWebBrowser.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 261), (int)(DPIAware.DpiRate() * 100));
            this.mWebBrowser.Name = "mWebBrowser";
            this.mWebBrowser.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 483), (int)(DPIAware.DpiRate() * 446));
            this.mWebBrowser.ForeColor = System.Drawing.Color.Green;
            this.mWebBrowser.ScriptErrorsSuppressed = true;
            this.mWebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.mWebBrowser_DocumentCompleted);

            // HelpForm
            this.Name = "HelpForm";
            this.Text = "HelpForm";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lime;
            this.TransparencyKey = System.Drawing.Color.Lime;
            this.ClientSize = new System.Drawing.Size((int)(DPIAware.DpiRate() * 758), (int)(DPIAware.DpiRate() * 567));
            this.Font = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximumSize = new Size(3000, 3000);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.Activated += new System.EventHandler(this.OnFormActivated);
            this.ResumeLayout(false);

            // Timer
            mDelayTimer = new System.Timers.Timer();
            mDelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnDelayTimedEvent);
            mDelayTimer.Interval = (double)150.0;
            mDelayTimer.AutoReset = false;

            mNetworkTimer = new System.Timers.Timer();
            mNetworkTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnNetworkChangedTimerEvent);
            mNetworkTimer.Interval = (double)5000.0;
            mNetworkTimer.AutoReset = false;

            // RequestFAQ
            mFAQ = new RequestFAQ();
            mFAQ.GetPrimaryCategoryEvent += new RequestFAQ.dlGetPrimaryCategory(OnFAQGetPrimaryCategory);
            mFAQ.GetSecondCategoryEvent += new RequestFAQ.dlGetSecondCategory(OnFAQGetSecondCategory);
            mFAQ.GetSecondFAQEvent += new RequestFAQ.dlGetSecondFAQ(OnFAQGetSecondFAQ);
            mFAQ.GetPrimaryFAQEvent += new RequestFAQ.dlGetPrimaryFAQ(OnFAQGetPrimaryFAQ);

            System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged += new System.Net.NetworkInformation.NetworkAddressChangedEventHandler(this.OnNetWorkAddressChaged);
            FormClosing += OnFormClosing;

            Logger.Instance.WriteLine("[Help] start category:" + m_ReqDeptId);
            mWaitingDialog = null;
            mErrorDialog = null;

            mIsNetWorkTimerRunning = false;
            mNetWorkTimerMutex = new Mutex();
            mTryAgain = false;
        }

        #region Destructor
        /// <summary>
        /// The components container is disposed when present, and base.Dispose always runs through
        /// finally, even if that throws.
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
            else base.Dispose(false);
        }

        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        private System.ComponentModel.Container components = null;
        #endregion

        private Label mTitle;
        private Label mAppCaption;
        private MyTreeView mTreeView;
        private System.Windows.Forms.ImageList mImageList;
        private System.Windows.Forms.WebBrowser mWebBrowser;
        private System.Windows.Forms.PictureBox mClosePictureBox;
        private System.Windows.Forms.PictureBox mMininumPictureBox;
        private System.Windows.Forms.PictureBox mAppIcon;
        /// <summary>
        /// Fires once 150 ms after the form is shown to start the first load.
        /// </summary>
        private System.Timers.Timer mDelayTimer;
        /// <summary>
        /// Fires 5 s after a network address change to re-check connectivity; AutoReset is off, so
        /// each start yields a single check.
        /// </summary>
        private System.Timers.Timer mNetworkTimer;

        private RequestFAQ mFAQ;
        private pellelia.CMyMessageBox mWaitingDialog;
        private pellelia.CMyMessageBox mErrorDialog;
        /// <summary>
        /// Request id passed by the caller; it drives the category request, the icon, the offline
        /// item set and the main-page rule for 60.
        /// </summary>
        private int m_ReqDeptId = 0;
        /// <summary>
        /// True while mNetworkTimer is pending. It is read and written under mNetWorkTimerMutex
        /// because address-change and timer callbacks run on different threads.
        /// </summary>
        private bool mIsNetWorkTimerRunning;
        private Mutex mNetWorkTimerMutex;
        /// <summary>
        /// Set when another address change arrives while the timer is pending, granting one extra
        /// 5-second wait if the network is still down.
        /// </summary>
        private bool mTryAgain;
        private System.Windows.Forms.ToolTip mToolTip;
    }
}
#pragma warning restore 0618
