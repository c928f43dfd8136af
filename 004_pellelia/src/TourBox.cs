/*
 * Paints a clickable panel as a three-part skinned button with an optional icon, a title and a
 * description, and passes clicks on to a caller-supplied delegate. Mouse handlers move one shared
 * state field between normal, hover and press, and each calls Invalidate so that OnPaint redraws
 * with the matching skin. OnPaint draws the middle strip first, then the left and right end caps
 * over its edges, then the icon and the two text blocks on top. Every offset and size is a design
 * pixel value multiplied by DPIAware.DpiRate(), so the layout grows with display scaling.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Forms;

public class TourBox : Panel
{
    private Image _icon = default(Image);
    private string _title = default(string);
    private string _description = default(string);
    /// <summary>
    /// Public delegate field that is run on Click only when it is non-null; when it is left null,
    /// clicks only change the skin.
    /// </summary>
    public Action Tour_Click = default(Action);

    enum ButtonStatus
    {
        Normal,
        Hover,
        Press
    }

    /// <summary>
    /// Read by all three Draw*Image methods to choose the resource name: no suffix for Normal, "_f"
    /// for Hover and "_p" for Press.
    /// </summary>
    private ButtonStatus mStatus;

    #region Constructors
    public TourBox()
    {
        this.BackColor = MyColor.BackColor;
        this.DoubleBuffered = true;
        this.Margin = new Padding(0, 0, 0, 0);
        this.Name = "TourBox";
        this.Padding = new Padding(0, 0, 0, 0);
        // Design size 470x79 scaled and truncated; at a rate of 1.5 this gives 705x118, because
        // 118.5 is cut down to 118.
        this.Size = new System.Drawing.Size((int)(DPIAware.DpiRate() * 470), (int)(DPIAware.DpiRate() * 79));
        this.Click += new EventHandler(TourBox_Click);
        this.MouseDown += new MouseEventHandler(TourBox_MouseDown);
        this.MouseEnter += new EventHandler(TourBox_MouseEnter);
        this.MouseLeave += new EventHandler(TourBox_MouseLeave);
        this.MouseUp += new MouseEventHandler(TourBox_MouseUp);
        mStatus = ButtonStatus.Normal;
    }
    #endregion

    #region Properties

    public Image Icon
    {
        get { return _icon; }
        set { _icon = value; }
    }

    public string Title
    {
        get { return _title; }
        set { _title = value; }
    }

    public string Description
    {
        get { return _description; }
        set { _description = value; }
    }

    #endregion

    #region Methods
    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics g = e.Graphics;
        // The order matters: the caps must come after the middle strip so they cover its ends, and
        // the icon and text come last so no skin image hides them.
        DrawMiddleImage(g);
        DrawLeftImage(g);
        DrawRightImage(g);
        DrawIcon(g);
        DrawTitle(g);
        DrawDescription(g);
    }
    #endregion

    #region Events
    private void TourBox_MouseDown(object o, MouseEventArgs e)
    {
        mStatus = ButtonStatus.Press;
        this.Invalidate();
    }

    private void TourBox_MouseEnter(object o, EventArgs e)
    {
        // Entering while a button is still held keeps the Press skin instead of falling back to
        // Hover.
        if (mStatus != ButtonStatus.Press)
        {
            mStatus = ButtonStatus.Hover;
            this.Invalidate();
        }
    }

    private void TourBox_MouseLeave(object o, EventArgs e)
    {
        // Leaving resets the state to Normal in every case, including during a press.
        mStatus = ButtonStatus.Normal;
        this.Invalidate();
    }

    private void TourBox_MouseUp(object o, MouseEventArgs e)
    {
        // After any release the state becomes Hover, whatever state it was in before.
        mStatus = ButtonStatus.Hover;
        this.Invalidate();
    }

    private void TourBox_Click(object o, EventArgs e)
    {
        if (this.Tour_Click != null)
        {
            Tour_Click();
        }
    }
    #endregion

    #region Private Methods
    private void DrawMiddleImage(Graphics graphics)
    {
        string imageResource = "tour_btn_mid";
        string imageResource1 = imageResource;
        switch (mStatus)
        {

            case ButtonStatus.Normal:
                imageResource1 = imageResource;
                break;
            case ButtonStatus.Hover:
                imageResource1 = "tour_btn_mid_f";
                break;
            case ButtonStatus.Press:
                imageResource1 = "tour_btn_mid_p";
                break;
        }
        Image img = ImageResourceManager.GetImage(imageResource1);
        // The strip is inset by 8 scaled pixels on each side; at rate 1 with Width 470 it covers x
        // 8 to 462, which is 454 wide. At rate 1 it takes the control's height, and otherwise the
        // image's own pixel height.
        Point imageStartLocation = new Point((int)(DPIAware.DpiRate() * 8), (int)(DPIAware.DpiRate() * 0));
        Size imageSize = new Size((int)(this.Width - DPIAware.DpiRate() * 16), DPIAware.DpiRate() == 1 ? (int)this.Height : img.Height);
        ImageAttributes imgAttr = new ImageAttributes();
        // Mirrored tiling makes the stretched image's edge pixels sample mirrored copies of the
        // image rather than empty space, which avoids faded borders.
        imgAttr.SetWrapMode(WrapMode.TileFlipXY);

        if (mStatus == ButtonStatus.Hover)
        {
            // In hover the inset shrinks to 6 per side; at rate 1 with Width 470 the strip runs
            // from x 6 to 464, which is 458 wide.
            imageStartLocation = new Point((int)(DPIAware.DpiRate() * 6), (int)(DPIAware.DpiRate() * 0));
            imageSize = new Size((int)(this.Width - DPIAware.DpiRate() * 12), DPIAware.DpiRate() == 1 ? (int)this.Height : (int)img.Height);
        }
        Rectangle destRect = new Rectangle(imageStartLocation, imageSize);
        graphics.DrawImage(img, destRect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttr);
    }

    private void DrawLeftImage(Graphics graphics)
    {
        string imageResource = "tour_btn_left";
        string imageResource1 = imageResource;
        switch (mStatus)
        {

            case ButtonStatus.Normal:
                imageResource1 = imageResource;
                break;
            case ButtonStatus.Hover:
                imageResource1 = "tour_btn_left_f";
                break;
            case ButtonStatus.Press:
                imageResource1 = "tour_btn_left_p";
                break;
        }
        Image img = ImageResourceManager.GetImage(imageResource1);
        Point imageStartLocation = new Point((int)(DPIAware.DpiRate() * 0), (int)(DPIAware.DpiRate() * 0));
        // The cap is drawn at the image's natural pixel size at the top-left corner and is not
        // stretched to the control's height.
        Size imageSize = img.Size;
        Rectangle destRect = new Rectangle(imageStartLocation, imageSize);
        ImageAttributes imgAttr = new ImageAttributes();
        imgAttr.SetWrapMode(WrapMode.TileFlipXY);
        graphics.DrawImage(img, destRect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttr);
    }

    private void DrawRightImage(Graphics graphics)
    {
        string imageResource = "tour_btn_right";
        string imageResource1 = imageResource;
        switch (mStatus)
        {

            case ButtonStatus.Normal:
                imageResource1 = imageResource;
                break;
            case ButtonStatus.Hover:
                imageResource1 = "tour_btn_right_f";
                break;
            case ButtonStatus.Press:
                imageResource1 = "tour_btn_right_p";
                break;
        }
        Image img = ImageResourceManager.GetImage(imageResource1);
        // Placed where the middle strip ends, at Width minus 8 scaled pixels, or minus 6 in hover,
        // and drawn at natural size.
        Point imageStartLocation = new Point((int)(this.Width - DPIAware.DpiRate() * 8), (int)(DPIAware.DpiRate() * 0));
        Size imageSize = img.Size;
        ImageAttributes imgAttr = new ImageAttributes();
        imgAttr.SetWrapMode(WrapMode.TileFlipXY);
        if (mStatus == ButtonStatus.Hover)
        {
            imageStartLocation = new Point((int)(this.Width - DPIAware.DpiRate() * 6), (int)(DPIAware.DpiRate() * 0));
        }
        Rectangle destRect = new Rectangle(imageStartLocation, imageSize);
        graphics.DrawImage(img, destRect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttr);
    }

    private void DrawIcon(Graphics graphics)
    {
        // With no icon set, the left area stays plain skin.
        if (Icon != null)
        {
            Point imageStartLocation = new Point((int)(DPIAware.DpiRate() * 20), (int)(DPIAware.DpiRate() * 12));
            // A 53x53 square at (20,12) in design pixels, so it sits 13 pixels above the 79-pixel
            // design bottom.
            Size imageSize = new Size((int)(DPIAware.DpiRate() * 53), (int)(DPIAware.DpiRate() * 53));
            Rectangle destRect = new Rectangle(imageStartLocation, imageSize);
            graphics.DrawImage(Icon, destRect);
        }
    }

    private void DrawTitle(Graphics graphics)
    {
        if (Title != null)
        {
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            Font imageFont = MyFont.SemiBold(12);
            SolidBrush imageBrush = new SolidBrush(MyColor.Black);
            // The title box starts at x 90, to the right of the icon's end at 73, and is 372 wide;
            // DrawString with a layout rectangle wraps and clips the text to this box.
            Point imageStartLocation = new Point((int)(DPIAware.DpiRate() * 90), (int)(DPIAware.DpiRate() * 8));
            Size imageSize = new Size((int)(DPIAware.DpiRate() * 372), (int)(DPIAware.DpiRate() * 20));
            Rectangle textSizingRect = new Rectangle(imageStartLocation, imageSize);
            // Rectangle converts implicitly to RectangleF, which this DrawString overload needs.
            RectangleF imageSizeF = textSizingRect;
            graphics.DrawString(Title, imageFont, imageBrush, imageSizeF);
        }
    }

    private void DrawDescription(Graphics graphics)
    {
        if (Description != null)
        {
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            Font imageFont = MyFont.Regular();
            SolidBrush imageBrush = new SolidBrush(MyColor.Black);
            // Starts at y 29, just below the title box, which ends at 8+20=28; with a height of 50
            // it reaches 79, the control's design height.
            Point imageStartLocation = new Point((int)(DPIAware.DpiRate() * 90), (int)(DPIAware.DpiRate() * 29));
            Size imageSize = new Size((int)(DPIAware.DpiRate() * 372), (int)(DPIAware.DpiRate() * 50));
            Rectangle textSizingRect = new Rectangle(imageStartLocation, imageSize);
            RectangleF imageSizeF = textSizingRect;
            graphics.DrawString(Description, imageFont, imageBrush, imageSizeF);
        }
    }
    #endregion
}
