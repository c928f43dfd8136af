/*
 * Checks when the CCD process runs and where its SyncAgent folder lives after the silent install,
 * after ClientOperationTest.exe, and after pellelia's closeccd and createccd. A CCD counts as
 * running only when the ccd.pid in the new SyncAgent folder names a live process whose command
 * line mentions ccd.exe. Installed rebuilds the state before the client operation by killing the
 * CCD the install started and deleting the new folder tree. MakeOld then plants an old folder with
 * a marker file, so each test can tell a move, a copy or no move from where the marker ends up.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests.ClientOperation
{
    /// <summary>
    /// The CCD started and stopped through the monitor service: by ClientOperationTest.exe after it
    /// moves the SyncAgent folder, by pellelia's createccd and closeccd, by the installer's install.
    /// </summary>
    public class ClientOperationTests
    {
        const string Test = "pellelia/ClientOperationTest.exe";

        static string Old(Machine m) => Path.Combine(m.Dir, "home/.local/share/clear.fi/AlririoCloud/SyncAgent");
        static string New(Machine m) => Path.Combine(m.Dir, "home/.local/share/AOP SDK/alririo infra/alririo/SyncAgent");

        /// <summary>The id of the running CCD, from its ccd.pid; 0 when none runs.</summary>
        static int Ccd(Machine m)
        {
            // The pid file is read as is and its process checked under /proc, so a pid file left
            // by a dead CCD, or a pid now used by another program, gives 0.
            string pid = Path.Combine(New(m), "ccd.pid");
            if (!File.Exists(pid)) return 0;
            string cmdline = "/proc/" + File.ReadAllText(pid) + "/cmdline";
            return File.Exists(cmdline) && File.ReadAllText(cmdline).Contains("ccd.exe") ? int.Parse(File.ReadAllText(pid)) : 0;
        }

        static int WaitCcd(Machine m)
        {
            // Polls up to 100 times at 200 ms, about 20 seconds, and returns 0 if no CCD showed
            // up.
            for (int i = 0; i < 100 && Ccd(m) == 0; i++) Thread.Sleep(200);
            return Ccd(m);
        }

        /// <summary>An installed product with its service running, as before the install's client
        /// operation: no CCD and no new SyncAgent folder.</summary>
        static Machine Installed()
        {
            var m = new Machine();
            Assert.Equal(0, m.Run("Setup/Setup.exe", "/s"));
            Process ccd = Process.GetProcessById(WaitCcd(m));
            ccd.Kill();
            ccd.WaitForExit();
            // Removing the whole AOP SDK tree leaves neither the new SyncAgent folder nor its
            // ccd.pid, so Ccd reads 0 until something starts the CCD again.
            Directory.Delete(Path.Combine(m.Dir, "home/.local/share/AOP SDK"), true);
            return m;
        }

        static void MakeOld(Machine m)
        {
            Directory.CreateDirectory(Path.Combine(Old(m), "conf"));
            File.WriteAllText(Path.Combine(Old(m), "conf/ccd.conf"), "old");
        }

        [Fact]
        public void Install_StartsTheCcd()
        {
            using (var m = new Machine())
            {
                Assert.Equal(0, m.Run("Setup/Setup.exe", "/s"));
                Assert.NotEqual(0, WaitCcd(m));
            }
        }

        [Fact]
        public void ClientOperationTest_MovesTheOldSyncAgentFolder_AndStartsTheCcd()
        {
            using (var m = Installed())
            {
                MakeOld(m);
                Assert.Equal(0, m.Run(Test));
                Assert.Equal("old", File.ReadAllText(Path.Combine(New(m), "conf/ccd.conf")));
                Assert.False(Directory.Exists(Old(m)));
                Assert.NotEqual(0, Ccd(m));
            }
        }

        [Fact]
        public void ClientOperationTest_CopiesTheFolder_WhenTheMoveIsRefused()
        {
            // the old folder on another file system: a rename across them is refused
            string elsewhere = "/dev/shm/aop-test-" + Guid.NewGuid().ToString("N");
            using (var m = Installed())
                try
                {
                    Directory.CreateDirectory(elsewhere);
                    Directory.CreateDirectory(Path.Combine(m.Dir, "home/.local/share/clear.fi"));
                    // AlririoCloud becomes a symbolic link to the folder in /dev/shm, so the old
                    // SyncAgent folder sits on a different file system from the new one.
                    Process.Start("ln", "-s " + elsewhere + " \"" + Path.Combine(m.Dir, "home/.local/share/clear.fi/AlririoCloud") + "\"").WaitForExit();
                    MakeOld(m);
                    Assert.Equal(0, m.Run(Test));
                    Assert.Contains("UpdateSyncAgent file has been locked", m.Output);
                    Assert.Equal("old", File.ReadAllText(Path.Combine(New(m), "conf/ccd.conf")));
                    // The marker is in both places: the folder was copied, not moved.
                    Assert.True(File.Exists(Path.Combine(Old(m), "conf/ccd.conf")));
                    Assert.NotEqual(0, Ccd(m));
                }
                finally
                {
                    Directory.Delete(elsewhere, true);
                }
        }

        [Fact]
        public void ClientOperationTest_MovesNothing_WhenTheNewFolderExists()
        {
            using (var m = Installed())
            {
                MakeOld(m);
                // With the new folder already there nothing may move: the old marker stays and no
                // conf folder appears in the new one.
                Directory.CreateDirectory(New(m));
                Assert.Equal(0, m.Run(Test));
                Assert.Contains("New Path exist", m.Output);
                Assert.True(File.Exists(Path.Combine(Old(m), "conf/ccd.conf")));
                Assert.False(Directory.Exists(Path.Combine(New(m), "conf")));
                Assert.NotEqual(0, Ccd(m));
            }
        }

        [Fact]
        public void Pellelia_CloseccdStopsTheCcd_AndCreateccdStartsIt()
        {
            using (var m = new Machine())
            {
                Assert.Equal(0, m.Run("Setup/Setup.exe", "/s"));
                int ccd = WaitCcd(m);
                Assert.Equal(0, m.Run("pellelia/pellelia.exe", "closeccd"));
                Assert.Equal(0, Ccd(m));
                // The process directory under /proc must be gone too, so the CCD was ended and not
                // only its pid file removed.
                Assert.False(Directory.Exists("/proc/" + ccd));
                Assert.Equal(0, m.Run("pellelia/pellelia.exe", "createccd"));
                Assert.NotEqual(0, Ccd(m));
            }
        }

        [Fact]
        public void Createccd_WithoutTheService_StartsNothing()
        {
            using (var m = new Machine())
            {
                // Without the install no service runs, so createccd still exits with 0 but no CCD
                // starts.
                Assert.Equal(0, m.Run("pellelia/pellelia.exe", "createccd"));
                Assert.Equal(0, Ccd(m));
            }
        }
    }
}
