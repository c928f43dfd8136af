/*
 * Runs sign-in, sign-up, sign-out, settings apply and retrieval, linked-device refresh, product
 * registration and several status checks on BackgroundWorker threads, and reports each outcome
 * through an event raised by the matching completion handler. One shared instance is reached
 * through Instance. Most user-facing operations share mIsRunning as a one-at-a-time guard: the
 * starter returns false while it is set, otherwise sets it, starts a worker and shows the shared
 * waiting box in mProgressDialog; the completion handlers here clear the flag, raise their event
 * and close and null the box. The cloud-node check, virtual-drive start and space check keep their
 * own running flags instead and show no box. Workers report failure as error text in e.Result,
 * with an empty string meaning success.
 */
using Jayrock.Json;
using Jayrock.Json.Conversion;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Web;
using System.Windows.Forms;
using pellelia;

public partial class AsyncOperations: IDisposable
{
    /// <summary>
    /// Returns the single instance built by the static initializer of mInstance. A null value is
    /// only logged and is still returned, so a caller would fail at its own call site rather than
    /// here.
    /// </summary>
    public static AsyncOperations Instance
    {
        get
        {
            if (mInstance == null)
            {
                Logger.Instance.WriteLine("mInstance is null.");
            }

            return mInstance;
        }
    }
	public static bool UseAsyncWaiting = false;
	/// <summary>
	/// When false, the next Login or ResetSettings runs its worker method and completion handler
	/// directly on the calling thread, with no waiting box. That call sets RunAsync back to true
	/// before doing any work, so the synchronous mode lasts for one call only.
	/// </summary>
	public static bool RunAsync = true;
    /// <summary>
    /// Built eagerly through the private constructor, so Instance has a value from first use of the
    /// class.
    /// </summary>
    private static AsyncOperations mInstance = new AsyncOperations();
    public event AsyncCompleteHandler ApplySettingsComplete;
    public event Action<string> LoginComplete;
	public event RegisterHandler RegisterComplete;
    public event ResetSettingsHandler ResetSettingsComplete;
    public event AsyncCompleteHandler LogoutComplete;
    public event UpdateLinkedDevicesHandler UpdateLinkedDveCompleted;
    public event CheckIfUserHaveCloudNodeHandler CheckIfUserHaveCloudNodeCompleted;
    public event EnableVirtualDriveHandler EnableVirtualDriveCompleted;
    public event GetTimeZoneFromXMLHandler GetTimeZoneFromXMLCompleted;
    public event CheckVDSpaceHandler CheckVDSpaceCompleted;
    /// <summary>
    /// Plain public delegate fields rather than events, so outside code can both assign and invoke
    /// them.
    /// </summary>
    public Action<bool> IsIoacReadyCompleted;
    public Action<bool> IsIoacCheckCompleted;
    public Action<bool> RegisterPorductCompleted;

    /// <summary>
    /// Shared guard for the box-showing operations. It is set by the starter on the calling thread
    /// and cleared by the completion handler. CheckIfUserHaveCloudNodeAsync also reads it from its
    /// worker thread.
    /// </summary>
    public bool mIsRunning;

	/// <summary>
	/// Worker of the latest guarded operation. The IOAC checks, cloud-node check, virtual-drive
	/// start, time-zone lookup and space check declare a local of the same name, which shadows this
	/// field and leaves it untouched.
	/// </summary>
	BackgroundWorker mWorker;
	/// <summary>
	/// One waiting box shared by all guarded operations. It is created only when null, so
	/// overlapping requests reuse the same box, and every close is followed by setting it back to
	/// null so the next operation can create a new one.
	/// </summary>
	CMyMessageBox mProgressDialog;
	/// <summary>
	/// Remembers the IOAC worker that took the mIsRunning guard. Its completion handler compares
	/// itself against this reference to decide whether it owns the flag and the box.
	/// </summary>
	BackgroundWorker mIoacWorker;

	private List<bool> mNodesChecked;

    /// <summary>
    /// Separate re-entry flags for three operations that bypass mIsRunning. Each is set by its
    /// starter and cleared by its completion handler after the event has been raised.
    /// </summary>
    private bool CheckCloudNodeIsRunning;
    private bool EnableVDIsRunning;
    private bool CheckVDCapacityIsRunning;

    /// <summary>
    /// Private so that the static field is the only instance; all flags start cleared and no worker
    /// or box exists yet.
    /// </summary>
    private AsyncOperations()
    {
        mWorker = null;
        mProgressDialog = null;
        mIsRunning = false;


        CheckCloudNodeIsRunning = false;
        EnableVDIsRunning       = false;
        CheckVDCapacityIsRunning = false;
    }

	/// <summary>
	/// Applies the on/off changes in statusChangedList. Keys read by the worker are "PicStream",
	/// "Docs", "RemoteFile", "CloudPC" and "IOAC", and any missing key leaves that service
	/// unchanged. Returns false without doing anything while another guarded operation runs.
	/// Otherwise it returns true immediately, and the outcome arrives through
	/// ApplySettingsComplete.
	/// </summary>
	public bool ApplySettings(Dictionary<string, bool> statusChangedList)
	{
		if(mIsRunning == true)
			return false;
		else
			mIsRunning = true;

		// A new worker is created for each call, so handlers from an earlier run are never
		// attached twice.
		mWorker = new BackgroundWorker();
		mWorker.DoWork += new DoWorkEventHandler(ApplySettingsAsync);
		mWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ApplySettingsAsyncComplete);
		mWorker.RunWorkerAsync(statusChangedList);
		Logger.Instance.WriteLine(Logger.Category.MSG, "Apply Settings - Start!");

		// The box is shown only after the worker has started. A box left open by an earlier
		// operation is reused instead of being stacked.
		if (mProgressDialog == null) 
        {
            mProgressDialog = new CMyMessageBox(MsgBoxBtnType.None);
            mProgressDialog.ShowWaitingBox();
		}

		return true;
	}

	/// <summary>
	/// Signs in with the given credentials and options. It returns false while another guarded
	/// operation runs, and true once the work has been started or, in synchronous mode, finished.
	/// The result text reaches LoginComplete.
	/// </summary>
	public bool Login(string user, string pass, string device, bool startPSN, bool eula, bool withProduct)
	{
		if(mIsRunning == true)
			return false;
		else
			mIsRunning = true;

        // This check comes after mIsRunning is set. If the program exits here, the flag is never
        // cleared, but the process ends anyway.
        if (UtilFuncs.ExitAfterCheckUpdate())
        {
            UtilFuncs.ExitProgram();
        }

		// Arguments are passed by position in an ArrayList as e.Argument, so their order is part
		// of the contract with the worker.
		ArrayList args = new ArrayList();
		args.Add(user);
		args.Add(pass);
		args.Add(device);
		args.Add(startPSN);
		args.Add(eula);
        args.Add(withProduct);

		if(RunAsync == true)
		{
			mWorker = new BackgroundWorker();
			mWorker.DoWork += new DoWorkEventHandler(LoginAsync);
			mWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(LoginAsyncComplete);
			mWorker.RunWorkerAsync(args);
			Logger.Instance.WriteLine(Logger.Category.MSG, "Sign In - Start!");

            if (mProgressDialog == null)
            {
                mProgressDialog = new CMyMessageBox(MsgBoxBtnType.None);
                mProgressDialog.ShowWaitingBox();
            }
		}
		else
		{
			// Synchronous path. The one-shot flag is reset first. The worker method then fills
			// e.Result, and a completion argument with that result, no error and no cancellation
			// is built by hand. Completion therefore clears mIsRunning and raises LoginComplete
			// before Login returns.
			RunAsync = true;
			DoWorkEventArgs e = new DoWorkEventArgs(args);
			Logger.Instance.WriteLine(Logger.Category.MSG, "Sign In - Start!");
			LoginAsync(null, e);
			RunWorkerCompletedEventArgs ce = new RunWorkerCompletedEventArgs(e.Result, null, false);
			LoginAsyncComplete(null, ce);
		}

		return true;
	}

	/// <summary>
	/// Starts sign-up on a worker. It returns false while a guarded operation runs; otherwise it
	/// returns true and the outcome arrives through RegisterComplete.
	/// </summary>
	public bool Register(string email, string pass, string device, bool startPSN, string firstName, string lastName, string countryCode, bool contactAgree, bool withProduct)
	{
		if(mIsRunning == true)
			return false;
		else
			mIsRunning = true;

        if (UtilFuncs.ExitAfterCheckUpdate())
        {
            UtilFuncs.ExitProgram();
        }

		// The packed order differs from the parameter order. Index 0 is firstName and email sits
		// at index 3, giving firstName, pass, device, email, startPSN, lastName, countryCode,
		// contactAgree, withProduct.
		ArrayList args = new ArrayList();
        args.Add(firstName);
        args.Add(pass);
		args.Add(device);
		args.Add(email);
		args.Add(startPSN);
        args.Add(lastName);
        args.Add(countryCode);
        args.Add(contactAgree);
        args.Add(withProduct);

		mWorker = new BackgroundWorker();
		mWorker.DoWork += new DoWorkEventHandler(RegisterAsync);
		mWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RegisterAsyncComplete);
		mWorker.RunWorkerAsync(args);
		Logger.Instance.WriteLine(Logger.Category.MSG, "Sign Up - Start!");

		if (mProgressDialog == null) 
        {
            mProgressDialog = new CMyMessageBox(MsgBoxBtnType.None);
            mProgressDialog.ShowWaitingBox();
		}

		return true;
	}

    /// <summary>
    /// Reads the current PicStream and RemoteFile states back from the service and hands them to
    /// ResetSettingsComplete, so the UI can show them again. It follows the same guard and
    /// synchronous-mode rules as Login.
    /// </summary>
    public bool ResetSettings()
	{
        if (mIsRunning == true)
            return false;
        else
            mIsRunning = true;

        if (RunAsync == true)
        {
            mWorker = new BackgroundWorker();
            mWorker.DoWork += new DoWorkEventHandler(ResetSettingsAsync);
            mWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ResetSettingsAsyncComplete);
            // No argument is passed, because the worker reads its state from CcdManager.
            mWorker.RunWorkerAsync();
            Logger.Instance.WriteLine(Logger.Category.MSG, "Retrieve Settings - Start!");

            if (mProgressDialog == null)
            {
                mProgressDialog = new CMyMessageBox(MsgBoxBtnType.None);
                mProgressDialog.ShowWaitingBox();
            }
        }
        else
        {
            RunAsync = true;
            DoWorkEventArgs e = new DoWorkEventArgs(null);
            Logger.Instance.WriteLine(Logger.Category.MSG, "Retrieve Settings - Start!");
            ResetSettingsAsync(null, e);
            RunWorkerCompletedEventArgs ce = new RunWorkerCompletedEventArgs(e.Result, null, false);
            ResetSettingsAsyncComplete(null, ce);
        }

        return true;
	}

	/// <summary>
	/// Starts sign-out on a worker under the shared guard. It returns false while another guarded
	/// operation runs, and the result text reaches LogoutComplete.
	/// </summary>
	public bool Logout()
	{
		if(mIsRunning == true)
			return false;
		else
			mIsRunning = true;

		mWorker = new BackgroundWorker();
		mWorker.DoWork += new DoWorkEventHandler(LogoutAsync);
		mWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(LogoutAsyncComplete);
		mWorker.RunWorkerAsync();
		Logger.Instance.WriteLine(Logger.Category.MSG, "Sign Out - Start!");

        if (mProgressDialog == null)
        {
            mProgressDialog = new CMyMessageBox(MsgBoxBtnType.None);
            mProgressDialog.ShowWaitingBox();
		}

		return true;
	}

    /// <summary>
    /// Refreshes linked devices and cloud-PC status under the shared guard. Errors are shown to the
    /// user by the completion handler, which then raises UpdateLinkedDveCompleted.
    /// </summary>
    public bool UpdateLinkedDevices()
    {
        if (mIsRunning == true)
            return false;
        else
            mIsRunning = true;

        mWorker = new BackgroundWorker();
        mWorker.DoWork += new DoWorkEventHandler(UpdateLinkedDveAsync);
        mWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UpdateLinkedDveAsyncCompleted);
        mWorker.RunWorkerAsync();
        Logger.Instance.WriteLine(Logger.Category.MSG, "Update Linked Devices - Start!");

        if (mProgressDialog == null)
        {
            mProgressDialog = new CMyMessageBox(MsgBoxBtnType.None);
            mProgressDialog.ShowWaitingBox();
        }

        return true;
    }

    /// <summary>
    /// The check always runs. The show flag only decides whether a waiting box is shown, and only
    /// when no guarded operation is already running. The completion handler clears mIsRunning
    /// only when this call set it.
    /// </summary>
    public void IsIoacReady(bool show)
    {
        if (show == false)
        {
            // A local variable shadows the field here, so a background IOAC check never replaces
            // the worker of a running guarded operation.
            BackgroundWorker mWorker = new BackgroundWorker();
            mWorker.DoWork              += new DoWorkEventHandler(IsIoacReadyAync);
            mWorker.RunWorkerCompleted  += new RunWorkerCompletedEventHandler(IsIoacReadyAyncComplete);
            mWorker.RunWorkerAsync();
        }
        else
        {
            BackgroundWorker mWorker = new BackgroundWorker();
            mWorker.DoWork              += new DoWorkEventHandler(IsIoacReadyAync);
            mWorker.RunWorkerCompleted  += new RunWorkerCompletedEventHandler(IsIoacReadyAyncComplete);
            mWorker.RunWorkerAsync();

            // If another guarded operation already holds the flag, this check still runs but shows
            // no box of its own. Its completion then finds that sender differs from mIoacWorker
            // and leaves the flag and the box alone.
            if (mIsRunning != true)
            {
                mIsRunning = true;
                // Saving the reference is what lets IsIoacReadyAyncComplete recognise this worker
                // as the owner.
                mIoacWorker = mWorker;

                if (mProgressDialog == null)
                {
                    mProgressDialog = new CMyMessageBox(MsgBoxBtnType.None);
                    mProgressDialog.ShowWaitingBox();
                }
            }
        }
    }

    /// <summary>
    /// Same structure as IsIoacReady, but the worker calls UtilFuncs.IsIOACCheck and the result
    /// goes to IsIoacCheckCompleted. Both checks share mIoacWorker. When both are started with show
    /// set, only the first one to find mIsRunning clear takes ownership.
    /// </summary>
    public void IsIoacCheck(bool show)
    {
        if (show == false)
        {
            BackgroundWorker mWorker    = new BackgroundWorker();
            mWorker.DoWork              += new DoWorkEventHandler(IsIoacCheckAync);
            mWorker.RunWorkerCompleted  += new RunWorkerCompletedEventHandler(IsIoacCheckAyncComplete);
            mWorker.RunWorkerAsync();
        }
        else
        {
            BackgroundWorker mWorker = new BackgroundWorker();
            mWorker.DoWork              += new DoWorkEventHandler(IsIoacCheckAync);
            mWorker.RunWorkerCompleted  += new RunWorkerCompletedEventHandler(IsIoacCheckAyncComplete);
            mWorker.RunWorkerAsync();

            if (mIsRunning != true)
            {
                mIsRunning = true;
                mIoacWorker = mWorker;

                if (mProgressDialog == null)
                {
                    mProgressDialog = new CMyMessageBox(MsgBoxBtnType.None);
                    mProgressDialog.ShowWaitingBox();
                }
            }
        }
    }


    /// <summary>
    /// Registers the product with the given account on a worker under the shared guard. The boolean
    /// result is passed to RegisterPorductCompleted.
    /// </summary>
    public bool RegisterProduct(string email, string password)
    {
        if (mIsRunning == true)
            return false;
        else
            mIsRunning = true;

        ArrayList args = new ArrayList();
        args.Add(email);
        args.Add(password);

        mWorker             = new BackgroundWorker();
        mWorker.DoWork      += new DoWorkEventHandler(RegisterProductAsync);
        mWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RegisterProductAsyncComplete);
        mWorker.RunWorkerAsync(args);
        Logger.Instance.WriteLine("RegisterProduct is running");

        if (mProgressDialog == null)
        {
            mProgressDialog = new CMyMessageBox(MsgBoxBtnType.None);
            mProgressDialog.ShowWaitingBox();
        }

        return true;
    }


    /// <summary>
    /// Refreshes cloud-node information without the shared guard or a box. It returns false only
    /// when a previous call is still running. It returns true when work starts and also on the
    /// early-finish path below.
    /// </summary>
    public bool CheckIfUserHaveCloudNode()
    {
        if (CheckCloudNodeIsRunning)
        {
            Logger.Instance.WriteLine("----Async::CheckIfUserHaveCloudNode IS ALREADY running....");
            return false;
        }
        else
        {
            CheckCloudNodeIsRunning = true;
        }

        // On this path no worker runs. The flag is cleared before the event is raised, so a
        // handler may call this method again and be accepted.
        if ((UtilFuncs.AllowNonAlririoOrbeFlow() == true) && (UtilFuncs.EnterOrbeSignupFlow == true))
        {
            CheckCloudNodeIsRunning = false;
            if (CheckIfUserHaveCloudNodeCompleted != null)
            {
                CheckIfUserHaveCloudNodeCompleted();
            }
            return true;
        }


        BackgroundWorker mWorker = new BackgroundWorker();
        mWorker.DoWork                  += new DoWorkEventHandler(CheckIfUserHaveCloudNodeAsync);
        mWorker.RunWorkerCompleted      += new RunWorkerCompletedEventHandler(CheckIfUserHaveCloudNodeAsyncCompleted);
        mWorker.RunWorkerAsync();

        Logger.Instance.WriteLine("CheckIfUserHaveCloudNode, Running");

        return true;
    }

    /// <summary>
    /// Makes sure the virtual-drive driver is installed and the virtual drive process is running.
    /// It returns false only when an earlier call is still in progress. Both skip cases return true
    /// without raising EnableVirtualDriveCompleted.
    /// </summary>
    public bool EnableVirtualDrive()
    {
        if (EnableVDIsRunning)
        {
            Logger.Instance.WriteLine("----Async::EnableVirtualDrive IS ALREADY running....");
            return false;
        }
        else
        {
            EnableVDIsRunning = true;

            // Each skip clears the flag it just set; otherwise every later call would be refused.
            if (UtilFuncs.VirtualDriveIsUp)
            {
                Logger.Instance.WriteLine("----Skip EnableVirtualDrive, because the flag says it's up already...");
                EnableVDIsRunning = false;
                return true;
            }
            if (UtilFuncs.NeedRebootForVD())
            {
                Logger.Instance.WriteLine("----Skip EnableVirtualDrive, because NeedRebootForVD is true...");
                EnableVDIsRunning = false;
                return true;
            }
        }

        BackgroundWorker mWorker        = new BackgroundWorker();
        mWorker.DoWork                  += new DoWorkEventHandler(EnableVirtualDriveAsync);
        mWorker.RunWorkerCompleted      += new RunWorkerCompletedEventHandler(EnableVirtualDriveAsyncCompleted);
        mWorker.RunWorkerAsync();

        Logger.Instance.WriteLine("----EnableVirtualDrive, Running");

        return true;
    }

    /// <summary>
    /// Has no guard, so every call starts another worker and returns true. Overlapping calls each
    /// raise GetTimeZoneFromXMLCompleted once.
    /// </summary>
    public bool GetTimeZoneFromXML()
    {
       
        BackgroundWorker mWorker        = new BackgroundWorker();
        mWorker.DoWork                  += new DoWorkEventHandler(GetTimeZoneFromXMLAsync);
        mWorker.RunWorkerCompleted      += new RunWorkerCompletedEventHandler(GetTimeZoneFromXMLAsyncCompleted);
        mWorker.RunWorkerAsync();

        Logger.Instance.WriteLine("----GetTimeZoneFromXML, Running");
        return true;
    }

    /// <summary>
    /// Queries space for the given drive letter on a worker. A null or empty letter does nothing
    /// and raises no event. A call made while a check is running is dropped silently, so only the
    /// first of overlapping requests produces a CheckVDSpaceCompleted.
    /// </summary>
    public void CheckVDSpace(string driveLetter)
    {
        if (!string.IsNullOrEmpty(driveLetter))
        {
            if (CheckVDCapacityIsRunning == false)
            {
                CheckVDCapacityIsRunning = true;
            }
            else
            {
                return;
            }

            ArrayList args = new ArrayList();
            args.Add(driveLetter);

            BackgroundWorker mWorker = new BackgroundWorker();
            mWorker.DoWork += new DoWorkEventHandler(CheckVDSpaceAsync);
            mWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CheckVDSpaceAsyncCompleted);
            mWorker.RunWorkerAsync(args);

            Logger.Instance.WriteLine("----CheckVDSpace, Running");
        }
    }
    #region worker

    /// <summary>
    /// Applies the requested changes in order: storage node, PicStream, Docs, RemoteFile, CloudPC,
    /// then IOAC. Only the CloudPC step produces a result text. Any exception outside the IOAC step
    /// stops the remaining steps and becomes the result.
    /// </summary>
    void ApplySettingsAsync(object sender, DoWorkEventArgs e)
	{
        Dictionary<string, bool> statusChangedList;
        string result = null;
        bool on,ioac,remoteFile,cloudPC;
        System.Exception exceptionInThread = null;
        Exception retEx = null;
        // Starts as empty, meaning success, until the work below replaces it.
        e.Result = string.Empty;
		statusChangedList = e.Argument as Dictionary<string, bool>;

		try
		{
            // Runs before any key is read. If it throws, no setting is applied and the exception
            // message is returned.
            CcdManager.Instance.RegisterStorageNode();
			if (statusChangedList.ContainsKey("PicStream"))
			{
                on = statusChangedList["PicStream"];
				CcdManager.Instance.SetCameraRollEnabled(on);
                // Enabling PicStream also launches the preference page with the -picstream
                // argument. Disabling only logs.
                if (on)
                {
                    UtilFuncs.LaunchClearfiPreferencePage("-picstream");
                    Logger.Instance.WriteLine(Logger.Category.MSG, "Apply Settings - Enable PicStream service then launch ClearfiPreferencePage.exe with -picstream DONE");
                }
                else
                {
                    Logger.Instance.WriteLine(Logger.Category.MSG, "Apply Settings - Disable PicStream service DONE");
                }
			}

            if (statusChangedList.ContainsKey("Docs"))
            {
                on = statusChangedList["Docs"];
                CcdManager.Instance.SetDocsEnabled(on);
                // The Office add-in state follows the Docs switch in both directions.
                if(on)
                {                
                    Logger.Instance.WriteLine(Logger.Category.MSG, "Apply Settings - Enable Docs service DONE");
                    UtilFuncs.IsAddInEnabled(OperationEnum.Enable);
                    Logger.Instance.WriteLine(Logger.Category.MSG, "Apply Settings - Enable all Office AddIn DONE"); 
                }
                else
                {
                   Logger.Instance.WriteLine(Logger.Category.MSG, "Apply Settings - Disable Docs service DONE");
                   UtilFuncs.IsAddInEnabled(OperationEnum.Disable);
                   Logger.Instance.WriteLine(Logger.Category.MSG, "Apply Settings - Enable all Office AddIn DONE");                
                }


            }

            if (statusChangedList.ContainsKey("RemoteFile"))
            {
                remoteFile = statusChangedList["RemoteFile"];

                CcdManager.Instance.SetRemoteFileEnabled(remoteFile);

                if (remoteFile)
                {
                    Logger.Instance.WriteLine(Logger.Category.MSG, "Apply Settings - Enable RemoteFile service DONE");
                }
                else
                {
                    Logger.Instance.WriteLine(Logger.Category.MSG, "Apply Settings - Disable RemoteFile service DONE");
                }
            }
            
            // Reset to empty so the Contains checks below never run on null. It stays empty unless
            // the CloudPC key is present.
            result = string.Empty;
			if (statusChangedList.ContainsKey("CloudPC"))
            {
                cloudPC = statusChangedList["CloudPC"];

                if (cloudPC == true)
                {
                    result = UtilFuncs.EnablePSN();
                    Logger.Instance.WriteLine(Logger.Category.MSG, "Apply Settings - Enable Cloud service DONE");
                }
                else
                {
                    result = UtilFuncs.DisablePSN();
                    Logger.Instance.WriteLine(Logger.Category.MSG, "Apply Settings - Disable Cloud service DONE");
                }

                // Change notification is sent whether enabling or disabling succeeded or failed.
                UtilFuncs.NotifyLoginAndPSNChange();
            }

            // A result containing either of these codes is cleared and treated as success. The
            // IOAC step below then still runs, and the caller receives an empty result.
            if (result.Contains("32241") || result.Contains("32232"))
            {
                result = string.Empty;
            }

            // IOAC is applied only while PSN or RemoteFile is enabled and no CloudPC error is
            // pending. For example, a failed EnablePSN leaves a non-empty result, so the IOAC key
            // is ignored.
            if (CcdManager.Instance.IsPSNEnabled == true || CcdManager.Instance.IsRemoteFileEnabled() == true)
            {
				if(string.IsNullOrEmpty(result))
				{
					try
					{
						if (statusChangedList.ContainsKey("IOAC"))
						{
    						ioac = statusChangedList["IOAC"];
							if (UtilFuncs.IsSupportIoac == true)
    						{
                                // The service request is sent only on hardware reported as
                                // IOAC-capable, but SetIoacEnabled below runs in either case.
                                UtilFuncs.OperateCcdbyService(CCDMonSrv.REQTYPE.EnableIoac, "ApplySettingsAsync", ioac);
							}

                            // After a 2-second pause, polls once a second until no process named
                            // EnableBT or EnableWakeUpOption remains. There is no time limit, so
                            // the worker and mIsRunning stay busy for as long as either process
                            // runs.
                            Module1.Sleep(2000);
                            while (true)
                            {

                                if (Process.GetProcessesByName("EnableBT").Length == 0 && Process.GetProcessesByName("EnableWakeUpOption").Length == 0)
                                {
                                    CcdManager.Instance.SetIoacEnabled(ioac);
						            // A mismatch between the requested and the read-back IOAC
						            // state is only logged; it does not change the result.
						            if(ioac != UtilFuncs.IsIOACCheck("ApplySettings"))
						            {
                                        Logger.Instance.WriteLine(Logger.Category.WARNING,"Apply Settings - IOAC NOT SYNC!!!");
						            }
						            else if (ioac)
						            {
							            Logger.Instance.WriteLine(Logger.Category.MSG, "Apply Settings - Enable IOAC service DONE");
						            }
						            else
						            {
							            Logger.Instance.WriteLine(Logger.Category.MSG, "Apply Settings - Disable IOAC service DONE");
						            }

                                    break;
                                }

                                Module1.Sleep(1000);
                            }
						}
					}
					catch (Exception ex)
					{
    					retEx = ex;
						Logger.Instance.WriteLine(Logger.Category.ERR, string.Format("Apply Settings - Set IOAC service exception: {0}", retEx.ToString()));
					}
				}
            }

            // e.Result is still the empty string set at the start, so the CloudPC result text, or
            // an empty string, is passed on.
            System.Threading.Thread.Sleep(200);
            if (string.IsNullOrEmpty(e.Result.ToString()))
                e.Result = result;
        }
        catch (Exception ex)
		{

            exceptionInThread = ex;
            e.Result = exceptionInThread.Message;
		}
	}

	/// <summary>
	/// Clears the guard and raises ApplySettingsComplete before the box closes. It then closes both
	/// waiting UIs and, if upgrade work is pending, relaunches the preference page.
	/// </summary>
	void ApplySettingsAsyncComplete(object sender, RunWorkerCompletedEventArgs e)
	{
		mIsRunning = false;
        string strUpgradeParam;
        string result = e.Result.ToString();

        if (ApplySettingsComplete != null)
        {
            ApplySettingsComplete(result);
        }

        if (mProgressDialog != null)
        {
            mProgressDialog.CloseWindows();
            mProgressDialog = null;
        }

        // MessageDialog keeps a separate waiting box that is closed here as well, whichever way
        // the apply ended.
        MessageDialog.CloseWaiting();

        if(string.IsNullOrEmpty(result))
			Logger.Instance.WriteLine(Logger.Category.MSG, "Apply Settings - Finish! (Success)");
		else
			Logger.Instance.WriteLine(Logger.Category.MSG, "Apply settings - Finish! (Failed: " + result + ")");

        // Builds the relaunch arguments. For example, with PSN enabled the page is started with
        // "-u21 -picstream", and otherwise with "-picstream" alone.
        if (UtilFuncs.NeedUpgradeWork(true) == true)
        {
            strUpgradeParam = "-picstream";
            
            if (CcdManager.Instance.IsPSNEnabled == true)
            {
                strUpgradeParam = "-u21" + " " + strUpgradeParam;
            }

            UtilFuncs.LaunchClearfiPreferencePage(strUpgradeParam);
            Logger.Instance.WriteLine("Upgrade work: launch ClearfiPreferencePage.exe with " + strUpgradeParam);
        }
	}

	/// <summary>
	/// Clears the guard and raises LoginComplete with the result text, where an empty string means
	/// success.
	/// </summary>
	void LoginAsyncComplete(object sender, RunWorkerCompletedEventArgs e)
	{
		mIsRunning = false;
		string result = e.Result.ToString();
        // For a result containing this code, the box is closed before LoginComplete is raised. In
        // all other cases it is closed after the handlers have run.
        if (result.Contains("30440"))
        {
            if (mProgressDialog != null)
            {
                mProgressDialog.CloseWindows();
                mProgressDialog = null;
            }
        }

		if (LoginComplete != null)
        {
			LoginComplete(result);
		}

		if (mProgressDialog != null)
        {
			mProgressDialog.CloseWindows();
			mProgressDialog = null;
		}

		if(string.IsNullOrEmpty(result))
		{
			Logger.Instance.WriteLine(Logger.Category.MSG, "Sign In - Finish! (Success)");
		}
		else
		{
			Logger.Instance.WriteLine(Logger.Category.MSG, "Sign In - Finish! (Failed: " + result + ")");
		}
	}

    /// <summary>
    /// Builds an ArrayList result: index 0 is the error text ("" on success), index 1 the PicStream
    /// state and index 2 the RemoteFile state. Entries are added as each read succeeds, so a
    /// failure leaves a shorter list.
    /// </summary>
    void ResetSettingsAsync(object sender, DoWorkEventArgs e)
    {
        ArrayList nodeC = new ArrayList();
        bool picstreamEnabled, remoteFileEnabled;
        System.Exception exceptionInThread = null;
        nodeC.Add(string.Empty);
        // The list is assigned before it is filled. Because it is the same object, the later
        // additions and the error overwrite at index 0 are all visible through e.Result.
        e.Result = nodeC;
        Module1.Sleep(500);
        try
        {
            picstreamEnabled = CcdManager.Instance.IsCameraRollEnabled();
            nodeC.Add(picstreamEnabled);
            if (picstreamEnabled)
                Logger.Instance.WriteLine(Logger.Category.MSG, "Retrieve Settings - PicStream service is enabled DONE");
            else
                Logger.Instance.WriteLine(Logger.Category.MSG, "Retrieve Settings - PicStream service is disabled DONE");

            remoteFileEnabled = CcdManager.Instance.IsRemoteFileEnabled();
            nodeC.Add(remoteFileEnabled);
            if (remoteFileEnabled)
                Logger.Instance.WriteLine(Logger.Category.MSG, "Retrieve Settings - RemoteFile service is enabled DONE");
            else
                Logger.Instance.WriteLine(Logger.Category.MSG, "Retrieve Settings - RemoteFile service is disabled DONE");
        }
        catch (Exception ex)
        {
            // Only index 0 is overwritten. For example, if IsRemoteFileEnabled throws after
            // PicStream read true, the list becomes [message, true].
            exceptionInThread = ex;
            nodeC[0] = exceptionInThread.Message;
        }
    }

    /// <summary>
    /// Unpacks the list built by ResetSettingsAsync and treats a missing entry as false. For
    /// example, [message, true] yields picstreamEnabled true and remoteFileEnabled false.
    /// </summary>
    void ResetSettingsAsyncComplete(object sender, RunWorkerCompletedEventArgs e)
    {
        mIsRunning = false;
        ArrayList args = e.Result as ArrayList;
        string result = args[0].ToString();
        bool picstreamEnabled = args.Count > 1 && Convert.ToBoolean(args[1]);
        bool remoteFileEnabled = args.Count > 2 && Convert.ToBoolean(args[2]);
        if (ResetSettingsComplete != null)
        {
            ResetSettingsComplete(result, picstreamEnabled, remoteFileEnabled);
        }


        if (mProgressDialog != null)
        {
            mProgressDialog.CloseWindows();
            mProgressDialog = null;
        }

        if (string.IsNullOrEmpty(result))
            Logger.Instance.WriteLine(Logger.Category.MSG, "Retrieve Settings - Finish! (Success)");
        else
            Logger.Instance.WriteLine(Logger.Category.MSG, "Retrieve Settings - Finish! (Failed: " + result + ")");
    }

    /// <summary>
    /// Clears the guard and raises LogoutComplete with the worker's text before closing the box.
    /// </summary>
    void LogoutAsyncComplete(object sender, RunWorkerCompletedEventArgs e)
    {
        mIsRunning = false;
        string result = e.Result.ToString();

        if (LogoutComplete != null)
        {
            LogoutComplete(result);
        }

        if (mProgressDialog != null)
        {
            mProgressDialog.CloseWindows();
            mProgressDialog = null;
        }

        if (string.IsNullOrEmpty(result))
            Logger.Instance.WriteLine(Logger.Category.MSG, "Sign Out - Finish! (Success)");
        else
            Logger.Instance.WriteLine(Logger.Category.MSG, "Sign Out - Finish! (Failed: " + result + ")");
    }

    /// <summary>
    /// Refreshes linked devices, cloud-PC data and cloud-node data in that order. It then writes
    /// the cloud-PC online value as text under key CloudPCOnline in section Info of the path from
    /// GetRaldaVelInfoFileFullPath. Any exception skips the remaining steps, including the file
    /// write.
    /// </summary>
    void UpdateLinkedDveAsync(object sender, DoWorkEventArgs e)
    {
        System.Exception exceptionInThread = null;
        string strPath = null;
        e.Result = string.Empty;

        try
        {
            CcdManager.Instance.UpdateLinkedDevices();
            CcdManager.Instance.UpdateCloudPC();
            CcdManager.Instance.CheckIfUserHaveCloudNode();

            System.Threading.Thread.Sleep(400);

            strPath = UtilFuncs.GetRaldaVelInfoFileFullPath();
            int online = CcdManager.Instance.IsCloudPCOnline();
            // The integer from IsCloudPCOnline is stored as its decimal string.
            Module1.WritePrivateProfileStringW("Info", "CloudPCOnline", online.ToString(), strPath);


            
        }
        catch (System.Exception ex)
        {
            exceptionInThread = ex;
            e.Result = exceptionInThread.Message;
        }
    }

    /// <summary>
    /// Clears the guard, shows an error for a failed refresh, raises UpdateLinkedDveCompleted and
    /// closes the box. Error text is shown only while the box is still open.
    /// </summary>
    void UpdateLinkedDveAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        mIsRunning = false;
        string result = e.Result.ToString();
		string msg2user;

        if (string.IsNullOrEmpty(result) == false)
        {
            // For this code, a window message is posted to the application itself and the method
            // returns at once. No event is raised, no box is closed and nothing is logged,
            // although mIsRunning is already cleared.
            if (result.Contains("-32202"))
            {
                UtilFuncs.PostMsgToItself(0x528, 0, 0);
                return;
            }
            else if (result.Contains("-9032") == true || result.Contains("-9603") == true || NetworkInterface.GetIsNetworkAvailable() == false)
            {
                 msg2user = LocalizedText.MetroLostConnectionTryAgain;

                if (mProgressDialog != null)
                {
                    CMyMessageBox.ShowErrorMessage(msg2user);
                    mProgressDialog.CloseWindows();
                    mProgressDialog = null;
                }
            }
            else if (result.Contains("-9096"))
            {
                msg2user = LocalizedText.MsgTimeOut;

                if (mProgressDialog != null)
                {
                    CMyMessageBox.ShowErrorMessage(msg2user);
                    mProgressDialog.CloseWindows();
                    mProgressDialog = null;
                }
            }
            else
            {
                // Any other error is turned into user text by FilterErrorCode.
                msg2user = UtilFuncs.FilterErrorCode(result);
                if (mProgressDialog != null)
                {
                    CMyMessageBox.ShowErrorMessage(msg2user);
                    mProgressDialog.CloseWindows();
                    mProgressDialog = null;
                }
            }
        }

        if (UpdateLinkedDveCompleted != null)
        {
            UpdateLinkedDveCompleted();
        }

        if (mProgressDialog != null)
        {
            mProgressDialog.CloseWindows();
            mProgressDialog = null;
        }

        if (string.IsNullOrEmpty(result))
            Logger.Instance.WriteLine(Logger.Category.MSG, "Update Linked Devices - Finish! (Success)");
        else
            Logger.Instance.WriteLine(Logger.Category.MSG, "Update Linked Devices - Finish! (Failed: " + result + ")");
    }

    /// <summary>
    /// Refreshes cloud-node data in the background. If a guarded operation is running, the
    /// linked-device refresh is skipped, but the cloud-PC and cloud-node updates still run.
    /// Exceptions are only logged, so the completion event is raised in every case.
    /// </summary>
    void CheckIfUserHaveCloudNodeAsync(object sender, DoWorkEventArgs e)
    {
        try
        {
            if (mIsRunning == false)
            {
                CcdManager.Instance.UpdateLinkedDevices();
            }
            else
            {
                Logger.Instance.WriteLine("----CheckIfUserHaveCloudNode: skip UpdateLinkedDevices because mIsRunning...");
            }

            CcdManager.Instance.UpdateCloudPC();
            CcdManager.Instance.CheckIfUserHaveCloudNode();
        }
        catch (System.Exception ex)
        {
            Logger.Instance.WriteLine("AsyncOperations::CheckIfUserHaveCloudNodeAsync, Exception: ex →" + ex.Message);
        }
    }

    /// <summary>
    /// Stores the boolean readiness reported by UtilFuncs.IsIOACReady.
    /// </summary>
    void IsIoacReadyAync(object sender, DoWorkEventArgs e)
    {
        e.Result = UtilFuncs.IsIOACReady("IsIoacReady");
    }

    /// <summary>
    /// sender is the BackgroundWorker that ran the check. Only the instance saved in mIoacWorker
    /// clears the guard and closes the box; a check started without ownership touches neither.
    /// </summary>
    void IsIoacReadyAyncComplete(object sender, RunWorkerCompletedEventArgs e)
    {
        bool owner = (sender != null && sender == mIoacWorker);
        if (owner)
        {
            mIsRunning = false;
            mIoacWorker = null;
        }
        // Convert.ToBoolean on a null result gives false, so a result that was never set reads as
        // not ready.
        bool result = Convert.ToBoolean(e.Result);

        if (IsIoacReadyCompleted != null)
        {
            IsIoacReadyCompleted(result);
        }

        if (owner && mProgressDialog != null)
        {
            mProgressDialog.CloseWindows();
            mProgressDialog = null;
        }
    }

    void IsIoacCheckAync(object sender, DoWorkEventArgs e)
    {
        e.Result = UtilFuncs.IsIOACCheck("IsIoacCheck");
    }

    void IsIoacCheckAyncComplete(object sender, RunWorkerCompletedEventArgs e)
    {
        bool owner = (sender != null && sender == mIoacWorker);
        if (owner)
        {
            mIsRunning = false;
            mIoacWorker = null;
        }
        bool result = Convert.ToBoolean(e.Result);

        if (IsIoacCheckCompleted != null)
        {
            IsIoacCheckCompleted(result);
        }

        if (owner && mProgressDialog != null)
        {
            mProgressDialog.CloseWindows();
            mProgressDialog = null;
        }
    }

    /// <summary>
    /// Unpacks email and password by position and stores the boolean from
    /// UtilFuncs.RegisterProduct. Any exception becomes false, so the completion always receives a
    /// boolean.
    /// </summary>
    void RegisterProductAsync(object sender, DoWorkEventArgs e)
    {
        ArrayList args          = e.Argument as ArrayList;
        string    email         = args[0].ToString();
        string    password      = args[1].ToString();

		 try
		{
            e.Result = UtilFuncs.RegisterProduct(email, password);
        }
		catch(Exception)
		{
            e.Result = false;
        }
    }

    /// <summary>
    /// Clears the guard, passes the boolean to RegisterPorductCompleted and then closes the box.
    /// </summary>
    void RegisterProductAsyncComplete(object sender, RunWorkerCompletedEventArgs e)
    {
		mIsRunning = false;
        bool    result  = Convert.ToBoolean(e.Result);
					RegisterPorductCompleted(result);
        if (mProgressDialog != null)
        {
            mProgressDialog.CloseWindows();
            mProgressDialog = null;
        }
    }

    /// <summary>
    /// The event is raised before the flag is cleared. A handler that calls
    /// CheckIfUserHaveCloudNode during the event is therefore refused with false.
    /// </summary>
    void CheckIfUserHaveCloudNodeAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        Logger.Instance.WriteLine("----CheckIfUserHaveCloudNodeAsyncCompleted");

        if (CheckIfUserHaveCloudNodeCompleted != null)
        {
            CheckIfUserHaveCloudNodeCompleted();
        }

        CheckCloudNodeIsRunning = false;
    }

    /// <summary>
    /// Finds the install folder, installs the virtual-drive driver if its service entry is missing
    /// or incomplete, and then starts virtualdrive.exe hidden. The started Process is the result.
    /// It is null when the driver install fails or the start throws, and it is an already running
    /// process if the up flag is set.
    /// </summary>
    void EnableVirtualDriveAsync(object sender, DoWorkEventArgs e)
    {
        string vdrivePath = "";
        System.Exception exceptionInThread = null;
        RegistryKey rKey = null;
        ProcessStartInfo info = null;
        Process process = null;

        Exception dex;
        dex = null;
        Process[] aVDProcessArray;

        try
        {
            // The current-user key is tried first, then the same key under Wow6432Node. A registry
            // exception is logged and leaves the path empty for the fallback below.
            rKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\OEM\AlririoCloud", false);

            if (rKey != null && rKey.GetValue("InstallPath") != null)
            {
                vdrivePath = rKey.GetValue("InstallPath").ToString();
            }
            else
            {
                rKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Wow6432Node\OEM\AlririoCloud", false);
                if (rKey != null && rKey.GetValue("InstallPath") != null)
                {
                    vdrivePath = rKey.GetValue("InstallPath").ToString();
                }
            }
        }
        catch (Exception ex)
        {
            exceptionInThread = ex;
            Logger.Instance.WriteLine("----FAILED TO GET INSTALLPATH By OpenSubKey: " + exceptionInThread.Message);
        }

        if (string.IsNullOrEmpty(vdrivePath))
        {
            // The executable path is wrapped as a DirectoryInfo, so its Parent is the folder
            // holding the executable. A trailing backslash is added so file names can be appended
            // directly.
            DirectoryInfo curDir = new DirectoryInfo(Application.ExecutablePath);
            vdrivePath = Environment.ExpandEnvironmentVariables(curDir.Parent.FullName + "\\");
        }

        #region Get info from HKEY_LOCAL_MACHINE
        if (!String.IsNullOrEmpty(vdrivePath))
        {
            try
            {
                // A missing driver service key means the driver was never installed. A key without
                // DisplayName is treated as an incomplete install and reinstalled, unless the
                // driver is already loaded in memory.
                rKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\services\Aonfs", false);

                //Not installed yet.
                if (rKey == null)
                {
                    //Start to install driver for virtual drive.
                    Logger.Instance.WriteLine("----Start installing driver for VirtualDrive");

                    // The installer path is quoted so folders with spaces survive, and /S is
                    // passed as its argument. A failed install ends the worker with a null result
                    // and the program is not started.
                    if (UtilFuncs.LaunchVDriveInstallerByService(@"""" + vdrivePath + "alririoVirtualDriveSetup.exe\" /S"))
                    {
                        Logger.Instance.WriteLine("----Installed driver for VirtualDrive successfully");
                    }
                    else
                    {
                        Logger.Instance.WriteLine("----LaunchVDriveInstallerByService failed to install driver for VirtualDrive");

                        e.Result = null;
                        return;
                    }
                }
                else if (rKey.GetValue("DisplayName") == null)
                {
                    //Something was not done and cancel the installation before.
                    Logger.Instance.WriteLine("----Something wrong with the driver");

                    if (UtilFuncs.AonfsDriverInMemory())
                    {
                        Logger.Instance.WriteLine("----the driver is loaded?! launch virtualdrive anyway...");
                    }
                    else
                    {
                        Logger.Instance.WriteLine("----the driver isn't loaded; install driver now...");

                        //Start to install driver for virtual drive.
                        Logger.Instance.WriteLine("----Start installing driver for VirtualDrive");

                        if (UtilFuncs.LaunchVDriveInstallerByService(@"""" + vdrivePath + "alririoVirtualDriveSetup.exe\" /S"))
                        {
                            Logger.Instance.WriteLine("----Installed driver for VirtualDrive successfully");
                        }
                        else
                        {
                            Logger.Instance.WriteLine("----LaunchVDriveInstallerByService failed to install driver for VirtualDrive");

                            e.Result = null;
                            return;
                        }
                    }
                }
                else
                {
                    Logger.Instance.WriteLine("----Driver for VirtualDrive has already been installed");
                }
            }
            catch (Exception)
            {
                Logger.Instance.WriteLine("----Exception occurred while getting registry key value for virtual drive....");
            }


            // Only processes owned by the current user are handled; those of other users are left
            // alone. When VirtualDriveIsUp is already set, the first owned process becomes the
            // result. Otherwise each owned instance is killed and waited on before a new one is
            // started.
            aVDProcessArray = UtilFuncs.GetProcessesByName("virtualdrive");
            if (aVDProcessArray.Length > 0)
            {
                for (int i = 0; i < aVDProcessArray.Length; i++)
                {
                    if (UtilFuncs.ProcessOwnedByUser(aVDProcessArray[i].Id))
                    {
                        if (UtilFuncs.VirtualDriveIsUp)
                        {
                            Logger.Instance.WriteLine("----VirtualDrive [" + aVDProcessArray[i].Id + "] owned by current user is already running");
                            UtilFuncs.VirtualDriveIsUp = true;
                            e.Result = aVDProcessArray[i];
                            return;
                        }

                        Logger.Instance.WriteLine("----VirtualDrive [" + aVDProcessArray[i].Id + "] owned by current user is already running, and it should be killed!!");

                        try
                        {
                            aVDProcessArray[i].Kill();
                            aVDProcessArray[i].WaitForExit();
                            aVDProcessArray[i].Close();
                            Logger.Instance.WriteLine("----VirtualDrive HAS BEEN BROUGHT DOWN");
                        }
                        catch (Exception)
                        {
                            Logger.Instance.WriteLine("----Exception occurred while killing a VD process which should have been killed...");
                        }
                    }
                }
            }



            #region Launch VirtualDrive.exe
            try
            {
                info = new ProcessStartInfo(Path.GetFullPath(vdrivePath + "virtualdrive.exe"));   // Mono finds its .config by a path with its own separators
                info.WindowStyle = ProcessWindowStyle.Hidden;
                // The program is always started with these five switches.
                info.Arguments = "/d /c /f /n /z";

                process = Process.Start(info);
                Logger.Instance.WriteLine("----VirtualDrive is up now");
                UtilFuncs.VirtualDriveIsUp = true;    //set this, so only first popup flow picture explains VD available
                // The Process object is handed back to the completion handler, which passes it to
                // EnableVirtualDriveCompleted.
                e.Result = process;
            }
            catch (Exception ex)
            {
                dex = ex;
                Logger.Instance.WriteLine("----FAILED TO START Virtual Drive----Exception:" + dex.Message);

                e.Result = null;
            }

            #endregion
        }
        else
        {
            Logger.Instance.WriteLine("----FAILED TO EnableVirtualDrive----FAILED TO GET INSTALLPATH");

            e.Result = null;
        }

        #endregion

    }

    /// <summary>
    /// Passes the started Process, or null on failure, to EnableVirtualDriveCompleted. The flag is
    /// cleared only after the event, so the handlers run before a new start can be accepted.
    /// </summary>
    void EnableVirtualDriveAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        Logger.Instance.WriteLine("----EnableVirtualDriveAsyncCompleted");

        if (e.Result != null)
        {
            // A result of any other type also becomes null through the as cast.
            Process rr = e.Result as Process;
            if (EnableVirtualDriveCompleted != null)
            {
                EnableVirtualDriveCompleted(rr);
            }
        }
        else
        {
            if (EnableVirtualDriveCompleted != null)
            {
                EnableVirtualDriveCompleted(null);
            }
        }

        EnableVDIsRunning = false;
    }

    /// <summary>
    /// Passes the worker's result as text, turning a null result into an empty string, so handlers
    /// always receive a non-null string.
    /// </summary>
    void GetTimeZoneFromXMLAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        Logger.Instance.WriteLine("----GetTimeZoneFromXMLAsyncCompleted");
        string rawResult = "";
        if (e.Result != null)
        {
            rawResult = e.Result.ToString();
        }

        if (GetTimeZoneFromXMLCompleted != null)
        {
            GetTimeZoneFromXMLCompleted(rawResult);
        }
    }

    /// <summary>
    /// The result is expected as a ulong array; a null result or one of another type is passed on
    /// as null. Clearing the flag after the event lets the next CheckVDSpace call start a new
    /// check.
    /// </summary>
    void CheckVDSpaceAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        Logger.Instance.WriteLine("----CheckVDSpaceAsyncCompleted");

        ulong[] qo = e.Result as ulong[];
        if (CheckVDSpaceCompleted != null)
        {
            CheckVDSpaceCompleted(qo);
        }

        CheckVDCapacityIsRunning = false;
    }
    #endregion

    #region IDisposable Members

    /// <summary>
    /// Has nothing to release in this code; it is called only from Dispose(bool) when disposing is
    /// true.
    /// </summary>
    private void DisposeThings()
    { 
      
    }

    /// <summary>
    /// Standard dispose pattern: managed cleanup happens only when disposing is true, and a call
    /// with false does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisposeThings();
        }
    }

    /// <summary>
    /// Runs the managed cleanup and then tells the garbage collector that no finalizer call is
    /// needed for this object.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }


    #endregion
}
