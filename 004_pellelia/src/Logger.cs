/*
 * Appends timestamped, thread-tagged lines to a per-day log file in the user's local application
 * data folder, through one shared instance built by the static constructor. Init must run before
 * writes take effect: it opens the dated file in append mode, arms a timer for the next midnight
 * and can open a console. Quit flushes and closes the writer. The category overload pads a short
 * tag to a fixed width and passes the line to the plain WriteLine overload. Every write is skipped
 * while Enabled is false or no writer is open.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Timers;
using System.Windows.Forms;

public partial class Logger : IDisposable
{
    private static Logger mInstance;
    private string mFileName;
    private TextWriter mWriter;
    private bool mUseConsole;
    private bool mEnabled;
    private System.Timers.Timer mDateChecker;
    private static string FolderPath;
    private static string DateFormat;
    private static string CategoryFormat;
    private static int ReserveDays;

    public bool ConsoleEnable
    {
        get { return mUseConsole; }
        set { mUseConsole = value; }
    }

    public bool Enabled
    {
        get { return mEnabled; }
        set { mEnabled = value; }
    }

    public static Logger Instance
    {
        get { return mInstance; }
    }

    /// <summary>
    /// ReserveDays is set before the instance is built, so the private constructor and all later
    /// calls see 3.
    /// </summary>
    static Logger()
    {
        ReserveDays = 3;
        mInstance = new Logger();
    }

    private Logger()
    {
        mWriter = null;
        mEnabled = true;
        FolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\AOP SDK\\alririo infra\\alririo\\SyncAgent\\logs\\";
        DateFormat = "yyyyMMdd";
        // The format left-aligns the tag in seven characters, so "[UI]" becomes "[UI]   " and
        // "[#ERR]" gets one trailing space, which keeps the message text aligned.
        CategoryFormat = "{0,-7}";
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Closing the log file is done by Quit, not by this path.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseResources();
        }
    }

    private void ReleaseResources()
    {
    }

    private string GetLogText(string text)
    {
        DateTime now = DateTime.Now;
        // Produces lines such as "14:03:27.512 => (4312) text", with the id taken from
        // Module1.GetCurrentThreadId.
        return now.ToString("HH:mm:ss.fff") + " => (" + Module1.GetCurrentThreadId() + ") " + text;
    }

    public void Init()
    {
        Init("AutoUpdate");
    }

    public void Init(string fileName)
    {
        // A second Init while a writer is open does nothing, so the first file name is the one
        // used.
        if (mEnabled && mWriter == null)
        {
            if (!Directory.Exists(FolderPath))
            {
                Directory.CreateDirectory(FolderPath);
            }
            mFileName = fileName;
            // Gives a name such as "AutoUpdate.log." followed by the eight-digit date in yyyyMMdd
            // form.
            string path = FolderPath + mFileName + ".log." + DateTime.Now.ToString(DateFormat);
            mWriter = new StreamWriter(path, true, Encoding.UTF8);
            mDateChecker = new System.Timers.Timer();
            mDateChecker.Elapsed += new ElapsedEventHandler(OnDateChanged);
            DateTime now = DateTime.Now;
            TimeSpan untilTomorrow = DateTime.Today.AddDays(1.0).Date - now;
            // The interval is the time left until the next midnight, so an Init at 23:00:00 sets
            // 3,600,000 ms before OnDateChanged runs on Elapsed.
            mDateChecker.Interval = untilTomorrow.TotalMilliseconds;
            mDateChecker.Start();
            DeleteLog();
            // ConsoleEnable must be set before Init, or no console is allocated.
            if (mUseConsole)
            {
                Win32.AllocConsole();
            }
            WriteLine("-------------------------------------");
            WriteLine("Alririo Portal Start! Version:" + Application.ProductVersion);
            WriteLine("-------------------------------------");
        }
    }

    public void Quit()
    {
        if (mEnabled && mWriter != null)
        {
            mWriter.Flush();
            mWriter.Close();
            if (mUseConsole)
            {
                Win32.FreeConsole();
            }
        }
    }

    public void WriteLine(Logger.Category category, string text)
    {
        if (mEnabled && mWriter != null)
        {
            // Any category not matched in the switch keeps this prefix of seven spaces.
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
            WriteLine(prefix + text);
        }
    }

    /// <summary>
    /// The numeric values play no part in the prefix, because the switch picks it by name.
    /// </summary>
    public enum Category : int
    {
        WARNING = 10,
        ERR = 9,
        PATCH = 8,
        AUTOUPDATE = 6,
        UPDATE = 5,
        INIT = 4,
        UTILITY = 2,
        EVENT = 1,
        CCD = 0,
        UI = 3,
        MSG = 7,
    }
}
