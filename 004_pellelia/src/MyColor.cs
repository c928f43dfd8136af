/*
 * Supplies the UI's fixed palette as static properties. Each get builds a new, fully opaque Color
 * from fixed RGB values, so no state is shared.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

public class MyColor
{
    public MyColor()
    {
    }

    public static Color ActiveLinkColor { get { return Color.FromArgb(174, 226, 55); } }
    public static Color Black { get { return Color.FromArgb(70, 70, 70); } }
    public static Color BackColor { get { return Color.FromArgb(253, 253, 253); } }
    public static Color Gray { get { return Color.FromArgb(174, 174, 174); } }
    public static Color Green { get { return Color.FromArgb(145, 175, 80); } }
    public static Color LinkColor { get { return Color.FromArgb(136, 186, 2); } }
    public static Color VisitedLinkColor { get { return Color.FromArgb(102, 146, 0); } }
}
