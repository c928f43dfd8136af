using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace pellelia
{
    public enum ButtonStatus
    {
        Normal,
        Hover,
        Press
    }

    /// <summary>
    /// Text that a panel paints itself in its OnPaint, inside the rectangle Location and Size give.
    /// </summary>
    public class DrawLabel
    {
        public string Text;
        public Font Font = MyFont.Regular();
        public Color ForeColor = MyColor.Black;
        public StringAlignment Alignment = StringAlignment.Near;
        public StringAlignment LineAlignment = StringAlignment.Near;
        public Point Location;
        public Size Size;

        public void Draw(Graphics graphics)
        {
            if (string.IsNullOrEmpty(Text))
                return;
            using (StringFormat format = new StringFormat())
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                format.Alignment = Alignment;
                format.LineAlignment = LineAlignment;
                graphics.DrawString(Text, Font, brush, new RectangleF(Location, Size), format);
            }
        }
    }

    /// <summary>
    /// An image that a panel paints itself, stretched over Location and Size.
    /// </summary>
    public class DrawImage
    {
        public Image Image;
        public Point Location;
        public Size Size;

        public void Draw(Graphics graphics)
        {
            if (Image != null)
                graphics.DrawImage(Image, new Rectangle(Location, Size));
        }

        /// <summary>
        /// Draws the image with its alpha scaled by rate, 0 (invisible) to 1 (opaque).
        /// </summary>
        public void DrawSemiopaque(Graphics graphics, double rate)
        {
            if (Image == null)
                return;
            ColorMatrix matrix = new ColorMatrix();
            matrix.Matrix33 = (float)rate;
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(matrix);
                graphics.DrawImage(Image, new Rectangle(Location, Size), 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, attributes);
            }
        }
    }

    /// <summary>
    /// A painted button of one platform (Android, iOS, Windows) that the tour panels hit-test
    /// with Contains and colour by Status.
    /// </summary>
    public class PlatformButton
    {
        public string Text;
        public ButtonStatus Status = ButtonStatus.Normal;
        public Point Location;
        public Size Size = new Size((int)(DPIAware.DpiRate() * 180), (int)(DPIAware.DpiRate() * 50));

        public bool Contains(Point point)
        {
            return new Rectangle(Location, Size).Contains(point);
        }

        public void Draw(Graphics graphics)
        {
            Color back = Status == ButtonStatus.Press ? MyColor.Green : (Status == ButtonStatus.Hover ? MyColor.LinkColor : MyColor.BackColor);
            Color fore = Status == ButtonStatus.Normal ? MyColor.Black : Color.White;
            Rectangle bounds = new Rectangle(Location, Size);
            using (SolidBrush brush = new SolidBrush(back))
                graphics.FillRectangle(brush, bounds);
            using (Pen pen = new Pen(MyColor.Gray))
                graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            TextRenderer.DrawText(graphics, Text, MyFont.SemiBold(12.0f), bounds, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
