// Drives pellelia's cloud-node classes as the program joins them: SetupForm with the tray icon
// (SettingsForm's), CTabController over the cloud-node manager and wizard, the migration helper.
// CloudNodeTests compiles it and runs it in a test machine (run.sh): scenario.exe JOB PELLELIA_DIR.
// A message box that shows is written out ("message: ...") and answered OK.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using LocalDeviceDiscovery;
using Microsoft.Win32;
using pellelia;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length == 0)   // started as the install folder's sdd.exe: runs until stopped
            Thread.Sleep(Timeout.Infinite);
        AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
        {
            string file = Path.Combine(args[1], new AssemblyName(e.Name).Name);
            return File.Exists(file + ".dll") ? Assembly.LoadFrom(file + ".dll") : File.Exists(file + ".exe") ? Assembly.LoadFrom(file + ".exe") : null;
        };
        Run(args[0]);
        return 0;
    }

    // JIT-compiled only once Main has set the resolver
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void Run(string job)
    {
        Scenario.Run(job);
    }
}

static class Scenario
{
    public static void Run(string job)
    {
        var answer = new System.Windows.Forms.Timer { Interval = 200 };
        answer.Tick += delegate
        {
            foreach (DialogBoxControl box in Application.OpenForms.OfType<DialogBoxControl>().Where(f => f.Visible).ToArray())
            {
                Console.WriteLine("message: " + Texts(box));
                box.OnGetDialogResult(DialogResult.OK);
            }
        };
        answer.Start();
        var icon = new TrayIcon(new Container());
        var setup = new SetupForm(icon);
        var window = new Form { Width = 760, Height = 560 };
        if (job == "list")
        {
            // the nodes found so far, as SettingsForm reports them (message 1543)
            foreach (LocalDeviceInfo node in UtilFuncs.GetCloudNode(false))
                setup.DiscoveryAddOrbeDevice(null, new LocalDeviceDiscoveryEventArgs(node));
            Console.WriteLine("discovered: " + setup.CloudNodeDiscovered());
            Console.WriteLine("tray: " + string.Join(", ", icon.mSetANItem.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text)));
            return;
        }
        if (job == "watchdog")
        {
            string folder = Environment.GetEnvironmentVariable("HOME") + "/aop/";
            Directory.CreateDirectory(folder);
            File.Copy(Assembly.GetEntryAssembly().Location, folder + "sdd.exe");
            Registry.LocalMachine.CreateSubKey(@"Software\OEM\AOP").SetValue("InstallPath", folder);
            Func<int[]> sdd = () => Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(d => d.All(char.IsDigit))
                .Where(d => { try { return File.ReadAllText("/proc/" + d + "/cmdline").Contains(folder + "sdd.exe"); } catch (IOException) { return false; } })
                .Select(int.Parse).ToArray();
            CCloudNodeWizard_Panel.BringUpSDD();
            WaitFor(() => sdd().Length == 1, "sdd up");
            int first = sdd()[0];
            Process.GetProcessById(first).Kill();
            int[] again = null;
            WaitFor(() => (again = sdd()).Length == 1 && again[0] != first, "sdd up again");
            Console.WriteLine("brought up again: " + (again[0] != first));
            CCloudNodeWizard_Panel.BringDownSDD();
            Thread.Sleep(3000);
            Console.WriteLine("after bringing it down: " + sdd().Length);
            return;
        }
        if (job == "migrate")
        {
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\OEM\AlririoCloud").Close();
            var migrating = new CCloudNodeWizard_Panel();
            window.Controls.Add(migrating);
            window.Show();
            setup.VDriveMounted(Environment.GetEnvironmentVariable("HOME") + "/V");
            migrating.StartPreparedMigration();
            WaitFor(() => CloudNodeMigrationHelper.getState() == HelperState.MIGRATION_COMPLETED && !CloudNodeMigrationHelper.running, "migration");
            Application.DoEvents();
            Console.WriteLine("shown: " + Texts(migrating));
            return;
        }
        // the Orbe sign-up flow: the account and password are the controller's
        UtilFuncs.EnterOrbeSignupFlow = true;
        var manager = new CCloudNodeManage_Panel(setup);
        var wizard = new CCloudNodeWizard_Panel();
        var tabs = new CTabController(setup, new CControlPanel(setup), new DevicePanel(), manager, wizard) { Account = "orbe@example.com", Password = "secret" };
        window.Controls.AddRange(new Control[] { tabs, manager, wizard });
        window.Show();
        manager.UpdateCloudNodeDevice(UtilFuncs.GetCloudNode(false).First());
        // the cloud-node tab of the main window (issue [main-window]) shows the manager
        manager.Show();
        manager.SelectFirstDevice();
        Click(manager, LocalizedText.Next);
        if (job == "unreachable")
        {
            Console.WriteLine("manager shown: " + manager.Visible);
            return;
        }
        WaitFor(() => Button(wizard, LocalizedText.Next) != null, "the node's settings");
        Console.WriteLine("asked: " + Texts(wizard));
        // the node signs in and shows among the user's devices; listing them is the CCD's (issue [ccd])
        CcdManager.Instance.HasCloudNode = true;
        Click(wizard, LocalizedText.Next);
        WaitFor(() => Button(wizard, LocalizedText.MsgRestoreToDefault) != null, "the configured node");
        Console.WriteLine("configured: " + Texts(wizard));
        Console.WriteLine("cloud PC: " + CcdManager.Instance.CloudPCNum + " " + CcdManager.Instance.GetCloudPCID(0));
        Click(wizard, LocalizedText.MsgRestoreToDefault);
        WaitFor(() => !CcdManager.Instance.IsStorageNode(4711), "the node reset");
        Console.WriteLine("storage node: " + CcdManager.Instance.IsStorageNode(4711) + ", cloud PC: " + CcdManager.Instance.CloudPCNum);
    }

    static string Texts(Control control)
    {
        return string.Join(" | ", control.Controls.Cast<Control>().Where(c => c.Visible)
            .Select(c => c.Controls.Count > 0 ? Texts(c) : c is Label ? c.Text : "").Where(t => t.Length > 0));
    }

    static CMyButton Button(Control control, string text)
    {
        return control.Controls.OfType<CMyButton>().FirstOrDefault(b => b.Visible && b.Text == text)
            ?? control.Controls.Cast<Control>().Where(c => c.Visible).Select(c => Button(c, text)).FirstOrDefault(b => b != null);
    }

    static void Click(Control control, string text)
    {
        Button(control, text).OnClickedEvent();
    }

    static void WaitFor(Func<bool> done, string what)
    {
        for (DateTime end = DateTime.Now.AddSeconds(90); !done(); Thread.Sleep(50))
        {
            Application.DoEvents();
            if (DateTime.Now > end)
                throw new TimeoutException(what);
        }
    }
}
