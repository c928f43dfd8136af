using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DPTAgent.DataModel;
using pellelia;
using Xunit;
using static Tests.MainWindow.MainWindowTests;

namespace Tests.Docs
{
    /// <summary>
    /// Docs save-and-go: pellelia.exe started, or its classes in an application domain of the
    /// test's own (its own CcdManager and CCD stand-in) called as SettingsForm and the tray icon
    /// call them, on a machine of the test's own. The signed-in user's documents are the stand-in's
    /// cloud/docs folder.
    /// </summary>
    public class DocsTests
    {
        const long User = 1001, Device = 2002, Phone = 3003;

        static string Dir => (string)AppDomain.CurrentDomain.GetData("dir");
        static string Cloud => Path.Combine(Dir, "home/.local/share/clear.fi/AlririoCloud/SyncAgent/cloud");
        static string Docs => Path.Combine(Cloud, "docs", User.ToString());

        /// <summary>Runs the body in the client's domain, with the machine's home (its application
        /// data in AppData/Roaming, as the client's folders beside it take the one above) and the
        /// web stand-in's address (not yet listening: the network is down) as the proxy.</summary>
        static void InClient(Machine m, CrossAppDomainDelegate body)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var env = new Dictionary<string, string> { { "HOME", "home" }, { "XDG_CONFIG_HOME", "home/AppData/Roaming" },
                { "XDG_DATA_HOME", "home/.local/share" }, { "TEMP", "temp" }, { "MONO_REGISTRY_PATH", "registry" }, { "SystemDrive", "C" } };
            var old = env.Keys.Concat(new[] { "http_proxy" }).ToDictionary(k => k, Environment.GetEnvironmentVariable);
            foreach (var kv in env)
                Environment.SetEnvironmentVariable(kv.Key, Directory.CreateDirectory(Path.Combine(m.Dir, kv.Value)).FullName);
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            AppDomain client = AppDomain.CreateDomain(m.Dir, null, AppDomain.CurrentDomain.SetupInformation);
            client.SetData("dir", m.Dir);
            client.SetData("port", port);
            client.SetData("body", body);
            try
            {
                client.DoCallBack(Body);
            }
            finally
            {
                AppDomain.Unload(client);
                foreach (var kv in old)
                    Environment.SetEnvironmentVariable(kv.Key, kv.Value);
            }
        }

        /// <summary>The body, its failure told across the domains.</summary>
        static void Body()
        {
            try
            {
                ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("body"))();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>The web stand-in answers the network check.</summary>
        static void Online()
        {
            int port = (int)AppDomain.CurrentDomain.GetData("port");
            string started = null;
            Machine.StartWeb(line => started = started ?? line, port.ToString(), Dir + "/web");
            for (int i = 0; i < 200 && !UtilFuncs.IsNetworkConnect(); i++)
                Thread.Sleep(300);
            Assert.True(UtilFuncs.IsNetworkConnect(), "the web stand-in: " + started);
        }

        /// <summary>The user signed in on this device, as the stand-in keeps it.</summary>
        static void SignIn()
        {
            Assert.Equal(0, CcdManager.Instance.UserID);
            // the CCD stand-in's state of a signed-in user on this device
            string ccd = Directory.CreateDirectory(Path.Combine(Cloud, "../ccd")).FullName;
            File.WriteAllText(Path.Combine(ccd, "state"), "user=docs@example.com\nuserId=" + User + "\ndeviceId=" + Device + "\n");
        }

        static string Save(string name, string text)
        {
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Dir, "home/Documents")).FullName, name);
            File.WriteAllText(file, text);
            return file;
        }

        static string Preview()
        {
            string file = Path.Combine(Dir, "temp/preview.png");
            using (var image = new Bitmap(60, 40))
                image.Save(file, ImageFormat.Png);
            return file;
        }

        /// <summary>The folder of the user's document of that name in the cloud.</summary>
        static string Doc(string file) => Directory.GetDirectories(Docs).Single(d => File.ReadAllText(Path.Combine(d, "name")) == Device + "/" + file);

        static string[] Revisions(string doc) => Directory.GetFiles(doc).Select(Path.GetFileName).Where(f => f.All(char.IsDigit)).OrderBy(f => f).ToArray();

        /// <summary>A revision that another device (Phone) saved meanwhile.</summary>
        static void TheirRevision(string doc, int revision, string text)
        {
            File.WriteAllText(Path.Combine(doc, revision.ToString()), text);
            File.WriteAllText(Path.Combine(doc, revision + ".dev"), Phone.ToString());
            Directory.CreateDirectory(Path.Combine(Cloud, "devices"));
            File.WriteAllText(Path.Combine(Cloud, "devices", Phone.ToString()), "name=Phone");
        }

        /// <summary>The client's form, made and run on a thread of its own as Program runs it; the
        /// commands go to its Command on that thread, as its window hands them on.</summary>
        static Action<int, string, string> Client()
        {
            SettingsForm form = null;
            Control window = null;
            var ready = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                form = new SettingsForm();
                window = new Control();
                window.CreateControl();
                ready.Set();
                Application.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne();
            return (command, first, second) => window.Invoke(new Action(() => form.Command(command, first, second)));
        }

        /// <summary>The conflict window once both revisions show their size, date and device: a
        /// click on a revision that is still loading is lost.</summary>
        static string ConflictWindow()
        {
            string window = Gui.Wait("^FileConflictForm$");
            FeedbackHelp.Desktop.Until(() => new[] { 185, 300 }.All(y => FeedbackHelp.Desktop.Colours("^FileConflictForm$", 440, y, 120, 50) > 1), "the revisions");
            return window;
        }

        /// <summary>The document opened: the balloon of its conflict, clicked, opens the conflict
        /// window, where the revisions (theirs second) are checked as told and kept; closed, the
        /// document is told closed first.</summary>
        static string Resolve(Action<int, string, string> client, string doc, bool keepMine, bool keepTheirs, bool closed = false)
        {
            client(1535 + 244, doc, "");
            Gui.Click("^You have changed 1 file", 100, 50);
            string window = ConflictWindow();
            if (closed)
                client(1535 + 245, doc, "");
            if (keepMine)
                Gui.Click("^FileConflictForm$", 309, 207);
            if (keepTheirs)
                Gui.Click("^FileConflictForm$", 309, 322);
            Gui.Click("^FileConflictForm$", 403, 472);
            return window;
        }

        /// <summary>pellelia.exe started for a signed-in user (MainWindowTests' Ann, device 101)
        /// with Docs save-and-go on, and the web stand-in answering the network check; its
        /// documents folder, and the user's documents in the CCD stand-in.</summary>
        static string StartWithDocs(Machine m, out string cloud)
        {
            MainWindow.MainWindowTests.SignedIn(m);
            File.WriteAllText(Path.Combine(m.Dir, "home/.local/share/clear.fi/RaldaVelInfo.ini"), "[Settings]\nDocs_ann@example.com=True\n");
            cloud = Path.Combine(m.Dir, "home/.local/share/clear.fi/AlririoCloud/SyncAgent/cloud/docs/77");
            string documents = Directory.CreateDirectory(Path.Combine(m.Dir, "home/Documents")).FullName;
            m.Start("pellelia/pellelia.exe");
            Gui.Wait(@"^Devices:\(2\)");
            return documents;
        }

        static string Named(string cloud, string file) => Directory.Exists(cloud) ? Directory.GetDirectories(cloud)
            .FirstOrDefault(d => File.Exists(Path.Combine(d, "name")) && File.ReadAllText(Path.Combine(d, "name")) == "101/" + file) : null;

        [Fact]
        public void DocumentSavedIntoTheDocsFolder_ReachesTheCcd_AndItsRenameAndDeleteFollow()
        {
            using (var m = new Machine())
            using (new FeedbackHelp.Web(m))
            {
                string cloud, doc = Path.Combine(StartWithDocs(m, out cloud), "report.docx"), renamed = doc.Replace("report", "final");
                File.WriteAllText(doc, "first");
                Until(() => Named(cloud, doc) != null && Revisions(Named(cloud, doc)).Any(r => File.ReadAllText(Path.Combine(Named(cloud, doc), r)) == "first"));
                File.Move(doc, renamed);
                Until(() => Named(cloud, renamed) != null && Named(cloud, doc) == null);
                File.Delete(renamed);
                Until(() => Directory.GetDirectories(cloud).Length == 0);
            }
        }

        [Fact]
        public void ConflictingRevisionInTheCcd_OpensTheConflictWindow_WhereKeepingBothResolvesIt()
        {
            using (var m = new Machine())
            using (new FeedbackHelp.Web(m))
            {
                string cloud, doc = Path.Combine(StartWithDocs(m, out cloud), "plan.docx");
                File.WriteAllText(doc, "mine");
                Until(() => Named(cloud, doc) != null);
                // the kitchen tablet's revision, saved meanwhile
                File.WriteAllText(Path.Combine(Named(cloud, doc), "99.dev"), "102");
                File.WriteAllText(Path.Combine(Named(cloud, doc), "99"), "theirs");
                Gui.Click("^You have changed 1 file", 100, 50);
                ConflictWindow();
                Gui.Click("^FileConflictForm$", 309, 207);
                Gui.Click("^FileConflictForm$", 309, 322);
                Gui.Click("^FileConflictForm$", 403, 472);
                Until(() => !Gui.Shows("^FileConflictForm$") && Revisions(Named(cloud, doc)).Length == 1);
                string moved = Directory.GetDirectories(cloud).Single(d => d != Named(cloud, doc));
                Assert.Matches("^101/" + doc.Replace(".docx", "") + @" \(Kitchen Tablet \d{14}\)\.docx$", File.ReadAllText(Path.Combine(moved, "name")));
                Assert.Equal("theirs", File.ReadAllText(Path.Combine(moved, "99")));
            }
        }

        [Fact]
        public void ChangeMadeOffline_IsSentWhenTheNetworkIsBack()
        {
            using (var m = new Machine())
                InClient(m, () =>
                {
                    SignIn();
                    string doc = Save("notes.docx", "written offline");
                    CcdManager.Instance.DocSaveAndGo_Add(doc, Preview());
                    Assert.Equal(1, CcdManager.Instance.getOfflineUploadRequestCount());
                    Assert.False(Directory.Exists(Docs));
                    Online();
                    CcdManager.Instance.DocSaveAndGoSendOfflineUploadRequest();
                    Until(() => Directory.Exists(Docs));
                    Assert.Equal("written offline", File.ReadAllText(Path.Combine(Doc(doc), "1")));
                    Assert.Equal(0, CcdManager.Instance.getOfflineUploadRequestCount());
                });
        }

        [Fact]
        public void ConflictWindow_KeepingMineOrTheirsResolvesTheConflict()
        {
            using (var m = new Machine())
                InClient(m, () =>
                {
                    Online();
                    SignIn();
                    string doc = Save("report.docx", "mine");
                    CcdManager.Instance.DocSaveAndGo_Add(doc, Preview());
                    var client = Client();
                    TheirRevision(Doc(doc), 3, "theirs again");
                    string window = Resolve(client, doc, true, false);
                    Until(() => !Gui.Find("^FileConflictForm$").Contains(window) && Revisions(Doc(doc)).Length == 1);
                    Assert.Equal("mine", File.ReadAllText(doc));
                    // keeping both of a document without an extension: theirs moves beside it
                    string notes = Save("notes", "mine");
                    CcdManager.Instance.DocSaveAndGo_Add(notes, Preview());
                    TheirRevision(Doc(notes), 2, "theirs");
                    string both = Resolve(client, notes, true, true);
                    Until(() => !Gui.Find("^FileConflictForm$").Contains(both) && Directory.GetDirectories(Docs).Any(d => System.Text.RegularExpressions.Regex.IsMatch(
                        File.ReadAllText(Path.Combine(d, "name")), "^" + System.Text.RegularExpressions.Regex.Escape(Device + "/" + notes) + @" \(Phone \d{14}\)$")));
                    // keeping theirs, the document closed: it gets theirs (the window then waits
                    // for the CCD's sync-back event)
                    TheirRevision(Doc(doc), 4, "theirs at last");
                    Resolve(client, doc, false, true, true);
                    Until(() => File.ReadAllText(doc) == "theirs at last");
                    Assert.Equal(new[] { "4" }, Revisions(Doc(doc)));
                });
        }

        [Fact]
        public void ClosedDocument_GetsTheRevisionAnotherDeviceSaved()
        {
            using (var m = new Machine())
                InClient(m, () =>
                {
                    Online();
                    SignIn();
                    string doc = Save("plan.docx", "mine");
                    CcdManager.Instance.DocSaveAndGo_Add(doc, "");
                    TheirRevision(Doc(doc), 2, "theirs");
                    File.Delete(Path.Combine(Doc(doc), "1"));
                    Client()(1535 + 245, doc, "");
                    Until(() => File.ReadAllText(doc) == "theirs");
                });
        }

        [Fact]
        public void PicStreamDatasetChange_ShowsTheSyncingIconUntilItsSyncCompletes()
        {
            using (var m = new Machine())
                InClient(m, () =>
                {
                    SignIn();
                    Directory.CreateDirectory(Path.Combine(Cloud, "datasets", User.ToString()));
                    File.WriteAllText(Path.Combine(Cloud, "datasets", User.ToString(), "11"), "PicStream");
                    File.WriteAllText(Path.Combine(Cloud, "datasets", User.ToString(), "12"), "Docs");
                    var tray = new TrayIcon(new System.ComponentModel.Container());
                    CcdManager.Instance.OnDatasetContentChange(new DatasetContentChangeData { datasetId = 12 });
                    Assert.Equal(StatusIcon.Connected, tray.GetStatusIcon());
                    CcdManager.Instance.OnDatasetContentChange(new DatasetContentChangeData { datasetId = 11 });
                    Assert.Equal(StatusIcon.Uploading, tray.GetStatusIcon());
                    CcdManager.Instance.OnDatasetSyncComplete(new DatasetSyncCompleteData { datasetId = 11 });
                    Assert.Equal(StatusIcon.Connected, tray.GetStatusIcon());
                    tray.Dispose();
                });
        }
    }
}
