using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;

namespace Tests
{
    /// <summary>
    /// A machine of a test's own: run.sh gives each started program this folder's home, temp,
    /// registry and %SystemDrive%; the X display is the test run's (xvfb-run).
    /// </summary>
    sealed class Machine : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "aop-test-" + Guid.NewGuid().ToString("N"));

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "run.sh"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public string InstallDir => Path.Combine(Dir, "C/Program Files (x86)/Acer/Alririo Open Platform");

        /// <summary>Starts out/PROGRAM with the arguments; the output is collected into Output.</summary>
        public Process Start(string program, params string[] args)
        {
            var info = new ProcessStartInfo("/bin/sh", Quote(Path.Combine(Root, "run.sh")) + " " + Quote(Dir) + " "
                + Quote(Path.Combine(Root, "out", program)) + " " + string.Join(" ", args.Select(Quote)))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            var p = Process.Start(info);
            p.OutputDataReceived += (s, e) => { lock (this) Output += e.Data + "\n"; };
            p.ErrorDataReceived += (s, e) => { lock (this) Output += e.Data + "\n"; };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        public string Output = "";

        /// <summary>Starts the web stand-in (out/WebServer PORT DIR [CLOUD]) and returns once it
        /// listens. It prints each request before it answers it, so what it prints is read for as
        /// long as it runs, each line handed to printed.</summary>
        public static Process StartWeb(Action<string> printed, params string[] args)
        {
            var p = Process.Start(new ProcessStartInfo("mono", Quote(Path.Combine(Root, "out/WebServer/WebServer.exe")) + " " + string.Join(" ", args.Select(Quote)))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            var listening = new ManualResetEvent(false);
            p.OutputDataReceived += (s, e) =>
            {
                if (e.Data == null) return;
                printed(e.Data);
                if (e.Data.StartsWith("listening")) listening.Set();
            };
            p.BeginOutputReadLine();
            if (!listening.WaitOne(60000)) throw new TimeoutException("the web stand-in does not listen");
            return p;
        }

        /// <summary>Runs a program to its end and returns its exit code.</summary>
        public int Run(string program, params string[] args)
        {
            Process p = Start(program, args);
            if (!p.WaitForExit(120000)) throw new TimeoutException(program + " did not end:\n" + Output);
            // what it started may hold its output open: read to the end, or for five seconds
            System.Threading.Tasks.Task.Run(() => p.WaitForExit()).Wait(5000);
            return p.ExitCode;
        }

        static string Quote(string s) => "'" + s.Replace("'", "'\\''") + "'";

        /// <summary>A registry value as Mono's registry keeps it (null when absent).</summary>
        public string Registry(string hive, string key, string name)
        {
            string dir = hive == "HKCU" ? Path.Combine(Dir, "home/.mono/registry/CurrentUser") : Path.Combine(Dir, "registry/LocalMachine");
            string file = Path.Combine(dir, key.ToLowerInvariant().Replace('\\', '/'), "values.xml");
            if (!File.Exists(file)) return null;
            return XDocument.Load(file).Root.Elements("value").Where(v => (string)v.Attribute("name") == name).Select(v => v.Value).FirstOrDefault();
        }

        public void SetRegistry(string hive, string key, string name, string value)
        {
            string dir = hive == "HKCU" ? Path.Combine(Dir, "home/.mono/registry/CurrentUser") : Path.Combine(Dir, "registry/LocalMachine");
            string file = Path.Combine(dir, key.ToLowerInvariant().Replace('\\', '/'), "values.xml");
            XDocument doc = XDocument.Load(file);
            doc.Root.Elements("value").First(v => (string)v.Attribute("name") == name).Value = value;
            doc.Save(file);
        }

        /// <summary>How many of this machine's programs run the program file (such as ccdd.exe):
        /// under Mono a managed program is mono with the file on its command line.</summary>
        public int Running(string file) => Process.GetProcesses().Count(p =>
        {
            try
            {
                return File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0').Any(a => a.Replace('\\', '/').EndsWith("/" + file))
                    && File.ReadAllText("/proc/" + p.Id + "/environ").Contains(Dir);
            }
            catch (Exception)
            {
                return false;
            }
        });

        public void Dispose()
        {
            // services and programs this machine started; one may start another while they are
            // killed, so they are looked for again until none is left
            var killed = new System.Collections.Generic.List<Process>();
            do
            {
                killed.Clear();
                foreach (Process p in Process.GetProcesses())
                {
                    try
                    {
                        // run.sh hands its machine's HOME to what it starts, and execs mono with DISPLAY set
                        // (kernel threads, with no command line, have no environment to read)
                        string cmdline = File.ReadAllText("/proc/" + p.Id + "/cmdline");
                        if (cmdline.Contains(Dir) || cmdline.Length > 0 && File.ReadAllText("/proc/" + p.Id + "/environ").Contains(Dir))
                        {
                            p.Kill();
                            killed.Add(p);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // the next machine's client finds a client window still there as one already running
                foreach (Process p in killed) p.WaitForExit(10000);
            } while (killed.Count > 0);
            Thread.Sleep(200);
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    /// <summary>Finds windows by their text and clicks them as a person would, with xdotool.</summary>
    static class Gui
    {
        static string Xdotool(string args)
        {
            var p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        /// <summary>The visible windows whose text matches the regular expression.</summary>
        public static string[] Find(string text) => Xdotool("search --onlyvisible --name \"" + text + "\"").Split('\n').Where(l => l.Length > 0).ToArray();

        /// <summary>The visible window whose text matches the regular expression, once it shows
        /// (other than the windows in except).</summary>
        public static string Wait(string text, int seconds = 60, string[] except = null)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(300))
            {
                string id = Find(text).FirstOrDefault(w => except == null || !except.Contains(w));
                if (id != null) return id;
            }
            throw new TimeoutException("no window " + text + "; windows shown: "
                + string.Join(" | ", Find(".").Select(w => Xdotool("getwindowname " + w)).Where(n => n.Length > 0)));
        }

        public static int Height(string id) => int.Parse(Xdotool("getwindowgeometry --shell " + id).Split('\n').First(l => l.StartsWith("HEIGHT=")).Substring(7));

        /// <summary>Types a key (xdotool's name, such as Return) into the window.</summary>
        public static void Key(string id, string key) => Xdotool("windowfocus --sync " + id + " key " + key);

        public static bool Shows(string text) => Xdotool("search --onlyvisible --name \"" + text + "\"").Length > 0;

        /// <summary>Clicks the window with that text until the next window shows (a click that lands
        /// while its form still loads is lost); returns the next window.</summary>
        public static string ClickUntil(string text, string next, int x = 10, int y = 10)
        {
            Click(text, x, y);
            for (int i = 0; ; i++)
                try
                {
                    return Wait(next, 20);
                }
                catch (TimeoutException) when (i < 3)
                {
                    if (Shows(text)) Click(text, x, y);
                }
        }

        /// <summary>Clicks inside the window with that text, at (x, y) from its corner.</summary>
        public static void Click(string text, int x = 10, int y = 10)
        {
            string id = Wait(text);
            // a window just shown can be made anew while its form settles: click the one that stays
            for (Thread.Sleep(300); !Find(text).Contains(id); Thread.Sleep(300))
                id = Wait(text);
            Xdotool("mousemove --sync --window " + id + " -- " + x + " " + y);
            Xdotool("click 1");
            Thread.Sleep(500);
        }
    }

    /// <summary>A system tray on the test display: it owns the selection _NET_SYSTEM_TRAY_S0, so a
    /// program that shows a tray icon asks it to dock the icon (SYSTEM_TRAY_REQUEST_DOCK).</summary>
    sealed class Tray : IDisposable
    {
        const string X11 = "libX11.so.6";
        [DllImport(X11)] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport(X11)] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport(X11)] static extern IntPtr XCreateSimpleWindow(IntPtr display, IntPtr parent, int x, int y, uint width, uint height, uint border, UIntPtr borderColor, UIntPtr background);
        [DllImport(X11)] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport(X11)] static extern int XSetSelectionOwner(IntPtr display, IntPtr selection, IntPtr owner, IntPtr time);
        [DllImport(X11)] static extern int XPending(IntPtr display);
        [DllImport(X11)] static extern int XNextEvent(IntPtr display, long[] xevent);
        [DllImport(X11)] static extern int XCloseDisplay(IntPtr display);

        readonly IntPtr display = XOpenDisplay(IntPtr.Zero), opcode;

        public Tray()
        {
            IntPtr window = XCreateSimpleWindow(display, XDefaultRootWindow(display), 0, 0, 1, 1, 0, UIntPtr.Zero, UIntPtr.Zero);
            opcode = XInternAtom(display, "_NET_SYSTEM_TRAY_OPCODE", false);
            XSetSelectionOwner(display, XInternAtom(display, "_NET_SYSTEM_TRAY_S0", false), window, IntPtr.Zero);
            XPending(display);
        }

        /// <summary>Whether an icon asks to dock within the time.</summary>
        public bool Docks(int seconds = 60)
        {
            var xevent = new long[24]; // XClientMessageEvent: type, serial, send_event, display, window, message_type, format, data.l[5]
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(300))
                while (XPending(display) > 0)
                {
                    XNextEvent(display, xevent);
                    if ((int)xevent[0] == 33 && xevent[5] == (long)opcode && xevent[8] == 0) return true;
                }
            return false;
        }

        public void Dispose() => XCloseDisplay(display);
    }
}
