using System.Drawing;
using System.Windows.Forms;

public partial class WaitingDialog
{
    /// <summary>
    /// The dialog's picture fills the Lime-keyed form behind the overlay.
    /// </summary>
    private void SetBackgroundImage()
    {
        this.BackgroundImage = ImageResourceManager.GetImage(mBackgroundImageName);
        this.BackgroundImageLayout = ImageLayout.Stretch;
    }
}
