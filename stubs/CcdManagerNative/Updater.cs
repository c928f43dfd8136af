// Stands in for the updater half of CcdManagerNative (see CcdManagerNative.cs): the CCD's client of
// the cloud's update service, which InitialUpdater, CheckUpdate, BeginDownload, FinishDownload and
// CancelDownload reach. The cloud's packages are the files
// %LocalAppData%\AOP SDK\alririo infra\alririo\SyncAgent\updates\{product guid}\{version}.zip (the
// zip's comment is the change log). A download copies one into updates\download.zip and posts its
// progress, which the updater event queue takes with takeSWUpdateEvent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DPTAgent.DataModel;
using Ionic.Zip;

public unsafe partial struct CcdManagerNative
{
    const int ERR_UPDATER_NOT_READY = -14300, ERR_NO_SUCH_UPDATE = -14400, ERR_DOWNLOAD_NOT_DONE = -14500;

    static readonly string Updates = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\AOP SDK\alririo infra\alririo\SyncAgent\updates\";

    /// <summary>
    /// The updater of one native object: whether it was initialized, the download, and the
    /// progress events the event queue has not taken yet.
    /// </summary>
    private class Updater
    {
        public bool Initialized;
        public volatile bool Downloaded, Cancel;
        public Queue<SWUpdateProgressEvent> Events = new Queue<SWUpdateProgressEvent>();
    }

    private static Dictionary<IntPtr, Updater> mUpdaters = new Dictionary<IntPtr, Updater>();

    private static Updater UpdaterOf(CcdManagerNative* self)
    {
        lock (mUpdaters)
        {
            Updater updater;
            if (!mUpdaters.TryGetValue((IntPtr)self, out updater))
                mUpdaters[(IntPtr)self] = updater = new Updater();
            return updater;
        }
    }

    public static int initialUpdater(CcdManagerNative* self, char* guid, char* version)
    {
        UpdaterOf(self).Initialized = true;
        return 0;
    }

    /// <summary>
    /// The newest package of the product, whatever version the caller has.
    /// </summary>
    public static int checkUpdate(CcdManagerNative* self, char* guid, char* version, UpdateInfo info, bool needInstall)
    {
        if (!UpdaterOf(self).Initialized)
            return ERR_UPDATER_NOT_READY;
        string folder = Updates + new string(guid);
        string package = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.zip").OrderBy(zip => new Version(Path.GetFileNameWithoutExtension(zip))).LastOrDefault() : null;
        if (package == null)
            return ERR_NO_SUCH_UPDATE;
        info.AppVersion = Path.GetFileNameWithoutExtension(package);
        info.AppSize = (ulong)new FileInfo(package).Length;
        using (ZipFile zip = ZipFile.Read(package))
            info.ChangeLog = zip.Comment ?? "";
        return 0;
    }

    public static int beginDownload(CcdManagerNative* self, char* guid, char* version)
    {
        Updater updater = UpdaterOf(self);
        string package = Updates + new string(guid) + @"\" + new string(version) + ".zip";
        if (!updater.Initialized)
            return ERR_UPDATER_NOT_READY;
        if (!File.Exists(package))
            return ERR_NO_SUCH_UPDATE;
        updater.Downloaded = updater.Cancel = false;
        new Thread(() => Download(updater, package)) { IsBackground = true }.Start();
        return 0;
    }

    private static void Download(Updater updater, string package)
    {
        SWUpdateState state = SWUpdateState.Failed;
        ulong done = 0, total = 0;
        try
        {
            using (FileStream from = File.OpenRead(package), to = File.Create(Updates + "download.zip"))
            {
                total = (ulong)from.Length;
                byte[] buffer = new byte[65536];
                for (int n; !updater.Cancel && (n = from.Read(buffer, 0, buffer.Length)) > 0; done += (ulong)n)
                {
                    to.Write(buffer, 0, n);
                    Post(updater, SWUpdateState.Downloading, done + (ulong)n, total);
                }
            }
            state = updater.Cancel ? SWUpdateState.Cancelled : SWUpdateState.Done;
        }
        catch (IOException)
        {
        }
        updater.Downloaded = state == SWUpdateState.Done;
        Post(updater, state, done, total);
    }

    private static void Post(Updater updater, SWUpdateState state, ulong done, ulong total)
    {
        lock (updater.Events)
            updater.Events.Enqueue(new SWUpdateProgressEvent { State = state, BytesDownloaded = done, TotalBytes = total });
    }

    /// <summary>
    /// The oldest progress event of the downloads not taken yet; null when there is none.
    /// </summary>
    public static SWUpdateProgressEvent takeSWUpdateEvent(CcdManagerNative* self)
    {
        Updater updater = UpdaterOf(self);
        lock (updater.Events)
            return updater.Events.Count > 0 ? updater.Events.Dequeue() : null;
    }

    /// <summary>
    /// Saves the finished download as path.
    /// </summary>
    public static int finishDownload(CcdManagerNative* self, char* path)
    {
        string to = new string(path).Replace('\\', '/');
        if (!UpdaterOf(self).Downloaded || to.Length == 0)
            return ERR_DOWNLOAD_NOT_DONE;
        Directory.CreateDirectory(Path.GetDirectoryName(to));
        File.Copy(Updates + "download.zip", to, true);
        return 0;
    }

    public static int cancelDownload(CcdManagerNative* self)
    {
        UpdaterOf(self).Cancel = true;
        return 0;
    }
}
