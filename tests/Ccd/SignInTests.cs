using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Tests.Ccd
{
    /// <summary>
    /// pellelia.exe's sign-up, sign-in and sign-out on the CCD stand-in, driven as a person does:
    /// on an Alririo machine (so the welcome page offers Sign up) with the tray's debug items on.
    /// The mails the cloud sends are read from the stand-in's mailbox.
    /// </summary>
    public class SignInTests
    {
        const string Pellelia = "pellelia/pellelia.exe";
        const string Password = "Secret123";

        static void SetRegistry(Machine m, string dir, string name, string value)
        {
            Directory.CreateDirectory(Path.Combine(m.Dir, dir));
            File.WriteAllText(Path.Combine(m.Dir, dir, "values.xml"), "<values><value name=\"" + name + "\" type=\"string\">" + value + "</value></values>");
        }

        static Machine NewMachine()
        {
            var m = new Machine();
            SetRegistry(m, "registry/LocalMachine/software/oem/metadata", "Brand", "Alririo");
            SetRegistry(m, "home/.mono/registry/CurrentUser/software/oem/alririocloud", "Debug", "1");
            return m;
        }

        static string Cloud(Machine m, params string[] path)
        {
            return Path.Combine(m.Dir, "home/.local/share/clear.fi/AlririoCloud/SyncAgent/cloud", Path.Combine(path));
        }

        static void Xdotool(string args)
        {
            Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }).WaitForExit();
            Thread.Sleep(300);
        }

        /// <summary>Clicks the text box under the label with that text and types into it.</summary>
        static void Fill(string label, string text)
        {
            Gui.Click(label, 20, 32);
            Xdotool("type --delay 20 '" + text + "'");
        }

        /// <summary>The code the cloud mailed for activating the account, as the mail gives it.</summary>
        static string MailedCode(Machine m, string email)
        {
            return Regex.Match(File.ReadAllText(Cloud(m, "mail", email)), @"code=(\d+)").Groups[1].Value;
        }

        /// <summary>The program's own client in this process, on the machine's SyncAgent folder.</summary>
        static CcdManager Client(Machine m)
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(m.Dir, "home/.local/share"));
            // Its picture folder goes two levels above the roaming application data, as on Windows.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(m.Dir, "home/AppData/Roaming"));
            return CcdManager.Instance;
        }

        /// <summary>An account made and activated the way the sign-up page and the mail do it.</summary>
        static void Account(Machine m, string email)
        {
            Client(m).Register("Bo", Password, email, "Ek", "SE");
            Client(m).Validation(MailedCode(m, email));
        }

        /// <summary>Runs the body with pellelia.exe started on the machine, and ends it after.</summary>
        static void WithPellelia(Machine m, Action body)
        {
            Process p = m.Start(Pellelia);
            try
            {
                body();
            }
            finally
            {
                p.Kill();
                p.WaitForExit();
            }
        }

        static void SignIn(string email, string password)
        {
            Gui.Click("^Already an AlririoCloud User$");
            Fill("^Email \\(Alririo ID\\)$", email);
            Fill("^Password$", password);
            Gui.Click("^Sign in$");
        }

        static void SignUp(string email)
        {
            Gui.Click("^Create an Alririo ID$");
            Fill("^First Name:$", "Ann");
            Fill("^Last Name:$", "Lee");
            Fill("^Email \\(Alririo ID\\)$", email);
            Fill("^Password \\(8", Password);
            Fill("^Confirm Password$", Password);
            Xdotool("key Tab Down");     // the country, next in the tab order
            Gui.Click("^I agree to", 5, 10);
            Gui.Click("^Sign up$");
        }

        /// <summary>The main window that a sign-in goes on to, its device manager with this device,
        /// once the notice that one device alone is not enough is put off.</summary>
        static void SignedInWindow()
        {
            for (Gui.Click("^Later$"); Gui.Shows("^Later$"); Thread.Sleep(500))
                Gui.Click("^Later$");
            Gui.Wait(@"^Devices:\(1\)");
        }

        [Fact]
        public void NewAccount_SignedUpAndVerified_SignsIn_LinksThisDevice_AndOpensTheMainWindow()
        {
            using (var m = NewMachine())
            {
                string web = Path.Combine(m.Dir, "web");
                Machine.StartWeb(line => { }, CloudNode.CloudNodeTests.FreePort().ToString(), web, Cloud(m));
                WithPellelia(m, () =>
                {
                    SignUp("ann@example.com");
                    Gui.Wait("^Verify Alririo ID$");
                    Gui.Click("^Next$");
                    Gui.Wait("^Check your email inbox for the activation email");
                    Gui.Click("^OK$");
                    // The user follows the activation link of the mail in a browser; a code of no
                    // account is refused.
                    string link = Regex.Match(File.ReadAllText(Cloud(m, "mail", "ann@example.com")), @"https://\S+").Value;
                    Func<string, string> browse = url => MainWindow.MainWindowTests.Sh("curl -s -o /dev/null -w %{http_code} -x http://"
                        + File.ReadAllText(Path.Combine(web, "address")) + " --cacert " + Path.Combine(web, "ca.pem") + " " + url);
                    Assert.Equal("404", browse(Regex.Replace(link, @"code=\d+", "code=1")));
                    Assert.Equal("200", browse(link));
                    Gui.Click("^Next$");
                    SignedInWindow();
                });
                Assert.True(Client(m).IsDeviceLinked);
                Client(m).UpdateLinkedDevices();
                Assert.Equal(1, Client(m).NumDevices);
                Assert.Equal(Environment.MachineName.ToLower(), Client(m).GetDeviceName(0));
            }
        }

        [Fact]
        public void WrongPassword_AfterTheTrayIconsTooltipShowed_ShowsTheCodesMessage()
        {
            using (var m = NewMachine())
            {
                MainWindow.MainWindowTests.SignedIn(m);
                WithTray(() => WithPellelia(m, () =>
                {
                    Gui.Wait(@"^Devices:\(2\)");
                    // The pointer rests on the tray icon until its tooltip, titled as the window, shows.
                    Xdotool("mousemove --sync --window " + Gui.Wait("^panel$") + " 10 10");
                    MainWindow.MainWindowTests.Until(() => Gui.Find("^Alririo Portal$").Length == 2, "the tray icon's tooltip");
                    TraySignOut();
                    SignIn("ann@example.com", "Wrong1234");
                    Gui.Wait("^The Alririo ID or password you entered is incorrect$");
                }));
                Assert.False(Client(m).IsLoggedIn);
            }
        }

        [Fact]
        public void SignIn_GoesOnToTheMainWindowsTabs()
        {
            using (var m = NewMachine())
            {
                Account(m, "bo@example.com");
                WithPellelia(m, () =>
                {
                    SignIn("bo@example.com", Password);
                    SignedInWindow();
                    Gui.ClickUntil("^Control Panel$", "^Select items to sync or share with the cloud.$", 100, 12);
                });
            }
        }

        [Fact]
        public void SigningUpAnEmailWithAnAccount_IsRefused()
        {
            using (var m = NewMachine())
            {
                Account(m, "ann@example.com");
                WithPellelia(m, () =>
                {
                    SignUp("ann@example.com");
                    Gui.Wait("^The e-mail address is registered$");
                });
                Assert.Contains("firstName=Bo", File.ReadAllText(Cloud(m, "users", "ann@example.com")));
            }
        }

        /// <summary>Runs the body with a tray on the display, and ends the tray after.</summary>
        static void WithTray(Action body)
        {
            using (Process tray = Process.Start(new ProcessStartInfo("trayer") { UseShellExecute = false }))
            {
                try
                {
                    body();
                }
                finally
                {
                    if (!tray.HasExited) tray.Kill();
                    tray.WaitForExit();
                }
            }
        }

        /// <summary>The tray icon's Sign Out: the icon sits first in the tray; Sign Out is the menu's
        /// last but one.</summary>
        static void TraySignOut()
        {
            Xdotool("mousemove --sync --window " + Gui.Wait("^panel$") + " 10 10 click 3");
            Xdotool("key --delay 300 Up Up Return");
        }

        [Fact]
        public void Restart_KeepsTheSignedInState_AndTheTraysSignOutReturnsToTheWelcomePage()
        {
            using (var m = NewMachine())
            {
                Account(m, "bo@example.com");
                WithTray(() =>
                {
                    WithPellelia(m, () =>
                    {
                        SignIn("bo@example.com", Password);
                        SignedInWindow();
                    });
                    WithPellelia(m, () =>
                    {
                        string logs = Path.Combine(m.Dir, "home/.local/share/AOP SDK/alririo infra/alririo/SyncAgent/logs");
                        for (int i = 0; i < 120 && Directory.GetFiles(logs, "App.log.*").Sum(f => Regex.Matches(File.ReadAllText(f), "Initial form finish").Count) < 2; i++)
                            Thread.Sleep(500);
                        Thread.Sleep(2000);
                        Assert.False(Gui.Shows("^Create an Alririo ID$"));
                        TraySignOut();
                        Gui.Wait("^Create an Alririo ID$");
                    });
                });
                Assert.False(Client(m).IsLoggedIn);
            }
        }

        [Fact]
        public void TraysSignOut_LeavesTheSignInPageEmpty()
        {
            using (var m = NewMachine())
            {
                Account(m, "bo@example.com");
                WithTray(() => WithPellelia(m, () =>
                {
                    SignIn("bo@example.com", Password);
                    SignedInWindow();
                    TraySignOut();
                    Gui.Click("^Already an AlririoCloud User$");
                    Gui.Click("^Sign in$");
                    Thread.Sleep(5000);
                }));
                Assert.False(Client(m).IsLoggedIn);
            }
        }

        [Fact]
        public void PasswordChangedWhileStopped_StartAsksForIt_AndSignsInWithTheNewOne()
        {
            using (var m = NewMachine())
            {
                Account(m, "bo@example.com");
                WithPellelia(m, () =>
                {
                    SignIn("bo@example.com", Password);
                    SignedInWindow();
                });
                string account = Cloud(m, "users", "bo@example.com");
                File.WriteAllText(account, File.ReadAllText(account).Replace("password=" + Password, "password=Changed456"));
                // The start's own operations run when the CCD tells of the stale session.
                WithPellelia(m, () =>
                {
                    Gui.Wait("^Sign out from this account$");
                    Fill("^Password$", "Changed456");
                    Gui.Click("^Sign in$");
                    SignedInWindow();
                });
                Assert.True(Client(m).IsLoggedIn);
            }
        }

        [Fact]
        public void PasswordChangedElsewhere_AsksForIt_SignsInWithTheNewOne_OrSignsOut()
        {
            using (var m = NewMachine())
            {
                Account(m, "bo@example.com");
                string account = Cloud(m, "users", "bo@example.com");
                WithPellelia(m, () =>
                {
                    SignIn("bo@example.com", Password);
                    SignedInWindow();
                    File.WriteAllText(account, File.ReadAllText(account).Replace("password=" + Password, "password=Changed456"));
                    Fill("^Password$", "Changed456");
                    Gui.Click("^Sign in$");
                    while (Gui.Shows("^Sign out from this account$"))
                        Thread.Sleep(300);
                    SignedInWindow();
                    Thread.Sleep(2000);     // the CCD looks at the session once a second: it sees the new one hold first
                    File.WriteAllText(account, File.ReadAllText(account).Replace("password=Changed456", "password=Third7890"));
                    Gui.Click("^Sign out from this account$");
                    Gui.Wait("^Create an Alririo ID$");
                });
                Assert.False(Client(m).IsLoggedIn);
            }
        }
    }
}
