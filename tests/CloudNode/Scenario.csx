// Drives pellelia's migration as the program joins it: SetupForm with the tray icon (SettingsForm's)
// told of the node's mounted drive, the wizard migrating the media list dumper's lists.
// CloudNodeTests compiles it and runs it in a test machine (run.sh): scenario.exe PELLELIA_DIR.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using pellelia;

static class Program
{
    static int Main(string[] args)
    {
        AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
        {
            string file = Path.Combine(args[0], new AssemblyName(e.Name).Name);
            return File.Exists(file + ".dll") ? Assembly.LoadFrom(file + ".dll") : File.Exists(file + ".exe") ? Assembly.LoadFrom(file + ".exe") : null;
        };
        Run();
        return 0;
    }

    // JIT-compiled only once Main has set the resolver
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void Run()
    {
        Registry.CurrentUser.CreateSubKey(@"SOFTWARE\OEM\AlririoCloud").Close();
        var setup = new SetupForm(new TrayIcon(new Container()));
        var migrating = new CCloudNodeWizard_Panel();
        var window = new Form { Width = 760, Height = 560 };
        window.Controls.Add(migrating);
        window.Show();
        setup.VDriveMounted(Environment.GetEnvironmentVariable("HOME") + "/V");
        migrating.StartPreparedMigration();
        for (DateTime end = DateTime.Now.AddSeconds(90); CloudNodeMigrationHelper.getState() != HelperState.MIGRATION_COMPLETED || CloudNodeMigrationHelper.running; Thread.Sleep(50))
        {
            Application.DoEvents();
            if (DateTime.Now > end)
                throw new TimeoutException("migration");
        }
        Application.DoEvents();
        Console.WriteLine("shown: " + Texts(migrating));
    }

    static string Texts(Control control)
    {
        return string.Join(" | ", control.Controls.Cast<Control>().Where(c => c.Visible)
            .Select(c => c.Controls.Count > 0 ? Texts(c) : c is Label ? c.Text : "").Where(t => t.Length > 0));
    }
}
