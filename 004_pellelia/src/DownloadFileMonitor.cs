/*
 * Watches two per-user folders, the upload folder and the picture-stream folder, and passes the
 * path of each newly created file to UtilFuncs.NotifyPreferencePageFileChange. The single shared
 * instance keeps a list of FileSystemWatcher objects. Start has Initialize rebuild that list
 * through MonitorFolder and only then turns event raising on; Stop turns it off again. Both folder
 * handlers apply the same filters before notifying: paths longer than 259 characters and paths
 * containing "sync_temp" are logged and dropped. Failures are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class DownloadFileMonitor
{
    private static DownloadFileMonitor mInstance = new DownloadFileMonitor();
    public static DownloadFileMonitor Instance
    {
        get
        {
            return mInstance;
        }
    }

    /// <summary>
    /// Filled only by Initialize; Start and Stop act on whatever watchers it holds at that moment.
    /// </summary>
    List<FileSystemWatcher> mMonitorList = null;
    private DownloadFileMonitor()
    {
        mMonitorList = new List<FileSystemWatcher>();
    }
    public void Start()
    {
        try
        {
            // Initialize has to run first because watchers are created with events off, so none
            // fire until the loop below enables them.
            this.Initialize();
            foreach (FileSystemWatcher watcher in this.mMonitorList)
            {
                watcher.EnableRaisingEvents = true;
            }
        }
        catch (Exception ex)
        {
            Logger.Instance.WriteLine(Logger.Category.ERR, "Start to monitor failed: " + ex.ToString());
        }
    }
    public void Stop()
    {
        try
        {
            foreach (FileSystemWatcher watcher in this.mMonitorList)
            {
                watcher.EnableRaisingEvents = false;
            }
        }
        catch (Exception ex)
        {
            Logger.Instance.WriteLine(Logger.Category.ERR, "Stop to monitor failed: " + ex.ToString());
        }
    }

    string mUploadFolerPath;
    string mPicstreamFolerPath;
    private void Initialize()
    {
        // Clearing first means each Start builds a fresh set of at most two watchers instead of
        // appending to the earlier set.
        this.mMonitorList.Clear();

        // Upload folder changed
        long currSignInSysID = CcdManager.Instance.UserID;
        // The upload folder is per signed-in user: the user ID from CcdManager becomes the last
        // path segment under local application data.
        mUploadFolerPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\clear.fi\Upload\" + currSignInSysID;
        FileSystemEventHandler uploadHandler = new FileSystemEventHandler(OnUploadFileChanged);
        this.MonitorFolder(mUploadFolerPath, uploadHandler);

        // Picsream folder changed
        mPicstreamFolerPath = UtilFuncs.GetPicStreamFolder();
        FileSystemEventHandler picstreamHandler = new FileSystemEventHandler(OnPicstreamFileChanged);
        this.MonitorFolder(mPicstreamFolerPath, picstreamHandler);
    }
    private void MonitorFolder(string folderPath, FileSystemEventHandler handler)
    {
        try
        {
            // A missing folder is created first because FileSystemWatcher.Path rejects a directory
            // that does not exist.
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            // Create a new FileSystemWatcher and set its properties.
            FileSystemWatcher watcher = new FileSystemWatcher();
            watcher.Path = folderPath;
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Attributes | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
            // Only Created is subscribed, so renames, deletions and writes to existing files raise
            // nothing here even though NotifyFilter covers them.
            watcher.Created += handler;
            watcher.InternalBufferSize = 65536;
            // A file created at any depth below the folder reaches the handler. An exception
            // anywhere in this block skips only this folder, and the other folder is still
            // monitored.
            watcher.IncludeSubdirectories = true;

            // Add the new FileSystemWatcher to the mMonitorList
            this.mMonitorList.Add(watcher);
            Logger.Instance.WriteLine(Logger.Category.MSG, "Monitor folder: " + folderPath);
        }
        catch (Exception ex)
        {
            Logger.Instance.WriteLine(Logger.Category.ERR, "Monitor folder failed: " + ex.ToString());
        }
    }
    /// <summary>
    /// No SynchronizingObject is set on the watcher, so this runs on a thread-pool thread and the
    /// notification is made off the UI thread.
    /// </summary>
    private void OnUploadFileChanged(object o, FileSystemEventArgs e)
    {
        Logger.Instance.WriteLine(Logger.Category.MSG, "Detect upload file: " + e.FullPath);

        if (e.FullPath.Length > 259)
        {
            // Can not notify preference page. If will cause crash.
            Logger.Instance.WriteLine(Logger.Category.WARNING, "Length of file path is over 259, skip");
            return;
        }

        // Don't need to handle temp file
        var tempFolderName = "sync_temp";
        // This is a plain substring test, so a file whose own name contains "sync_temp" is skipped
        // too, not just files inside such a folder.
        if (e.FullPath.Contains(tempFolderName))
        {
            Logger.Instance.WriteLine(Logger.Category.WARNING, "File is in sync temp folder, skip");
            return;
        }

        UtilFuncs.NotifyPreferencePageFileChange(e.FullPath);
    }
    /// <summary>
    /// Same checks and notification as OnUploadFileChanged, logged under a picstream label.
    /// </summary>
    private void OnPicstreamFileChanged(object o, FileSystemEventArgs e)
    {
        Logger.Instance.WriteLine(Logger.Category.MSG, "Detect picstream file: " + e.FullPath);

        if (e.FullPath.Length > 259)
        {
            // Can not notify preference page. If will cause crash.
            Logger.Instance.WriteLine(Logger.Category.WARNING, "Length of file path is over 259, skip");
            return;
        }

        // Don't need to handle temp file
        var tempFolderName = "sync_temp";
        if (e.FullPath.Contains(tempFolderName))
        {
            Logger.Instance.WriteLine(Logger.Category.WARNING, "File is in sync temp folder, skip");
            return;
        }

        UtilFuncs.NotifyPreferencePageFileChange(e.FullPath);
    }
}
