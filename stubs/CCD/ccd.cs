// Stands in for ccd.exe, the CCD daemon of the product's native half (it keeps the SyncAgent folder
// in sync with the cloud), which is not in the tree, and for ccdd.exe beside the client, the one
// its installer starts. Started with the SyncAgent folder as its argument, it runs until it is
// stopped; ccd.pid in that folder holds its process id.
using System.Diagnostics;
using System.IO;
using System.Threading;

static class Ccd
{
    static void Main(string[] args)
    {
        Directory.CreateDirectory(args[0]);
        File.WriteAllText(Path.Combine(args[0], "ccd.pid"), Process.GetCurrentProcess().Id.ToString());
        Thread.Sleep(Timeout.Infinite);
    }
}
