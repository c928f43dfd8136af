// Stands in for CcdManagerNative, the native client of the product's C++ half over the CCD daemon
// and its cloud (accounts, devices, storage nodes, sync settings, documents, updates) that
// CcdManager calls with the native pointer first. Its service cannot be had here.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public unsafe partial struct CcdManagerNative
{
    /// <summary>
    /// What the client knows, per native object. The object itself is a zeroed block whose first
    /// two pointer-sized fields are the event queues CcdManager logs.
    /// </summary>
    private class State
    {
        public string CameraRollPath;
        public string UserName;
        public long UserId;
        public long LocalDeviceId;
    }

    private static Dictionary<IntPtr, State> mStates = new Dictionary<IntPtr, State>();

    private static State Of(CcdManagerNative* self)
    {
        lock (mStates)
        {
            return mStates[(IntPtr)self];
        }
    }

    public static CcdManagerNative* __new_CcdManagerNative()
    {
        IntPtr block = Marshal.AllocHGlobal(2 * IntPtr.Size);
        Marshal.WriteIntPtr(block, 0, IntPtr.Zero);
        Marshal.WriteIntPtr(block, IntPtr.Size, IntPtr.Zero);
        lock (mStates)
        {
            mStates[block] = new State();
        }
        return (CcdManagerNative*)block;
    }

    public static void __dtor_CcdManagerNative(CcdManagerNative* self)
    {
        lock (mStates)
        {
            mStates.Remove((IntPtr)self);
        }
        Marshal.FreeHGlobal((IntPtr)self);
    }

    public static int setCameraRollPath(CcdManagerNative* self, char* path)
    {
        Of(self).CameraRollPath = new string(path);
        return 0;
    }

    public static int setDeviceClass(CcdManagerNative* self, char* name)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static bool isDeviceLinked(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static bool isLoggedin(CcdManagerNative* self)
    {
        return Of(self).UserName != null;
    }

    public static bool getSync(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int setSync(CcdManagerNative* self, bool value)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static long getPlayerID(CcdManagerNative* self)
    {
        return Of(self).UserId;
    }

    public static long getLocalDeviceID(CcdManagerNative* self)
    {
        return Of(self).LocalDeviceId;
    }

    public static ulong getDeviceId(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int link(CcdManagerNative* self, char* name, int deviceType, bool isAlririoGroupBrand)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int login(CcdManagerNative* self, char* user, char* password, bool eula)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int login(CcdManagerNative* self, char* user)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int logout(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int registerUser(CcdManagerNative* self, char* firstName, char* password, char* mail, char* lastName, char* country)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int validateUser(CcdManagerNative* self, char* validateCode)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int resendValidationMail(CcdManagerNative* self, char* email)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int unlink(CcdManagerNative* self, ulong deviceId)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int setCameraRollEnabled(CcdManagerNative* self, bool enable)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int setDocsEnabled(CcdManagerNative* self, bool enable)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static bool isCameraRollEnabled(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int setRemoteFileServiceEnabled(CcdManagerNative* self, bool enable)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static bool IsRemoteFileServiceEnabled(CcdManagerNative* self, ulong deviceId)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static bool IsRemoteFileServiceEnabled(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int setIOACEnabled(CcdManagerNative* self, bool enable)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static bool isIOACEnabled(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static bool isIoacAlreadyInUse(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int updateLinkedDevices(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int updateLinkedDevices(CcdManagerNative* self, bool force)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int getNumLinked(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static bool isAlririoMachine(CcdManagerNative* self, int index)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int getDeviceOnline(CcdManagerNative* self, int index)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static bool isAndroidDevice(CcdManagerNative* self, int index)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static long getDeviceID(CcdManagerNative* self, int index)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static bool hasRemoteDevice(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static bool isOnlyOneDevice(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int getPersonalcloudState(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int startCcdAsyncWorker(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static void stopCcdAsyncWorker(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int startLDAsyncWorker(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static void stopLDAsyncWorker(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int getIOACStatus(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int waitCcd(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static bool isCCDReady(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static int updateLinkedDevicesForTimer(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }

    public static void resetUserId(CcdManagerNative* self)
    {
        throw new NotImplementedException("[ccd]");
    }
}
