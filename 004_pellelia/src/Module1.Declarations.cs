/*
 * Declarations only, with Enable the one managed body besides constants and static fields. The
 * Win32 imports take window handles as int and return int for BOOL results, so callers test those
 * results against zero. The remaining externs carry MethodImplOptions.Unmanaged and no DllImport,
 * so their bodies are unmanaged code bound within this module rather than loaded from a named
 * library. SuppressUnmanagedCodeSecurity drops the security stack walk on each call to them. Their
 * pointer parameters make most of them callable only from unsafe code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

/// <summary>
/// The members that the other Module1 files and their callers reference and that no file
/// declares: natives of the product's C++ half, start-up state of the C++/CLI runtime, and the
/// Win32 imports in the int-handle form the managed callers use.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Index for GetWindowLongW and SetWindowLongW that selects a window's extended style bits.
    /// </summary>
    public const int GWL_EXSTYLE = -20;

    /// <summary>
    /// FixedAddressValueType keeps this static at one address for its whole lifetime, so unmanaged
    /// code holding a pointer to it stays valid; the same holds for the fields below.
    /// </summary>
    [FixedAddressValueType]
    internal static long aiw;
    [FixedAddressValueType]
    internal static bool dop;
    [FixedAddressValueType]
    internal static bool doq;
    [FixedAddressValueType]
    internal static bool dor;
    [FixedAddressValueType]
    internal static bool dpa;
    [FixedAddressValueType]
    internal static uint __native_dllmain_reason;
    [FixedAddressValueType]
    internal static uint __native_vcclrit_reason;
    [FixedAddressValueType]
    internal static __enative_startup_state __native_startup_state;

    /// <summary>
    /// Starts the client inside the host that loaded DocsDll, as pellelia.exe starts it with no
    /// argument; DocsDll.Stop ends it.
    /// </summary>
    public static void Enable()
    {
        // An empty argument array, so the client starts as it does with no command-line arguments.
        pellelia.Program.RunClient(new string[0]);
    }

    /// <summary>
    /// Returns the 32-bit window value at nIndex; the result is 0 both on failure and when the
    /// stored value is 0.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetWindowLongW")]
    public static extern int GetWindowLongW(int hWnd, int nIndex);

    /// <summary>
    /// Returns the previous value at nIndex. A caller changing a few style bits reads them with
    /// GetWindowLongW first and writes back the changed set.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowLongW")]
    public static extern int SetWindowLongW(int hWnd, int nIndex, int dwNewLong);

    /// <summary>
    /// Nonzero on success; uFlags chooses which of position, size and z-order the call leaves
    /// alone.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
    public static extern int SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

    /// <summary>
    /// Returns nonzero when the window was visible before the call, not whether the call succeeded.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ShowWindow")]
    public static extern int ShowWindow(int hWnd, int nCmdShow);

    /// <summary>
    /// Posts the show request to the window's own thread and returns without waiting, so it does
    /// not block on a window owned by a busy thread.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]
    public static extern int ShowWindowAsync(int hWnd, int nCmdShow);

    /// <summary>
    /// Nonzero when the window was brought to the foreground. Windows may refuse when the calling
    /// process is not in the foreground, and the call then returns zero.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
    public static extern int SetForegroundWindow(int hWnd);

    /// <summary>
    /// Nonzero when the window has the visible style, even if other windows cover it.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "IsWindowVisible")]
    public static extern int IsWindowVisible(int hWnd);

    /// <summary>
    /// nBar selects the horizontal bar, the vertical bar or a scroll-bar control; 0 is returned on
    /// failure and also for a position of zero.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetScrollPos")]
    public static extern int GetScrollPos(int hWnd, int nBar);

    /// <summary>
    /// CharSet.Auto with entry point PostMessage binds the wide PostMessageW on Windows. The
    /// message is queued and the call returns without waiting for it to be handled.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
    public static extern bool PostMessageW(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

    /// <summary>
    /// The C runtime's free uses the Cdecl convention, so the caller removes the arguments from the
    /// stack.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void free([In] uint p0);

    /// <summary>
    /// SysFreeString is a StdCall export of the OLE automation library and frees a BSTR.
    /// </summary>
    [DllImport("oleaut32.dll", EntryPoint = "SysFreeString", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void SysFreeString([In] int p0);

    /// <summary>
    /// Like the externs below, this has no managed body and is implemented in unmanaged code; the
    /// [In] marks pass each argument one way only.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void fnr([In] int p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void delete([In] void* p0, [In] void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* dzd(void* p0, [In] uint p1, [In] void* p2, [In] uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* A2WBSTR([In] sbyte* p0, [In] int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void eao([In] int p0);

    // std::list, std::map and std::vector helpers.
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void efk([In] std.eu* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void efn([In] std.ev* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ess([In] std.ew* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ecm([In] std._Iterator_base_aux* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.xc* emb([In] std.xc* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void eou([In] std.wy* p0, [In] std.wy* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.xx._Node* erm([In] std.wy* p0, [In] Json.Value.CZString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ese([In] std.wy.const_iterator* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void esd([In] std.wy.const_iterator* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void etu([In] std.wy* p0, [In] std.ye* p1, [In] Json.Value.CZString* p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void enf([In] std.xd* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void eti();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void etp();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void esq();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* etl([In] std.xg* p0, [In] uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* ets([In] std.xk* p0, [In] uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* esv([In] std.fj* p0, [In] uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fbf([In] std.ee* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void epr([In] std.ee* p0, [In] uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void eps([In] std.ee* p0, [In] std.bn* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.dm* fbt([In] std.dm* p0, [In] sbyte p1);

    // jsoncpp: Json::Value and the writers.
    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern bool emk([In] Json.Value* p0, [In] Json.Value* p1);

    /// <summary>
    /// U1 marshals the return as one byte, the size of a C++ bool. The default four-byte BOOL would
    /// also read three bytes that the unmanaged side never sets.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern bool emo([In] Json.Value* p0, [In] Json.Value* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint emx([In] Json.Value* p0);

    /// <summary>
    /// The bool argument is likewise passed as a single byte because of its U1 marshaling.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern Json.Value* eng([In] Json.Value* p0, [In] sbyte* p1, [In, MarshalAs(UnmanagedType.U1)] bool p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern Json.Value* fwt([In] Json.Value* p0, [In] sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern Json.Value* fws([In] Json.Value* p0, [In] uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void enx([In] Json.Value* p0, [In] sbyte* p1, [In] Json.CommentPlacement p2);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern bool eny([In] Json.Value* p0, [In] Json.CommentPlacement p1);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern bool elv([In] Json.Value.CZString* p0, [In] Json.Value.CZString* p1);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern bool elw([In] Json.Value.CZString* p0, [In] Json.Value.CZString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void fac([In] Json.StyledWriter* p0, [In] Json.Value* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void faq([In] Json.StyledStreamWriter* p0, [In] Json.Value* p1);

    // ATL module and registrar, and the network-list event sink.
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void dwa([In] ATL.CAtlModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ebs([In] ATL.CAtlModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int dwq([In] ATL.CAtlModule* p0, [In] uint p1, [In] int p2, [In] ATL._ATL_REGMAP_ENTRY* p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int dxl([In] ATL.CExpansionVector* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int dtt([In] CEventSink* p0);

    // Start-up and shut-down of the C++/CLI runtime.
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern int _atexit_m(delegate*<void> p0);

    /// <summary>
    /// PreserveSig, here and on the start-up externs around it, keeps each signature exactly as
    /// written, without turning a failure result into an exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void fdw();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _app_exit_callback();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _exit_callback();

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern bool feu();

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern bool fev();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void fey();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ffx(agj* p0, string p1);

    /// <summary>
    /// Has the (object, EventArgs) shape of an EventHandler, so it can be attached to a standard
    /// .NET event.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ffq(object p0, EventArgs p1);
}
