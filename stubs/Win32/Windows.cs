// Stand-in for user32.dll, gdi32.dll and shell32.dll on Linux under Mono (X11).
// Real work: FindWindow(Ex) finds a top-level window of any running program by its title, walking
// the X11 window tree (not Mono's popups, such as a tray icon's tooltip, titled with their text);
// PostMessage/SendMessage deliver to that window's WndProc in this or another
// process the way Mono's WinForms X11 driver takes a posted message: an X11 ClientMessage of atom
// _SWF_PostMessageAtom whose data is {hwnd, message, wParam, lParam}, sent to the Mono window's
// client window (what Form.Handle is). Plain answers where the host is the window manager or the
// hardware: screen size from the X display (else 1920x1080), DPI 96, window styles kept per handle,
// SetWindowPos/ShowWindow/layered-window calls succeed.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Win32Stub
{
    internal static class Windows
    {
        const int ERROR_INVALID_WINDOW_HANDLE = 1400;

        // ---- libX11 (our own connection to the display, used under one lock) ----
        const string X11 = "libX11.so.6";
        [DllImport(X11)] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport(X11)] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport(X11)] static extern int XDefaultScreen(IntPtr display);
        [DllImport(X11)] static extern int XDisplayWidth(IntPtr display, int screen);
        [DllImport(X11)] static extern int XDisplayHeight(IntPtr display, int screen);
        [DllImport(X11)] static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int nchildren);
        [DllImport(X11)] static extern int XFree(IntPtr data);
        [DllImport(X11)] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport(X11)] static extern int XGetWindowProperty(IntPtr display, IntPtr w, IntPtr property, IntPtr offset, IntPtr length, bool delete,
            IntPtr reqType, out IntPtr actualType, out int actualFormat, out IntPtr nitems, out IntPtr bytesAfter, out IntPtr prop);
        [DllImport(X11)] static extern int XFetchName(IntPtr display, IntPtr w, out IntPtr name);
        [DllImport(X11)] static extern int XSendEvent(IntPtr display, IntPtr w, bool propagate, IntPtr eventMask, long[] ev);
        [DllImport(X11)] static extern int XFlush(IntPtr display);
        [DllImport(X11)] static extern int XSync(IntPtr display, bool discard);
        [DllImport(X11)] static extern int XGetWindowAttributes(IntPtr display, IntPtr w, byte[] attributes);
        [DllImport(X11)] static extern bool XTranslateCoordinates(IntPtr display, IntPtr src, IntPtr dest, int x, int y, out int dx, out int dy, out IntPtr child);
        [DllImport(X11)] static extern IntPtr XSetErrorHandler(IntPtr handler);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int XErrorHandler(IntPtr display, IntPtr errorEvent);
        static readonly XErrorHandler ignoreErrors = (d, e) => { xError = true; return 0; };
        static bool xError;

        static readonly object xlock = new object();
        static IntPtr display;
        static bool displayTried;
        static IntPtr atomNetWmName, atomUtf8, atomPost, atomWmClass;

        /// <summary>Our X connection, or IntPtr.Zero when there is no display.</summary>
        static IntPtr Display()
        {
            if (!displayTried)
            {
                displayTried = true;
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                {
                    try { display = XOpenDisplay(IntPtr.Zero); } catch (Exception e) { Api.Trace("win32stub: no libX11: " + e.Message); }
                }
                if (display != IntPtr.Zero)
                {
                    atomNetWmName = XInternAtom(display, "_NET_WM_NAME", false);
                    atomUtf8 = XInternAtom(display, "UTF8_STRING", false);
                    atomPost = XInternAtom(display, "_SWF_PostMessageAtom", false);
                    atomWmClass = XInternAtom(display, "WM_CLASS", false);
                }
            }
            return display;
        }

        /// <summary>Runs f on our connection with X errors (a window gone meanwhile) ignored.</summary>
        static T WithX<T>(Func<IntPtr, T> f, T none)
        {
            lock (xlock)
            {
                IntPtr d = Display();
                if (d == IntPtr.Zero) return none;
                IntPtr old = XSetErrorHandler(Marshal.GetFunctionPointerForDelegate(ignoreErrors));
                try { xError = false; return f(d); }
                finally { XSync(d, false); XSetErrorHandler(old); }
            }
        }

        static IntPtr[] Children(IntPtr d, IntPtr w)
        {
            IntPtr root, parent, list;
            int n;
            if (XQueryTree(d, w, out root, out parent, out list, out n) == 0 || list == IntPtr.Zero) return new IntPtr[0];
            var r = new IntPtr[n];
            for (int i = 0; i < n; i++) r[i] = Marshal.ReadIntPtr(list, i * IntPtr.Size);
            XFree(list);
            return r;
        }

        static string Title(IntPtr d, IntPtr w)
        {
            IntPtr type, nitems, after, prop;
            int format;
            if (XGetWindowProperty(d, w, atomNetWmName, IntPtr.Zero, (IntPtr)4096, false, atomUtf8, out type, out format, out nitems, out after, out prop) == 0
                && prop != IntPtr.Zero)
            {
                try
                {
                    long n = (long)nitems;
                    if (n > 0 && format == 8)
                    {
                        byte[] b = new byte[n];
                        Marshal.Copy(prop, b, 0, (int)n);
                        return Encoding.UTF8.GetString(b);
                    }
                }
                finally { XFree(prop); }
            }
            IntPtr name;
            if (XFetchName(d, w, out name) != 0 && name != IntPtr.Zero)
            {
                string s = Mem.Utf8(name);
                XFree(name);
                return s;
            }
            return null;
        }

        static string[] WmClass(IntPtr d, IntPtr w)
        {
            IntPtr type, nitems, after, prop;
            int format;
            if (XGetWindowProperty(d, w, atomWmClass, IntPtr.Zero, (IntPtr)1024, false, IntPtr.Zero /* AnyPropertyType */, out type, out format, out nitems, out after, out prop) != 0
                || prop == IntPtr.Zero) return new string[0];
            try
            {
                byte[] b = new byte[(long)nitems];
                Marshal.Copy(prop, b, 0, b.Length);
                return Encoding.UTF8.GetString(b).Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
            }
            finally { XFree(prop); }
        }

        /// <summary>The handle Mono gives a window whose title sits on its whole window: the client
        /// window, the first child Mono created inside it.</summary>
        static IntPtr ClientOf(IntPtr d, IntPtr whole)
        {
            IntPtr[] c = Children(d, whole);
            return c.Length > 0 ? c[0] : whole;
        }

        static bool Matches(IntPtr d, IntPtr w, string cls, string title)
        {
            if (title != null)
            {
                string t = Title(d, w);
                return t != null && string.Equals(t, title, StringComparison.OrdinalIgnoreCase);
            }
            if (cls != null)
            {
                foreach (string c in WmClass(d, w))
                    if (string.Equals(c, cls, StringComparison.OrdinalIgnoreCase)) return true;
                return false;
            }
            return true;
        }

        /// <summary>Whether the window does without the window manager (override-redirect): Mono's
        /// popups, its tooltips (a tray icon's among them), menus and drop-down lists, which carry
        /// their text as title. On Windows their text is no title FindWindow matches (a tray icon's
        /// tooltip is the shell's window).</summary>
        static bool Popup(IntPtr d, IntPtr w)
        {
            var attrs = new byte[256];
            return XGetWindowAttributes(d, w, attrs) != 0 && BitConverter.ToInt32(attrs, 120) != 0; // override_redirect
        }

        /// <summary>FindWindow(Ex). Top-level windows are the root's children and, under a
        /// reparenting window manager, the children of its frames; the answer is the client
        /// window, the handle the target program's Form.Handle has. Popups are not found by title
        /// or class.</summary>
        public static IntPtr FindWindow(IntPtr parent, IntPtr childAfter, string cls, string title)
        {
            if (cls != null && cls.Length == 0) cls = null;
            IntPtr found = WithX(d =>
            {
                var candidates = new List<IntPtr>();
                if (parent == IntPtr.Zero || parent == XDefaultRootWindow(d))
                {
                    foreach (IntPtr top in Children(d, XDefaultRootWindow(d)))
                    {
                        candidates.Add(top);
                        if (Title(d, top) == null)
                            foreach (IntPtr inner in Children(d, top)) candidates.Add(inner);
                    }
                }
                else
                    foreach (IntPtr child in Children(d, parent)) candidates.Add(child);
                // Windows lists the topmost first; XQueryTree lists bottom to top.
                candidates.Reverse();
                bool skipping = childAfter != IntPtr.Zero;
                foreach (IntPtr w in candidates)
                {
                    IntPtr handle = ClientOf(d, w);
                    if (skipping) { if (handle == childAfter || w == childAfter) skipping = false; continue; }
                    if (title == null && cls == null) return handle;
                    if (!Matches(d, w, cls, title) || Popup(d, w)) continue;
                    // A window manager that copies the title onto its frame: go down to Mono's window.
                    IntPtr inner = w;
                    for (int depth = 0; depth < 3; depth++)
                    {
                        IntPtr[] c = Children(d, inner);
                        if (c.Length == 0 || !Matches(d, c[0], cls, title)) break;
                        inner = c[0];
                    }
                    return ClientOf(d, inner);
                }
                return IntPtr.Zero;
            }, IntPtr.Zero);
            Api.LastError = found == IntPtr.Zero ? 2 : 0;
            return found;
        }

        static bool Exists(IntPtr d, IntPtr w)
        {
            var attrs = new byte[256];
            return XGetWindowAttributes(d, w, attrs) != 0 && !xError;
        }

        /// <summary>Sends the ClientMessage that Mono's X11 driver turns into a posted message.</summary>
        static bool Post(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            return WithX(d =>
            {
                if (!Exists(d, hwnd)) return false;
                var ev = new long[24];
                ev[0] = 33;                 // ClientMessage
                ev[2] = 1;                  // send_event
                ev[3] = (long)d;            // display
                ev[4] = (long)hwnd;         // window: the client window, which Mono maps to its Hwnd
                ev[5] = (long)atomPost;     // message_type
                ev[6] = 32;                 // format
                ev[7] = (long)hwnd;         // data.l[0]: the handle
                ev[8] = msg;                // data.l[1]: the message
                ev[9] = (long)wParam;       // data.l[2]
                ev[10] = (long)lParam;      // data.l[3]
                int ok = XSendEvent(d, hwnd, false, IntPtr.Zero, ev);
                XFlush(d);
                return ok != 0 && !xError;
            }, false);
        }

        public static IntPtr PostMessage(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            hwnd = (IntPtr)(long)(uint)(long)hwnd; // window ids are 32-bit; callers may pass an int
            if (hwnd == IntPtr.Zero) return Api.True; // to the thread's queue: nothing listens here
            if (!Post(hwnd, msg, wParam, lParam)) return Api.Fail(ERROR_INVALID_WINDOW_HANDLE);
            return Api.True;
        }

        /// <summary>SendMessage: a window of this process gets the message through WinForms'
        /// own SendMessage (its WndProc runs, on its thread, and the result comes back); a window of
        /// another process gets it posted (the result is then 0).</summary>
        public static IntPtr SendMessage(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            hwnd = (IntPtr)(long)(uint)(long)hwnd;
            if (hwnd == IntPtr.Zero) return Api.Fail(ERROR_INVALID_WINDOW_HANDLE);
            object r;
            try
            {
                if (TrySendInProcess(hwnd, msg, wParam, lParam, out r)) return r is IntPtr ? (IntPtr)r : IntPtr.Zero;
            }
            catch (Exception e) { Api.Trace("win32stub: SendMessage in process: " + e); }
            if (!Post(hwnd, msg, wParam, lParam)) return Api.Fail(ERROR_INVALID_WINDOW_HANDLE);
            return IntPtr.Zero;
        }

        static bool TrySendInProcess(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam, out object result)
        {
            result = null;
            Assembly swf = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                if (a.GetName().Name == "System.Windows.Forms") { swf = a; break; }
            if (swf == null) return false;
            Type control = swf.GetType("System.Windows.Forms.Control");
            Type xplat = swf.GetType("System.Windows.Forms.XplatUI");
            Type msgEnum = swf.GetType("System.Windows.Forms.Msg");
            if (control == null || xplat == null || msgEnum == null) return false;
            object c = control.GetMethod("FromHandle", BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { hwnd });
            if (c == null) { Api.Trace("win32stub: SendMessage: not a window of this process"); return false; }
            MethodInfo send = xplat.GetMethod("SendMessage", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static, null,
                new[] { typeof(IntPtr), msgEnum, typeof(IntPtr), typeof(IntPtr) }, null);
            if (send == null) { Api.Trace("win32stub: no XplatUI.SendMessage"); return false; }
            object[] args = { hwnd, Enum.ToObject(msgEnum, (int)msg), wParam, lParam };
            // From another thread WinForms' SendMessage only queues the call; run it on the window's
            // thread instead and wait for the answer, as SendMessage does.
            var sync = c as System.ComponentModel.ISynchronizeInvoke;
            if (sync != null && sync.InvokeRequired)
                result = sync.Invoke(new Func<object>(() => send.Invoke(null, args)), null);
            else
                result = send.Invoke(null, args);
            return true;
        }

        public static IntPtr IsWindowVisible(IntPtr hwnd)
        {
            hwnd = (IntPtr)(long)(uint)(long)hwnd;
            if (hwnd == IntPtr.Zero) return Api.False;
            return WithX(d =>
            {
                var attrs = new byte[256];
                if (XGetWindowAttributes(d, hwnd, attrs) == 0 || xError) return false;
                return BitConverter.ToInt32(attrs, 92) == 2; // map_state == IsViewable
            }, false) ? Api.True : Api.False;
        }

        /// <summary>GetWindowRect: the window's place on the screen (RECT: left, top, right, bottom).</summary>
        public static IntPtr GetWindowRect(IntPtr hwnd, IntPtr rect)
        {
            hwnd = (IntPtr)(long)(uint)(long)hwnd;
            int[] r = WithX(d =>
            {
                var attrs = new byte[256];
                if (XGetWindowAttributes(d, hwnd, attrs) == 0 || xError) return null;
                int x, y; IntPtr child;
                XTranslateCoordinates(d, hwnd, XDefaultRootWindow(d), 0, 0, out x, out y, out child);
                return new[] { x, y, x + BitConverter.ToInt32(attrs, 8), y + BitConverter.ToInt32(attrs, 12) };
            }, null);
            if (r == null || rect == IntPtr.Zero) return Api.Fail(ERROR_INVALID_WINDOW_HANDLE);
            Marshal.Copy(r, 0, rect, 4);
            return Api.True;
        }

        // ---- display facts ----

        static int[] screen;

        static int[] ScreenSize()
        {
            if (screen == null)
                screen = WithX(d => { int s = XDefaultScreen(d); return new[] { XDisplayWidth(d, s), XDisplayHeight(d, s) }; }, null)
                         ?? new[] { 1920, 1080 };
            return screen;
        }

        public static int GetSystemMetrics(int index)
        {
            switch (index)
            {
                case 0: case 16: case 78: return ScreenSize()[0];   // SM_CXSCREEN, SM_CXFULLSCREEN, SM_CXVIRTUALSCREEN
                case 1: case 79: return ScreenSize()[1];            // SM_CYSCREEN, SM_CYVIRTUALSCREEN
                case 17: return ScreenSize()[1] - 23;               // SM_CYFULLSCREEN
                case 2: case 3: case 20: case 21: return 17;        // scroll bars
                case 4: return 23;                                  // SM_CYCAPTION
                case 5: case 6: return 1;                           // borders
                case 7: case 8: return 3;                           // dialog frames
                case 11: case 12: case 13: case 14: return 32;      // icons, cursors
                case 15: return 20;                                 // SM_CYMENU
                case 32: case 33: return 4;                         // sizing frames
                case 49: case 50: return 16;                        // small icons
                case 80: return 1;                                  // SM_CMONITORS
                case 76: case 77: return 0;                         // virtual screen origin
                case 0x1000: return 0;                              // SM_REMOTESESSION
                case 0x2000: return 0;                              // SM_SHUTTINGDOWN
            }
            return 0;
        }

        public static int GetDeviceCaps(int index)
        {
            switch (index)
            {
                case 88: case 90: return 96;                        // LOGPIXELSX/Y
                case 8: case 118: return ScreenSize()[0];           // HORZRES, DESKTOPHORZRES
                case 10: case 117: return ScreenSize()[1];          // VERTRES, DESKTOPVERTRES
                case 4: return (int)(ScreenSize()[0] * 25.4 / 96);  // HORZSIZE (mm)
                case 6: return (int)(ScreenSize()[1] * 25.4 / 96);  // VERTSIZE (mm)
                case 12: return 32;                                 // BITSPIXEL
                case 14: return 1;                                  // PLANES
                case 116: return 60;                                // VREFRESH
            }
            return 0;
        }

        // ---- window longs, kept per handle ----

        static readonly Dictionary<long, long> longs = new Dictionary<long, long>();

        static long Key(IntPtr hwnd, int index) { return ((long)(uint)(long)hwnd << 32) | (uint)index; }

        static long Default(int index)
        {
            switch (index)
            {
                case -16: return 0x16CF0000; // GWL_STYLE: WS_OVERLAPPEDWINDOW | WS_VISIBLE | WS_CLIPSIBLINGS | WS_CLIPCHILDREN
                case -20: return 0x00000100; // GWL_EXSTYLE: WS_EX_WINDOWEDGE
            }
            return 0;
        }

        public static long GetWindowLong(IntPtr hwnd, int index)
        {
            lock (longs) { long v; return longs.TryGetValue(Key(hwnd, index), out v) ? v : Default(index); }
        }

        public static long SetWindowLong(IntPtr hwnd, int index, long value)
        {
            lock (longs)
            {
                long k = Key(hwnd, index), old;
                if (!longs.TryGetValue(k, out old)) old = Default(index);
                longs[k] = value;
                Api.LastError = 0;
                return old;
            }
        }
    }
}
