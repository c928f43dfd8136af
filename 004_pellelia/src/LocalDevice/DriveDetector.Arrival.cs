using System;
using System.Runtime.InteropServices;

namespace LocalDevice
{
    public partial class DriveDetector
    {
        /// <summary>
        /// A volume that arrives is opened and registered for handle notifications, so that a
        /// later query-remove names it; then OnDeviceArrival reports its letter.
        /// </summary>
        unsafe private void DeviceArrival(IntPtr lparam)
        {
            if (Marshal.ReadInt32(lparam, 4) == 2)    //DBT_DEVTYP_VOLUME
            {
                Dev_Broadcast_Volume vol = (Dev_Broadcast_Volume)Marshal.PtrToStructure(lparam, typeof(Dev_Broadcast_Volume));
                string volume = DriveMaskToLetter(vol.dbcv_unitmask);
                DeviceHandle device = new DeviceHandle();
                device.volume = volume;
                // FILE_SHARE_READ | FILE_SHARE_WRITE, OPEN_EXISTING, FILE_FLAG_BACKUP_SEMANTICS:
                // a directory handle on the root that does not lock the volume.
                fixed (char* root = volume)
                {
                    device.fileHandle = new IntPtr(Module1.CreateFileW(root, 0u, 3u, null, 3u, 0x02000000u, null));
                }
                if (device.fileHandle != new IntPtr(-1))
                {
                    Dev_Broadcast_Handle filter = new Dev_Broadcast_Handle();
                    filter.dbch_size = Marshal.SizeOf(typeof(Dev_Broadcast_Handle));
                    filter.dbch_devicetype = 6;    //DBT_DEVTYP_HANDLE
                    filter.dbch_handle = device.fileHandle;
                    IntPtr buffer = Marshal.AllocHGlobal(filter.dbch_size);
                    Marshal.StructureToPtr(filter, buffer, false);
                    device.notifyHandle = RegisterDeviceNotificationW(Parent != IntPtr.Zero ? Parent : Handle, buffer, 0);
                    Marshal.FreeHGlobal(buffer);
                    mDeviceHandle[volume] = device;
                }
                if (OnDeviceArrival != null)
                    OnDeviceArrival(volume);
            }
        }
    }
}
