// Stands in for CcdManagerNative, the native client of the product's C++ half over the CCD daemon
// and its cloud (accounts, devices, storage nodes, sync settings, documents, updates) that
// CcdManager calls with the native pointer first. Its service cannot be had here: this one keeps
// the cloud and this machine's CCD in files under the SyncAgent folder
// (%LocalAppData%\clear.fi\AlririoCloud\SyncAgent), so that what a user does persists:
//   cloud/users/<e-mail>   an account: id, password, firstName, lastName, country, validated, code, eula
//   cloud/mail/<e-mail>    the mails the cloud sent to that address (activation code and link)
//   cloud/devices/<id>     a linked device: user, name, class, os, alririo, android, online, storageNode, psn, remoteFiles
//   ccd/state              this machine's CCD: the signed-in user, his session, the device id, sync settings
//   ccd/lan                the devices the CCD found on the local network, one "IPv4 IPv6" a line
//   conf/ccd.conf          the CCD's configuration (its infra domain)
// Failures are negative; validateUser answers as the activation page does (200, 302, 404).
// Besides the calls CcdManager makes, it serves what the C++/CLI code read from the native object
// itself: the linked devices' names, classes and OS versions, the LAN devices, and the events of the
// two queues whose pointers are the object's first two fields (peekEvent, dequeueEvent), which a
// worker fills as the CCD does: by watching the account, its devices, documents and datasets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

/// <summary>
/// One event of a CCD event queue: a device (Id) with its name, and a value whose meaning depends
/// on the type (the new online state; 1 linked, 2 unlinked, 3 renamed; 1 storage node, 0 none; 1
/// password changed, 2 device unlinked); for a document, its file on this device (Name), and for a
/// revision copied back, its number (Id), the document's name and component id; for a dataset, its id.
/// </summary>
public class CcdEvent
{
    public EventQueueType Type;
    public long Id;
    public string Name;
    public int Value;
    public string ComponentId;
}

public unsafe partial struct CcdManagerNative
{
    public const int NotSignedIn = -9010, NotLinked = -9011, NoSuchDevice = -9012,
        SessionInvalid = -32202, WrongCredentials = -32205, NotValidated = -32206, NoAccount = -32207,
        AccountExists = -32210, InvalidEmail = -32211, AlreadyValidated = -32212,
        EulaNotAccepted = -30440;

    private class State
    {
        public string CameraRollPath;
        public List<Record> Linked = new List<Record>();
        public Queue<CcdEvent>[] Queues = new Queue<CcdEvent>[2];
        public long UserId { get { return long.Parse("0" + Ccd().Get("userId")); } }
        public long LocalDeviceId { get { return long.Parse("0" + Ccd().Get("deviceId")); } }
    }

    /// <summary>A file of key=value lines.</summary>
    private class Record : Dictionary<string, string>
    {
        public string File;

        public static Record Load(string file)
        {
            Record r = new Record { File = file };
            if (System.IO.File.Exists(file))
                foreach (string line in System.IO.File.ReadAllLines(file))
                    if (line.IndexOf('=') > 0)
                        r[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            return r;
        }

        public string Get(string key) { string v; return TryGetValue(key, out v) ? v : ""; }
        public bool Flag(string key) { return Get(key) == "1"; }
        public long Id { get { long v; long.TryParse(Get("id"), out v); return v; } }
        public bool Exists { get { return System.IO.File.Exists(File); } }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(File));
            // Written aside and renamed over the file, so that the worker, which reads the records
            // meanwhile, never finds one empty (a device gone, as if unlinked).
            string written = Root(Guid.NewGuid().ToString());
            System.IO.File.WriteAllLines(written, this.Select(kv => kv.Key + "=" + kv.Value).ToArray());
            if (System.IO.File.Exists(File))
                System.IO.File.Replace(written, File, null);
            else
                System.IO.File.Move(written, File);
        }
    }

    private static Dictionary<IntPtr, State> mStates = new Dictionary<IntPtr, State>();
    // Taken by every change of the signed-in user and by the worker's look at the cloud.
    private static object mCloudLock = new object();

    private static State Of(CcdManagerNative* self)
    {
        lock (mStates)
        {
            return mStates[(IntPtr)self];
        }
    }

    private static string Root(params string[] parts)
    {
        return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "clear.fi", "AlririoCloud", "SyncAgent"), Path.Combine(parts));
    }

    private static Record Ccd() { return Record.Load(Root("ccd", "state")); }
    private static Record User(string email) { return Record.Load(Root("cloud", "users", email.ToLowerInvariant())); }
    private static Record Device(long id) { return Record.Load(Root("cloud", "devices", id.ToString())); }

    private static List<Record> Devices(string user)
    {
        string dir = Root("cloud", "devices");
        return (Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0]).Select(Record.Load)
            .Where(d => d.Get("user") == user).OrderBy(d => d.Id).ToList();
    }

    private static long NewId()
    {
        return BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0) & 0xFFFFFFFFFFFFL;
    }

    private static string Hash(string text)
    {
        using (SHA1 sha = SHA1.Create())
            return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
    }

    private static string Text(char* text)
    {
        return new string(text);
    }

    /// <summary>0 when a user is signed in and his session still holds (his password is the one he
    /// signed in with).</summary>
    private static int Session(out Record ccd)
    {
        ccd = Ccd();
        if (ccd.Get("user") == "")
            return NotSignedIn;
        return Hash(User(ccd.Get("user")).Get("password")) == ccd.Get("session") ? 0 : SessionInvalid;
    }

    /// <summary>The device of the signed-in user by its id; Exists is false for another's.</summary>
    private static Record OwnDevice(Record ccd, long id)
    {
        Record d = Device(id);
        return d.Get("user") == ccd.Get("user") ? d : Record.Load(d.File + ".none");
    }

    /// <summary>0 when the signed-in user's session holds and the device is his.</summary>
    private static int Owned(long id, out Record device)
    {
        Record ccd;
        int res = Session(out ccd);
        device = OwnDevice(ccd, id);
        return res != 0 ? res : device.Exists ? 0 : NoSuchDevice;
    }

    /// <summary>0 when the signed-in user's session holds and this machine is one of his devices.</summary>
    private static int Local(out Record device)
    {
        int res = Owned(long.Parse("0" + Ccd().Get("deviceId")), out device);
        return res == NoSuchDevice ? NotLinked : res;
    }

    private static int SetLocal(string key, bool value)
    {
        Record device;
        int res = Local(out device);
        if (res == 0)
        {
            device[key] = value ? "1" : "0";
            device.Save();
        }
        return res;
    }

    private static int SetCcd(string key, bool value)
    {
        Record ccd;
        int res = Session(out ccd);
        if (res == 0)
        {
            ccd[key] = value ? "1" : "0";
            ccd.Save();
        }
        return res;
    }

    private static void Mail(Record user)
    {
        string address = Path.GetFileName(user.File);
        string url = "https://www." + Conf().Split('=')[1].Trim() + "/ops/activate?code=" + user.Get("code");
        Directory.CreateDirectory(Root("cloud", "mail"));
        File.AppendAllText(Root("cloud", "mail", address), "To: " + address + "\nSubject: Activate your Alririo ID\n\n"
            + "Hello " + user.Get("firstName") + ",\nyour activation code is " + user.Get("code")
            + "; click the activation link to enable your Alririo ID:\n" + url + "\n\n");
    }

    private static string Conf()
    {
        string file = Root("conf", "ccd.conf");
        if (!File.Exists(file))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "infraDomain = pc-odm.cloudvendor.example\n");
        }
        return File.ReadAllLines(file).First(l => l.StartsWith("infraDomain"));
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
        Conf();
        return (CcdManagerNative*)block;
    }

    public static void __dtor_CcdManagerNative(CcdManagerNative* self)
    {
        stopCcdAsyncWorker(self);
        stopLDAsyncWorker(self);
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

    /// <summary>Names this device.</summary>
    public static int setDeviceClass(CcdManagerNative* self, char* name)
    {
        Record device;
        int res = Local(out device);
        if (res == 0)
        {
            device["name"] = Text(name);
            device.Save();
        }
        return res;
    }

    public static string getDeviceName(CcdManagerNative* self)
    {
        Record device;
        Local(out device);
        return device.Get("name");
    }

    public static bool isDeviceLinked(CcdManagerNative* self)
    {
        Record device;
        int res = Local(out device);
        return res == 0 || res == SessionInvalid && device.Exists;
    }

    public static bool isLoggedin(CcdManagerNative* self)
    {
        return Ccd().Get("user") != "";
    }


    public static bool getSync(CcdManagerNative* self)
    {
        return Ccd().Flag("sync");
    }

    public static int setSync(CcdManagerNative* self, bool value)
    {
        return SetCcd("sync", value);
    }

    public static long getPlayerID(CcdManagerNative* self)
    {
        return long.Parse("0" + Ccd().Get("userId"));
    }

    public static long getLocalDeviceID(CcdManagerNative* self)
    {
        return long.Parse("0" + Ccd().Get("deviceId"));
    }

    /// <summary>The user's cloud node (Alririo Orbe), 0 when he has none.</summary>
    public static ulong getDeviceId(CcdManagerNative* self)
    {
        Record node = Devices(Ccd().Get("user")).FirstOrDefault(d => d.Get("class") == "CloudNode");
        return node == null ? 0 : (ulong)node.Id;
    }

    /// <summary>Links this machine to the signed-in user; deviceType is UtilFuncs.CheckDT's.</summary>
    public static int link(CcdManagerNative* self, char* name, int deviceType, bool isAlririoGroupBrand)
    {
        Record ccd;
        int res = Session(out ccd);
        if (res != 0)
            return res;
        Record device = Device(long.Parse(ccd.Get("deviceId")));
        device["id"] = ccd.Get("deviceId");
        device["user"] = ccd.Get("user");
        device["name"] = Text(name);
        device["class"] = deviceType == 1 ? "Desktop" : deviceType == 2 ? "Notebook" : "WindowsPC";
        device["os"] = Environment.OSVersion.VersionString;
        device["alririo"] = isAlririoGroupBrand ? "1" : "0";
        device["online"] = "2";
        device.Save();
        return 0;
    }

    public static int login(CcdManagerNative* self, char* user, char* password, bool eula)
    {
        Record account = User(Text(user));
        if (!account.Exists || account.Get("password") != Text(password))
            return WrongCredentials;
        if (!account.Flag("validated"))
            return NotValidated;
        if (!account.Flag("eula"))
        {
            if (!eula)
                return EulaNotAccepted;
            account["eula"] = "1";
            account.Save();
        }
        lock (mCloudLock)
        {
            Record ccd = Ccd();
            ccd["user"] = Path.GetFileName(account.File);
            ccd["userId"] = account.Get("id");
            ccd["session"] = Hash(account.Get("password"));
            // The CCD registers this machine with the cloud once and keeps its id.
            if (ccd.Get("deviceId") == "")
                ccd["deviceId"] = NewId().ToString();
            ccd.Save();
        }
        return 0;
    }

    /// <summary>Takes up the user the CCD is signed in with. With nobody signed in it finds no
    /// player and answers 0, leaving the CCD signed out. A session that no longer holds (the
    /// password changed meanwhile) is taken up too: the worker tells of it (UserLogout).</summary>
    public static int login(CcdManagerNative* self, char* user)
    {
        Record ccd;
        int res = Session(out ccd);
        if (res == NotSignedIn)
            return 0;
        return ccd.Get("user") != Text(user).ToLowerInvariant() ? NotSignedIn : 0;
    }

    /// <summary>Signs out; the CCD unlinks this machine from the account as it does.</summary>
    public static int logout(CcdManagerNative* self)
    {
        lock (mCloudLock)
        {
            Record ccd = Ccd();
            if (ccd.Get("user") == "")
                return NotSignedIn;
            Record device = OwnDevice(ccd, long.Parse(ccd.Get("deviceId")));
            foreach (string key in new[] { "user", "userId", "session" })
                ccd.Remove(key);
            ccd.Save();
            if (device.Exists)
                File.Delete(device.File);
        }
        return 0;
    }

    /// <summary>The fields come URL-encoded. 1: the account waits for its activation mail.</summary>
    public static int registerUser(CcdManagerNative* self, char* firstName, char* password, char* mail, char* lastName, char* country)
    {
        string email = HttpUtility.UrlDecode(Text(mail));
        if (!Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
            return InvalidEmail;
        Record account = User(email);
        if (account.Exists)
            return AccountExists;
        account["id"] = NewId().ToString();
        account["password"] = HttpUtility.UrlDecode(Text(password));
        account["firstName"] = HttpUtility.UrlDecode(Text(firstName));
        account["lastName"] = HttpUtility.UrlDecode(Text(lastName));
        account["country"] = HttpUtility.UrlDecode(Text(country));
        account["validated"] = "0";
        account["code"] = new Random().Next(100000, 1000000).ToString();
        // The client has the user agree to the terms before it registers him.
        account["eula"] = "1";
        account.Save();
        Mail(account);
        return 1;
    }

    public static int validateUser(CcdManagerNative* self, char* validateCode)
    {
        string dir = Root("cloud", "users");
        Record account = (Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0]).Select(Record.Load)
            .FirstOrDefault(u => u.Get("code") == Text(validateCode));
        if (account == null)
            return 404;
        if (account.Flag("validated"))
            return 302;
        account["validated"] = "1";
        account.Save();
        return 200;
    }

    public static int resendValidationMail(CcdManagerNative* self, char* email)
    {
        Record account = User(Text(email));
        if (!account.Exists)
            return NoAccount;
        if (account.Flag("validated"))
            return AlreadyValidated;
        Mail(account);
        return 0;
    }


    public static int unlink(CcdManagerNative* self, ulong deviceId)
    {
        Record device;
        int res = Owned((long)deviceId, out device);
        if (res == 0)
            File.Delete(device.File);
        return res;
    }

    public static int setCameraRollEnabled(CcdManagerNative* self, bool enable)
    {
        return SetCcd("cameraRoll", enable);
    }

    public static int setDocsEnabled(CcdManagerNative* self, bool enable)
    {
        return SetCcd("docs", enable);
    }

    public static bool isCameraRollEnabled(CcdManagerNative* self)
    {
        return Ccd().Flag("cameraRoll");
    }


    public static int setRemoteFileServiceEnabled(CcdManagerNative* self, bool enable)
    {
        return SetLocal("remoteFiles", enable);
    }

    public static bool IsRemoteFileServiceEnabled(CcdManagerNative* self, ulong deviceId)
    {
        return OwnDevice(Ccd(), (long)deviceId).Flag("remoteFiles");
    }

    public static bool IsRemoteFileServiceEnabled(CcdManagerNative* self)
    {
        return IsRemoteFileServiceEnabled(self, (ulong)getLocalDeviceID(self));
    }

    /// <summary>IOAC serves one user of this machine at a time.</summary>
    public static int setIOACEnabled(CcdManagerNative* self, bool enable)
    {
        Record ccd;
        int res = Session(out ccd);
        if (res == 0)
        {
            ccd["ioac"] = enable ? "1" : "0";
            ccd["ioacUser"] = enable ? ccd.Get("user") : "";
            ccd.Save();
        }
        return res;
    }

    public static bool isIOACEnabled(CcdManagerNative* self)
    {
        return Ccd().Flag("ioac");
    }

    public static bool isIoacAlreadyInUse(CcdManagerNative* self)
    {
        Record ccd = Ccd();
        return ccd.Get("ioacUser") != "" && ccd.Get("ioacUser") != ccd.Get("user");
    }

    /// <summary>Reads the signed-in user's devices into the list the index calls below read.</summary>
    public static int updateLinkedDevices(CcdManagerNative* self)
    {
        Record ccd;
        int res = Session(out ccd);
        if (res == 0)
            Of(self).Linked = Devices(ccd.Get("user"));
        return res;
    }

    public static int updateLinkedDevices(CcdManagerNative* self, bool force)
    {
        return updateLinkedDevices(self);
    }

    private static Record Linked(CcdManagerNative* self, int index)
    {
        List<Record> linked = Of(self).Linked;
        return index >= 0 && index < linked.Count ? linked[index] : new Record();
    }

    public static int getNumLinked(CcdManagerNative* self)
    {
        return Of(self).Linked.Count;
    }

    public static bool isAlririoMachine(CcdManagerNative* self, int index)
    {
        return Linked(self, index).Flag("alririo");
    }

    /// <summary>1 offline, 2 online, 3 standby.</summary>
    public static int getDeviceOnline(CcdManagerNative* self, int index)
    {
        int online;
        return int.TryParse(Linked(self, index).Get("online"), out online) ? online : 1;
    }

    public static bool isAndroidDevice(CcdManagerNative* self, int index)
    {
        return Linked(self, index).Flag("android");
    }

    public static long getDeviceID(CcdManagerNative* self, int index)
    {
        return Linked(self, index).Id;
    }

    public static string getDeviceName(CcdManagerNative* self, int index)
    {
        return Linked(self, index).Get("name");
    }

    public static string getDeviceClass(CcdManagerNative* self, int index)
    {
        return Linked(self, index).Get("class");
    }

    public static string getOSVersion(CcdManagerNative* self, int index)
    {
        return Linked(self, index).Get("os");
    }

    public static bool hasRemoteDevice(CcdManagerNative* self)
    {
        return Of(self).Linked.Any(d => d.Id != getLocalDeviceID(self));
    }

    public static bool isOnlyOneDevice(CcdManagerNative* self)
    {
        return Of(self).Linked.Count == 1;
    }

    /// <summary>The cloud PC's online state; negative when the user has none.</summary>
    public static int getPersonalcloudState(CcdManagerNative* self)
    {
        int index = Of(self).Linked.FindIndex(d => d.Flag("psn"));
        return index < 0 ? -1 : getDeviceOnline(self, index);
    }


    /// <summary>Starts the worker that fills the event queue (the object's first field); a second
    /// start shares it.</summary>
    public static int startCcdAsyncWorker(CcdManagerNative* self)
    {
        return StartWorker(self, 0, WatchCloud);
    }

    public static void stopCcdAsyncWorker(CcdManagerNative* self)
    {
        StopWorker(self, 0);
    }

    /// <summary>The same for the LAN device queue, the object's second field.</summary>
    public static int startLDAsyncWorker(CcdManagerNative* self)
    {
        return StartWorker(self, 1, WatchLan);
    }

    public static void stopLDAsyncWorker(CcdManagerNative* self)
    {
        StopWorker(self, 1);
    }

    private static int StartWorker(CcdManagerNative* self, int index, Action<Queue<CcdEvent>> watch)
    {
        State state = Of(self);
        lock (state)
        {
            if (state.Queues[index] == null)
            {
                Queue<CcdEvent> queue = state.Queues[index] = new Queue<CcdEvent>();
                Marshal.WriteIntPtr((IntPtr)self, index * IntPtr.Size, GCHandle.ToIntPtr(GCHandle.Alloc(queue)));
                new Thread(() => watch(queue)) { IsBackground = true }.Start();
            }
        }
        return 0;
    }

    private static void StopWorker(CcdManagerNative* self, int index)
    {
        State state = Of(self);
        lock (state)
        {
            IntPtr handle = Marshal.ReadIntPtr((IntPtr)self, index * IntPtr.Size);
            if (handle != IntPtr.Zero)
                GCHandle.FromIntPtr(handle).Free();
            Marshal.WriteIntPtr((IntPtr)self, index * IntPtr.Size, IntPtr.Zero);
            state.Queues[index] = null;
        }
    }

    /// <summary>The type of the event at the head of a queue: None when it is empty, Fail when the
    /// queue is not there.</summary>
    public static EventQueueType peekEvent(CcdManagerNative* self, int queue)
    {
        Queue<CcdEvent> q = Of(self).Queues[queue];
        if (q == null)
            return EventQueueType.Fail;
        lock (q)
            return q.Count == 0 ? EventQueueType.None : q.Peek().Type;
    }

    public static CcdEvent dequeueEvent(CcdManagerNative* self, int queue)
    {
        Queue<CcdEvent> q = Of(self).Queues[queue];
        if (q == null)
            return null;
        lock (q)
            return q.Count == 0 ? null : q.Dequeue();
    }

    private static void Post(Queue<CcdEvent> queue, EventQueueType type, long id, string name, int value)
    {
        Post(queue, new CcdEvent { Type = type, Id = id, Name = name, Value = value });
    }

    private static void Post(Queue<CcdEvent> queue, CcdEvent ev)
    {
        lock (queue)
            queue.Enqueue(ev);
    }

    /// <summary>Looks at the signed-in user's devices and session once a second and queues what
    /// changed, until the queue is stopped. The session it starts with held when he signed in.</summary>
    private static void WatchCloud(Queue<CcdEvent> queue)
    {
        string user = Ccd().Get("user");
        int session = 0;
        Dictionary<long, Record> devices = Devices(user).ToDictionary(d => d.Id);
        HashSet<string> conflicted = new HashSet<string>();
        for (; Queued(queue); Thread.Sleep(1000))
        {
            WatchDocs(queue, conflicted);
            lock (mCloudLock)
            {
                Record ccd;
                int nowSession = Session(out ccd);
                Dictionary<long, Record> now = Devices(ccd.Get("user")).ToDictionary(d => d.Id);
                if (user == ccd.Get("user") && user != "")
                {
                    foreach (Record d in now.Values.Where(d => !devices.ContainsKey(d.Id)))
                        Post(queue, EventQueueType.DeviceInfoChange, d.Id, d.Get("name"), 1);
                    foreach (Record d in devices.Values)
                    {
                        Record n;
                        if (!now.TryGetValue(d.Id, out n))
                        {
                            Post(queue, EventQueueType.DeviceInfoChange, d.Id, d.Get("name"), 2);
                            if (d.Get("id") == ccd.Get("deviceId"))
                                Post(queue, EventQueueType.UserLogout, d.Id, d.Get("name"), 2);
                            continue;
                        }
                        if (n.Get("name") != d.Get("name"))
                            Post(queue, EventQueueType.DeviceInfoChange, d.Id, n.Get("name"), 3);
                        if (n.Get("online") != d.Get("online"))
                            Post(queue, EventQueueType.DeviceConnectionChange, d.Id, n.Get("name"), int.Parse("0" + n.Get("online")));
                        if (n.Get("storageNode") != d.Get("storageNode") || n.Get("psn") != d.Get("psn"))
                            Post(queue, EventQueueType.StorageNodeTypeChange, d.Id, n.Get("name"), n.Flag("storageNode") ? 1 : 0);
                    }
                    if (session == 0 && nowSession == SessionInvalid)
                        Post(queue, EventQueueType.UserLogout, long.Parse(ccd.Get("deviceId")), "", 1);
                }
                user = ccd.Get("user");
                session = nowSession;
                devices = now;
            }
        }
    }

    private static void WatchLan(Queue<CcdEvent> queue)
    {
        string seen = File.Exists(Root("ccd", "lan")) ? File.ReadAllText(Root("ccd", "lan")) : "";
        for (; Queued(queue); Thread.Sleep(1000))
        {
            string now = File.Exists(Root("ccd", "lan")) ? File.ReadAllText(Root("ccd", "lan")) : "";
            if (now != seen)
                Post(queue, EventQueueType.LanDeviceChange, 0, "", 0);
            seen = now;
        }
    }

    /// <summary>Whether a native object still holds the queue.</summary>
    private static bool Queued(Queue<CcdEvent> queue)
    {
        lock (mStates)
            return mStates.Values.Any(s => s.Queues.Contains(queue));
    }

    /// <summary>A device the CCD found on the local network; false past the last one.</summary>
    public static bool getLanDevice(CcdManagerNative* self, int index, out string ipv4, out string ipv6)
    {
        string[] lines = File.Exists(Root("ccd", "lan")) ? File.ReadAllLines(Root("ccd", "lan")).Where(l => l.Trim() != "").ToArray() : new string[0];
        string[] fields = index < lines.Length ? (lines[index] + " ").Split(' ') : new[] { "", "" };
        ipv4 = fields[0];
        ipv6 = fields[1];
        return index < lines.Length;
    }


    /// <summary>7 (its internal error, taken as not configured: no configuration under way), on or
    /// off, as IOAC is set at once here; a code below it would tell of a configuration going on.</summary>
    public static int getIOACStatus(CcdManagerNative* self)
    {
        return 7;
    }

    public static int waitCcd(CcdManagerNative* self)
    {
        Directory.CreateDirectory(Root());
        return 0;
    }

    public static bool isCCDReady(CcdManagerNative* self)
    {
        return Directory.Exists(Root());
    }

    public static int updateLinkedDevicesForTimer(CcdManagerNative* self)
    {
        return updateLinkedDevices(self);
    }


    /// <summary>Forgets the signed-in user without signing him out of the cloud.</summary>
    public static void resetUserId(CcdManagerNative* self)
    {
        lock (mCloudLock)
        {
            Record ccd = Ccd();
            foreach (string key in new[] { "user", "userId", "session" })
                ccd.Remove(key);
            ccd.Save();
        }
    }
}
