/*
 * Three public entry points all end in CreateWithToken, which starts a process from a primary
 * token on the interactive desktop with an environment built for that token's user. Launch and
 * LaunchAsNormalUser take the token of the user logged on at the physical console and duplicate
 * it. LaunchAsNormalUserWithoutAdministrator instead duplicates this process's own token and
 * replaces the copy's integrity label with the medium one, so the child keeps this user but loses
 * the high integrity level. Every path returns false at the first failing call and closes each
 * token handle it opened in finally blocks, early returns included. None of them waits for the
 * started process.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Setup
{
    /// <summary>
    /// Starts a command line outside the installer's own elevated context: in the desktop user's
    /// session (Launch, LaunchAsNormalUser), or with the installer's token lowered to medium
    /// integrity (LaunchAsNormalUserWithoutAdministrator).
    /// </summary>
    static class ProcessAsUser
    {
        /// <summary>
        /// Requested both when opening and when duplicating a token, so the copy can be relabelled
        /// and handed to CreateProcessAsUser.
        /// </summary>
        private const uint TOKEN_ALL_ACCESS = 0xF01FF;
        /// <summary>
        /// Information class passed to SetTokenInformation to replace a token's integrity label.
        /// </summary>
        private const int TokenIntegrityLevel = 25;
        private const int SE_GROUP_INTEGRITY = 0x20;
        private const string MediumIntegritySid = "S-1-16-8192";

        [DllImport("kernel32.dll")]
        private static extern uint WTSGetActiveConsoleSessionId();

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSQueryUserToken(uint sessionId, out IntPtr token);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetCurrentProcess();

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr process, uint access, out IntPtr token);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool DuplicateTokenEx(IntPtr token, uint access, ref SECURITY_ATTRIBUTES attributes,
            SECURITY_IMPERSONATION_LEVEL level, TOKEN_TYPE type, out IntPtr newToken);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool ConvertStringSidToSid(string stringSid, out IntPtr sid);

        [DllImport("advapi32.dll")]
        private static extern int GetLengthSid(IntPtr sid);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool SetTokenInformation(IntPtr token, int infoClass, ref TOKEN_MANDATORY_LABEL info, int length);

        [DllImport("userenv.dll", SetLastError = true)]
        private static extern bool CreateEnvironmentBlock(out IntPtr environment, IntPtr token, bool inherit);

        [DllImport("userenv.dll")]
        private static extern bool DestroyEnvironmentBlock(IntPtr environment);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool CreateProcessAsUser(IntPtr token, string application, string commandLine,
            ref SECURITY_ATTRIBUTES processAttributes, ref SECURITY_ATTRIBUTES threadAttributes, bool inheritHandles,
            int creationFlags, IntPtr environment, string currentDirectory, ref STARTUPINFO startupInfo,
            out PROCESS_INFORMATION processInformation);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr handle);

        /// <summary>Starts cmdLine in the session of the user at the desktop.</summary>
        public static bool Launch(string cmdLine)
        {
            // With a null folder, CreateProcessAsUser starts the child in this process's current
            // directory.
            return LaunchInUserSession(cmdLine, null);
        }

        /// <summary>Starts the program at path, in folder workDir, in the desktop user's session.</summary>
        public static bool LaunchAsNormalUser(string path, string workDir)
        {
            // Quoted so that a path with spaces is taken as one program name; no arguments follow
            // it.
            return LaunchInUserSession("\"" + path + "\"", workDir);
        }

        /// <summary>Starts cmdLine, in folder workDir, with this process's token at medium integrity.</summary>
        public static bool LaunchAsNormalUserWithoutAdministrator(string cmdLine, string workDir)
        {
            IntPtr token, sid;
            if (!OpenProcessToken(GetCurrentProcess(), TOKEN_ALL_ACCESS, out token))
            {
                return false;
            }
            try
            {
                IntPtr newToken;
                if (!Duplicate(token, out newToken))
                {
                    return false;
                }
                try
                {
                    if (!ConvertStringSidToSid(MediumIntegritySid, out sid))
                    {
                        return false;
                    }
                    // The label is a SID plus attributes; SE_GROUP_INTEGRITY marks the SID as the
                    // integrity level to set.
                    TOKEN_MANDATORY_LABEL label = new TOKEN_MANDATORY_LABEL();
                    label.Label.Sid = sid;
                    label.Label.Attributes = SE_GROUP_INTEGRITY;
                    // The length counts the SID after the structure, because the label only points
                    // to it.
                    int length = Marshal.SizeOf(label) + GetLengthSid(sid);
                    if (!SetTokenInformation(newToken, TokenIntegrityLevel, ref label, length))
                    {
                        return false;
                    }
                    // Only the relabelled copy is used, so this process's own token keeps its
                    // level.
                    return CreateWithToken(newToken, cmdLine, workDir);
                }
                finally
                {
                    CloseHandle(newToken);
                }
            }
            finally
            {
                CloseHandle(token);
            }
        }

        private static bool LaunchInUserSession(string cmdLine, string workDir)
        {
            IntPtr userToken, newToken;
            // Fails when no user is logged on at the console, or when the caller lacks the TCB
            // privilege this call requires (normally held by services running as LocalSystem);
            // false is then returned and the Win32 error traced.
            if (!WTSQueryUserToken(WTSGetActiveConsoleSessionId(), out userToken))
            {
                Trace.WriteLine("WTSQueryUserToken failed: " + Marshal.GetLastWin32Error());
                return false;
            }
            try
            {
                if (!Duplicate(userToken, out newToken))
                {
                    return false;
                }
                try
                {
                    return CreateWithToken(newToken, cmdLine, workDir);
                }
                finally
                {
                    CloseHandle(newToken);
                }
            }
            finally
            {
                CloseHandle(userToken);
            }
        }

        private static bool Duplicate(IntPtr token, out IntPtr newToken)
        {
            SECURITY_ATTRIBUTES sa = new SECURITY_ATTRIBUTES();
            sa.nLength = (uint)Marshal.SizeOf(sa);
            // CreateProcessAsUser needs a primary token, so the copy is made as TokenPrimary
            // whatever kind the source token is.
            return DuplicateTokenEx(token, TOKEN_ALL_ACCESS, ref sa, SECURITY_IMPERSONATION_LEVEL.SecurityIdentification,
                TOKEN_TYPE.TokenPrimary, out newToken);
        }

        private static bool CreateWithToken(IntPtr token, string cmdLine, string workDir)
        {
            IntPtr environment;
            // The block holds the token user's own variables, not this process's, since inherit is
            // false. If it cannot be built, the null pointer makes the child inherit this
            // process's environment.
            if (!CreateEnvironmentBlock(out environment, token, false))
            {
                environment = IntPtr.Zero;
            }
            SECURITY_ATTRIBUTES processAttributes = new SECURITY_ATTRIBUTES();
            processAttributes.nLength = (uint)Marshal.SizeOf(processAttributes);
            // A struct copy, so both attribute blocks carry their own nLength.
            SECURITY_ATTRIBUTES threadAttributes = processAttributes;
            STARTUPINFO si = new STARTUPINFO();
            si.cb = (uint)Marshal.SizeOf(si);
            // Names the interactive window station and desktop, so the child's windows appear to
            // the user rather than on a hidden desktop.
            si.lpDesktop = @"winsta0\default";
            PROCESS_INFORMATION pi;
            // The application name is null, so the program is the first token of cmdLine.
            // UnicodeEnvironment is needed because CreateEnvironmentBlock builds a Unicode block,
            // and NewConsole gives a console program its own window.
            bool result = CreateProcessAsUser(token, null, cmdLine, ref processAttributes, ref threadAttributes, false,
                (int)CreationFlags.UnicodeEnvironment | (int)CreationFlags.NewConsole, environment, workDir, ref si, out pi);
            if (!result)
            {
                Trace.WriteLine("CreateProcessAsUser failed: " + Marshal.GetLastWin32Error());
            }
            else
            {
                // The child's handles are closed at once; the child keeps running and is not
                // waited on.
                CloseHandle(pi.hThread);
                CloseHandle(pi.hProcess);
            }
            // Freed only after creation, when the child already has its own copy of the
            // environment.
            if (environment != IntPtr.Zero)
            {
                DestroyEnvironmentBlock(environment);
            }
            return result;
        }
    }
}
