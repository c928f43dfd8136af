using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests.MainWindow
{
    /// <summary>
    /// The main window of pellelia.exe for ann@example.com, signed in on this PC ("thispc") with a
    /// second linked device, an Android tablet. The account is put in the CCD stand-in's files as its
    /// sign-in leaves them.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// The path under out that Machine.Start runs through run.sh.
        /// </summary>
        const string Pellelia = "pellelia/pellelia.exe";

        static string SyncAgent(Machine m) => Path.Combine(m.Dir, "home/.local/share/clear.fi/AlririoCloud/SyncAgent");

        /// <summary>
        /// Writes the files a finished sign-in leaves: one user, two devices, and a CCD state
        /// naming device 101 as this machine. That is why results for this PC are looked for in
        /// cloud/devices/101. ccd is appended as-is after the state's last line, so each extra
        /// setting must end with a newline, e.g. "cameraRoll=1\n".
        /// </summary>
        internal static void SignedIn(Machine m, string ccd = "")
        {
            string dir = SyncAgent(m);
            // CreateDirectory does nothing for folders that exist, so a test may add more files,
            // such as a third device, after this call.
            foreach (string sub in new[] { "cloud/users", "cloud/devices", "ccd" }) Directory.CreateDirectory(Path.Combine(dir, sub));
            // The session is the password's SHA-1 hash as uppercase hex with BitConverter's dashes
            // removed, 40 characters in all.
            string session = BitConverter.ToString(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes("secret1"))).Replace("-", "");
            File.WriteAllText(Path.Combine(dir, "cloud/users/ann@example.com"), "id=77\npassword=secret1\nfirstName=Ann\nvalidated=1\neula=1\n");
            File.WriteAllText(Path.Combine(dir, "cloud/devices/101"), "id=101\nuser=ann@example.com\nname=thispc\nclass=Notebook\nos=Linux\nonline=2\n");
            File.WriteAllText(Path.Combine(dir, "cloud/devices/102"), "id=102\nuser=ann@example.com\nname=Kitchen Tablet\nclass=Tablet\nos=Android 4.2\nandroid=1\nonline=1\n");
            File.WriteAllText(Path.Combine(dir, "ccd/state"), "user=ann@example.com\nuserId=77\nsession=" + session + "\ndeviceId=101\n" + ccd);
            // The language setting gives the English window texts that the tests search for.
            File.WriteAllText(Path.Combine(dir, "settings.txt"), "Language=en\nUserName=ann@example.com\nShowNotify=True\n");
        }

        /// <summary>
        /// Polls condition up to 100 times, 300 ms apart, so for about 30 seconds plus the time the
        /// checks take. It then fails the assertion with what as its message.
        /// </summary>
        internal static void Until(Func<bool> condition, string what = null)
        {
            // a file read while the program writes or removes it is read again; what was met is
            // not read once more, when the program may be rewriting it
            bool met = false;
            for (int i = 0; i < 100 && !met; i++)
            {
                // FileNotFoundException and DirectoryNotFoundException are IOExceptions, so a file
                // or log folder not yet made counts as not met. Other exceptions escape at once.
                try { met = condition(); } catch (IOException) { }
                if (!met) Thread.Sleep(300);
            }
            Assert.True(met, what);
        }

        /// <summary>
        /// Throws FileNotFoundException until the program first writes the ini, which is why
        /// callers wrap it in Until.
        /// </summary>
        static string Ini(Machine m) => File.ReadAllText(Path.Combine(m.Dir, "home/.local/share/clear.fi/RaldaVelInfo.ini"));

        /// <summary>Opens the control panel tab once the main window has loaded.</summary>
        static void ControlPanel()
        {
            // The device count label shows once the main window has loaded both devices; a tab
            // click before that could be lost.
            Gui.Wait(@"^Devices:\(2\)");
            // Clicks (100, 12) inside the tab's window, and clicks again up to three more times
            // while the sync page's text has not shown.
            Gui.ClickUntil("^Control Panel$", "^Select items to sync or share with the cloud.$", 100, 12);
        }

        [Fact]
        public void DeviceManager_ShowsTheLinkedDevicesWithNameAndPlatform()
        {
            using (var m = new Machine())
            {
                SignedIn(m);
                m.Start(Pellelia);
                Gui.Wait(@"^Devices:\(2\)");
                Gui.Wait("^thispc$");
                // The pattern matches any window text that starts with those letters. Selecting
                // the tablet's entry makes its full name and platform show.
                Gui.Click("^Kitchen Ta", 20, 5);
                Gui.Wait("^Kitchen Tablet$");
                Gui.Wait("^Android 4.2$");
            }
        }

        [Fact]
        public void DeviceManager_UnlinksTheOtherDevice()
        {
            using (var m = new Machine())
            {
                SignedIn(m);
                m.Start(Pellelia);
                Gui.Wait(@"^Devices:\(2\)");
                Gui.Click("^Kitchen Ta", 20, 5);
                Gui.Click("Unlink$", 30, 10);
                // Unlink asks in a message box; Return accepts its default button.
                Gui.Key(Gui.Wait("^Alririo PortalMessageBox$"), "Return");
                Gui.Wait(@"^Devices:\(1\)");
                Assert.False(File.Exists(Path.Combine(SyncAgent(m), "cloud/devices/102")));
                Assert.True(File.Exists(Path.Combine(SyncAgent(m), "cloud/devices/101")));
            }
        }

        [Fact]
        public void ControlPanel_ApplyTurnsPicStreamOnInTheCcdAndTheIniFile()
        {
            using (var m = new Machine())
            {
                SignedIn(m);
                m.Start(Pellelia);
                ControlPanel();
                // A negative x lands 70 pixels left of the label's own window.
                Gui.Click("^PicStream$", -70, 8);
                Gui.Click("^Apply$", 30, 10);
                // Apply writes to two places, the CCD state and a per-account ini key, and each is
                // polled on its own.
                Until(() => File.ReadAllText(Path.Combine(SyncAgent(m), "ccd/state")).Contains("cameraRoll=1"), "the CCD keeps PicStream on");
                Until(() => Ini(m).Contains("PicStream_ann@example.com=True"), "the ini file keeps PicStream on");
            }
        }

        [Fact]
        public void ControlPanel_CloudPcTakesAClickOnceTheTabIsOpen_AndApplyMakesThisPcTheCloudPc()
        {
            using (var m = new Machine())
            {
                SignedIn(m);
                m.Start(Pellelia);
                ControlPanel();
                Gui.Click("^Make this PC the Cloud PC$", -70, 8);
                Gui.Click("^Apply$", 30, 10);
                // psn=1 must appear in device 101's file, the device the CCD state names as this
                // machine.
                Until(() => File.ReadAllText(Path.Combine(SyncAgent(m), "cloud/devices/101")).Contains("psn=1"), "this PC is the cloud PC");
                Until(() => Ini(m).Contains("Cloud_ann@example.com=True"), "the ini file keeps the cloud PC on");
            }
        }

        [Fact]
        public void FirstRun_ShowsTheTutorial_WhoseExpressSetupTurnsTheServicesOn()
        {
            using (var m = new Machine())
            {
                SignedIn(m);
                // the first run the installer leaves
                RegistryValue(m, HKCU, "Software/OEM/AlririoCloud", "FirstRun", "string", "1");
                m.Start(Pellelia);
                Gui.Wait("^Select setup type to enable AlririoCloud service$");
                // Next on the first page, with the setup type left as it shows, ends the tutorial
                // and turns the services on.
                Gui.Click("^Next$", 30, 10);
                Until(() => File.ReadAllText(Path.Combine(SyncAgent(m), "ccd/state")).Contains("cameraRoll=1"), "the CCD keeps PicStream on");
                Until(() => Ini(m).Contains("RemoteFiles_ann@example.com=True"), "the ini file keeps Remote Files on");
                Assert.False(Gui.Shows("^Select setup type to enable AlririoCloud service$"));
            }
        }

        [Fact]
        public void FirstRun_CustomizedSetupsCloudPcChoice_MakesThisPcTheCloudPc()
        {
            using (var m = new Machine())
            {
                SignedIn(m);
                // a third device is the cloud PC, so the tutorial asks
                File.WriteAllText(Path.Combine(SyncAgent(m), "cloud/devices/103"), "id=103\nuser=ann@example.com\nname=Den PC\nclass=Desktop\nos=Windows 8\nonline=1\nstorageNode=1\npsn=1\n");
                RegistryValue(m, HKCU, "Software/OEM/AlririoCloud", "FirstRun", "string", "1");
                m.Start(Pellelia);
                Gui.Wait("^Select setup type to enable AlririoCloud service$");
                // Every page's button has the same text, so each ClickUntil waits for the next
                // page's own text before the following click.
                Gui.Click("^Customized Setup$", 20, 8);
                Gui.ClickUntil("^Next$", "^Enable PicStream$", 30, 10);
                Gui.ClickUntil("^Next$", "^Use this PC as the Cloud PC$", 30, 10);
                // Ticks the cloud PC choice on its page before moving on.
                Gui.Click("^Use this PC as the Cloud PC$", 20, 8);
                Gui.ClickUntil("^Next$", "^AlririoCloud Docs$", 30, 10);
                Gui.ClickUntil("^Next$", "^Remote Files$", 30, 10);
                // The last Next ends the tutorial, and the choices are then polled in the device
                // file and the ini.
                Gui.Click("^Next$", 30, 10);
                Until(() => File.ReadAllText(Path.Combine(SyncAgent(m), "cloud/devices/101")).Contains("psn=1"), "this PC is the cloud PC");
                Until(() => Ini(m).Contains("Cloud_ann@example.com=True"), "the ini file keeps the cloud PC on");
            }
        }

        [Fact]
        public void ResetSettings_ReadsTheCcdsSettingsBack()
        {
            using (var m = new Machine())
            {
                // The state starts with cameraRoll=1, and the ini keys the program writes back
                // must follow it: that one True, remote files False.
                SignedIn(m, "cameraRoll=1\n");
                m.Start(Pellelia);
                Gui.Wait(@"^Devices:\(2\)");
                Until(() => Ini(m).Contains("PicStream_ann@example.com=True") && Ini(m).Contains("RemoteFiles_ann@example.com=False"), "the settings read back");
            }
        }

        [Fact]
        public void ControlPanel_IoacOnAMachineWhoseAdapterIsNotReady_ShowsTheUnavailableBalloon()
        {
            using (var m = new Machine())
            {
                SignedIn(m);
                // The IOAC diagnosis found one LAN adapter, with an error.
                RegistryValue(m, HKLM, "SOFTWARE/OEM/AlririoCloud", "LAN", "string", "0;");
                m.Start(Pellelia);
                ControlPanel();
                Gui.Click("^Allow other devices to use AlririoCloud Remote Files", -70, 8);
                Gui.Click("^Enable Alririo Always Connect$", -70, 8);
                // The balloon is matched by the start of its text only.
                Gui.Wait("^Always connected feature is unavailable in this environment");
            }
        }

        [Fact]
        public void ControlPanel_IoacOnAMachineWhoseAdapterIsReady_TurnsOnInTheCcd()
        {
            using (var m = new Machine())
            {
                SignedIn(m);
                // The IOAC diagnosis found one LAN adapter, without an error.
                string key = Directory.CreateDirectory(Path.Combine(m.Dir, HKLM + "software/oem/alririocloud")).FullName;
                File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"LAN\" type=\"string\">1;</value><value name=\"LanErrorCode\" type=\"string\">0;</value></values>");
                m.Start(Pellelia);
                ControlPanel();
                Gui.Click("^Allow other devices to use AlririoCloud Remote Files", -70, 8);
                Gui.Click("^Enable Alririo Always Connect$", -70, 8);
                string logs = Path.Combine(m.Dir, "home/.local/share/AOP SDK/alririo infra/alririo/SyncAgent/logs");
                // Joins every App.log.* file, so a line is found whichever of them holds it.
                Func<string> log = () => string.Concat(Directory.GetFiles(logs, "App.log.*").Select(File.ReadAllText));
                Until(() => log().Contains("Is Ioac ready: True"), "the adapter reads ready");
                // Apply is clicked only after the log shows the readiness check, so the applied
                // state can be told apart from it.
                Gui.Click("^Apply$", 30, 10);
                Until(() => log().Contains("Is Ioac check: True"), "the control panel keeps IOAC on once applied");
                // Read without Until, once the log has shown the applied setting.
                Assert.Contains("ioac=1", File.ReadAllText(Path.Combine(SyncAgent(m), "ccd/state")));
            }
        }

        /// <summary>
        /// Opens the tray icon's menu in a tray (trayer, at the display's top right corner) and
        /// clicks its item'th item.
        /// </summary>
        static void TrayMenu(int item)
        {
            // xdotool prints the width and height separated by a space; the first is the width.
            string size = Sh("xdotool getdisplaygeometry");
            int width = int.Parse(size.Split(' ')[0]);
            // Right-clicks 20 pixels from the right edge, waits 1.5 s for the menu, then clicks
            // 250 pixels from the edge at 28 + 22 × item. On a display 1280 wide, item 3 is
            // clicked at (1030, 94).
            Sh("xdotool mousemove " + (width - 20) + " 16 click 3 sleep 1.5 mousemove " + (width - 250) + " " + (28 + 22 * item) + " click 1");
        }

        internal static string Sh(string command)
        {
            // The command goes to sh -c inside single quotes, so it must contain none itself.
            var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("sh", "-c '" + command + "'") { UseShellExecute = false, RedirectStandardOutput = true });
            // All output is read before waiting, so a full pipe cannot hold the process up.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        /// <summary>pellelia.exe for the signed-in account (or as start starts it) with its icon in a
        /// tray; the item'th item of the icon's menu clicked once the main window shows and ready
        /// has run.</summary>
        static void ClickTrayMenu(Machine m, int item, Action start = null, Action ready = null)
        {
            // a tray that starts while the last one still holds the display's tray gives up: started again
            System.Diagnostics.Process trayer = null;
            // The first pass starts trayer. Each later pass runs only if the last one exited
            // within a second, up to 10 starts. A trayer still running after a second ends the
            // loop.
            for (int i = 0; i < 10 && (trayer == null || trayer.WaitForExit(1000)); i++)
                trayer = System.Diagnostics.Process.Start("trayer", "--edge top --align right --widthtype pixel --width 100 --height 24");
            try
            {
                (start ?? (() => { SignedIn(m); m.Start(Pellelia); }))();
                Gui.Wait(@"^Devices:\(2\)");
                Thread.Sleep(1000);
                ready?.Invoke();
                TrayMenu(item);
            }
            finally
            {
                // the next tray can only start once this one has let go of the display's tray
                if (!trayer.HasExited) trayer.Kill();
                trayer.WaitForExit();
            }
        }

        /// <summary>pellelia.exe for the signed-in account, the desktop's opener a stand-in that
        /// notes what it is given in the file this returns.</summary>
        static string StartWithOpener(Machine m)
        {
            // bin lies inside the machine's folder, so Dispose deletes it along with the rest.
            string bin = Directory.CreateDirectory(Path.Combine(m.Dir, "bin")).FullName, path = Environment.GetEnvironmentVariable("PATH");
            // The stub appends its arguments, one line per call, to bin/opened. That file exists
            // only after the first call, so tests poll for it.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$@\" >> '" + bin + "/opened'\n");
            Sh("chmod +x " + bin + "/xdg-open");
            // The change is made in this test process, so the process started next inherits PATH
            // with bin first.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                SignedIn(m);
                m.Start(Pellelia);
            }
            finally
            {
                // Restored in finally, so later starts see the old PATH even when the start
                // throws.
                Environment.SetEnvironmentVariable("PATH", path);
            }
            return Path.Combine(bin, "opened");
        }

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, long[] xevent);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

        /// <summary>Closes the window as a desktop's close button does (WM_DELETE_WINDOW).</summary>
        static void Close(string window)
        {
            // A null name opens the display that DISPLAY names, on a connection of its own.
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            var xevent = new long[24]; // XClientMessageEvent: type, serial, send_event, display, window, message_type, format, data.l[5]
            // 33 is X11's ClientMessage type. The slots then filled are the window, WM_PROTOCOLS
            // as message type, format 32, and WM_DELETE_WINDOW as the first data long; serial,
            // send_event and display stay 0.
            xevent[0] = 33;
            // xdotool prints window ids in decimal.
            xevent[4] = long.Parse(window);
            xevent[5] = (long)XInternAtom(display, "WM_PROTOCOLS", false);
            xevent[6] = 32;
            xevent[7] = (long)XInternAtom(display, "WM_DELETE_WINDOW", false);
            // With an empty event mask, X delivers the event to the client that created the
            // window.
            XSendEvent(display, new IntPtr(xevent[4]), false, IntPtr.Zero, xevent);
            // XCloseDisplay flushes the queued request before the connection closes.
            XCloseDisplay(display);
        }

        [Fact]
        public void TrayMenu_Open_ShowsTheClosedMainWindowAgain()
        {
            using (var m = new Machine())
            {
                // ready runs once the main window shows. It closes the window and waits for its
                // label to go before item 0 is clicked.
                ClickTrayMenu(m, 0, ready: () =>
                {
                    Close(Gui.Wait("^Alririo Portal$"));
                    Until(() => !Gui.Shows(@"^Devices:\(2\)"), "the main window closes");
                });
                // The label showing again means item 0 brought the window back.
                Gui.Wait(@"^Devices:\(2\)");
            }
        }

        [Fact]
        public void TrayMenu_Website_OpensTheCloudsSite()
        {
            using (var m = new Machine())
            {
                string opened = null;
                // This start records the stub's output path in opened before Until reads it.
                ClickTrayMenu(m, 1, () => opened = StartWithOpener(m));
                Until(() => File.Exists(opened), "the site opened");
                // The opener's one argument line, trimmed of its newline, must be the site's
                // address.
                Assert.Equal("https://www.pc-odm.cloudvendor.example", File.ReadAllText(opened).Trim());
            }
        }

        [Fact]
        public void TrayMenu_CheckForUpdates_OpensTheUpdater()
        {
            using (var m = new Machine())
            {
                // The items these tests click are, from 0: open, website, tour, updates, feedback,
                // help, about.
                ClickTrayMenu(m, 3);
                Gui.Wait("^AlririoCloud Software Update$");
            }
        }

        [Fact]
        public void TrayMenu_Feedback_OpensTheFeedbackForm()
        {
            using (var m = new Machine())
            {
                ClickTrayMenu(m, 4);
                Gui.Wait("^Please tell us about the problems$");
            }
        }

        [Fact]
        public void TrayMenu_Help_OpensThePortalsHelp()
        {
            using (var m = new Machine())
            {
                ClickTrayMenu(m, 5);
                // The pattern keeps the trailing space of the help window's title.
                Gui.Wait("^Alririo Portal Help $");
            }
        }

        [Fact]
        public void ControlPanel_FolderButtons_OpenThePicStreamAndUploadsFolders()
        {
            using (var m = new Machine())
            {
                // The opener is swapped before the program starts, since the program inherits PATH
                // at its start.
                string opened = StartWithOpener(m);
                ControlPanel();
                Gui.Click("^Browse$", 20, 8);
                Gui.Click("^Browse Uploads$", 20, 8);
                // Waits for two lines, one per button; their order is not asserted, as each folder
                // is checked with Contains.
                Until(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 2, "both folders opened");
                Assert.Contains(Path.Combine(m.Dir, "PicStream"), File.ReadAllLines(opened));
                Assert.Contains(Path.Combine(m.Dir, "Mobile Uploads"), File.ReadAllLines(opened));
            }
        }

        [Fact]
        public void TrayMenu_About_ShowsTheVersionBox()
        {
            using (var m = new Machine())
            {
                ClickTrayMenu(m, 6);
                Gui.Wait("^About AlririoCloud$");
            }
        }

        [Fact]
        public void TrayMenu_Tour_ShowsTheExperienceTourOverTheMainWindow()
        {
            using (var m = new Machine())
            {
                ClickTrayMenu(m, 2);
                Gui.Wait("^Set up later$");
                Assert.True(Gui.Shows("^Next$"));
            }
        }

        [Fact]
        public void TrayMenu_Tour_PicStreamsPhotoTaken_LetsItGoOnToTheCheck()
        {
            using (var m = new Machine())
            {
                // PicStream on and a tablet linked: the PicStream tour starts at the mobile's sign-in;
                // its button (Continue, Next, Finish) is clicked by its window, as another tour's Next
                // lies off the screen
                ClickTrayMenu(m, 2, () => { SignedIn(m, "cameraRoll=1\n"); m.Start(Pellelia); });
                // ClickUntil returns the id of the Continue window, which is reused as the tour's
                // button while its text changes.
                string button = Gui.ClickUntil("^Set up later$", "^Continue$", 30, 10);
                // Two clicks two seconds apart on that same window move the tour on two steps.
                Sh("xdotool mousemove --sync --window " + button + " 30 10 click 1 sleep 2 click 1 sleep 2");
                Directory.CreateDirectory(Path.Combine(m.Dir, "home/Pictures"));
                string camera = Directory.CreateDirectory(Path.Combine(m.Dir, "PicStream/Camera")).FullName;
                using (var photo = new System.Drawing.Bitmap(40, 30))
                    photo.Save(Path.Combine(camera, "photo.png"), System.Drawing.Imaging.ImageFormat.Png);
                // Five seconds pass after the photo is saved, before the window is repainted.
                Thread.Sleep(5000);
                // the window hidden and shown again paints the tour once more
                string main = Gui.Wait("^Alririo Portal$");
                // The main window is unmapped and mapped again, then the button is clicked once
                // more.
                Sh("xdotool windowunmap --sync " + main + " sleep 1 windowmap --sync " + main + " sleep 2 mousemove --sync --window " + button + " 30 10 click 1");
                // The same window id must read Finish once the check page shows.
                Until(() => Sh("xdotool getwindowname " + button) == "Finish", "the photo's check shows");
            }
        }

        [Fact]
        public void RegisterProduct_WithTheReenteredPassword_RegistersWithTheService()
        {
            using (var m = new Machine())
            {
                SignedIn(m);
                // The brand value is seeded before the start.
                RegistryValue(m, HKLM, "Software/OEM/Metadata", "Brand", "string", "Alririo");
                m.Start(Pellelia);
                // Clicks (20, 26) inside the window whose text holds the not-registered notice,
                // until the password dialog shows.
                Gui.ClickUntil("has not been registered yet", "^PasswordChange$", 20, 26);
                // Types, 50 ms between keys, the same password SignedIn wrote, into the focused
                // dialog.
                Sh("xdotool type --delay 50 secret1");
                Gui.Click("^Register Product$", 20, 8);
                Gui.Wait("^Alririo PortalMessageBox$");
                Assert.True(File.Exists(Path.Combine(m.Dir, "home/.local/share/clear.fi/AlririoCloud/RaldaVel/RegisterSuccess.tag")));
                Assert.Contains("user=ann@example.com", File.ReadAllText(Directory.GetFiles(Path.Combine(SyncAgent(m), "cloud/registrations")).Single()));
            }
        }

        /// <summary>
        /// Folder prefixes under the machine's folder, the same ones Machine.Registry picks for
        /// "HKLM" and "HKCU". They end with a slash because RegistryValue joins them by
        /// concatenation.
        /// </summary>
        const string HKLM = "registry/LocalMachine/", HKCU = "home/.mono/registry/CurrentUser/";

        internal static void RegistryValue(Machine m, string hive, string key, string name, string type, string value)
        {
            // The key is lowercased so its folder matches Machine.Registry's lookup; keys given
            // here use slashes, which act as path separators.
            string dir = Directory.CreateDirectory(Path.Combine(m.Dir, hive + key.ToLowerInvariant())).FullName;
            // Replaces any values.xml in that folder with this single value. name and value are
            // inserted as they are, so they must hold no XML special characters.
            File.WriteAllText(Path.Combine(dir, "values.xml"), "<values><value name=\"" + name + "\" type=\"" + type + "\">" + value + "</value></values>");
        }

        [Fact]
        public void ControlPanel_ActivateEnablesTheOfficeAddInsTheRegistryHasOff()
        {
            using (var m = new Machine())
            {
                SignedIn(m);
                Directory.CreateDirectory(Path.Combine(m.Dir, "home/.local/share/clear.fi"));
                // The ini is seeded with the docs setting on for the account before the start.
                File.WriteAllText(Path.Combine(m.Dir, "home/.local/share/clear.fi/RaldaVelInfo.ini"), "[Settings]\nDocs_ann@example.com=True\n");
                RegistryValue(m, HKLM, "Software/Microsoft/Office/15.0/Word/InstallRoot", "Path", "string", "C:\\Office15\\");
                string[] addIns = { "Word/Addins/AlririoWordAddIn", "Excel/Addins/AlririoExcelAddIn", "PowerPoint/Addins/AlririoPowerPointAddIn" };
                // Each of the 3 add-ins, with and without the 64 suffix, in both hives starts at
                // LoadBehavior 2: 12 key files in all.
                foreach (string addIn in addIns)
                    foreach (string suffix in new[] { "", "64" })
                    {
                        RegistryValue(m, HKLM, "Software/Wow6432Node/Microsoft/Office/" + addIn + suffix, "LoadBehavior", "int", "2");
                        RegistryValue(m, HKCU, "Software/Microsoft/Office/" + addIn + suffix, "LoadBehavior", "int", "2");
                    }
                m.Start(Pellelia);
                ControlPanel();
                Gui.Click("^Activate$", 20, 8);
                // Machine.Registry returns text, so each value is compared with "3". The 64 keys
                // are checked in HKCU only.
                Until(() => addIns.All(a => m.Registry("HKCU", "Software/Microsoft/Office/" + a, "LoadBehavior") == "3"
                    && m.Registry("HKCU", "Software/Microsoft/Office/" + a + "64", "LoadBehavior") == "3"
                    && m.Registry("HKLM", "Software/Wow6432Node/Microsoft/Office/" + a, "LoadBehavior") == "3"), "the add-ins load at start-up");
            }
        }
    }
}
