/*
 * Looks up an image by name and prefers a variant for high-DPI screens. At a scale rate of exactly
 * 1.5 it asks TryGetImage for the name plus _144, and at exactly 2 for the name plus _200. At any
 * other rate it asks for the plain name. If the variant lookup returns null, it asks again for the
 * plain name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using pellelia;

/// <summary>
/// 获取image资源管理器，加载过的资源放在内存中下次可以不必从文件再次加载
/// </summary>
public partial class ImageResourceManager
{
    private static ComponentResourceManager mResourceManager = new ComponentResourceManager(typeof(ResourceForm));
    private static Dictionary<string, Image> mImageManager = new Dictionary<string, Image>();
    /// <summary>
    /// 请使用DesignerResource.ImageResourceName.xxx来定义imagename
    /// </summary>
    public static System.Drawing.Image GetImage(string name)
    {
        System.Drawing.Image image;
        string imageFullName = name;
        // 用户使用144DPI客户端，此时把图片文件名加上_144后缀
        if (DPIAware.DpiRate() == 1.5)
        {
            imageFullName = name + "_144";
        }//200dpi image
        else if (DPIAware.DpiRate() == 2)
        {
            imageFullName = name + "_200";
        }
        image = TryGetImage(imageFullName);
        // At other rates imageFullName already equals name, so this fallback repeats the same
        // lookup.
        if (image == null)
        {
            image = TryGetImage(name);
        }
        return image;
    }
}
