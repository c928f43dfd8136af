using System;
using System.IO;

namespace ClientOperationTest
{
    class Program
    {
        static void Main(string[] args)
        {
            // The data folder is migrated before the service starts, so the service finds it in
            // its new location.
            UpdateSyncAgent();
            ClienOperation client = new ClienOperation();
            client.Start();
        }

        static void UpdateSyncAgent()
        {
            Log("UpdateSyncAgent Start");
            bool findOldPath = false;
            string rootpath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string path = rootpath + "\\clear.fi\\AlririoCloud\\SyncAgent";
            string new_path = rootpath + "\\AOP SDK\\alririo infra\\alririo\\SyncAgent";
            // Despite its name, this flag is true when the new folder already exists; then nothing
            // is moved, so an earlier migration is never overwritten.
            findOldPath = Directory.Exists(new_path);
            try
            {
                if (!findOldPath)
                {
                    // Removing the last 10 characters ("\SyncAgent") creates only the parent
                    // folder, because Directory.Move needs the parent to exist and the target
                    // itself not to.
                    Directory.CreateDirectory(new_path.Substring(0, new_path.Length - 10));
                    Directory.Move(path, new_path);
                }
                else
                {
                    Log("New Path exist : " + new_path);
                }
            }
            catch (IOException wEx)
            {
                // A locked folder makes the move throw IOException, so the contents are copied
                // instead and the old folder stays in place.
                Log("UpdateSyncAgent file has been locked : " + wEx.Message);
                try
                {
                    Directory.CreateDirectory(new_path.Substring(0, new_path.Length - 10));
                    CopyDirectory(path, new_path);
                }
                catch (Exception cEx)
                {
                    Log("Copy SyncAgent failed : " + cEx.Message);
                }
            }
            catch (Exception ex)
            {
                Log("UpdateSyncAgent file failed : " + ex.Message);
            }
            Log("UpdateSyncAgent end");
        }

        private static void CopyDirectory(string fromPath, string ToPath)
        {
            Log("Copy file From: " + fromPath + " To: " + ToPath);
            if (Directory.Exists(fromPath))
            {
                string[] directories = Directory.GetDirectories(fromPath);
                string[] files = Directory.GetFiles(fromPath);
                for (int i = 0; i < directories.Length; i++)
                {
                    // Each subfolder name is taken with its leading separator, so the built paths
                    // contain a doubled separator.
                    if (!Directory.Exists(ToPath + "\\" + directories[i].Substring(directories[i].LastIndexOf(Path.DirectorySeparatorChar))))
                    {
                        string text = ToPath + "\\" + directories[i].Substring(directories[i].LastIndexOf(Path.DirectorySeparatorChar));
                        Directory.CreateDirectory(text);
                    }
                    CopyDirectory(fromPath + "\\" + directories[i].Substring(directories[i].LastIndexOf(Path.DirectorySeparatorChar)), ToPath + "\\" + directories[i].Substring(directories[i].LastIndexOf(Path.DirectorySeparatorChar)));
                }
                for (int j = 0; j < files.Length; j++)
                {
                    if (!Directory.Exists(ToPath))
                    {
                        Directory.CreateDirectory(ToPath);
                    }
                    try
                    {
                        // Without the overwrite flag, File.Copy throws when the target exists. The
                        // catch logs that file and keeps copying the rest.
                        File.Copy(fromPath + "\\" + Path.GetFileName(files[j]), ToPath + "\\" + Path.GetFileName(files[j]));
                    }
                    catch (Exception wEx)
                    {
                        Log("Fail to copy file" + wEx.ToString());
                    }
                }
            }
            else
            {
                // A missing source is only logged; nothing is created at the target.
                Log("No find Path to copy file");
            }
        }

        private static void Log(string szMsg)
        {
            // Every logging error is swallowed, so logging can never stop the migration.
            try
            {
                Console.WriteLine(szMsg);
                // The log lies in the OEM folder at the system drive's root, e.g. "C:\oem".
                TextWriter tw = new StreamWriter(Environment.GetEnvironmentVariable("SystemDrive") + "\\oem\\AOP_installer.log", true);
                tw.WriteLine(DateTime.Now.Hour + "::" + DateTime.Now.Minute + "::" + DateTime.Now.Second + "::" + DateTime.Now.Millisecond + "  " + szMsg);
                tw.Flush();
                tw.Close();
                tw = null;
            }
            catch
            {
            }
        }
    }
}
