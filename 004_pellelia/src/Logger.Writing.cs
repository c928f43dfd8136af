using System;
using System.IO;
using System.Text;
using System.Timers;

public partial class Logger
{
    /// <summary>
    /// Writes one time-stamped line to the log file, and to the console when ConsoleEnable is
    /// set. Nothing is written before Init or while logging is disabled.
    /// </summary>
    public void WriteLine(string text)
    {
        if (mEnabled && mWriter != null)
        {
            string line = GetLogText(text);
            lock (this)
            {
                mWriter.WriteLine(line);
                mWriter.Flush();
            }
            if (mUseConsole)
            {
                Console.WriteLine(line);
            }
        }
    }

    /// <summary>
    /// Removes this log's files older than ReserveDays days.
    /// </summary>
    private void DeleteLog()
    {
        DateTime oldest = DateTime.Today.AddDays(-ReserveDays);
        foreach (string path in Directory.GetFiles(FolderPath, mFileName + ".log.*"))
        {
            DateTime date;
            string suffix = path.Substring(path.LastIndexOf('.') + 1);
            if (DateTime.TryParseExact(suffix, DateFormat, null, System.Globalization.DateTimeStyles.None, out date) && date < oldest)
            {
                try
                {
                    File.Delete(path);
                }
                catch (IOException)
                {
                    // A file still open elsewhere is left for the next day's clean-up.
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// At local midnight the log moves on to the file of the new day.
    /// </summary>
    private void OnDateChanged(object sender, ElapsedEventArgs e)
    {
        lock (this)
        {
            mWriter.Flush();
            mWriter.Close();
            mWriter = new StreamWriter(FolderPath + mFileName + ".log." + DateTime.Now.ToString(DateFormat), true, Encoding.UTF8);
        }
        mDateChecker.Interval = (DateTime.Today.AddDays(1.0) - DateTime.Now).TotalMilliseconds;
        DeleteLog();
    }
}
