using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using DPTAgent.DataModel;
using LocalDevice;

/// <summary>
/// CcdManager's settings, facts of this device, event queue monitors, update check and Docs
/// save-and-go calls.
/// </summary>
public partial class CcdManager
{
    /// <summary>
    /// The values GetPersonalCloudState returns; negative native results come back as 4.
    /// </summary>
    public enum PersonalCloudState
    {
        PS_ONLINE = 2,
        PS_NOT_READY = 4
    }

    public unsafe Boolean IsPSNEnabled
    {
        get { return CcdManagerNative.isLocalDevicePSNEnabled(mNative); }
    }

    /// <summary>
    /// The cloud's web address, under the infra domain the CCD's configuration names.
    /// </summary>
    public string ClusterUrl
    {
        get
        {
            string conf = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\SyncAgent\\conf\\ccd.conf";
            foreach (string line in File.ReadAllLines(conf))
            {
                if (line.StartsWith("infraDomain"))
                    return "https://www." + line.Substring(line.IndexOf('=') + 1).Trim();
            }
            throw new Exception("No infraDomain in " + conf);
        }
    }

    public string Url
    {
        get { return ClusterUrl; }
    }

    public string OSVersion
    {
        get { return Environment.OSVersion.VersionString; }
    }

    /// <summary>
    /// Reads what SaveSettings wrote (key=value lines); what the file lacks keeps its default.
    /// </summary>
    public void LoadSettings()
    {
        string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + settingsFile;
        SetDefaults();
        if (!File.Exists(path))
            return;
        foreach (string line in File.ReadAllLines(path))
        {
            string value = line.Substring(line.IndexOf('=') + 1);
            if (line.StartsWith("Language="))
                mLanguage = value;
            else if (line.StartsWith("UserName="))
                mUserName = value;
            else if (line.StartsWith("ShowNotify="))
                mShowNotify = Convert.ToBoolean(value);
        }
    }

    private void SaveSettings()
    {
        string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + settingsFile;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllLines(path, new string[] { "Language=" + mLanguage, "UserName=" + mUserName, "ShowNotify=" + mShowNotify });
    }

    public unsafe string GetDeviceClass(int index)
    {
        return CcdManagerNative.getDeviceClass(mNative, index);
    }

    public unsafe string GetDeviceName(int index)
    {
        return CcdManagerNative.getDeviceName(mNative, index);
    }

    public unsafe string GetOSVersion(int index)
    {
        return CcdManagerNative.getOSVersion(mNative, index);
    }

    /// <summary>
    /// A cloud PC of protocol 2.2 is a registered storage node with the cloud PC attribute; one that
    /// is not a storage node was made by a 2.1 client.
    /// </summary>
    public Boolean IsOldProtocol(long cloudNodeId)
    {
        return !IsStorageNode((ulong)cloudNodeId);
    }

    private unsafe void ListLanDevice()
    {
        List<MDnsDevice> devices = new List<MDnsDevice>();
        string ipv4, ipv6;
        for (int i = 0; CcdManagerNative.getLanDevice(mNative, i, out ipv4, out ipv6); i++)
        {
            MDnsDevice device = new MDnsDevice();
            device.IPv4Address = ipv4;
            device.IPv6Address = ipv6;
            devices.Add(device);
        }
        Logger.Instance.WriteLine("LAN devices: " + devices.Count);
        raise_OnLanDeviceChanged(devices);
    }

    /// <summary>
    /// The main and the updater monitor share the CCD's event queue: each takes the events of its
    /// own kind (update progress for the updater's), and the other's while that one is not running.
    /// Null when the queue is empty or its head is the other's; failed when the queue is gone.
    /// </summary>
    private unsafe CcdEvent Dequeue(bool updater, out bool failed)
    {
        mDequeueMutex.WaitOne();
        EventQueueType type = CcdManagerNative.peekEvent(mNative, 0);
        failed = type == EventQueueType.Fail;
        Thread other = updater ? mEventQueueMonitorThread : mUpdaterEventQueueMonitorThread;
        bool take = type != EventQueueType.None && !failed && ((type == EventQueueType.SWUpdateProgress) == updater || other == null);
        CcdEvent ev = take ? CcdManagerNative.dequeueEvent(mNative, 0) : null;
        mDequeueMutex.ReleaseMutex();
        return ev;
    }

    private void _StartEventQueueMonitor()
    {
        bool failed;
        mbStopEventQueueMonitor = false;
        while (!mbStopEventQueueMonitor)
        {
            CcdEvent ev = Dequeue(false, out failed);
            if (failed)
            {
                if (!mbStopEventQueueMonitor)
                    raise_OnEventQueueFailEvent();
                break;
            }
            if (ev == null)
            {
                Thread.Sleep(500);
                continue;
            }
            Logger.Instance.WriteLine(Logger.Category.EVENT, "Event " + ev.Type + " device(" + ev.Id + ") " + ev.Name + ": " + ev.Value);
            // The window drops commands while an async operation runs, so its notices wait until
            // none has run for a second: a completion clears mIsRunning before it starts the next.
            for (int idle = 0; (ev.Type == EventQueueType.UserLogout || ev.Type == EventQueueType.DocConflict) && idle < 3 && !mbStopEventQueueMonitor; )
            {
                idle = AsyncOperations.Instance.mIsRunning ? 0 : idle + 1;
                Thread.Sleep(500);
            }
            switch (ev.Type)
            {
                case EventQueueType.DeviceConnectionChange:
                    DeviceConnectionChangeData connection = new DeviceConnectionChangeData();
                    connection.deviceID = ev.Id;
                    connection.State = ev.Value;
                    raise_OnDeviceConnectionChanged(connection);
                    break;
                case EventQueueType.DeviceInfoChange:
                    DeviceInfoChangeData info = new DeviceInfoChangeData();
                    info.deviceId = ev.Id;
                    info.deviceName = ev.Name;
                    info.type = ev.Value;
                    raise_OnDeviceInfoChanged(info);
                    break;
                case EventQueueType.StorageNodeTypeChange:
                    raise_OnStorageNodeChangeEvent(new StorageNodeTypeChangeEvent());
                    Action<ulong> node = ev.Value != 0 ? OnStorageNodeUpdate : OnStorageNodeDelete;
                    if (node != null)
                        node((ulong)ev.Id);
                    break;
                case EventQueueType.UserLogout:
                    // The password was changed elsewhere (1) or this device was unlinked (2):
                    // the window's commands for the password-changed panel and the unlinked notice.
                    if (ev.Value == 1)
                        UtilFuncs.SetPWChanged(true);
                    UtilFuncs.PostMsgToItself(ev.Value == 1 ? 1126 + 8 : 1126, 0, 0);
                    break;
                case EventQueueType.DocConflict:
                    // the window's command that has the tray check the document and tell of it
                    UtilFuncs.PostMsgToItself(1535 + 244, GCHandle.ToIntPtr(GCHandle.Alloc(ev.Name)).ToInt32(), 0);
                    break;
                case EventQueueType.SyncBackCompletion:
                    raise_OnDSGSyncBackFinishedEvent(ev.ComponentId, ev.Name, ev.Id.ToString());
                    break;
                case EventQueueType.DatasetContentChange:
                    if (OnDatasetContentChange != null)
                        OnDatasetContentChange(new DatasetContentChangeData { datasetId = ev.Id });
                    break;
                case EventQueueType.DatasetSyncComplete:
                    if (OnDatasetSyncComplete != null)
                        OnDatasetSyncComplete(new DatasetSyncCompleteData { datasetId = ev.Id });
                    break;
            }
        }
    }

    private unsafe void _StartLDEventQueueMonitor()
    {
        mbStopLDEventQueueMonitor = false;
        while (!mbStopLDEventQueueMonitor)
        {
            EventQueueType type = CcdManagerNative.peekEvent(mNative, 1);
            if (type == EventQueueType.Fail)
                break;
            if (type == EventQueueType.None)
            {
                Thread.Sleep(500);
                continue;
            }
            CcdManagerNative.dequeueEvent(mNative, 1);
            ListLanDevice();
        }
    }

    private unsafe void _StartUpdaterEventQueueMonitor()
    {
        mbStopUpdaterEventQueueMonitor = false;
        while (!mbStopUpdaterEventQueueMonitor)
        {
            SWUpdateProgressEvent ev = CcdManagerNative.takeSWUpdateEvent(mNative);
            if (ev == null)
                Thread.Sleep(50);
            else
                raise_OnSWUpdateEvent(ev);
        }
    }

    /// <summary>
    /// Fills info with the newest update of the product the cloud offers; 0 when there is one.
    /// </summary>
    public unsafe int CheckUpdate(string guid, string version, UpdateInfo info, bool needInstall)
    {
        IntPtr ptrGuid = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(guid);
        IntPtr ptrVersion = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(version);
        int res = CcdManagerNative.checkUpdate(mNative, (char*)ptrGuid, (char*)ptrVersion, info, needInstall);
        System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrGuid);
        System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrVersion);
        Logger.Instance.WriteLine(Logger.Category.CCD, "Check update (guid: " + guid + ", version: " + version + "): " + res + " " + info.AppVersion);
        return res;
    }

    /// <summary>
    /// A document the user saved goes to the cloud with its preview; while the network is down it
    /// waits in the offline queue, which DocSaveAndGoSendOfflineUploadRequest sends.
    /// </summary>
    public unsafe void DocSaveAndGo_Add(string filePath, string thumbPath)
    {
        if (!UtilFuncs.IsNetworkConnect())
        {
            queueOfflineUploadRequest(filePath, thumbPath);
            return;
        }
        int res;
        fixed (char* path = filePath, thumb = thumbPath)
            res = CcdManagerNative.DocSaveAndGo_Upload(mNative, CcdManagerNative.getPlayerID(mNative), path, thumb);
        Logger.Instance.WriteLine("DSG Add " + filePath + ": " + res);
    }

    public unsafe void DocSaveAndGo_Remove(string filePath)
    {
        removeOfflineUploadRequest(filePath);
        int res;
        fixed (char* path = filePath)
            res = CcdManagerNative.DocSaveAndGo_Remove(mNative, CcdManagerNative.getPlayerID(mNative), path);
        Logger.Instance.WriteLine("DSG Remove " + filePath + ": " + res);
    }

    /// <summary>
    /// A document saved again goes as Add sends it, without a new preview.
    /// </summary>
    public void DocSaveAndGo_Update(string filePath)
    {
        DocSaveAndGo_Add(filePath, "");
    }

    public unsafe void DocSaveAndGo_Rename(string oldPath, string newPath)
    {
        int res;
        fixed (char* oldP = oldPath, newP = newPath)
            res = CcdManagerNative.DocSaveAndGo_Rename(mNative, CcdManagerNative.getPlayerID(mNative), oldP, newP);
        Logger.Instance.WriteLine("DSG Rename " + oldPath + " to " + newPath + ": " + res);
    }

    /// <summary>
    /// The preview goes out with the DownloadDocInput as its stream, null when there is none.
    /// </summary>
    private unsafe void DownloadThumbnailAsync(object sender, DoWorkEventArgs e)
    {
        DownloadDocInput docInfo = e.Argument as DownloadDocInput;
        SharedBuffer response = new SharedBuffer();
        int res;
        fixed (char* uri = docInfo.previewUri)
            res = CcdManagerNative.DocSaveAndGo_DownloadThumbnail(mNative, CcdManagerNative.getPlayerID(mNative), uri, &response);
        if (res == 0)
            docInfo.ms = new System.IO.MemoryStream(response.Take());
        e.Result = docInfo;
        Logger.Instance.WriteLine("DSG DownloadThumbnailAsync " + docInfo.name + ": " + res);
    }

    private unsafe void MoveDocumentAsync(object sender, DoWorkEventArgs e)
    {
        MoveDocInput dataInput = e.Argument as MoveDocInput;
        fixed (char* oldPath = dataInput.oldPath, componentId = dataInput.componentId, newPath = dataInput.newPath, revision = dataInput.revision.ToString())
            e.Result = CcdManagerNative.DocSaveAndGo_MoveDocument(mNative, CcdManagerNative.getPlayerID(mNative), oldPath, componentId, newPath, revision);
        Logger.Instance.WriteLine("DSG MoveDocumentAsync result:" + e.Result);
    }

    public unsafe string GetDataSetNameById(int id)
    {
        return CcdManagerNative.getDatasetName(mNative, CcdManagerNative.getPlayerID(mNative), id);
    }

    /// <summary>
    /// The media the cloud node has indexed: the files on its virtual drive, by their paths there
    /// ("/Music/a.mp3"); null while the drive is not mounted.
    /// </summary>
    public object QueryMetadataPathList()
    {
        string root = (CloudNodeMigrationHelper.dLetter + ":\\").Replace('\\', Path.DirectorySeparatorChar);
        if (string.IsNullOrEmpty(CloudNodeMigrationHelper.dLetter) || !Directory.Exists(root))
            return null;
        Hashtable paths = new Hashtable();
        foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            paths[file.Substring(root.Length - 1).Replace('\\', '/')] = file;
        return paths;
    }
}
