using System.Drawing;

public partial class ImageResourceManager
{
    /// <summary>
    /// The image of that name from ResourceForm's resources, loaded once and kept; null when the
    /// resources have none of that name.
    /// </summary>
    public static Image TryGetImage(string name)
    {
        lock (mImageManager)
        {
            Image image;
            if (!mImageManager.TryGetValue(name, out image))
            {
                image = mResourceManager.GetObject(name) as Image;
                if (image != null)
                {
                    mImageManager[name] = image;
                }
            }
            return image;
        }
    }
}
