// Stands in for the maker's LocalDeviceDiscovery assembly (mDNS discovery of cloud nodes on the
// local network, and the Wi-Fi connection to them): the members pellelia calls.
using System;
using System.Collections.Generic;

namespace LocalDeviceDiscovery
{
    public enum LocalDeviceDiscoveryConnectResult
    {
        RESULT_OK,
        RESULT_DELAY,
        RESULT_ERROR,
        RESULT_ERROR_NO_WLAN_PROFILE,
        RESULT_ERROR_BAND_NOT_SUPPORT,
        RESULT_ERROR_SECURITY_NOT_SUPPORT,
        RESULT_ERROR_NO_DHCP_SUPPORT,
        RESULT_ERROR_CONNECT_FAIL,
        RESULT_ERROR_MDNS_TIMEOUT
    }

    public class Device
    {
        public string UUID;
    }

    public class LocalDeviceInfo : Device
    {
        public long DeviceID;
        public uint Notification;
        public string LastConnectedProfile;
        public LocalDevice.MDnsDevice MDnsDevice;
    }

    public class LocalDeviceDiscoveryEventArgs : EventArgs
    {
        public LocalDeviceDiscoveryEventArgs(LocalDeviceInfo device)
        {
            Device = device;
        }

        public LocalDeviceInfo Device;
    }

    public class LocalDeviceConnectResultEventArgs : EventArgs
    {
        public LocalDeviceInfo Device;
        public LocalDeviceDiscoveryConnectResult Result;
    }

    public class LocalDeviceRequestWLanProfileEventArgs : EventArgs
    {
        public Guid WLanInterfaceGuid;
        public string ProfileXML;
    }

    public class LocalDeviceDiscovery
    {
        public event EventHandler<LocalDeviceConnectResultEventArgs> DeviceConnectionResultNotify;
        public event EventHandler<LocalDeviceRequestWLanProfileEventArgs> RequestWLanProfile;

        private List<LocalDeviceInfo> mDevices = new List<LocalDeviceInfo>();

        /// <summary>
        /// The cloud nodes discovered so far; none until discovery reports one.
        /// </summary>
        public IEnumerable<LocalDeviceInfo> GetDeviceList()
        {
            return mDevices;
        }

        public void UpdateMDnsDeviceList(List<LocalDevice.MDnsDevice> devices)
        {
            throw new NotImplementedException("[cloud-node]");
        }

        public LocalDeviceDiscoveryConnectResult Connect(string uuid, bool force)
        {
            throw new NotImplementedException("[cloud-node]");
        }

        public void ConnectLastWLanProfile(string uuid, bool force)
        {
            throw new NotImplementedException("[cloud-node]");
        }

        public void StopForceProbe()
        {
            throw new NotImplementedException("[cloud-node]");
        }
    }
}

namespace LocalDevice
{
    /// <summary>
    /// A device the CCD found on the local network by mDNS.
    /// </summary>
    public class MDnsDevice
    {
        public string IPv4Address;
        public string IPv6Address;
    }
}
