/*
 * Builds a DPI-scaled 730x500 tutorial page with a title, an illustration, a description link
 * label and Previous/Next buttons. Button clicks are passed on through the public Previous_Click
 * and Next_Click actions. The controls are protected so derived panels can fill them, and Next
 * starts disabled.
 */
namespace pellelia {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class BaseTutorialPanel : Panel {
        public Action Previous_Click;
        public Action Next_Click;

        protected Label lbl_Title;
        protected PictureBox pbx_Illustration;
        protected LinkLabel llb_Description;
        protected CMyButton btn_Previous;
        protected CMyButton btn_Next;
        /// <summary>
        /// Holds the last navigation direction: false until a click, true after Next, false after
        /// Previous.
        /// </summary>
        protected bool mClickNext;

        private Container components;

        public BaseTutorialPanel() {
            this.InitializeComponent();
            // Removes the link that covers the label's whole text by default, so only links added
            // later open a URL.
            this.llb_Description.Links.Clear();
            this.mClickNext = false;
        }

        private void DisposeComponents() {
            IContainer container = this.components;
            if (container != null) {
                container.Dispose();
            }
        }

        private void InitializeComponent() {
            //  產生Label物件的執行個體
            this.lbl_Title = new Label();
            //  產生PictureBox物件的執行個體
            this.pbx_Illustration = new PictureBox();
            //  產生LinkLabel物件的執行個體
            this.llb_Description = new LinkLabel();
            //  產生CMyButton物件的執行個體
            this.btn_Previous = new CMyButton();
            //  產生CMyButton物件的執行個體
            this.btn_Next = new CMyButton();
            //  開始初始化圖片控制項
            ((ISupportInitialize)this.pbx_Illustration).BeginInit();
            //  暫停控制項的配置邏輯
            this.SuspendLayout();

            //  設定背景色
            this.lbl_Title.BackColor = Color.Transparent;
            //  設定顯示文字格式
            this.lbl_Title.Font = MyFont.Bold(14.0f);
            //  設定控制項內文字的顏色
            this.lbl_Title.ForeColor = MyColor.Black;
            //  設定控制項在父控制項中的顯示位置
            this.lbl_Title.Location = new Point((int)(DPIAware.DpiRate() * 30), (int)(DPIAware.DpiRate() * 20));
            this.lbl_Title.Name = "lbl_Title";
            //  設定控制項的大小
            this.lbl_Title.Size = new Size((int)(DPIAware.DpiRate() * 670), (int)(DPIAware.DpiRate() * 30));
            //  是否在 tab 順序中包含該控制項
            this.lbl_Title.TabStop = false;

            //  設定底質(圖片)在控制項中顯示的配置方式
            this.pbx_Illustration.BackgroundImageLayout = ImageLayout.Stretch;
            //  設定控制項在父控制項中的顯示位置
            this.pbx_Illustration.Location = new Point((int)(DPIAware.DpiRate() * 25), (int)(DPIAware.DpiRate() * 50));
            this.pbx_Illustration.Name = "pbx_Illustration";
            //  設定控制項的大小
            this.pbx_Illustration.Size = new Size((int)(DPIAware.DpiRate() * 680), (int)(DPIAware.DpiRate() * 260));
            //  是否在 tab 順序中包含該控制項
            this.pbx_Illustration.TabStop = false;

            //  設定背景色
            this.llb_Description.BackColor = Color.Transparent;
            //  設定顯示文字格式
            this.llb_Description.Font = MyFont.SemiBold();
            //  設定控制項內文字的顏色
            this.llb_Description.ForeColor = MyColor.Black;
            //  設定控制項在父控制項中的顯示位置
            this.llb_Description.Location = new Point((int)(DPIAware.DpiRate() * 30), (int)(DPIAware.DpiRate() * 330));
            this.llb_Description.Name = "llb_Description";
            //  設定控制項的大小
            this.llb_Description.Size = new Size((int)(DPIAware.DpiRate() * 670), (int)(DPIAware.DpiRate() * 60));
            //  是否在 tab 順序中包含該控制項
            this.llb_Description.TabStop = false;
            //  註冊按下event的執行方法
            this.llb_Description.LinkClicked += ClickLink;

            //  是否啟用控制項
            this.btn_Previous.Enabled = true;
            //  設定按鈕的文字格式
            this.btn_Previous.Font = MyFont.SemiBold();
            //  設定按鈕在控制項中的位置
            this.btn_Previous.Location = new Point((int)(DPIAware.DpiRate() * 430), (int)(DPIAware.DpiRate() * 452));
            this.btn_Previous.Name = "btn_Previous";
            //  設定按鈕的寬度與高度
            this.btn_Previous.Size = new Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 28));
            this.btn_Previous.TabIndex = 3;
            //  設定按鈕的文字內容
            this.btn_Previous.Text = LocalizedText.Previous;
            //  指定按下按鈕event的執行方法
            this.btn_Previous.OnClickedEvent += btn_Previous_Click;

            //  是否啟用控制項
            this.btn_Next.Enabled = false;
            //  設定按鈕的文字格式
            this.btn_Next.Font = MyFont.SemiBold();
            //  設定按鈕在控制項中的位置
            this.btn_Next.Location = new Point((int)(DPIAware.DpiRate() * 580), (int)(DPIAware.DpiRate() * 452));
            this.btn_Next.Name = "btn_Next";
            //  設定按鈕的寬度與高度
            this.btn_Next.Size = new Size((int)(DPIAware.DpiRate() * 120), (int)(DPIAware.DpiRate() * 28));
            this.btn_Next.TabIndex = 3;
            //  設定按鈕的文字內容
            this.btn_Next.Text = LocalizedText.Next;
            //  指定按下按鈕event的執行方法
            this.btn_Next.OnClickedEvent += btn_Next_Click;

            //  設定控制項的顏色
            this.BackColor = MyColor.BackColor;
            //  設定viewport底質(圖片) 顯示方式
            this.BackgroundImageLayout = ImageLayout.Center;
            //  將直屬於控制項底下的所有子控制項放進集合
            this.Controls.Add(this.lbl_Title);
            //  將直屬於控制項底下的所有子控制項放進集合
            this.Controls.Add(this.pbx_Illustration);
            //  將直屬於控制項底下的所有子控制項放進集合
            this.Controls.Add(this.llb_Description);
            //  將直屬於控制項底下的所有子控制項放進集合
            this.Controls.Add(this.btn_Previous);
            //  將直屬於控制項底下的所有子控制項放進集合
            this.Controls.Add(this.btn_Next);
            //  設定控制項為雙緩衝
            this.DoubleBuffered = true;
            this.Name = "BaseTutorialPanel";
            //  設定控制項的大小
            this.Size = new Size((int)(DPIAware.DpiRate() * 730), (int)(DPIAware.DpiRate() * 500));
            //  結束初始化圖片控制項
            ((ISupportInitialize)this.pbx_Illustration).EndInit();
            //  恢復控制項的配置邏輯
            this.ResumeLayout(false);
        }

        private void ClickLink(object sender, LinkLabelLinkClickedEventArgs e) {
            // Opens the URL stored as the clicked link's LinkData string.
            UtilFuncs.ShowUrl((string)e.Link.LinkData);
        }

        private void btn_Previous_Click() {
            this.mClickNext = false;
            if (this.Previous_Click != null) {
                this.Previous_Click();
            }
        }

        private void btn_Next_Click() {
            this.mClickNext = true;
            if (this.Next_Click != null) {
                this.Next_Click();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    this.DisposeComponents();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }
}
