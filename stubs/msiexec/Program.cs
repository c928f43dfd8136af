// Stand-in for Windows Installer (msiexec.exe), which Linux does not have.
// A package here is a zip archive: its files are installed under INSTALLDIR, its entry
// "Property" holds Key=Value lines (ProductCode, ProductName, ProductVersion, Manufacturer,
// INSTALLDIR below %SystemDrive%) and its entry "Registry" holds ROOT\key|name|value lines
// ([INSTALLDIR] is replaced). Installing also writes the product's Uninstall key and caches the
// package in %SystemRoot%\Installer so that /X {ProductCode} can remove it again.
// Handles: /i package [PROP=VALUE...], /x or /X {ProductCode}, /quiet, /l*v logfile.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Microsoft.Win32;

static class MsiExec
{
    const int ERROR_SUCCESS = 0, ERROR_INSTALL_FAILURE = 1603, ERROR_UNKNOWN_PRODUCT = 1605, ERROR_INVALID_COMMAND_LINE = 1639;
    const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
    static string logFile;

    /// <summary>
    /// Unlike msiexec, which applies PROP=VALUE arguments as public properties, this stub skips
    /// every argument it does not match, so /quiet and any PROP=VALUE have no effect and the
    /// install directory always comes from the package's Property entry.
    /// </summary>
    static int Main(string[] args)
    {
        string package = null, product = null;
        for (int i = 0; i < args.Length; i++)
        {
            string a = args[i].ToLowerInvariant();
            if ((a == "/i" || a == "/x") && i + 1 < args.Length)
            {
                if (a == "/i") package = args[++i]; else product = args[++i];
            }
            else if (a.StartsWith("/x{")) product = args[i].Substring(2);
            else if (a.StartsWith("/l") && i + 1 < args.Length) logFile = args[++i];
        }
        try
        {
            if (package != null) return Install(package);
            if (product != null) return Uninstall(product);
            Log("nothing to do: " + string.Join(" ", args));
            return ERROR_INVALID_COMMAND_LINE;
        }
        catch (Exception e)
        {
            Log("failed: " + e);
            return ERROR_INSTALL_FAILURE;
        }
    }

    static string Cache(string productCode)
    {
        return Path.Combine(Path.Combine(Environment.GetEnvironmentVariable("SystemRoot"), "Installer"), productCode + ".msi");
    }

    static Dictionary<string, string> Properties(ZipArchive zip)
    {
        var props = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (string line in Lines(zip, "Property"))
        {
            int eq = line.IndexOf('=');
            if (eq > 0) props[line.Substring(0, eq)] = line.Substring(eq + 1);
        }
        string drive = Environment.GetEnvironmentVariable("SystemDrive");
        props["INSTALLDIR"] = Path.Combine(drive, props["INSTALLDIR"].Replace('\\', '/')).TrimEnd('/') + "/";
        return props;
    }

    static IEnumerable<string> Lines(ZipArchive zip, string name)
    {
        ZipArchiveEntry entry = zip.GetEntry(name);
        if (entry == null) yield break;
        using (var reader = new StreamReader(entry.Open()))
            for (string line; (line = reader.ReadLine()) != null;)
                if (line.Trim().Length > 0) yield return line.Trim();
    }

    static IEnumerable<string[]> RegistryRows(ZipArchive zip, string installDir)
    {
        return Lines(zip, "Registry").Select(l => l.Replace("[INSTALLDIR]", installDir).Split('|'));
    }

    static RegistryKey Root(string key, out string subKey)
    {
        int slash = key.IndexOf('\\');
        subKey = key.Substring(slash + 1);
        switch (key.Substring(0, slash).ToUpperInvariant())
        {
            case "HKCU": return Registry.CurrentUser;
            case "HKCR": return Registry.ClassesRoot;
            default: return Registry.LocalMachine;
        }
    }

    static int Install(string package)
    {
        package = package.Replace('\\', '/');
        // A missing package gives 1603 in this stub, whereas msiexec reports 1619 when it cannot
        // open the installation package.
        if (!File.Exists(package))
        {
            Log("package not found: " + package);
            return ERROR_INSTALL_FAILURE;
        }
        using (ZipArchive zip = ZipFile.OpenRead(package))
        {
            var props = Properties(zip);
            string dir = props["INSTALLDIR"];
            foreach (ZipArchiveEntry entry in zip.Entries)
            {
                if (entry.FullName == "Property" || entry.FullName == "Registry" || entry.FullName.EndsWith("/")) continue;
                string target = Path.Combine(dir, entry.FullName);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                entry.ExtractToFile(target, true);
                Log("installed " + target);
            }
            foreach (string[] row in RegistryRows(zip, dir))
            {
                string sub;
                using (RegistryKey key = Root(row[0], out sub).CreateSubKey(sub))
                    key.SetValue(row[1], row[2]);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(UninstallKey + props["ProductCode"]))
            {
                key.SetValue("DisplayName", props["ProductName"]);
                key.SetValue("DisplayVersion", props["ProductVersion"]);
                key.SetValue("Publisher", props["Manufacturer"]);
                key.SetValue("InstallLocation", dir);
                key.SetValue("UninstallString", "MsiExec.exe /X" + props["ProductCode"]);
            }
            string cache = Cache(props["ProductCode"]);
            Directory.CreateDirectory(Path.GetDirectoryName(cache));
            File.Copy(package, cache, true);
            Log("installed " + props["ProductName"] + " " + props["ProductVersion"]);
        }
        return ERROR_SUCCESS;
    }

    static int Uninstall(string productCode)
    {
        // Only a product code is taken after /x in this stub; msiexec also accepts a package path
        // there, which this stub looks up as a code and answers with 1605.
        string cache = Cache(productCode);
        if (!File.Exists(cache))
        {
            Log("unknown product " + productCode);
            return ERROR_UNKNOWN_PRODUCT;
        }
        using (ZipArchive zip = ZipFile.OpenRead(cache))
        {
            string dir = Properties(zip)["INSTALLDIR"];
            foreach (ZipArchiveEntry entry in zip.Entries)
            {
                string target = Path.Combine(dir, entry.FullName);
                if (entry.FullName != "Property" && entry.FullName != "Registry" && File.Exists(target)) File.Delete(target);
            }
            foreach (string sub in Directory.Exists(dir) ? Directory.GetDirectories(dir, "*", SearchOption.AllDirectories).Reverse() : new string[0])
                if (!Directory.EnumerateFileSystemEntries(sub).Any()) Directory.Delete(sub);
            foreach (string[] row in RegistryRows(zip, dir))
            {
                string sub;
                RegistryKey root = Root(row[0], out sub);
                using (RegistryKey key = root.OpenSubKey(sub, true))
                {
                    if (key == null) continue;
                    key.DeleteValue(row[1], false);
                    if (key.ValueCount == 0 && key.SubKeyCount == 0) root.DeleteSubKey(sub, false);
                }
            }
        }
        Registry.LocalMachine.DeleteSubKeyTree(UninstallKey + productCode, false);
        File.Delete(cache);
        Log("removed " + productCode);
        return ERROR_SUCCESS;
    }

    static void Log(string message)
    {
        Console.WriteLine("msiexec: " + message);
        if (logFile == null) return;
        string path = logFile.Replace('\\', '/');
        if (Directory.Exists(Path.GetDirectoryName(path)))
            File.AppendAllText(path, DateTime.Now.ToString("HH:mm:ss ") + message + Environment.NewLine);
    }
}
