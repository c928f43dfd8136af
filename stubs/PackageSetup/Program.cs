// Stands in for a product's setup.exe, the bootstrapper in each of the cloud's update packages that
// the updater unzips and runs with /s: it installs the .msi packages beside it, quietly, through
// %SystemRoot%\System32\msiexec.exe, and ends with msiexec's exit code.
using System;
using System.Diagnostics;
using System.IO;

static class Setup
{
    static int Main(string[] args)
    {
        int code = 0;
        foreach (string msi in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.msi"))
        {
            Process p = Process.Start(new ProcessStartInfo(Path.Combine(Environment.GetEnvironmentVariable("SystemRoot"), "System32", "msiexec.exe"), "/i \"" + msi + "\" /quiet") { UseShellExecute = false });
            p.WaitForExit();
            code = p.ExitCode;
        }
        return code;
    }
}
