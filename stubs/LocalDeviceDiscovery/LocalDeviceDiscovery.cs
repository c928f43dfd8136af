// Stands in for the maker's LocalDeviceDiscovery assembly (mDNS discovery of cloud nodes on the
// local network, and the Wi-Fi connection to them): the members pellelia calls. The network is
// a file of nodes (see LocalDeviceDiscovery); a node answers where its address takes a TCP
// connection (the web servers' stand-in serves its PHP API there).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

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

    /// <summary>
    /// The cloud nodes on the network, as the file LocalDevices.txt in the SyncAgent folder tells
    /// them, one a line: UUID, device ID, notification bits (hex), the address (host:port) where
    /// the node answers on this network or "-", and the address it answers at once this PC has
    /// joined its own Wi-Fi, or "-". The file is read again every two seconds; a node that comes,
    /// goes or changes is notified.
    /// </summary>
    public class LocalDeviceDiscovery
    {
        public event EventHandler<LocalDeviceConnectResultEventArgs> DeviceConnectionResultNotify;
        public event EventHandler<LocalDeviceRequestWLanProfileEventArgs> RequestWLanProfile;
        public event EventHandler<LocalDeviceDiscoveryEventArgs> DeviceAdded;
        public event EventHandler<LocalDeviceDiscoveryEventArgs> DeviceRemoved;
        public event EventHandler<LocalDeviceDiscoveryEventArgs> DeviceUpdated;

        public static readonly string DeviceFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
            + @"\AOP SDK\alririo infra\alririo\SyncAgent\LocalDevices.txt";

        private List<LocalDeviceInfo> mDevices = new List<LocalDeviceInfo>();
        private Dictionary<string, string> mApAddresses = new Dictionary<string, string>();
        private Timer mProbe;
        private bool mForceProbe;

        public LocalDeviceDiscovery()
        {
            Probe(null);
            mProbe = new Timer(Probe, null, 2000, 2000);
        }

        /// <summary>
        /// The cloud nodes discovered so far.
        /// </summary>
        public IEnumerable<LocalDeviceInfo> GetDeviceList()
        {
            lock (mDevices)
                return mDevices.ToArray();
        }

        private void Probe(object state)
        {
            var found = new List<LocalDeviceInfo>();
            var ap = new Dictionary<string, string>();
            if (File.Exists(DeviceFile))
                foreach (string line in File.ReadAllLines(DeviceFile))
                {
                    string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (f.Length < 5)
                        continue;
                    found.Add(new LocalDeviceInfo
                    {
                        UUID = f[0], DeviceID = long.Parse(f[1]), Notification = Convert.ToUInt32(f[2], 16),
                        MDnsDevice = f[3] == "-" ? null : new LocalDevice.MDnsDevice { IPv4Address = f[3] },
                    });
                    ap[f[0]] = f[4] == "-" ? null : f[4];
                }
            var events = new List<KeyValuePair<EventHandler<LocalDeviceDiscoveryEventArgs>, LocalDeviceInfo>>();
            lock (mDevices)
            {
                foreach (LocalDeviceInfo device in found)
                {
                    LocalDeviceInfo old = mDevices.Find(d => d.UUID == device.UUID);
                    if (old != null)
                        device.LastConnectedProfile = old.LastConnectedProfile;
                    if (old == null)
                        events.Add(Pair(DeviceAdded, device));
                    else if (old.DeviceID != device.DeviceID || old.Notification != device.Notification || Address(old) != Address(device))
                        events.Add(Pair(DeviceUpdated, device));
                    else
                        continue;
                    mDevices.Remove(old);
                    mDevices.Add(device);
                }
                foreach (LocalDeviceInfo gone in mDevices.FindAll(d => !found.Exists(f => f.UUID == d.UUID)))
                {
                    mDevices.Remove(gone);
                    events.Add(Pair(DeviceRemoved, gone));
                }
                mApAddresses = ap;
            }
            foreach (var e in events)
                if (e.Key != null)
                    e.Key(this, new LocalDeviceDiscoveryEventArgs(e.Value));
        }

        private static KeyValuePair<EventHandler<LocalDeviceDiscoveryEventArgs>, LocalDeviceInfo> Pair(EventHandler<LocalDeviceDiscoveryEventArgs> handler, LocalDeviceInfo device)
        {
            return new KeyValuePair<EventHandler<LocalDeviceDiscoveryEventArgs>, LocalDeviceInfo>(handler, device);
        }

        private static string Address(LocalDeviceInfo device)
        {
            return device.MDnsDevice == null ? null : device.MDnsDevice.IPv4Address;
        }

        /// <summary>
        /// The addresses the CCD found by mDNS: a node answering at one of them is on this network.
        /// </summary>
        public void UpdateMDnsDeviceList(List<LocalDevice.MDnsDevice> devices)
        {
            List<LocalDeviceInfo> updated = new List<LocalDeviceInfo>();
            lock (mDevices)
                foreach (LocalDeviceInfo device in mDevices)
                {
                    LocalDevice.MDnsDevice mdns = devices.Find(m => m.IPv4Address == Address(device));
                    if (mdns != null && mdns != device.MDnsDevice)
                    {
                        device.MDnsDevice = mdns;
                        updated.Add(device);
                    }
                }
            foreach (LocalDeviceInfo device in updated)
                if (DeviceUpdated != null)
                    DeviceUpdated(this, new LocalDeviceDiscoveryEventArgs(device));
        }

        /// <summary>
        /// A node on this network answers at once, or not at all. A node off it is reached by
        /// joining its Wi-Fi (the current profile is kept to come back to): RESULT_DELAY, then
        /// DeviceConnectionResultNotify once it answers there, while force probing lasts.
        /// </summary>
        public LocalDeviceDiscoveryConnectResult Connect(string uuid, bool force)
        {
            LocalDeviceInfo device;
            string ap;
            lock (mDevices)
            {
                device = mDevices.Find(d => d.UUID == uuid);
                if (device == null)
                    return LocalDeviceDiscoveryConnectResult.RESULT_ERROR;
                mApAddresses.TryGetValue(uuid, out ap);
            }
            if (device.MDnsDevice != null)
                return Answers(Address(device)) ? LocalDeviceDiscoveryConnectResult.RESULT_OK : LocalDeviceDiscoveryConnectResult.RESULT_ERROR;
            if (ap == null)
                return LocalDeviceDiscoveryConnectResult.RESULT_ERROR;
            var profile = new LocalDeviceRequestWLanProfileEventArgs { WLanInterfaceGuid = Guid.Empty };
            if (RequestWLanProfile != null)
                RequestWLanProfile(this, profile);
            if (profile.ProfileXML == null)
                return LocalDeviceDiscoveryConnectResult.RESULT_ERROR_NO_WLAN_PROFILE;
            device.LastConnectedProfile = profile.ProfileXML;
            mForceProbe = force;
            new Thread(() =>
            {
                bool ok = false;
                for (int i = 0; i < 10 && mForceProbe && !(ok = Answers(ap)); i++)
                    Thread.Sleep(1000);
                if (ok)
                    device.MDnsDevice = new LocalDevice.MDnsDevice { IPv4Address = ap };
                if (DeviceConnectionResultNotify != null)
                    DeviceConnectionResultNotify(this, new LocalDeviceConnectResultEventArgs
                    {
                        Device = device,
                        Result = ok ? LocalDeviceDiscoveryConnectResult.RESULT_OK : LocalDeviceDiscoveryConnectResult.RESULT_ERROR_CONNECT_FAIL,
                    });
            }) { IsBackground = true }.Start();
            return LocalDeviceDiscoveryConnectResult.RESULT_DELAY;
        }

        /// <summary>
        /// Leaves the node's Wi-Fi for the profile this PC was on before: the node is off this
        /// network again.
        /// </summary>
        public void ConnectLastWLanProfile(string uuid, bool force)
        {
            lock (mDevices)
            {
                LocalDeviceInfo device = mDevices.Find(d => d.UUID == uuid);
                if (device != null && device.LastConnectedProfile != null)
                    device.MDnsDevice = null;
            }
        }

        public void StopForceProbe()
        {
            mForceProbe = false;
        }

        private static bool Answers(string address)
        {
            try
            {
                string[] hostPort = address.Split(':');
                using (var client = new TcpClient())
                    return client.ConnectAsync(hostPort[0], hostPort.Length > 1 ? int.Parse(hostPort[1]) : 80).Wait(2000);
            }
            catch (Exception)
            {
                return false;
            }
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
