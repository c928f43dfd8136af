/*
 * Draws a row of up to three clickable tab labels between image-painted corners and one-pixel
 * dividers, and reports clicks on tabs that are not currently selected. The constructor builds the
 * children, chains them left to right and hides the third tab. Callers then pick the selected tab
 * through the three *Selected methods, which store mState and repaint images and text colours. The
 * shared mouse handlers read mState so the selected tab never takes hover or press styling and
 * never raises OnClickedEvent. mbShowOrbePanel, set by ShowCloudNdMgrBtn, decides whether the
 * middle or the third label sits against the right corner, and that drives the right-corner image
 * choice in layout, selection and hover code.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

public class CTabButton : Panel
{
    public delegate void OnClickedHandler(SelectState state);
    /// <summary>
    /// Public delegate field: null until someone subscribes, so every invocation below checks it
    /// first. It receives the state of the tab that was released, and this control does not change
    /// its own selection on a click; the subscriber must call one of the *Selected methods to move
    /// the highlight.
    /// </summary>
    public OnClickedHandler OnClickedEvent;

    //Controls:
    protected PictureBox pbx_LeftCorner;
    /// <summary>
    /// Children are placed left to right in declaration order. The three labels are the clickable
    /// tabs and share the same four mouse handlers, while the picture boxes only show corner and
    /// divider images.
    /// </summary>
    protected Label lbl_Device;
    protected PictureBox pbx_MiddleLine1;
    protected Label lbl_Control;
    protected PictureBox pbx_MiddleLine2;
    protected Label lbl_Orbe;
    protected PictureBox pbx_RightCorner;

    /// <summary>
    /// The tab currently drawn as selected; a new instance starts at DevicaManager because the
    /// enum's first value is 0.
    /// </summary>
    protected SelectState mState;
    /// <summary>
    /// True when lbl_Orbe and the second divider are visible; it decides which label touches
    /// pbx_RightCorner.
    /// </summary>
    protected bool mbShowOrbePanel;

    /// <summary>
    /// Values follow the label order from left to right, 0 through 2.
    /// </summary>
    public enum SelectState
    {
        DevicaManager = 0,
        ControlPanel,
        CloudNodeManagement
    }

	public CTabButton()
	{
        // Becomes true only after every setup step has run, so the finally block can tell a
        // completed construction from one cut short by an exception.
        bool fError = false;
        try
        {
            pbx_LeftCorner = new PictureBox();
            lbl_Device = new Label();
            pbx_MiddleLine1 = new PictureBox();
            lbl_Control = new Label();
            pbx_MiddleLine2 = new PictureBox();
            lbl_Orbe = new Label();
            pbx_RightCorner = new PictureBox();
            
            // 
            // pbx_LeftCorner
            // 
            this.pbx_LeftCorner.BackgroundImageLayout = ImageLayout.Stretch;
            // Every position and size is multiplied by DPIAware.DpiRate() and truncated to int;
            // for example, at a rate of 1.5 a 203-wide tab becomes 304 pixels (304.5 truncated).
            this.pbx_LeftCorner.Location = new System.Drawing.Point((int)(DPIAware.DpiRate() * 0), (int)(DPIAware.DpiRate() * 0));
            this.pbx_LeftCorner.Name = "pbx_LeftCorner";
            this.pbx_LeftCorner.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 6), (int)(DPIAware.DpiRate() * 27));
            this.pbx_LeftCorner.TabStop = false;
            // 
            // lbl_Device
            // 
            this.lbl_Device.BackgroundImageLayout = ImageLayout.Stretch;
            // Each child is placed at the previous child's Right, so the previous child's Size
            // must already be set before this Location reads it, otherwise the chain would
            // collapse onto the same x.
            this.lbl_Device.Location = new System.Drawing.Point(pbx_LeftCorner.Right, pbx_LeftCorner.Top);
            this.lbl_Device.Name = "lbl_Device";
            this.lbl_Device.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 203), (int)(DPIAware.DpiRate() * 27));
            this.lbl_Device.TabIndex = 1;
            this.lbl_Device.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Device.ForeColor = System.Drawing.Color.FromArgb(255, 90, 90, 90);
            this.lbl_Device.Text = LocalizedText.DeviceMgr;
            // The same handlers serve all three labels and use the sender to tell which tab raised
            // the event.
            this.lbl_Device.MouseUp += new MouseEventHandler(MyMouseUp);
            this.lbl_Device.MouseDown += new MouseEventHandler(MyMouseDown);
            this.lbl_Device.MouseLeave += new System.EventHandler(MyMouseLeave);
            this.lbl_Device.MouseHover += new System.EventHandler(MyMouseHover);
            // 
            // pbx_MiddleLine1
            // 
            this.pbx_MiddleLine1.BackgroundImage = ImageResourceManager.GetImage("tab_line");
            this.pbx_MiddleLine1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbx_MiddleLine1.Location = new System.Drawing.Point(lbl_Device.Right, lbl_Device.Top);
            this.pbx_MiddleLine1.Name = "pbx_MiddleLine1";
            this.pbx_MiddleLine1.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 1), (int)(DPIAware.DpiRate() * 27));
            this.pbx_MiddleLine1.TabStop = false;
            // 
            // lbl_Control
            // 
            this.lbl_Control.BackgroundImageLayout = ImageLayout.Stretch;
            this.lbl_Control.Location = new System.Drawing.Point(pbx_MiddleLine1.Right, pbx_MiddleLine1.Top);
            this.lbl_Control.Name = "lbl_Control";
            this.lbl_Control.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 203), (int)(DPIAware.DpiRate() * 27));
            this.lbl_Control.TabIndex = 2;
            this.lbl_Control.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Control.ForeColor = System.Drawing.Color.FromArgb(255, 90, 90, 90);
            this.lbl_Control.Text = LocalizedText.ControlPanel;
            this.lbl_Control.MouseUp += new MouseEventHandler(MyMouseUp);
            this.lbl_Control.MouseDown += new MouseEventHandler(MyMouseDown);
            this.lbl_Control.MouseLeave += new System.EventHandler(MyMouseLeave);
            this.lbl_Control.MouseHover += new System.EventHandler(MyMouseHover);
            // 
            // pbx_MiddleLine2
            // 
            this.pbx_MiddleLine2.BackgroundImage = ImageResourceManager.GetImage("tab_line");
            this.pbx_MiddleLine2.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbx_MiddleLine2.Location = new System.Drawing.Point(lbl_Control.Right, lbl_Control.Top);
            this.pbx_MiddleLine2.Name = "pbx_MiddleLine2";
            this.pbx_MiddleLine2.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 1), (int)(DPIAware.DpiRate() * 27));
            this.pbx_MiddleLine2.TabStop = false;
            // 
            // lbl_Orbe
            // 
            this.lbl_Orbe.BackgroundImageLayout = ImageLayout.Stretch;
            this.lbl_Orbe.Location = new System.Drawing.Point(pbx_MiddleLine2.Right, pbx_MiddleLine2.Top);
            this.lbl_Orbe.Name = "lbl_Orbe";
            this.lbl_Orbe.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 203), (int)(DPIAware.DpiRate() * 27));
            this.lbl_Orbe.TabIndex = 3;
            this.lbl_Orbe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Orbe.ForeColor = System.Drawing.Color.FromArgb(255, 90, 90, 90);
            this.lbl_Orbe.Text = LocalizedText.OrbeMgr;
            this.lbl_Orbe.MouseUp += new MouseEventHandler(MyMouseUp);
            this.lbl_Orbe.MouseDown += new MouseEventHandler(MyMouseDown);
            this.lbl_Orbe.MouseLeave += new System.EventHandler(MyMouseLeave);
            this.lbl_Orbe.MouseHover += new System.EventHandler(MyMouseHover);
            // 
            // pbx_RightCorner
            // 
            this.pbx_RightCorner.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbx_RightCorner.Location = new System.Drawing.Point(lbl_Orbe.Right, lbl_Orbe.Top);
            this.pbx_RightCorner.Name = "pbx_RightCorner";
            this.pbx_RightCorner.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 6), (int)(DPIAware.DpiRate() * 27));
            this.pbx_RightCorner.TabStop = false;

            // Transparent so the parent's background shows around the corner images.
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pbx_LeftCorner);
            this.Controls.Add(this.lbl_Device);
            this.Controls.Add(this.pbx_MiddleLine1);
            this.Controls.Add(this.lbl_Control);
            this.Controls.Add(this.pbx_MiddleLine2);
            this.Controls.Add(this.lbl_Orbe);
            this.Controls.Add(this.pbx_RightCorner);
            this.Margin = new Padding(0);
            // At a rate of 1 the visible chain is 6+203+1+203+1+203+6 = 623 pixels, so the panel's
            // 630 leaves a small gap after the right corner.
            this.Size = new Size((int)(DPIAware.DpiRate() * 630), (int)(DPIAware.DpiRate() * 27));
            this.FontChanged += new System.EventHandler(this.OnFontChanged);
            // Any resize reapplies the child layout through ShowCloudNdMgrBtn.
            this.SizeChanged += new System.EventHandler(this.MySizeChanged);

            // Starts with the third tab hidden; since mState is still DevicaManager, the right
            // corner gets the normal image. The constructor sets no image on the left corner.
            this.ShowCloudNdMgrBtn(false);
            fError = true;
        }
        finally
        {
            if (!fError)
            {
                // Releases the panel and the children already added when setup threw; the
                // exception still propagates to the caller.
                base.Dispose(true);
            }
        }
	}

    /// <summary>
    /// The device tab touches only the left corner, so the left corner takes the selected image and
    /// the right corner the normal one; the selected tab gets white text and the others grey.
    /// </summary>
    public void DevMgrSelected()
    {
        this.mState = SelectState.DevicaManager;
        pbx_LeftCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_selected_l");
        lbl_Device.BackgroundImage = ImageResourceManager.GetImage("tab_bg_selected");
        lbl_Control.BackgroundImage = ImageResourceManager.GetImage("tab_bg_n");
        lbl_Orbe.BackgroundImage = ImageResourceManager.GetImage("tab_bg_n");
        pbx_RightCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_n_r");
        lbl_Device.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
        lbl_Control.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
        lbl_Orbe.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
    }

    /// <summary>
    /// With the third tab hidden, the control tab is the rightmost label, so the right corner must
    /// show the selected image; otherwise it sits next to lbl_Orbe and stays normal. Refresh forces
    /// an immediate repaint of the whole strip.
    /// </summary>
    public void CtrlPanelSelected()
    {
        this.mState = SelectState.ControlPanel;
        pbx_LeftCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_n_l");
        lbl_Device.BackgroundImage = ImageResourceManager.GetImage("tab_bg_n");
        lbl_Control.BackgroundImage = ImageResourceManager.GetImage("tab_bg_selected");
        lbl_Orbe.BackgroundImage = ImageResourceManager.GetImage("tab_bg_n");
        if(mbShowOrbePanel)
            pbx_RightCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_n_r");
        else
            pbx_RightCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_selected_r");
        lbl_Device.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
        lbl_Control.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
        lbl_Orbe.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);

        this.Refresh();
    }

    /// <summary>
    /// Sets the right corner to selected without checking mbShowOrbePanel, so it assumes the third
    /// tab is visible.
    /// </summary>
    public void CloudNdMgrSelected()
    {
        this.mState = SelectState.CloudNodeManagement;
        pbx_LeftCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_n_l");
        lbl_Device.BackgroundImage = ImageResourceManager.GetImage("tab_bg_n");
        lbl_Control.BackgroundImage = ImageResourceManager.GetImage("tab_bg_n");
        lbl_Orbe.BackgroundImage = ImageResourceManager.GetImage("tab_bg_selected");
        pbx_RightCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_selected_r");
        lbl_Device.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
        lbl_Control.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
        lbl_Orbe.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
    }

    /// <summary>
    /// Reapplies visibility and rebuilds the left-to-right chain. When hidden, the right corner
    /// follows lbl_Control directly, giving 6+203+1+203+6 = 419 pixels at a rate of 1 instead of
    /// 623.
    /// </summary>
    public void ShowCloudNdMgrBtn(bool show)
    {
        this.mbShowOrbePanel = show;
        pbx_MiddleLine2.Visible = show;
        lbl_Orbe.Visible = this.mbShowOrbePanel;
        if (mbShowOrbePanel)
        {
            lbl_Device.Location = new System.Drawing.Point(pbx_LeftCorner.Right, pbx_LeftCorner.Top);
            pbx_MiddleLine1.Location = new System.Drawing.Point(lbl_Device.Right, lbl_Device.Top);
            lbl_Control.Location = new System.Drawing.Point(pbx_MiddleLine1.Right, pbx_MiddleLine1.Top);
            pbx_MiddleLine2.Location = new System.Drawing.Point(lbl_Control.Right, lbl_Control.Top); ;
            lbl_Orbe.Location = new System.Drawing.Point(pbx_MiddleLine2.Right, pbx_MiddleLine2.Top);
            pbx_RightCorner.Location = new System.Drawing.Point(lbl_Orbe.Right, lbl_Orbe.Top);

            // Here lbl_Orbe is adjacent to the right corner, so only its selection lights that
            // corner.
            if (mState == SelectState.CloudNodeManagement)
                pbx_RightCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_selected_r");
            else
                pbx_RightCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_n_r");
        }
        else
        {
            lbl_Device.Location = new System.Drawing.Point(pbx_LeftCorner.Right, pbx_LeftCorner.Top);
            pbx_MiddleLine1.Location = new System.Drawing.Point(lbl_Device.Right, lbl_Device.Top);
            lbl_Control.Location = new System.Drawing.Point(pbx_MiddleLine1.Right, pbx_MiddleLine1.Top);
            // Skips the second divider and lbl_Orbe, which are invisible in this branch.
            pbx_RightCorner.Location = new System.Drawing.Point(lbl_Control.Right, lbl_Control.Top);

            // Here lbl_Control is adjacent to the right corner, so its selection lights that
            // corner.
            if (mState == SelectState.ControlPanel)
                pbx_RightCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_selected_r");
            else
                pbx_RightCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_n_r");
        }
    }

    /// <summary>
    /// Toggles only the first two tabs and leaves lbl_Orbe's enabled state unchanged. A disabled
    /// label gets no mouse input, so those tabs stop reacting to hover and clicks.
    /// </summary>
    public void EnableAlririoCloudPage(bool enable)
    {
        lbl_Device.Enabled = enable;
        lbl_Control.Enabled = enable;
    }

    #region"Internal functions"

    protected void MyMouseDown(object sender, MouseEventArgs e)
    {
        // The cast relies on these handlers being attached only to the three labels.
        Label Target = (Label)sender;
        // Each case ignores the label that is already selected, so the selected tab keeps its
        // selected look while pressed.
        switch (mState)
        {
            case SelectState.DevicaManager:
                if (Target != lbl_Device)
                {
                    this.ButtonIsPressed(Target);
                }
                break;

            case SelectState.ControlPanel:
                if (Target != lbl_Control)
                {
                    this.ButtonIsPressed(Target);
                }
                break;

            case SelectState.CloudNodeManagement:
                if (Target != lbl_Orbe)
                {
                    this.ButtonIsPressed(Target);
                }
                break;
        }
    }

    /// <summary>
    /// Raises OnClickedEvent with the state of the released label unless it is the selected one.
    /// For example, with mState at ControlPanel, releasing lbl_Device raises DevicaManager. The
    /// final else maps any label other than lbl_Device or lbl_Control to CloudNodeManagement.
    /// </summary>
    protected void MyMouseUp(object sender, MouseEventArgs e)
    {
        Label Target = (Label)sender;
        switch (mState)
        {
            case SelectState.DevicaManager:
                if (Target != lbl_Device)
                {
                    if (Target == lbl_Device && OnClickedEvent != null)
                        OnClickedEvent(CTabButton.SelectState.DevicaManager);
                    else if (Target == lbl_Control && OnClickedEvent != null)
                        OnClickedEvent(CTabButton.SelectState.ControlPanel);
                    else if (OnClickedEvent != null)
                        OnClickedEvent(CTabButton.SelectState.CloudNodeManagement);
                }
                break;

            case SelectState.ControlPanel:
                if (Target != lbl_Control)
                {
                    if (Target == lbl_Device && OnClickedEvent != null)
                        OnClickedEvent(CTabButton.SelectState.DevicaManager);
                    else if (Target == lbl_Control && OnClickedEvent != null)
                        OnClickedEvent(CTabButton.SelectState.ControlPanel);
                    else if (OnClickedEvent != null)
                        OnClickedEvent(CTabButton.SelectState.CloudNodeManagement);
                }
                break;

            case SelectState.CloudNodeManagement:
                if (Target != lbl_Orbe)
                {
                    if (Target == lbl_Device && OnClickedEvent != null)
                        OnClickedEvent(CTabButton.SelectState.DevicaManager);
                    else if (Target == lbl_Control && OnClickedEvent != null)
                        OnClickedEvent(CTabButton.SelectState.ControlPanel);
                    else if (OnClickedEvent != null)
                        OnClickedEvent(CTabButton.SelectState.CloudNodeManagement);
                }
                break;
        }       
    }

    /// <summary>
    /// Applies the hover look to any tab except the selected one, which keeps its selected images.
    /// </summary>
    protected void MyMouseHover(object sender, EventArgs e)
    {
        Label Target = (Label)sender;
        switch (mState)
        {
            case SelectState.DevicaManager:
                if (Target != lbl_Device)
                {
                    this.ButtonIsHovered(Target);
                }
                break;

            case SelectState.ControlPanel:
                if (Target != lbl_Control)
                {
                    this.ButtonIsHovered(Target);
                }
                break;

            case SelectState.CloudNodeManagement:
                if (Target != lbl_Orbe)
                {
                    this.ButtonIsHovered(Target);
                }
                break;
        }
    }

    /// <summary>
    /// Restores the normal look when the pointer leaves a non-selected tab, which also clears a
    /// pressed look left after MouseUp.
    /// </summary>
    protected void MyMouseLeave(object sender, EventArgs e)
    {
        Label Target = (Label)sender;
        switch (mState)
        {
            case SelectState.DevicaManager:
                if (Target != lbl_Device)
                {
                    this.ButtonIsNormal(Target);
                }
                break;

            case SelectState.ControlPanel:
                if (Target != lbl_Control)
                {
                    this.ButtonIsNormal(Target);
                }
                break;

            case SelectState.CloudNodeManagement:
                if (Target != lbl_Orbe)
                {
                    this.ButtonIsNormal(Target);
                }
                break;
        }
    }

    /// <summary>
    /// Rebuilds the layout from the stored visibility flag, so a resize cannot leave the children
    /// out of their chain.
    /// </summary>
    protected void MySizeChanged(object sender, EventArgs e)
    {
        ShowCloudNdMgrBtn(mbShowOrbePanel);
    }

    /// <summary>
    /// The labels get the panel's font whenever it changes, so setting Font on the panel styles all
    /// three tabs.
    /// </summary>
    protected void OnFontChanged(object sender, EventArgs e)
    {
        lbl_Device.Font = this.Font;
        lbl_Control.Font = this.Font;
        lbl_Orbe.Font = this.Font;
    }

    /// <summary>
    /// Corner images follow the label next to them. lbl_Device always touches the left corner.
    /// lbl_Control touches the right corner only when the third tab is hidden, and lbl_Orbe touches
    /// it whenever shown; the label's own background always changes.
    /// </summary>
    protected void ButtonIsHovered(Label target)
    {
        if (target == lbl_Device)
            pbx_LeftCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_h_l");
        else if (target == lbl_Control)
        {
            if(!mbShowOrbePanel)
                pbx_RightCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_h_r");
        }
        else if (target == lbl_Orbe)
            pbx_RightCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_h_r");
        
        target.BackgroundImage = ImageResourceManager.GetImage("tab_bg_h");
    }

    /// <summary>
    /// Uses the same adjacency rules as ButtonIsHovered, with the pressed images.
    /// </summary>
    protected void ButtonIsPressed(Label target)
    {
        if (target == lbl_Device)
            pbx_LeftCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_p_l");
        else if (target == lbl_Control)
        {
            if (!mbShowOrbePanel)
                pbx_RightCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_p_r");
        }
        else if (target == lbl_Orbe)
            pbx_RightCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_p_r");

        target.BackgroundImage = ImageResourceManager.GetImage("tab_bg_p");
    }

    /// <summary>
    /// Uses the same adjacency rules as ButtonIsHovered, with the normal images; the shared right
    /// corner is reset even if the other tab next to it is selected.
    /// </summary>
    protected void ButtonIsNormal(Label target)
    {
        if (target == lbl_Device)
            pbx_LeftCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_n_l");
        else if (target == lbl_Control)
        {
            if (!mbShowOrbePanel)
                pbx_RightCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_n_r");
        }
        else if (target == lbl_Orbe)
            pbx_RightCorner.BackgroundImage = ImageResourceManager.GetImage("tab_corner_n_r");

        target.BackgroundImage = ImageResourceManager.GetImage("tab_bg_n");
    }

    #endregion
}
