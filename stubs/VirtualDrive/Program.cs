// Stands in for virtualdrive.exe, the product's native program that mounts the cloud node's storage
// as a drive of this PC (through its Aonfs driver). It mounts it as V:, the folder "V:" in its
// working directory (where a path V:\... lands under Mono), tells the running client through its
// window "abDocsPelleLia" (message 1535 + 6, the drive letter in wParam) and runs until stopped.
using System;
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
        Directory.CreateDirectory("V:");
        PostMessageW(FindWindowW(null, "abDocsPelleLia"), 1535 + 6, 'V', 0);
        Thread.Sleep(Timeout.Infinite);
    }
}
