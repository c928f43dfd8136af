/*
 * Holds a resource manager bound to ResourceForm and a dictionary from name to Icon, both static
 * and so shared by every caller.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using pellelia;
/// <summary>
/// 获取icon资源管理器，加载过的资源放在内存中下次可以不必从文件再次加载
/// </summary>
public partial class IconResourceManager
{
    private static ComponentResourceManager mResourceManager = new ComponentResourceManager(typeof(ResourceForm));
    private static Dictionary<string, Icon> mIconManager = new Dictionary<string, Icon>();
}
