using System;
using System.ComponentModel;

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

    void GetTimeZoneFromXMLAsync(object sender, DoWorkEventArgs e)
    {
        throw new NotImplementedException("[cloud-node]");
    }

    void CheckVDSpaceAsync(object sender, DoWorkEventArgs e)
    {
        throw new NotImplementedException("[cloud-node]");
    }
}
