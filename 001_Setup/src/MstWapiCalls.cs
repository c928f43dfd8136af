/*
 * Declares interop shapes for Win32 process and token calls: a token kind enum, a STARTUPINFO
 * layout and a wrapper holding a mandatory label.
 */
using System;

#region Structs, Delegates and Enums

internal enum TOKEN_TYPE
{
    /// <summary>
    /// TokenImpersonation takes the next value, 2, matching the Win32 TOKEN_TYPE numbering.
    /// </summary>
    TokenPrimary = 1,
    TokenImpersonation
}

/// <summary>
/// Field order follows Win32 STARTUPINFO; structs default to sequential layout, so reordering
/// changes the marshalled layout.
/// </summary>
public struct STARTUPINFO
{
    public uint cb;
    public string lpReserved;
    public string lpDesktop;
    public string lpTitle;
    public uint dwX;
    public uint dwY;
    public uint dwXSize;
    public uint dwYSize;
    public uint dwXCountChars;
    public uint dwYCountChars;
    public uint dwFillAttribute;
    public uint dwFlags;
    public short wShowWindow;
    public short cbReserved2;
    public IntPtr lpReserved2;
    public IntPtr hStdInput;
    public IntPtr hStdOutput;
    public IntPtr hStdError;
}

public struct TOKEN_MANDATORY_LABEL
{
    public SID_AND_ATTRIBUTES Label;
}
#endregion
