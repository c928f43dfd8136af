/*
 * Declares the native entry points that Module1's code calls, along with a few static fields that
 * native code can point into. Most members are Win32 imports from user32, gdi32, kernel32,
 * advapi32, shell32, ole32, oleaut32, psapi and wtsapi32, plus C runtime imports from msvcrt. The
 * rest are methods marked MethodImplOptions.Unmanaged that take raw pointers to CcdManagerNative,
 * CCDMonSrv and ccd structures and to types under std. Resources come in pairs that callers must
 * keep together. Handles go back through CloseHandle, RegCloseKey, FreeLibrary, DeleteDC or
 * ReleaseDC, and memory goes back to the allocator that produced it. Several names are overloaded,
 * and the compiler picks the declaration from the argument types alone.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

#pragma warning disable 109
internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps this static's storage at one address for the lifetime of the app
    /// domain. A native pointer taken to dnx, or to any of the fields below, therefore stays valid
    /// while the garbage collector moves other objects. Like every static, each field holds its
    /// type's default (0, false or null) until something assigns it.
    /// </summary>
    [FixedAddressValueType]
    internal static int dnx;
    /// <summary>
    /// doa, dof, dok and don share the type f.Progress.State. Code reading them must know which of
    /// the four it is handling, because nothing in the type tells them apart.
    /// </summary>
    [FixedAddressValueType]
    internal static f.Progress.State doa;
    /// <summary>
    /// One bool at a fixed address. It is false until first assigned.
    /// </summary>
    [FixedAddressValueType]
    internal static bool doc;
    [FixedAddressValueType]
    internal static f.Progress.State dof;
    [FixedAddressValueType]
    internal static int doh;
    [FixedAddressValueType]
    internal static f.Progress.State dok;
    [FixedAddressValueType]
    internal static f.Progress.State don;
    /// <summary>
    /// A uint kept beside the two delegate*&lt;void&gt;* pointers below. It is 0 until set, and
    /// because it is unsigned, subtracting past zero wraps to 4294967295 instead of going negative.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Points at a run of delegate*&lt;void&gt; slots, each a managed-convention function pointer
    /// that takes and returns nothing. If it is read with __onexitend_app_domain as a begin/end
    /// pair, end minus begin counts slots in pointer units. For example, begin 0x1000 and end
    /// 0x1010 give 4 slots with 4-byte pointers.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// Same pointer type as __onexitbegin_app_domain. Comparing the two directly is meaningful only
    /// when both point into the same table.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// An untyped pointer with no recorded pointee type, so every reader casts it to what it
    /// expects. It is null until assigned.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* dpj;
    /// <summary>
    /// An int at a fixed address, so native code given its address sees later writes to it.
    /// </summary>
    [FixedAddressValueType]
    internal static int dpk;

    /// <summary>
    /// Binds user32's SendMessage under the C# name SendMessage2. With CharSet.Auto on Windows, the
    /// runtime resolves the entry to the Unicode SendMessageW. The call blocks until the target
    /// window's procedure returns, unlike PostMessageW, and the result is whatever that procedure
    /// returns. wParam and lParam are int here, so values wider than 32 bits can't go through this
    /// overload.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
    public static extern IntPtr SendMessage2(IntPtr hWnd, int msg, int wParam, int lParam);
    /// <summary>
    /// Searches the children of hwndParent for a match on class and title. IntPtr.Zero as the
    /// parent means the desktop's children, and a null class or title matches anything. Passing the
    /// previous hit as hwndChildAfter resumes after it, so repeated calls from IntPtr.Zero walk
    /// every match until IntPtr.Zero comes back.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "FindWindowEx", CharSet = CharSet.Auto)]
    public static extern IntPtr FindWindowExW(IntPtr hwndParent, IntPtr hwndChildAfter, string lpClassName, string lpWindowName);

    /// <summary>
    /// Reads one value from an INI-style file into lpReturnedString. nSize counts characters and
    /// must not exceed the StringBuilder's capacity. The return is the count copied without the
    /// terminator. With a 256-capacity builder and nSize 256, a value too long to fit comes back
    /// cut to 255 characters and the function returns 255 (nSize - 1), which is how truncation
    /// shows. lpDefault is used when the key is absent.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Auto)]
    public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);
    /// <summary>
    /// Queues the message and returns at once, without waiting for the window to handle it. The
    /// target must therefore never read pointers in wParam or lParam that lead into the caller's
    /// stack. false means the message was not queued, for instance when the receiving thread's
    /// queue is full.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
    public static extern bool PostMessageW(IntPtr hWnd, uint Msg, int wParam, int lParam);

    /// <summary>
    /// Finds a top-level window only; children are not searched, and FindWindowExW covers those. A
    /// null class or title matches any. IntPtr.Zero is returned when nothing matches.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
    public static extern IntPtr FindWindowW(string lpClassName, string lpWindowName);
    /// <summary>
    /// Writes a key under a section, creating the file if needed. A null lpKeyName removes the
    /// whole section, and a null lpString removes just that key. false means the write failed.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Auto)]
    public static extern bool WritePrivateProfileStringW(string lpAppName, string lpKeyName, string lpString, string lpFileName);

    /// <summary>
    /// nIndex selects the capability. For example, LOGPIXELSX (88) gives horizontal dots per inch.
    /// A result of 96 corresponds to 100% scaling and 144 to 150%, so a scale factor is value /
    /// 96.0 (144 / 96 = 1.5).
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
    public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

    /// <summary>
    /// Passing "DISPLAY" as the driver with the other strings null and lpInitData IntPtr.Zero
    /// yields a DC covering the display, which GetDeviceCaps can query. A DC made here is released
    /// with DeleteDC, not ReleaseDC. IntPtr.Zero comes back on failure.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "CreateDCW")]
    public static extern IntPtr CreateDCW([MarshalAs(UnmanagedType.LPWStr)] string lpszDriver, [MarshalAs(UnmanagedType.LPWStr)] string lpszDevice, [MarshalAs(UnmanagedType.LPWStr)] string lpszOutput, IntPtr lpInitData);

    /// <summary>
    /// fgv, fox and foy share this shape: a long goes in by address and a tm* comes out. The caller
    /// passes the address of its own long, which must stay put until the call returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern tm* fgv([In] long* p0);

    /// <summary>
    /// The CcdManagerNative* passes through unchanged, with no marshalling copy. The object it
    /// points at must not move during the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fgw(CcdManagerNative* p0);

    /// <summary>
    /// fgx has five overloads in this class: this one, the sbyte* and std.bn* forms just below, and
    /// the three-argument forms further down. C# binds by argument types, so an sbyte* second
    /// argument and a std.bn* second argument reach different native bodies.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fgx([In] std.bn* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fgx([In] std.bn* p0, [In] sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fgx([In] std.bn* p0, [In] std.bn* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fgy([In] std.bn* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* fgz([In] std.bn* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint fha([In] std.bn* p0);

    /// <summary>
    /// fhb has three overloads, differing only in the second argument: none, a char*, or another
    /// std.br*. The compiler's choice follows the static type the caller passes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fhb([In] std.br* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fhb([In] std.br* p0, [In] char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fhb([In] std.br* p0, [In] std.br* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fhc([In] std.br* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* fhd([In] std.br* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint fhe([In] std.br* p0);

    /// <summary>
    /// Takes a uint by value after the std.br*. Values above 2147483647 arrive intact because the
    /// parameter is unsigned.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fhf([In] std.br* p0, uint p1);

    /// <summary>
    /// Both arguments and the result are std.eh*. Whether the returned address equals either
    /// argument is up to the native code, so callers use the returned pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.eh* fhg([In] std.eh* p0, [In] std.eh* p1);

    /// <summary>
    /// Sends a null-terminated UTF-16 string to an attached debugger or debug-output monitor. With
    /// none listening, the call has no visible effect. No length is passed, so p0 must end in a
    /// zero char.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "OutputDebugStringW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void OutputDebugStringW(char* p0);

    /// <summary>
    /// Only the thread that owns the mutex can release it, whether it gained ownership through
    /// CreateMutexW with p1 nonzero or through a successful WaitForSingleObject. A nonzero result
    /// means success. A thread that acquired the same mutex twice must release it twice before
    /// another thread can take it.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "ReleaseMutex", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int ReleaseMutex(void* p0);

    /// <summary>
    /// Waits on a handle for up to p1 milliseconds, with 0xFFFFFFFF meaning no limit. Results: 0
    /// means signalled (and, for a mutex, now owned); 0x80 means a mutex whose owner exited without
    /// releasing it, which the caller now owns; 0x102 means the time ran out; 0xFFFFFFFF means
    /// failure, with the reason in the last error.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "WaitForSingleObject", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint WaitForSingleObject(void* p0, uint p1);

    /// <summary>
    /// Takes nothing and returns an int status. With PreserveSig, the native int is handed back
    /// as-is instead of being turned into an exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static partial int CCDMonSrv_initClient();

    /// <summary>
    /// Asks the window's own thread to change its show state and returns without waiting. It still
    /// returns when that thread is not pumping messages. p1 uses the SW_ values, for example 0 to
    /// hide, 5 to show and 9 to restore. Nonzero means the request was posted.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ShowWindowAsync", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int ShowWindowAsync(HWND__* p0, int p1);

    /// <summary>
    /// Creates or opens a mutex named by p2. If that name already exists, the handle refers to the
    /// existing mutex, p1's request for initial ownership is ignored, and the last error is 183
    /// (ERROR_ALREADY_EXISTS). A second caller can tell it was not first by that code. The handle
    /// is closed with CloseHandle.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CreateMutexW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* CreateMutexW(_SECURITY_ATTRIBUTES* p0, [In] int p1, [In] char* p2);

    /// <summary>
    /// Both strings are null-terminated ANSI sbyte* (path, then a mode such as "a" to append). Null
    /// comes back when the file can't be opened. The _iobuf* returned is what fflush and vfprintf
    /// take.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "fopen", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern _iobuf* fopen([In] sbyte* p0, [In] sbyte* p1);

    /// <summary>
    /// Pushes the stream's buffered bytes to the operating system. Calling it after vfprintf puts
    /// the text in the file even if the process ends abruptly later. Returns 0 on success and -1
    /// (EOF) on failure.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "fflush", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fflush(_iobuf* p0);

    /// <summary>
    /// Formats like printf but takes its arguments as an already built va_list in p2. Returns the
    /// number of characters written, or a negative value on error.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "vfprintf", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int vfprintf(_iobuf* p0, [In] sbyte* p1, [In] sbyte* p2);

    /// <summary>
    /// Fills p1 with root paths, each ending in a zero, followed by one more zero. p0 is the buffer
    /// size in characters. With drives C and D the buffer holds "C:\" 0 "D:\" 0 0, which is 9
    /// chars, and the return is 8 (excluding the final zero). When p0 is too small, the return is
    /// the size needed and nothing is copied, so a larger buffer is tried.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetLogicalDriveStringsW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint GetLogicalDriveStringsW([In] uint p0, char* p1);

    /// <summary>
    /// Registers an array of p1 tagRAWINPUTDEVICE entries. p2 must equal the struct's size in
    /// bytes, or the call fails. Each entry names a HID usage page and usage, for example page 1
    /// with usage 6 for keyboards.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "RegisterRawInputDevices", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RegisterRawInputDevices([In] tagRAWINPUTDEVICE* p0, [In] uint p1, [In] uint p2);

    /// <summary>
    /// Closes kernel handles such as those from CreateMutexW, CreateFileW, OpenProcess, OpenEventW
    /// and OpenProcessToken. Window handles, registry keys and module handles have their own
    /// release calls and are not passed here.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int CloseHandle(void* p0);

    /// <summary>
    /// Parameters are, in order: path, access, sharing, security, creation disposition (for example
    /// 2 to always create, 3 to open existing), flags and template. Failure returns
    /// INVALID_HANDLE_VALUE, which is (void*)-1 and not null, so a null check alone misses it.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CreateFileW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* CreateFileW([In] char* p0, [In] uint p1, [In] uint p2, [In] _SECURITY_ATTRIBUTES* p3, [In] uint p4, [In] uint p5, [In] void* p6);

    /// <summary>
    /// Sets the process error mode and returns the previous one. Flag 0x1 (SEM_FAILCRITICALERRORS)
    /// stops the system's critical-error dialog, such as the one for touching an empty removable
    /// drive. Callers restore the returned value when done.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "SetErrorMode", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint SetErrorMode([In] uint p0);

    /// <summary>
    /// p0 selects the metric, for example 0 and 1 for the primary screen's width and height in
    /// pixels. A return of 0 means failure or an unknown index.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetSystemMetrics", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int GetSystemMetrics(int p0);

    /// <summary>
    /// Converts from the code page in p0 (0 for the ANSI code page, 65001 for UTF-8) into p4. p3 =
    /// -1 means the input is null-terminated, and the count then includes the terminator, so "abc"
    /// gives 4. Passing p5 = 0 returns the size needed in chars without writing, which lets the
    /// caller size p4 first.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "MultiByteToWideChar", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int MultiByteToWideChar([In] uint p0, [In] uint p1, [In] sbyte* p2, [In] int p3, char* p4, int p5);

    /// <summary>
    /// Reverse of MultiByteToWideChar. p5 is the output size in bytes and p5 = 0 asks for the size
    /// needed. For UTF-8 (65001), p6 and p7 must be null or the call fails. With p3 = -1, a single
    /// 'é' needs 3 bytes: two for the character and one for the terminator.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "WideCharToMultiByte", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int WideCharToMultiByte([In] uint p0, [In] uint p1, [In] char* p2, [In] int p3, sbyte* p4, [In] int p5, [In] sbyte* p6, int* p7);

    /// <summary>
    /// p1 places the window in z-order, with (HWND__*)-1 for topmost and -2 to leave topmost. p6
    /// flags make arguments ignored: 1 (SWP_NOSIZE) skips p4 and p5, and 2 (SWP_NOMOVE) skips p2
    /// and p3. So the call can move, size or reorder alone.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowPos", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int SetWindowPos([In] HWND__* p0, [In] HWND__* p1, [In] int p2, [In] int p3, [In] int p4, [In] int p5, [In] uint p6);

    /// <summary>
    /// Fills the caller's __timeb64 with the current time as 64-bit seconds since 1970 plus
    /// milliseconds. The struct must be writable storage that stays put during the call.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "_ftime64", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void _ftime64(__timeb64* p0);

    /// <summary>
    /// The return reports whether the window was visible before the call, not whether the call
    /// succeeded. A nonzero result means it was already shown.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ShowWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int ShowWindow([In] HWND__* p0, [In] int p1);

    /// <summary>
    /// p1 selects the bar (0 horizontal, 1 vertical, 2 a scroll-bar control). A result of 0 can
    /// mean either position 0 or failure, so the last error tells them apart.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetScrollPos", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetScrollPos([In] HWND__* p0, [In] int p1);

    /// <summary>
    /// The system can refuse the request from a process that is not in the foreground. It may flash
    /// the taskbar entry instead, and the call returns 0.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetForegroundWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int SetForegroundWindow([In] HWND__* p0);

    /// <summary>
    /// Blocks the calling thread for p0 milliseconds. 0 gives up the rest of the time slice. On a
    /// thread that pumps messages, windows stop responding for the whole wait.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep([In] uint p0);

    /// <summary>
    /// Releases DCs made by CreateCompatibleDC or CreateDCW. DCs from GetDC go to ReleaseDC
    /// instead. Bitmaps selected into the DC should be swapped back out first, or they stay in use.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "DeleteDC", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int DeleteDC([In] HDC__* p0);

    /// <summary>
    /// Frees a GDI object such as a bitmap. It fails while the object is still selected into a DC,
    /// so SelectObject must put the previous object back first.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "DeleteObject", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int DeleteObject([In] void* p0);

    /// <summary>
    /// p0 must be the same window that was given to GetDC, including null for the screen DC.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ReleaseDC", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int ReleaseDC([In] HWND__* p0, [In] HDC__* p1);

    /// <summary>
    /// Redraws a layered window from the source DC p4. The window must first have the extended
    /// style WS_EX_LAYERED (0x80000), set with GetWindowLongW and SetWindowLongW at index -20. p7
    /// carries the alpha blend, and p8 = 2 (ULW_ALPHA) uses per-pixel alpha from the bitmap
    /// selected into p4. p2 and p3 give the new position and size, and p5 the source origin.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "UpdateLayeredWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int UpdateLayeredWindow([In] HWND__* p0, [In] HDC__* p1, tagPOINT* p2, tagSIZE* p3, [In] HDC__* p4, tagPOINT* p5, [In] uint p6, _BLENDFUNCTION* p7, [In] uint p8);

    /// <summary>
    /// Returns the object previously selected into p0, which the caller keeps. The usual order is:
    /// CreateCompatibleDC; SelectObject with the bitmap, saving the old object; draw or call
    /// UpdateLayeredWindow; SelectObject the old object back; DeleteObject the bitmap; DeleteDC;
    /// then ReleaseDC on the screen DC.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "SelectObject", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* SelectObject([In] HDC__* p0, [In] void* p1);

    /// <summary>
    /// A null p0 makes the DC compatible with the screen. A new memory DC starts with a 1x1
    /// monochrome bitmap selected, so a real bitmap has to be selected before any drawing shows.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern HDC__* CreateCompatibleDC([In] HDC__* p0);

    /// <summary>
    /// A null p0 gives a DC for the whole screen. Every DC from here is returned with ReleaseDC on
    /// the same window.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetDC", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern HDC__* GetDC([In] HWND__* p0);

    /// <summary>
    /// Returns the previous value at index p1. Index -20 (GWL_EXSTYLE) with an old value of 0x100
    /// and WS_EX_LAYERED 0x80000 ORed in writes 0x80100. Because a previous value of 0 looks like
    /// failure, the last error must be cleared before the call and checked after it to tell the two
    /// apart.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowLongW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int SetWindowLongW([In] HWND__* p0, [In] int p1, [In] int p2);

    /// <summary>
    /// Reads the 32-bit value at p1, for example -20 for the extended styles, as the first half of
    /// a read-modify-write with SetWindowLongW.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetWindowLongW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetWindowLongW([In] HWND__* p0, [In] int p1);

    /// <summary>
    /// Takes a uint by value and returns an untyped pointer. The caller must cast it to what it
    /// expects.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* fhh([In] uint p0);

    /// <summary>
    /// fhi has three overloads over std.exception*: this two-pointer form, a single-pointer form,
    /// and a form taking sbyte**. The argument list picks among them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.exception* fhi([In] std.exception* p0, [In] std.exception* p1);

    [DllImport("msvcrt.dll", EntryPoint = "??3@YAXPAX@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void delete([In] void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fhj([In] std.exception* p0);

    /// <summary>
    /// Returns the calling thread's last error. For imports marked SetLastError = true, the runtime
    /// saves the value straight after the call, and Marshal.GetLastWin32Error reads that saved
    /// copy.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetLastError", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetLastError();

    /// <summary>
    /// The __Cxx entries below are C runtime helpers for C++ exceptions in frames that also run
    /// managed code. They exchange void* storage, so any buffer passed between them must stay at
    /// one address from the first call to the last.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void __CxxUnregisterExceptionObject([In] void* p0, [In] int p1);

    [DllImport("msvcrt.dll", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [DllImport("msvcrt.dll", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxDetectRethrow([In] void* p0);

    [DllImport("msvcrt.dll", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxRegisterExceptionObject([In] void* p0, [In] void* p1);

    [DllImport("msvcrt.dll", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxExceptionFilter([In] void* p0, [In] void* p1, [In] int p2, [In] void* p3);

    /// <summary>
    /// Sends an app-bar message. For example, p0 = 5 (ABM_GETTASKBARPOS) fills the struct with the
    /// taskbar's screen rectangle and the edge it sits on (0 left, 1 top, 2 right, 3 bottom). The
    /// struct's cbSize must be set before the call. The return is 0 on failure.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHAppBarMessage", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint SHAppBarMessage([In] uint p0, _AppBarData* p1);

    /// <summary>
    /// For the directory in p0, fills p1 with the bytes free to this caller (which respects disk
    /// quotas), p2 with total bytes and p3 with all free bytes. Any of the three pointers may be
    /// null when unwanted. A value of 53687091200 bytes is 50 GiB (divided by 1073741824). A result
    /// of 0 means failure.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpaceExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetDiskFreeSpaceExW([In] char* p0, _ULARGE_INTEGER* p1, _ULARGE_INTEGER* p2, _ULARGE_INTEGER* p3);

    /// <summary>
    /// Fills the time-zone struct. The return is 0 when no daylight saving applies, 1 in standard
    /// time, 2 in daylight time, and 0xFFFFFFFF on failure.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetDynamicTimeZoneInformation", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint GetDynamicTimeZoneInformation(_TIME_DYNAMIC_ZONE_INFORMATION* p0);

    /// <summary>
    /// fhk has two overloads, taking either an sbyte* or another std.bn* as the second argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fhk([In] std.bn* p0, [In] sbyte* p1);

    /// <summary>
    /// Both structs pass by address, with no marshalling copy. Whatever the native side reads or
    /// writes happens directly in the caller's storage, which must stay at one address until the
    /// call returns. The uint result is returned unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial uint CCDMonSrv_sendRequest(CCDMonSrv.REQINPUT* p0, CCDMonSrv.REQOUTPUT* p1);

    /// <summary>
    /// fhl, fhm, fhn and fho take the same two struct types as CCDMonSrv_sendRequest. Each type has
    /// a void(T*) entry and a T*(T*) entry, and every argument is a plain pointer handed through
    /// as-is.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial void fhl(CCDMonSrv.REQOUTPUT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial CCDMonSrv.REQOUTPUT* fhm(CCDMonSrv.REQOUTPUT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial void fhn(CCDMonSrv.REQINPUT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial CCDMonSrv.REQINPUT* fho(CCDMonSrv.REQINPUT* p0);

    /// <summary>
    /// Allocates p0 bytes; the @ only escapes the C# keyword. The block is released with delete. p0
    /// is a uint, so requests above 4294967295 bytes can't be expressed.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "??2@YAPAXI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* @new([In] uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern ulong fhp(ccd.CurrentPlayer* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fhq(ccd.CurrentPlayer* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fhr(ccd.CurrentPlayers* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern ccd.CurrentPlayer* fhs([In] ccd.CurrentPlayers* p0, [In] int p1);

    /// <summary>
    /// U1 fixes p1 at one byte, matching a native one-byte bool, where the default bool marshalling
    /// width is four bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fht([In] ccd.GetSystemStateInput* p0, [In, MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// With U1 on the return, only the low byte of the native result decides the bool. Leftover
    /// bits in the rest of the return register don't turn false into true.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fhu(ccd.GetSystemStateOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern ccd.CurrentPlayers* fhv(ccd.GetSystemStateOutput* p0);

    /// <summary>
    /// Twelve entries, fhw through fih, take a ccd.SWUpdateCheckOutput* and return bool, ulong or
    /// std.bn*. The bool ones read a single byte. fjh, fji and fjj take the same struct type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fhw(ccd.SWUpdateCheckOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern ulong fhx(ccd.SWUpdateCheckOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fhy(ccd.SWUpdateCheckOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fhz(ccd.SWUpdateCheckOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fia(ccd.SWUpdateCheckOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fib(ccd.SWUpdateCheckOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fic(ccd.SWUpdateCheckOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fid(ccd.SWUpdateCheckOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fie(ccd.SWUpdateCheckOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern ulong fif(ccd.SWUpdateCheckOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fig(ccd.SWUpdateCheckOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fih(ccd.SWUpdateCheckOutput* p0);

    /// <summary>
    /// Returns a long read from the manager with no other input.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern long fii(CcdManagerNative* p0);

    /// <summary>
    /// fij, fik and fil each take a std.bn*. They return, respectively, an sbyte* (given a uint as
    /// well), a uint and a one-byte bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* fij([In] std.bn* p0, [In] uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint fik([In] std.bn* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fil([In] std.bn* p0);

    /// <summary>
    /// A uint index or count goes in by value beside a std.ee*, and a std.bn* comes back.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fim([In] std.ee* p0, [In] uint p1);

    /// <summary>
    /// p1 has no [In], unlike most char* parameters in this class. With a raw pointer the native
    /// side gets the caller's buffer directly either way, so the buffer must be large enough for
    /// whatever fin does with it. p2 passes the ccd.CcdApp_t by value, and p3 is a one-byte bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fin([In] CcdManagerNative* p0, char* p1, [In] ccd.CcdApp_t p2, [In, MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// fio, fip, fiq, fit, fiu, fiv and fiw take an int after the manager pointer. fit and fiv
    /// return enums, which arrive as their underlying integer. A native value that matches no
    /// declared member still comes through as an unnamed enum value rather than an error.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint fio([In] CcdManagerNative* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint fip([In] CcdManagerNative* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint fiq([In] CcdManagerNative* p0, [In] int p1);

    /// <summary>
    /// A std.br* comes in as p1 and a std.br* comes out. Whether the two are the same address is
    /// decided by the native code, so callers keep using the returned pointer. fis, fix, fiy, fkx,
    /// fky, fkz and fme share this shape.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fir([In] CcdManagerNative* p0, [In] std.br* p1, [In] int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fis([In] CcdManagerNative* p0, [In] std.br* p1, [In] int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern ccd.LanInterfaceType_t fit([In] CcdManagerNative* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint fiu([In] CcdManagerNative* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern ccd.LanDeviceType_t fiv([In] CcdManagerNative* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern ulong fiw([In] CcdManagerNative* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fix([In] CcdManagerNative* p0, [In] std.br* p1, [In] int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fiy([In] CcdManagerNative* p0, [In] std.br* p1, [In] int p2);

    /// <summary>
    /// fiz, fja, fjc, fjd and fje take only the manager pointer and return an int. fjb in the same
    /// run returns a one-byte bool instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fiz([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fja([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fjb([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjc([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjd([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fje([In] CcdManagerNative* p0);

    /// <summary>
    /// fjf's char* has no [In] and fjg's two do. Both forms hand the caller's buffer over directly
    /// with no copy.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjf([In] CcdManagerNative* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjg([In] CcdManagerNative* p0, [In] char* p1, [In] char* p2);

    /// <summary>
    /// p1 and p3 carry no [In] and pass by address, so the native side can work directly on the
    /// caller's char buffer and SWUpdateCheckOutput struct. p4 is a one-byte bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjh([In] CcdManagerNative* p0, char* p1, [In] char* p2, ccd.SWUpdateCheckOutput* p3, [In, MarshalAs(UnmanagedType.U1)] bool p4);

    /// <summary>
    /// fji and fjj follow the same void(T*) and T*(T*) pairing as fhl/fhm and fhn/fho, here for
    /// ccd.SWUpdateCheckOutput.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fji(ccd.SWUpdateCheckOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern ccd.SWUpdateCheckOutput* fjj(ccd.SWUpdateCheckOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjk([In] CcdManagerNative* p0, [In] char* p1, [In] char* p2);

    /// <summary>
    /// p3 is a bool* to C# bools, which are one byte each. No MarshalAs applies through a pointer,
    /// so the native side sees one byte per element.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjl([In] CcdManagerNative* p0, [In] uint p1, [In] int p2, [In] bool* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjm([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjn([In] CcdManagerNative* p0);

    /// <summary>
    /// fjo has eight overloads, one per event struct type, all sharing the manager pointer and an
    /// int. C# picks by the pointer's static type, so the struct declared at the call site decides
    /// which native entry runs. Only this first overload marks its struct pointer [In].
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fjo([In] CcdManagerNative* p0, [In] int p1, [In] stSyncBackCompletionEvent* p2);

    /// <summary>
    /// Returns a one-byte bool from a std.bn* and an sbyte*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern bool fjp([In] std.bn* p0, [In] sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fjo([In] CcdManagerNative* p0, [In] int p1, stDocSaveAndGoCompletionEvent* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fjo([In] CcdManagerNative* p0, [In] int p1, stSWUpdateProgressEvent* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fjo([In] CcdManagerNative* p0, [In] int p1, stDocsEngineStateChangeEvent* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fjo([In] CcdManagerNative* p0, [In] int p1, stStorageNodeTypeChangeEvent* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fjo([In] CcdManagerNative* p0, [In] int p1, stUserLogoutEvent* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fjo([In] CcdManagerNative* p0, [In] int p1, stDeviceInfoChangeEvent* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fjo([In] CcdManagerNative* p0, [In] int p1, stDeviceConnectionChangeEvent* p2);

    /// <summary>
    /// Returns EventQueueType by value, so the caller gets a copy rather than a pointer into native
    /// memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern EventQueueType fjq([In] CcdManagerNative* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjr([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjs([In] CcdManagerNative* p0);

    /// <summary>
    /// Takes a uint and then an int after the manager pointer. The uint can carry values up to
    /// 4294967295 without going negative.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjt([In] CcdManagerNative* p0, [In] uint p1, [In] int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fju([In] CcdManagerNative* p0);

    /// <summary>
    /// In fjv, fjw, fjx, fjy, fjz, fkb, fkc, fkd and fke the long comes first. The char* arguments
    /// are 16-bit character pointers passed without lengths, so their termination or size is
    /// whatever the native side expects. fjw also takes two uints and a one-byte bool as p9.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjv([In] CcdManagerNative* p0, [In] long p1, [In] char* p2, [In] char* p3, [In] char* p4, [In] char* p5, std.bn* p6);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjw([In] CcdManagerNative* p0, [In] long p1, [In] char* p2, [In] char* p3, [In] char* p4, [In] char* p5, [In] uint p6, [In] uint p7, std.bn* p8, [In, MarshalAs(UnmanagedType.U1)] bool p9);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjx([In] CcdManagerNative* p0, [In] long p1, [In] char* p2, [In] char* p3, std.bn* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjy([In] CcdManagerNative* p0, [In] long p1, std.bn* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fjz([In] CcdManagerNative* p0, [In] long p1, [In] char* p2, [In] char* p3, [In] std.bn* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fka([In] CcdManagerNative* p0, [In] char* p1, [In] std.bn* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fkb([In] CcdManagerNative* p0, [In] long p1, [In] char* p2, [In] char* p3, [In] char* p4, [In] char* p5, [In] std.bn* p6);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fkc([In] CcdManagerNative* p0, [In] long p1, [In] char* p2, [In] char* p3, [In] char* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fkd([In] CcdManagerNative* p0, [In] long p1, [In] char* p2, [In] char* p3, [In] char* p4, std.bn* p5);

    /// <summary>
    /// Parses leading digits from a wide string: "42abc" gives 42. Non-numeric input such as "abc"
    /// gives 0, the same as "0", so a 0 result alone can't show whether parsing succeeded.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "_wtoi", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int _wtoi([In] char* p0);

    /// <summary>
    /// Like fjv and fkb, but the last argument is an int passed by value instead of a std.bn*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fke([In] CcdManagerNative* p0, [In] long p1, [In] char* p2, [In] char* p3, [In] char* p4, [In] char* p5, [In] int p6);

    /// <summary>
    /// Takes a std.br* and a std.bn* after the manager pointer and returns a std.br*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fkf([In] CcdManagerNative* p0, [In] std.br* p1, [In] std.bn* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fkg([In] CcdManagerNative* p0, [In] std.bn* p1, [In] char* p2);

    /// <summary>
    /// The [return: MarshalAs] attribute stands before SuppressUnmanagedCodeSecurity here but after
    /// it elsewhere. Attribute order has no effect, and the return is still read as one byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern bool fkh([In] CcdManagerNative* p0, [In] char* p1, [In] std.bn* p2, [In] std.bn* p3, [In] std.bn* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern bool fki([In] CcdManagerNative* p0, [In] std.ee* p1);

    /// <summary>
    /// Takes a ulong by value. A negative long passed in would need an explicit cast and would
    /// arrive as a large unsigned value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern bool fkj([In] CcdManagerNative* p0, [In] ulong p1);

    /// <summary>
    /// fkk and fkt share the signature (CcdManagerNative*, int) returning long, so only the name
    /// separates them at call sites.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern long fkk([In] CcdManagerNative* p0, [In] int p1);

    /// <summary>
    /// p1 has no [In] here, unlike most std.bn* parameters. It is still a plain pointer passed
    /// straight through.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fkl([In] CcdManagerNative* p0, std.bn* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fkm([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern ulong fkn([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern long fko([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fkp([In] CcdManagerNative* p0, [In] std.bn* p1, [In] ulong p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fkq([In] CcdManagerNative* p0);

    /// <summary>
    /// fkr and fks, like fld, fle, flk, fls, fmj, fml, fmm and fmn, take only the manager pointer
    /// and return a one-byte bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fkr([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fks([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern long fkt([In] CcdManagerNative* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fku([In] CcdManagerNative* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fkv([In] CcdManagerNative* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fkw([In] CcdManagerNative* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fkx([In] CcdManagerNative* p0, [In] std.br* p1, [In] int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fky([In] CcdManagerNative* p0, [In] std.br* p1, [In] int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fkz([In] CcdManagerNative* p0, [In] std.br* p1, [In] int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fla([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flb([In] CcdManagerNative* p0);

    /// <summary>
    /// flc has two overloads: one with a bool and one with only the pointer. C# picks by argument
    /// count.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flc([In] CcdManagerNative* p0, [In, MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flc([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fld([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fle([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flf([In] CcdManagerNative* p0, [In, MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// flg has a form taking a ulong and a form with only the pointer. Both return a one-byte bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern bool flg([In] CcdManagerNative* p0, [In] ulong p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern bool flg([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flh([In] CcdManagerNative* p0, [In, MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// fli has two overloads: fli(p, true) binds this shorter form, and fli(p, true, 5) binds the
    /// ulong form, since a non-negative int constant converts implicitly to ulong.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fli([In] CcdManagerNative* p0, [In, MarshalAs(UnmanagedType.U1)] bool p1, [In] ulong p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fli([In] CcdManagerNative* p0, [In, MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flj([In] CcdManagerNative* p0, [In, MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool flk([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fll([In] CcdManagerNative* p0, [In, MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// flm and flq each have a one-argument and a ulong-taking overload, chosen by argument count.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flm([In] CcdManagerNative* p0, [In] ulong p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flm([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fln([In] CcdManagerNative* p0, [In] char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flo([In] CcdManagerNative* p0, [In] char* p1);

    /// <summary>
    /// Takes five char* arguments after the manager pointer, all passed by address without lengths.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flp([In] CcdManagerNative* p0, [In] char* p1, [In] char* p2, [In] char* p3, [In] char* p4, [In] char* p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flq([In] CcdManagerNative* p0, [In] ulong p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flq([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flr([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fls([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flt([In] CcdManagerNative* p0);

    /// <summary>
    /// flu has a four-argument form ending in a one-byte bool and a two-argument form taking a
    /// single char*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flu([In] CcdManagerNative* p0, [In] char* p1, [In] char* p2, [In, MarshalAs(UnmanagedType.U1)] bool p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int flu([In] CcdManagerNative* p0, [In] char* p1);

    /// <summary>
    /// Takes the manager pointer and returns nothing, so any outcome has to be read through other
    /// entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void flv([In] CcdManagerNative* p0);

    /// <summary>
    /// flw is void(CurrentPlayer*), and flx takes two CurrentPlayer* and returns one. fhp, fhq and
    /// fhs work on the same type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void flw([In] ccd.CurrentPlayer* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern ccd.CurrentPlayer* flx([In] ccd.CurrentPlayer* p0, [In] ccd.CurrentPlayer* p1);

    /// <summary>
    /// Takes a GetSystemStateInput* and a GetSystemStateOutput* and returns an int. fmb/fmc and
    /// flz/fma form void(T*) and T*(T*) pairs for those same two types.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fly([In] ccd.GetSystemStateInput* p0, [In] ccd.GetSystemStateOutput* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void flz([In] ccd.GetSystemStateOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern ccd.GetSystemStateOutput* fma([In] ccd.GetSystemStateOutput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fmb([In] ccd.GetSystemStateInput* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern ccd.GetSystemStateInput* fmc([In] ccd.GetSystemStateInput* p0);

    /// <summary>
    /// p2 and p3 are both one-byte bools. Their order matters, because the compiler accepts them
    /// swapped without complaint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fmd([In] CcdManagerNative* p0, [In] char* p1, [In, MarshalAs(UnmanagedType.U1)] bool p2, [In, MarshalAs(UnmanagedType.U1)] bool p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fme([In] CcdManagerNative* p0, [In] std.br* p1, [In] int p2);

    /// <summary>
    /// The third argument here is a bool, where the similar fme takes an int. Passing an int is a
    /// compile error, not a silent conversion.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fmf([In] CcdManagerNative* p0, [In] std.br* p1, [In, MarshalAs(UnmanagedType.U1)] bool p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fmg([In] CcdManagerNative* p0, [In] char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fmh([In] CcdManagerNative* p0, [In] std.br* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fmi([In] CcdManagerNative* p0, [In, MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern bool fmj([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern long fmk([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fml([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern bool fmm([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern bool fmn([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fmo([In] CcdManagerNative* p0, [In] std.br* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fmp([In] CcdManagerNative* p0, [In] char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fmq([In] CcdManagerNative* p0, [In] std.br* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fmr([In] CcdManagerNative* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fms([In] CcdManagerNative* p0, [In] char* p1);

    /// <summary>
    /// Returns a CcdManagerNative* from one, matching the T*(T*) shape used elsewhere. Callers use
    /// the returned pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern CcdManagerNative* fmt([In] CcdManagerNative* p0);

    /// <summary>
    /// fmu, fmv and fmz each take a single pointer (CloudDeviceInfo*, CloudPCInfo*, LanDevice*) and
    /// return nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fmu(CloudDeviceInfo* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fmv([In] CloudPCInfo* p0);

    /// <summary>
    /// From fmw to fnq the entries take and return only std pointers. The two-pointer ones (fmy,
    /// fnc, fne, fng, fni, fnm, fno, fnp, fnq) take two pointers of one type and return that type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fmw([In] std.nx* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fmx([In] std.nz* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.nz* fmy([In] std.nz* p0, [In] std.nz* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fmz(LanDevice* p0);

    /// <summary>
    /// Two std.br* in, one out, without PreserveSig, unlike its neighbours.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.br* fna([In] std.br* p0, [In] std.br* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fnb([In] std.qn* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.ov* fnc([In] std.ov* p0, [In] std.ov* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fnd([In] std.qr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.oz* fne([In] std.oz* p0, [In] std.oz* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fnf([In] std.qu* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.pd* fng([In] std.pd* p0, [In] std.pd* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fnh([In] std.qx* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.pi* fni([In] std.pi* p0, [In] std.pi* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fnj(std.rg* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fnk(std.ro* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fnl(std.rr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.po* fnm([In] std.po* p0, [In] std.po* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fnn(std.rt* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.pv* fno([In] std.pv* p0, [In] std.pv* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.qz* fnp([In] std.qz* p0, [In] std.qz* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.rh* fnq([In] std.rh* p0, [In] std.rh* p1);

    /// <summary>
    /// An overload of PostMessageW taking an HWND__* and a uint wParam and returning an int. A
    /// caller holding an IntPtr binds the bool-returning declaration instead.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "PostMessageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

    /// <summary>
    /// Overloads the string-based FindWindowW. Passing char* pointers binds this one, and each
    /// pointer must reach a null-terminated string or be null to match any.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "FindWindowW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern HWND__* FindWindowW([In] char* p0, [In] char* p1);

    /// <summary>
    /// Writes the thread's exit code to p1. A running thread reports 259 (STILL_ACTIVE), so a
    /// thread that really exits with 259 can't be told apart from one still running.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetExitCodeThread", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetExitCodeThread([In] void* p0, uint* p1);

    /// <summary>
    /// Posts to a thread, not a window. The target thread must already have a message queue, which
    /// it gets on its first call to a message function such as GetMessageW, or the post fails.
    /// GetCurrentThreadId supplies the id a thread hands out. WM_QUIT (0x12) ends a GetMessageW
    /// loop.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "PostThreadMessageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int PostThreadMessageW(uint p0, uint p1, uint p2, int p3);

    /// <summary>
    /// Sends the message from GetMessageW to its window procedure and returns that procedure's
    /// result.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "DispatchMessageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int DispatchMessageW(tagMSG* p0);

    /// <summary>
    /// Turns key-down messages into character messages. It must run before DispatchMessageW in the
    /// loop for typed characters to arrive.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "TranslateMessage", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int TranslateMessage(tagMSG* p0);

    /// <summary>
    /// Blocks until a message arrives. It returns 0 for WM_QUIT, -1 on error and a positive value
    /// otherwise. A loop therefore runs while the result is greater than 0, since testing for
    /// nonzero alone would spin on -1.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetMessageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetMessageW(tagMSG* p0, [In] HWND__* p1, uint p2, uint p3);

    /// <summary>
    /// Frees a BSTR from SysAllocString, SysAllocStringLen, SysAllocStringByteLen or VarBstrCat. A
    /// null pointer is accepted and does nothing.
    /// </summary>
    [DllImport("oleaut32.dll", EntryPoint = "SysFreeString", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void SysFreeString([In] char* p0);

    /// <summary>
    /// Matches one successful CoInitializeEx on the same thread. Each success, including a result
    /// of 1 (S_FALSE, already initialized), needs its own CoUninitialize.
    /// </summary>
    [DllImport("ole32.dll", EntryPoint = "CoUninitialize", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void CoUninitialize();

    /// <summary>
    /// p0 is reserved and must be null. p1 picks the threading model: 0 for multithreaded, 2 for
    /// apartment-threaded. 0 means initialized now and 1 means already initialized. A different
    /// model on a thread already set up returns RPC_E_CHANGED_MODE, which needs no CoUninitialize.
    /// </summary>
    [DllImport("ole32.dll", EntryPoint = "CoInitializeEx", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int CoInitializeEx([In] void* p0, [In] uint p1);

    /// <summary>
    /// Adds 1 to the int at p0 as one atomic step and returns the new value, so 0 becomes 1. p0
    /// must be 4-byte aligned.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "InterlockedIncrement", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int InterlockedIncrement([In, Out] int* p0);

    /// <summary>
    /// Subtracts 1 atomically and returns the new value. A result of 0 after starting from 1 tells
    /// that caller it dropped the last count.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "InterlockedDecrement", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int InterlockedDecrement([In, Out] int* p0);

    /// <summary>
    /// Creates a COM object of class p0. p2 picks where it runs (for example 1 in-process, 4 local
    /// server), and p4 receives the interface named by p3. The thread must have called
    /// CoInitializeEx first. The returned interface carries a reference the caller later releases.
    /// </summary>
    [DllImport("ole32.dll", EntryPoint = "CoCreateInstance", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int CoCreateInstance([In] _GUID* p0, IUnknown* p1, [In] uint p2, [In] _GUID* p3, void** p4);

    /// <summary>
    /// Must run once on the critical section before EnterCriticalSection or LeaveCriticalSection
    /// touch it, and it is paired with DeleteCriticalSection.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "InitializeCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void InitializeCriticalSection([Out] _RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// A null p0 gives the path of the process's executable. p2 is the buffer size in chars. The
    /// return counts chars copied without the terminator. A return equal to p2 means the path was
    /// cut short, so a 260-char buffer and a 300-char path give 260.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetModuleFileNameW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint GetModuleFileNameW([In] HINSTANCE__* p0, [Out] char* p1, [In] uint p2);

    /// <summary>
    /// Takes an untyped pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fnr([In] void* p0);

    /// <summary>
    /// Resizes a block to p1 elements of p2 bytes each and zeroes any added bytes. On failure it
    /// returns null and the old block stays valid, so the old pointer is kept until the new one is
    /// non-null.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "_recalloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _recalloc([In] void* p0, [In] uint p1, [In] uint p2);

    /// <summary>
    /// p1 is reserved and must be null. p2 flags such as 2 (LOAD_LIBRARY_AS_DATAFILE) load the file
    /// for its resources without running its code. Each successful load is matched by FreeLibrary.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "LoadLibraryExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern HINSTANCE__* LoadLibraryExW([In] char* p0, [In] void* p1, [In] uint p2);

    /// <summary>
    /// Looks up resource p1 of type p2 in module p0. Either may be a small integer ID in pointer
    /// form instead of a string. Null means not found.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "FindResourceW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern HRSRC__* FindResourceW([In] HINSTANCE__* p0, [In] char* p1, [In] char* p2);

    /// <summary>
    /// Returns a handle to the resource's data, valid until the module is freed. It needs no
    /// separate release.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "LoadResource", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* LoadResource([In] HINSTANCE__* p0, [In] HRSRC__* p1);

    /// <summary>
    /// Size in bytes of the resource found by FindResourceW. 0 means failure.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "SizeofResource", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint SizeofResource([In] HINSTANCE__* p0, [In] HRSRC__* p1);

    /// <summary>
    /// Allocates p0 bytes from the COM task allocator and returns null when that fails. Memory from
    /// here is freed only with CoTaskMemFree.
    /// </summary>
    [DllImport("ole32.dll", EntryPoint = "CoTaskMemAlloc", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* CoTaskMemAlloc([In] uint p0);

    /// <summary>
    /// Two 16-bit char pointers in and one out. Whether the result points into either argument is
    /// up to the native code.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* fwr([In] char* p0, [In] char* p1);

    /// <summary>
    /// Blocks until this thread owns the section. A thread may enter again while it already owns
    /// it, but each entry needs its own LeaveCriticalSection before another thread can get in.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "EnterCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void EnterCriticalSection([In, Out] _RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Releases one level of ownership taken by EnterCriticalSection on the same thread.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "LeaveCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void LeaveCriticalSection([In, Out] _RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// A null p0 makes this act as an allocation. On failure it returns null and the original block
    /// is still valid, so the old pointer is overwritten only after success.
    /// </summary>
    [DllImport("ole32.dll", EntryPoint = "CoTaskMemRealloc", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* CoTaskMemRealloc([In] void* p0, [In] uint p1);

    /// <summary>
    /// Copies p3 bytes into a destination of p1 bytes. If p3 exceeds p1, for example 10 into 8, the
    /// destination is zeroed and 34 (ERANGE) is returned instead of writing past the end. 0 means
    /// success.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "memcpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int memcpy_s([In] void* p0, [In] uint p1, [In] void* p2, [In] uint p3);

    /// <summary>
    /// Deletes the value p1 under open key p0. It returns 2 (ERROR_FILE_NOT_FOUND) when the value
    /// doesn't exist and 0 on success.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegDeleteValueW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RegDeleteValueW([In] HKEY__* p0, [In] char* p1);

    /// <summary>
    /// Opens key p1 under p0, creating it if missing. p2 must be 0, p3 is usually null, and p5 is
    /// the requested access. p8 receives 1 if the key was newly created and 2 if it already
    /// existed. The key in p7 is closed with RegCloseKey. The int result is an error code, not a
    /// bool.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegCreateKeyExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RegCreateKeyExW([In] HKEY__* p0, [In] char* p1, [In] uint p2, [In] char* p3, [In] uint p4, [In] uint p5, [In] _SECURITY_ATTRIBUTES* p6, [Out] HKEY__** p7, [Out] uint* p8);

    /// <summary>
    /// Parses a string into a uint using locale p1 and flags p2, writing the number to p3.
    /// "4294967296" is one past the largest uint, so it fails with an overflow HRESULT instead of
    /// wrapping.
    /// </summary>
    [DllImport("oleaut32.dll", EntryPoint = "VarUI4FromStr", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int VarUI4FromStr([In] char* p0, [In] uint p1, [In] uint p2, [Out] uint* p3);

    /// <summary>
    /// Frees a block from malloc or _recalloc. A null pointer is accepted and does nothing.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void free([In] void* p0);

    /// <summary>
    /// Returns null when p0 bytes can't be allocated. The block's contents start undefined.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* malloc([In] uint p0);

    /// <summary>
    /// p3 is the value type and p5 the data size in bytes. For a REG_SZ (1), the size counts the
    /// terminator in UTF-16: "ab" takes (2 + 1) * 2 = 6 bytes.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegSetValueExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RegSetValueExW([In] HKEY__* p0, [In] char* p1, [In] uint p2, [In] uint p3, [In] byte* p4, [In] uint p5);

    /// <summary>
    /// Throws the C++ object at p0 as described by p1 and never returns to the caller.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "_CxxThrowException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void _CxxThrowException([In] void* p0, [In] _s__ThrowInfo* p1);

    /// <summary>
    /// Copies at most p3 chars from p2 into p0, whose capacity in chars is p1. With p3 = 0xFFFFFFFF
    /// (_TRUNCATE), "abcdefg" into a 5-char buffer gives "abcd" plus a terminator and returns 80
    /// (STRUNCATE). Without _TRUNCATE, an overlong source leaves p0 empty and returns an error.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "wcsncpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int wcsncpy_s([Out] char* p0, [In] uint p1, [In] char* p2, [In] uint p3);

    /// <summary>
    /// Compares two wide strings ignoring case. The result is negative, 0 or positive, so only its
    /// sign matters.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "lstrcmpiW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int lstrcmpiW([In] char* p0, [In] char* p1);

    /// <summary>
    /// Opens an existing key and returns 2 (ERROR_FILE_NOT_FOUND) if it is missing. p3 is the
    /// access mask, for example 0x20019 for read access. In a 32-bit process on 64-bit Windows,
    /// some paths under HKEY_LOCAL_MACHINE are redirected unless 0x100 (KEY_WOW64_64KEY) is added.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RegOpenKeyExW([In] HKEY__* p0, [In] char* p1, [In] uint p2, [In] uint p3, [Out] HKEY__** p4);

    /// <summary>
    /// Reads the name of subkey number p1, counting up from 0 until it returns 259
    /// (ERROR_NO_MORE_ITEMS). On input p3 is the buffer size in chars including room for the
    /// terminator. On output it is the name length without it.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegEnumKeyExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RegEnumKeyExW([In] HKEY__* p0, [In] uint p1, [Out] char* p2, [In][Out] uint* p3, [In] uint* p4, [Out] char* p5, [In][Out] uint* p6, [Out] _FILETIME* p7);

    /// <summary>
    /// p4 receives the subkey count and p5 the longest subkey name in chars without the terminator.
    /// A RegEnumKeyExW buffer of p5 + 1 chars fits every name.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegQueryInfoKeyW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RegQueryInfoKeyW([In] HKEY__* p0, [Out] char* p1, [In][Out] uint* p2, [In] uint* p3, [In][Out] uint* p4, [In][Out] uint* p5, [In][Out] uint* p6, [In][Out] uint* p7, [In][Out] uint* p8, [In][Out] uint* p9, [In][Out] uint* p10, [Out] _FILETIME* p11);

    /// <summary>
    /// Closes keys from RegOpenKeyExW, RegOpenKeyExA or RegCreateKeyExW. The predefined root keys
    /// are not opened and so are not closed here.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegCloseKey", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RegCloseKey([In] HKEY__* p0);

    /// <summary>
    /// A null p0 gives the executable's module. No reference is added, so the handle is not passed
    /// to FreeLibrary.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetModuleHandleW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern HINSTANCE__* GetModuleHandleW([In] char* p0);

    /// <summary>
    /// Deletes subkey p1 of p0. It fails while that subkey still has subkeys of its own, so a tree
    /// is removed from the deepest key upward.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegDeleteKeyW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RegDeleteKeyW([In] HKEY__* p0, [In] char* p1);

    /// <summary>
    /// Counts chars before the terminator. A null pointer gives 0.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "lstrlenW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int lstrlenW([In] char* p0);

    /// <summary>
    /// Steps to the next character. At the terminator it returns the same pointer, so a loop must
    /// test for the zero char and not for pointer change.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "CharNextW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* CharNextW([In] char* p0);

    /// <summary>
    /// Frees memory from CoTaskMemAlloc, CoTaskMemRealloc or StringFromIID's output. A null pointer
    /// is accepted.
    /// </summary>
    [DllImport("ole32.dll", EntryPoint = "CoTaskMemFree", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void CoTaskMemFree([In] void* p0);

    /// <summary>
    /// Drops one load reference and unloads the module when the count reaches 0. Resource data from
    /// LoadResource on that module becomes invalid then.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "FreeLibrary", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int FreeLibrary([In] HINSTANCE__* p0);

    /// <summary>
    /// Raises exception code p0. Flag 1 in p1 makes it non-continuable. p3 points to p2 arguments,
    /// at most 15.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "RaiseException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RaiseException([In] uint p0, [In] uint p1, [In] uint p2, [In] uint* p3);

    /// <summary>
    /// Frees a critical section's resources. It must not be owned or waited on when called, and it
    /// must not be used again until InitializeCriticalSection runs on it.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "DeleteCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DeleteCriticalSection([In, Out] _RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// The fgx overload taking two sbyte* pointers after the std.bn*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fgx([In] std.bn* p0, [In] sbyte* p1, [In] sbyte* p2);

    /// <summary>
    /// fns has two overloads, taking a std.bn* or an sbyte* second argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fns([In] std.bn* p0, [In] std.bn* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fns([In] std.bn* p0, [In] sbyte* p1);

    /// <summary>
    /// fnt has three overloads: a std.bn*, an sbyte* pointer, or a single sbyte by value. fnt(p,
    /// ptr) and fnt(p, (sbyte)65) therefore reach different entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fnt([In] std.bn* p0, [In] std.bn* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fnt([In] std.bn* p0, [In] sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fnt([In] std.bn* p0, [In] sbyte p1);

    /// <summary>
    /// fnu and fnv share the signature (std.bn*, uint) with no return, so only the name chosen
    /// decides which runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fnu([In] std.bn* p0, [In] uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fnv([In] std.bn* p0, [In] uint p1);

    /// <summary>
    /// fnw's two overloads swap the order of sbyte* and std.bn* after p0. Argument order selects
    /// the overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fnw([In] std.bn* p0, [In] sbyte* p1, [In] std.bn* p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fnw([In] std.bn* p0, [In] std.bn* p1, [In] sbyte* p2);

    /// <summary>
    /// Returns a std.cu* from a std.cu*, a std.bn* and an sbyte passed by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.cu* fnx([In] std.cu* p0, [In] std.bn* p1, [In] sbyte p2);

    /// <summary>
    /// Invokes the C runtime's invalid-parameter handler. By default that handler ends the process.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "_invalid_parameter_noinfo", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _invalid_parameter_noinfo();

    /// <summary>
    /// The one-argument fhi overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.exception* fhi([In] std.exception* p0);

    /// <summary>
    /// Moves p3 bytes into a destination of p1 bytes and, unlike memcpy_s, gives the right result
    /// when the ranges overlap. If p3 exceeds p1 it fails with an error code and doesn't write past
    /// the end.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "memmove_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int memmove_s([In, Out] void* p0, [In] uint p1, [In] void* p2, [In] uint p3);

    /// <summary>
    /// The fhi overload whose second argument is an sbyte**, a pointer to a pointer, which the
    /// caller provides at a fixed address.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.exception* fhi([In, Out] std.exception* p0, [In] sbyte** p1);

    /// <summary>
    /// Takes two std.bn* and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fny([In] std.bn* p0, [In] std.bn* p1);

    /// <summary>
    /// Searches p0 for the byte p1 and returns a pointer into p0, or null if absent. Searching for
    /// 0 returns the terminator's address. No new memory is made, so the result lives only as long
    /// as p0.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "strchr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* strchr([In] sbyte* p0, [In] int p1);

    /// <summary>
    /// p0 is marked [Out] and the result is a uint. The caller supplies a buffer for p0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint fnz([Out] sbyte* p0);

    /// <summary>
    /// Writes to two caller-owned ints and returns a one-byte bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool foa([Out] int* p0, [Out] int* p1);

    /// <summary>
    /// fob, foc, fod and foe take a std.ios_base*. fod has forms with one or two ints, and foe a
    /// form with none and one with an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool fob([In] std.ios_base* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int foc([In] std.ios_base* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fod([In] std.ios_base* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fod([In] std.ios_base* p0, [In] int p1, [In] int p2);

    /// <summary>
    /// This foe marks its pointer [In], and the int-taking foe marks it [Out]. Neither attribute
    /// copies the pointee, because the pointer value is what crosses.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int foe([In] std.ios_base* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int foe([Out] std.ios_base* p0, [In] int p1);

    /// <summary>
    /// fof, fok and fol work on std.ol*. fok returns it from two ints, and fol pairs it with a
    /// std.bn*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fof([In] std.ol* p0);

    /// <summary>
    /// The fgx overload taking a uint and an sbyte by value after the std.bn*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fgx([In] std.bn* p0, [In] uint p1, [In] sbyte p2);

    /// <summary>
    /// fog, foh, foq and the sbyte-returning foo take a std.dk*. fom, fon, fop and fot take a
    /// std.da*. foi, foj, fos and fov take a std.dm*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fog([Out] std.dk* p0, [In] int p1, [In, MarshalAs(UnmanagedType.U1)] bool p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.da* foh([Out] std.dk* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.dm* foi([In] std.dm* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.dm* foj([In] std.dm* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.ol* fok([Out] std.ol* p0, [In] int p1, [In] int p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fol([In] std.ol* p0, [In] std.bn* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fom([Out] std.da* p0, [In] sbyte p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fon([Out] std.da* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte foo([In] std.dk* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fop([In] std.da* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.dm* foq([Out] std.dk* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fos([In] std.dm* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int fot([Out] std.da* p0, [In] sbyte* p1, [In] int p2);

    /// <summary>
    /// The second foo overload adds an sbyte by value, so foo(p) and foo(p, c) bind different
    /// entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte foo([Out] std.dk* p0, [In] sbyte p1);

    /// <summary>
    /// Takes no arguments and returns a one-byte bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool fou();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.dm* fov([Out] std.dm* p0, [In] std.bn* p1);

    /// <summary>
    /// Returns a std.yp* from a std.yp* and an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.yp* fow([Out] std.yp* p0, [In] int p1);

    /// <summary>
    /// Returns a pointer to the first byte in p0 that appears anywhere in the set p1, or null if
    /// none does. The pointer lies inside p0.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "strpbrk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* strpbrk([In] sbyte* p0, [In] sbyte* p1);

    /// <summary>
    /// Returns the calling thread's id. It is what PostThreadMessageW needs as its target.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetCurrentThreadId();

    /// <summary>
    /// Length of a BSTR in bytes, where SysStringLen gives chars. A 3-char BSTR gives 6 here and 3
    /// there.
    /// </summary>
    [DllImport("oleaut32.dll", EntryPoint = "SysStringByteLen", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint SysStringByteLen([In] char* p0);

    /// <summary>
    /// Copies p1 bytes from p0 into a new BSTR without converting them. A null p0 gives a BSTR of
    /// that size with undefined contents. It is freed with SysFreeString.
    /// </summary>
    [DllImport("oleaut32.dll", EntryPoint = "SysAllocStringByteLen", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* SysAllocStringByteLen([In] sbyte* p0, [In] uint p1);

    /// <summary>
    /// Copies p1 into p0 after first clearing p0. The destination must already hold an initialized
    /// VARIANT, or that clear works on garbage.
    /// </summary>
    [DllImport("oleaut32.dll", EntryPoint = "VariantCopy", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int VariantCopy([Out] tagVARIANT* p0, [In] tagVARIANT* p1);

    /// <summary>
    /// p0 flags: 0 (GMEM_FIXED) returns a usable pointer, and 2 (GMEM_MOVEABLE) returns a handle
    /// that must be locked before use. Null means failure.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GlobalAlloc", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* GlobalAlloc([In] uint p0, [In] uint p1);

    /// <summary>
    /// p0 flags: 0 logs off, 1 shuts down, 2 reboots, and adding 4 forces applications closed even
    /// with unsaved data. Shutting down or rebooting requires SeShutdownPrivilege to be enabled on
    /// this process's token first, through the OpenProcessToken, LookupPrivilegeValueW and
    /// AdjustTokenPrivileges steps below.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ExitWindowsEx", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int ExitWindowsEx([In] uint p0, [In] uint p1);

    /// <summary>
    /// p1 must be 0 for p2's privileges to be applied. Each entry in p2 uses attribute 2 to enable.
    /// A nonzero result does not prove every privilege was granted: the last error is 1300
    /// (ERROR_NOT_ALL_ASSIGNED) when some were not. p4 may be null with p3 = 0.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "AdjustTokenPrivileges", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int AdjustTokenPrivileges(void* p0, [In] int p1, [In] _TOKEN_PRIVILEGES* p2, [In] uint p3, [Out] _TOKEN_PRIVILEGES* p4, [Out] uint* p5);

    /// <summary>
    /// A null p0 means the local system. p1 is a privilege name such as "SeShutdownPrivilege", and
    /// p2 receives the local id used in the token structure.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "LookupPrivilegeValueW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int LookupPrivilegeValueW([In] char* p0, [In] char* p1, [Out] _LUID* p2);

    /// <summary>
    /// Returns a pseudo handle ((void*)-1) that stands for this process, is valid only inside it
    /// and needs no CloseHandle.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* GetCurrentProcess();

    /// <summary>
    /// For adjusting privileges, p1 needs 0x20 (TOKEN_ADJUST_PRIVILEGES) and usually 0x8
    /// (TOKEN_QUERY), so 0x28 in total. The token handle in p2 is closed with CloseHandle.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "OpenProcessToken", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int OpenProcessToken([In] void* p0, uint p1, [Out] void** p2);

    /// <summary>
    /// Ends the process behind p0, which needs PROCESS_TERMINATE (0x1) access, with exit code p1.
    /// The call returns before the process is fully gone, so WaitForSingleObject on the same handle
    /// tells when it has ended.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "TerminateProcess", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int TerminateProcess([In] void* p0, [In] uint p1);

    /// <summary>
    /// Fills p0 with process ids. p1 and p2 are in bytes, so the count is p2 / 4. A 4096-byte
    /// buffer returning 480 holds 120 ids. When p2 equals p1 the list may have been cut off, so the
    /// call is retried with a larger buffer.
    /// </summary>
    [DllImport("psapi.dll", EntryPoint = "EnumProcesses", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int EnumProcesses([Out] uint* p0, [In] uint p1, [Out] uint* p2);

    /// <summary>
    /// Writes the base file name of module p1 in process p0 into p2, whose size p3 is in chars. The
    /// handle needs query and VM-read access.
    /// </summary>
    [DllImport("psapi.dll", EntryPoint = "GetModuleBaseNameW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint GetModuleBaseNameW([In] void* p0, [In] HINSTANCE__* p1, [Out] char* p2, [In] uint p3);

    /// <summary>
    /// The first module written to p1 is the process's executable. p2 and p3 are byte counts, so p3
    /// / sizeof(pointer) gives the number of modules.
    /// </summary>
    [DllImport("psapi.dll", EntryPoint = "EnumProcessModules", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int EnumProcessModules([In] void* p0, [Out] HINSTANCE__** p1, [In] uint p2, [Out] uint* p3);

    /// <summary>
    /// Opens process p2 with access p0; p1 says whether child processes inherit the handle. For
    /// EnumProcessModules and GetModuleBaseNameW, 0x400 | 0x10 (query and VM read) is needed. Null
    /// comes back for ids that can't be opened, such as 0. The handle is closed with CloseHandle.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "OpenProcess", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* OpenProcess([In] uint p0, [In] int p1, [In] uint p2);

    /// <summary>
    /// Same shape as fgv and foy: a long by address in, a tm* out.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern tm* fox([In] long* p0);

    /// <summary>
    /// Writes a newly allocated string form of the GUID to p1: 38 chars in braces plus a
    /// terminator. The caller releases it with CoTaskMemFree.
    /// </summary>
    [DllImport("ole32.dll", EntryPoint = "StringFromIID", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int StringFromIID([In] _GUID* p0, [Out] char** p1);

    /// <summary>
    /// Concatenates two BSTRs into a new one written to p2. The inputs stay owned by the caller,
    /// and the result is freed with SysFreeString.
    /// </summary>
    [DllImport("oleaut32.dll", EntryPoint = "VarBstrCat", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int VarBstrCat([In] char* p0, [In] char* p1, [Out] char** p2);

    /// <summary>
    /// Length of a BSTR in chars, read from its length prefix rather than by scanning, so embedded
    /// zeros are counted. A null BSTR gives 0.
    /// </summary>
    [DllImport("oleaut32.dll", EntryPoint = "SysStringLen", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint SysStringLen([In] char* p0);

    /// <summary>
    /// Copies a null-terminated wide string into a new BSTR, which is later freed with
    /// SysFreeString. Null comes back if allocation fails.
    /// </summary>
    [DllImport("oleaut32.dll", EntryPoint = "SysAllocString", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* SysAllocString([In] char* p0);

    /// <summary>
    /// Copies exactly p1 chars from p0 into a new BSTR, so p0 need not be terminated. A null p0
    /// gives a BSTR of that length with undefined contents.
    /// </summary>
    [DllImport("oleaut32.dll", EntryPoint = "SysAllocStringLen", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* SysAllocStringLen([In] char* p0, [In] uint p1);

    /// <summary>
    /// The fhk overload taking two std.bn*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.bn* fhk([In] std.bn* p0, [In] std.bn* p1);

    /// <summary>
    /// p1 is the verb (null uses the default), p2 the file, p3 its parameters, p4 the working
    /// directory and p5 the show command (1 for normal). The result is a pointer-sized status:
    /// values above 32 mean success and 32 or less is an error code.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "ShellExecuteW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern HINSTANCE__* ShellExecuteW([In] HWND__* p0, [In] char* p1, [In] char* p2, [In] char* p3, [In] char* p4, [In] int p5);

    /// <summary>
    /// p0 must be a root path ending in a backslash, such as the "C:\" entries from
    /// GetLogicalDriveStringsW. p1 and p6 receive the label and file-system name, sized in chars by
    /// p2 and p7. p3, p4 and p5 receive the serial number, the longest allowed name component (255
    /// on NTFS) and the file-system flags.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformationW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetVolumeInformationW([In] char* p0, [Out] char* p1, [In] uint p2, [Out] uint* p3, [Out] uint* p4, [Out] uint* p5, [Out] char* p6, [In] uint p7);

    /// <summary>
    /// The argument must be -1 or lie in 0 to 255. A byte above 127 must be passed as unsigned:
    /// 0xA0 becomes 160, not -96.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "isspace", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int isspace([In] int p0);

    /// <summary>
    /// Same input range as isspace. It returns nonzero for letters and digits under the current C
    /// locale.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "isalnum", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int isalnum([In] int p0);

    /// <summary>
    /// Puts the event into the signalled state, which releases waiters in WaitForSingleObject. The
    /// handle needs 0x2 (EVENT_MODIFY_STATE) access.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "SetEvent", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int SetEvent([In] void* p0);

    /// <summary>
    /// Opens an existing named event and returns null if none has that name. p0 selects access, for
    /// example 0x2 to signal it or 0x100000 (SYNCHRONIZE) to wait on it. The handle is closed with
    /// CloseHandle.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "OpenEventW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* OpenEventW([In] uint p0, [In] int p1, [In] char* p2);

    /// <summary>
    /// Frees memory the WTS functions returned. A whole array from WTSEnumerateProcessesW is freed
    /// by one call on its base pointer.
    /// </summary>
    [DllImport("wtsapi32.dll", EntryPoint = "WTSFreeMemory", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void WTSFreeMemory([In] void* p0);

    /// <summary>
    /// Converts a SID to text such as "S-1-5-18" and writes a newly allocated string to p1. That
    /// string comes from LocalAlloc, not from the COM or WTS allocators.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "ConvertSidToStringSidW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int ConvertSidToStringSidW([In] void* p0, [Out] char** p1);

    /// <summary>
    /// A null p0 means the local server, p1 must be 0 and p2 must be 1. p3 receives an array of p4
    /// process entries, each with a process id, name and SID, which stay valid until WTSFreeMemory.
    /// </summary>
    [DllImport("wtsapi32.dll", EntryPoint = "WTSEnumerateProcessesW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int WTSEnumerateProcessesW([In] void* p0, [In] uint p1, [In] uint p2, [Out] _WTS_PROCESS_INFOW** p3, [Out] uint* p4);

    /// <summary>
    /// Sets p1 nonzero when process p0 is 32-bit running on 64-bit Windows. The handle needs query
    /// access.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "IsWow64Process", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int IsWow64Process([In] void* p0, [Out] int* p1);

    /// <summary>
    /// ANSI form. It writes value p2 under subkey p1 of p0, with type p3 and p5 bytes of data. A
    /// REG_DWORD (type 4) takes exactly 4 bytes.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegSetKeyValueA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RegSetKeyValueA([In] HKEY__* p0, [In] sbyte* p1, [In] sbyte* p2, [In] uint p3, [In] void* p4, [In] uint p5);

    /// <summary>
    /// p5 is the buffer size in bytes on input and the data size on output. A return of 234
    /// (ERROR_MORE_DATA) reports the size needed in p5. String data may lack a terminator, so a
    /// buffer of p5 + 2 bytes lets the caller add one.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegQueryValueExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RegQueryValueExW([In] HKEY__* p0, [In] char* p1, [In] uint* p2, [Out] uint* p3, [Out] byte* p4, [In][Out] uint* p5);

    /// <summary>
    /// p0 is a location id and p1 the kind of information. p2 and p3 are the buffer and its size in
    /// chars; with p3 = 0 the call returns the size needed. The result includes the terminator, and
    /// 0 means failure. p4 is the language id.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetGeoInfoW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetGeoInfoW([In] int p0, [In] uint p1, [Out] char* p2, [In] int p3, [In] ushort p4);

    /// <summary>
    /// Overload of SendMessageW for HWND__* callers. Like SendMessage2 it waits for the target's
    /// window procedure, so a hung target thread also stalls the caller.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SendMessageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int SendMessageW([In] HWND__* p0, [In] uint p1, uint p2, [In] int p3);

    /// <summary>
    /// Imports _stricmp under the name stricmp. It compares two ANSI strings ignoring case and
    /// returns a negative, zero or positive value.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "_stricmp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int stricmp(sbyte* p0, sbyte* p1);

    /// <summary>
    /// ANSI form of RegQueryValueExW with the same size handling. p5 counts bytes, and strings come
    /// back in the ANSI code page.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegQueryValueExA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RegQueryValueExA([In] HKEY__* p0, [In] sbyte* p1, [In] uint* p2, [Out] uint* p3, [Out] byte* p4, [In][Out] uint* p5);

    /// <summary>
    /// ANSI form of RegOpenKeyExW, taking the subkey as an sbyte* string.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyExA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RegOpenKeyExA([In] HKEY__* p0, [In] sbyte* p1, [In] uint p2, [In] uint p3, [Out] HKEY__** p4);

    /// <summary>
    /// Same shape as fgv and fox.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern tm* foy([In] long* p0);

    /// <summary>
    /// Fills p1 with the window's bounds in screen coordinates. Width is right minus left, so left
    /// 100 and right 500 give 400.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetWindowRect", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetWindowRect([In] HWND__* p0, tagRECT* p1);

    /// <summary>
    /// Nonzero when the window and all its parents have the visible style. A window fully covered
    /// by others still counts as visible.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "IsWindowVisible", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int IsWindowVisible([In] HWND__* p0);

    /// <summary>
    /// p1 is the buffer size in chars, where 85 fits any locale name. The return includes the
    /// terminator, so "en-US" gives 6. 0 means failure.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetSystemDefaultLocaleName", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetSystemDefaultLocaleName([Out] char* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _getFiberPtrId();

    /// <summary>
    /// Reports a C runtime error by its number and does not return.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "_amsg_exit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    /// <summary>
    /// Sets up the C runtime's stack-protection cookie. It must run before any code that checks the
    /// cookie.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    /// <summary>
    /// foz, fpa, fpb and fpc take managed types (string, System.Exception, EventHandler) or
    /// nothing, so callers pass ordinary managed objects and no pointers. foz has a one-argument
    /// and a two-argument overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void foz(string p0, System.Exception p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void foz(string p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void fpa();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void fpb(System.Exception p0, System.Exception p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void fpc(EventHandler p0);

    /// <summary>
    /// Runs the C runtime's exit-time cleanup without ending the process.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    [DllImport("msvcrt.dll", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __FrameUnwindFilter([In] _EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Takes and returns a std.locale.facet*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.locale.facet* fpe(std.locale.facet* p0);

    /// <summary>
    /// fpf and fpg share the signature (int) returning nothing, so only the chosen name tells them
    /// apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void fpf([In] int p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void fpg([In] int p0);

    /// <summary>
    /// Ends the process at once without normal cleanup and never returns.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "abort", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void abort();

    /// <summary>
    /// Runs the C++ terminate handler, which by default calls abort, and never returns.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "?terminate@@YAXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    /// <summary>
    /// Scrambles p0 with a per-process secret. _decode_pointer on the result gives p0 back, so the
    /// two always form a round trip.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "_encode_pointer", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _encode_pointer([In] void* p0);

    /// <summary>
    /// Reverses _encode_pointer. Decoding a value that was never encoded gives a meaningless
    /// pointer.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "_decode_pointer", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _decode_pointer([In] void* p0);

    /// <summary>
    /// Returns what _encode_pointer(null) gives. Comparing an encoded slot against this value tests
    /// it for null without decoding.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "_encoded_null", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _encoded_null();
}
#pragma warning restore 109
