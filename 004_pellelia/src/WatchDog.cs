/*
 * Waits for a started process to exit, then decides whether to ask the owner to restart it through
 * a callback. A restart is requested only when the keep-up flag for that process type is set on
 * CCloudNodeWizard_Panel and the shutdown metric reads zero both right after the exit and again
 * one second later. Any other exception during the wait also triggers the callback.
 */
using System.Diagnostics;
using System;
using System.Threading;

/// <summary>
/// Receives the type of the process that stopped, so one handler can restart the right one.
/// </summary>
public delegate void WatchDogCallBack(ProcessType pt);

public class WatchDog
{
	private const int SM_SHUTTINGDOWN = 0x2000;

	private ProcessType processType;
	private Process ps;
	private WatchDogCallBack callback;

	/// <summary>
	/// Only stores its arguments; nothing is watched until StartWatching is called.
	/// </summary>
	public WatchDog( Process process, ProcessType pt, WatchDogCallBack cb)
	{		
		ps = process;
		processType = pt;
		callback = cb;
	}	
	
	/*
	 * Started Process status monitor, exit event notification
	 *	    
     */
	public void StartWatching()
    {
		int iResult;
		string sProc = null;
		Exception ex = null;

		// A null process makes StartWatching return without logging or calling back.
		if (ps != null)
		{
			try {
				// Blocks the calling thread until the process exits, so StartWatching needs a
				// thread of its own.
				ps.WaitForExit();
				
				Logger.Instance.WriteLine("----WatchDog: " + processType + " is DOWN!!! ");
				iResult = Module1.GetSystemMetrics(SM_SHUTTINGDOWN);  // Determine whether the current session is shutting down. Windows 2000, XP: Use GetSystemMetrics(SM_SHUTTINGDOWN) to avoid version issues
				Logger.Instance.WriteLine("----WatchDog: GetSystemMetrics after WaitForExit: " + iResult);

				// Only SDD and VIRTUALDRIVE can be restarted here, each through its own static
				// flag read at exit time.
				if ((processType == ProcessType.SDD && CCloudNodeWizard_Panel.KeepSDDUp) || (processType == ProcessType.VIRTUALDRIVE && CCloudNodeWizard_Panel.KeepVirtualDriveUp))
				{
					switch(iResult)
					{
						case 0:
							sProc = Convert.ToString(processType);
							Logger.Instance.WriteLine("----WatchDog: Keep" + sProc + "Up is set true. well, sleep for a sec first....");
							Module1.Sleep(1000); // wait for a sec in case user proceed to shut down system immediately

							// A second reading after the pause, so a shutdown that begins within
							// that second suppresses the restart.
							iResult = Module1.GetSystemMetrics(SM_SHUTTINGDOWN);  // Determine whether the current session is shutting down. Windows 2000, XP: Use GetSystemMetrics(SM_SHUTTINGDOWN) to avoid version issues
							Logger.Instance.WriteLine("----WatchDog: GetSystemMetrics after sleep: " + iResult);

							switch(iResult)
							{
								case 0:								
									Logger.Instance.WriteLine("----WatchDog: looks like System IS NOT shutting down, bring up process " + sProc + " again now...");
									callback(processType);
									break;

								default:
									Logger.Instance.WriteLine("----WatchDog: looks like System IS shutting down, not bringing any process up...");
									break;
							}
							break;

						default:
							Logger.Instance.WriteLine("----WatchDog: no flag is set true, not bringing any process up...SM_SHUTTINGDOWN: " + iResult);
							break;
					}
				}
				else
				{
					Logger.Instance.WriteLine("----WatchDog: no flag is set true, not bringing any process up...SM_SHUTTINGDOWN: " + iResult);
				}
			}
			catch(ThreadAbortException)
			{
                Logger.Instance.WriteLine("----ThreadAbortException in WatchDog: " + Convert.ToString(processType));
			}
			catch(Exception e)
			{				
				ex = e;
				Logger.Instance.WriteLine("----Exception occurred in WatchDog for " + Convert.ToString(processType) + ", ex->" + ex.Message);
				// This path calls back without checking the keep-up flags or the shutdown state.
				callback(processType);
			}
		}
    }
}
