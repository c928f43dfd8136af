/*
 * Coordinates moving media into a cloud node and then waiting until each moved file is committed.
 * prepareMigration deletes the text files of any earlier run, runs medialistdumper.exe and sets
 * the state to IDLE once Migration.txt exists. The state is an integer in a current-user registry
 * value, read by getState and written by setState, so it survives restarts; running is a static
 * flag shared by every instance. InitMigration reloads the list, the total size and the failed,
 * overwrite, completed and mapping files into fields. waitMetadata then polls the metadata path
 * list every 15 seconds, drops entries that have appeared, saves the rest to
 * MigrationUncommitted.txt for resuming, and calls migratePlaylist once none remain; the event
 * handlers stop that loop through pbCancel.
 */
using System.Collections.Generic;
using System.IO;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using Alririo.ClearfiSync.Utility;
using System.Collections;
using System.Diagnostics;
using System.Timers;
using System.Windows.Forms;

public partial class CloudNodeMigrationHelper : IDisposable
{
    /// <summary>
    /// Static, so it is shared by every instance; startMigration and startPlaylistMigration set it,
    /// both require methods return false while it is true, and InitMigration and the playlist
    /// thread clear it.
    /// </summary>
    public static bool running = false;
    /// <summary>
    /// Cleared by startMigration each time a copy run begins.
    /// </summary>
    public static bool migrationPausedByUser = false;
    /// <summary>
    /// Drive letter put in front of ":" and a slash-form path by the media check timer to rebuild a
    /// real file path.
    /// </summary>
    public static string dLetter = "";
    /// <summary>
    /// True only while prepareMigration is blocked waiting for medialistdumper.exe; it is reset on
    /// every path, including a failed launch.
    /// </summary>
    public static bool isDumperRunning = false;

    /// <summary>
    /// Raised by waitMetadata with COMMITTING, the committed count (fileTotal minus the entries
    /// still waiting) and fileTotal.
    /// </summary>
    public delegate void dlUpdateState(HelperState state, int curr, int total);
    public event dlUpdateState onUpdateState;
    /// <summary>
    /// Number of lines in Migration.txt, counted by InitMigration; fileCurrent counts the
    /// well-formed lines of MigrationComplete.txt.
    /// </summary>
    public int fileTotal;
    public int fileCurrent;
    /// <summary>
    /// Sum of the byte sizes in the second field of MigrationComplete.txt; allSize is the value
    /// read from MigrationSize.txt.
    /// </summary>
    public ulong compSize;
    public string compSizeToShow;
    /// <summary>
    /// The ToShow strings hold the same values formatted for display, as KB/MB/GB with one decimal
    /// or as hh:mm:ss.
    /// </summary>
    public ulong allSize;
    public string allSizeToShow;
    /// <summary>
    /// Estimated seconds remaining, from a fixed rate in InitMigration or from a measured rate in
    /// updateEstimateUI.
    /// </summary>
    public ulong rmngTime;
    public string rmngTimeToShow;
    public bool migrationPausedBySuspend;
    
    //flag for cancel the pending IO operation
    private int pbCancel;
    /// <summary>
    /// Instance copy of the state, set by the event handlers just before they write it through
    /// setState and loaded from the registry by InitMigration.
    /// </summary>
    private HelperState mState;
    /// <summary>
    /// Folder path ending in a backslash, so file names are appended directly; set by InitMigration
    /// and lazily by requirePlaylistMigration and the playlist thread.
    /// </summary>
    private static string FilePath;

    /// <summary>
    /// Takes the AutoResetEvent as Object, matching the WaitCallback shape. Every exit path sets
    /// the event, whether the PC is not a cloud PC, the list is missing or preparation succeeded,
    /// so the waiting caller is always released and must check the state (for example with
    /// isHelperStateIDLE) to learn the outcome.
    /// </summary>
    public static void prepareMigration(Object stateInfo)
    {
        RegistryKey mRegProgInstallKey = null;
        string installPath = null;
        string migListPath;
        ProcessStartInfo pInfo = null;
        string filePath = string.Empty;
        Exception dumperException = null;
        string plistFile;
        string umciFile;
        string dirMappingFile;
        string moveOverwriteFile;
        string moveSizeFile;
        string dlogFile;

        Process medialistdumperProc = null;

        //try to delete previous migration files
        migListPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Alririo\\AlririoCloud\\Migration.txt";
        CompletedFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Alririo\\AlririoCloud\\MigrationComplete.txt";
        dlogFile = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Alririo\\AlririoCloud\\MigrationFailed.txt";
        moveSizeFile = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Alririo\\AlririoCloud\\MigrationSize.txt";
        moveOverwriteFile = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Alririo\\AlririoCloud\\MigrationOverwrite.txt";
        dirMappingFile = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Alririo\\AlririoCloud\\MigrationDirMapping.txt";
        umciFile = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Alririo\\AlririoCloud\\MigrationUncommitted.txt";
        plistFile = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Alririo\\AlririoCloud\\MigrationPlaylist.txt";
        // Cleared here as well, so a value left over from an earlier call never shows while
        // nothing runs.
        isDumperRunning = false;

        if (File.Exists(migListPath)) { Logger.Instance.WriteLine("----previous Migration.txt exists, delete it..."); File.Delete(migListPath);}
        if (File.Exists(CompletedFilePath)) { File.Delete(CompletedFilePath); Logger.Instance.WriteLine("----previous MigrationComplete.txt exists, delete it...");}
        if (File.Exists(dlogFile)) { Logger.Instance.WriteLine("----previous MigrationFailed.txt exists, delete it..."); File.Delete(dlogFile); }
        if (File.Exists(moveSizeFile)) { Logger.Instance.WriteLine("----previous MigrationSize.txt exists, delete it..."); File.Delete(moveSizeFile); }
        if (File.Exists(moveOverwriteFile)) { Logger.Instance.WriteLine("----previous MigrationOverwrite.txt exists, delete it..."); File.Delete(moveOverwriteFile); }
        if (File.Exists(dirMappingFile)) { Logger.Instance.WriteLine("----previous MigrationDirMapping.txt exists, delete it..."); File.Delete(dirMappingFile); }
        if (File.Exists(umciFile)) { Logger.Instance.WriteLine("----previous MigrationUncommitted.txt exists, delete it..."); File.Delete(umciFile); }
        if (File.Exists(plistFile)) { Logger.Instance.WriteLine("----previous MigrationPlaylist.txt exists, delete it..."); File.Delete(plistFile); }

        // On a PC that is not a cloud PC the event is signalled and the state is left as it was.
        if (!CcdManager.Instance.IsPSNEnabledCache)
        {
            Logger.Instance.WriteLine("----prepareMigration: this client pc IS NOT cloud pc. cancel migration...");
            (stateInfo as AutoResetEvent).Set();
            return;
        }

        Logger.Instance.WriteLine("----prepareMigration: this client pc IS cloud pc.");
        installPath = "";

        //get installpath
        try
        {
            // Reads the native registry view first and falls back to the Wow6432Node path if the
            // key or its InstallPath value is missing.
            mRegProgInstallKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\OEM\AlririoCloud", false);
            if ((mRegProgInstallKey != null) && (mRegProgInstallKey.GetValue("InstallPath") != null))
            {
                installPath = mRegProgInstallKey.GetValue("InstallPath").ToString();
            }
            else
            {
                mRegProgInstallKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\OEM\AlririoCloud", false);
                if ((mRegProgInstallKey != null) && (mRegProgInstallKey.GetValue("InstallPath") != null))
                {
                    installPath = mRegProgInstallKey.GetValue("InstallPath").ToString();
                }
            }
        }
        catch (Exception exc1)
        {
            // A registry failure is only logged; the executable's folder is used below instead.
            Logger.Instance.WriteLine("----FAILED TO GET INSTALLPATH By OpenSubKey");
        }

        // Falls back to the running executable's folder with a trailing backslash, so for an app
        // in C:\Apps\Cloud the dumper path becomes C:\Apps\Cloud\medialistdumper.exe.
        if (string.IsNullOrEmpty(installPath))
        {
            // no installPath exists. try to fix the path by myPath.
            installPath = Environment.ExpandEnvironmentVariables(new DirectoryInfo(Application.ExecutablePath).Parent.FullName + "\\");
        }

        if (!string.IsNullOrEmpty(installPath))
        {
            try
            {
                Logger.Instance.WriteLine("---Start medialistdumper.exe in " + installPath);
               
                // Launched hidden, and WaitForExit blocks this thread until it ends, so
                // Migration.txt is only checked after the dumper has finished.
                pInfo = new ProcessStartInfo(installPath + "medialistdumper.exe");
                pInfo.WindowStyle = ProcessWindowStyle.Hidden;

                medialistdumperProc = Process.Start(pInfo);
                isDumperRunning = true;

                Logger.Instance.WriteLine("---medialistdumper.exe started, waiting...");
                medialistdumperProc.WaitForExit();

                isDumperRunning = false;
                Logger.Instance.WriteLine("---medialistdumper.exe exited, moving on...");
            }
            catch (Exception e)
            {
                // A launch failure is not fatal by itself; the Migration.txt check below decides
                // whether to go on.
                dumperException = e;
                Logger.Instance.WriteLine("----Exception in launching medialistdumper.exe: " + dumperException.Message);
            }
        }

        isDumperRunning = false;

        Logger.Instance.WriteLine("----Filepath to Migration.txt: " + migListPath);
        // Without a media list there is nothing to migrate, so the state is not set to IDLE.
        if (!File.Exists(migListPath))
        {
            Logger.Instance.WriteLine("----Migration.txt doesn't exist, migrating stopped...");
            (stateInfo as AutoResetEvent).Set();
            return;
        }

        //
        // set state to IDLE once the media list exists
        //
        setState(HelperState.IDLE);
        
        //notify the main thread that migration preparation is completed.
        (stateInfo as AutoResetEvent).Set();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool requireContinueMigration()
    {
        if (running)
        {
            Logger.Instance.WriteLine("----requireContinueMigration: false, something is currently running...");
            return false;
        }

        // A missing registry key or value reads as UNKNOWN, so with no stored state this returns
        // false.
        HelperState state = getState();

        switch (state)
        {
            /* cancel by user or other causes*/
            case HelperState.TERMINATE:
            case HelperState.UNKNOWN:
                return false;

            /* restart the migrating */
            default:
            case HelperState.PAUSE:
            case HelperState.STOPPING:
            case HelperState.COPYING:
            case HelperState.IDLE:
                break;
        }


        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool requirePlaylistMigration()
    {
        if (running)
        {
            Logger.Instance.WriteLine("----requirePlaylistMigration: false, something is currently running...");
            return false;
        }

        // Built lazily because InitMigration may not have run yet in this process.
        if (string.IsNullOrEmpty(FilePath))
        {
            FilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Alririo\\AlririoCloud\\";
        }
        return File.Exists(FilePath + "MigrationPlaylist.txt");
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool isHelperStateIDLE()
    {
        return (getState() == HelperState.IDLE);
    }

    /// <summary>
    /// Set only by prepareMigration when it deletes the completion file of an earlier run.
    /// </summary>
    static string CompletedFilePath; 

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool isHelperStatePAUSE()
    {
        return (getState() == HelperState.PAUSE);
    }

    /// <summary>
    /// Reads the current-user hive, native view first and then Wow6432Node. The value is cast to
    /// int, which matches the DWORD that setState writes; a value of another type would throw
    /// InvalidCastException.
    /// </summary>
    public static HelperState getState()
    {
        RegistryKey helperStateKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\OEM\AlririoCloud", false);
        if (helperStateKey == null)
        {
            helperStateKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Wow6432Node\OEM\AlririoCloud", false);
            if (helperStateKey == null) return HelperState.UNKNOWN;
        }
        if (helperStateKey.GetValue("AlririoOrbeMigrationState") != null)
        {
            return (HelperState)((int)helperStateKey.GetValue("AlririoOrbeMigrationState"));

        }
        return HelperState.UNKNOWN;
    }

    /// <summary>
    /// Lines of Migration.txt in file order.
    /// </summary>
    private List<string> mediaList;
    /// <summary>
    /// Entries still waiting for commit. InitMigration fills it from completed files, waitMetadata
    /// converts and removes them as metadata appears, and the timer removes missing files from a
    /// thread-pool thread.
    /// </summary>
    private List<string> coyiedMediaList;

    //this is the table of <current overwrite filename> vs <original filename>
    private Hashtable overwriteMediaTable;
    /// <summary>
    /// Keyed like overwriteMediaTable, holding the third field (size) of each overwrite line.
    /// </summary>
    private Hashtable overwriteMediaSizeTable;
    /// <summary>
    /// Maps the first field of each MigrationDirMapping.txt line to its second field.
    /// </summary>
    private Hashtable dirMappingTable;
    /// <summary>
    /// Created anew on each waitMetadata call and dropped when it returns.
    /// </summary>
    private System.Timers.Timer tmrForCheckMedia;

    public CloudNodeMigrationHelper()
    {

    }

    private void releaseResources()
    {

    }


    //initiate the migration
    public void startMigration()
    {
        // A second call while running is ignored, so onCloudNodeConnected can fire repeatedly
        // without starting parallel copy threads.
        if (running)
        {
            Logger.Instance.WriteLine("----Migrationhelper: already migrating...");
            return;
        }

        // Set before the thread starts, so a call arriving in between already sees running and
        // returns.
        running = true;
        pbCancel = 0;
        migrationPausedByUser = false;
        migrationPausedBySuspend = false;
        mState = HelperState.COPYING;

        // COPYING is written to the registry before the thread starts, so requireContinueMigration
        // returns true for it after a crash.
        setState(HelperState.COPYING);

        Thread copyThread = new Thread(new ThreadStart(this.copyThreadFunction));
        Logger.Instance.WriteLine("----CloudNodeMigrationHelper::startMigration, newThread is created...");
        copyThread.Start();
    }

    //ask migration thread to stop now
    public void cancelMigration()
    {
        // The cancel flag is read by the waitMetadata loop at the top of each pass, so a stop
        // takes effect within one 15-second sleep.
        pbCancel = 1;
        Logger.Instance.WriteLine("----CloudNodeMigrationHelper::cancelMigration is called, set state to TERMINATE...");
        mState = HelperState.TERMINATE;
        setState(mState);
    }

    public void startPlaylistMigration()
    {
        // Sets running without checking it first; the thread clears it once waitMetadata returns.
        running = true;
        pbCancel = 0;

        Thread copyThread = new Thread(new ThreadStart(this.migratePlaylistThreadFunction));
        Logger.Instance.WriteLine("----CloudNodeMigrationHelper::startMigrationPlaylist, newThread is created...");
        copyThread.Start();
    }

    private static void setState(HelperState state)
    {
        // Skipped only when both the stored and the new state are TERMINATE, so a repeated
        // TERMINATE neither rewrites the value nor launches the preference page again; a stored
        // TERMINATE followed by IDLE is written.
        if ((getState() != HelperState.TERMINATE) || (state != HelperState.TERMINATE))
        {
            switch (state)
            {
                case HelperState.IDLE:
                    Logger.Instance.WriteLine("----CloudNodeMigrationHelper::setState->IDLE");
                    break;
                case HelperState.COPYING:
                    Logger.Instance.WriteLine("----CloudNodeMigrationHelper::setState->COPYING");
                    break;
                case HelperState.TERMINATE:
                    Logger.Instance.WriteLine("----CloudNodeMigrationHelper::setState->TERMINATE");
                    break;
                case HelperState.PAUSE:
                    Logger.Instance.WriteLine("----CloudNodeMigrationHelper::setState->PAUSE");
                    break;
                case HelperState.STOPPING:
                    Logger.Instance.WriteLine("----CloudNodeMigrationHelper::setState->STOPPING");
                    break;
                case HelperState.UNKNOWN:
                    Logger.Instance.WriteLine("----CloudNodeMigrationHelper::setState->UNKNOWN");
                    break;
            }

            // Opened writable; if neither key exists, nothing is saved and the TERMINATE launch
            // below is skipped too.
            RegistryKey helperStateKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\OEM\AlririoCloud", true);
            if (helperStateKey == null)
            {
                helperStateKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Wow6432Node\OEM\AlririoCloud", true);
                if (helperStateKey == null) return;
            }
            helperStateKey.SetValue("AlririoOrbeMigrationState", (int)state);
            helperStateKey.Close();

            //
            //If migrating is done, call clearfiPreferencePage.exe
            //
            if (state == HelperState.TERMINATE)
            {
                // Reached only on a transition into TERMINATE, from cancelMigration or
                // onCloudNodeUnlinked.
                Logger.Instance.WriteLine("----calling clearfipreferencepage.exe now...");
                UtilFuncs.LaunchClearfiPreferencePage(@"-picstream");
            }
        }
    }
    //App signed out
    public void onSignout()
    {
        // UNKNOWN makes requireContinueMigration return false, so a sign-out stops migration for
        // good until the state changes.
        pbCancel = 1;
        Logger.Instance.WriteLine("----CloudNodeMigrationHelper::onSignout is called, set state to UNKNOWN...");
        mState = HelperState.UNKNOWN;
        setState(mState);
    }

    //CloudConnect is paused
    public void onPause()
    {
        // PAUSE still lets requireContinueMigration return true, so the migration can be resumed
        // later.
        pbCancel = 1;
        Logger.Instance.WriteLine("----CloudNodeMigrationHelper::onPause is called, set state to PAUSE...");
        mState = HelperState.PAUSE;
        setState(mState);
    }

    //CloudNode is unlinked
    public void onCloudNodeUnlinked()
    {
        // TERMINATE ends the migration and triggers the preference page launch in setState.
        pbCancel = 1; 
        Logger.Instance.WriteLine("----CloudNodeMigrationHelper::onCloudNodeUnlinked is called, set state to TERMINATE...");
        mState = HelperState.TERMINATE;
        setState(mState);
    }

    //CloudConnect is started
    public void onCloudNodeConnected()
    {
        // Starts copying unless a run is already active.
        startMigration();
    }

    //CloudConnect is stopped
    public void onCloudNodeDisconnected()
    {
        // IDLE, unlike PAUSE, is also what prepareMigration sets, so a later start treats this as
        // a fresh, resumable run.
        this.pbCancel = 1;
        this.mState = HelperState.IDLE;
        CloudNodeMigrationHelper.setState(mState);
    }

    /************************************************/
    /*methods*/
    /************************************************/
    public ulong InitMigration()
    {

        // Resets every counter, list and table before reading, so calling it again rebuilds state
        // from the files alone; it returns allSize, or 0 when the list files are missing.
        FilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Alririo\\AlririoCloud\\";
        pbCancel = 0;
        // Clears the shared running flag even if another instance had set it.
        running = false;
        mState = CloudNodeMigrationHelper.getState();
        fileTotal = 0;
        fileCurrent = 0;
        mediaList = new List<string>();
        allSize = 0;
        compSize = 0;
        rmngTime = 0;
        allSizeToShow = "";
        compSizeToShow = "";
        coyiedMediaList = new List<string>();
        overwriteMediaTable = new Hashtable();
        overwriteMediaSizeTable = new Hashtable();
        dirMappingTable = new Hashtable();

        //read medialist and total size
        if (File.Exists(FilePath + "Migration.txt") && File.Exists(FilePath + "MigrationSize.txt") )
        {
            // One entry per line; fileTotal ends equal to the number of lines read.
            using (StreamReader sr1 = new StreamReader(FilePath + "Migration.txt"))
            {
                while (sr1.Peek() >= 0)
                {
                    fileTotal++;
                    mediaList.Add(sr1.ReadLine());
                }
            }

            // Each line overwrites allSize, so the last line wins. For example 5,368,709,120 bytes
            // gives 5,242,880 KB, then 5120 MB, then 5.0 GB, shown as "5.0GB".
            using (StreamReader sr2 = new StreamReader(FilePath + "MigrationSize.txt"))
            {
                while(sr2.Peek() >= 0)
                {
                    string str = sr2.ReadLine();
                    allSize = Convert.ToUInt64(str);

                    // convert bytes to a readable size
                    double size = allSize * 1.0 / 1024; // Kb
                    if (size > 1024)
                    {
                        size = size / 1024; // Mb
                        if (size > 1024)
                        {
                            size = size / 1024; // Gb
                            allSizeToShow = string.Format("{0:F1}GB", size);
                        }
                        else
                            allSizeToShow = string.Format("{0:F1}MB", size);
                    }
                    else
                        allSizeToShow = string.Format("{0:F1}KB", size);
                    // Assumes 3 MiB per second: 5,368,709,120 / 3,145,728 is 1706 seconds in
                    // integer division, shown as "00:28:26"; hours are not wrapped, so past 99
                    // hours they take three digits.
                    rmngTime = allSize / (1024 * 1024 * 3);
                    rmngTimeToShow = ""
                                    + string.Format("{0:D2}", rmngTime / 3600) + ":"
                                    + string.Format("{0:D2}", (rmngTime / 60) % 60) + ":"
                                    + string.Format("{0:D2}", rmngTime % 60);
                }
            }

        }
        else
        {
            Logger.Instance.WriteLine("----CloudNodeMigrationHelper: Migration.txt doesn't exist at the time of initiation...");
        }

        //read failed media list
        //store as table
        Hashtable failedTable = new Hashtable();
        // Only the keys are used, as a set of failed paths; Hashtable.Add throws ArgumentException
        // if a path appears twice.
        if(File.Exists(FilePath + "MigrationFailed.txt"))
        {
            using (StreamReader sr1 = new StreamReader(FilePath + "MigrationFailed.txt"))
            {
                while (sr1.Peek() >= 0)
                {
                    string filepath = sr1.ReadLine();
                    failedTable.Add(filepath, 0);
                }
            }
        }
        else
        {
            Logger.Instance.WriteLine("----CloudNodeMigrationHelper: MigrationFailed.txt doesn't exist at the time of initiation...");
        }

        //read overwritten list
        if(File.Exists(FilePath + "MigrationOverwrite.txt"))
        {
            string[] array;
            array = new string[1];
            array[0] = "||";

            using(StreamReader sr1 = new StreamReader(FilePath + "MigrationOverwrite.txt"))
            {
                while(sr1.Peek() >= 0)
                {
                    // Each line reads "current||original||size", split into at most three parts; a
                    // line with fewer parts throws IndexOutOfRangeException and a repeated current
                    // name throws on Add.
                    string[] pair = sr1.ReadLine().Split(array, 3, StringSplitOptions.RemoveEmptyEntries);
                    overwriteMediaTable.Add(pair[0], pair[1]);
                    overwriteMediaSizeTable.Add(pair[0], pair[2]);
                }
            }
        }
        else
        {
            Logger.Instance.WriteLine("----CloudNodeMigrationHelper: MigrationOverwrite.txt doesn't exist at the time of initiation...");
        }

        //make a list of copied media reading MigrationComplete.txt
        if (File.Exists(FilePath + "MigrationComplete.txt"))
        {
            string[] array;
            array = new string[1];
            array[0] = "||";

            using (StreamReader sr1 = new StreamReader(FilePath + "MigrationComplete.txt"))
            {
                while (sr1.Peek() >= 0)
                {
                    // Counted first and taken back for malformed lines, so fileCurrent ends as the
                    // number of two-part lines.
                    fileCurrent++;
                    // At most two parts, so "D:\Music\a.mp3||4096" gives the path and "4096".
                    string[] pair = sr1.ReadLine().Split(array, 2, StringSplitOptions.RemoveEmptyEntries);

                    if (pair.Length != 2)
                    {
                        fileCurrent--;
                        Logger.Instance.WriteLine("----MigrationComplete: something went wrong. skipping this line...");
                        continue;
                    }

                    // Failed files and originals that were overwritten (values of
                    // overwriteMediaTable) are not waited for, but their sizes still add to
                    // compSize below.
                    if (!failedTable.ContainsKey(pair[0]) && !overwriteMediaTable.ContainsValue(pair[0]))
                    {
                        coyiedMediaList.Add(pair[0]);
                    }
                    // Convert.ToUInt64 throws FormatException on a non-numeric size, which ends
                    // InitMigration.
                    compSize = Convert.ToUInt64(pair[1]) + compSize;
                }
            }
        }
        else
        {
            Logger.Instance.WriteLine("----CloudNodeMigrationHelper: MigrationComplete.txt doesn't exist at the time of initiation...");
        }

        //read Directory Mapping
        //store as table
        if (File.Exists(FilePath + "MigrationDirMapping.txt"))
        {
            string[] array;
            array = new string[1];
            array[0] = "||";

            using (StreamReader sr1 = new StreamReader(FilePath + "MigrationDirMapping.txt"))
            {
                while (sr1.Peek() >= 0)
                {
                    // Each line must contain "||"; a line without it leaves one part and throws on
                    // pair[1].
                    string[] pair = sr1.ReadLine().Split(array, 2, StringSplitOptions.RemoveEmptyEntries);
                    dirMappingTable.Add(pair[0], pair[1]);
                }
            }
        }

        return allSize;
        
    }

    //thread function for playlist migrating
    private void migratePlaylistThreadFunction()
    {
        // When InitMigration has not run on this instance, the waiting list comes from
        // MigrationUncommitted.txt, whose entries are already in slash form; an existing list is
        // used as it is.
        if (coyiedMediaList == null)
        {
            coyiedMediaList = new List<string>();
            if (string.IsNullOrEmpty(FilePath))
            {
                FilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Alririo\\AlririoCloud\\";
            }

            string uncommittedFile = FilePath + "MigrationUncommitted.txt";
            if (File.Exists(uncommittedFile))
            {
                using (StreamReader sr1 = new StreamReader(uncommittedFile))
                {
                    while (sr1.Peek() >= 0)
                    {
                        coyiedMediaList.Add(sr1.ReadLine());
                    }
                }
            }
            else
            {
                Logger.Instance.WriteLine("----CloudNodeMigrationHelper: MigrationUncommitted.txt doesn't exist at the time of playlist migration");
            }
        }

        // The result is not used; running is cleared whether the loop finished committing or was
        // cancelled.
        waitMetadata(false);
        running = false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool waitMetadata([MarshalAs(UnmanagedType.U1)] bool updateUI)
    {
        // Returns true only after every entry has been committed and migratePlaylist has run; a
        // null list or a cancel returns false.
        if (coyiedMediaList == null) return false;

        bool bResult = false;
        for (int i = 0; i <coyiedMediaList.Count; ++i)
        {
            string fullpathStrByClearfi = coyiedMediaList[i];
            // Paths not already in slash form (such as "/clear.fi" or an earlier converted entry)
            // lose their first two characters and get forward slashes. For example,
            // "D:\Music\a.mp3" becomes "/Music/a.mp3", which is the
            // form compared against the metadata keys below.
            if (!fullpathStrByClearfi.StartsWith("/"))
            {
                string fullpathStrByBackslash = fullpathStrByClearfi.Substring(2).Replace(@"\", @"/");
                coyiedMediaList[i] = fullpathStrByBackslash;
            }
        }

        // write the list into a file, to resume migrating

        using (StreamWriter sw = new StreamWriter(FilePath + "MigrationUncommitted.txt", false))
        {
            // The converted list is saved before polling starts, so an interrupted run can resume
            // from MigrationUncommitted.txt.
            for (int i = 0; i < coyiedMediaList.Count; i++)
            {
                sw.WriteLine(coyiedMediaList[i]);
            }

            sw.Flush();
            sw.Close();

            Logger.Instance.WriteLine("----Migration: update MigrationUncommitted.txt.");
        }

        // -1 makes the first pass count as a change, which restarts the timer and reports progress
        // at once.
        int oldnum = -1;

        int committedOldnum = -1;

        // timer for checking the removal of media
        tmrForCheckMedia = new System.Timers.Timer(30*60*1000);
        tmrForCheckMedia.Elapsed += tmrForCheckMedia_Tick;
        tmrForCheckMedia.Enabled = true;

        while (true)
        {
            // On cancel the remaining entries are saved and the loop ends with bResult still
            // false.
            if (pbCancel != 0)
            {
                Logger.Instance.WriteLine("----skip committing...");
                using (StreamWriter sw = new StreamWriter(FilePath + "MigrationUncommitted.txt", false))
                {
                    for (int i = 0; i < coyiedMediaList.Count; i++)
                    {
                        sw.WriteLine(coyiedMediaList[i]);
                    }

                    sw.Flush();
                    sw.Close();

                    Logger.Instance.WriteLine("----Migration: skipped and wrote to MigrationUncommitted.txt.");
                }
                break;
            }

            // get metadata path list from MetaQuery
            var metadataPathList = CcdManager.Instance.QueryMetadataPathList() as Hashtable;
            if (metadataPathList != null)
            {
                for (int i = 0; i < coyiedMediaList.Count; i++)
                {
                    string s = coyiedMediaList[i];
                    // A match is removed from both collections, and RemoveAt(i--) keeps the index
                    // on the element that moved into slot i.
                    if (metadataPathList.ContainsKey(s))
                    {
                        metadataPathList.Remove(s);
                        coyiedMediaList.RemoveAt(i--);
                    }
                }

                // Metadata paths left after removing matches; a change in this count means the
                // metadata set is still growing.
                int newnum = metadataPathList.Count;

                if( newnum != oldnum)
                {
                    // Turning the timer off and on restarts its 30-minute interval.
                    tmrForCheckMedia.Enabled = false;
                    tmrForCheckMedia.Enabled = true;
                    oldnum = newnum;
                }

                // Progress is reported and logged only when the number of waiting entries changed
                // since the last pass.
                if (coyiedMediaList.Count != committedOldnum)
                {
                    // show UI
                    if (updateUI)
                    {
                        if (onUpdateState!=null) 
                            onUpdateState(HelperState.COMMITTING, fileTotal - coyiedMediaList.Count, fileTotal);
                    }

                    Logger.Instance.WriteLine("----CloudNodeMigrationHelper: COMMITTING: " + (fileTotal - coyiedMediaList.Count) + "/" + fileTotal);

                    // The file is rewritten only when the count moved by more than 50 since the
                    // previous reported pass, or when the list is empty; going from 200 to 140
                    // writes, 200 to 170 does not, and since committedOldnum updates every pass, a
                    // steady 30 per pass never writes.
                    if (Math.Abs(committedOldnum - coyiedMediaList.Count) > 50 || coyiedMediaList.Count <= 0)
                    {
                        using (StreamWriter sw = new StreamWriter(FilePath + "MigrationUncommitted.txt", false))
                        {
                            for (int i = 0; i < coyiedMediaList.Count; i++)
                            {
                                sw.WriteLine(coyiedMediaList[i]);
                            }

                            sw.Flush();
                            sw.Close();

                            Logger.Instance.WriteLine("----Migration: update MigrationUncommitted.txt.");
                        }
                    }
                    committedOldnum = coyiedMediaList.Count;

                    // With no entries left the playlist is migrated and the loop ends
                    // successfully.
                    if (committedOldnum <= 0)
                    {
                        // migrate playlist
                        this.migratePlaylist();
                        bResult = true;
                        break;
                    }
                }
            }

            // Polls every 15 seconds, which also bounds how long a cancel waits.
            Thread.Sleep(15000);
        }

        // Stopped and dropped so it cannot tick after this method returns; the next call builds a
        // new timer.
        tmrForCheckMedia.Enabled = false;
        tmrForCheckMedia = null;
        return bResult;
    }

    /// <summary>
    /// Runs on a thread-pool thread each 30-minute interval; an entry whose file no longer exists
    /// is dropped, for example dLetter "D" with "/Music/a.mp3" is checked as "D:/Music/a.mp3", so
    /// removed files do not hold the commit loop forever.
    /// </summary>
    void tmrForCheckMedia_Tick(object sender, ElapsedEventArgs e)
    {
        if(coyiedMediaList != null)
        {
            for (int i = 0; i < coyiedMediaList.Count; ++i)
            {
                string mediapath = coyiedMediaList[i];
                string realpath = dLetter + ":" + mediapath;

                if(!File.Exists(realpath))
                {
                    Logger.Instance.WriteLine("----CloudNodeMigrationHelper: file missing, remove it from checking list, filepath: " + realpath);
                    coyiedMediaList.RemoveAt(i--);
                }
            }
        }
    }

    //data to display the time
    //input data : compSize, dataRate
    private void updateEstimateUI(ulong totalSize, ulong compSize, double dataRate)
    {
        // Bytes to KB; above 1024 it steps to MB, and above 1024 MB the GB value is divided once
        // more inside the format call.
        double convertedFileSize = compSize * (1.0 / 1024);
        if (convertedFileSize > 1024)
        {
            convertedFileSize = convertedFileSize / 1024; // Mb
            if (convertedFileSize > 1024)
            {
                compSizeToShow = string.Format("{0:F1}GB", convertedFileSize / 1024);
            }
            else
                compSizeToShow = string.Format("{0:F1}MB", convertedFileSize);
        }
        else
            compSizeToShow = string.Format("{0:F1}KB", convertedFileSize);

        // Unsigned bytes left divided by bytes per second: 10 MiB total, 4 MiB done at 1 MiB/s
        // gives 6 seconds, shown as "00:00:06".
        rmngTime = (ulong)((totalSize - compSize) / dataRate);
        rmngTimeToShow =  ""
                        + string.Format("{0:D2}", rmngTime / 3600) + ":"
                        + string.Format("{0:D2}", (rmngTime / 60) % 60) + ":"
                        + string.Format("{0:D2}", rmngTime % 60);
    }

    /// <summary>
    /// Standard dispose pattern; releaseResources runs only for an explicit Dispose call, not from
    /// a finalizer.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            releaseResources();
        }
    }

    public void Dispose()
    {
        // Finalization is suppressed because cleanup has already run.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
