/*
 * Writes timestamped, category-tagged text lines to one daily log file through a single shared
 * Logger instance. Init must run first: it opens the file and starts a timer that fires at the
 * next midnight. Until Init runs, WriteLine drops text. Quit flushes and closes the file and
 * releases the console if one was opened.
 */
using System;
using System.IO;
using System.Text;
using System.Timers;
using System.Windows.Forms;

public partial class Logger : IDisposable
{
	public enum Category
	{
		CCD = 0,
		EVENT = 1,
		UTILITY = 2,
		UI = 3,
		INIT = 4,
		UPDATE = 5,
		AUTOUPDATE = 6,
		MSG = 7,
		PATCH = 8,
		ERR = 9,
		WARNING = 10,
	}

	private static int ReserveDays = 3;

	public static Logger Instance
	{
		get
		{
			return mInstance;
		}
	}

	public bool ConsoleEnable
	{
		get
		{
			return mUseConsole;
		}
		set
		{
			mUseConsole = value;
		}
	}

	public bool Enabled
	{
		get
		{
			return mEnabled;
		}
		set
		{
			mEnabled = value;
		}
	}

	/// <summary>
	/// Does nothing if logging is disabled or a writer already exists, so repeated calls keep the
	/// first file name.
	/// </summary>
	public void Init(string fileName)
	{
		if (mEnabled && mWriter == null)
		{
			if (!Directory.Exists(FolderPath))
			{
				Directory.CreateDirectory(FolderPath);
			}
			mFileName = fileName;
			// Builds the file name as "AOP_Installer.log." plus the eight-digit yyyyMMdd date
			// under FolderPath, so each day gets its own file.
			string logPath = FolderPath + mFileName + ".log." + DateTime.Now.ToString(DateFormat);
			// The true argument appends to an existing file of the same name, so restarts on the
			// same day add to one log.
			mWriter = new StreamWriter(logPath, true, Encoding.UTF8);
			mDateChecker = new System.Timers.Timer();
			mDateChecker.Elapsed += new ElapsedEventHandler(OnDateChanged);
			DateTime now = DateTime.Now;
			DateTime tomorrow = DateTime.Today.AddDays(1d);
			// Sets the interval to the milliseconds left until the next midnight; at 23:00 this is
			// 3,600,000.
			mDateChecker.Interval = (tomorrow.Date - now).TotalMilliseconds;
			mDateChecker.Start();
			DeleteLog();
			if (mUseConsole)
			{
				Win32.AllocConsole();
			}
			WriteLine("-------------------------------------");
			WriteLine("Alririo Portal Start! Version:" + Application.ProductVersion);
			WriteLine("-------------------------------------");
		}
	}

	public void Init()
	{
		Init("AOP_Installer");
	}

	/// <summary>
	/// The CategoryFormat "{0,-7}" left-aligns each tag in seven characters, so "[UI]" gains three
	/// spaces and "[#ERR]" one. A category outside the switch gets seven spaces.
	/// </summary>
	public void WriteLine(Logger.Category category, string text)
	{
		if (mEnabled && mWriter != null)
		{
			string prefix = string.Format(CategoryFormat, string.Empty);
			switch (category)
			{
				case Category.CCD:
					prefix = string.Format(CategoryFormat, "[CCD]");
					break;
				case Category.EVENT:
					prefix = string.Format(CategoryFormat, "[EVT]");
					break;
				case Category.UTILITY:
					prefix = string.Format(CategoryFormat, "[UTL]");
					break;
				case Category.UI:
					prefix = string.Format(CategoryFormat, "[UI]");
					break;
				case Category.INIT:
					prefix = string.Format(CategoryFormat, "[INT]");
					break;
				case Category.UPDATE:
					prefix = string.Format(CategoryFormat, "[UPD]");
					break;
				case Category.AUTOUPDATE:
					prefix = string.Format(CategoryFormat, "[AUP]");
					break;
				case Category.MSG:
					prefix = string.Format(CategoryFormat, "[MSG]");
					break;
				case Category.PATCH:
					prefix = string.Format(CategoryFormat, "[PAC]");
					break;
				case Category.ERR:
					prefix = string.Format(CategoryFormat, "[#ERR]");
					break;
				case Category.WARNING:
					prefix = string.Format(CategoryFormat, "[#WRN]");
					break;
			}
			// Passes the padded prefix and text to the single-string overload.
			WriteLine(prefix + text);
		}
	}

	public void Quit()
	{
		if (mEnabled)
		{
			// Flushes before closing so that buffered lines reach the file.
			TextWriter writer = mWriter;
			if (writer != null)
			{
				writer.Flush();
				mWriter.Close();
				if (mUseConsole)
				{
					Win32.FreeConsole();
				}
			}
		}
	}

	/// <summary>
	/// Created eagerly, and the constructor is private, so Instance is the only way to get a
	/// Logger.
	/// </summary>
	private static Logger mInstance = new Logger();
	private string mFileName;

	/// <summary>
	/// Logging starts enabled; mUseConsole keeps its default of false until ConsoleEnable is set.
	/// </summary>
	private Logger()
	{
		mWriter = null;
		mEnabled = true;
	}

	private TextWriter mWriter;
	private bool mUseConsole;
	private bool mEnabled;

	/// <summary>
	/// Ends with a backslash because Init appends the file name directly.
	/// </summary>
	private static string FolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\AOP SDK\alririo infra\alririo\logs\";

	private static string DateFormat = "yyyyMMdd";

	private static string CategoryFormat = "{0,-7}";

	private System.Timers.Timer mDateChecker;

	/// <summary>
	/// Prefixes the text with the time to milliseconds and the current thread id in parentheses.
	/// </summary>
	private string GetLogText(string text)
	{
		DateTime now = DateTime.Now;
		return now.ToString("HH:mm:ss.fff") + " => (" + Module1.GetCurrentThreadId() + ") " + text;
	}

	/// <summary>
	/// Releases nothing; the file is closed only by Quit.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
