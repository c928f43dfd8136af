// Stand-in for the token, SID and process functions of advapi32.dll, kernel32.dll, wtsapi32.dll and
// userenv.dll (WTSQueryUserToken, OpenProcessToken, DuplicateTokenEx, SetTokenInformation,
// ConvertStringSidToSid, CreateEnvironmentBlock, CreateProcessAsUser, CreateProcess...) on Linux
// under Mono. There is one user here: tokens are plain handles, and CreateProcess(AsUser) really
// starts the command line (parsed as Windows does) in the given folder with the given environment;
// a managed .exe runs under mono. PROCESS_INFORMATION gets process handles and the pid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Win32Stub
{
    internal sealed class Token : IDisposable { public void Dispose() { } }

    internal sealed class ProcessHandle : IDisposable
    {
        public readonly Process Process;
        public ProcessHandle(Process p) { Process = p; }
        public void Dispose() { }

        public uint Wait(uint ms)
        {
            // Any exception while waiting counts as the process having ended, where
            // WaitForSingleObject would return WAIT_FAILED; a finite wait is also capped at
            // int.MaxValue milliseconds.
            try
            {
                bool done = ms == Kernel.INFINITE ? WaitForever() : Process.WaitForExit((int)Math.Min(ms, int.MaxValue));
                return done ? Kernel.WAIT_OBJECT_0 : Kernel.WAIT_TIMEOUT;
            }
            catch (Exception) { return Kernel.WAIT_OBJECT_0; }
        }

        bool WaitForever() { Process.WaitForExit(); return true; }
    }

    internal static class Processes
    {
        const int ERROR_FILE_NOT_FOUND = 2, ERROR_INVALID_HANDLE = 6, ERROR_INVALID_PARAMETER = 87, ERROR_INSUFFICIENT_BUFFER = 122;
        const uint CREATE_UNICODE_ENVIRONMENT = 0x400;

        /// <summary>A new token handle written to an out HANDLE.</summary>
        public static IntPtr NewToken(IntPtr phToken)
        {
            if (phToken == IntPtr.Zero) return Api.Fail(ERROR_INVALID_PARAMETER);
            // Every token is the same empty object with no user or session behind it, whereas the
            // Windows functions return a token for a particular user.
            Mem.WriteIntPtr(phToken, (IntPtr)Handles.Add(new Token()));
            Api.LastError = 0;
            return Api.True;
        }

        /// <summary>
        /// Takes no information class or data and changes nothing: it only checks that the handle
        /// is a token or the all-ones value, while SetTokenInformation on Windows sets the given
        /// property.
        /// </summary>
        public static IntPtr SetTokenInformation(uint h)
        {
            if (h != 0xFFFFFFFF && Handles.Get<Token>(h) == null) return Api.Fail(ERROR_INVALID_HANDLE);
            return Api.True;
        }

        // ---- SIDs: the binary layout of Windows (revision, count, 6-byte authority, sub-authorities) ----

        public static IntPtr ConvertStringSidToSid(string s, IntPtr pSid)
        {
            if (s == null || pSid == IntPtr.Zero) return Api.Fail(ERROR_INVALID_PARAMETER);
            string[] parts = s.Trim().Split('-');
            // Only the S-R-I-... form is read here; the two-letter SID aliases that
            // ConvertStringSidToSid on Windows also accepts fail with ERROR_INVALID_SID.
            if (parts.Length < 3 || !parts[0].Equals("S", StringComparison.OrdinalIgnoreCase)) return Api.Fail(1337); // ERROR_INVALID_SID
            byte revision; ulong authority;
            if (!byte.TryParse(parts[1], out revision) || !ulong.TryParse(parts[2], out authority)) return Api.Fail(1337);
            int n = parts.Length - 3;
            if (n > 15) return Api.Fail(1337);
            IntPtr p = Mem.Alloc(8 + 4 * n, true);
            Marshal.WriteByte(p, 0, revision);
            Marshal.WriteByte(p, 1, (byte)n);
            for (int i = 0; i < 6; i++) Marshal.WriteByte(p, 2 + i, (byte)(authority >> (8 * (5 - i))));
            for (int i = 0; i < n; i++)
            {
                uint sub;
                if (!uint.TryParse(parts[3 + i], out sub)) { Marshal.FreeHGlobal(p); return Api.Fail(1337); }
                Marshal.WriteInt32(p, 8 + 4 * i, unchecked((int)sub));
            }
            Mem.WriteIntPtr(pSid, p);
            return Api.True;
        }

        public static int SidLength(IntPtr sid)
        {
            if (sid == IntPtr.Zero) return 0;
            int n = Marshal.ReadByte(sid, 1);
            return n > 15 ? 0 : 8 + 4 * n;
        }

        public static IntPtr ConvertSidToStringSid(IntPtr sid, IntPtr pStr, bool wide)
        {
            if (SidLength(sid) == 0 || pStr == IntPtr.Zero) return Api.Fail(1337);
            ulong authority = 0;
            for (int i = 0; i < 6; i++) authority = (authority << 8) | Marshal.ReadByte(sid, 2 + i);
            var sb = new StringBuilder("S-" + Marshal.ReadByte(sid, 0) + "-" + authority);
            int n = Marshal.ReadByte(sid, 1);
            for (int i = 0; i < n; i++) sb.Append('-').Append(unchecked((uint)Marshal.ReadInt32(sid, 8 + 4 * i)));
            byte[] b = Mem.Encode(sb.ToString(), wide);
            IntPtr p = Mem.Alloc(b.Length, false);
            Marshal.Copy(b, 0, p, b.Length);
            Mem.WriteIntPtr(pStr, p);
            return Api.True;
        }

        // ---- environment blocks ----

        /// <summary>CreateEnvironmentBlock: this process's environment as a UTF-16 block
        /// (NAME=value\0...\0\0), sorted by name as Windows keeps it; freed by DestroyEnvironmentBlock.</summary>
        public static IntPtr CreateEnvironmentBlock(IntPtr pEnv)
        {
            // No token or inherit flag is taken: the block always copies this process's own
            // environment, where Windows builds the environment of the token's user.
            if (pEnv == IntPtr.Zero) return Api.Fail(ERROR_INVALID_PARAMETER);
            var names = new List<string>();
            var env = Environment.GetEnvironmentVariables();
            foreach (DictionaryEntry e in env) names.Add((string)e.Key);
            names.Sort(StringComparer.OrdinalIgnoreCase);
            var sb = new StringBuilder();
            foreach (string n in names) sb.Append(n).Append('=').Append((string)env[n]).Append('\0');
            if (names.Count == 0) sb.Append('\0');
            sb.Append('\0');
            byte[] b = Encoding.Unicode.GetBytes(sb.ToString());
            IntPtr p = Mem.Alloc(b.Length, false);
            Marshal.Copy(b, 0, p, b.Length);
            Mem.WriteIntPtr(pEnv, p);
            return Api.True;
        }

        static unsafe Dictionary<string, string> ReadEnvironmentBlock(IntPtr block, bool unicode)
        {
            var d = new Dictionary<string, string>(StringComparer.Ordinal);
            if (block == IntPtr.Zero) return null;
            int off = 0;
            while (true)
            {
                string entry;
                if (unicode)
                {
                    char* c = (char*)((byte*)block + off);
                    int n = 0; while (c[n] != '\0') n++;
                    if (n == 0) break;
                    entry = new string(c, 0, n);
                    off += 2 * (n + 1);
                }
                else
                {
                    byte* b = (byte*)block + off;
                    int n = 0; while (b[n] != 0) n++;
                    if (n == 0) break;
                    // An ANSI block is decoded as UTF-8 here, not in the system code page as
                    // Windows does.
                    entry = Encoding.UTF8.GetString(b, n);
                    off += n + 1;
                }
                int eq = entry.IndexOf('=', 1); // Windows keeps "=C:=C:\" entries; skip those
                // Entries whose name starts with '=' are dropped, so the child never sees them,
                // unlike Windows, which passes them on.
                if (eq <= 0 || entry[0] == '=') continue;
                d[entry.Substring(0, eq)] = entry.Substring(eq + 1);
            }
            return d;
        }

        // ---- command lines ----

        /// <summary>Splits a command line as Windows does (CommandLineToArgvW): the program is the
        /// first token, quoted or not; then 2n backslashes before a quote give n and toggle quoting,
        /// 2n+1 give n and a literal quote, other backslashes stay, "" inside quotes is one quote.</summary>
        public static List<string> SplitCommandLine(string cmd)
        {
            var args = new List<string>();
            if (cmd == null) return args;
            int i = 0;
            while (i < cmd.Length && char.IsWhiteSpace(cmd[i])) i++;
            if (i >= cmd.Length) return args;
            var cur = new StringBuilder();
            if (cmd[i] == '"')
            {
                i++;
                while (i < cmd.Length && cmd[i] != '"') cur.Append(cmd[i++]);
                if (i < cmd.Length) i++;
            }
            else while (i < cmd.Length && !char.IsWhiteSpace(cmd[i])) cur.Append(cmd[i++]);
            args.Add(cur.ToString());
            while (true)
            {
                while (i < cmd.Length && char.IsWhiteSpace(cmd[i])) i++;
                if (i >= cmd.Length) break;
                cur.Length = 0;
                bool quoted = false;
                while (i < cmd.Length && (quoted || !char.IsWhiteSpace(cmd[i])))
                {
                    if (cmd[i] == '\\')
                    {
                        int n = 0;
                        while (i < cmd.Length && cmd[i] == '\\') { n++; i++; }
                        if (i < cmd.Length && cmd[i] == '"')
                        {
                            cur.Append('\\', n / 2);
                            if (n % 2 == 1) { cur.Append('"'); i++; }
                        }
                        else cur.Append('\\', n);
                    }
                    else if (cmd[i] == '"')
                    {
                        if (quoted && i + 1 < cmd.Length && cmd[i + 1] == '"') { cur.Append('"'); i += 2; }
                        else { quoted = !quoted; i++; }
                    }
                    else cur.Append(cmd[i++]);
                }
                args.Add(cur.ToString());
            }
            return args;
        }

        /// <summary>Quotes one argument for Mono's Process.Start, which splits ProcessStartInfo.Arguments
        /// as a POSIX shell does (g_shell_parse_argv): single quotes keep everything literal.</summary>
        static string ShellQuote(string s)
        {
            return "'" + s.Replace("'", "'\\''") + "'";
        }

        static string FindProgram(string name, string dir)
        {
            var tries = new List<string>();
            // the Linux form first: mono takes the program's folder (where it finds its assemblies) from it
            if (name.IndexOf('\\') >= 0) tries.Add(name.Replace('\\', '/'));
            tries.Add(name);
            foreach (string t in tries.ToArray())
                if (Path.GetExtension(t).Length == 0) tries.Add(t + ".exe");
            foreach (string t in tries)
            {
                if (Path.IsPathRooted(t)) { if (File.Exists(t)) return t; continue; }
                string here = Path.GetFullPath(t);
                if (File.Exists(here)) return here;
                // The new process's folder is tried too, and an application name is also searched
                // on PATH and given .exe; Windows completes a relative application name only from
                // the caller's current folder, with no search and no default extension.
                if (!string.IsNullOrEmpty(dir) && File.Exists(Path.Combine(dir, t))) return Path.GetFullPath(Path.Combine(dir, t));
                if (t.IndexOf('/') < 0)
                    foreach (string p in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(':'))
                        if (p.Length > 0 && File.Exists(Path.Combine(p, t))) return Path.Combine(p, t);
            }
            return null;
        }

        static string Folder(string dir)
        {
            if (string.IsNullOrEmpty(dir)) return null;
            if (Directory.Exists(dir)) return dir;
            string d = dir.Replace('\\', '/');
            return Directory.Exists(d) ? d : dir;
        }

        /// <summary>CreateProcess(AsUser): starts the program and fills PROCESS_INFORMATION
        /// (hProcess, hThread, dwProcessId, dwThreadId).</summary>
        public static IntPtr CreateProcess(string app, string cmdLine, uint flags, IntPtr env, string curDir, IntPtr procInfo, bool wide)
        {
            List<string> argv = SplitCommandLine(cmdLine);
            string program = app ?? (argv.Count > 0 ? argv[0] : null);
            if (string.IsNullOrEmpty(program)) return Api.Fail(ERROR_INVALID_PARAMETER);
            string dir = Folder(curDir);
            string path = FindProgram(program, dir);
            if (path == null) { Api.Trace("win32stub: CreateProcess: no program " + program); return Api.Fail(ERROR_FILE_NOT_FOUND); }

            var psi = new ProcessStartInfo(path) { UseShellExecute = false };
            var sb = new StringBuilder();
            for (int i = 1; i < argv.Count; i++) { if (sb.Length > 0) sb.Append(' '); sb.Append(ShellQuote(argv[i])); }
            psi.Arguments = sb.ToString();
            if (dir != null) psi.WorkingDirectory = dir;
            // Of the creation flags only CREATE_UNICODE_ENVIRONMENT is read, so CREATE_SUSPENDED
            // and the others are ignored and the child always starts running at once.
            var vars = ReadEnvironmentBlock(env, (flags & CREATE_UNICODE_ENVIRONMENT) != 0);
            if (vars != null)
            {
                psi.EnvironmentVariables.Clear();
                foreach (var kv in vars) psi.EnvironmentVariables[kv.Key] = kv.Value;
            }
            Process p;
            try { p = Process.Start(psi); }
            catch (Exception e)
            {
                Api.Trace("win32stub: CreateProcess " + path + ": " + e.Message);
                return Api.Fail(ERROR_FILE_NOT_FOUND);
            }
            if (p == null) return Api.Fail(ERROR_FILE_NOT_FOUND);
            if (procInfo != IntPtr.Zero)
            {
                Marshal.WriteIntPtr(procInfo, 0, (IntPtr)Handles.Add(new ProcessHandle(p)));
                // The thread handle is a second handle to the same process, and the thread id
                // written below is the pid rather than a thread id.
                Marshal.WriteIntPtr(procInfo, IntPtr.Size, (IntPtr)Handles.Add(new ProcessHandle(p)));
                Marshal.WriteInt32(procInfo, 2 * IntPtr.Size, p.Id);
                Marshal.WriteInt32(procInfo, 2 * IntPtr.Size + 4, p.Id);
            }
            Api.LastError = 0;
            return Api.True;
        }

        public static IntPtr Terminate(uint h)
        {
            var p = Handles.Get<ProcessHandle>(h);
            if (p == null) return Api.Fail(ERROR_INVALID_HANDLE);
            // No exit code is taken, so the one a caller gives TerminateProcess is never applied.
            try { if (!p.Process.HasExited) p.Process.Kill(); } catch (Exception) { return Api.Fail(5); }
            return Api.True;
        }

        public static IntPtr Open(int pid)
        {
            // The access mask and inherit flag of OpenProcess are not taken.
            try { return (IntPtr)Handles.Add(new ProcessHandle(Process.GetProcessById(pid))); }
            catch (Exception) { return Api.Fail(ERROR_INVALID_PARAMETER); }
        }
    }
}
