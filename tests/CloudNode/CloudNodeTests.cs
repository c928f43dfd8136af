using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Tests.CloudNode
{
    /// <summary>
    /// The cloud-node jobs through pellelia's classes as the program joins them (Scenario.csx, run
    /// in a machine of the test's own), on the nodes of a made-up device file; the node's PHP API
    /// is the web servers' stand-in. Signing in and the main window's tabs are issues [ccd] and
    /// [main-window], so the scenario takes the Orbe sign-up flow and hosts the panels itself.
    /// </summary>
    public class CloudNodeTests
    {
        static readonly Lazy<string> Scenario = new Lazy<string>(() =>
        {
            string exe = Path.Combine(Path.GetTempPath(), "aop-scenario-" + Guid.NewGuid().ToString("N") + ".exe");
            string pellelia = Path.Combine(Machine.Root, "out/pellelia/pellelia.exe");
            var mcs = Process.Start(new ProcessStartInfo("mcs", "-out:" + exe + " -r:" + pellelia + " -r:System.Windows.Forms -r:System.Drawing "
                + Path.Combine(Machine.Root, "tests/CloudNode/Scenario.csx")) { UseShellExecute = false, RedirectStandardOutput = true });
            string errors = mcs.StandardOutput.ReadToEnd();
            mcs.WaitForExit();
            Assert.True(mcs.ExitCode == 0, errors);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => File.Delete(exe);
            return exe;
        });

        static string Run(Machine m, string job)
        {
            m.Run(Scenario.Value, job, Path.Combine(Machine.Root, "out/pellelia"));
            return m.Output;
        }

        static string SyncAgent(Machine m) => Path.Combine(m.Dir, "home/.local/share/AOP SDK/alririo infra/alririo/SyncAgent");

        /// <summary>Lists the nodes in the machine's device file: UUID, device ID, notification bits, address.</summary>
        static void Nodes(Machine m, params string[] nodes)
        {
            Directory.CreateDirectory(SyncAgent(m));
            File.WriteAllLines(Path.Combine(SyncAgent(m), "LocalDevices.txt"), nodes);
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void UnconfiguredNodeInTheDeviceFile_IsListedInTheManagerAndTheTrayMenu()
        {
            using (var m = new Machine())
            {
                Nodes(m, "ORBE-1 4711 8000 127.0.0.1:" + FreePort() + " -", "ORBE-2 4712 0 127.0.0.1:" + FreePort() + " -");
                string output = Run(m, "list");
                Assert.Contains("discovered: True", output);
                Assert.Contains("tray: ORBE-1\n", output);   // the configurable one only
            }
        }

        [Fact]
        public void Wizard_ConfiguresTheNode_MakesItTheCloudPC_AndRestoringItRemovesIt()
        {
            int port = FreePort();
            using (var m = new Machine())
            using (var web = Process.Start(new ProcessStartInfo("mono", Path.Combine(Machine.Root, "out/WebServer/WebServer.exe") + " " + port + " " + Path.Combine(m.Dir, "web")) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                web.StandardOutput.ReadLine();
                Nodes(m, "ORBE-1 4711 8000 127.0.0.1:" + port + " -");
                string output = Run(m, "configure");
                web.Kill();
                Assert.Contains("asked: Please login to this Alririo Orbe with your Alririo ID | Account : orbe@example.com", output);
                Assert.Matches("configured: Alririo Orbe \\| Alririo Orbe is connected \\| Cloud PC \\| Your Alririo Orbe has been set as your Cloud PC!", output);
                Assert.Contains("cloud PC: 1 4711", output);
                string provision = Directory.GetDirectories(Path.Combine(m.Dir, "web/uploads")).Select(d => File.ReadAllText(Path.Combine(d, "body"))).Single(b => b.StartsWith("task=1&"));
                Assert.StartsWith("task=1&input_1=orbe%40example.com&input_2=secret&input_3=Alririo+Orbe&input_4=", provision);
                Assert.Contains("| This Alririo Orbe has been restored to factory default! |", output);
                Assert.Contains("storage node: False, cloud PC: 0", output);
                Assert.Equal(new[] { "Alririo Orbe", "" }, File.ReadAllLines(Path.Combine(m.Dir, "web/nodes/127.0.0.1_" + port)));
            }
        }

        [Fact]
        public void NodeThatCannotBeReached_ShowsItsMessage_AndTheManagerAgain()
        {
            using (var m = new Machine())
            {
                Nodes(m, "ORBE-1 4711 8000 127.0.0.1:" + FreePort() + " -");
                string output = Run(m, "unreachable");
                Assert.Contains("message: Alririo Orbe can't be found | Make sure your Alririo Orbe is connected to an network and try again. (Error Code: 1)", output);
                Assert.Contains("manager shown: True", output);
            }
        }

        [Fact]
        public void WatchDog_BringsTheSDDUpAgainUntilItIsBroughtDown()
        {
            using (var m = new Machine())
            {
                string output = Run(m, "watchdog");
                Assert.Contains("brought up again: True", output);
                Assert.Contains("after bringing it down: 0", output);
            }
        }

        [Fact]
        public void Migration_CopiesTheLibraryAndItsPlaylistToTheNodesDrive()
        {
            using (var m = new Machine())
            {
                // the media list dumper's lists, of a made-up library
                string lib = Path.Combine(m.Dir, "lib"), drive = Path.Combine(m.Dir, "home/V:"), lists = Path.Combine(m.Dir, "home/.local/share/Alririo/AlririoCloud");
                Directory.CreateDirectory(Path.Combine(lib, "Music"));
                Directory.CreateDirectory(lists);
                Func<string, string> windows = path => "C:" + path.Replace('/', '\\');
                string[] songs = { Path.Combine(lib, "Music/a.mp3"), Path.Combine(lib, "Music/b.mp3") };
                File.WriteAllText(songs[0], "aaaa");
                File.WriteAllText(songs[1], "bbbbbb");
                File.WriteAllLines(Path.Combine(lib, "list.m3u"), new[] { "#EXTM3U", windows(songs[1]) });
                File.WriteAllLines(Path.Combine(lists, "Migration.txt"), songs.Select(windows));
                File.WriteAllText(Path.Combine(lists, "MigrationSize.txt"), "10");
                File.WriteAllText(Path.Combine(lists, "MigrationPlaylist.txt"), windows(Path.Combine(lib, "list.m3u")));
                string output = Run(m, "migrate");
                Assert.Contains("2 files have been migrated to Alririo Orbe", output);
                Assert.Equal("bbbbbb", File.ReadAllText(drive + songs[1]));
                Assert.Equal(new[] { "#EXTM3U", drive + songs[1] }, File.ReadAllLines(drive + Path.Combine(lib, "list.m3u")));
                Assert.Equal(2, File.ReadAllLines(Path.Combine(lists, "MigrationComplete.txt")).Length);
                Assert.False(File.Exists(Path.Combine(lists, "MigrationPlaylist.txt")));
                Assert.Equal("9", m.Registry("HKCU", @"Software\OEM\AlririoCloud", "AlririoOrbeMigrationState"));
            }
        }
    }
}
