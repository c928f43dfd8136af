using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public partial class CloudNodeMigrationHelper
{
    /// <summary>
    /// Copies the media list to the cloud node's virtual drive, each file to the same path there
    /// (or into the folder MigrationDirMapping.txt maps its folder to), a file of the same name
    /// already there to a new name (MigrationOverwrite.txt). Each file done is appended to
    /// MigrationComplete.txt ("path||size"), one that failed to MigrationFailed.txt too, so a
    /// stopped migration resumes where it was. Then it waits for the node to index the copies,
    /// moves the playlists and completes.
    /// </summary>
    private void copyThreadFunction()
    {
        HashSet<string> done = new HashSet<string>();
        if (File.Exists(FilePath + "MigrationComplete.txt"))
            foreach (string line in File.ReadAllLines(FilePath + "MigrationComplete.txt"))
                done.Add(line.Split(new[] { "||" }, StringSplitOptions.None)[0]);
        UtilFuncs.PostMsgToItself(1538, 0, fileTotal);
        DateTime start = DateTime.Now;
        ulong startSize = compSize;
        foreach (string src in mediaList)
        {
            if (pbCancel != 0)
            {
                running = false;
                return;
            }
            if (done.Contains(src))
                continue;
            string dst = destinationOf(src);
            ulong size = 0;
            try
            {
                size = (ulong)new FileInfo(localPath(src)).Length;
                string name = dst;
                for (int n = 1; File.Exists(dst); n++)
                    dst = Path.Combine(Path.GetDirectoryName(name), Path.GetFileNameWithoutExtension(name) + " (" + n + ")" + Path.GetExtension(name));
                Directory.CreateDirectory(Path.GetDirectoryName(dst));
                File.Copy(localPath(src), dst);
                if (dst != name)
                {
                    File.AppendAllText(FilePath + "MigrationOverwrite.txt", dst + "||" + src + "||" + size + Environment.NewLine);
                    overwriteMediaTable[dst] = src;
                    overwriteMediaSizeTable[dst] = size.ToString();
                }
                coyiedMediaList.Add(src.Substring(0, 2) + dst.Substring(dLetter.Length + 1));
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteLine("----CloudNodeMigrationHelper: failed to copy " + src + ": " + ex.Message);
                File.AppendAllText(FilePath + "MigrationFailed.txt", src + Environment.NewLine);
            }
            File.AppendAllText(FilePath + "MigrationComplete.txt", src + "||" + size + Environment.NewLine);
            fileCurrent++;
            compSize += size;
            double seconds = (DateTime.Now - start).TotalSeconds;
            if (compSize > startSize && seconds > 0)
                updateEstimateUI(allSize, compSize, (compSize - startSize) / seconds);
            if (onUpdateState != null)
                onUpdateState(HelperState.COPYING, fileCurrent, fileTotal);
        }
        mState = HelperState.COMMITTING;
        setState(mState);
        if (waitMetadata(true))
        {
            mState = HelperState.MIGRATION_COMPLETED;
            setState(mState);
            if (onUpdateState != null)
                onUpdateState(mState, fileCurrent, fileTotal);
            UtilFuncs.PostMsgToItself(1539, 0, fileTotal);
        }
        running = false;
    }

    /// <summary>
    /// A file of the lists, which name them as Windows does (C:\...); under Mono a drive is no root.
    /// </summary>
    private static string localPath(string path)
    {
        return Path.IsPathRooted(path) ? path : path.Substring(2).Replace('\\', Path.DirectorySeparatorChar);
    }

    /// <summary>
    /// Where a file of this PC goes on the cloud node's virtual drive.
    /// </summary>
    private string destinationOf(string src)
    {
        string path = src.Replace('\\', Path.DirectorySeparatorChar);
        string folder = dirMappingTable == null ? null : dirMappingTable[Path.GetDirectoryName(path).Replace(Path.DirectorySeparatorChar, '\\')] as string;
        return (folder != null ? folder + "\\" + Path.GetFileName(path) : dLetter + ":" + src.Substring(2)).Replace('\\', Path.DirectorySeparatorChar);
    }

    /// <summary>
    /// Writes each playlist of MigrationPlaylist.txt to the cloud node's virtual drive, its
    /// entries pointing at the migrated copies, then drops the list.
    /// </summary>
    private void migratePlaylist()
    {
        setState(HelperState.MIGRATION_POST);
        string listFile = FilePath + "MigrationPlaylist.txt";
        if (File.Exists(listFile))
        {
            foreach (string playlist in File.ReadAllLines(listFile).Where(p => File.Exists(localPath(p))))
            {
                string[] entries = File.ReadAllLines(localPath(playlist)).Select(entry =>
                {
                    if (entry.StartsWith("#") || !File.Exists(localPath(entry)))
                        return entry;
                    string copy = overwriteMediaTable == null ? null : overwriteMediaTable.Keys.Cast<string>().FirstOrDefault(k => (string)overwriteMediaTable[k] == entry);
                    return copy ?? destinationOf(entry);
                }).ToArray();
                string dst = destinationOf(playlist);
                Directory.CreateDirectory(Path.GetDirectoryName(dst));
                File.WriteAllLines(dst, entries);
                Logger.Instance.WriteLine("----CloudNodeMigrationHelper: playlist " + playlist + " migrated to " + dst);
            }
            File.Delete(listFile);
        }
    }
}
