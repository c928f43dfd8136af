// Stands in for virtualdrive.exe, the product's native program that mounts the cloud node's storage
// as a drive of this PC (through its Aonfs driver). It mounts it as V:, "V:" in its working
// directory (where a path V:\... lands under Mono), a link to the storage, the folder "Aonfs" there;
// tells the running client through its window "abDocsPelleLia" (message 1535 + 6, the drive letter
// in wParam) and runs until stopped. As a driver's drive goes with its program, V: goes once this
// program has ended, stopped or killed.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

static class VirtualDrive
{
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    static extern IntPtr FindWindowW(string lpClassName, string lpWindowName);

    [DllImport("user32.dll")]
    static extern bool PostMessageW(IntPtr hWnd, uint Msg, int wParam, int lParam);

    static void Main()
    {
        Directory.CreateDirectory("Aonfs");
        Process.Start(new ProcessStartInfo("ln", "-sfn Aonfs V:") { UseShellExecute = false }).WaitForExit();
        Process.Start(new ProcessStartInfo("/bin/sh", "-c \"while kill -0 " + Process.GetCurrentProcess().Id + " 2>/dev/null; do sleep 0.3; done; rm V:\"") { UseShellExecute = false });
        PostMessageW(FindWindowW(null, "abDocsPelleLia"), 1535 + 6, 'V', 0);
        Thread.Sleep(Timeout.Infinite);
    }
}
