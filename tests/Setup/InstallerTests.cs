/*
 * Drives Setup.exe inside a Machine through interactive and silent install, repair, removal,
 * upgrade, refusal of a downgrade, argument overrides, a missing payload and a concurrent run.
 * Each test checks the result in the registry, the install directory and the logged output.
 * AssertInstalled holds the shared after-install checks, and Finish clicks the last button and
 * waits for the installer to exit. Most tests first run a silent install to create the installed
 * state they start from, and some then rewrite the installed version to steer the installer's
 * choice.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests.Setup
{
    public class InstallerTests
    {
        const string Setup = "Setup/Setup.exe";
        /// <summary>
        /// The product's uninstall entry, whose DisplayVersion the tests read and rewrite to fake
        /// older or newer installs.
        /// </summary>
        const string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{4A37A114-702F-4055-A4B6-16571D4A5353}";
        const string Title = "^Alririo Open Platform$";

        static void AssertInstalled(Machine m)
        {
            // This exact version string is expected after an install, and the upgrade and
            // downgrade tests set values on either side of it.
            Assert.Equal("1.00.1000.0", m.Registry("HKLM", Uninstall, "DisplayVersion"));
            Assert.True(File.Exists(Path.Combine(m.InstallDir, "CCDMonitorService.exe")));
            Assert.True(Directory.Exists(Path.Combine(m.InstallDir, "alririo")));
            // InstallPath must equal InstallDir with a trailing slash appended.
            Assert.Equal(m.InstallDir + "/", m.Registry("HKLM", @"Software\OEM\AOP", "InstallPath"));
            // Only the presence of a ProcessId value under the service key is checked, not its
            // number.
            Assert.NotNull(m.Registry("HKLM", @"SYSTEM\CurrentControlSet\Services\CCDMonitorService", "ProcessId"));
        }

        static void Finish(Machine m, System.Diagnostics.Process p)
        {
            Gui.Click("^Finish$");
            // The process output is passed as the failure message, so a timeout shows what the
            // installer logged.
            Assert.True(p.WaitForExit(30000), m.Output);
        }

        [Fact]
        public void Install_GoesThroughLicenceWaitingAndFinishWindows()
        {
            using (var m = new Machine())
            {
                var p = m.Start(Setup);
                Gui.Click("^Install$");          // disabled until the terms are accepted
                Assert.True(Gui.Shows("^I accept the terms"));
                // Clicks at an offset of (-14, 8) from the matched label rather than on the label
                // itself.
                Gui.Click("^I accept the terms", -14, 8);
                Gui.Click("^Install$");
                Gui.Wait("^Installing Alririo Open Platform$");
                Gui.Wait("has been installed successfully");
                Finish(m, p);
                AssertInstalled(m);
            }
        }

        [Fact]
        public void SilentInstall_InstallsWithoutWindows_AndSilentRepairExits()
        {
            using (var m = new Machine())
            {
                Assert.Equal(0, m.Run(Setup, "/s"));
                AssertInstalled(m);
                // With the product now installed, this second run with upper-case /S must also
                // exit 0, logging that it is in repair mode and skipping the install.
                Assert.Equal(0, m.Run(Setup, "/S"));
                Assert.Contains("In repair mode. Skip this installation", m.Output);
            }
        }

        [Fact]
        public void SecondRun_OffersUninstall_WhichRemovesTheProduct()
        {
            using (var m = new Machine())
            {
                // This silent install's exit code is not checked; it only sets up the installed
                // state.
                m.Run(Setup, "/s");
                var p = m.Start(Setup);
                Gui.Wait("is already installed. Do you want to remove it");
                Gui.Click("^Remove$");
                Gui.Wait("has been removed successfully");
                Finish(m, p);
                Assert.Null(m.Registry("HKLM", Uninstall, "DisplayVersion"));
                Assert.False(File.Exists(Path.Combine(m.InstallDir, "CCDMonitorService.exe")));
                // Removal must delete the whole install directory, not only the service
                // executable.
                Assert.False(Directory.Exists(m.InstallDir));
                Assert.Null(m.Registry("HKLM", @"Software\OEM\AOP", "InstallPath"));
                // After removal the service key is checked for ImagePath rather than ProcessId.
                Assert.Null(m.Registry("HKLM", @"SYSTEM\CurrentControlSet\Services\CCDMonitorService", "ImagePath"));
            }
        }

        [Fact]
        public void OlderInstalledVersion_IsUpgraded()
        {
            using (var m = new Machine())
            {
                m.Run(Setup, "/s");
                // Lowering DisplayVersion below 1.00.1000.0 makes the installer find an older
                // install and offer the upgrade.
                m.SetRegistry("HKLM", Uninstall, "DisplayVersion", "1.00.0900.0");
                var p = m.Start(Setup);
                Gui.Wait("Alririo Open Platform 1.00.0900.0 is installed. Do you want to upgrade it to version 1.00.1000.0");
                Gui.Click("^Next$");
                Gui.Wait("has been installed successfully");
                Finish(m, p);
                AssertInstalled(m);
            }
        }

        [Fact]
        public void NewerInstalledVersion_IsRefusedWithTheVersionMessage()
        {
            using (var m = new Machine())
            {
                m.Run(Setup, "/s");
                // With a higher installed version, the installer shows an OK box titled with the
                // product name. After OK it exits, logs the version message and leaves
                // DisplayVersion as it was.
                m.SetRegistry("HKLM", Uninstall, "DisplayVersion", "1.00.2000.0");
                var p = m.Start(Setup);
                Gui.Wait(Title);
                Gui.Click("^OK$");
                Assert.True(p.WaitForExit(30000), m.Output);
                Assert.Contains("The installer version is smaller than installed App", m.Output);
                Assert.Equal("1.00.2000.0", m.Registry("HKLM", Uninstall, "DisplayVersion"));
            }
        }

        [Fact]
        public void AutounAndInstallArguments_OverrideTheAction()
        {
            using (var m = new Machine())
            {
                m.Run(Setup, "/s");
                m.SetRegistry("HKLM", Uninstall, "DisplayVersion", "1.00.0900.0");
                var p = m.Start(Setup, "autoun");       // an upgrade, turned into the removal
                Gui.Wait("is already installed. Do you want to remove it");
                Gui.Click("^Cancel$");
                Assert.True(p.WaitForExit(30000), m.Output);
                p = m.Start(Setup, "-install");         // a removal, turned into an install
                Gui.Wait("^I accept the terms");
                Gui.Click("^Cancel$");
                Assert.True(p.WaitForExit(30000), m.Output);
                // Both override runs are cancelled, and the -install one must log Force install.
                Assert.Contains("Force install", m.Output);
            }
        }

        [Fact]
        public void UninstallArgument_RerunsFromACopyInTemp()
        {
            using (var m = new Machine())
            {
                m.Run(Setup, "/s");
                // This run returns 0 after copying Setup.exe to temp/AOP under the machine
                // directory, and the removal dialog that follows comes from that copy.
                Assert.Equal(0, m.Run(Setup, "-uninstall"));
                Assert.True(File.Exists(Path.Combine(m.Dir, "temp/AOP/Setup.exe")));
                Gui.Wait("is already installed. Do you want to remove it");
                Gui.Click("^Remove$");
                Gui.Wait("has been removed successfully");
                Gui.Click("^Finish$");
                // Polls up to 50 times at 200 ms, about 10 seconds, because the copy is not
                // awaited and may still be removing the entry after Finish.
                for (int i = 0; i < 50 && m.Registry("HKLM", Uninstall, "DisplayVersion") != null; i++) Thread.Sleep(200);
                Assert.Null(m.Registry("HKLM", Uninstall, "DisplayVersion"));
                Assert.Null(m.Registry("HKLM", @"Software\OEM\AOP", "InstallPath"));
                // Both the plain and the Wow6432Node InstallPath values must be gone.
                Assert.Null(m.Registry("HKLM", @"Software\Wow6432Node\OEM\AOP", "InstallPath"));
            }
        }

        [Fact]
        public void MissingPayload_EndsWithoutInstalling()
        {
            using (var m = new Machine())
            {
                // The directory holds only the executable, its config and the two stub libraries,
                // copied from out/Setup under Machine.Root, so the installer runs without the
                // product files beside it.
                string alone = Path.Combine(m.Dir, "alone");
                Directory.CreateDirectory(alone);
                foreach (string f in new[] { "Setup.exe", "Setup.exe.config", "Win32Stub.dll", "libwin32stub.so" })
                    File.Copy(Path.Combine(Machine.Root, "out/Setup", f), Path.Combine(alone, f));
                // The installer must exit nonzero, create no uninstall entry and log package not
                // found.
                Assert.NotEqual(0, m.Run(Path.Combine(alone, "Setup.exe"), "/s"));
                Assert.Null(m.Registry("HKLM", Uninstall, "DisplayVersion"));
                Assert.Contains("package not found", m.Output);
            }
        }

        [Fact]
        public void AnotherInstallerRunning_IsRefused()
        {
            using (var m = new Machine())
            {
                var first = m.Start(Setup);
                Gui.Wait("^I accept the terms");
                var second = m.Start(Setup);
                // OK closes the second installer's message, and that installer must then exit
                // while the first keeps its licence window open.
                Gui.Click("^OK$");
                Assert.True(second.WaitForExit(30000), m.Output);
                // A single 'Now Action is going to' line means the second installer exited before
                // logging that line.
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(m.Output, "Now Action is going to"));
                Assert.False(first.HasExited);
                Assert.True(Gui.Shows("^I accept the terms"));
            }
        }
    }
}
