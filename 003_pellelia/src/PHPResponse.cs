/*
 * Sends a form-encoded POST to a PHP endpoint on a BackgroundWorker and reports the deserialized
 * PHPResponse through the PHPRequestComplete event. MakePHPRequest picks the IPv4 or IPv6 URL from
 * per-URL failure counters and passes task number, content and URL as a list to PHPRequestAsync.
 * The worker stores its result in the static almighty_php_response, which PHPRequestAsyncComplete
 * then reads. A WEB_REQUEST result there calls MakePHPRequest again with the same arguments, and
 * any other result raises the event. A shared timer, or CancelRequest, aborts a stalled request
 * through the myWebRequest field, and requestCanceled and requestState tell the worker and the
 * completion handler how the abort happened.
 */
using System;
using Task = AlririoCloudTask;

public delegate void PHPRequestHandler(PHPResponse e);

public class CN_AsyncOperations : IDisposable
{
	public static CN_AsyncOperations Instance
	{
		get { return mInstance; }
	}

	public event PHPRequestHandler PHPRequestComplete;

	public bool MakePHPRequest(int para, string task)
	{
		// When OutOfIntra is set, no request is sent and the running flag is cleared, so a retry
		// chain started from the completion handler also stops here.
		if (this.OutOfIntra)
		{
			this.mIsRunning = false;
			return false;
		}

		if (para < 0)
		{
			Logger.Instance.WriteLine("----Failed to get a valid task");
			return false;
		}

		System.Collections.ArrayList taskAndhost = new System.Collections.ArrayList();
		taskAndhost.Add(para);
		taskAndhost.Add(task);
		this.currentPara = para;
		this.currentTask = task;
		// Both URLs count as spent once v6 has failed twice and v4 at least once; for example
		// v6Failed = 2 and v4Failed = 1 returns false.
		if (this.v6Failed > 1 && this.v4Failed > 0)
		{
			Logger.Instance.WriteLine("----CN_AsyncOperations: Failed to get a valid php url, current v6 and v4 urls have failed too many times");

			return false;
		}

		// v4 is used while it has no failure, or once v6 has failed twice; otherwise v6 is used.
		// Trace with both URLs set: v4 fails (v4Failed = 1), so v6 is chosen; v6 fails once
		// (v6Failed = 1) and is chosen again; a second v6 failure makes the check above return
		// false.
		if (string.IsNullOrEmpty(this.v4php_url) == false && (this.v4Failed < 1 || (this.v6Failed > 1)))
		{
			taskAndhost.Add(this.v4php_url);
		}
		else if (string.IsNullOrEmpty(this.v6php_url) == false && (this.v6Failed <= 1 || this.v4Failed > 0))
		{
			taskAndhost.Add(this.v6php_url);
		}
		else
		{
			Logger.Instance.WriteLine("----CN_AsyncOperations: Failed to get a valid php url, both v4 and v6 urls seem to be empty");
			return false;
		}
		// These are cleared before the worker starts so the completion handler and the timer never
		// act on a previous request's response or WebRequest.
		almighty_php_response = null;
		myWebRequest = null;
		requestCanceled = false;

		System.ComponentModel.BackgroundWorker thread = new System.ComponentModel.BackgroundWorker();
		thread.WorkerReportsProgress = false;
		thread.WorkerSupportsCancellation = true;
		thread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.PHPRequestAsync);
		thread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.PHPRequestAsyncComplete);

		retryCount = 0;
		mIsRunning = true;
		// The list order (task number, content, URL) must match the indexes that PHPRequestAsync
		// reads.
		thread.RunWorkerAsync(taskAndhost);
		return true;
	}

	public void CancelRequest()
	{
		Logger.Instance.WriteLine("----CN_AsyncOperations::CancelRequest, starting");
		// With no request in flight there is nothing to abort, and requestCanceled is left
		// unchanged.
		if (myWebRequest == null)
		{
			return;
		}
		try
		{
			// This is set before Abort so the worker's WebException handler returns without
			// counting a URL failure.
			requestCanceled = true;
			myWebRequest.Abort();
		}
		catch (Exception e)
		{
			Logger.Instance.WriteLine("----CN_AsyncOperations::CancelRequest, exception: " + e.Message);
		}
		Logger.Instance.WriteLine("----CN_AsyncOperations::CancelRequest, done");
	}

	private void PHPRequestAsync(object sender, System.ComponentModel.DoWorkEventArgs e)
	{
		System.Collections.ArrayList args = e.Argument as System.Collections.ArrayList;

		int task = (int)args[0];
		string content = args[1].ToString();
		string h_url = args[2].ToString();

		// A non-empty hash of the account and the task number is appended to the form content as
		// the key field.
		string key = UtilFuncs.GetHashFromAlririoID(mAccount, task.ToString());
		if (string.IsNullOrEmpty(key) == false)
		{
			content += "&key=" + key;
		}

		Logger.Instance.WriteLine("----Start to send request using url: " + h_url);
		System.Net.WebRequest myWebRequest = System.Net.WebRequest.Create(h_url);
		// The request is published to the field so CancelRequest and the timer handler can abort
		// it from other threads.
		this.myWebRequest = myWebRequest;
		// A value of -1 disables the WebRequest's own timeout, so timerForRequest is the only
		// limit on the connect and response phases.
		myWebRequest.Timeout = -1;
		timerForRequest.Enabled = false;
		// The first timer phase allows 6000 ms to obtain the request stream.
		timerForRequest.Interval = 6000;
		//the method used to send data to URL specified is POST
		myWebRequest.Proxy = null;
		myWebRequest.ContentType = "application/x-www-form-urlencoded;utf-8";
		myWebRequest.Method = "POST";

		PHPResponse response = new PHPResponse();
		almighty_php_response = response;
		System.IO.Stream writeStream = null;
		System.Net.WebResponse webResponse = null;
		System.IO.Stream readStream = null;
		System.IO.StreamReader reader = null;
		// requestState is 1 only while the worker waits in GetRequestStream, and the timer handler
		// uses it to choose how to treat the abort.
		requestState = 0;
		try
		{
			Logger.Instance.WriteLine("----before get request stream, task: " + task);
			timerForRequest.Enabled = true;
			requestState = 1;
			writeStream = myWebRequest.GetRequestStream();
			requestState = 0;
			timerForRequest.Enabled = false;
			Logger.Instance.WriteLine("----after get request stream, task: " + task);
			byte[] data = System.Text.Encoding.UTF8.GetBytes(content);

			writeStream.Write(data, 0, data.Length);
			Logger.Instance.WriteLine("----after write, task: " + task);
			//close the stream object
			writeStream.Close();
			Logger.Instance.WriteLine("----before response, task: " + task);

			// TimeoutOfTasks returns 60000, so the timer allows 62000 ms for GetResponse. The
			// timer is off again before reading, so reads are bounded only by ReadTimeout.
			int timeOut = TimeoutOfTasks(task);
			timerForRequest.Interval = timeOut + 2000;
			timerForRequest.Enabled = true;
			webResponse = myWebRequest.GetResponse();
			timerForRequest.Enabled = false;
			Logger.Instance.WriteLine("----after response, task: " + task);
			readStream = webResponse.GetResponseStream();
			Logger.Instance.WriteLine("----after get response stream, task: " + task);

			switch (task)
			{
				case (int)Task.PROVISION:
				case (int)Task.USAGE_REPORT:
					// These two tasks read their whole reply, with a short timeout for each
					// block.
					readStream.ReadTimeout = 1000;
					break;
				default:
					// Every other task allows 60000 ms for each read.
					readStream.ReadTimeout = 60000;
					break;
			}

			reader = new System.IO.StreamReader(readStream);

			char[] received = new char[256];
			Logger.Instance.WriteLine("----before read, task: " + task);
			int count = reader.Read(received, 0, 256);

			string readStr = "";

			// Both branches append 256-char blocks until Read returns 0, so the whole body is
			// collected before deserializing.
			switch (task)
			{
				case (int)Task.PROVISION:
				case (int)Task.USAGE_REPORT:
				{
					while (count > 0)
					{
						string majorStr = new string(received, 0, count);
						readStr += majorStr;
						count = reader.Read(received, 0, 256);
					}
					break;
				}
				default:
				{
					while (count > 0)
					{
						string resStr = new string(received, 0, count);
						readStr += resStr;
						count = reader.Read(received, 0, 256);
					}
					break;
				}
			}

			readStream.Close();
			reader.Close();
			webResponse.Close();

			System.Web.Script.Serialization.JavaScriptSerializer oSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
			// The body is parsed as JSON into a new PHPResponse, which replaces the placeholder
			// stored before the request.
			almighty_php_response = oSerializer.Deserialize<PHPResponse>(readStr);

			Logger.Instance.WriteLine("----Got php response from " + h_url + ", return code->" + almighty_php_response.return_code + ", task->" + almighty_php_response.type);

			// The reply must echo the requested task number as its type; otherwise it is turned
			// into a LIBRARY_ERROR.
			if (almighty_php_response.type.Equals((short)task))
			{
				if (almighty_php_response.return_code.Equals((short)Return.SUCCESSFUL) == true)
				{
					switch (task)
					{
						// These sleeps run on the worker thread, so the completion event arrives
						// 30 s later.
						case (int)Task.FACTORY_RESET:
						{
							Logger.Instance.WriteLine("----FactoryReset Complete, sleep for 30 secs now......");
							Module1.Sleep(30000);
							break;
						}
						case (int)Task.UPDATE_INSTALL:
						{
							Logger.Instance.WriteLine("----InstallUpdate Complete, sleep for 30 secs now......");
							Module1.Sleep(30000);
							break;
						}
						default:
							break;
					}
				}
			}
			else
			{
				almighty_php_response.return_code = (short)Return.LIBRARY_ERROR;
				almighty_php_response.error = "returned type doesn't match requested";
			}
		}
		catch (System.Net.WebException we)
		{
			if (writeStream != null)
			{
				writeStream.Close();
			}
			if (readStream != null)
			{
				readStream.Close();
			}
			if (reader != null)
			{
				reader.Close();
			}
			if (webResponse != null)
			{
				webResponse.Close();
			}
			// After a cancel, no failure is counted and the stored response is left as it is,
			// either the placeholder or the timer's NO_RETURN_CODE response.
			if (requestCanceled == true)
			{
				Logger.Instance.WriteLine("----this web request is canceled, WebEx: " + we.Status + ", message: " + we.Message + ", url: " + h_url + ", task: " + task);
				return;
			}

			// These counters drive URL choice in MakePHPRequest when the completion handler
			// retries.
			if (h_url == v6php_url)
			{
				v6Failed++;
			}
			else if (h_url == v4php_url)
			{
				v4Failed++;
			}
			else
			{
				Logger.Instance.WriteLine("----WebEx: the url doesn't match both current v4 or v6 url, and it is: " + h_url);
			}

			Logger.Instance.WriteLine("----WebEx: " + we.Status + ", message: " + we.Message + ", url: " + h_url + ", task: " + task);

			// WEB_REQUEST is the code that makes PHPRequestAsyncComplete retry instead of raising
			// the event.
			almighty_php_response.return_code = (short)Return.WEB_REQUEST;
			almighty_php_response.error = "WebEx: " + we.Status + ", message: " + we.Message + ", url: " + h_url + ", task: " + task;
		}
		catch (Exception ex)
		{
			if (writeStream != null)
			{
				writeStream.Close();
			}
			if (readStream != null)
			{
				readStream.Close();
			}
			if (reader != null)
			{
				reader.Close();
			}
			if (webResponse != null)
			{
				webResponse.Close();
			}
			Logger.Instance.WriteLine("----task: " + task + ", Exception: message: " + ex.Message + ", url: " + h_url + ", Source: " + ex.Source);

			// Deserialize can return null, which makes the logging line above throw here with no
			// stored response.
			if (almighty_php_response == null)
			{
				almighty_php_response = new PHPResponse();
			}
			almighty_php_response.return_code = (short)Return.LIBRARY_ERROR;
			almighty_php_response.error = "task: " + task + ", Exception: message: " + ex.Message + ", url: " + h_url + ", Source: " + ex.Source;
		}
	}


	private void PHPRequestAsyncComplete(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
	{
		// The timer is stopped first so it cannot abort a later request after this one has
		// finished.
		System.Timers.Timer t = this.timerForRequest;
		if (t != null)
		{
			t.Enabled = false;
		}

		mIsRunning = false;
		myWebRequest = null;

		if (this.OutOfIntra)
		{
			return;
		}

		if (almighty_php_response != null && almighty_php_response.return_code.Equals(null) == false)
		{
			// A web error leads to a retry on the URL chosen by the updated counters. Only when
			// MakePHPRequest refuses is the last error response passed to subscribers.
			if (almighty_php_response.return_code.Equals((short)Return.WEB_REQUEST))
			{
				if (MakePHPRequest(this.currentPara, this.currentTask) == false)
				{
					this.raise_PHPRequestComplete(almighty_php_response);
				}
			}
			else
			{
				this.raise_PHPRequestComplete(almighty_php_response);
			}
		}
		else if (requestCanceled == false)
		{
			almighty_php_response = new PHPResponse();
			almighty_php_response.return_code = (short)Return.LIBRARY_ERROR;
			almighty_php_response.error = "PHPResponse didn't get a valid return code.";

			PHPRequestHandler handler = PHPRequestComplete;

			if (handler != null)
			{
				handler(almighty_php_response);
			}
		}
	}

	private void PHPRequestProgress(object sender, System.ComponentModel.ProgressChangedEventArgs e)
	{
		int percentage = e.ProgressPercentage;
	}

	/// <summary>
	/// Every task gets 60000 ms, whatever value is passed.
	/// </summary>
	private int TimeoutOfTasks(int para)
	{
		return 1000 * 60;
	}

	#region Dispose
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
		}
	}

	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}
	#endregion
	#region Property
	public bool mIsRunning;
	public bool deviceInfoUpdated;
	public bool OutOfIntra;

	public string v6url
	{
		get { return this.v6php_url; }
		set
		{
			this.v6php_url = value;
			// Setting a non-empty URL clears its failure count so it can be chosen again; setting
			// it empty keeps the count.
			if (string.IsNullOrEmpty(value) == false)
			{
				v6Failed = 0;
			}
		}
	}

	public string v4url
	{
		get { return this.v4php_url; }
		set
		{
			this.v4php_url = value;
			if (string.IsNullOrEmpty(value) == false)
			{
				v4Failed = 0;
			}
		}
	}

	public string UserAccount
	{
		get { return mAccount; }
		set { mAccount = value; }
	}


	#endregion
	#region Attribute
	/// <summary>
	/// The single shared instance is created when the class is first used, and the constructor is
	/// private.
	/// </summary>
	private static CN_AsyncOperations mInstance = new CN_AsyncOperations();

	System.Timers.Timer timerForRequest;
	private int retryCount;
	private int v6Failed;
	private int v4Failed;
	private string v6php_url;
	private string v4php_url;

	private string mAccount;

	private System.Net.WebRequest myWebRequest;
	private int currentPara;
	private string currentTask;
	private string php_url;
	private bool requestCanceled;
	/// <summary>
	/// The field is static, so the worker, the timer handler and the completion handler all read
	/// and replace the same response.
	/// </summary>
	public static PHPResponse almighty_php_response;
	private int requestState;
	#endregion
	#region Constructor
	private CN_AsyncOperations()
	{
		mIsRunning = false;
		v6Failed = 0;
		v4Failed = 0;
		currentPara = 0;
		currentTask = "";
		OutOfIntra = false;
		requestCanceled = false;
		mAccount = "";

		timerForRequest = null;

		// The timer starts disabled at 6000 ms, and PHPRequestAsync sets its interval for each
		// phase.
		timerForRequest = new System.Timers.Timer(1000 * 6);
		timerForRequest.Elapsed -= OnRequestTimedEvent;
		timerForRequest.Elapsed += new System.Timers.ElapsedEventHandler(OnRequestTimedEvent);
	}
	#endregion
	#region Handler
	protected void raise_PHPRequestComplete(PHPResponse e)
	{
		// Copy to a temporary variable to be thread-safe.
		PHPRequestHandler handler = PHPRequestComplete;
		if (handler != null)
			handler(e);
	}

	/// <summary>
	/// System.Timers.Timer raises Elapsed on a thread-pool thread, so this runs alongside the
	/// blocked worker.
	/// </summary>
	private void OnRequestTimedEvent(object source, System.Timers.ElapsedEventArgs e)
	{
		System.Timers.Timer t = this.timerForRequest;
		if (t != null)
		{
			t.Enabled = false;
		}

		Logger.Instance.WriteLine("----CN_AsyncOperations::OnRequestTimedEvent, !@#!@$!@$!@$!@#$!@#@#!#!@#!@#!@#!@#!@#!@#!@#");
		if (myWebRequest != null)
		{
			// An abort during GetRequestStream is not marked as canceled, so the worker counts a
			// URL failure and the request is retried. An abort in any other phase marks the
			// request canceled and stores a NO_RETURN_CODE response tagged with the task number.
			if (requestState.Equals(1) == false)
			{
				requestCanceled = true;
				almighty_php_response = new PHPResponse();
				almighty_php_response.return_code = (short)Return.NO_RETURN_CODE;
				almighty_php_response.type = (short)currentPara;
			}

			myWebRequest.Abort();
		}
	}

	#endregion
}
