using System;
using System.Collections;
using System.ComponentModel;
using System.IO;

/// <summary>
/// CcdManager members that callers use and no file defines. Each one whose job belongs to a later
/// issue says so with that tag.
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

    public Boolean IsPSNEnabled
    {
        get { throw new NotImplementedException("[ccd]"); }
    }

    public string ClusterUrl
    {
        get { throw new NotImplementedException("[ccd]"); }
    }

    public string Url
    {
        get { throw new NotImplementedException("[ccd]"); }
    }

    public string OSVersion
    {
        get { throw new NotImplementedException("[ccd]"); }
    }

    public void LoadSettings()
    {
        throw new NotImplementedException("[ccd]");
    }

    private void SaveSettings()
    {
        throw new NotImplementedException("[ccd]");
    }

    public string GetDeviceClass(int index)
    {
        throw new NotImplementedException("[ccd]");
    }

    public string GetDeviceName(int index)
    {
        throw new NotImplementedException("[ccd]");
    }

    public string GetOSVersion(int index)
    {
        throw new NotImplementedException("[ccd]");
    }

    public Boolean IsOldProtocol(long cloudNodeId)
    {
        throw new NotImplementedException("[ccd]");
    }

    private void ListLanDevice()
    {
        throw new NotImplementedException("[ccd]");
    }

    private void _StartEventQueueMonitor()
    {
        throw new NotImplementedException("[ccd]");
    }

    private void _StartLDEventQueueMonitor()
    {
        throw new NotImplementedException("[ccd]");
    }

    private void _StartUpdaterEventQueueMonitor()
    {
        throw new NotImplementedException("[ccd]");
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
