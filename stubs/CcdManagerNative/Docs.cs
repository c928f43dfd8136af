// Stands in for the Docs save-and-go part of CcdManagerNative (CcdManagerNative.cs): the documents
// that the devices of a signed-in user save to the cloud, kept under the SyncAgent folder:
//   cloud/docs/<user id>/<component id>/  one document: "name" (<device id>/<path without colons,
//       with slashes>, as FileConflictForm asks for it), "path" (the file on the device that saved
//       it), each live revision N as the file N with N.dev (the id of the device that saved it) and
//       N.png (its preview), and <device id>.base (the revision that device has)
//   cloud/datasets/<user id>/<id>         a dataset of the user, the file holding its name, and
//       <id>.files/ its content, which the CCD syncs to this machine's ccd/datasets/<id>/
// A save supersedes the revisions the saving device had; one that another device saved meanwhile
// stays beside it, and the document is in conflict while it has more than one live revision. The
// one revision left, when the device has another, is copied back into the device's file. The
// event queue tells of a document of this device coming into conflict, of a revision copied back,
// and of a dataset's content changing and its sync completing. The
// answers are JSON lists of revisions with the fields of FileConflictForm's ConflictItemContent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Web.Script.Serialization;

/// <summary>
/// What the native client answers in: bytes that it allocates and the reader takes (copies out and
/// frees).
/// </summary>
public partial struct SharedBuffer
{
    private IntPtr mData;
    private int mSize;

    internal void Fill(byte[] bytes)
    {
        mData = Marshal.AllocHGlobal(bytes.Length);
        Marshal.Copy(bytes, 0, mData, bytes.Length);
        mSize = bytes.Length;
    }

    public byte[] Take()
    {
        byte[] bytes = new byte[mSize];
        if (mData != IntPtr.Zero)
        {
            Marshal.Copy(mData, bytes, 0, mSize);
            Marshal.FreeHGlobal(mData);
        }
        mData = IntPtr.Zero;
        mSize = 0;
        return bytes;
    }
}

public unsafe partial struct CcdManagerNative
{
    private const int DocsNotSignedIn = -9010, NoSuchDocument = -9014;

    /// <summary>The user's folder of that kind (docs, datasets); null when no one is signed in.</summary>
    private static string CloudFolder(CcdManagerNative* self, long userId, string kind)
    {
        return isLoggedin(self) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "clear.fi", "AlririoCloud", "SyncAgent", "cloud", kind, userId.ToString()) : null;
    }

    private static string DocName(CcdManagerNative* self, char* path)
    {
        return getLocalDeviceID(self) + "/" + new string(path).Replace(":", "").Replace("\\", "/");
    }

    /// <summary>The folder of the user's document with that component id, or with that name when
    /// the id is empty.</summary>
    private static int FindDoc(CcdManagerNative* self, long userId, string name, string componentId, out string doc)
    {
        string docs = CloudFolder(self, userId, "docs");
        doc = docs == null || !Directory.Exists(docs) ? null : Directory.GetDirectories(docs).FirstOrDefault(d =>
            componentId != "" ? Path.GetFileName(d) == componentId : File.ReadAllText(Path.Combine(d, "name")) == name);
        return docs == null ? DocsNotSignedIn : doc == null ? NoSuchDocument : 0;
    }

    private static List<int> Revisions(string doc)
    {
        return Directory.GetFiles(doc).Select(Path.GetFileName).Where(f => f.All(char.IsDigit)).Select(int.Parse).OrderBy(r => r).ToList();
    }

    private static void DeleteRevision(string doc, int revision)
    {
        foreach (string ext in new[] { "", ".dev", ".png" })
            File.Delete(Path.Combine(doc, revision + ext));
    }

    private static Dictionary<string, object> Revision(string doc, int revision)
    {
        string file = Path.Combine(doc, revision.ToString()), device = File.ReadAllText(file + ".dev");
        string record = Path.Combine(doc, "..", "..", "..", "devices", device);
        string id = Path.GetFileName(doc);
        return new Dictionary<string, object>
        {
            { "name", File.ReadAllText(Path.Combine(doc, "name")) },
            { "componentId", id },
            { "revision", revision },
            { "size", new FileInfo(file).Length },
            { "lastChange", (long)(File.GetLastWriteTimeUtc(file) - new DateTime(1970, 1, 1)).TotalSeconds },
            { "updateDevice", long.Parse(device) },
            { "previewImageUrl", File.Exists(file + ".png") ? id + "/" + revision + ".png" : "" },
            { "downloadUrl", id + "/" + revision },
            { "deviceName", File.Exists(record) ? File.ReadAllLines(record).Where(l => l.StartsWith("name=")).Select(l => l.Substring(5)).FirstOrDefault() : "" },
        };
    }

    private static void Answer(SharedBuffer* response, object answer)
    {
        response->Fill(Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(answer)));
    }

    /// <summary>Copies the document's one live revision into this device's file when the device has
    /// another.</summary>
    private static void CopyBack(CcdManagerNative* self, string doc)
    {
        List<int> revisions = Revisions(doc);
        string had = Path.Combine(doc, getLocalDeviceID(self) + ".base");
        if (revisions.Count == 1 && File.Exists(had) && File.ReadAllText(had) != revisions[0].ToString())
        {
            File.Copy(Path.Combine(doc, revisions[0].ToString()), File.ReadAllText(Path.Combine(doc, "path")), true);
            File.WriteAllText(had, revisions[0].ToString());
            Queue<CcdEvent> queue = Of(self).Queues[0];
            if (queue != null)
                Post(queue, new CcdEvent { Type = EventQueueType.SyncBackCompletion, Id = revisions[0],
                    Name = File.ReadAllText(Path.Combine(doc, "name")), ComponentId = Path.GetFileName(doc) });
        }
    }

    /// <summary>Saves the device's file as a new revision of its document (a new document the first
    /// time), with the preview when there is one.</summary>
    public static int DocSaveAndGo_Upload(CcdManagerNative* self, long userId, char* path, char* thumbPath)
    {
        string doc, name = DocName(self, path);
        int res = FindDoc(self, userId, name, "", out doc);
        if (res == NoSuchDocument)
            doc = Path.Combine(CloudFolder(self, userId, "docs"), Guid.NewGuid().ToString("N"));
        else if (res != 0)
            return res;
        if (!File.Exists(new string(path)))
            return NoSuchDocument;
        Directory.CreateDirectory(doc);
        string had = Path.Combine(doc, getLocalDeviceID(self) + ".base");
        int old = File.Exists(had) ? int.Parse(File.ReadAllText(had)) : 0;
        List<int> revisions = Revisions(doc);
        int revision = Math.Max(old, revisions.LastOrDefault()) + 1;
        foreach (int r in revisions.Where(r => r <= old))
            DeleteRevision(doc, r);
        string file = Path.Combine(doc, revision.ToString());
        File.Copy(new string(path), file);
        File.WriteAllText(file + ".dev", getLocalDeviceID(self).ToString());
        if (File.Exists(new string(thumbPath)))
            File.Copy(new string(thumbPath), file + ".png");
        File.WriteAllText(Path.Combine(doc, "name"), name);
        File.WriteAllText(Path.Combine(doc, "path"), new string(path));
        File.WriteAllText(had, revision.ToString());
        return 0;
    }

    public static int DocSaveAndGo_Remove(CcdManagerNative* self, long userId, char* path)
    {
        string doc;
        int res = FindDoc(self, userId, DocName(self, path), "", out doc);
        if (res == 0)
            Directory.Delete(doc, true);
        return res;
    }

    public static int DocSaveAndGo_Rename(CcdManagerNative* self, long userId, char* oldPath, char* newPath)
    {
        string doc;
        int res = FindDoc(self, userId, DocName(self, oldPath), "", out doc);
        if (res == 0)
        {
            File.WriteAllText(Path.Combine(doc, "name"), DocName(self, newPath));
            File.WriteAllText(Path.Combine(doc, "path"), new string(newPath));
        }
        return res;
    }

    /// <summary>Makes the revision a document of its own, of the new name.</summary>
    public static int DocSaveAndGo_MoveDocument(CcdManagerNative* self, long userId, char* path, char* componentId, char* newPath, char* revision)
    {
        string doc;
        int res = FindDoc(self, userId, new string(path), new string(componentId), out doc);
        string file = res == 0 ? Path.Combine(doc, new string(revision)) : null;
        if (res != 0 || !File.Exists(file))
            return res != 0 ? res : NoSuchDocument;
        string moved = Path.Combine(Path.GetDirectoryName(doc), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(moved);
        File.WriteAllText(Path.Combine(moved, "name"), new string(newPath));
        foreach (string ext in new[] { "", ".dev", ".png" })
            if (File.Exists(file + ext))
                File.Move(file + ext, Path.Combine(moved, new string(revision) + ext));
        CopyBack(self, doc);
        return 0;
    }

    public static int DocSaveAndGo_DeleteDocument(CcdManagerNative* self, long userId, char* path, char* componentId, char* revision)
    {
        string doc;
        int res = FindDoc(self, userId, new string(path), new string(componentId), out doc);
        if (res != 0 || !File.Exists(Path.Combine(doc, new string(revision))))
            return res != 0 ? res : NoSuchDocument;
        DeleteRevision(doc, int.Parse(new string(revision)));
        if (Revisions(doc).Count == 0)
            Directory.Delete(doc, true);
        else
            CopyBack(self, doc);
        return 0;
    }

    /// <summary>1 when the document has revisions in conflict, 0 when not; the response lists its
    /// revisions.</summary>
    public static int DocSaveAndGo_CheckDocumentConflict(CcdManagerNative* self, long userId, char* path, char* componentId, SharedBuffer* response)
    {
        string doc;
        int res = FindDoc(self, userId, new string(path), new string(componentId), out doc);
        if (res != 0)
            return res;
        List<int> revisions = Revisions(doc);
        Answer(response, revisions.Select(r => Revision(doc, r)).ToList());
        return revisions.Count > 1 ? 1 : 0;
    }

    /// <summary>The device's file, now closed, gets the revision it could not get while open.</summary>
    public static int DocSaveAndGo_PendingCopyback(CcdManagerNative* self, long userId, char* path, char* componentId, SharedBuffer* response)
    {
        string doc;
        int res = FindDoc(self, userId, DocName(self, path), new string(componentId), out doc);
        if (res == 0)
            CopyBack(self, doc);
        return res;
    }

    /// <summary>The latest revision of each of the user's documents.</summary>
    public static int DocSaveAndGo_GetAllDocumentList(CcdManagerNative* self, long userId, SharedBuffer* response)
    {
        string docs = CloudFolder(self, userId, "docs");
        if (docs == null)
            return DocsNotSignedIn;
        Answer(response, (Directory.Exists(docs) ? Directory.GetDirectories(docs) : new string[0]).Select(d => Revision(d, Revisions(d).Last())).ToList());
        return 0;
    }

    public static int DocSaveAndGo_GetDocumentMetadata(CcdManagerNative* self, long userId, char* path, char* componentId, char* revision, SharedBuffer* response)
    {
        string doc;
        int res = FindDoc(self, userId, new string(path), new string(componentId), out doc);
        if (res != 0 || !File.Exists(Path.Combine(doc, new string(revision))))
            return res != 0 ? res : NoSuchDocument;
        Answer(response, Revision(doc, int.Parse(new string(revision))));
        return 0;
    }

    /// <summary>The preview of a revision, by its previewImageUrl.</summary>
    public static int DocSaveAndGo_DownloadThumbnail(CcdManagerNative* self, long userId, char* previewUri, SharedBuffer* response)
    {
        string docs = CloudFolder(self, userId, "docs");
        if (docs == null || !File.Exists(Path.Combine(docs, new string(previewUri))))
            return docs == null ? DocsNotSignedIn : NoSuchDocument;
        response->Fill(File.ReadAllBytes(Path.Combine(docs, new string(previewUri))));
        return 0;
    }

    /// <summary>Queues this device's documents that came into conflict since the last look, and
    /// syncs the content of the user's datasets that changed.</summary>
    private static void WatchDocs(Queue<CcdEvent> queue, HashSet<string> conflicted)
    {
        Record ccd = Ccd();
        if (ccd.Get("userId") == "")
            return;
        string docs = Root("cloud", "docs", ccd.Get("userId")), datasets = Root("cloud", "datasets", ccd.Get("userId"));
        try
        {
            string[] now = Directory.Exists(docs) ? Directory.GetDirectories(docs).Where(d =>
                File.Exists(Path.Combine(d, ccd.Get("deviceId") + ".base")) && Revisions(d).Count > 1).ToArray() : new string[0];
            foreach (string doc in now.Except(conflicted))
                Post(queue, new CcdEvent { Type = EventQueueType.DocConflict, Name = File.ReadAllText(Path.Combine(doc, "path")) });
            conflicted.Clear();
            conflicted.UnionWith(now);
        }
        catch (IOException)
        {
            // a document removed while it was looked at: the next look sees the rest
        }
        foreach (string content in Directory.Exists(datasets) ? Directory.GetDirectories(datasets, "*.files") : new string[0])
        {
            long id = long.Parse(Path.GetFileNameWithoutExtension(content));
            string copy = Directory.CreateDirectory(Root("ccd", "datasets", id.ToString())).FullName;
            string[] changed = Directory.GetFiles(content).Where(f => !File.Exists(Path.Combine(copy, Path.GetFileName(f)))).ToArray();
            if (changed.Length == 0)
                continue;
            Post(queue, new CcdEvent { Type = EventQueueType.DatasetContentChange, Id = id });
            foreach (string file in changed)
                File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
            Post(queue, new CcdEvent { Type = EventQueueType.DatasetSyncComplete, Id = id });
        }
    }

    public static string getDatasetName(CcdManagerNative* self, long userId, int id)
    {
        string datasets = CloudFolder(self, userId, "datasets");
        return datasets != null && File.Exists(Path.Combine(datasets, id.ToString())) ? File.ReadAllText(Path.Combine(datasets, id.ToString())) : "";
    }
}
