/*
 * Declares a class with a fixed GUID whose virtual Command method takes its two arguments and does
 * nothing.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

[Guid("C4C39229-E283-4585-B40A-7C74893AB4F0")]
public class AutoUpdateDll
{
    public virtual void Command(int cmdId, String content)
    {
        
    }
}
