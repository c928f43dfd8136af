/*
 * Declares the kernel32 console calls. When ConsoleEnable is set, Logger opens a console with
 * AllocConsole in Init and releases it with FreeConsole in Quit.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class Win32
{
    [DllImport("kernel32.dll", EntryPoint="AllocConsole")]
    [MethodImpl(MethodImplOptions.ForwardRef)]
    public static extern bool AllocConsole();
    [MethodImpl(MethodImplOptions.ForwardRef), DllImport("kernel32.dll", EntryPoint="FreeConsole")]
    public static extern bool FreeConsole();
}
