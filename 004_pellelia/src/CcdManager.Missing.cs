using System;
using System.ComponentModel;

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

    public void DocSaveAndGo_Add(string filePath, string thumbPath)
    {
        throw new NotImplementedException("[docs]");
    }

    public void DocSaveAndGo_Remove(string filePath)
    {
        throw new NotImplementedException("[docs]");
    }

    public void DocSaveAndGo_Update(string filePath)
    {
        throw new NotImplementedException("[docs]");
    }

    public void DocSaveAndGo_Rename(string oldPath, string newPath)
    {
        throw new NotImplementedException("[docs]");
    }

    private void DownloadThumbnailAsync(object sender, DoWorkEventArgs e)
    {
        throw new NotImplementedException("[docs]");
    }

    private void MoveDocumentAsync(object sender, DoWorkEventArgs e)
    {
        throw new NotImplementedException("[docs]");
    }

    public string GetDataSetNameById(int id)
    {
        throw new NotImplementedException("[docs]");
    }

    public object QueryMetadataPathList()
    {
        throw new NotImplementedException("[cloud-node]");
    }
}
