/*
 * Returns the current Windows user's security identifier as a string, and builds that user's
 * SyncAgent folder path under local application data.
 */
using System.Security.Principal;

public class UtilFuncs
{
    public static string GetSID()
    {
        return WindowsIdentity.GetCurrent().User.Value.ToString();
    }

    public static string GetCcdArg()
    {
        return System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\AOP SDK\alririo infra\alririo\SyncAgent";
    }

    public UtilFuncs()
    {
    }
}
