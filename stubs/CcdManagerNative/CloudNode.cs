// Stands in for the storage-node and cloud-PC part of CcdManagerNative (see CcdManagerNative.cs):
// the account's storage nodes (this PC registers itself at sign-in; a cloud node is registered
// when the wizard configures it) and which of them is the cloud PC. The cloud keeps them as the
// flags storageNode and psn (the cloud PC) of the devices' files, cloud/devices/<id>.
using System.Linq;

public unsafe partial struct CcdManagerNative
{
    /// <summary>Sets a device's storage-node flags; the device must be the signed-in user's.</summary>
    private static int SetNode(long id, bool storageNode, bool psn)
    {
        Record device;
        int res = Owned(id, out device);
        if (res == 0)
        {
            device["storageNode"] = storageNode ? "1" : "0";
            device["psn"] = psn ? "1" : "0";
            device.Save();
        }
        return res;
    }

    /// <summary>The signed-in user's cloud PCs.</summary>
    private static long[] CloudPCs()
    {
        return Devices(Ccd().Get("user")).Where(d => d.Flag("psn")).Select(d => d.Id).ToArray();
    }

    public static bool isRegisteredStorageNode(CcdManagerNative* self)
    {
        return isStorageNode(self, (ulong)Of(self).LocalDeviceId);
    }

    public static int setStorageNode(CcdManagerNative* self)
    {
        return SetNode(Of(self).LocalDeviceId, true, isLocalDevicePSNEnabled(self));
    }

    public static int removeStorageNode(CcdManagerNative* self, ulong deviceId)
    {
        return isStorageNode(self, deviceId) ? SetNode((long)deviceId, false, false) : -1;
    }

    public static int removeStorageNode(CcdManagerNative* self)
    {
        return removeStorageNode(self, (ulong)Of(self).LocalDeviceId);
    }

    public static bool isStorageNode(CcdManagerNative* self, ulong cloudNodeId)
    {
        return OwnDevice(Ccd(), (long)cloudNodeId).Flag("storageNode");
    }

    public static int setPSNEnabled(CcdManagerNative* self, bool enable, ulong deviceId)
    {
        return SetNode((long)deviceId, true, enable);
    }

    public static int setPSNEnabled(CcdManagerNative* self, bool enable)
    {
        return setPSNEnabled(self, enable, (ulong)Of(self).LocalDeviceId);
    }

    public static bool isLocalDevicePSNEnabled(CcdManagerNative* self)
    {
        return OwnDevice(Ccd(), Of(self).LocalDeviceId).Flag("psn");
    }

    /// <summary>The cloud PC when it is another device than this one, else 0.</summary>
    public static ulong isThereAnotherCloudPC(CcdManagerNative* self)
    {
        return (ulong)CloudPCs().FirstOrDefault(id => id != Of(self).LocalDeviceId);
    }

    public static int getPCNum(CcdManagerNative* self)
    {
        return CloudPCs().Length;
    }

    public static long getPCID(CcdManagerNative* self, int index)
    {
        return CloudPCs().ElementAtOrDefault(index);
    }
}
