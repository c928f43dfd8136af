/*
 * Watches Windows device-change messages on a native window and turns volume removal and
 * query-remove events into drive-letter callbacks. WndProc decodes the event code from WParam and
 * dispatches to handlers that read the device type from the broadcast header at LParam. Each
 * handler marshals that header into the matching sequential-layout class and finds a drive letter,
 * either from the volume unit mask or by matching a stored file handle. The handlers share the
 * mDeviceHandle dictionary: an entry's handle is passed to CloseHandle and the entry is dropped
 * before the callback runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LocalDevice
{
    //Struct for parameters of the WM_DEVICECHANGE message
    [StructLayout(LayoutKind.Sequential)]
    public class Dev_Broadcast_Volume
    {
        /// <summary>
        /// Field order and types must match the native header, because PtrToStructure copies memory
        /// in declaration order; the type code sits at byte offset 4.
        /// </summary>
        public int dbcv_size;
        public int dbcv_devicetype;
        public int dbcv_reserved;
        /// <summary>
        /// One bit per drive, with bit 0 standing for A.
        /// </summary>
        public int dbcv_unitmask;

    }

    //Class for storing the device handle and drive letter
    public class DeviceHandle
    {
        public String volume;
        /// <summary>
        /// Compared against dbch_handle in DeviceQueryRemove to find which drive a handle
        /// notification refers to.
        /// </summary>
        public IntPtr fileHandle;
        public IntPtr notifyHandle;
    }

    //Struct for parameters of the WM_DEVICECHANGE message
    [StructLayout(LayoutKind.Sequential)]
    public class Dev_Broadcast_Handle
    {
        public Int32 dbch_size;
        public Int32 dbch_devicetype;
        public Int32 dbch_reserved;
        public IntPtr dbch_handle;
        public IntPtr dbch_hdevnotify;
        public Guid dbch_eventguid;
        /// <summary>
        /// The trailing byte fields only size the class to cover the start of the variable-length
        /// data; nothing here reads them.
        /// </summary>
        public Int32 dbch_nameoffset;
        public byte dbch_data;
        public byte dbch_data1;
    }

    //Class the detect the drive events
    public partial class DriveDetector : NativeWindow
    {
        /// <summary>
        /// PInvoke declarations
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr RegisterDeviceNotificationW(IntPtr hRecipient, IntPtr NotificationFilter, Int32 Flags);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int UnregisterDeviceNotification(IntPtr hHandle);

        /// <summary>
        /// Device arrival(device inserted) event. Returns the drive letter as parameter.
        /// </summary>
        public Action<string> OnDeviceArrival = null;
        /// <summary>
        /// Device removed event. Returns the drive letter as parameter.
        /// </summary>
        public Action<string> OnDeviceRemoved = null;
        /// <summary>
        /// Device query remove event. Returns the drive letter as parameter.
        /// </summary>
        public Action<string> onDeviceQueryRemove = null;
        /// <summary>
        /// Parent window handle
        /// </summary>
        public IntPtr Parent = IntPtr.Zero;
        //Holds device handles, once manual device is detected.
        Dictionary<string, DeviceHandle> mDeviceHandle = new Dictionary<string, DeviceHandle>();

        public DriveDetector()
        {
        }
        /// <summary>
        /// Windows message callback
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // 0x0219 is WM_DEVICECHANGE; every message, including this one, is then passed on to
            // the base window procedure.
            if (m.Msg == (int)0x0219)
            {
                // Event codes arrive offset by 0x8000, so WParam 0x8004 becomes 4 and selects
                // DeviceRemoveComplete.
                switch (m.WParam.ToInt32() - 0x8000)
                {
                    case 0x000:         // DeviceArrival
                        IntPtr lParamtemp = m.LParam;
                        DeviceArrival(lParamtemp);
                        break;

                    case 0x001:         // DeviceQueryRemove
                        lParamtemp = m.LParam;
                        DeviceQueryRemove(lParamtemp);
                        break;

                    case 0x004:         // DeviceRemoveComplete
                        lParamtemp = m.LParam;
                        DeviceRemoveComplete(lParamtemp);
                        break;

                    case 0x006:         // CustomEvent
                        // Acts only when the header type is 6 and the event GUID equals VolumeLock
                        // (CompareTo returns 0 on equality); such an event is then handled exactly
                        // like a query-remove.
                        if (Marshal.ReadInt32(m.LParam, 4) == 6 && ((Dev_Broadcast_Handle)Marshal.PtrToStructure(m.LParam, typeof(Dev_Broadcast_Handle))).dbch_eventguid.CompareTo(VolumeLock) == 0)
                        {
                            lParamtemp = m.LParam;
                            DeviceQueryRemove(lParamtemp);
                        }
                        break;

                }
            }
            base.WndProc(ref m);
        }

        unsafe private void DeviceRemoveComplete(IntPtr lparam)
        {
            // Offset 4 skips the size field and reads the device type; other device types are
            // ignored, and no callback fires.
            if (Marshal.ReadInt32(lparam, 4) == 2)    //DBT_DEVTYP_VOLUME
            {
                Dev_Broadcast_Volume vol = (Dev_Broadcast_Volume)Marshal.PtrToStructure(lparam, typeof(Dev_Broadcast_Volume));

                string volume = DriveMaskToLetter(vol.dbcv_unitmask);
                // Drives without a stored handle still raise OnDeviceRemoved; only the close and
                // remove steps are skipped.
                if (mDeviceHandle.ContainsKey(volume))
                {
                    Module1.CloseHandle((void*)mDeviceHandle[volume].fileHandle);
                    mDeviceHandle.Remove(volume);
                }
                if (OnDeviceRemoved != null)
                    OnDeviceRemoved(volume);
            }
        }

        unsafe private void DeviceQueryRemove(IntPtr lparam)
        {
            if (Marshal.ReadInt32(lparam, 4) == 6)      //DBT_DEVTYP_HANDLE
            {
                Dev_Broadcast_Handle vol = (Dev_Broadcast_Handle)Marshal.PtrToStructure(lparam, typeof(Dev_Broadcast_Handle));
                string volume = string.Empty;
                // Stops at the first stored entry whose file handle equals the one in the
                // notification.
                foreach (DeviceHandle dev in mDeviceHandle.Values)
                {
                    if (dev.fileHandle == vol.dbch_handle)
                    {
                        volume = dev.volume;
                        break;
                    }
                }
                // If no stored handle matched, nothing is closed or unregistered, but
                // onDeviceQueryRemove is still invoked.
                if (mDeviceHandle.ContainsKey(volume))
                {
                    Module1.CloseHandle((void*)mDeviceHandle[volume].fileHandle);
                    // Both native handles are released before the entry is removed, because they
                    // are read from that entry.
                    UnregisterDeviceNotification(mDeviceHandle[volume].notifyHandle);
                    mDeviceHandle.Remove(volume);
                }
                if (onDeviceQueryRemove != null)
                    onDeviceQueryRemove(volume);
            }
        }

        private string DriveMaskToLetter(int mask)
        {
            string DriveTxt = "";
            string Drives = "";
            {
                int totalbits, totalletters;
                int m;

                Drives = "ABCDEFGHIJKLMNOPQRSTUVWXYZ"; //this is a string, can modify to support more available letters

                totalbits = 0;
                // Counts how many times the mask can be halved, which gives the index of its
                // highest set bit. For mask 16, m goes 8, 4, 2, 1, 0, so totalbits is 4 and the
                // result is "E:\". When several bits are set, only the highest drive is returned.
                m = mask / 2;
                if (m != 0)
                {
                    do
                    {
                        m = m / 2;
                        totalbits = totalbits + 1;
                    } while (m != 0);
                }
                // A bit at position 26 or above has no letter, and DriveTxt stays as initialised.
                if (totalbits < Drives.Length)
                {
                    char c = Drives[totalbits];
                    DriveTxt = c.ToString() + ":\\";
                }
            }
            return DriveTxt;
        }

        /// <summary>
        /// The event GUID that the CustomEvent case in WndProc compares against.
        /// </summary>
        static Guid VolumeLock = new Guid("{50708874-c9af-11d1-8fef-00a0c9a06d32}");

        private void RegisterQuery()
        {
        }

        private void AddDevice()
        {
        }

        private void RemoveDevice()
        {
        }
    }
}
