/*
 * Managed mirrors of Win32 process-creation and token types: flag enums whose members are single
 * bits meant to be OR-ed together, and structs laid out sequentially for marshalling to native
 * calls.
 */
using System;

public enum CreationFlags : int
{
    DefaultErrorMode = 67108864,
    NewConsole = 16,
    NewProcessGroup = 512,
    SeparateWOWVDM = 2048,
    Suspended = 4,
    UnicodeEnvironment = 1024,
    ExtendedStartupInfoPresent = 524288,
}

public enum LogonFlags : int
{
    WithProfile = 1,
    NetCredentialsOnly = 2,
}

internal struct PROCESS_INFORMATION
{
    public IntPtr hProcess;
    public IntPtr hThread;
    public uint dwProcessId;
    public uint dwThreadId;
}

internal struct SECURITY_ATTRIBUTES
{
    public uint nLength;
    public IntPtr lpSecurityDescriptor;
    /// <summary>
    /// By default a bool field marshals as a 4-byte Win32 BOOL.
    /// </summary>
    public bool bInheritHandle;
}

internal enum SECURITY_IMPERSONATION_LEVEL : int
{
    SecurityAnonymous = 0,
    SecurityIdentification = 1,
    SecurityImpersonation = 2,
    SecurityDelegation = 3,
}

public struct SID_AND_ATTRIBUTES
{
    public IntPtr Sid;
    public int Attributes;
}
