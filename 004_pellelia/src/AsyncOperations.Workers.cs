using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;

public partial class AsyncOperations
{
    /// <summary>
    /// Signs in, links this device when it is not yet, registers it as a storage node, keeps the
    /// password for later product registration (Info/Session), and makes it the cloud PC or
    /// registers the product when asked. The result is empty on success, else the error text.
    /// </summary>
    void LoginAsync(object sender, DoWorkEventArgs e)
    {
        ArrayList args = e.Argument as ArrayList;
        string user = args[0].ToString();
        string pass = args[1].ToString();
        e.Result = string.Empty;
        try
        {
            CcdManager.Instance.Login(user, pass, (bool)args[4]);
            if (!CcdManager.Instance.IsDeviceLinked)
                CcdManager.Instance.Link(args[2].ToString());
            CcdManager.Instance.RegisterStorageNode();
            Module1.WritePrivateProfileStringW("Info", "Session", UtilFuncs.Encrypt(pass, user), UtilFuncs.GetRaldaVelInfoFileFullPath());
            UtilFuncs.SetPWChanged(false);
            if ((bool)args[3])
                e.Result = UtilFuncs.EnablePSN();
            if ((bool)args[5])
                UtilFuncs.RegisterProduct(user, pass);
            CcdManager.Instance.UpdateAndWriteACInfo();
        }
        catch (Exception ex)
        {
            e.Result = ex.Message;
        }
    }

    /// <summary>
    /// The result is the account's EmailStatus when it waits for its activation mail; an account
    /// validated at once is signed in as LoginAsync does, with the terms agreed on the sign-up page.
    /// </summary>
    void RegisterAsync(object sender, DoWorkEventArgs e)
    {
        ArrayList args = e.Argument as ArrayList;
        try
        {
            EmailStatus status = CcdManager.Instance.Register(args[0].ToString(), args[1].ToString(), args[3].ToString(), args[5].ToString(), args[6].ToString());
            e.Result = status.ToString();
            if (status == EmailStatus.AutoValidated)
            {
                ArrayList login = new ArrayList();
                login.Add(args[3]);
                login.Add(args[1]);
                login.Add(args[2]);
                login.Add(args[4]);
                login.Add(true);
                login.Add(args[8]);
                DoWorkEventArgs le = new DoWorkEventArgs(login);
                LoginAsync(sender, le);
                e.Result = le.Result;
            }
        }
        catch (Exception ex)
        {
            e.Result = ex.Message;
        }
    }

    void RegisterAsyncComplete(object sender, RunWorkerCompletedEventArgs e)
    {
        mIsRunning = false;
        string result = e.Result.ToString();

        if (RegisterComplete != null)
        {
            RegisterComplete(result);
        }

        if (mProgressDialog != null)
        {
            mProgressDialog.CloseWindows();
            mProgressDialog = null;
        }

        Logger.Instance.WriteLine(Logger.Category.MSG, "Sign Up - Finish! (" + result + ")");
    }

    void LogoutAsync(object sender, DoWorkEventArgs e)
    {
        e.Result = string.Empty;
        try
        {
            CcdManager.Instance.Logout(true);
            Module1.WritePrivateProfileStringW("Info", "Session", string.Empty, UtilFuncs.GetRaldaVelInfoFileFullPath());
            CcdManager.Instance.UpdateAndWriteACInfo();
            UtilFuncs.NotifyLoginAndPSNChange();
        }
        catch (Exception ex)
        {
            e.Result = ex.Message;
        }
    }

    /// <summary>
    /// The time zone the cloud node is given: this PC's.
    /// </summary>
    void GetTimeZoneFromXMLAsync(object sender, DoWorkEventArgs e)
    {
        e.Result = TimeZoneInfo.Local.Id;
    }

    /// <summary>
    /// The virtual drive's free and total bytes: those of the drive it is mounted on (under Mono a
    /// drive letter's path is a folder of the working directory).
    /// </summary>
    void CheckVDSpaceAsync(object sender, DoWorkEventArgs e)
    {
        string path = Path.GetFullPath((e.Argument as ArrayList)[0].ToString().Replace('\\', Path.DirectorySeparatorChar));
        DriveInfo drive = DriveInfo.GetDrives().Where(d => path.StartsWith(d.Name)).OrderBy(d => d.Name.Length).Last();
        e.Result = new ulong[] { (ulong)drive.AvailableFreeSpace, (ulong)drive.TotalSize };
    }
}
