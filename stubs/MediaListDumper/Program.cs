// Stands in for medialistdumper.exe, the product's native tool that lists the user's media library
// for the cloud node's migration (CloudNodeMigrationHelper.prepareMigration starts it and waits).
// It lists the pictures, music and videos (by their extensions) under the user's Pictures, Music
// and Videos folders into %LocalAppData%\Alririo\AlririoCloud: Migration.txt (one file a line),
// MigrationSize.txt (their bytes) and MigrationPlaylist.txt (the .m3u playlists), each path as
// Windows names it (C:\...).
using System;
using System.IO;
using System.Linq;

static class MediaListDumper
{
    static readonly string[] Media = ".jpg .jpeg .png .gif .bmp .tif .tiff .mp3 .wma .wav .m4a .aac .flac .ogg .mp4 .m4v .avi .wmv .mov .mkv .mpg .mpeg .3gp .m3u".Split(' ');

    static void Main()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Alririo", "AlririoCloud")).FullName;
        var files = new[] { Environment.SpecialFolder.MyPictures, Environment.SpecialFolder.MyMusic, Environment.SpecialFolder.MyVideos }
            .Select(Environment.GetFolderPath).Where(Directory.Exists).Distinct()
            .SelectMany(d => Directory.GetFiles(d, "*", SearchOption.AllDirectories))
            .Where(f => Media.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f).ToList();
        Func<string, bool> playlist = f => f.EndsWith(".m3u", StringComparison.OrdinalIgnoreCase);
        Func<string, string> windows = f => "C:" + f.Replace('/', '\\');
        File.WriteAllLines(Path.Combine(dir, "Migration.txt"), files.Where(f => !playlist(f)).Select(windows));
        File.WriteAllText(Path.Combine(dir, "MigrationSize.txt"), files.Where(f => !playlist(f)).Sum(f => new FileInfo(f).Length).ToString());
        File.WriteAllLines(Path.Combine(dir, "MigrationPlaylist.txt"), files.Where(playlist).Select(windows));
    }
}
