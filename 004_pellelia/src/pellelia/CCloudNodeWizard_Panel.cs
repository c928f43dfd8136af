using System;
using System.Windows.Forms;
using LocalDeviceDiscovery;

/// <summary>
/// The cloud-node wizard that CTabController shows beside the cloud-node manager: the flags and
/// events its callers read, and the wizard steps, which are the cloud-node issue's work.
/// </summary>
public class CCloudNodeWizard_Panel : Panel
{
    public enum MigrateReason
    {
        CCD_SIGNOUT,
        USER_CHANGE_PASSWORD
    }

    public static bool KeepSDDUp { get; set; }
    public static bool KeepVirtualDriveUp { get; set; }

    public event Action OnGoBackMgrEvent;
    public event Action OnCloudNodeConfigured;
    public event Action OnStartConfiguringCloudNode;
    public event Action OnRemoveDeviceLabel;
    public event Action<LocalDeviceInfo> OnLaunchWizardEvent;

    public string connectError = "";

    public bool Configuring { get; set; }
    public bool ResetingNetwork { get; set; }
    public bool NeedToSetupWifi { get; set; }
    public bool NeedToConnectLastProfile { get; set; }
    public bool OutOfIntranet { get; set; }
    public bool WaitingForDeviceToBeAdded { get; set; }
    public bool WaitingForDeviceToBeReset { get; set; }

    public static void BringUpSDD()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public static void BringDownSDD()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public static void BringDownVirtualDrive()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void initWizard(LocalDeviceInfo device, int mode)
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void initWizard(LocalDeviceInfo device, int mode, string account, string password, string localDeviceName)
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void GoBackMgr()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void ShowLoading()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void UpdateCloudPCState()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    public void DisableFinishPanel(bool disable)
    {
        throw new NotImplementedException("[cloud-node]");
    }
}
