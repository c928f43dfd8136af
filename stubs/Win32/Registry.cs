// Stand-in for the registry functions of advapi32.dll (RegCreateKeyEx, RegOpenKeyEx, RegSetValueEx,
// RegQueryValueEx, RegDeleteKeyEx...) on Linux under Mono. The keys and values live in the same
// store that Microsoft.Win32.Registry uses under Mono (files: HKLM under MONO_REGISTRY_PATH, else
// /etc/mono/registry; HKCU under $HOME/.mono/registry),
// so what a P/Invoke writes, Microsoft.Win32.Registry reads, and the other way round.
// WOW64: KEY_WOW64_32KEY on an HKLM path under Software goes to Software\Wow6432Node\...,
// KEY_WOW64_64KEY or no flag does not; HKCU is not redirected.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace Win32Stub
{
    internal static class Reg
    {
        const int ERROR_SUCCESS = 0, ERROR_FILE_NOT_FOUND = 2, ERROR_ACCESS_DENIED = 5, ERROR_INVALID_HANDLE = 6,
            ERROR_INVALID_PARAMETER = 87, ERROR_MORE_DATA = 234, ERROR_NO_MORE_ITEMS = 259;
        const uint KEY_WOW64_64KEY = 0x100, KEY_WOW64_32KEY = 0x200;
        const uint REG_NONE = 0, REG_SZ = 1, REG_EXPAND_SZ = 2, REG_BINARY = 3, REG_DWORD = 4, REG_MULTI_SZ = 7, REG_QWORD = 11;

        /// <summary>An open key: its hive and its path below the hive (the path after redirection).</summary>
        sealed class Key : IDisposable
        {
            public RegistryKey Hive;
            public string Path;
            public void Dispose() { }
        }

        static RegistryKey Hive(uint h)
        {
            switch (h)
            {
                case 0x80000000: return Registry.ClassesRoot;
                case 0x80000001: return Registry.CurrentUser;
                case 0x80000002: return Registry.LocalMachine;
                case 0x80000003: return Registry.Users;
                case 0x80000005: return Registry.CurrentConfig;
            }
            // HKEY_PERFORMANCE_DATA and any other predefined key not listed falls through to the
            // handle table and so gives ERROR_INVALID_HANDLE, where Windows accepts it.
            return null;
        }

        /// <summary>The key a handle names, or null for an unknown handle.</summary>
        static Key Resolve(uint h)
        {
            RegistryKey hive = Hive(h);
            if (hive != null) return new Key { Hive = hive, Path = "" };
            return Handles.Get<Key>(h);
        }

        static string Join(string a, string b)
        {
            b = (b ?? "").Trim('\\');
            a = a ?? "";
            if (a.Length == 0) return b;
            if (b.Length == 0) return a;
            return a + "\\" + b;
        }

        /// <summary>The path of subKey below parent, after WOW64 redirection.</summary>
        static string Target(Key parent, string subKey, uint sam)
        {
            string path = Join(parent.Path, subKey);
            if ((sam & KEY_WOW64_32KEY) != 0 && (sam & KEY_WOW64_64KEY) == 0 && parent.Hive == Registry.LocalMachine)
            {
                string[] parts = path.Split('\\');
                if (parts.Length >= 1 && parts[0].Equals("Software", StringComparison.OrdinalIgnoreCase)
                    && !(parts.Length >= 2 && parts[1].Equals("Wow6432Node", StringComparison.OrdinalIgnoreCase)))
                    path = parts[0] + "\\Wow6432Node" + (parts.Length > 1 ? "\\" + string.Join("\\", parts, 1, parts.Length - 1) : "");
            }
            return path;
        }

        static RegistryKey Open(Key k, bool writable)
        {
            return k.Path.Length == 0 ? k.Hive : k.Hive.OpenSubKey(k.Path, writable);
        }

        static void Close(Key k, RegistryKey rk)
        {
            if (rk != null && rk != k.Hive) rk.Close();
        }

        /// <summary>Writes a new key handle to phkResult. Handles are below 2^31, so writing
        /// the low 4 bytes suffices for callers that keep it in a uint, and the high 4 bytes are
        /// written too only when the caller's variable is pointer-sized (see CallerHandleSize).</summary>
        static void WriteHandle(IntPtr phk, uint handle)
        {
            if (phk == IntPtr.Zero) return;
            if (CallerHandleSize() == 4) Mem.WriteInt32(phk, (int)handle);
            else Mem.WriteInt64(phk, handle);
        }

        /// <summary>The size of the variable the P/Invoke caller passed for the handle result:
        /// 4 when its extern declares that parameter as (out/ref) int or uint, 8 for IntPtr or a pointer.</summary>
        static int CallerHandleSize()
        {
            try
            {
                var frames = new System.Diagnostics.StackTrace(false).GetFrames();
                if (frames == null) return 4;
                Assembly self = typeof(Reg).Assembly;
                foreach (var f in frames)
                {
                    // The first frame outside this assembly is the P/Invoke itself (under Mono its
                    // managed-to-native wrapper, which reports the extern's name and parameters).
                    MethodBase m = f.GetMethod();
                    if (m == null || m.DeclaringType == null || m.DeclaringType.Assembly == self) continue;
                    Api.Trace("win32stub: handle out-parameter of " + m.DeclaringType + "." + m.Name);
                    foreach (ParameterInfo p in m.GetParameters())
                    {
                        if (!p.ParameterType.IsByRef) continue;
                        // the first by-ref parameter of RegOpenKeyEx/RegCreateKeyEx is the handle
                        Type t = p.ParameterType.GetElementType();
                        return t == typeof(uint) || t == typeof(int) ? 4 : 8;
                    }
                    return 8; // HKEY__** and the like
                }
            }
            catch { }
            return 4; // not found out: the low half only (handles are below 2^31)
        }

        public static IntPtr CreateKeyEx(uint hKey, string subKey, uint sam, IntPtr phkResult, IntPtr disposition)
        {
            Key parent = Resolve(hKey);
            if (parent == null) return (IntPtr)ERROR_INVALID_HANDLE;
            string path = Target(parent, subKey, sam);
            if (path.Length == 0)
            {
                WriteHandle(phkResult, Handles.Add(new Key { Hive = parent.Hive, Path = "" }));
                Mem.WriteInt32(disposition, 2);
                return (IntPtr)ERROR_SUCCESS;
            }
            RegistryKey existing = parent.Hive.OpenSubKey(path, false);
            bool existed = existing != null;
            if (existing != null) existing.Close();
            else
            {
                // No options, class or security are taken: every key created here is persistent,
                // so REG_OPTION_VOLATILE has no effect.
                RegistryKey created = parent.Hive.CreateSubKey(path);
                if (created == null) return (IntPtr)ERROR_ACCESS_DENIED;
                created.Close();
            }
            WriteHandle(phkResult, Handles.Add(new Key { Hive = parent.Hive, Path = path }));
            Mem.WriteInt32(disposition, existed ? 2 : 1); // REG_OPENED_EXISTING_KEY : REG_CREATED_NEW_KEY
            return (IntPtr)ERROR_SUCCESS;
        }

        public static IntPtr OpenKeyEx(uint hKey, string subKey, uint sam, IntPtr phkResult)
        {
            Key parent = Resolve(hKey);
            if (parent == null) return (IntPtr)ERROR_INVALID_HANDLE;
            // The access mask is used only for WOW64 redirection; a key opened for reading can
            // still be written through SetValueEx, where Windows would return ERROR_ACCESS_DENIED.
            string path = Target(parent, subKey, sam);
            if (path.Length > 0)
            {
                RegistryKey k = parent.Hive.OpenSubKey(path, false);
                if (k == null) return (IntPtr)ERROR_FILE_NOT_FOUND;
                k.Close();
            }
            WriteHandle(phkResult, Handles.Add(new Key { Hive = parent.Hive, Path = path }));
            return (IntPtr)ERROR_SUCCESS;
        }

        public static IntPtr CloseKey(uint hKey)
        {
            if (Hive(hKey) != null) return (IntPtr)ERROR_SUCCESS;
            return Handles.Remove(hKey) is Key ? (IntPtr)ERROR_SUCCESS : (IntPtr)ERROR_INVALID_HANDLE;
        }

        static unsafe string ReadString(IntPtr data, uint cb, bool wide)
        {
            if (data == IntPtr.Zero) return "";
            byte* b = (byte*)data;
            if (wide)
            {
                int chars = (int)(cb / 2);
                char* c = (char*)data;
                int n = 0;
                while (n < chars && c[n] != '\0') n++;
                // A caller that gave a char count instead of a byte count still gets its whole string.
                if (n == chars) { int limit = chars * 2 + 2; while (n < limit && c[n] != '\0') n++; }
                return new string(c, 0, n);
            }
            else
            {
                // Narrow strings are read here, and handed back by ValueBytes, as UTF-8, not in
                // the ANSI code page that the Windows A functions use.
                int n = 0;
                while (n < cb && b[n] != 0) n++;
                // A char count for a UTF-8 string shorter than its bytes: read on to the terminator.
                if (n == cb) { long limit = (long)cb * 4 + 4; while (n < limit && b[n] != 0) n++; }
                return Encoding.UTF8.GetString(b, n);
            }
        }

        static unsafe string[] ReadMulti(IntPtr data, uint cb, bool wide)
        {
            var list = new List<string>();
            if (data == IntPtr.Zero) return list.ToArray();
            byte[] bytes = new byte[cb];
            Marshal.Copy(data, bytes, 0, (int)cb);
            string all = (wide ? Encoding.Unicode : Encoding.UTF8).GetString(bytes);
            foreach (string s in all.Split('\0'))
            {
                if (s.Length == 0) break;
                list.Add(s);
            }
            return list.ToArray();
        }

        public static IntPtr SetValueEx(uint hKey, string subKey, string name, uint type, IntPtr data, uint cb, bool wide)
        {
            Key k = Resolve(hKey);
            if (k == null) return (IntPtr)ERROR_INVALID_HANDLE;
            if (!string.IsNullOrEmpty(subKey))
            {
                string path = Join(k.Path, subKey);
                RegistryKey c = k.Hive.CreateSubKey(path);
                if (c == null) return (IntPtr)ERROR_ACCESS_DENIED;
                c.Close();
                k = new Key { Hive = k.Hive, Path = path };
            }
            RegistryKey rk = Open(k, true);
            if (rk == null) return (IntPtr)ERROR_FILE_NOT_FOUND;
            try
            {
                name = name ?? "";
                switch (type)
                {
                    case REG_SZ:
                        rk.SetValue(name, ReadString(data, cb, wide), RegistryValueKind.String); break;
                    case REG_EXPAND_SZ:
                        rk.SetValue(name, ReadString(data, cb, wide), RegistryValueKind.ExpandString); break;
                    case REG_MULTI_SZ:
                        rk.SetValue(name, ReadMulti(data, cb, wide), RegistryValueKind.MultiString); break;
                    case REG_DWORD:
                        if (cb < 4 || data == IntPtr.Zero) return (IntPtr)ERROR_INVALID_PARAMETER;
                        rk.SetValue(name, Marshal.ReadInt32(data), RegistryValueKind.DWord); break;
                    case REG_QWORD:
                        if (cb < 8 || data == IntPtr.Zero) return (IntPtr)ERROR_INVALID_PARAMETER;
                        rk.SetValue(name, Marshal.ReadInt64(data), RegistryValueKind.QWord); break;
                    default:
                        // REG_NONE and every other type not handled above is stored as binary, so
                        // a later query reports REG_BINARY instead of the type that was written,
                        // unlike Windows, which keeps the type.
                        byte[] bytes = new byte[cb];
                        if (cb > 0 && data != IntPtr.Zero) Marshal.Copy(data, bytes, 0, (int)cb);
                        rk.SetValue(name, bytes, RegistryValueKind.Binary); break;
                }
                rk.Flush();
            }
            finally { Close(k, rk); }
            return (IntPtr)ERROR_SUCCESS;
        }

        /// <summary>A value as the bytes RegQueryValueEx hands out, and its REG_ type.</summary>
        static byte[] ValueBytes(RegistryKey rk, string name, bool wide, out uint type)
        {
            object v = rk.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
            type = REG_NONE;
            if (v == null) return null;
            RegistryValueKind kind;
            try { kind = rk.GetValueKind(name); } catch { kind = RegistryValueKind.Unknown; }
            Encoding enc = wide ? Encoding.Unicode : Encoding.UTF8;
            if (v is string)
            {
                type = kind == RegistryValueKind.ExpandString ? REG_EXPAND_SZ : REG_SZ;
                return enc.GetBytes((string)v + "\0");
            }
            if (v is string[])
            {
                type = REG_MULTI_SZ;
                var sb = new StringBuilder();
                foreach (string s in (string[])v) sb.Append(s).Append('\0');
                sb.Append('\0');
                return enc.GetBytes(sb.ToString());
            }
            if (v is int) { type = REG_DWORD; return BitConverter.GetBytes((int)v); }
            if (v is long) { type = REG_QWORD; return BitConverter.GetBytes((long)v); }
            if (v is byte[]) { type = REG_BINARY; return (byte[])v; }
            type = REG_SZ;
            return enc.GetBytes(v.ToString() + "\0");
        }

        public static IntPtr QueryValueEx(uint hKey, string name, IntPtr lpType, IntPtr lpData, IntPtr lpcbData, bool wide)
        {
            Key k = Resolve(hKey);
            if (k == null) return (IntPtr)ERROR_INVALID_HANDLE;
            RegistryKey rk = Open(k, false);
            if (rk == null) return (IntPtr)ERROR_FILE_NOT_FOUND;
            try
            {
                uint type;
                byte[] bytes = ValueBytes(rk, name ?? "", wide, out type);
                if (bytes == null) return (IntPtr)ERROR_FILE_NOT_FOUND;
                Mem.WriteInt32(lpType, (int)type);
                if (lpData != IntPtr.Zero)
                {
                    if (lpcbData == IntPtr.Zero) return (IntPtr)ERROR_INVALID_PARAMETER;
                    uint room = Mem.ReadUInt32(lpcbData);
                    if (room < bytes.Length)
                    {
                        Mem.WriteInt32(lpcbData, bytes.Length);
                        return (IntPtr)ERROR_MORE_DATA;
                    }
                    Marshal.Copy(bytes, 0, lpData, bytes.Length);
                }
                Mem.WriteInt32(lpcbData, bytes.Length);
                return (IntPtr)ERROR_SUCCESS;
            }
            finally { Close(k, rk); }
        }

        public static IntPtr DeleteValue(uint hKey, string name)
        {
            Key k = Resolve(hKey);
            if (k == null) return (IntPtr)ERROR_INVALID_HANDLE;
            RegistryKey rk = Open(k, true);
            if (rk == null) return (IntPtr)ERROR_FILE_NOT_FOUND;
            try
            {
                if (rk.GetValue(name ?? "") == null) return (IntPtr)ERROR_FILE_NOT_FOUND;
                rk.DeleteValue(name ?? "", false);
                rk.Flush();
                return (IntPtr)ERROR_SUCCESS;
            }
            finally { Close(k, rk); }
        }

        /// <summary>RegDeleteKey(Ex): removes a key that has no subkeys, as Windows.</summary>
        public static IntPtr DeleteKey(uint hKey, string subKey, uint sam)
        {
            Key parent = Resolve(hKey);
            if (parent == null) return (IntPtr)ERROR_INVALID_HANDLE;
            if (string.IsNullOrEmpty(subKey)) return (IntPtr)ERROR_INVALID_PARAMETER;
            string path = Target(parent, subKey, sam);
            RegistryKey rk = parent.Hive.OpenSubKey(path, false);
            if (rk == null) return (IntPtr)ERROR_FILE_NOT_FOUND;
            int subKeys = rk.SubKeyCount;
            rk.Close();
            if (subKeys > 0) return (IntPtr)ERROR_ACCESS_DENIED;
            try { parent.Hive.DeleteSubKey(path, false); }
            catch (InvalidOperationException) { return (IntPtr)ERROR_ACCESS_DENIED; }
            return (IntPtr)ERROR_SUCCESS;
        }

        public static IntPtr EnumKey(uint hKey, uint index, IntPtr lpName, IntPtr lpcchName, bool wide)
        {
            Key k = Resolve(hKey);
            if (k == null) return (IntPtr)ERROR_INVALID_HANDLE;
            RegistryKey rk = Open(k, false);
            if (rk == null) return (IntPtr)ERROR_FILE_NOT_FOUND;
            try
            {
                string[] names = rk.GetSubKeyNames();
                if (index >= names.Length) return (IntPtr)ERROR_NO_MORE_ITEMS;
                return CopyName(names[index], lpName, lpcchName, wide);
            }
            finally { Close(k, rk); }
        }

        static IntPtr CopyName(string s, IntPtr lpName, IntPtr lpcch, bool wide)
        {
            int units = wide ? s.Length : Encoding.UTF8.GetByteCount(s);
            uint room = Mem.ReadUInt32(lpcch);
            if (room < units + 1) return (IntPtr)ERROR_MORE_DATA;
            Mem.CopyString(s, lpName, room, wide);
            Mem.WriteInt32(lpcch, units);
            return (IntPtr)ERROR_SUCCESS;
        }

        public static IntPtr QueryInfoKey(uint hKey, IntPtr subKeys, IntPtr maxSubKeyLen, IntPtr values, IntPtr maxValueNameLen, IntPtr maxValueLen, IntPtr lastWrite)
        {
            Key k = Resolve(hKey);
            if (k == null) return (IntPtr)ERROR_INVALID_HANDLE;
            RegistryKey rk = Open(k, false);
            if (rk == null) return (IntPtr)ERROR_FILE_NOT_FOUND;
            try
            {
                string[] keys = rk.GetSubKeyNames(), vals = rk.GetValueNames();
                int maxKey = 0, maxName = 0, maxData = 0;
                foreach (string s in keys) maxKey = Math.Max(maxKey, s.Length);
                foreach (string s in vals)
                {
                    maxName = Math.Max(maxName, s.Length);
                    uint t;
                    byte[] b = ValueBytes(rk, s, true, out t);
                    if (b != null) maxData = Math.Max(maxData, b.Length);
                }
                Mem.WriteInt32(subKeys, keys.Length);
                Mem.WriteInt32(maxSubKeyLen, maxKey);
                Mem.WriteInt32(values, vals.Length);
                Mem.WriteInt32(maxValueNameLen, maxName);
                Mem.WriteInt32(maxValueLen, maxData);
                // The current time is reported, not the time the key was last written as on
                // Windows.
                Mem.WriteInt64(lastWrite, DateTime.UtcNow.ToFileTimeUtc());
                return (IntPtr)ERROR_SUCCESS;
            }
            finally { Close(k, rk); }
        }

        /// <summary>RegDisable/EnableReflectionKey: there is no reflection here; the key must exist.</summary>
        public static IntPtr Reflection(uint hKey)
        {
            return Resolve(hKey) == null ? (IntPtr)ERROR_INVALID_HANDLE : (IntPtr)ERROR_SUCCESS;
        }

    }
}
