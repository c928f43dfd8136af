using System.IO;
using System.IO.Compression;
using Xunit;

namespace Tests.Updater
{
    /// <summary>
    /// pellelia's updater on the CCD stand-in's update service, whose packages are the zips
    /// updates\{product guid}\{version}.zip in the SyncAgent folder: each a setup.exe stand-in with
    /// the product's msi beside it.
    /// </summary>
    public class UpdaterTests
    {
        const string Pellelia = "pellelia/pellelia.exe";
        const string Docs = "ca4fe8b0-298c-4e5d-a486-f33b126d6a0a", Portal = "a5ad0b17-f34d-49be-a157-c8b3d52acd13", RemoteFiles = "13885028-098c-4799-9b71-27dac96502d5";

        /// <summary>A made-up package of the product's version where the cloud serves it; returns its msi.</summary>
        static string Package(Machine m, string guid, string version)
        {
            string dir = Path.Combine(m.Dir, "home/.local/share/AOP SDK/alririo infra/alririo/SyncAgent/updates", guid);
            string msi = Path.Combine(m.Dir, guid + "-" + version + ".msi");
            Directory.CreateDirectory(dir);
            using (ZipArchive zip = ZipFile.Open(msi, ZipArchiveMode.Create))
            using (var property = new StreamWriter(zip.CreateEntry("Property").Open()))
                property.Write("ProductCode={" + guid + "}\nProductName=Made-up\nProductVersion=" + version
                    + "\nManufacturer=Alririo\nINSTALLDIR=Program Files (x86)\\Acer\\Made-up\\\n");
            using (ZipArchive zip = ZipFile.Open(Path.Combine(dir, version + ".zip"), ZipArchiveMode.Create))
            {
                zip.CreateEntryFromFile(Path.Combine(Machine.Root, "out/PackageSetup/setup.exe"), "setup.exe");
                zip.CreateEntryFromFile(msi, "product.msi");
            }
            return msi;
        }

        static string InstalledVersion(Machine m, string guid) =>
            m.Registry("HKLM", @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{" + guid + "}", "DisplayVersion");

        static void Exit(Machine m, System.Diagnostics.Process p)
        {
            Gui.Click("^Exit$");
            Assert.True(p.WaitForExit(30000), m.Output);
        }

        /// <summary>The check after the install reads the version that msiexec wrote meanwhile, not
        /// the older one it read before.</summary>
        [Fact]
        public void Updater_InstallsANewerPackage_AfterItsEula()
        {
            using (var m = new Machine())
            {
                Assert.Equal(0, m.Run("Windows/System32/msiexec.exe", "/i", Package(m, Docs, "0.9.0")));
                Package(m, Docs, "1.0.0");
                var p = m.Start(Pellelia, "updater", "doc");
                Gui.Wait("^1.0.0$");
                Gui.ClickUntil("^Install$", "^END USER LICENSE AGREEMENT");
                Gui.Click("^Agree$");
                Gui.Wait("updates have been installed");
                Gui.Click("^OK$");
                Gui.Wait("^No Updates$");
                Assert.Equal("1.0.0", InstalledVersion(m, Docs));
                Exit(m, p);
            }
        }

        [Fact]
        public void Installer_InstallsThePackages_UpToItsFinishPage_WithOneCcdd()
        {
            using (var m = new Machine())
            {
                Package(m, Docs, "1.0.0");
                Package(m, RemoteFiles, "2.0.0");
                var p = m.Start(Pellelia, "installer");
                Gui.Wait("^2.0.0$");
                Gui.ClickUntil("^Install$", "^Agree$");
                Gui.ClickUntil("^Agree$", "^Finish$");
                Assert.Equal("1.0.0", InstalledVersion(m, Docs));
                Assert.Equal("2.0.0", InstalledVersion(m, RemoteFiles));
                Gui.Click("^Finish$");
                Assert.True(p.WaitForExit(30000), m.Output);
                Assert.Equal(1, m.Running("ccdd.exe"));   // each product's slot reuses the one it started
            }
        }

        [Fact]
        public void Updater_WithNothingNewer_SaysSo()
        {
            using (var m = new Machine())
            {
                Assert.Equal(0, m.Run("Windows/System32/msiexec.exe", "/i", Package(m, Docs, "1.0.0")));
                var p = m.Start(Pellelia, "updater", "doc");
                Gui.Wait("^No Updates$");
                Exit(m, p);
            }
        }

        /// <summary>Versions are compared part by part, so 1.10.0 is newer than 1.9.0.</summary>
        [Fact]
        public void Updater_OffersAVersionWithATwoDigitPart()
        {
            using (var m = new Machine())
            {
                Assert.Equal(0, m.Run("Windows/System32/msiexec.exe", "/i", Package(m, Docs, "1.9.0")));
                Package(m, Docs, "1.10.0");
                var p = m.Start(Pellelia, "updater", "doc");
                Gui.Wait("^1.10.0$");
                Exit(m, p);
            }
        }

        [Fact]
        public void Silent_ShowsItsWindowOnlyWithAnUpdate_AndInstallsIt()
        {
            using (var m = new Machine())
            {
                Assert.Equal(0, m.Run(Pellelia, "silent", "doc"));   // no update: it ends by itself
                Package(m, Docs, "1.0.0");
                var p = m.Start(Pellelia, "silent", "doc");
                Gui.Wait("^1.0.0$");
                Gui.ClickUntil("^Install$", "^END USER LICENSE AGREEMENT");   // enabled as in the other modes
                Gui.Click("^Agree$");
                Gui.Wait("updates have been installed");
                Assert.Equal("1.0.0", InstalledVersion(m, Docs));
                Gui.Click("^OK$");
                Exit(m, p);
            }
        }

        /// <summary>
        /// UtilFuncs.ExitAfterCheckUpdate as sign-in and sign-up call it first, with installing
        /// automatically turned off, run in Mono's C# shell on pellelia's classes: OK starts the
        /// updater and ends the client, Cancel skips the version, which is not offered again.
        /// </summary>
        [Fact]
        public void CheckBeforeSignIn_OffersAnOptionalUpdate_UntilItIsSkipped()
        {
            using (var m = new Machine())
            {
                Package(m, Portal, "2.0.0");
                const string csharp = "/usr/lib/mono/4.5/csharp.exe";
                string[] check = { "-r:" + Path.Combine(Machine.Root, "out", Pellelia), "-e",
                    "Microsoft.Win32.Registry.CurrentUser.CreateSubKey(\"Software\\\\OEM\\\\AlririoCloud\").SetValue(\"EnableAutoInstall\", \"0\"); " +
                    "print(\"exit: \" + UtilFuncs.ExitAfterCheckUpdate());" };
                var p = m.Start(csharp, check);
                Gui.Click("^OK$");
                Gui.Wait("^2.0.0$");   // updater.exe /updater /portal
                Assert.True(p.WaitForExit(30000), m.Output);
                Assert.Contains("exit: True", m.Output);
                Gui.Click("^Exit$");
                p = m.Start(csharp, check);
                Gui.Wait("install updates for a better user experience");
                Gui.Click("^Cancel$");
                Assert.True(p.WaitForExit(30000), m.Output);
                Assert.Equal("2.0.0", m.Registry("HKCU", @"Software\OEM\AlririoCloud", "SkipVersion"));
                m.Output = "";
                Assert.Equal(0, m.Run(csharp, check));   // no question: it ends by itself
                Assert.Contains("exit: False", m.Output);
            }
        }
    }
}
