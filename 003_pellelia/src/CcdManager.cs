/*
 * Wraps a native cloud-client object behind a single managed instance, turning each native call's
 * integer result into a log line, an exception or a plain return value. Every string crosses the
 * boundary the same way: it is copied into unmanaged UTF-16 memory with
 * Marshal.StringToHGlobalUni, passed as a char pointer and freed once the call returns. A
 * successful login starts the event-queue monitor thread and logout stops it. Indexed queries such
 * as GetDeviceID(i) read the native linked-device list that UpdateLinkedDevices refreshes under a
 * mutex. Document delete, move and thumbnail work runs on BackgroundWorker instances whose
 * completion handlers raise the matching events, while queued offline upload requests are replayed
 * through DocSaveAndGo_Add once the network is connected.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.IO;
using System.Threading;

using System.Security.Cryptography;


using System.Web;
using Microsoft.Win32;

using LocalDevice;

using System.Runtime.InteropServices;
using System.Diagnostics;

public partial class CcdManager : IDisposable
{
    /// <summary>
    /// Created when the type is initialized, so the native object, the mutexes and the camera-roll
    /// folder all come into being before any member is used; the private constructor keeps this the
    /// only instance.
    /// </summary>
    private static CcdManager mInstance = new CcdManager();

    /// <summary>
    /// Last cloud PC device ID and online state written by UpdateAndWriteACInfo; the state is
    /// compared there so the viewer is only told when it changes.
    /// </summary>
    public long mCloudDeviceID;
    public int mCloudDeviceState;

    /// <summary>
    /// Owned pointer to the native object; every native call takes it as its first argument, and
    /// ReleaseNative destroys the object and sets this to null.
    /// </summary>
    private unsafe CcdManagerNative* mNative;

    /// <summary>
    /// Cached result of the last UpdateCloudPC call; it stays false until that method runs.
    /// </summary>
    private Boolean mIsPSNEnabled;

    /// <summary>
    /// Guards the native linked-device refresh in UpdateLinkedDevices and
    /// UpdateLinkedDevicesForTimer, so the two refreshes do not overlap whenever the one-second
    /// wait succeeds.
    /// </summary>
    private System.Threading.Mutex mMutex;
    private System.Threading.Mutex mDequeueMutex;

    /// <summary>
    /// Each monitor thread is paired with a stop flag; the Start methods create a thread only while
    /// the field is null, and the Stop methods set the flag and null the field without joining the
    /// thread.
    /// </summary>
    private Thread mEventQueueMonitorThread;
    private Boolean mbStopEventQueueMonitor;
    private Thread mLDEventQueueMonitorThread;
    private Boolean mbStopLDEventQueueMonitor;
    private Thread mUpdaterEventQueueMonitorThread;
    private Boolean mbStopUpdaterEventQueueMonitor;

    /// <summary>
    /// Pending offline document uploads, at most one per file path; additions, removals and the
    /// snapshot taken by sendOfflineUploadRequest all happen while holding
    /// mOfflineUploadRequestsMutex.
    /// </summary>
    private readonly List<DocSaveAndGoUploadRequest> offlineUploadRequestsList;
    private System.Threading.Mutex mOfflineUploadRequestsMutex;

    private static string settingsFile = "\\clear.fi\\AlririoCloud\\SyncAgent\\settings.txt";

    /// <summary>
    /// The native object is created first, because setCameraRollPath at the end needs mNative.
    /// </summary>
    private CcdManager()
    {
        offlineUploadRequestsList = new List<DocSaveAndGoUploadRequest>();

        unsafe
        {
            mNative = CcdManagerNative.__new_CcdManagerNative();

            // Unnamed mutexes that start unowned; a Mutex belongs to the thread that acquired it,
            // so ReleaseMutex must run on that same thread.
            mMutex = new System.Threading.Mutex();
            mDequeueMutex = new System.Threading.Mutex();
            mOfflineUploadRequestsMutex = new System.Threading.Mutex();

            mIsCloudNodeCloudPC = false;
            mHasCloudNode = false;
            mIsPSNEnabled = false;

            // Starts with English, an empty user name and notifications on; no saved settings are
            // read here.
            SetDefaults();

            // The camera-roll folder is created if absent before its path is handed to native
            // code, so the native side always receives an existing folder.
            String PICSTREAM_PATH = UtilFuncs.GetPicStreamFolder();

            if (!Directory.Exists(PICSTREAM_PATH))
            {
                Directory.CreateDirectory(PICSTREAM_PATH);
            }

            char* path;
            // StringToHGlobalUni copies the string into unmanaged memory as null-terminated
            // UTF-16, matching the char pointer the native call expects; the block is freed right
            // after the call, so the pointer is valid only during it.
            System.IntPtr ptr = Marshal.StringToHGlobalUni(PICSTREAM_PATH);
            path = (char*)ptr.ToPointer();
            CcdManagerNative.setCameraRollPath(mNative, path);
            IntPtr p = new IntPtr((void*)path);
            Marshal.FreeHGlobal(p);
        }
    }

    /// <summary>
    /// Returns the eagerly created singleton; there is no lazy creation and no locking.
    /// </summary>
    public static CcdManager Instance
    {
        get { return mInstance; }
    }

    /// <summary>
    /// These are public delegate fields rather than events, so any caller can replace or invoke
    /// them directly, not only add handlers.
    /// </summary>
    public Action<DocsEngineStateChangeData> OnDocsEngineStateChanged;

    public Action<DatasetContentChangeData> OnDatasetContentChange;

    public Action<DatasetSyncCompleteData> OnDatasetSyncComplete;

    public Action<ulong> OnStorageNodeDelete;

    public Action<ulong> OnStorageNodeUpdate;

    // Device methods
    public unsafe string DeviceName
    {
        get { return CcdManagerNative.getDeviceName(mNative); }
        // Logs the native result, then throws on any nonzero code; the unmanaged copy of the name
        // is freed before the check, so it is released on failure too.
        set
        {
            int res;
            char* name;
            System.IntPtr ptr = Marshal.StringToHGlobalUni(value);
            name = (char*)ptr.ToPointer();
            res = CcdManagerNative.setDeviceClass(mNative, name);
            IntPtr p = new IntPtr((void*)name);
            Marshal.FreeHGlobal(p);
            Logger.Instance.WriteLine("SetDeviceName device(" + value + "): " + res);
            if (res != 0)
                throw new Exception("Set device name failed: " + res);
        }
    }

    public unsafe Boolean IsDeviceLinked
    {
        get
        {
            return CcdManagerNative.isDeviceLinked(mNative) == true;
        }
    }

    public unsafe Boolean IsLoggedIn
    {
        get
        {
            return CcdManagerNative.isLoggedin(mNative) == true;
        }
    }

    /// <summary>
    /// Reflects only the value captured by the last UpdateCloudPC; no native call is made here, so
    /// it can lag behind the native state.
    /// </summary>
    public Boolean IsPSNEnabledCache
    {
        get
        {
            return mIsPSNEnabled;
        }
    }

    /// <summary>
    /// The native result is cast straight to ulong before being returned.
    /// </summary>
    public unsafe ulong IsThereAnotherCloudPC
    {
        get
        {
            return (ulong)CcdManagerNative.isThereAnotherCloudPC(mNative);
        }
    }

    public unsafe Boolean IsSync
    {
        get
        {
            return (CcdManagerNative.getSync(mNative) == true);
        }
        set
        {
            int res = CcdManagerNative.setSync(mNative, value);
            Logger.Instance.WriteLine("SetSync enable(" + value + "): " + res);
            if (res != 0)
                throw new Exception("Set sync failed: " + res);
        }
    }

    private string mLanguage;

    public string Language
    {
        get
        {
            return mLanguage;
        }

        // Each assignment persists all settings through SaveSettings, even when the value is
        // unchanged.
        set
        {
            mLanguage = value;
            SaveSettings();
        }
    }

    private string mUserName;

    public string UserName
    {
        get
        {
            return mUserName;
        }
    }

    private Boolean mShowNotify;

    public Boolean ShowNotify
    {
        get
        {
            return mShowNotify;
        }

        // Like Language, every assignment is saved immediately through SaveSettings.
        set
        {
            mShowNotify = value;
            SaveSettings();
        }
    }

    public unsafe long UserID
    {
        get
        {
            return CcdManagerNative.getPlayerID(mNative);
        }
    }

    public unsafe long LocalDeviceID
    {
        get
        {
            return CcdManagerNative.getLocalDeviceID(mNative);
        }
    }

    /// <summary>
    /// Zero is the only ulong value that satisfies this check, so a native result of 0 is logged
    /// and thrown while every other value is returned.
    /// </summary>
    public unsafe ulong OrbeDeviceId
    {
        get
        {
            ulong orbedeviceId = CcdManagerNative.getDeviceId(mNative);

            if (orbedeviceId <= 0)
            {
                String exception = "Get orbe device id exception:" + orbedeviceId;
                Logger.Instance.WriteLine(exception);
                throw new Exception(exception);
            }
            else
            {
                return orbedeviceId;
            }
        }
    }

    /// <summary>
    /// Links the device under the given name, also passing UtilFuncs.CheckDT() and the brand flag;
    /// the name buffer is freed before the result is checked, and any nonzero result is logged and
    /// thrown.
    /// </summary>
    public unsafe void Link(String deviceName)
    {
        int resLink;
        char* name;
        System.IntPtr ptr = Marshal.StringToHGlobalUni(deviceName);            
        name = (char*)ptr.ToPointer();
        resLink = CcdManagerNative.link(mNative, name, UtilFuncs.CheckDT(), UtilFuncs.IsAlririoGroupBrand);
        IntPtr p = new IntPtr((void*)name);
        Marshal.FreeHGlobal(p);
        Logger.Instance.WriteLine("Link device(" + deviceName + "): " + resLink);
        if (resLink != 0)
            throw new Exception("Link device failed: " + resLink);
    }

    /// <summary>
    /// Interactive login: both strings go to native memory and are freed before the result is
    /// checked. On success the user name is stored and saved and the event-queue monitor is
    /// started; on failure no local state changes.
    /// </summary>
    public unsafe void Login(String user, String pass, Boolean eula)
    {
        int resLogin;
        char* u, p;
        System.IntPtr ptrUser, ptrPass;

        ptrUser = Marshal.StringToHGlobalUni(user);
        u = (char*)ptrUser.ToPointer();
        ptrPass = Marshal.StringToHGlobalUni(pass);
        p = (char*)ptrPass.ToPointer();
        resLogin = CcdManagerNative.login(mNative, u, p, eula);
        IntPtr pu = new IntPtr((void*)u);
        Marshal.FreeHGlobal(pu);
        IntPtr pp = new IntPtr((void*)p);
        Marshal.FreeHGlobal(pp);

        // The password is masked in the log line; only the user name and the result code are
        // written.
        Logger.Instance.WriteLine("Login user(" + user + ") pass(********):" + resLogin);
        if (resLogin != 0)
        {
            throw new Exception("Login failed: " + resLogin);
        }
        else
        {
            mUserName = user;
            SaveSettings();

            // StartEventQueueMonitor does nothing when a monitor thread already exists, so
            // repeated logins do not create extra threads.
            mInstance.StartEventQueueMonitor();
        }
    }

    // Non-interactive login authentication
    public unsafe void Login(String user)
    {
        int resLogin;
        int count = 0;
        char* u;
        System.IntPtr ptrUser;

        // Non-interactive variant: the native login takes only the user name. Unlike the
        // interactive overload, it does not call SaveSettings on success.
        ptrUser = Marshal.StringToHGlobalUni(user);
        u = (char*)ptrUser.ToPointer();
        // Codes -9029 and -9055 are retried at most 10 times in total, with a 0.5 s pause each
        // time. On the tenth such failure the loop exits without sleeping, and the code is then
        // thrown below.
        do
        {
            // Any result other than the two retried codes ends the loop at once, whether it is
            // success or another failure.
            resLogin = CcdManagerNative.login(mNative, u);
            if (resLogin == -9029 || resLogin == -9055)
            {
                count++;
                if (count == 10)
                {
                    Logger.Instance.WriteLine(Logger.Category.ERR, "Get player id failed: " + resLogin + " stop to retry");
                }
                else
                {
                    Logger.Instance.WriteLine(Logger.Category.ERR, "Get player id failed: " + resLogin + " sleep 0.5s to retry");
                    Thread.Sleep(500);
                }
            }
        } while ((resLogin == -9029 || resLogin == -9055) && count < 10);
        // The user buffer is freed only after the last attempt, because every retry passes the
        // same pointer.
        IntPtr pu = new IntPtr((void*)u);
        Marshal.FreeHGlobal(pu);

        if (resLogin != 0)
        {
            throw new Exception("Get player id failed: " + resLogin);
        }
        else
        {
            mUserName = user;
            mInstance.StartEventQueueMonitor();
        }
    }

    /// <summary>
    /// A failed native logout throws before any local state is touched, so the user name and the
    /// monitor thread are left as they were.
    /// </summary>
    public unsafe void Logout(Boolean save)
    {
        Boolean final = true;

        int resLogout = CcdManagerNative.logout(mNative);
        Logger.Instance.WriteLine("Logout user(" + mUserName + "): " + resLogout);
        if (resLogout != 0)
        {
            throw new Exception("Logout failed: " + resLogout);
        }

        mUserName = "";

        // final is always true, so settings are saved only when save is true; the user name is
        // cleared either way.
        if (save == final)
        {
            SaveSettings();
        }

        // Runs after the user name is cleared; it does nothing when no monitor thread was started.
        mInstance.StopEventQueueMonitor();
    }

    public unsafe EmailStatus Register(String user, String pass, String email,
                                            String lastName, String countryCode)
    {
        // All five fields are URL-encoded before marshaling, while the log lines below show the
        // original values; for example a space becomes "+".
        String strUser = HttpUtility.UrlEncode(user);
        String strPass = HttpUtility.UrlEncode(pass);
        String strEmail = HttpUtility.UrlEncode(email);
        String strLastName = HttpUtility.UrlEncode(lastName);
        String strCountry = HttpUtility.UrlEncode(countryCode);
        int res;
        char* firstName, password, mail, lastname, country;
        System.IntPtr ptrFirstName, ptrPassword, ptrMail, ptrLastname, ptrCountry;

        ptrFirstName = Marshal.StringToHGlobalUni(strUser);
        firstName = (char*)ptrFirstName.ToPointer();
        ptrPassword = Marshal.StringToHGlobalUni(strPass);
        password = (char*)ptrPassword.ToPointer();
        ptrMail = Marshal.StringToHGlobalUni(strEmail);
        mail = (char*)ptrMail.ToPointer();
        ptrLastname = Marshal.StringToHGlobalUni(strLastName);
        lastname = (char*)ptrLastname.ToPointer();
        ptrCountry = Marshal.StringToHGlobalUni(strCountry);
        country = (char*)ptrCountry.ToPointer();
        res = CcdManagerNative.registerUser(mNative, firstName, password, mail, lastname, country);
        IntPtr pf = new IntPtr((void*)firstName);
        Marshal.FreeHGlobal(pf);
        IntPtr ptrPW = new IntPtr((void*)password);
        Marshal.FreeHGlobal(ptrPW);
        IntPtr ptrM = new IntPtr((void*)mail);
        Marshal.FreeHGlobal(ptrM);
        IntPtr ptrL = new IntPtr((void*)lastname);
        Marshal.FreeHGlobal(ptrL);
        IntPtr ptrC = new IntPtr((void*)country);
        Marshal.FreeHGlobal(ptrC);

        // The native result is mapped as follows: negative is logged and thrown, 0 returns
        // AutoValidated, 1 returns UserValidate, and any value above 1, such as 2, returns
        // Invalidated without logging.
        if (res < 0)
        {
            Logger.Instance.WriteLine(Logger.Category.CCD, string.Format("Register FirstName({0}) LastName({1}) Email({2}) Country({3}) failed: {4}", user, lastName, email, countryCode, res.ToString()));
            throw new Exception("Register failed: " + res);
        }
        else if (res == 0)
        {
            Logger.Instance.WriteLine(Logger.Category.CCD, string.Format("Register FirstName({0}) LastName({1}) Email({2}) Country({3}) successfully (Auto Validate)", user, lastName, email, countryCode));
            return EmailStatus.AutoValidated;
        }
        else if (res == 1)
        {
            Logger.Instance.WriteLine(Logger.Category.CCD, string.Format("Register FirstName({0}) LastName({1}) Email({2}) Country({3}) successfully (User Validate)", user, lastName, email, countryCode));
            return EmailStatus.UserValidate;
        }
        else
        {
            return EmailStatus.Invalidated;
        }
    }

    public unsafe void Validation(String ValidationCode)
    {
        int res;
        char* validateCode;
        System.IntPtr ptrValidateCode;

        ptrValidateCode = Marshal.StringToHGlobalUni(ValidationCode);
        validateCode = (char*)ptrValidateCode.ToPointer();
        res = CcdManagerNative.validateUser(mNative, validateCode);
        IntPtr pv = new IntPtr((void*)validateCode);
        Marshal.FreeHGlobal(pv);

        Logger.Instance.WriteLine("Validate User with code(" + ValidationCode + "): " + res);

        // Results 200 and 302 count as success; every other result, including 500, throws with the
        // code in the message.
        if (res == 200 || res == 302)
        {
            return;
        }
        else if (res == 500)
        {
            throw new Exception("Validate failed: " + 500);
        }
        else
        {
            throw new Exception("Validate failed: " + res);
        }
    }

    /// <summary>
    /// Unlike most methods here, the native result is returned to the caller rather than thrown.
    /// </summary>
    public unsafe int ResendValidationMail(String szEmail)
    {
        int nRetVal;
        char* email;
        System.IntPtr ptr = Marshal.StringToHGlobalUni(szEmail);
        email = (char*)ptr.ToPointer();
        nRetVal = CcdManagerNative.resendValidationMail(mNative, email);
        IntPtr p = new IntPtr((void*)email);
        Marshal.FreeHGlobal(p);

        Logger.Instance.WriteLine("Resend Email to (" + szEmail + "): " + nRetVal);
        return nRetVal;
    }

    public unsafe Boolean IsRegisterStorageNode()
    {
        return CcdManagerNative.isRegisteredStorageNode(mNative);
    }

    /// <summary>
    /// Registers only when not already registered, so a second call makes no native setStorageNode
    /// call. A result of 0 or -9097 is accepted and the UI is notified; any other code throws
    /// before notification.
    /// </summary>
    public unsafe void RegisterStorageNode()
    {
        if (!CcdManagerNative.isRegisteredStorageNode(mNative))
        {
            int resAddSN = CcdManagerNative.setStorageNode(mNative);

            Logger.Instance.WriteLine("Register Storage Node: " + resAddSN);
            if ((resAddSN != 0) &&
                                (resAddSN != -9097))
            {
                throw new Exception("Register Storage Node failed: " + resAddSN);
            }

            // Update the state in UI
            UtilFuncs.NotifyLoginAndPSNChange();
        }
    }

    /// <summary>
    /// Same result handling as RegisterStorageNode, but setStorageNode is called without first
    /// checking whether a storage node is registered.
    /// </summary>
    public unsafe void ForceRegisterStorageNode()
    {
        int resAddSN = CcdManagerNative.setStorageNode(mNative);

        Logger.Instance.WriteLine("Force to register Storage Node: " + resAddSN);
        if ((resAddSN != 0) &&
                            (resAddSN != -9097))
        {
            throw new Exception("Force to register Storage Node failed: " + resAddSN);
        }

        // Update the state in UI
        UtilFuncs.NotifyLoginAndPSNChange();
    }

    /// <summary>
    /// The signed ID is cast to ulong, so a negative value wraps: -1 becomes 18446744073709551615.
    /// The UI is notified only when the result is 0.
    /// </summary>
    public unsafe void UnregisterStorageNode(long deviceID)
    {
        int res = CcdManagerNative.removeStorageNode(mNative, (ulong)deviceID);
        Logger.Instance.WriteLine("Unregister Storage Node: " + res);
        if (res != 0)
        {
            throw new Exception("Unregister Storage Node failed: " + res);
        }

        // Update the state in UI
        UtilFuncs.NotifyLoginAndPSNChange();
    }

    /// <summary>
    /// Calls the parameterless native removeStorageNode, with the same result handling and UI
    /// notification as the overload above.
    /// </summary>
    public unsafe void UnregisterStorageNode()
    {
        int res = CcdManagerNative.removeStorageNode(mNative);
        Logger.Instance.WriteLine("Unregister Storage Node: " + res);
        if (res != 0)
        {
            throw new Exception("Unregister Storage Node failed: " + res);
        }

        // Update the state in UI
        UtilFuncs.NotifyLoginAndPSNChange();
    }

    /// <summary>
    /// The unlink result is logged and any nonzero code throws; unlike the storage-node methods, no
    /// UI notification follows.
    /// </summary>
    public unsafe void Unlink(long deviceID)
    {
        int resRemoveSN = CcdManagerNative.unlink(mNative, (ulong)deviceID);
        Logger.Instance.WriteLine("Unlink device(" + deviceID + "): " + resRemoveSN);
        if (resRemoveSN != 0)
            throw new Exception("Unlink device failed : " + resRemoveSN);
    }

    /// <summary>
    /// This and the following Set*Enabled methods share one pattern: 0 means success, and any other
    /// code throws with a message saying whether enabling or disabling failed.
    /// </summary>
    public unsafe void SetCameraRollEnabled(Boolean enable)
    {
        int res = CcdManagerNative.setCameraRollEnabled(mNative, enable);
        if (res != 0)
        {
            if (enable == true)
                throw new Exception("Enable CameraRoll folder failed: " + res);
            else
                throw new Exception("Disable CameraRoll folder failed: " + res);
        }
    }

    public unsafe void SetDocsEnabled(Boolean enable)
    {
        int res = CcdManagerNative.setDocsEnabled(mNative, enable);
        if (res != 0)
        {
            if (enable == true)
                throw new Exception("Enable Docs service failed: " + res);
            else
                throw new Exception("Disable Docs service failed: " + res);
        }
    }

    public unsafe Boolean IsCameraRollEnabled()
    {
        return CcdManagerNative.isCameraRollEnabled(mNative);
    }

    public unsafe void SetPSNEnabled(Boolean enable, long deviceID)
    {
        int res = CcdManagerNative.setPSNEnabled(mNative, enable, (ulong)deviceID);
        if (res != 0)
        {
            if (enable == true)
                throw new Exception("Enable " + deviceID + " CloudPC failed:" + res);
            else
                throw new Exception("Disable " + deviceID + " CloudPC failed:" + res);
        }
    }

    public unsafe void SetPSNEnabled(Boolean enable)
    {
        int res = CcdManagerNative.setPSNEnabled(mNative, enable);
        if (res != 0)
        {
            if (enable == true)
                throw new Exception("Enable CloudPC failed:" + res);
            else
                throw new Exception("Disable CloudPC failed:" + res);
        }
    }

    public unsafe void SetRemoteFileEnabled(Boolean enable)
    {
        int res = CcdManagerNative.setRemoteFileServiceEnabled(mNative, enable);
        if (res != 0)
        {
            if (enable == true)
                throw new Exception("Enable RemoteFile failed: " + res);
            else
                throw new Exception("Disable RemoteFile failed: " + res);
        }
    }

    public unsafe Boolean IsRemoteFileEnabled(ulong deviceId)
    {
        return CcdManagerNative.IsRemoteFileServiceEnabled(mNative, deviceId);
    }

    public unsafe Boolean IsRemoteFileEnabled()
    {
        return CcdManagerNative.IsRemoteFileServiceEnabled(mNative);
    }

    public unsafe void SetIoacEnabled(Boolean enable)
    {
        int res = CcdManagerNative.setIOACEnabled(mNative, enable);
        if (res != 0)
        {
            if (enable == true)
                throw new Exception("Enable Ioac failed: " + res);
            else
                throw new Exception("Disable Ioac failed: " + res);
        }
    }

    public unsafe Boolean IsIoacEnabled()
    {
        return CcdManagerNative.isIOACEnabled(mNative);
    }

    public unsafe Boolean IsIoacAlreadyInUse()
    {
        return CcdManagerNative.isIoacAlreadyInUse(mNative);
    }

    /// <summary>
    /// Refreshes the native linked-device list. A failed first call is retried once with a second
    /// argument of true; if that also fails, the code is thrown and caught below, so no exception
    /// ever leaves this method.
    /// </summary>
    public unsafe void UpdateLinkedDevices()
    {
        int res;
        Boolean isLocked;

        // Waits at most one second; on timeout the refresh still runs, but without the lock, and
        // isLocked stays false so no release is attempted.
        isLocked = mMutex.WaitOne(1000);
        try
        {
            res = CcdManagerNative.updateLinkedDevices(mNative);
            if (res != 0)
            {
                res = CcdManagerNative.updateLinkedDevices(mNative, true);
                if (res != 0)
                    throw new Exception(res.ToString());
            }
            Logger.Instance.WriteLine(Logger.Category.CCD, "Update linked devices successfully");
        }
        catch (Exception e)
        {
            // Failures are logged only while logged in, so a refresh after logout fails silently.
            if (CcdManagerNative.isLoggedin(mNative))
                Logger.Instance.WriteLine(Logger.Category.ERR, "Update linked devices failed: " + e.ToString());
        }

        if (isLocked)
        {
            mMutex.ReleaseMutex();
        }
    }

    public unsafe int NumDevices
    {
        get
        {
            return CcdManagerNative.getNumLinked(mNative);
        }
    }

    public unsafe Boolean IsAlririoMachine(int index)
    {
        return CcdManagerNative.isAlririoMachine(mNative, index);
    }

    public unsafe int IsOnline(int index)
    {
        return CcdManagerNative.getDeviceOnline(mNative, index);
    }

    public unsafe Boolean IsAndroidDevice(int index)
    {
        return CcdManagerNative.isAndroidDevice(mNative, index);
    }

    public unsafe long GetDeviceID(int index)
    {
        return CcdManagerNative.getDeviceID(mNative, index);
    }

    public unsafe Boolean HasRemoteDevice()
    {
        bool hasRemote = CcdManagerNative.hasRemoteDevice(mNative);
        Logger.Instance.WriteLine("Any remote device:" + hasRemote);
        return hasRemote;
    }

    public unsafe Boolean IsOnlyOneDevice()
    {
        return CcdManagerNative.isOnlyOneDevice(mNative);
    }

    /// <summary>
    /// Negative native states become 4, the same value IsCloudPCOnline returns when nothing
    /// matches; non-negative states pass through, so 2 stays 2 and -1 becomes 4.
    /// </summary>
    public unsafe int GetPersonalCloudState()
    {
        int state = CcdManagerNative.getPersonalcloudState(mNative);
        if (state >= 0)
            return state;
        else
            return 4;
    }

    public unsafe void UpdateCloudPC()
    {
        // The cache is updated whether or not the user is logged in; only the log line depends on
        // login.
        mIsPSNEnabled = CcdManagerNative.isLocalDevicePSNEnabled(mNative);
        if (CcdManagerNative.isLoggedin(mNative))
        {
            if (mIsPSNEnabled)
            {
                Logger.Instance.WriteLine(Logger.Category.CCD, "Local device is CLOUDPC");
            }
            else
            {
                Logger.Instance.WriteLine(Logger.Category.CCD, "Local device is CLIENTPC");
            }
        }
    }

    public unsafe int CloudPCNum
    {
        get
        {
            return CcdManagerNative.getPCNum(mNative);
        }
    }

    public unsafe long GetCloudPCID(int index)
    {
        return CcdManagerNative.getPCID(mNative, index);
    }

    /// <summary>
    /// Looks up the online state of the first cloud PC: its ID at PC index 0 is searched for among
    /// the linked devices, and the online value at the matching linked index is returned. For
    /// example, PC ID 42 found at linked index 3 returns getDeviceOnline(3); an ID of 0 or no match
    /// gives 4.
    /// </summary>
    public unsafe int IsCloudPCOnline()
    {
        int i;

        long deviceId = CcdManagerNative.getPCID(mNative, 0);
        if (deviceId != 0)
        {
            for (i = 0; i < CcdManagerNative.getNumLinked(mNative); i++)
            {
                if (CcdManagerNative.getDeviceID(mNative, i) == deviceId)
                {
                    return CcdManagerNative.getDeviceOnline(mNative, i);
                }
            }
        }

        return 4;
    }

    /// <summary>
    /// Collects the cloud PC, user and local device IDs and the cloud PC's online state, writes
    /// them to the info file and posts a message when the state changes. Every exception is logged
    /// and swallowed, so callers never see a failure.
    /// </summary>
    public void UpdateAndWriteACInfo()
    {
        Exception e = null;

        try
        {
            String fileInfo = UtilFuncs.GetRaldaVelInfoFileFullPath();

            long devID = 0;
            Boolean isLoggedIn = false;

            // These IDs are read before the login check, so they are written even when logged out.
            long userID = UserID;
            long localDevID = mInstance.LocalDeviceID;

            int state = mCloudDeviceState;

            isLoggedIn = IsLoggedIn;
            if (isLoggedIn == true)
            {
                // UpdateLinkedDevices runs first so the linked-device list that IsCloudPCOnline
                // scans is current.
                UpdateLinkedDevices();
                UpdateCloudPC();
                // The last cloud PC index is used: with CloudPCNum 2 the ID is read at index 1.
                devID = GetCloudPCID(CloudPCNum - 1);
                state = IsCloudPCOnline();
            }
            else
            {
                devID = 0;
                // When logged out, the device ID is written as 0 and the state as 1.
                state = 1;
            }

            // Pass the message to viewer form to change the cloudpc device state
            if (state != mCloudDeviceState)
            {
                // The new state travels as the first message parameter; mCloudDeviceState is
                // updated afterwards so the next call compares against it.
                UtilFuncs.PostMsgToItself(1130, state, 0);
                mCloudDeviceState = state;
            }

            mCloudDeviceID = devID;
            // Each value is written as text under the section "Info" with its own key; numbers
            // become strings by concatenation with "".
            Module1.WritePrivateProfileStringW("Info", "Cloud DeviceID", "" + devID, fileInfo);
            Module1.WritePrivateProfileStringW("Info", "UserID", "" + userID, fileInfo);
            Module1.WritePrivateProfileStringW("Info", "LocalDeviceID", "" + localDevID, fileInfo);
            Module1.WritePrivateProfileStringW("Info", "CloudPCOnline", "" + state, fileInfo);
            Logger.Instance.WriteLine(Logger.Category.CCD, "Update AlririoCloud information successfully");
        }
        catch (Exception except)
        {
            e = except;
            Logger.Instance.WriteLine(Logger.Category.ERR, "Update AlririoCloud information failed: " + e.ToString());
        }
    }

    /// <summary>
    /// The userId argument is not used as given: it is overwritten with the native player ID before
    /// the call. The caller supplies the response buffer, which is passed straight to native code.
    /// </summary>
    public unsafe int DocSaveAndGo_GetDocumentMetadata(long userId, string path, string component_id, string revision, SharedBuffer* response)
    {
        System.IntPtr ptr;

        // ptr is reused for each string, so each typed pointer is captured before the next
        // allocation; the three frees below go through those typed pointers.
        ptr = Marshal.StringToHGlobalUni(path);
        char* p_path = (char*)ptr.ToPointer();
        ptr = Marshal.StringToHGlobalUni(component_id);
        char* p_p_component_id = (char*)ptr.ToPointer();
        ptr = Marshal.StringToHGlobalUni(revision);
        char* p_revision = (char*)ptr.ToPointer();

        userId = CcdManagerNative.getPlayerID(mNative);
        int status = CcdManagerNative.DocSaveAndGo_GetDocumentMetadata(mNative, userId, p_path, p_p_component_id, p_revision, response);

        //free memory
        IntPtr p = new IntPtr((void*)p_path);
        Marshal.FreeHGlobal(p);
        IntPtr p_comp_id = new IntPtr((void*)p_p_component_id);
        Marshal.FreeHGlobal(p_comp_id);
        IntPtr p_rev = new IntPtr((void*)p_revision);
        Marshal.FreeHGlobal(p_rev);

        return status;
    }

    /// <summary>
    /// As with the metadata call, the userId parameter is replaced by the native player ID.
    /// </summary>
    public unsafe int DocSaveAndGo_GetAllDocumentList(long userId, SharedBuffer* response)
    {
        userId = CcdManagerNative.getPlayerID(mNative);
        return CcdManagerNative.DocSaveAndGo_GetAllDocumentList(mNative, userId, response);
    }

    /// <summary>
    /// Starts the thumbnail download on a BackgroundWorker and returns 0 at once; the outcome
    /// arrives later through OnDownloadThumbnailEvent, raised from DownloadThumbnailAsyncCompleted.
    /// </summary>
    public int DocSaveAndGo_downloadThumbnail(String name, String componentId, uint revision, String previewUri)
    {
        DownloadDocInput inargs = new DownloadDocInput();
        inargs.name = name;
        inargs.componentId = componentId;
        inargs.revision = revision;
        inargs.previewUri = previewUri;

        BackgroundWorker bw = new BackgroundWorker();

        bw.WorkerReportsProgress = true;
        bw.WorkerSupportsCancellation = true;

        bw.DoWork += new System.ComponentModel.DoWorkEventHandler(DownloadThumbnailAsync);
        bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(DownloadThumbnailAsyncCompleted);
        // The input object is passed as the worker argument; RunWorkerCompleted runs on the
        // synchronization context captured here, which is the UI thread when this is called from
        // one.
        bw.RunWorkerAsync(inargs);

        return 0;
    }

    /// <summary>
    /// Returns 0 immediately; the native delete result is delivered through
    /// OnDSGDeleteFinishedEvent when the worker completes.
    /// </summary>
    public int DocSaveAndGo_DeleteDocument(String path, String componentId, uint revision)
    {
        DeleteDocInput inargs = new DeleteDocInput();
        inargs.path = path;
        inargs.componentId = componentId;
        inargs.revision = revision;

        BackgroundWorker bw = new BackgroundWorker();

        bw.WorkerReportsProgress = true;
        bw.WorkerSupportsCancellation = true;

        bw.DoWork += new System.ComponentModel.DoWorkEventHandler(DeleteDocumentAsync);
        bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(DeleteDocumentAsyncCompleted);
        bw.RunWorkerAsync(inargs);

        return 0;
    }

    /// <summary>
    /// Same pattern as the delete: returns 0 at once, and the result is reported through
    /// OnDSGMoveFinishedEvent by MoveDocumentAsyncCompleted.
    /// </summary>
    public int DocSaveAndGo_MoveDocument(String oldPath, String componentId, String newPath, uint revision)
    {
        MoveDocInput inargs = new MoveDocInput();
        inargs.oldPath = oldPath;
        inargs.componentId = componentId;
        inargs.revision = revision;
        inargs.newPath = newPath;

        BackgroundWorker bw = new BackgroundWorker();

        bw.WorkerReportsProgress = true;
        bw.WorkerSupportsCancellation = true;

        bw.DoWork += new System.ComponentModel.DoWorkEventHandler(MoveDocumentAsync);
        bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(MoveDocumentAsyncCompleted);
        bw.RunWorkerAsync(inargs);

        return 0;
    }

    /// <summary>
    /// Runs on the calling thread with the current native player ID; the native status is returned
    /// as is.
    /// </summary>
    public unsafe int DocSaveAndGo_CheckDocumentConflict(String path, String component_id, SharedBuffer* response)
    {
        System.IntPtr ptr;
        ptr = Marshal.StringToHGlobalUni(path);
        char* p_path = (char*)ptr.ToPointer();
        ptr = Marshal.StringToHGlobalUni(component_id);
        char* p_p_component_id = (char*)ptr.ToPointer();

        long userId = CcdManagerNative.getPlayerID(mNative);
        int status = CcdManagerNative.DocSaveAndGo_CheckDocumentConflict(mNative, userId, p_path, p_p_component_id, response);

        // Free
        IntPtr p_p = new IntPtr((void*)p_path);
        Marshal.FreeHGlobal(p_p);
        IntPtr p_c_id = new IntPtr((void*)p_p_component_id);
        Marshal.FreeHGlobal(p_c_id);

        return status;
    }

    /// <summary>
    /// Runs on the calling thread like CheckDocumentConflict; the native status is written to the
    /// log.
    /// </summary>
    public unsafe int DocSaveAndGo_PendingCopyback(String path, String component_id, SharedBuffer* response)
    {
        System.IntPtr ptr;
        ptr = Marshal.StringToHGlobalUni(path);
        char* p_path = (char*)ptr.ToPointer();
        ptr = Marshal.StringToHGlobalUni(component_id);
        char* p_p_component_id = (char*)ptr.ToPointer();

        long userId = CcdManagerNative.getPlayerID(mNative);
        int status = CcdManagerNative.DocSaveAndGo_PendingCopyback(mNative, userId, p_path, p_p_component_id, response);

        // Free
        IntPtr p_p = new IntPtr((void*)p_path);
        Marshal.FreeHGlobal(p_p);
        IntPtr p_c_id = new IntPtr((void*)p_p_component_id);
        Marshal.FreeHGlobal(p_c_id);

        Logger.Instance.WriteLine("DocSaveAndGo_PendingCopyback result:" + status);
        return 0;
    }

    /// <summary>
    /// Runs the offline-upload replay on a BackgroundWorker so the five-second wait and the uploads
    /// do not block the caller.
    /// </summary>
    public void DocSaveAndGoSendOfflineUploadRequest()
    {
        BackgroundWorker bw = new BackgroundWorker();
        bw.WorkerSupportsCancellation = true;
        bw.DoWork += new DoWorkEventHandler
            (DocSaveAndGoSendOfflineUploadRequestAsync);

        bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler
           (DocSaveAndGoSendOfflineUploadRequestAsyncCompleted);

        bw.RunWorkerAsync();
    }

    /// <summary>
    /// Does nothing unless requests are queued and the network is connected; with no requests it
    /// only logs. The five-second pause comes before sendOfflineUploadRequest.
    /// </summary>
    public void DocSaveAndGoSendOfflineUploadRequestAsync(object sender, DoWorkEventArgs e)
    {
        if (offlineUploadRequestsList.Count > 0)
        {
            Boolean bNetworkConnect = UtilFuncs.IsNetworkConnect();

            if (bNetworkConnect == true)
            {
                Thread.Sleep(5000);
                Logger.Instance.WriteLine("[Docs 1.1] Online, send offline upload requests");
                sendOfflineUploadRequest(); 
            }
        }
        else
        {
            Logger.Instance.WriteLine("[Docs 1.1] Online, but no upload requests during offline");
        }
    }

    public void DocSaveAndGoSendOfflineUploadRequestAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        
    }

    #region Async events

    public event dlDownloadThumbnailEvent OnDownloadThumbnailEvent;

    /// <summary>
    /// Each raise_ method invokes its event only when at least one handler is attached, so raising
    /// with no subscribers does nothing.
    /// </summary>
    protected void raise_OnDownloadThumbnailEvent(MemoryStream value0, String value1, uint value2, int value3)
    {
        if (OnDownloadThumbnailEvent != null)
        {
            OnDownloadThumbnailEvent(value0, value1, value2, value3);
        }
    }

    public delegate void dlDownloadThumbnailEvent(MemoryStream response, String name, uint revision, int error); /* For async download thumbnail to be called back */

    public delegate void dlDSGDeleteFinishedEvent(int error);

    public event dlDSGDeleteFinishedEvent OnDSGDeleteFinishedEvent;
    
    protected void raise_OnDSGDeleteFinishedEvent(int value0)
    {
        if (OnDSGDeleteFinishedEvent != null)
        {
            OnDSGDeleteFinishedEvent(value0);
        }
    }

    public delegate void dlDSGMoveFinishedEvent(int error);

    public event dlDSGMoveFinishedEvent OnDSGMoveFinishedEvent;

    protected void raise_OnDSGMoveFinishedEvent(int value0)
    {
        if (OnDSGMoveFinishedEvent != null)
        {
            OnDSGMoveFinishedEvent(value0);
        }
    }

    public delegate void dlDSGSyncBackFinishedEvent(string componentId, string name, string revision);

    public event dlDSGSyncBackFinishedEvent OnDSGSyncBackFinishedEvent;

    protected void raise_OnDSGSyncBackFinishedEvent(string value0, string value1, string value2)
    {
        if (OnDSGSyncBackFinishedEvent != null)
        {
            OnDSGSyncBackFinishedEvent(value0, value1, value2);
        }
    }

    #endregion Async events

    /// <summary>
    /// Starts the main event-queue monitor once: a thread is created only when none is recorded and
    /// the native async worker starts with result 0. If the native start fails, no thread is
    /// created and the call returns without error.
    /// </summary>
    public unsafe void StartEventQueueMonitor()
    {
        if ((mEventQueueMonitorThread == null) && (CcdManagerNative.startCcdAsyncWorker(mNative) == 0))
        {
            // Reads the first 64-bit slot of the native object and logs it as the queue value; the
            // LAN-device monitor reads the second slot.
            long pOut = ((long*)mNative)[0];
            Logger.Instance.WriteLine(Logger.Category.CCD, "Create event queue: " + pOut);
            Thread Thread1 = new Thread(new ThreadStart(_StartEventQueueMonitor));
            mEventQueueMonitorThread = Thread1;
            Thread1.Start();
        }
    }

    /// <summary>
    /// The thread is not joined; setting the flag and clearing the field lets a later
    /// StartEventQueueMonitor create a new thread. The native worker is stopped afterwards.
    /// </summary>
    public unsafe void StopEventQueueMonitor()
    {
        if (mEventQueueMonitorThread != null)
        {
            mbStopEventQueueMonitor = true;
            mEventQueueMonitorThread = null;

            CcdManagerNative.stopCcdAsyncWorker(mNative);
            Logger.Instance.WriteLine(Logger.Category.EVENT, "Stop thread to monitor event queue!");
        }
    }

    /// <summary>
    /// Same start pattern for the LAN-device queue using the native LD worker; once the thread is
    /// running, ListLanDevice is called.
    /// </summary>
    public unsafe void StartLDEventQueueMonitor()
    {
        if ((mLDEventQueueMonitorThread == null) && (CcdManagerNative.startLDAsyncWorker(mNative) == 0))
        {
            long pOut = ((long*)mNative)[1];
            Logger.Instance.WriteLine("Create LAN device event queue:" + pOut);
            Thread Thread1 = new Thread(new ThreadStart(_StartLDEventQueueMonitor));
            mLDEventQueueMonitorThread = Thread1;
            Thread1.Start();
            ListLanDevice();
            Logger.Instance.WriteLine("StartLDEventQueueMonitor===============");
        }
    }

    /// <summary>
    /// Unlike the main stop, this writes its log line even when no thread was running.
    /// </summary>
    public unsafe void StopLDEventQueueMonitor()
    {
        if (mLDEventQueueMonitorThread != null)
        {
            mbStopLDEventQueueMonitor = true;
            mLDEventQueueMonitorThread = null;

            CcdManagerNative.stopLDAsyncWorker(mNative);
        }
        Logger.Instance.WriteLine("StopLDEventQueueMonitor===============");
    }

    /// <summary>
    /// Uses the same native startCcdAsyncWorker and the same first slot as StartEventQueueMonitor,
    /// but keeps its own thread field, so each monitor's null check is independent of the other.
    /// </summary>
    public unsafe void StartUpdaterEventQueueMonitor()
    {
        if ((mUpdaterEventQueueMonitorThread == null) && (CcdManagerNative.startCcdAsyncWorker(mNative) == 0))
        {
            long pOut = ((long*)mNative)[0];
            Logger.Instance.WriteLine("Create updater event queue:" + pOut);
            Thread Thread1 = new Thread(new ThreadStart(_StartUpdaterEventQueueMonitor));
            mUpdaterEventQueueMonitorThread = Thread1;
            Thread1.Start();
            Logger.Instance.WriteLine("StartUpdaterEventQueueMonitor===============");
        }
    }

    /// <summary>
    /// Calls the same native stopCcdAsyncWorker as StopEventQueueMonitor.
    /// </summary>
    public unsafe void StopUpdaterEventQueueMonitor()
    {
        if (mUpdaterEventQueueMonitorThread != null)
        {
            mbStopUpdaterEventQueueMonitor = true;
            mUpdaterEventQueueMonitorThread = null;

            CcdManagerNative.stopCcdAsyncWorker(mNative);
        }
        Logger.Instance.WriteLine("StopUpdaterEventQueueMonitor===============");
    }

    public delegate void dlDeviceConnectionChanged(DeviceConnectionChangeData deviceChangedData);

    public event dlDeviceConnectionChanged OnDeviceConnectionChanged;

    protected void raise_OnDeviceConnectionChanged(DeviceConnectionChangeData value0)
    {
        if (OnDeviceConnectionChanged != null)
        {
            OnDeviceConnectionChanged(value0);
        }
    }

    public delegate void dlDeviceInfoChanged(DeviceInfoChangeData deviceInfoData);

    public event dlDeviceInfoChanged OnDeviceInfoChanged;

    protected void raise_OnDeviceInfoChanged(DeviceInfoChangeData value0)
    {
        if (OnDeviceInfoChanged != null)
        {
            OnDeviceInfoChanged(value0);
        }
    }

    public delegate void dlSWUpdateEvent(SWUpdateProgressEvent UpdateEvent);

    public event dlSWUpdateEvent OnSWUpdateEvent;

    protected void raise_OnSWUpdateEvent(SWUpdateProgressEvent value0)
    {
        if (OnSWUpdateEvent != null)
        {
            OnSWUpdateEvent(value0);
        }
    }

    public delegate void dlEventQueueFailEvent();

    public event dlEventQueueFailEvent OnEventQueueFailEvent;

    protected void raise_OnEventQueueFailEvent()
    {
        if (OnEventQueueFailEvent != null)
        {
            OnEventQueueFailEvent();
        }
    }

    public delegate void dlStorageNodeChangeEvent(StorageNodeTypeChangeEvent StorageNodeEvent);

    public event dlStorageNodeChangeEvent OnStorageNodeChangeEvent;

    protected void raise_OnStorageNodeChangeEvent(StorageNodeTypeChangeEvent value0)
    {
        if (OnStorageNodeChangeEvent != null)
        {
            OnStorageNodeChangeEvent(value0);
        }
    }
    /// <summary>
    /// Handlers receive the whole LAN device list rather than a single change.
    /// </summary>
    public delegate void dlLanDeviceChanged(List<MDnsDevice> devicesList);

    public event dlLanDeviceChanged OnLanDeviceChanged;

    protected void raise_OnLanDeviceChanged(List<MDnsDevice> value0)
    {
        if (OnLanDeviceChanged != null)
        {
            OnLanDeviceChanged(value0);
        }
    }

    public delegate void dlCheckForCloudNode();

    public event dlCheckForCloudNode OnCheckForCloudNode;

    protected void raise_OnCheckForCloudNode()
    {
        if (OnCheckForCloudNode != null)
        {
            OnCheckForCloudNode();
        }
    }
    // AU
    public unsafe int InitialUpdater(String CCD_guid, String CCD_version)
    {
        char* guid, version;
        System.IntPtr ptrGuid, ptrVersion;

        ptrGuid = Marshal.StringToHGlobalUni(CCD_guid);
        guid = (char*)ptrGuid.ToPointer();
        // A null or empty version is replaced by "0.0.0" before marshaling; the guid is passed as
        // given, and the native result is returned without logging.
        if (String.IsNullOrEmpty(CCD_version))
            CCD_version = "0.0.0";
        ptrVersion = Marshal.StringToHGlobalUni(CCD_version);
        version = (char*)ptrVersion.ToPointer();
        int res = CcdManagerNative.initialUpdater(mNative, guid, version);
        IntPtr pg = new IntPtr((void*)guid);
        Marshal.FreeHGlobal(pg);
        IntPtr pv = new IntPtr((void*)version);
        Marshal.FreeHGlobal(pv);
        return res;
    }

    /// <summary>
    /// Starts an update download for the given guid and version; success or failure is logged and
    /// the code is returned, never thrown.
    /// </summary>
    public unsafe int BeginDownload(String AP_guid, String AP_version)
    {
        int res;
        char* guid, version;
        System.IntPtr ptrGuid, ptrVersion;

        ptrGuid = Marshal.StringToHGlobalUni(AP_guid);
        guid = (char*)ptrGuid.ToPointer();
        ptrVersion = Marshal.StringToHGlobalUni(AP_version);
        version = (char*)ptrVersion.ToPointer();
        res = CcdManagerNative.beginDownload(mNative, guid, version);
        IntPtr pg = new IntPtr((void*)guid);
        Marshal.FreeHGlobal(pg);
        IntPtr pv = new IntPtr((void*)version);
        Marshal.FreeHGlobal(pv);

        if (res == 0)
            Logger.Instance.WriteLine(Logger.Category.CCD, "Begin download (guid: " + AP_guid + ", version: " + AP_version + ") successfully.");
        else
            Logger.Instance.WriteLine(Logger.Category.CCD, "Begin download (guid: " + AP_guid + ", version: " + AP_version + ") failed: " + res);

        return res;
    }

    /// <summary>
    /// Completes the download at the given path, with the same log-and-return handling as
    /// BeginDownload.
    /// </summary>
    public unsafe int FinishDownload(String path)
    {
        int res;
        char* p;
        System.IntPtr ptr;

        ptr = Marshal.StringToHGlobalUni(path);
        p = (char*)ptr.ToPointer();
        res = CcdManagerNative.finishDownload(mNative, p);
        IntPtr pt = new IntPtr((void*)p);
        Marshal.FreeHGlobal(pt);

        if (res == 0)
            Logger.Instance.WriteLine(Logger.Category.CCD, "End download (path: " + path + ") successfully.");
        else
            Logger.Instance.WriteLine(Logger.Category.CCD, "End download (path: " + path + ") failed: " + res);

        return res;
    }

    public unsafe int CancelDownload()
    {
        int res = CcdManagerNative.cancelDownload(mNative);
        if (res == 0)
            Logger.Instance.WriteLine(Logger.Category.CCD, "Cancel download successfully.");
        else
            Logger.Instance.WriteLine(Logger.Category.CCD, "Cancel download failed: " + res);

        return res;
    }

    public unsafe int GetIOACStatus()
    {
        int ioacStatus = CcdManagerNative.getIOACStatus(mNative);

        /* For Ioac configured whether is done, IOAC would return
         * CCD_ERR_IOAC_NOT_CONFIGURED, but CCD has defined
         * CCD_ERR_IOAC_INTERNAL, we wish return CCD_ERR_IOAC_NOT_CONFIGURED,
         * therefore we need to modify value of CCD_ERR_IOAC_NOT_CONFIGURED
         */
        if (ioacStatus == 7)
        {
            return (507);
        }

        // Every status is shifted by 500, e.g. 0 becomes 500 and 3 becomes 503.
        return (ioacStatus + 500); /* Return base value */
    }

    public unsafe int waitCcd()
    {
        return CcdManagerNative.waitCcd(mNative);
    }

    public unsafe Boolean isCCDReady()
    {
        return CcdManagerNative.isCCDReady(mNative);
    }

    /// <summary>
    /// Timer variant: after the same one-second wait, the lock is released on both the failure and
    /// the success path, and a nonzero result is thrown, unlike UpdateLinkedDevices, which swallows
    /// errors.
    /// </summary>
    public unsafe void UpdateLinkedDevicesForTimer()
    {
        Boolean isLocked;

        isLocked = mMutex.WaitOne(1000);
        int res = CcdManagerNative.updateLinkedDevicesForTimer(mNative);
        if (res != 0)
        {
            if (isLocked)
                mMutex.ReleaseMutex();
            throw new Exception("Update linked datasets failed: " + res);
        }
        if (isLocked)
            mMutex.ReleaseMutex();
    }

    private Boolean mHasCloudNode;

    public Boolean HasCloudNode
    {
        get
        {
            return mHasCloudNode;
        }

        set
        {
            mHasCloudNode = value;
        }
    }

    private Boolean mIsCloudNodeCloudPC;

    public Boolean IsCloudNodeCloudPC
    {
        get
        {
            return mIsCloudNodeCloudPC;
        }

        set
        {
            mIsCloudNodeCloudPC = value;
        }
    }

    /// <summary>
    /// Scans the linked devices for the first one whose class is "CloudNode" and records whether
    /// one exists and whether its ID is among the cloud PC IDs. When logged out it returns false
    /// without touching either flag.
    /// </summary>
    public unsafe Boolean CheckIfUserHaveCloudNode()
    {
        /* Login first */
        if (CcdManagerNative.isLoggedin(mInstance.mNative) != true)
        {
            Logger.Instance.WriteLine("----CcdManager->CheckIfUserHaveCloudNode 0, skip");
            return false;
        }

        int i, j;
        Boolean has_node = false;

        for (i = 0; i < mInstance.NumDevices; i++)
        {
            if (mInstance.GetDeviceClass(i) == "CloudNode")
            {
                has_node = true;

                /* Update CloudNode state */
                ulong deviceId = (ulong)CcdManagerNative.getDeviceID(mInstance.mNative, i);
                Boolean isCloudPC = false;
                // The inner scan keeps going after a match; a single match is enough to set
                // isCloudPC.
                for (j = 0; j < CcdManagerNative.getPCNum(mNative); j++)
                {
                    if ((long)deviceId == CcdManagerNative.getPCID(mNative, j))
                    {
                        isCloudPC = true;
                    }
                }

                IsCloudNodeCloudPC = isCloudPC;
                break;
            }
        }

        mHasCloudNode = has_node;

        // With no CloudNode, IsCloudNodeCloudPC is cleared too, so it cannot stay true from an
        // earlier call.
        if (has_node == false)
        {
            mIsCloudNodeCloudPC = false;
        }

        Logger.Instance.WriteLine("----CcdManager->CheckIfUserHaveCloudNode: " + has_node);
        Logger.Instance.WriteLine("----CcdManager->IsCloudNodeCloudPC: " + mIsCloudNodeCloudPC);

        return mHasCloudNode;
    }

    /// <summary>
    /// Only the first CloudNode in the list is checked: states 2 and 3 count as online, and any
    /// other state ends the search with false. No login check is made here.
    /// </summary>
    public unsafe Boolean CheckIfCloudNodeOnline()
    {
        int i;

        for (i = 0; i < mInstance.NumDevices; i++)
        {
            if (mInstance.GetDeviceClass(i) == "CloudNode")
            {
                int online_state = CcdManagerNative.getDeviceOnline(mNative, i);
                if ((online_state == 2) ||
                    (online_state == 3))
                {
                    return true;
                }

                break;
            }
        }

        return false;
    }

    public unsafe Boolean IsStorageNode(ulong cloudNodeID)
    {
        return CcdManagerNative.isStorageNode(mNative, cloudNodeID);
    }

    /// <summary>
    /// Remove all user information
    /// </summary>
    public unsafe void ResetUserId()
    {
        CcdManagerNative.resetUserId(mNative);
    }

    // Process the offline upload request: begin
    public void sendOfflineUploadRequest()
    {
        // The count is read before the lock is taken; an empty list only logs.
        int nCount = offlineUploadRequestsList.Count;

        if (nCount == 0)
        {
                Logger.Instance.WriteLine("[Docs 1.1] No upload requests during offline");
        }
        else
        {
            List<DocSaveAndGoUploadRequest> tmpList =
                    new List<DocSaveAndGoUploadRequest>();

            // The queue is copied and cleared under the lock, then processed after release, so
            // queueOfflineUploadRequest can add requests while uploads run; those go into the
            // emptied list for a later pass.
            mOfflineUploadRequestsMutex.WaitOne();
            for (int i = 0; i < offlineUploadRequestsList.Count; i++)
            {
                DocSaveAndGoUploadRequest localInfo = offlineUploadRequestsList[i];
                tmpList.Add(localInfo);
            }
            offlineUploadRequestsList.Clear(); 
            mOfflineUploadRequestsMutex.ReleaseMutex();

            // Each request whose source file still exists is passed to DocSaveAndGo_Add, with a
            // missing thumbnail sent as an empty string; requests whose source is gone are logged
            // and dropped, since the list was already cleared.
            for (int i = 0; i < tmpList.Count; i++)
            {
                if (File.Exists(tmpList[i].filePath))
                {
                    Logger.Instance.WriteLine("[Docs 1.1] Send: " + tmpList[i].thumbPath);

                    if (File.Exists(tmpList[i].thumbPath) == false)
                    {
                        Logger.Instance.WriteLine("[Docs 1.1] The thumbnail of upload request does not exist");

                        DocSaveAndGo_Add(tmpList[i].filePath, "");
                    }
                    else
                    {
                        DocSaveAndGo_Add(tmpList[i].filePath, tmpList[i].thumbPath);
                    } 
                }
                else
                {
                    Logger.Instance.WriteLine("[Docs 1.1] The source file of upload request does not exist");
                }
            }

            tmpList.Clear();
        }
    }

    /// <summary>
    /// Keeps one entry per file path: an existing entry only gets its thumbnail path replaced,
    /// otherwise a new request is appended. The mutex is released on both return paths.
    /// </summary>
    public void queueOfflineUploadRequest(String filePath, String thumbPath)
    {
        mOfflineUploadRequestsMutex.WaitOne();

        for (int i = 0; i < offlineUploadRequestsList.Count; i++)
        {
            if (offlineUploadRequestsList[i].filePath == filePath)
            {
                Logger.Instance.WriteLine("[Docs 1.1] The file is already in list: " + filePath);
                
                offlineUploadRequestsList[i].thumbPath = thumbPath;
                mOfflineUploadRequestsMutex.ReleaseMutex();
                return;
            }
        }

        offlineUploadRequestsList.Add(new DocSaveAndGoUploadRequest(filePath, thumbPath));

        Logger.Instance.WriteLine("[Docs 1.1] Add offline upload request to list: " + filePath);

        mOfflineUploadRequestsMutex.ReleaseMutex();
    }

    public int getOfflineUploadRequestCount()
    {
        return offlineUploadRequestsList.Count;
    }

    /// <summary>
    /// Removes the first entry with a matching path and stops; index always equals i, and with no
    /// match the list is unchanged.
    /// </summary>
    public void removeOfflineUploadRequest(String filePath)
    {
        int index = 0;
        mOfflineUploadRequestsMutex.WaitOne();
        for (int i = 0; i < offlineUploadRequestsList.Count; i++)
        {
            if (offlineUploadRequestsList[i].filePath == filePath)
            {
                Logger.Instance.WriteLine("[Docs 1.1] Remove upload request: " + filePath);
                offlineUploadRequestsList.RemoveAt(index);
                break;
            }

            index = index + 1;
        }
        mOfflineUploadRequestsMutex.ReleaseMutex();
    }
    // Process the offline upload request: end
}
