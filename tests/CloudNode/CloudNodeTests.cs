/*
 * Runs pellelia.exe's cloud-node wizard, device manager, watchdog and migration on a signed-in
 * machine whose device file lists one node. It checks the wizard's messages, the device files in
 * the cloud folder, and the processes and drive folder left behind. Nodes writes the node list;
 * SignIn and Configured start a web server on a free port that answers for that node, then drive
 * the wizard through Gui clicks and xdotool typing, and each test kills its server itself.
 * SignedIn, Sh, RegistryValue and Until come in through the static import of MainWindowTests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;
using static Tests.MainWindow.MainWindowTests;

namespace Tests.CloudNode
{
    /// <summary>
    /// The cloud-node jobs from pellelia.exe's start, for ann@example.com signed in on this PC, her
    /// cloud PC, with the nodes of a made-up device file; a node's PHP API is the web servers'
    /// stand-in, which signs a configured node into the CCD stand-in's cloud.
    /// </summary>
    public class CloudNodeTests
    {
        const string Pellelia = "pellelia/pellelia.exe";

        static string Cloud(Machine m) => Path.Combine(m.Dir, "home/.local/share/clear.fi/AlririoCloud/SyncAgent/cloud");

        /// <summary>Signed in, this PC the cloud PC, the nodes in the machine's device file:
        /// UUID, device ID, notification bits, address.</summary>
        static void Nodes(Machine m, params string[] nodes)
        {
            SignedIn(m);
            // Device 101's file gets storageNode=1 and psn=1; the tests later read psn back to see
            // whether this PC is still the cloud PC: 0 after an unlink, 1 after a failed sign-in.
            File.AppendAllText(Path.Combine(Cloud(m), "devices/101"), "storageNode=1\npsn=1\n");
            string dir = Directory.CreateDirectory(Path.Combine(m.Dir, "home/.local/share/AOP SDK/alririo infra/alririo/SyncAgent")).FullName;
            File.WriteAllLines(Path.Combine(dir, "LocalDevices.txt"), nodes);
        }

        internal static int FreePort()
        {
            // Port 0 lets the system pick an unused port, and the listener is stopped at once, so
            // the port is only free, not reserved. Tests that start no server on it use it as an
            // address where nothing answers.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Starts pellelia.exe and chooses the first node of the cloud-node tab once the
        /// main window has loaded (a click made while it loads can be lost, so it is repeated).</summary>
        static void ChooseNode(Machine m)
        {
            m.Start(Pellelia);
            Gui.Wait(@"^Devices:\(2\)");
            // At most four tries: the exception filter swallows the timeouts of the first three,
            // and a fourth propagates and fails the test.
            for (int i = 0; !Gui.Shows("^Thank you for purchasing Alririo Orbe$"); i++)
                try
                {
                    Gui.Click("^Alririo Orbe M", 40, 12);
                    Gui.Wait("^Thank you for purchasing Alririo Orbe$", 15);
                }
                catch (TimeoutException) when (i < 3) { }
            Gui.Wait("^Alririo Orbe$");
            Gui.Click("^Next$", 20, 10);
        }

        /// <summary>Starts the node's PHP API (the web stand-in) and pellelia.exe, and configures
        /// the node as the cloud PC in the wizard.</summary>
        static Process Configured(Machine m)
        {
            Process web = SignIn(m, "secret1");
            Gui.Wait("^Your Alririo Orbe has been set as your Cloud PC!");
            return web;
        }

        /// <summary>Starts the node's PHP API and pellelia.exe, and signs the node in with that
        /// password in the wizard.</summary>
        static Process SignIn(Machine m, string password)
        {
            int port = FreePort();
            Process web = Machine.StartWeb(line => { }, port.ToString(), Path.Combine(m.Dir, "web"), Cloud(m));
            // The node's address carries the web server's port, so the wizard's requests for this
            // node reach that server.
            Nodes(m, "ORBE-1 4711 8000 127.0.0.1:" + port + " -");
            // The web server's entry for the node is a file named after its address and port, with
            // three lines: Alririo Orbe as the name, an empty line, and device ID 4711, which
            // matches the device file.
            File.WriteAllLines(Path.Combine(Directory.CreateDirectory(Path.Combine(m.Dir, "web/nodes")).FullName, "127.0.0.1_" + port), new[] { "Alririo Orbe", "", "4711" });
            ChooseNode(m);
            Gui.Wait("^Please login to this Alririo Orbe with your Alririo ID$");
            Gui.Click("^Password :$", 220, 12);
            Sh("xdotool type --delay 50 " + password);
            Gui.Click("^Next$", 20, 10);
            return web;
        }

        [Fact]
        public void NodeInTheDeviceFile_ConfiguredByTheWizard_IsTheCloudPCInTheDeviceManager_AndIsRemoved()
        {
            using (var m = new Machine())
            using (var web = Configured(m))
            {
                // Each request the web server got is a folder under web/uploads holding its body.
                // Exactly one body starts with task=1&, and it must carry her email URL-encoded,
                // the password secret1 and the node name with + for the space.
                Assert.StartsWith("task=1&input_1=ann%40example.com&input_2=secret1&input_3=Alririo+Orbe&input_4=",
                    Directory.GetDirectories(Path.Combine(m.Dir, "web/uploads")).Select(d => File.ReadAllText(Path.Combine(d, "body"))).Single(b => b.StartsWith("task=1&")));
                Gui.Click("^Device Management$", 40, 10);
                // Three devices now, where ChooseNode saw two: the configured node was added.
                Gui.Wait(@"^Devices:\(3\)");
                Gui.Wait("^Alririo Orbe$");
                Assert.True(Gui.Shows("^ +Cloud PC$"));
                Gui.Click("Unlink$", 30, 10);
                Gui.Key(Gui.Wait("^Alririo PortalMessageBox$"), "Return");
                Gui.Wait(@"^Devices:\(2\)");
                Assert.False(File.Exists(Path.Combine(Cloud(m), "devices/4711")));
                // Unlinking deletes the node's device file and sets psn back to 0 in device 101's
                // file.
                Assert.Contains("psn=0", File.ReadAllText(Path.Combine(Cloud(m), "devices/101")));
                web.Kill();
            }
        }

        [Fact]
        public void NodeSignedInWithAWrongPassword_ShowsTheMessage_AndAddsNoDevice()
        {
            using (var m = new Machine())
            using (var web = SignIn(m, "not-her-password"))
            {
                string box = Gui.Wait("^Alririo PortalMessageBox$");
                // A wrong password fails with error code 1; after the box is closed the wizard's
                // first page is back and neither device file changes.
                Assert.True(Gui.Shows(@"^Unable to connect to Alririo Orbe. \(Error Code: 1\)$"));
                Gui.Key(box, "Return");
                Gui.Wait("^Thank you for purchasing Alririo Orbe$");
                Assert.False(File.Exists(Path.Combine(Cloud(m), "devices/4711")));
                Assert.Contains("psn=1", File.ReadAllText(Path.Combine(Cloud(m), "devices/101")));
                web.Kill();
            }
        }

        [Fact]
        public void ConfiguredNode_RestoredToFactoryDefault_LeavesTheDevices_AndItsDrive()
        {
            using (var m = new Machine())
            {
                // The node's drive shows as a folder named V: inside the machine folder. The Aonfs
                // service value is set first, and the drive folder and one virtualdrive.exe are
                // awaited before the reset.
                string drive = Path.Combine(m.Dir, "V:");
                RegistryValue(m, "registry/LocalMachine/", "SYSTEM/CurrentControlSet/services/Aonfs", "DisplayName", "string", "Aonfs");
                using (var web = Configured(m))
                {
                    Until(() => Directory.Exists(drive) && m.Running("virtualdrive.exe") == 1, "the node's drive is up");
                    Gui.Click("^Reset the whole system setting", 40, 12);
                    Gui.Key(Gui.Wait("^Alririo PortalMessageBox$"), "Return");
                    Gui.Wait("^This Alririo Orbe has been restored to factory default!$");
                    Gui.Key(Gui.Wait("^Alririo PortalMessageBox$"), "Return");
                    Gui.Wait(@"^Devices:\(2\)");
                    Assert.False(Gui.Shows("^Alririo Orbe"));
                    Assert.False(File.Exists(Path.Combine(Cloud(m), "devices/4711")));
                    // After the factory reset both the drive folder and virtualdrive.exe must go,
                    // besides the node's device file.
                    Until(() => m.Running("virtualdrive.exe") == 0 && !Directory.Exists(drive), "the node's drive is gone");
                    web.Kill();
                }
            }
        }

        [Fact]
        public void UnconfiguredNodeFound_ItsBalloonOpensTheCloudNodePage()
        {
            using (var m = new Machine())
            {
                // Nothing listens on the free port, so the node is listed in the device file but
                // unconfigured; the balloon, not the start, must open the cloud-node page.
                Nodes(m, "ORBE-1 4711 8000 127.0.0.1:" + FreePort() + " -");
                m.Start(Pellelia);
                Gui.Wait(@"^Devices:\(2\)");
                Assert.False(Gui.Shows("^Thank you for purchasing Alririo Orbe$"));
                Gui.Click("^An unconfigured Alririo Orbe has been discovered!$");
                Gui.Wait("^Thank you for purchasing Alririo Orbe$");
            }
        }

        [Fact]
        public void NodeThatCannotBeReached_ShowsItsMessage_AndTheNodesAgain()
        {
            using (var m = new Machine())
            {
                // Again nothing listens on the port, so choosing the node ends in the "can't be
                // found" box, and only closing it brings the node page back.
                Nodes(m, "ORBE-1 4711 8000 127.0.0.1:" + FreePort() + " -");
                ChooseNode(m);
                string box = Gui.Wait("^Alririo PortalMessageBox$");
                Assert.True(Gui.Shows("^Alririo Orbe can't be found$"));
                Assert.True(Gui.Shows(@"^Make sure your Alririo Orbe is connected to an network and try again. \(Error Code: 1\)$"));
                Assert.False(Gui.Shows("^Thank you for purchasing Alririo Orbe$"));
                Gui.Key(box, "Return");
                Gui.Wait("^Thank you for purchasing Alririo Orbe$");
            }
        }

        [Fact]
        public void WatchDog_BringsTheSDDUpAgain()
        {
            using (var m = new Machine())
            {
                SignedIn(m);
                string sdd = Path.Combine(Directory.CreateDirectory(Path.Combine(m.Dir, "aop")).FullName, "sdd.exe");
                // sdd.exe here is a shell script that loops forever, placed in the folder the
                // InstallPath value names, written with its trailing slash.
                File.WriteAllText(sdd, "#!/bin/sh\nwhile :; do sleep 1; done\n");
                Sh("chmod +x " + sdd);
                RegistryValue(m, "registry/LocalMachine/", "Software/OEM/AOP", "InstallPath", "string", Path.GetDirectoryName(sdd) + "/");
                m.Start(Pellelia);
                // pgrep -f matches the full command line, so the script's path finds its process;
                // an empty answer means it is not running.
                Func<string> running = () => Sh("pgrep -f " + sdd);
                for (int i = 0; i < 100 && running() == ""; i++) System.Threading.Thread.Sleep(300);
                string first = running();
                Sh("kill " + first);
                // Waits up to 100 × 300 ms, about 30 seconds, for a process other than the killed
                // one, so the watchdog must have started sdd.exe again.
                for (int i = 0; i < 100 && (running() == "" || running() == first); i++) System.Threading.Thread.Sleep(300);
                Assert.NotEqual("", running());
                Assert.NotEqual(first, running());
            }
        }

        [Fact]
        public void Migration_CopiesTheLibraryAndItsPlaylistToTheNodesDrive()
        {
            using (var m = new Machine())
            {
                // a made-up library; the installer's key and the node's drive driver
                string music = Directory.CreateDirectory(Path.Combine(m.Dir, "home/Music")).FullName, drive = Path.Combine(m.Dir, "V:");
                File.WriteAllText(Path.Combine(music, "a.mp3"), "aaaa");
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(m.Dir, "home/Pictures")).FullName, "b.jpg"), "bbbbbb");
                // The playlist names a.mp3 by a Windows path with C: and backslashes; after
                // migration it must point to V: with forward slashes.
                File.WriteAllLines(Path.Combine(music, "list.m3u"), new[] { "#EXTM3U", "C:" + Path.Combine(music, "a.mp3").Replace('/', '\\') });
                Directory.CreateDirectory(Path.Combine(m.Dir, "home/.mono/registry/CurrentUser/software/oem/alririocloud"));
                RegistryValue(m, "registry/LocalMachine/", "SYSTEM/CurrentControlSet/services/Aonfs", "DisplayName", "string", "Aonfs");
                Configured(m);
                for (int i = 0; i < 100 && !Directory.Exists(drive); i++) System.Threading.Thread.Sleep(300);
                System.Threading.Thread.Sleep(1000);
                Gui.Click("^Migrate Now$", 20, 10);
                // The message counts two files, a.mp3 and b.jpg, although the playlist is copied
                // and rewritten as well.
                Gui.Wait("^2 files have been migrated to Alririo Orbe$");
                // Migrated files keep their full source path under the drive folder.
                Assert.Equal("aaaa", File.ReadAllText(drive + music + "/a.mp3"));
                Assert.Equal("bbbbbb", File.ReadAllText(drive + m.Dir + "/home/Pictures/b.jpg"));
                Assert.Equal(new[] { "#EXTM3U", "V:" + music + "/a.mp3" }, File.ReadAllLines(drive + music + "/list.m3u"));
                Assert.Equal("9", m.Registry("HKCU", @"Software\OEM\AlririoCloud", "AlririoOrbeMigrationState"));
            }
        }
    }
}
