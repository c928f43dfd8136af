using System.Drawing;

public partial class IconResourceManager
{
    /// <summary>
    /// The icon of that name from ResourceForm's resources, loaded once and kept; null when the
    /// resources have none of that name.
    /// </summary>
    public static Icon GetIcon(string name)
    {
        lock (mIconManager)
        {
            Icon icon;
            if (!mIconManager.TryGetValue(name, out icon))
            {
                icon = mResourceManager.GetObject(name) as Icon;
                if (icon != null)
                {
                    mIconManager[name] = icon;
                }
            }
            return icon;
        }
    }
}
