/*
 * A WinForms control that paints its own horizontal progress bar. The frame comes from the system
 * progress bar renderer when it is supported, otherwise from a gray outline. The filled part is a
 * gradient with a translucent shadow over its lower half. Setting Maximum or Value rebuilds the
 * cached brushes through updateBrush and invalidates the control, so OnPaint only reuses them.
 * Above 95% of Maximum the colors switch from green to red.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

public class CustomProgressBar : Control {
    private int mMaximum;
    private int mValue;
    private SolidBrush mShadowBrush;
    private ColorBlend mNormalColor;
    private ColorBlend mWarningColor;
    private Color mNormalShadowColor;
    private Color mWarningShadowColor;
    private LinearGradientBrush mGradientBrush;

    public CustomProgressBar()
        : base() {
        try {
            mMaximum = 0;
            mValue = 0;
            this.SetStyle(ControlStyles.UserPaint, true);

            //Green normal bar
            mNormalColor = new ColorBlend();
            mNormalColor.Colors = new Color[] { Color.FromArgb(155, 236, 163), Color.FromArgb(197, 250, 201), Color.FromArgb(155, 236, 163) };
            mNormalColor.Positions = new float[] { 0.0f, 0.5f, 1.0f };

            //Green normal shadow
            mNormalShadowColor = Color.FromArgb(180, 10, 188, 39);

            //Red warning bar
            mWarningColor = new ColorBlend();
            mWarningColor.Colors = new Color[] { Color.FromArgb(255, 139, 139), Color.FromArgb(255, 170, 170), Color.FromArgb(255, 139, 139) };
            mWarningColor.Positions = new float[] { 0.0f, 0.5f, 1.0f };

            //Red warning shadow
            mWarningShadowColor = Color.FromArgb(180, 208, 0, 0);

            updateBrush();
        } catch {
            // If building the brushes fails, the half-built control is disposed before the
            // exception propagates.
            this.Dispose(true);
            throw;
        }
    }

    public int Maximum {
        get {
            return mMaximum;
        }
        set {
            if (value != mMaximum) {
                mMaximum = value;
                updateBrush();
                this.Invalidate();
            }
        }
    }
    public int Value {
        get {
            return mValue;
        }
        set {
            // Values above the current Maximum are ignored without error, so raise Maximum before
            // setting a larger Value.
            if (value <= Maximum && value != mValue) {
                mValue = value;
                updateBrush();
                this.Invalidate();
            }
        }
    }

    protected override void OnPaint(PaintEventArgs e) {
        double per = (double)Value / (double)Maximum;
        Rectangle rect = this.ClientRectangle;

        // The filled width is the client width scaled by the ratio, minus 2 for the frame; for
        // width 202 and 50 of 100 it is 101 - 2 = 99.
        rect.Width = (int)(rect.Width * per) - 2;

        //Main rectangle
        if (ProgressBarRenderer.IsSupported) {
            Rectangle bounds = this.ClientRectangle;
            ProgressBarRenderer.DrawHorizontalBar(e.Graphics, bounds);
        } else {
            e.Graphics.DrawRectangle(System.Drawing.Pens.Gray, 0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
        }

        rect.Height = Height - 2;


        e.Graphics.FillRectangle(mGradientBrush, 1, 1, rect.Width, rect.Height);

        int odd = (rect.Height) % 2;

        // The shadow starts halfway down and absorbs the odd pixel; for rect.Height 17 it starts
        // at 9 with height 8 + 1 = 9, ending at 18 like the bar.
        e.Graphics.FillRectangle(mShadowBrush, 1, rect.Height / 2 + 1, rect.Width, (rect.Height / 2) + odd);
    }

    private void updateBrush() {
        bool warning = false;
        Rectangle rect = this.ClientRectangle;

        // Before the control has a size, a 200 by 20 rectangle is used so that the gradient brush
        // gets a non-empty area.
        if (rect.Width <= 0 || rect.Height <= 0) {
            rect.Width = 200;
            rect.Height = 20;
        }

        if (Value != 0 && Maximum != 0) {
            double per = (double)Value / (double)Maximum;
            rect.Width = (int)(rect.Width * per) - 2;
            // The warning colors apply only above 0.95, so 96 of 100 is red and 95 of 100 stays
            // green.
            if (((double)Value / (double)Maximum) > 0.95) {
                warning = true;
            }
        }

        if (rect.Width <= 0) {
            rect.Width = 1;
        }

        Color gradientColor = Color.Green;
        Color startColor = Color.Green;
        // The two green end colors are replaced by the InterpolationColors blend below, giving a
        // horizontal gradient that is lighter in the middle of the filled width.
        LinearGradientBrush gradientBrush = new LinearGradientBrush(rect, startColor, gradientColor, 0.0f);
        this.mGradientBrush = gradientBrush;

        if (warning) {
            gradientBrush.InterpolationColors = this.mWarningColor;
            this.mShadowBrush = new SolidBrush(this.mWarningShadowColor);
        } else {
            gradientBrush.InterpolationColors = this.mNormalColor;
            this.mShadowBrush = new SolidBrush(this.mNormalShadowColor);
        }
    }
}
