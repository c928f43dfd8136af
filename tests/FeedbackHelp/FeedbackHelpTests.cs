/*
 * End-to-end tests of pellelia.exe's help and feedback windows, driven through the real desktop.
 * Web sets up the site each test talks to: either a server on a free port serving files written
 * under its folder, or only a recorded address on which nothing listens. It also keeps a log of
 * the requests the server reports. Desktop waits for conditions, types text with xdotool and
 * counts the colours of a window area with ImageMagick. The tests write the site's pages first,
 * then start pellelia under a Machine. They then click by window title and pixel, and check
 * requests, log files and the uploads folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Tests.FeedbackHelp
{
    /// <summary>
    /// The web servers' stand-in (out/WebServer) on a free port of this machine, its folder in the
    /// machine's; the programs run.sh starts reach it through AOP_WEB. Not started, its address is
    /// a closed port: the sites cannot be reached.
    /// </summary>
    sealed class Web : IDisposable
    {
        /// <summary>
        /// Full path of the site's folder inside the machine's folder; the same path is exported as
        /// AOP_WEB, so files written here are what the started programs see.
        /// </summary>
        public readonly string Dir;
        /// <summary>
        /// One line per request the server reports, each ending in a newline, so tests can split on
        /// '\n' and count lines; it only grows, so a count taken before an action tells new
        /// requests from old ones.
        /// </summary>
        public string Requests = "";

        public Web(Machine m, bool running = true)
        {
            // Binding port 0 lets the system pick a free port, which is read back from the local
            // endpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The listener is stopped so that the port is free again for the server, or left
            // closed when the server is not started.
            listener.Stop();
            Dir = Directory.CreateDirectory(Path.Combine(m.Dir, "web")).FullName;
            // Set before the program under test starts, since a started process takes its
            // environment from this one.
            Environment.SetEnvironmentVariable("AOP_WEB", Dir);
            if (!running)
            {
                // With no server, only the address file is written, so a program that reads it
                // connects to a port nothing listens on and its requests fail.
                File.WriteAllText(Path.Combine(Dir, "address"), "127.0.0.1:" + port);
                return;
            }
            // The callback may run while a test reads Requests, so each append is taken under a
            // lock on this object.
            Machine.StartWeb(line => { lock (this) Requests += line + "\n"; }, port.ToString(), Dir);
        }

        /// <summary>A file of the site, e.g. faq/en/10.Portal/1.Accounts/11.How do I sign in.html.</summary>
        public void Page(string path, string text)
        {
            // Creates every folder the path names first, so nested category folders need no
            // separate setup.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Dir, path)));
            File.WriteAllText(Path.Combine(Dir, path), text);
        }

        /// <summary>The server ends with its machine, whose folder its command line names.</summary>
        public void Dispose() => Environment.SetEnvironmentVariable("AOP_WEB", null);
    }

    /// <summary>What Gui lacks here: waiting for a condition, typing, and how a window looks.</summary>
    static class Desktop
    {
        public static void Until(Func<bool> condition, string what, int seconds = 60)
        {
            // Checks the condition first, then sleeps 300 ms between checks: a condition already
            // met costs no wait, and 60 seconds allow about 200 checks. A check that is still
            // false once the deadline has passed throws a TimeoutException naming what was
            // awaited.
            for (DateTime end = DateTime.Now.AddSeconds(seconds); !condition(); Thread.Sleep(300))
                if (DateTime.Now > end)
                    throw new TimeoutException("no " + what);
        }

        static string Shell(string command)
        {
            // The command goes to sh -c inside double quotes, so callers put single quotes inside
            // it, as Type does.
            var p = Process.Start(new ProcessStartInfo("sh", "-c \"" + command + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            // Trimmed so that the trailing newline does not break int.Parse in Colours.
            return output.Trim();
        }

        /// <summary>
        /// Types into the focused window with 20 ms between keys; the text is wrapped in single
        /// quotes for the shell.
        /// </summary>
        public static void Type(string text) => Shell("xdotool type --delay 20 '" + text + "'");

        /// <summary>How many colours the rectangle at (x, y) of the window with that text shows.</summary>
        public static int Colours(string text, int x, int y, int width, int height)
            => int.Parse(Shell("import -window " + Gui.Wait(text) + " -crop " + width + "x" + height + "+" + x + "+" + y + " +repage png:- | identify -format %k -"));
    }

    public class FeedbackHelpTests
    {
        /// <summary>
        /// Path of the program, relative to what Machine.Start and Machine.Run resolve.
        /// </summary>
        const string Pellelia = "pellelia/pellelia.exe";

        /// <summary>
        /// Joins every rotated file of one log, e.g. faq.10.log.*, so a line is found whichever
        /// file it landed in.
        /// </summary>
        static string Log(Machine m, string name) => string.Concat(Directory.GetFiles(Path.Combine(m.Dir, "home/.local/share/AOP SDK/alririo infra/alririo/SyncAgent/logs"), name + ".log.*").Select(File.ReadAllText));

        /// <summary>Whether the help window's tree draws something in row `row` (50 pixels a row).</summary>
        static bool RowShows(int row) => Desktop.Colours("^HelpForm$", 55, 100 + 50 * row, 45, 50) > 1;

        /// <summary>
        /// Serves the portal's department 10 with two categories and one answer in each; each path
        /// segment starts with the number before its name.
        /// </summary>
        static Web Faq(Machine m)
        {
            var web = new Web(m);
            web.Page("faq/en/10.Alririo Portal/1.Getting started/11.What is Alririo Portal.html", "<p>A portal</p>");
            web.Page("faq/en/10.Alririo Portal/2.Accounts/21.How do I sign in.html", "<p>Sign in</p>");
            return web;
        }

        /// <summary>
        /// The portal's two categories fill rows 0 and 1. Clicking at y 175 falls in row 1 (150–200
        /// px), which is Accounts, the second category. Opening the page an answer links to checks
        /// the network first.
        /// </summary>
        [Fact]
        public void Faq_ListsTheSitesCategories_AndAnAnswerOfTheOneClicked()
        {
            using (var m = new Machine())
            using (Web web = Faq(m))
            {
                m.Start(Pellelia, "faq", "Alririo Portal", "10");
                Gui.Wait("^Alririo Portal Help $");
                Desktop.Until(() => RowShows(1), "the categories");
                Assert.False(RowShows(2));
                Gui.Click("^HelpForm$", 60, 175);
                // The click must lead to a site request for category 2, page 1, not just redraw
                // the tree.
                Desktop.Until(() => web.Requests.Contains("categoryid=2&page=1"), "the answers of Accounts");
                Desktop.Until(() => RowShows(2), "the answer");
                // The log must also name the query for Accounts.
                Assert.Contains("[Help] GetSecondFAQ Accounts", Log(m, "faq.10"));
                // the answer opens the site's page: the network is checked first
                int checks = web.Requests.Split('\n').Count(l => l.EndsWith("ncsi.txt"));
                // y 225 is row 2, where Accounts' single answer appeared.
                Gui.Click("^HelpForm$", 80, 225);
                Desktop.Until(() => web.Requests.Split('\n').Count(l => l.EndsWith("ncsi.txt")) > checks, "the answer's page");
            }
        }

        /// <summary>
        /// Department 40 has three categories, in rows 0–2; Share has twelve answers, more than one
        /// page holds.
        /// </summary>
        [Fact]
        public void Faq_AskedThreeTimesInOneWindow_ShowsEachAnswerFromTheSite()
        {
            using (var m = new Machine())
            using (var web = new Web(m))
            {
                string docs = "faq/en/40.Alririo Docs/";
                web.Page(docs + "1.Start/11.What is Docs.html", "<p>Docs</p>");
                web.Page(docs + "2.Sync/21.How does sync work.html", "<p>Sync</p>");
                for (int i = 1; i <= 12; i++)
                    web.Page(docs + "3.Share/" + (300 + i) + ".Share question " + i + ".html", "<p>Share</p>");
                m.Start(Pellelia, "faq", "Alririo Docs", "40");
                Gui.Wait("^Alririo Docs Help $");
                // Row 2 drawing means all three categories are in.
                Desktop.Until(() => RowShows(2), "the categories");
                // a query shows its waiting box over the tree until its answers are in
                Gui.Click("^HelpForm$", 60, 125);
                Desktop.Until(() => !Gui.Shows("^Waiting") && RowShows(3), "the answer of Start");
                // Share's twelve answers come ten a page: they show once the second page is in
                Gui.Click("^HelpForm$", 60, 275);
                Desktop.Until(() => web.Requests.Contains("categoryid=3&page=2"), "the second page of Share");
                // Row 7 lies four rows below Share, so it draws only once several of Share's
                // answers are listed.
                Desktop.Until(() => !Gui.Shows("^Waiting") && RowShows(7), "the answers of Share");
                // Every answer came from the site, so the log never mentions the offline content.
                Assert.DoesNotContain("show offlie content", Log(m, "faq.40"));
            }
        }

        /// <summary>
        /// With no server, the program falls back to its own pages.
        /// </summary>
        [Fact]
        public void Faq_ShowsTheOfflineContent_WhenTheSiteCannotBeReached()
        {
            using (var m = new Machine())
            using (new Web(m, running: false))
            {
                m.Start(Pellelia, "faq", "Alririo Portal", "10");
                Gui.Wait("^Alririo Portal Help $");
                // three offline pages for the portal (department 10)
                Desktop.Until(() => RowShows(2), "the offline pages");
                Assert.False(RowShows(3));
                Assert.Contains("show offlie content", Log(m, "faq.10"));
            }
        }

        /// <summary>
        /// The site has pages only for department 10, so asking for 99 must end in the error
        /// window.
        /// </summary>
        [Fact]
        public void Faq_ForADepartmentTheSiteRefuses_ShowsTheError()
        {
            using (var m = new Machine())
            using (Faq(m))
            {
                m.Start(Pellelia, "faq", "Alririo Portal", "99");
                Gui.Wait("^Unexpected Error");
            }
        }

        /// <summary>
        /// A second run with the same arguments exits with 0 and leaves one help window. The log
        /// holds a single start line, so the second run never started the help itself.
        /// </summary>
        [Fact]
        public void Faq_ForTheItemAlreadyOpen_OpensNoSecondWindow()
        {
            using (var m = new Machine())
            using (Web web = Faq(m))
            {
                m.Start(Pellelia, "faq", "Alririo Portal", "10");
                Gui.Wait("^Alririo Portal Help $");
                Assert.Equal(0, m.Run(Pellelia, "faq", "Alririo Portal", "10"));
                Assert.Single(Gui.Find("^Alririo Portal Help $"));
                Assert.Single(Log(m, "faq.10").Split('\n'), l => l.Contains("[Help] start category"));
            }
        }

        [Fact]
        public void File_OpensTheUserGuide_WithTheDesktopsOpener()
        {
            using (var m = new Machine())
            {
                // the desktop's opener: a stand-in that notes what it is given
                string bin = Directory.CreateDirectory(Path.Combine(m.Dir, "bin")).FullName;
                // The script overwrites 'opened' with its arguments, so the file holds exactly
                // what the program asked to open.
                File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$@\" > '" + bin + "/opened'\n");
                // Without execute permission the script would not be found as a command on PATH.
                Process.Start("chmod", "+x '" + bin + "/xdg-open'").WaitForExit();
                string path = Environment.GetEnvironmentVariable("PATH");
                // Prepending bin makes this script win over any real xdg-open for the program
                // started below.
                Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                try
                {
                    Assert.Equal(0, m.Run(Pellelia, "file"));
                }
                finally
                {
                    // Restored in finally, so later tests never inherit the script even if the run
                    // fails.
                    Environment.SetEnvironmentVariable("PATH", path);
                }
                // The user guide's English PDF, under the build output that Machine.Root names.
                Assert.Equal(Path.Combine(Machine.Root, "out/pellelia/SetupFile/Setup-en.pdf"), File.ReadAllText(Path.Combine(bin, "opened")).Trim());
            }
        }

        /// <summary>The feedback form of `pellelia.exe feedback`, with today's app log where the form collects it.</summary>
        static Process OpenFeedback(Machine m)
        {
            // Creates the app log folder the form reads, with parent folders.
            string logs = Directory.CreateDirectory(Path.Combine(m.Dir, "home/.local/share/clear.fi/AlririoCloud/SyncAgent/logs/app")).FullName;
            // Named after today's date (yyyyMMdd, e.g. App.log.20240101), since the form gathers
            // today's log.
            File.WriteAllText(Path.Combine(logs, "App.log." + DateTime.Now.ToString("yyyyMMdd")), "what the portal did today\n");
            // The returned process lets a test wait for the form to end and read its exit code.
            Process feedback = m.Start(Pellelia, "feedback");
            Gui.Wait("^Please tell us about the problems$");
            return feedback;
        }

        /// <summary>
        /// Each upload the server receives is a subfolder of uploads; no uploads folder counts as
        /// no upload rather than an error.
        /// </summary>
        static string[] Uploads(Web web) => Directory.Exists(Path.Combine(web.Dir, "uploads")) ? Directory.GetDirectories(Path.Combine(web.Dir, "uploads")) : new string[0];

        [Fact]
        public void Feedback_WithAComment_ArrivesWithTheZippedLogs_AndTheFormSaysSo_AndOKEndsIt()
        {
            using (var m = new Machine())
            using (var web = new Web(m))
            {
                Process feedback = OpenFeedback(m);
                // The click at (40, 60) of the form gives the comment box the focus before typing.
                Gui.Click("^Please tell us about the problems$", 40, 60);
                Desktop.Type("Sync stops after sign in");
                Gui.Click("^SUBMIT$");
                Gui.Wait("^Upload AlririoCloud log successfully!$");
                // Exactly one upload must have arrived.
                string upload = Assert.Single(Uploads(web));
                Assert.Contains("Description:\nSync stops after sign in", File.ReadAllText(Path.Combine(upload, "description")));
                // Read as text: a zip starts with the "PK" signature and stores entry names
                // uncompressed, so the log's entry name can be found in it.
                string zip = File.ReadAllText(Path.Combine(upload, "acercloud_log.zip"));
                Assert.StartsWith("PK", zip);
                Assert.Contains("AlririoCloud/App.log." + DateTime.Now.ToString("yyyyMMdd"), zip);
                Gui.Click("^OK$");
                // Up to 60 seconds for the form to end after OK.
                Assert.True(feedback.WaitForExit(60000), "the feedback does not end");
                Assert.Equal(0, feedback.ExitCode);
            }
        }

        [Fact]
        public void Feedback_WithAnEmptyComment_SubmitStaysDisabled()
        {
            using (var m = new Machine())
            using (var web = new Web(m))
            {
                OpenFeedback(m);
                // Submit is clicked both before and after the empty comment box has the focus.
                Gui.Click("^SUBMIT$");
                Gui.Click("^Please tell us about the problems$", 40, 60);
                Gui.Click("^SUBMIT$");
                // Gives an upload time to arrive, if one were sent, before the check that none
                // did.
                Thread.Sleep(3000);
                Assert.Empty(Uploads(web));
                Assert.True(Gui.Shows("^Please tell us about the problems$"));
            }
        }

        [Fact]
        public void Feedback_WhenTheUploadFails_TheFormSaysSo()
        {
            // With no server, the upload has nowhere to go.
            using (var m = new Machine())
            using (new Web(m, running: false))
            {
                OpenFeedback(m);
                Gui.Click("^Please tell us about the problems$", 40, 60);
                Desktop.Type("Sync stops after sign in");
                Gui.Click("^SUBMIT$");
                Gui.Wait("^Fail to upload AlririoCloud log.$");
            }
        }
    }
}
