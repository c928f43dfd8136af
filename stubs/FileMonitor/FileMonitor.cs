// Stands in for the maker's FileMonitor assembly: the watcher (UtilFuncs._FileWatcher) of the folder
// where the user keeps documents. Each change of an Office document there goes to the client's
// window "abDocsPelleLia" as the command SettingsForm.Command takes for Docs save-and-go (1724
// created, 1725 changed, 1726 deleted, 1727 renamed), its paths as handles of their strings, which
// the window takes.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace FileMonitor
{
    public class FileWatcher
    {
        private static readonly string[] Documents = { ".doc", ".docx", ".xls", ".xlsx", ".ppt", ".pptx" };
        private readonly FileSystemWatcher mWatcher;

        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindowW(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
        private static extern bool PostMessageW(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        public FileWatcher(string folder)
        {
            mWatcher = new FileSystemWatcher(folder) { IncludeSubdirectories = true };
            mWatcher.Created += (s, e) => Post(1535 + 189, e.FullPath, null);
            mWatcher.Changed += (s, e) => Post(1535 + 190, e.FullPath, null);
            mWatcher.Deleted += (s, e) => Post(1535 + 191, e.FullPath, null);
            mWatcher.Renamed += (s, e) => Post(1535 + 192, e.OldFullPath, e.FullPath);
            mWatcher.EnableRaisingEvents = true;
        }

        private static void Post(uint command, string first, string second)
        {
            IntPtr window = FindWindowW(null, "abDocsPelleLia");
            if (window != IntPtr.Zero && Documents.Contains(Path.GetExtension(second ?? first).ToLowerInvariant()))
                PostMessageW(window, command, Handle(first), Handle(second));
        }

        private static IntPtr Handle(string text)
        {
            return text == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(text));
        }
    }
}
