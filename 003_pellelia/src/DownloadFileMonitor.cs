/*
 * Watches two local folders, a per-user upload folder and the picstream folder, and passes the
 * path of each newly created file to UtilFuncs.NotifyPreferencePageFileChange. The single shared
 * instance is driven by Start and Stop. Start rebuilds the watcher list through Initialize and
 * MonitorFolder, then switches every watcher on. Stop switches the same watchers off. Both
 * watchers report Created events in subfolders as well, and both handlers drop paths longer than
 * 259 characters or containing "sync_temp" before notifying.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class DownloadFileMonitor
{
    /// <summary>
    /// Created eagerly when the class is first used; the private constructor leaves Instance as the
    /// only way to reach it.
    /// </summary>
    private static DownloadFileMonitor mInstance = new DownloadFileMonitor();

    /// <summary>
    /// Filled by MonitorFolder during Initialize. Stop acts on whatever list the last Start built,
    /// and does nothing before the first Start because the list starts empty.
    /// </summary>
    private List<FileSystemWatcher> mMonitorList;
    private string mUploadFolerPath;
    private string mPicstreamFolerPath;

    public static DownloadFileMonitor Instance { get { return mInstance; } }

    /// <summary>
    /// Errors in one folder are caught inside MonitorFolder, so the other folder is still added.
    /// Errors raised elsewhere in Initialize are logged here and not rethrown.
    /// </summary>
    public void Start()
    {
        try
        {
            Initialize();
            foreach (FileSystemWatcher watcher in mMonitorList)
            {
                watcher.EnableRaisingEvents = true;
            }
        }
        catch (Exception e)
        {
            Logger.Instance.WriteLine(Logger.Category.ERR, "Start to monitor failed: " + e.ToString());
        }
    }

    public void Stop()
    {
        try
        {
            foreach (FileSystemWatcher watcher in mMonitorList)
            {
                watcher.EnableRaisingEvents = false;
            }
        }
        catch (Exception e)
        {
            Logger.Instance.WriteLine(Logger.Category.ERR, "Stop to monitor failed: " + e.ToString());
        }
    }

    private DownloadFileMonitor()
    {
        mMonitorList = new List<FileSystemWatcher>();
    }

    private void Initialize()
    {
        // Clearing first keeps a repeated Start from adding a second pair of watchers to the list.
        mMonitorList.Clear();

        // Monitor upload folder
        {
            long id = CcdManager.Instance.UserID;
            // Example: for user ID 42 this gives <LocalAppData>\clear.fi\Upload\42.
            mUploadFolerPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\Upload\\" + id;
            MonitorFolder(mUploadFolerPath, new FileSystemEventHandler(OnUploadFileChanged));
        }

        // Monitor picstream folder
        {
            mPicstreamFolerPath = UtilFuncs.GetPicStreamFolder();
            MonitorFolder(mPicstreamFolerPath, new FileSystemEventHandler(OnPicstreamFileChanged));
        }
    }

    private void MonitorFolder(string folderPath, FileSystemEventHandler handler)
    {
        try
        {
            // The folder is created first because setting Path on a FileSystemWatcher throws for a
            // directory that does not exist.
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            FileSystemWatcher watcher = new FileSystemWatcher();
            watcher.Path = folderPath;
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Attributes |
                NotifyFilters.LastWrite | NotifyFilters.LastAccess;
            // Only the Created event is subscribed, so the other change kinds in NotifyFilter have
            // no handler here.
            watcher.Created += handler;
            // A 64 KB buffer lowers the chance of losing events when many files arrive at once in
            // the watched tree.
            watcher.InternalBufferSize = 65536;
            watcher.IncludeSubdirectories = true;
            // The watcher is added with raising off; Start turns it on only after every folder has
            // been set up.
            mMonitorList.Add(watcher);
            Logger.Instance.WriteLine(Logger.Category.MSG, "Monitor folder: " + folderPath);
        }
        catch (Exception e)
        {
            Logger.Instance.WriteLine(Logger.Category.ERR, "Monitor folder failed: " + e.ToString());
        }
    }

    private void OnUploadFileChanged(object o, FileSystemEventArgs e)
    {
        Logger.Instance.WriteLine(Logger.Category.MSG, "Detect upload file: " + e.FullPath);
        if (e.FullPath.Length > 259)
        {
            Logger.Instance.WriteLine(Logger.Category.WARNING, "Length of file path is over 259, skip");
            return;
        }

        string tempFolder = "sync_temp";
        // Contains matches the text anywhere in the path, so a file is also skipped when its name
        // or any folder above it contains sync_temp.
        if (e.FullPath.Contains(tempFolder))
        {
            Logger.Instance.WriteLine(Logger.Category.WARNING, "File is in sync temp folder, skip");
            return;
        }

        UtilFuncs.NotifyPreferencePageFileChange(e.FullPath);
    }

    /// <summary>
    /// Applies the same two filters as OnUploadFileChanged and notifies the same way; only the log
    /// text differs.
    /// </summary>
    private void OnPicstreamFileChanged(object o, FileSystemEventArgs e)
    {
        Logger.Instance.WriteLine(Logger.Category.MSG, "Detect picstream file: " + e.FullPath);
        if (e.FullPath.Length > 259)
        {
            Logger.Instance.WriteLine(Logger.Category.WARNING, "Length of file path is over 259, skip");
            return;
        }

        string tempFolder = "sync_temp";
        if (e.FullPath.Contains(tempFolder))
        {
            Logger.Instance.WriteLine(Logger.Category.WARNING, "File is in sync temp folder, skip");
            return;
        }

        UtilFuncs.NotifyPreferencePageFileChange(e.FullPath);
    }
}
