// Stand-in for the Windows API DLLs (advapi32, kernel32, user32, gdi32, shell32, wtsapi32, userenv)
// on Linux under Mono: the managed dispatcher behind libwin32stub.so (win32stub.c).
// Every export of the .so calls Dispatch with its name and its arguments (each an intptr_t);
// the switch below hands them to the small static methods of Registry.cs, Kernel.cs,
// Processes.cs and Windows.cs, which do the real work on this host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Win32Stub
{
    public static class Api
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate IntPtr DispatchFn(IntPtr name, IntPtr args, int count);

        static DispatchFn keepAlive;

        /// <summary>Called once by libwin32stub.so through Mono's embedding API.</summary>
        public static IntPtr Init()
        {
            if (keepAlive == null)
                keepAlive = Dispatch;
            return Marshal.GetFunctionPointerForDelegate(keepAlive);
        }

        [ThreadStatic] static int lastError;

        /// <summary>The calling thread's Win32 last error (what GetLastError answers).</summary>
        internal static int LastError { get { return lastError; } set { lastError = value; } }

        /// <summary>Sets the last error and returns the given result (for one-line failures).</summary>
        internal static IntPtr Fail(int error, long result = 0) { lastError = error; return (IntPtr)result; }

        internal static readonly IntPtr True = (IntPtr)1;
        internal static readonly IntPtr False = IntPtr.Zero;

        static unsafe IntPtr Dispatch(IntPtr namePtr, IntPtr argsPtr, int count)
        {
            string name = Marshal.PtrToStringAnsi(namePtr);
            var a = new Args((IntPtr*)argsPtr, count);
            IntPtr r;
            try
            {
                r = Call(name, a);
            }
            catch (Exception e)
            {
                Trace("win32stub: " + name + " threw " + e);
                lastError = 31; // ERROR_GEN_FAILURE
                r = IntPtr.Zero;
            }
            ((IntPtr*)argsPtr)[count] = (IntPtr)lastError;
            return r;
        }

        static IntPtr Call(string name, Args a)
        {
            // The suffix of a string-taking export tells the encoding: ...A = UTF-8 (Mono's ANSI), ...W = UTF-16.
            bool w = name.EndsWith("W", StringComparison.Ordinal);
            switch (name)
            {
                // ---- advapi32: registry ----
                case "RegCreateKeyExA": case "RegCreateKeyExW":
                    return Reg.CreateKeyEx(a.U(0), a.Str(1, w), a.U(5), a.P(7), a.P(8));
                case "RegOpenKeyExA": case "RegOpenKeyExW":
                    return Reg.OpenKeyEx(a.U(0), a.Str(1, w), a.U(3), a.P(4));
                case "RegCloseKey": return Reg.CloseKey(a.U(0));
                case "RegSetValueExA": case "RegSetValueExW":
                    return Reg.SetValueEx(a.U(0), null, a.Str(1, w), a.U(3), a.P(4), a.U(5), w);
                case "RegSetKeyValueA": case "RegSetKeyValueW":
                    return Reg.SetValueEx(a.U(0), a.Str(1, w), a.Str(2, w), a.U(3), a.P(4), a.U(5), w);
                case "RegQueryValueExA": case "RegQueryValueExW":
                    return Reg.QueryValueEx(a.U(0), a.Str(1, w), a.P(3), a.P(4), a.P(5), w);
                case "RegDeleteValueA": case "RegDeleteValueW":
                    return Reg.DeleteValue(a.U(0), a.Str(1, w));
                case "RegDeleteKeyExA": case "RegDeleteKeyExW":
                    return Reg.DeleteKey(a.U(0), a.Str(1, w), a.U(2));
                case "RegDeleteKeyA": case "RegDeleteKeyW":
                    return Reg.DeleteKey(a.U(0), a.Str(1, w), 0);
                case "RegEnumKeyExA": case "RegEnumKeyExW":
                    return Reg.EnumKey(a.U(0), a.U(1), a.P(2), a.P(3), w);
                case "RegQueryInfoKeyA": case "RegQueryInfoKeyW":
                    return Reg.QueryInfoKey(a.U(0), a.P(4), a.P(5), a.P(7), a.P(8), a.P(9), a.P(11));
                case "RegDisableReflectionKey": case "RegEnableReflectionKey":
                    return Reg.Reflection(a.U(0));

                // ---- advapi32 / wtsapi32 / userenv: tokens, SIDs, processes as another user ----
                case "WTSGetActiveConsoleSessionId": return (IntPtr)1;
                case "WTSQueryUserToken": return Processes.NewToken(a.P(1));
                case "OpenProcessToken": return Processes.NewToken(a.P(2));
                case "DuplicateTokenEx": return Processes.NewToken(a.P(5));
                case "SetTokenInformation": return Processes.SetTokenInformation(a.U(0));
                case "AdjustTokenPrivileges": if (a.P(5) != IntPtr.Zero) Mem.WriteInt32(a.P(5), 0); return True;
                case "LookupPrivilegeValueA": case "LookupPrivilegeValueW":
                    Mem.WriteInt64(a.P(2), 20); return True;
                case "ConvertStringSidToSidA": case "ConvertStringSidToSidW":
                    return Processes.ConvertStringSidToSid(a.Str(0, w), a.P(1));
                case "ConvertSidToStringSidA": case "ConvertSidToStringSidW":
                    return Processes.ConvertSidToStringSid(a.P(0), a.P(1), w);
                case "GetLengthSid": return (IntPtr)Processes.SidLength(a.P(0));
                case "CreateProcessAsUserA": case "CreateProcessAsUserW":
                    return Processes.CreateProcess(a.Str(1, w), a.Str(2, w), a.U(6), a.P(7), a.Str(8, w), a.P(10), w);
                case "CreateEnvironmentBlock": return Processes.CreateEnvironmentBlock(a.P(0));
                case "DestroyEnvironmentBlock": case "WTSFreeMemory":
                    if (a.P(0) != IntPtr.Zero) Marshal.FreeHGlobal(a.P(0));
                    return True;
                case "TerminateProcess": return Processes.Terminate(a.U(0));
                case "OpenProcess": return Processes.Open(a.I(2));

                // ---- kernel32 ----
                case "GetPrivateProfileStringA": case "GetPrivateProfileStringW":
                    return Ini.GetString(a.Str(0, w), a.Str(1, w), a.Str(2, w), a.P(3), a.U(4), a.Str(5, w), w);
                case "WritePrivateProfileStringA": case "WritePrivateProfileStringW":
                    return Ini.WriteString(a.Str(0, w), a.Str(1, w), a.Str(2, w), a.Str(3, w));
                case "Sleep": Kernel.Sleep(a.U(0)); return IntPtr.Zero;
                case "GetCurrentThreadId": return (IntPtr)Kernel.CurrentThreadId();
                case "GetCurrentProcess": return (IntPtr)(-1);
                case "CreateMutexA": case "CreateMutexW":
                    return Mutexes.Create(a.I(1) != 0, a.Str(2, w), false);
                case "ReleaseMutex": return Mutexes.Release(a.U(0));
                case "WaitForSingleObject": return Kernel.WaitForSingleObject(a.U(0), a.U(1));
                case "CloseHandle": return Handles.Close(a.U(0));
                case "GetLastError": return (IntPtr)lastError;
                case "SetLastError": lastError = a.I(0); return IntPtr.Zero;
                case "AllocConsole": case "FreeConsole": return True;
                case "IsWow64Process": Mem.WriteInt32(a.P(1), 0); return True;
                case "OutputDebugStringA": case "OutputDebugStringW": Trace(a.Str(0, w)); return IntPtr.Zero;
                case "GetModuleFileNameA": case "GetModuleFileNameW":
                    return Kernel.GetModuleFileName(a.P(1), a.U(2), w);
                case "SetErrorMode": return IntPtr.Zero;
                case "lstrlenA": case "lstrlenW": { string s = a.Str(0, w); return (IntPtr)(s == null ? 0 : w ? s.Length : Encoding.UTF8.GetByteCount(s)); }
                case "lstrcmpiA": case "lstrcmpiW":
                    return (IntPtr)Math.Sign(string.Compare(a.Str(0, w), a.Str(1, w), StringComparison.CurrentCultureIgnoreCase));
                case "MultiByteToWideChar": return Kernel.MultiByteToWideChar(a.U(0), a.P(2), a.I(3), a.P(4), a.I(5));
                case "WideCharToMultiByte": return Kernel.WideCharToMultiByte(a.U(0), a.P(2), a.I(3), a.P(4), a.I(5), a.P(7));
                case "GetSystemDefaultLocaleName": return Kernel.GetSystemDefaultLocaleName(a.P(0), a.I(1));

                // ---- user32 ----
                case "FindWindowA": case "FindWindowW":
                    return Windows.FindWindow(IntPtr.Zero, IntPtr.Zero, a.Str(0, w), a.Str(1, w));
                case "FindWindowExA": case "FindWindowExW":
                    return Windows.FindWindow(a.P(0), a.P(1), a.Str(2, w), a.Str(3, w));
                case "PostMessage": case "PostMessageA": case "PostMessageW":
                    return Windows.PostMessage(a.P(0), a.U(1), a.P(2), a.P(3));
                case "SendMessage": case "SendMessageA": case "SendMessageW":
                    return Windows.SendMessage(a.P(0), a.U(1), a.P(2), a.P(3));
                case "GetSystemMetrics": return (IntPtr)Windows.GetSystemMetrics(a.I(0));
                case "GetDC": return (IntPtr)Handles.Add(new DeviceContext());
                case "ReleaseDC": Handles.Remove(a.U(1)); return True;
                case "GetWindowLong": case "GetWindowLongA": case "GetWindowLongW":
                    return (IntPtr)(int)Windows.GetWindowLong(a.P(0), a.I(1));
                case "SetWindowLong": case "SetWindowLongA": case "SetWindowLongW":
                    return (IntPtr)(int)Windows.SetWindowLong(a.P(0), a.I(1), a.I(2));
                case "SetWindowPos": case "ShowWindowAsync": case "SetForegroundWindow":
                case "UpdateLayeredWindow": case "ShowWindow":
                    return True;
                case "IsWindowVisible": return Windows.IsWindowVisible(a.P(0));
                case "GetWindowRect": return Windows.GetWindowRect(a.P(0), a.P(1));
                case "GetScrollPos": return IntPtr.Zero;
                case "RegisterDeviceNotification": case "RegisterDeviceNotificationA": case "RegisterDeviceNotificationW":
                    return (IntPtr)Handles.Add(new object());
                case "UnregisterDeviceNotification": Handles.Remove(a.U(0)); return True;

                // ---- gdi32 ----
                case "GetDeviceCaps": return (IntPtr)Windows.GetDeviceCaps(a.I(1));
                case "CreateDCA": case "CreateDCW": case "CreateCompatibleDC":
                    return (IntPtr)Handles.Add(new DeviceContext());
                case "DeleteDC": Handles.Remove(a.U(0)); return True;
                case "DeleteObject": return True;
                case "SelectObject": return IntPtr.Zero;

                // ---- shell32 ----
                case "SHChangeNotify": return IntPtr.Zero;
            }
            Trace("win32stub: no managed case for " + name);
            return Fail(120); // ERROR_CALL_NOT_IMPLEMENTED
        }

        /// <summary>Diagnostics go to stderr when WIN32STUB_TRACE is set.</summary>
        internal static void Trace(string s)
        {
            if (Environment.GetEnvironmentVariable("WIN32STUB_TRACE") != null)
                Console.Error.WriteLine(s);
        }
    }

    /// <summary>The arguments of one call, each an intptr_t; ints are cut to their 32 bits.</summary>
    internal unsafe struct Args
    {
        readonly IntPtr* p;
        readonly int n;
        public Args(IntPtr* p, int n) { this.p = p; this.n = n; }
        public IntPtr P(int i) { return i < n ? p[i] : IntPtr.Zero; }
        public int I(int i) { return unchecked((int)(long)P(i)); }
        public uint U(int i) { return unchecked((uint)(long)P(i)); }
        public string Str(int i, bool wide) { return wide ? Marshal.PtrToStringUni(P(i)) : Mem.Utf8(P(i)); }
    }

    /// <summary>Small helpers over native memory (null pointers are skipped on writes).</summary>
    internal static unsafe class Mem
    {
        public static string Utf8(IntPtr s)
        {
            if (s == IntPtr.Zero) return null;
            byte* b = (byte*)s;
            int len = 0;
            while (b[len] != 0) len++;
            return Encoding.UTF8.GetString(b, len);
        }

        public static void WriteInt32(IntPtr p, int v) { if (p != IntPtr.Zero) *(int*)p = v; }
        public static void WriteInt64(IntPtr p, long v) { if (p != IntPtr.Zero) *(long*)p = v; }
        public static void WriteIntPtr(IntPtr p, IntPtr v) { if (p != IntPtr.Zero) *(IntPtr*)p = v; }
        public static int ReadInt32(IntPtr p) { return p == IntPtr.Zero ? 0 : *(int*)p; }
        public static uint ReadUInt32(IntPtr p) { return p == IntPtr.Zero ? 0 : *(uint*)p; }

        public static IntPtr Alloc(int size, bool zero)
        {
            IntPtr p = Marshal.AllocHGlobal(Math.Max(size, 1));
            if (zero) for (int i = 0; i < size; i++) ((byte*)p)[i] = 0;
            return p;
        }

        public static byte[] Encode(string s, bool wide)
        {
            return (wide ? Encoding.Unicode : Encoding.UTF8).GetBytes(s + "\0");
        }

        /// <summary>Copies a string with its terminator into a buffer of capacity chars
        /// (bytes when not wide), cutting it to fit; returns the chars (bytes) copied without the terminator.</summary>
        public static int CopyString(string s, IntPtr buf, uint capacity, bool wide)
        {
            if (buf == IntPtr.Zero || capacity == 0) return 0;
            if (wide)
            {
                int n = (int)Math.Min((uint)s.Length, capacity - 1);
                char* d = (char*)buf;
                for (int i = 0; i < n; i++) d[i] = s[i];
                d[n] = '\0';
                return n;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            int m = (int)Math.Min((uint)bytes.Length, capacity - 1);
            Marshal.Copy(bytes, 0, buf, m);
            ((byte*)buf)[m] = 0;
            return m;
        }

        /// <summary>Copies a list of strings, each NUL-terminated, followed by one more NUL.</summary>
        public static int CopyList(IList<string> items, IntPtr buf, uint capacity, bool wide)
        {
            var sb = new StringBuilder();
            foreach (var s in items) sb.Append(s).Append('\0');
            string all = sb.ToString();
            if (buf == IntPtr.Zero || capacity == 0) return 0;
            int unit = wide ? 2 : 1;
            byte[] bytes = wide ? Encoding.Unicode.GetBytes(all) : Encoding.UTF8.GetBytes(all);
            int fit = (int)capacity * unit - 2 * unit;
            if (bytes.Length + unit <= capacity * unit)
            {
                Marshal.Copy(bytes, 0, buf, bytes.Length);
                for (int i = 0; i < unit; i++) ((byte*)buf)[bytes.Length + i] = 0;
                return Math.Max(bytes.Length / unit, 0);
            }
            // Too small: as Windows, cut and end with two terminators; answer capacity - 2.
            fit = Math.Max(fit, 0);
            Marshal.Copy(bytes, 0, buf, fit);
            for (int i = 0; i < 2 * unit && fit + i < capacity * unit; i++) ((byte*)buf)[fit + i] = 0;
            return (int)Math.Max(capacity, 2) - 2;
        }
    }

    /// <summary>One table of handles for every kind of object the stand-in hands out
    /// (registry keys, mutexes, tokens, processes, DCs). Values stay below 2^31 so that
    /// callers that keep a handle in an int or uint keep all of it.</summary>
    internal static class Handles
    {
        static readonly Dictionary<uint, object> table = new Dictionary<uint, object>();
        static uint next = 0x1000;

        public static uint Add(object o)
        {
            lock (table)
            {
                do { next += 4; if (next >= 0x7FFFF000) next = 0x1004; } while (table.ContainsKey(next));
                table[next] = o;
                return next;
            }
        }

        public static T Get<T>(uint h) where T : class
        {
            lock (table) { object o; return table.TryGetValue(h, out o) ? o as T : null; }
        }

        public static object Remove(uint h)
        {
            lock (table)
            {
                object o;
                if (!table.TryGetValue(h, out o)) return null;
                table.Remove(h);
                return o;
            }
        }

        public static IntPtr Close(uint h)
        {
            if (h == 0xFFFFFFFF || h == 0xFFFFFFFE) return Api.True; // pseudo handles
            object o = Remove(h);
            if (o == null) return Api.Fail(6); // ERROR_INVALID_HANDLE
            var d = o as IDisposable;
            if (d != null) d.Dispose();
            return Api.True;
        }
    }

    internal sealed class DeviceContext { }
}
