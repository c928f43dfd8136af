/*
 * Imports kernel32 functions that open and release a console for this process.
 */
using System.Runtime.InteropServices;

public class Win32
{
	[DllImport("kernel32.dll")]
	public static extern bool AllocConsole();

	[DllImport("kernel32.dll")]
	public static extern bool FreeConsole();

	public Win32()
	{
	}
}
