namespace pellelia
{
    public partial class DevicePanel : System.Windows.Forms.Panel
    {
    }
}
