using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;

public partial class AsyncOperations
{
    void LoginAsync(object sender, DoWorkEventArgs e)
    {
        throw new NotImplementedException("[ccd]");
    }

    void RegisterAsync(object sender, DoWorkEventArgs e)
    {
        throw new NotImplementedException("[ccd]");
    }

    void RegisterAsyncComplete(object sender, RunWorkerCompletedEventArgs e)
    {
        throw new NotImplementedException("[ccd]");
    }

    void LogoutAsync(object sender, DoWorkEventArgs e)
    {
        throw new NotImplementedException("[ccd]");
    }

    /// <summary>
    /// The time zone the cloud node is given: this PC's.
    /// </summary>
    void GetTimeZoneFromXMLAsync(object sender, DoWorkEventArgs e)
    {
        e.Result = TimeZoneInfo.Local.Id;
    }

    /// <summary>
    /// The virtual drive's free and total bytes: those of the drive it is mounted on.
    /// </summary>
    void CheckVDSpaceAsync(object sender, DoWorkEventArgs e)
    {
        string path = (e.Argument as ArrayList)[0].ToString().Replace('\\', Path.DirectorySeparatorChar);
        DriveInfo drive = DriveInfo.GetDrives().Where(d => path.StartsWith(d.Name)).OrderBy(d => d.Name.Length).Last();
        e.Result = new ulong[] { (ulong)drive.AvailableFreeSpace, (ulong)drive.TotalSize };
    }
}
