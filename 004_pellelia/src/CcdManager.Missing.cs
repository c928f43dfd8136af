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

    public int CheckUpdate(string guid, string version, UpdateInfo info, bool needInstall)
    {
        throw new NotImplementedException("[updater]");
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
