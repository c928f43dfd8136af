/*
 * Installs, upgrades or removes the product on Windows. It unpacks a self-extracting payload into
 * %TEMP%\AOP\, runs msiexec on the packaged MSI, writes install-path values and the Add/Remove
 * Programs entry to the registry, moves the extracted folder into the install path, and registers
 * a service executable and a .NET assembly. Main picks the action from the uninstall registry key
 * (whether DisplayName exists, and how DisplayVersion compares with this assembly's version) and
 * from switches such as /s, -uninstall, autoun and -install. In normal mode it runs a chain of
 * forms and runs BackgroundWork on a worker thread while the waiting form pumps messages; in
 * silent mode it calls BackgroundWork directly. Main sets the static fields m_szCurrentDir,
 * m_szUserTempDir, InstallAction and InstallMode once, every later helper reads them, and each
 * step is logged through Log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Principal;
using System.Threading;
using System.Runtime.InteropServices;
using System.Management;
using System.Text.RegularExpressions;

namespace Setup
{
    class Program
    {
        /// <summary>
        /// Operation chosen by Main and read by BackgroundWork, InstallCCDService and
        /// ShortCutHandler as shared static state. Main returns at once when Repair is chosen, but
        /// LaunchWixInstaller and ModifyRemoveReg still handle Repair when it is passed to them.
        /// </summary>
        private enum Action
        {
            Install,
            Uninstall,
            Repair,
            Upgrade,
            SilentUpgradeComplete
        };
        /// <summary>
        /// Main sets Silent only when /s or /S is among the arguments. A silent run shows no forms,
        /// and Main calls BackgroundWork on its own thread.
        /// </summary>
        private enum Mode
        {
            Silent,// Silent mode， silent install and uninstall
            Normal // General mode，interaction with user
        };

        /// <summary>
        /// Operation given to InstallCCDService, which maps Install, Uninstall, Start and Stop to
        /// the switches -i, -u, -s and -k of the service executable.
        /// </summary>
        private enum CCDService
        {
            Install,
            Uninstall,
            Stop,
            Start

        }

        /// <summary>
        /// Main sets this to the folder holding the installer executable, not the process working
        /// directory, and adds a trailing backslash. LaunchCompressFile looks for the
        /// self-extracting payload here.
        /// </summary>
        private static string m_szCurrentDir = String.Empty;                    // Current work directory
        /// <summary>
        /// Main sets this to %TEMP%\AOP\ with a trailing backslash. The helpers expect the
        /// extracted payload here: the MSI, one extracted subfolder, scripts, newshortcut.exe and
        /// the ClientOperation files. BackgroundWork deletes it first unless /NoDeleteTempFolder
        /// was passed.
        /// </summary>
        private static string m_szUserTempDir = String.Empty;
        /// <summary>
        /// Win32 registry access masks combined in the RegCreateKeyEx and RegDeleteKeyEx calls.
        /// KEY_WOW64_64KEY and KEY_WOW64_32KEY select the 64-bit or the 32-bit registry view, so
        /// the same relative path can be written in both views.
        /// </summary>
        public const int KEY_SET_VALUE = 0x0002;
        public const int KEY_CREATE_SUB_KEY = 0x0004;
        public const int KEY_ENUMERATE_SUB_KEYS = 0x0008;
        public const int KEY_NOTIFY = 0x0010;
        public const int KEY_CREATE_LINK = 0x0020;
        public const int KEY_WOW64_32KEY = 0x0200;
        public const int KEY_WOW64_64KEY = 0x0100;
        public const int KEY_ALL_ACCESS = 0xF003F;
        /// <summary>
        /// Predefined root keys passed as raw UInt32 handles to the P/Invoke declarations below,
        /// which take plain integers rather than safe handles.
        /// </summary>
        public const uint HKEY_CURRENT_USER = 0x80000001;
        public const uint HKEY_LOCAL_MACHINE = 0x80000002;
        public const uint HKEY_USERS = 0x80000003;
        public const uint REG_NONE = 0;  // No value type
        public const uint REG_SZ = 1;  // Unicode nul terminated string
        public const uint REG_EXPAND_SZ = 2;  // Unicode nul terminated string(with environment variable references)
        public const uint REG_BINARY = 3;  // Free form binary
        public const uint REG_DWORD = 4;  // 32-bit number

        // Common registry path (Unique Product Code)
        private const string REG_AUTORUNONCE   = @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnce";
        private const string REG_AUTOUN = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// Add/Remove Programs key of the product. IsCCDMonitorServiceInstalled, Upgrade and
        /// UpgradeClose read DisplayName and DisplayVersion here, and ModifyRemoveReg writes
        /// UninstallString, DisplayIcon and WindowsInstaller under it. Its GUID equals
        /// CCDMONITORSERVICE_GUID, CLEARFI_INSTALL_GUID and the product code that
        /// LaunchWixInstaller passes to msiexec /X.
        /// </summary>
        private const string REG_UNINSTALL = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{4A37A114-702F-4055-A4B6-16571D4A5353}";
        /// <summary>
        /// Relative to HKEY_CLASSES_ROOT; RemoveProductReg deletes this tree right after the
        /// uninstall key.
        /// </summary>
        private const string REG_PRODUCT   = @"Installer\Products\02F6486B12843E11F869800002C0A966";
        private const string REG_NAME_CLEARFI_DRM = @"clearfiDMR";
        private const string REG_NAME_P2PAGENT    = @"clearfiP2PAgent";
        // Registry Key Name
        private const string REG_NAME_INSTALLPATH = @"InstallPath";
        /// <summary>
        /// Value name that SetRequiredRegistry writes next to InstallPath. It holds the install
        /// path with a fixed subfolder and a trailing backslash appended.
        /// </summary>
        private const string REG_CCD_INSTALLPATH = @"ccddefaultpath";
        /// <summary>
        /// ModifyRemoveReg points this at the setup executable in the install folder followed by
        /// -uninstall, so removing the product from Add/Remove Programs starts this installer with
        /// the branch that Main handles.
        /// </summary>
        private const string REG_NAME_UNINSTALL_STRING    = @"UninstallString";
        private const string REG_NAME_WINDOWS_INSTALLER   = @"WindowsInstaller";
        private const string REG_NAME_DISPLAY_ICON        = @"DisplayIcon";
        private const string REG_NAME_EstimatedSize       = @"EstimatedSize";
        public const string REG_CLEARFIPLAYER = @"Software\OEM\Alririo\Music2";

        // Product codes and file names
        private const string CLEARFI_PHOTO_INSTALL_GUID = @"{b5ad89f2-03d3-4206-8487-018298007dd0}";
        private const string CLEARFI_MEDIA_INSTALL_GUID = @"{e9af1707-3f3a-49e2-8345-4f2d629d0876}";
        private const string VIDEO_PLAYER_INSTALL_GUID = @"{b6846f20-4821-11e3-8f96-0800200c9a66}";
        /// <summary>
        /// Same product code as in REG_UNINSTALL. LaunchWixInstaller passes the GUID text to
        /// msiexec /X for uninstalls and upgrades.
        /// </summary>
        private const string CCDMONITORSERVICE_GUID = @"{4A37A114-702F-4055-A4B6-16571D4A5353}";
        private const string ACERPHOTO_FILENAME = @"AlririoPhoto.exe";
        private const string ACERMEDIA_FILENAME = @"AlririoMedia.exe";
        private const string ACERVIDEO_FILENAME = @"AlririoVideoPlayer.exe";
        private const string CLEARFI_INSTALL_GUID = @"{4A37A114-702F-4055-A4B6-16571D4A5353}";
        /// <summary>
        /// Self-extracting payload that LaunchCompressFile expects in the installer's own folder
        /// (m_szCurrentDir).
        /// </summary>
        private const string CLEARFI_SFX_FILE_NAME = @"AlririoOpenPlatform.exe";
        /// <summary>
        /// Main reacts to this switch by copying itself to the temp folder and relaunching, and
        /// ModifyRemoveReg appends the same text to UninstallString.
        /// </summary>
        private const string UNINSTALL = @"-uninstall";
        private const string ACERMEDIASUIT_FILENAME = @"AlririoVideoPlayer.exe";
        private const string ClearfiPhotoName = @"AOP";
        private const string ClearfiPhotoPresentationName = @"Alririo Open Platform";
        private const string ClearfiSetupExeName = @"AOPSetup.exe ";
        private const string ClearFiIcoName = @"app.ico";
        /// <summary>
        /// LaunchWixInstaller appends this to the roaming AppData folder and creates the folder
        /// before a fresh MSI install.
        /// </summary>
        private const string ClearfiPicturesPath = @"\acer\clearfi\pictures";
        /// <summary>
        /// MSI file name expected in the temp payload folder. LaunchWixInstaller builds the msiexec
        /// /i path from it, and LaunchCompressFile checks it to decide whether extraction finished.
        /// </summary>
        private const string ClearfiPhotoMsiName = @"AOP.msi";
        /// <summary>
        /// Relative to the system drive. Log appends every message to this file, and
        /// LaunchWixInstaller writes the verbose msiexec log to MsiLogName in the same folder.
        /// </summary>
        private const string ClearfiPhotoLogName = @"oem\AOP_installer.log";
        private const string MsiLogName = @"oem\AOP_msi.log";
        /// <summary>
        /// Caption used for every message box that Main shows.
        /// </summary>
        private const string csFormName = @"Alririo Open Platform";

        // For disable HKEY_LOCAL_MACHINE\Software redirection on Wow6432Node
        [DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern long RegDisableReflectionKey(IntPtr hKey);

        // For enable HKEY_LOCAL_MACHINE\Software redirection on Wow6432Node
        [DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern long RegEnableReflectionKey(IntPtr hKey);

        /// <summary>
        /// Declares no CharSet for the method, and the name and data strings are marshalled as
        /// LPStr, so SetRequiredRegistry sends them as ANSI text. SetRequiredRegistry passes the
        /// path's character count as cbData.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern Int32 RegSetValueEx(
           IntPtr hKey,
           [MarshalAs(UnmanagedType.LPStr)] String lpValueName,  // Value name
           Int32 Reserved,
           RegistryValueKind dwType,           // Type
           [MarshalAs(UnmanagedType.LPStr)] String lpData,       // Value 
           UInt32 cbData);

        /// <summary>
        /// Overload that writes a 32-bit integer passed by reference. It shares the entry point
        /// name with the ANSI string overload, and the argument types decide which one a call binds
        /// to.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "RegSetValueEx", CharSet = CharSet.Unicode)]
        static extern int RegSetValueEx(
            IntPtr keyBase,
            string valueName,
            IntPtr reserved,
            RegistryValueKind type,
            ref Int32 data,
            int rawDataLength);

        /// <summary>
        /// Takes the key handle as int, so GetInstallPathFromCurrentUser passes keyPath.ToInt32().
        /// lpcbData carries the buffer size in and the size of the returned data out. No CharSet is
        /// declared, so string data is marshalled with the runtime's ANSI default.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int RegQueryValueEx(int hKey, string lpValueName, int lpReserved,
        ref RegistryValueKind type, StringBuilder lpData, ref uint lpcbData);

        /// <summary>
        /// Removes a single value by name from an open key handle.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        static extern int RegDeleteValue(
            IntPtr keyHandle,
            string valueName);

        /// <summary>
        /// Opens the key, or creates it when absent, and returns the raw handle in phkResult and
        /// whether it was created or opened in lpdwDisposition. SetRequiredRegistry and
        /// GetInstallPathFromCurrentUser both use it as open-or-create and close the handle with
        /// RegCloseKey.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern int RegCreateKeyEx(
            UInt32 hKey,
            string lpSubKey,
            Int32 Reserved,
            string lpClass,
            UInt32 dwOptions,
            UInt32 samDesired,
            UInt32 lpSecurityAttributes,
            out UInt32 phkResult,
            out UInt32 lpdwDisposition);

        /// <summary>
        /// Deletes one key from the registry view selected by the WOW64 flag in samDesired. The
        /// Win32 call reports failure only through its return value, including when the key is
        /// missing or still has subkeys.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        static extern int RegDeleteKeyEx(
            UInt32 hKey,
            string lpSubKey,
            uint samDesired,
            uint Reserved);

        [DllImport("advapi32.dll",CharSet=CharSet.Unicode)]
        static extern int RegOpenKeyEx(
            uint keyBase, 
            string keyName, 
            int reserved, 
            int access, 
            out UInt32 keyHandle);

        /// <summary>
        /// Closes the raw handles obtained from RegCreateKeyEx after the values have been written
        /// or read.
        /// </summary>
        [DllImport("advapi32.dll",CharSet=CharSet.Unicode)]
        static extern int RegCloseKey(
            IntPtr keyHandle);

        [DllImport("shell32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);


        /// <summary>
        /// Writes key=value into a section of an INI file and creates the file when needed.
        /// WriteModelNameInfo uses it for the machine model.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Named-object creation used by IsAlreadyRunning. SetLastError lets
        /// Marshal.GetLastWin32Error read the error code this call leaves behind.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateMutexW(IntPtr lpMutexAttributes, bool bInitialOwner, string lpName);

        // Mutex
        private static System.Threading.Mutex mutex;

        // Arguments
        private static Mode   InstallMode              = Mode.Normal;
        /// <summary>
        /// Starts as Install. Main overwrites it from the registry state and the command-line
        /// switches before any work, and it must not change once BackgroundWork has started because
        /// BackgroundWork and the helpers it calls read it directly.
        /// </summary>
        private static Action InstallAction            = Action.Install;


        /// <summary>
        /// Set by Main only when a BackgroundAgent process was running at the start of an upgrade.
        /// After the files are moved, BackgroundWork then starts the agent again as the desktop
        /// user.
        /// </summary>
        private static bool m_bAppAlive = false;
        /// <summary>
        /// Cleared by /NoDeleteTempFolder. CopySetupExeAndRerun passes that switch to the copy it
        /// starts from %TEMP%\AOP\, so the copy does not delete the folder it is running from.
        /// </summary>
        private static bool bDeleteTempFolder = true;

        /// <summary>
        /// Starts false and is not assigned anywhere else in the code shown.
        /// </summary>
        private static bool m_bPinToTaskbar = false;
        /// <summary>
        /// True when the process identity name contains \system. IsPinnedToTaskbar and
        /// RemoveAllShortCut then derive the user's profile folder from the executable path instead
        /// of using the current account's special folders.
        /// </summary>
        private static bool m_bSystemSession = false;

        /// <summary>
        /// Decides the action and mode, enforces the preconditions (administrator rights, single
        /// instance, no downgrade), then either drives the dialog chain or calls BackgroundWork
        /// directly. Every early return happens before BackgroundWork, so nothing is installed or
        /// removed on those paths.
        /// </summary>
        static void Main(string[] args)
        {
            // The version in this banner is a fixed literal. Upgrade and UpgradeClose compare
            // against the assembly version instead.
            Log("--------------------------------------Start Installer Version " + "1.00.1000" + "-------------------------------------------------------");
            // Check the C:\OEM is exist
            if (!Directory.Exists(@"C:\OEM"))
            {
                Log("C:\\OEM does not exist");
                // Created before anything else so that later writes under this folder have a
                // destination when the system drive is C:.
                Directory.CreateDirectory(@"C:\OEM");
            }

            string userName = WindowsIdentity.GetCurrent().Name;
            Log("User: " + userName);
            if (userName.ToLower().IndexOf(@"\system") >= 0)
            {
                m_bSystemSession = true;
            }


            Log("Process Path = " + Process.GetCurrentProcess().MainModule.FileName);
            foreach (string s_arg in args)
            {
                Log("args = " + s_arg);
            }
#region UpgradeHandling

            // Both probes read the uninstall key before any argument is parsed.
            // isCCDMonitorServiceInstalled is true when DisplayName exists there. isUpgrade is
            // true only when this assembly's version is newer than the recorded DisplayVersion.
            bool isCCDMonitorServiceInstalled = IsCCDMonitorServiceInstalled();
            // Check upgrade mode 
            bool isUpgrade = Upgrade();

            // Selects the language for the LanguageSelect strings that every later message box and
            // form reads.
            LanguageSelect.SetCulture();
            
            // From this point an unhandled exception on any thread of the domain is written to the
            // log through CurrentDomain_UnhandledException.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // Get current process path
            m_szCurrentDir = Path.GetDirectoryName(Application.ExecutablePath);
            // The trailing backslash lets callers append file names directly, for example
            // m_szCurrentDir + CLEARFI_SFX_FILE_NAME.
            m_szCurrentDir = m_szCurrentDir + @"\";

            // Read from the TEMP variable of the account running the installer. It must be the
            // folder the self-extracting payload writes into, because LaunchCompressFile and
            // LaunchWixInstaller look for the MSI here.
            m_szUserTempDir = Environment.GetEnvironmentVariable(@"TEMP") + @"\AOP\";


            // Without the Administrators role the installer ends here. The error box is suppressed
            // only when /s or /S is among the arguments; a start with any other arguments, or with
            // none, still shows it.
            if (!IsAdministrator())
            {
                if (args.Count() > 0)
                {
                    if (args.Contains("/s") || args.Contains("/S"))
                    {
                    }
                    else
                    {
                        MessageBox.Show(LanguageSelect.NotHavePrivileges, csFormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(LanguageSelect.NotHavePrivileges, csFormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }

            // The named object created in IsAlreadyRunning stays held until this process exits, so
            // a second start by the same user ends here.
            if (IsAlreadyRunning())
            {
                if (InstallMode == Mode.Normal)
                {
                    MessageBox.Show(LanguageSelect.InstallerAnotherNote, csFormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }

            // check silent mode
            if (args.Count() > 0)
            {
                // Silent
                if (args.Contains("/s") || args.Contains("/S"))
                {
                    InstallMode = Mode.Silent;
                    Log("Start Silent Mode");
                }
                // uninstall with rerun
                if (args.Contains(UNINSTALL))
                {
                    // -uninstall arrives from the UninstallString that ModifyRemoveReg writes. The
                    // installer copies itself and its .config to %TEMP%\AOP\, starts that copy
                    // with only /NoDeleteTempFolder, and exits. The copy runs outside the install
                    // folder that the uninstall deletes, and it picks its action from the registry
                    // like a plain start.
                    Log("-uninstall passed, and would be relaunched.");
                    CopySetupExeAndRerun(true);
                    return;
                }
            }

            if( InstallMode == Mode.Silent )
            {
                // Silent runs never derive Uninstall from the registry. If the product is
                // installed and this installer is not newer, the action is Repair, which ends Main
                // below. If installed and newer, it is Upgrade. Otherwise it is Install. The test
                // isUpgrade != false is the same as isUpgrade.
                if (isCCDMonitorServiceInstalled && !isUpgrade)
                {
                    InstallAction = Action.Repair;
                }
                else if(isCCDMonitorServiceInstalled && isUpgrade != false)
                {
                    InstallAction = Action.Upgrade;
                }
                else
                {
                    InstallAction = Action.Install;
                }
            }
            else
            {
                // In normal mode an installed product for which Upgrade() returned false (the same
                // version, an older installer, or a read or parse failure) leads to the uninstall
                // dialog instead of repair.
                if (isCCDMonitorServiceInstalled && !isUpgrade)
                {
                    InstallAction = Action.Uninstall;

                }
                else if (isCCDMonitorServiceInstalled && isUpgrade != false)
                {
                    InstallAction = Action.Upgrade;
                }
                else
                {
                    InstallAction = Action.Install;
                }
            }

            // Repair is reachable only in silent mode, so a silent run against an installed
            // version that this installer does not exceed finishes without changing anything.
            if (InstallAction == Action.Repair)
            {
                Log("In repair mode. Skip this installation");

                return;
            }


            // if AppAlive, notify the process to quit for upgrading, then terminate it
            if (CheckProcessExist() && InstallAction == Action.Upgrade)
            {
                // Runs only during an upgrade with BackgroundAgent alive. The agent executable
                // from the current HKCU install path is started with the argument upgrade and
                // waited on. Then every BackgroundAgent and sdd process is killed so their files
                // can be replaced. m_bAppAlive makes BackgroundWork restart the agent afterwards.
                m_bAppAlive = true;
                string szInstallPath = GetInstallPathFromCurrentUser();
                string szProc = szInstallPath + "BackgroundAgent.exe";
                string szArg = "upgrade";
                LaunchProcess(szProc, szArg, ProcessWindowStyle.Hidden, true);
                TerminateAllRunningProcess(false);

            }
            if (args.Count() > 0)
            {
                // These switches are applied after the Repair return, so they can override
                // Install, Upgrade or Uninstall but not a silent Repair. When both are given,
                // -install wins because it is tested last.
                if (args.Contains("autoun"))
                {
                    Log("Autoun is enabled.");
                    InstallAction = Action.Uninstall;
                }
                if (args.Contains("-install"))
                {
                    Log("Force install");
                    InstallAction = Action.Install;
                }

            }

            // From here on InstallAction stays fixed for the rest of the run and for
            // BackgroundWork.
            Log("Now Action is going to:" + InstallAction.ToString());

            if (args.Count() > 0)
            {
                if (args.Contains("/NoDeleteTempFolder"))
                {
                    bDeleteTempFolder = false;
                }
            }

            // UpgradeClose is true when the installed DisplayVersion is newer than this installer.
            // A silent run then ends quietly. A normal run shows the installed version in a
            // localized message whose [2] placeholder is replaced.
            if (UpgradeClose())
            {
                Log("The installer version is smaller than installed App");
                if (InstallMode == Mode.Silent)
                {
                    return;
                }
                else if (InstallMode == Mode.Normal)
                {
                    RegistryKey rk = Registry.LocalMachine;
                    // UpgradeClose returns true only after reading a non-null DisplayVersion from
                    // this key, so the key and value exist here.
                    rk = rk.OpenSubKey(REG_UNINSTALL);

                    object objDisplayVer = rk.GetValue("DisplayVersion");
                    string szVersion = objDisplayVer.ToString();
                    string szVersionCheck = LanguageSelect.VersionCheck;
                    szVersionCheck = szVersionCheck.Replace("[2]", "Alririo Open Platform " + szVersion);
                    MessageBox.Show(szVersionCheck, csFormName , MessageBoxButtons.OK , MessageBoxIcon.Error);
                    return;
                }
            }

            // Normal mode creates all five forms up front and pushes their texts through static
            // properties. Each branch below runs one dialog; if the user confirms, it shows the
            // waiting form, starts BackgroundWork on a worker thread, and then runs the waiting
            // and finish forms one after the other on this thread. At most one branch runs,
            // because InstallAction does not change here.
            if (InstallMode == Mode.Normal)
            {
                // Initial UI form
                IniWindowsForm();
                // Install setup form
                SetupStartWindows objInstallWindows = new SetupStartWindows();
                SetupWaitingWindows objWaitingWindows = new SetupWaitingWindows();
                SetupFinishWindows objCompleteWindows = new SetupFinishWindows();

                // Upgrade setup form
                SetupUpgradeWindows objUpgradeWindows = new SetupUpgradeWindows();

                // Uninstall setup form
                SetupUninstallWindows objUninstallWindows = new SetupUninstallWindows();

                // Set localization text
                SetupStartWindows.InstallBtnTxt = LanguageSelect.InstallBtn;
                SetupStartWindows.CancelBtnTxt = LanguageSelect.CancelBtn;
                SetupStartWindows.EULATxt = LanguageSelect.EULA;
                SetupFinishWindows.FinishBtnTxt = LanguageSelect.FinishBtn;

                SetupUpgradeWindows.CancelBtnTxt = LanguageSelect.CancelBtn;
                SetupUpgradeWindows.UpgradeBtnTxt = LanguageSelect.NextBtn;
                SetupUninstallWindows.CancelBtnTxt = LanguageSelect.CancelBtn;
                SetupUninstallWindows.UninstallBtnTxt = LanguageSelect.RemoveBtn;
                
                if( InstallAction == Action.Install ) 
                {
                    // License agreement
                    string szLicenTerms = LanguageSelect.LicenseAgreement;
                    // [ProductName] placeholders in the localized strings are replaced with the
                    // display name before the text is handed to the forms.
                    szLicenTerms = szLicenTerms.Replace(@"[ProductName]", "Alririo Open Platform");
                    
                    SetupStartWindows.IacceptNote = LanguageSelect.AcceptAgreement;                
                    SetupStartWindows.LicenseNameLabelNote = szLicenTerms;

                    // Application.Run blocks until the start form closes.
                    // SetupStartWindows.IsInstall then tells whether the user accepted and chose
                    // to install.
                    Application.Run(objInstallWindows);
                    if (SetupStartWindows.IsInstall && InstallAction == Action.Install)
                    {
                        string szFinish = LanguageSelect.CompletedSuccessfully;
                        string szWaitingTitle = LanguageSelect.InstallingTitle;
                        string szWaitingNote = LanguageSelect.InstallsWaitingNote;
                        szFinish = szFinish.Replace(@"[ProductName]", "Alririo Open Platform");
                        szWaitingTitle = szWaitingTitle.Replace(@"[ProductName]", "Alririo Open Platform");
                        szWaitingNote = szWaitingNote.Replace(@"[ProductName]", "Alririo Open Platform");

                        SetupFinishWindows.FinishTitle = szFinish;
                        SetupWaitingWindows.WaitingTitle = szWaitingTitle;
                        SetupWaitingWindows.WaitingDescription = szWaitingNote;

                        SetupFinishWindows.openLunchbox = false;

                        // The waiting form is shown before the worker starts, so progress values
                        // from BackgroundWork have a live form. BackgroundWork ends by setting
                        // SetupWaitingWindows.Finish, the only completion signal this class gives
                        // the waiting form.
                        objWaitingWindows.Show();
                        // BackgroundWork reads the static InstallAction, InstallMode and temp
                        // paths, so none of them may be changed by the UI thread while it runs.
                        Thread BackgroundThread = new Thread(new ThreadStart(BackgroundWork));
                        BackgroundThread.Start();

                        Application.Run(objWaitingWindows);
                        Application.Run(objCompleteWindows);
                    }
                }            

                if( InstallAction == Action.Upgrade ) 
                {    
                    string szVersion = Assembly.GetExecutingAssembly().ToString().Split(',')[1].Split('=')[1];
                    string FileVersionMain = szVersion.Split('.')[0];
                    string FileVersionMinor = string.Format("{0:D2}", (int.Parse(szVersion.Split('.')[1])));
                    string FileVersionBuild = string.Format("{0:D4}", (int.Parse(szVersion.Split('.')[2])));
                    string FileVersionSub = int.Parse(szVersion.Split('.')[3]).ToString();
                    szVersion = FileVersionMain + @"." + FileVersionMinor + @"." + FileVersionBuild + @"." + FileVersionSub;
                    RegistryKey OldVersion = Registry.LocalMachine;

                    // Upgrade is chosen only when Upgrade() read DisplayVersion successfully, so
                    // the key and the value exist on this path.
                    OldVersion = OldVersion.OpenSubKey(REG_UNINSTALL);

                    object objDisplayVersion1 = OldVersion.GetValue("DisplayVersion");
                    OldVersion.Close();
                    string szDisplayVersion1 = objDisplayVersion1.ToString();
                    try
                    {
                        string temp = szDisplayVersion1.Split(',')[0];
                        temp = string.Empty;
                        // The installed version is rebuilt from its first three or four
                        // dot-separated parts, so anything after a fourth part is dropped; for
                        // example, 1.01.0001.0.5 is shown as 1.01.0001.0. With fewer than three
                        // parts the indexing throws before the assignment below, and the raw text
                        // stays in the message.
                        string[] oldversioncompent = szDisplayVersion1.Split('.');
                        if (oldversioncompent.Length < 4)
                        {
                            string[] szArray = new string[5] { szDisplayVersion1.Split('.')[0],
                                                           ".",szDisplayVersion1.Split('.')[1],                                                          
                                                           ".",szDisplayVersion1.Split('.')[2] };
                            temp = string.Concat(szArray);
                        }
                        else
                        {
                            string[] szArray = new string[7] { szDisplayVersion1.Split('.')[0],
                                                           ".",szDisplayVersion1.Split('.')[1],
                                                           ".",szDisplayVersion1.Split('.')[2],
                                                           ".",szDisplayVersion1.Split('.')[3] };
                            temp = string.Concat(szArray);
                        }
                        szDisplayVersion1 = temp;
                    }
                    catch (Exception ex1)
                    {
                        Log("Upgrade string change fail" + ex1.ToString());
                    }
                    string szUpgradeNoticeMsg1 = LanguageSelect.OldVersionToUpgradeVersion;
                    // The localized string is expected to contain the placeholders %VERSION1% for
                    // the installed version, %VERSION2% for this installer's version and
                    // %APPNAME%.
                    szUpgradeNoticeMsg1 = szUpgradeNoticeMsg1.Replace(@"%VERSION1%", szDisplayVersion1);
                    szUpgradeNoticeMsg1 = szUpgradeNoticeMsg1.Replace(@"%VERSION2%", szVersion);
                    szUpgradeNoticeMsg1 = szUpgradeNoticeMsg1.Replace(@"%APPNAME%", "Alririo Open Platform");
                    SetupUpgradeWindows.OldVersionToUpgradeVersion = szUpgradeNoticeMsg1;
                    
                    Application.Run(objUpgradeWindows);
                    // The upgrade form sets SetupUpgradeWindows.IsUpgrade when the user confirms.
                    // The rest mirrors the install branch, using the updating texts.
                    if (SetupUpgradeWindows.IsUpgrade) 
                    {
                        string szFinish = LanguageSelect.CompletedSuccessfully;
                        string szWaitingTitle = LanguageSelect.UpdatingTitle;
                        string szWaitingNote = LanguageSelect.UpdatesWaitingNote;
                        szFinish = szFinish.Replace(@"[ProductName]", "Alririo Open Platform");
                        szWaitingTitle = szWaitingTitle.Replace(@"[ProductName]", "Alririo Open Platform");
                        szWaitingNote = szWaitingNote.Replace(@"[ProductName]", "Alririo Open Platform");

                        SetupFinishWindows.FinishTitle = szFinish;
                        SetupWaitingWindows.WaitingTitle = szWaitingTitle;
                        SetupWaitingWindows.WaitingDescription = szWaitingNote;

                        SetupFinishWindows.openLunchbox = false;

                        objWaitingWindows.Show();
                        Thread BackgroundThread = new Thread(new ThreadStart(BackgroundWork));
                        BackgroundThread.Start();

                        Application.Run(objWaitingWindows);
                        Application.Run(objCompleteWindows);
                    }
                }

                // Reached when the product is installed and this installer is not newer, or when
                // autoun was passed. The user's confirmation comes from
                // SetupUninstallWindows.IsUninstall.
                if(InstallAction == Action.Uninstall ) {
                    // uninstall check 
                    string szNoticeMsg = LanguageSelect.UninstallCheck;
                    szNoticeMsg = szNoticeMsg.Replace(@"[ProductName]", "Alririo Open Platform");
                    
                    SetupUninstallWindows.UninstallCheck = szNoticeMsg;
                    
                    Application.Run(objUninstallWindows);
                    if (SetupUninstallWindows.IsUninstall) 
                    {
                        string szFinish = LanguageSelect.RemovalSuccessfully;
                        string szWaitingTitle = LanguageSelect.RemovingTitle;
                        string szWaitingNote = LanguageSelect.RemovesWaitingNote;
                        szFinish = szFinish.Replace(@"[ProductName]", "Alririo Open Platform");
                        szWaitingTitle = szWaitingTitle.Replace(@"[ProductName]", "Alririo Open Platform");
                        szWaitingNote = szWaitingNote.Replace(@"[ProductName]", "Alririo Open Platform");

                        SetupFinishWindows.FinishTitle = szFinish;
                        SetupWaitingWindows.WaitingTitle = szWaitingTitle;
                        SetupWaitingWindows.WaitingDescription = szWaitingNote;

                        SetupFinishWindows.openLunchbox = false;

                        objWaitingWindows.Show();
                        Thread BackgroundThread = new Thread(new ThreadStart(BackgroundWork));
                        BackgroundThread.Start();

                        Application.Run(objWaitingWindows);
                        Application.Run(objCompleteWindows);
                    }
                }                
            }
#endregion

            // In silent mode all the work runs synchronously on the main thread. The progress and
            // Finish values it sets go only to the static fields of SetupWaitingWindows, and no
            // form is shown.
            if (InstallMode == Mode.Silent)
            {
                BackgroundWork();
            }

            Log("-------------------------------------------------------Installer Ends-------------------------------------------------------");
        }

        /// <summary>
        /// Returns true as soon as any process with one of the listed names is found. An exception
        /// while enumerating processes leaves the result false.
        /// </summary>
        static bool IsAppAlive()
        {
            List<string> ProgList = new List<string>();
            bool bRet = false;
            ProgList.Add("AlririoVideoPlayer");
            ProgList.Add("videoplayer");
            try
            {
                foreach (string szproc in ProgList)
                {
                    Process[] processes = Process.GetProcessesByName(szproc);
                    if (processes.Count() > 0)
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }

            return bRet;
        }
        static public void NotifyAlririoPortal()
        {
            try
            {
                // Only a process running as the local system account starts the program at the
                // fixed path, through ProcessAsUser.Launch with the arguments newversion and
                // videoplayer. Otherwise nothing happens, and launch errors are logged and
                // swallowed.
                if (IsProcessOwnerSystem())
                {
                    string sAPAppPath = @"C:\Program Files (x86)\Acer\Alririo Portal\pellelia.exe";
                    string sArg = "newversion";
                    string sArg1 = "videoplayer";
                    string sCmd = sAPAppPath + " " + sArg + " " + sArg1;
                    ProcessAsUser.Launch(sCmd);                
                }
            }
            catch (Exception error)
            {
                Log("exception - " + error.Message);
            }
        }

        /// <summary>
        /// Reads DisplayVersion from another product's uninstall key, trying the plain path first
        /// and the Wow6432Node path when the first key is missing. It returns true only for a
        /// three- or four-part version whose first part is at least 2 and whose second is at least
        /// 4. For example, 2.4.100 gives true and 3.0.1 gives false, because 0 is less than 4. A
        /// missing key or value, or a non-numeric part, throws and leaves false.
        /// </summary>
        static bool IsPortalAutoUpdateVersion()
        {
            bool version = false;
            try
            {
                string uninstallpath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{a5ad0b17-f34d-49be-a157-c8b3d52acd13}";
                RegistryKey uninstall = Registry.LocalMachine.OpenSubKey(uninstallpath);

                if (uninstall == null)
                {
                    uninstallpath = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{a5ad0b17-f34d-49be-a157-c8b3d52acd13}";
                    uninstall = Registry.LocalMachine.OpenSubKey(uninstallpath);
                }
                string szVersion = uninstall.GetValue("DisplayVersion").ToString();
                List<string> versionlist = szVersion.Split('.').ToList();
                if ((versionlist.Count == 3) || (versionlist.Count == 4))
                {
                    int first = int.Parse(versionlist[0]);
                    int second = int.Parse(versionlist[1]);
                    version = (first >= 2) && (second >= 4);
                }
            }
            catch (Exception)
            {

            }

            return version;
        }

        /// <summary>
        /// Gives every form the same fixed title through static properties. Main and TestMUI call
        /// this before creating the forms.
        /// </summary>
        static void IniWindowsForm()
        {
            SetupStartWindows.FormName = "Alririo Open Platform";
            SetupUninstallWindows.FormName = "Alririo Open Platform";
            SetupUpgradeWindows.FormName = "Alririo Open Platform";
            SetupFinishWindows.FormName = "Alririo Open Platform";
            SetupWaitingWindows.FormName = "Alririo Open Platform";
        }

        /// <summary>
        /// Does the work for the chosen action and raises SetupWaitingWindows.CurrentProcessMax to
        /// 10, 20, 50 and, for a finished uninstall, 100 along the way. The order of steps matters:
        /// the payload is extracted before msiexec needs the MSI, the old service is unregistered
        /// before msiexec removes its files, the install-path registry values are written after
        /// msiexec, and the payload folder is moved only after that path is known.
        /// </summary>
        static void BackgroundWork()
        {
            Log("Enter the BackgroundWork");
            SetupWaitingWindows.CurrentProcessMax = 10;
            // A stale temp folder from an earlier run is cleared, so that LaunchCompressFile's
            // existence checks see only the files of this extraction.
            if (bDeleteTempFolder)
            {
                DeleteTempFolder(m_szUserTempDir);
            }
            // Uninstall needs no payload, because msiexec /X works from the product code alone.
            if (InstallAction != Action.Uninstall)
            {
                LaunchCompressFile();
            }

            SetupWaitingWindows.CurrentProcessMax = 20;
            string szInstallPath = String.Empty;
            // The old install path is read from HKLM before msiexec and SetRequiredRegistry change
            // those keys. The service executable found there is stopped and unregistered while its
            // file still exists.
            if (InstallAction == Action.Uninstall || InstallAction == Action.Upgrade)
            {
                szInstallPath = GetInstallPathFromLocalMachine();
                InstallCCDService(CCDService.Uninstall, szInstallPath + @"CCDMonitorService.exe");
            }
            // Waits for msiexec in every case. For Upgrade it runs a full uninstall by product
            // code followed by an install from the MSI.
            LaunchWixInstaller(InstallAction, InstallMode);

            SetupWaitingWindows.CurrentProcessMax = 50;
            // Set registry
            string szRegInstallPath = SetRequiredRegistry(InstallAction);
            if (InstallAction != Action.Uninstall) szInstallPath = szRegInstallPath;

            // Needs the final install path to build UninstallString and DisplayIcon.
            ModifyRemoveReg(szInstallPath, InstallAction);

            // move alririo folder from temp to program files
            if ((InstallAction == Action.Install) || InstallAction == Action.Upgrade)
            {
                string szAlririoPath = m_szUserTempDir.Replace("`", @"\`");
                DirectoryInfo dir = new DirectoryInfo(szAlririoPath);
                // infos[0] is taken as the extracted payload folder, so the temp folder is
                // expected to hold a single subfolder after extraction. With no subfolder, the
                // indexing below throws inside the try and the MSI install is rolled back.
                DirectoryInfo[] infos = dir.GetDirectories();

                // move "alririo" from tmp to ProgramFiles  
                try
                {
                    // An existing copy in the install folder is deleted first, because
                    // Directory.Move throws when the destination already exists.
                    string szInstallPathCMD = szInstallPath + infos[0].Name;
                    if (Directory.Exists(szInstallPathCMD))
                    {
                        Directory.Delete(szInstallPathCMD, true);
                    }

                    Directory.Move(infos[0].FullName, szInstallPathCMD);
                }
                catch (Exception exce0)
                {
                    // A failed move removes the product again with msiexec /X and returns before
                    // SetupWaitingWindows.Finish is set.
                    LaunchWixInstaller(Action.Uninstall, InstallMode);
                    Log("Move infra folder failed:" + exce0.Message);
                    return;
                }

                // Uninstall, install and start run in that order, with half-second pauses, so that
                // any registration left from before is replaced by the executable that was just
                // moved into place.
                InstallCCDService(CCDService.Uninstall, szInstallPath + @"CCDMonitorService.exe");
                System.Threading.Thread.Sleep(500);
                InstallCCDService(CCDService.Install, szInstallPath + @"CCDMonitorService.exe");
                System.Threading.Thread.Sleep(500);
                InstallCCDService(CCDService.Start, szInstallPath + @"CCDMonitorService.exe");

                // install GAC
                //   "<Install path>\gacutil.exe  /i "<Install path>\MyService.dll"
                //   "<Install path>\RegAsm.exe    "<Install path>\MyService.dll" /tlb:com.MyService.dll.tlb
                string szProc = szInstallPath + @"Tool\gacutil.exe";
                // The quotes keep an install path with spaces, such as one under Program Files, as
                // a single argument to gacutil /i.
                string szArg = @"/i " + @"""" + szInstallPath + "MyService.dll" + @"""";
                LaunchProcess(szProc, szArg, ProcessWindowStyle.Hidden, true);

                // RegAsm gets the same quoted DLL and a /tlb file name. LaunchRegAsm builds the
                // Tool\RegAsm.exe path from szInstallPath itself.
                szArg = @"""" + szInstallPath + "MyService.dll" + @"""" + " /tlb:com.MyService.dll.tlb";
                LaunchRegAsm(szInstallPath, szArg, ProcessWindowStyle.Hidden, true);

                // The background agent is started as the desktop user after every upgrade.
                // m_bAppAlive is set only during upgrades, so the second condition already covers
                // it.
                if (m_bAppAlive || InstallAction == Action.Upgrade)
                {
                    // background agent
                    string szProc_BG = szInstallPath + "BackgroundAgent.exe";
                    ProcessAsUser.LaunchAsNormalUser(szProc_BG, szInstallPath);//for BG
                }
            }
            // Folder cleanup runs only when the uninstall key no longer has a DisplayName, that
            // is, when msiexec actually removed the product. Otherwise the files stay in place.
            if( InstallAction == Action.Uninstall && !IsCCDMonitorServiceInstalled() )
            {
                SetupWaitingWindows.CurrentProcessMax = 100;

                // uninstall mode, remove the install folder
                if (Directory.Exists(szInstallPath))
                {
                    Log("Delete the " + szInstallPath + " folder lastly");
                    try
                    {
                        Directory.Delete(szInstallPath, true);
                    }
                    catch (Exception Ex)
                    {
                        Log("Delete " + szInstallPath + " failed, exception: " + Ex.Message);
                    }
                }
                // Delete AppData / local / AOP SDK
                string szFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // The per-user data folder under LocalApplicationData of the account running the
                // installer is removed as well; failures are only logged.
                szFolderPath = szFolderPath + @"\AOP SDK";
                if (Directory.Exists(szFolderPath))
                {
                    Log("Delete the " + szFolderPath + " folder lastly");
                    try
                    {
                        Directory.Delete(szFolderPath, true);

                    }
                    catch (Exception Ex)
                    {
                        Log("Delete " + szFolderPath + " failed, exception: " + Ex.Message);
                    }
                }
            }
            // Set on every path except the failed folder move above.
            SetupWaitingWindows.Finish = true;
        }

        /// <summary>
        /// With bOnlyDetect true, it returns true as soon as a BackgroundAgent process exists and
        /// kills nothing. Otherwise it kills every BackgroundAgent process, ignoring failures, and
        /// returns whether any was found. Whenever the method does not return early, including a
        /// detect-only call that found no agent, every process named sdd is killed too, and those
        /// kills do not affect the result.
        /// </summary>
        static bool TerminateAllRunningProcess(bool bOnlyDetect)
        {
            List<string> ProgList = new List<string>();
            bool bRet = false;

            Log("TerminateAllRunningProcess, detect " + bOnlyDetect.ToString());
            ProgList.Add("BackgroundAgent");
            foreach (string szproc in ProgList)
            {
                Process[] processes = Process.GetProcessesByName(szproc);
                if( bOnlyDetect && processes.Count() > 0 )
                {
                    return true;
                }
                foreach (Process p in processes)
                {
                    string szProcName = string.Empty;
                    try
                    {
                        p.Kill();
                    }
                    catch
                    { }
                    bRet = true;
                }

            }
            
            Process[] procs_sdd = Process.GetProcessesByName("sdd");
            foreach (Process proc_sdd in procs_sdd)
            {
                try
                {
                    proc_sdd.Kill();
                }
                catch
                {
                }
            }
            return bRet;
        }
        /// <summary>
        /// True when at least one BackgroundAgent process exists at the moment of the check.
        /// </summary>
        static bool CheckProcessExist()
        {
            List<string> ProgList = new List<string>();
            bool bExist = false;
            ProgList.Add("BackgroundAgent");
            foreach (string szproc in ProgList)
            {

                Process[] processes = Process.GetProcessesByName(szproc);
                if (processes.Count() > 0)
                {
                    bExist = true;
                    break;
                }
            }
            foreach (string szproc in ProgList)
            {

                Process[] processes = Process.GetProcessesByName(szproc);
                if (processes.Count() > 0)
                {
                    bExist = true;
                    break;
                }
            }
            return bExist;
        }
        /// <summary>
        /// Deletes the uninstall key tree, the Installer product tree under HKEY_CLASSES_ROOT and
        /// the HKCU settings key, in that order. All three share one try, so the first failure,
        /// such as a key that is already gone, skips the deletions after it.
        /// </summary>
        static void RemoveProductReg()
        {
            Log("RemoveProductReg");
            try
            {
                // clean the product code path 
                Registry.LocalMachine.DeleteSubKeyTree(REG_UNINSTALL);
                Registry.ClassesRoot.DeleteSubKeyTree(REG_PRODUCT);

                Registry.CurrentUser.DeleteSubKey(@"Software\OEM\AOP");

            }
            catch (Exception error)
            {
                Log("Exception - " + error.Message);
            }
        }
        /// <summary>
        /// Rewrites the Add/Remove Programs entry that msiexec leaves behind. For install, upgrade
        /// or repair it sets UninstallString, DisplayIcon and WindowsInstaller=0, and for install
        /// and upgrade it also removes EstimatedSize. For uninstall it deletes the entry once
        /// DisplayName is gone.
        /// </summary>
        static void ModifyRemoveReg(string szInstallPath, Action installAction)
        {
            Log("Add/Remove registry will be modified");
            RegistryKey localMachine = Registry.LocalMachine;
            if (localMachine != null)
            {
                // Write into Add/Remove Programs
                try
                {
                    // Opened writable. When the key is missing, key is null and the first SetValue
                    // throws a NullReferenceException, which the outer catch logs. For an
                    // uninstall with a missing key nothing happens.
                    RegistryKey key = localMachine.OpenSubKey(REG_UNINSTALL, true);

                    if (installAction == Action.Install || installAction == Action.Upgrade || installAction == Action.Repair)
                    {
                        // Write into uninstall string
                        string szArg = szInstallPath + @"AOPSetup.exe -uninstall";
                        // For example, install path D:\App\ gives D:\App\AOPSetup.exe -uninstall;
                        // the path is written without quotes.
                        key.SetValue(REG_NAME_UNINSTALL_STRING, szArg, RegistryValueKind.String);
                        Log(szArg + " is writen into UninstallString");

                        // Write into display icon
                        szArg = szInstallPath + ClearFiIcoName;
                        key.SetValue(REG_NAME_DISPLAY_ICON, szArg, RegistryValueKind.String);
                        Log(szArg + " is writen into DisplayIcon");
                        if (installAction == Action.Install || installAction == Action.Upgrade)
                        {
                            try
                            {
                                // Passing false for throwOnMissingValue makes an absent
                                // EstimatedSize a no-op rather than an error.
                                key.DeleteValue(REG_NAME_EstimatedSize, false);
                            }
                            catch (Exception exc1)
                            {
                                Log("remove control panel size fail" + exc1.Message);
                            }
                        }

                        // Write into uninstall button
                        key.SetValue(REG_NAME_WINDOWS_INSTALLER, 0, RegistryValueKind.DWord);
                        Log("0 is writen into WindowsInstaller");
                    }

                    if (key != null)
                    {
                        // Close the Key
                        key.Close();

                        // DeleteSubKey throws when the key still has subkeys; the outer catch logs
                        // that case.
                        if( installAction == Action.Uninstall )
                        {
                            if (!IsCCDMonitorServiceInstalled())
                            {
                                localMachine.DeleteSubKey(REG_UNINSTALL);
                                Log("Remove registry: SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{4A37A114-702F-4055-A4B6-16571D4A5353}");
                            }
                        }

                    }
                }
                catch (Exception error)
                {
                    Log("ModifyRemoveReg: fail" + error.Message);
                }
            }
        }

        /// <summary>
        /// Recursively copies fromPath into ToPath: it first recreates each subfolder and recurses
        /// into it, then copies the files of the current level. File.Copy is called without
        /// overwrite, so a target file that already exists throws, is logged and keeps its old
        /// content. A missing source folder is only logged.
        /// </summary>
        static void CopyDirectory(string fromPath, string ToPath)
        {
             Log("Copy file From: " + fromPath + " To: " + ToPath);
           
            if (Directory.Exists(fromPath))
            {
                string[] sonPath = Directory.GetDirectories(fromPath);
                string[] fromFile = Directory.GetFiles(fromPath);
               
                for (int i = 0; i < sonPath.Length; i++)
                {
                    // Substring from the last backslash keeps the separator, so for subfolder
                    // C:\a\x the target becomes ToPath + \\ + \x, a doubled separator that Windows
                    // path parsing collapses.
                    if (!Directory.Exists(ToPath + "\\" + sonPath[i].Substring(sonPath[i].LastIndexOf('\\'))))
                    {
                        string son = ToPath + "\\" + sonPath[i].Substring(sonPath[i].LastIndexOf('\\'));
                        Directory.CreateDirectory(son);
                    }

                    CopyDirectory(fromPath + "\\" + sonPath[i].Substring(sonPath[i].LastIndexOf('\\')), ToPath + "\\" + sonPath[i].Substring(sonPath[i].LastIndexOf('\\')));
                }
                for (int i = 0; i < fromFile.Length; i++)
                {
                    if (!Directory.Exists(ToPath))
                        Directory.CreateDirectory(ToPath);

                    try
                    {
                        File.Copy(fromPath + "\\" + Path.GetFileName(fromFile[i]), ToPath + "\\" + Path.GetFileName(fromFile[i]));
                    }
                    catch (Exception e)
                    {
                        Log("Fail to copy file" + e.ToString());
                    }
                }
            }
            else
            {
                Log("No find Path to copy file");
            }
        }        

        /// <summary>
        /// Copies the running executable and its .config into %TEMP%\AOP\, overwriting earlier
        /// copies. When IsReRun is true it starts the copy with /NoDeleteTempFolder and does not
        /// wait for it. A failed copy is only logged before the launch.
        /// </summary>
        static void CopySetupExeAndRerun(bool IsReRun)
        {
            // Copy setup.exe to temp folder
            string szSetupExePath = Application.ExecutablePath;
            string szFilesTempDir = Environment.GetEnvironmentVariable(@"TEMP") + @"\AOP\";

            string szSetupExeTargetPath = szFilesTempDir + Path.GetFileName(szSetupExePath);

            if (!Directory.Exists(szFilesTempDir))
            {
                Directory.CreateDirectory(szFilesTempDir);
            }
            try
            {
                System.IO.File.Copy(szSetupExePath, szSetupExeTargetPath, true);
                // If the .config file is missing this throws after the executable was already
                // copied by the line above; the catch logs it and the launch still happens.
                System.IO.File.Copy(szSetupExePath + ".config", szSetupExeTargetPath + ".config", true);
                Log("Copy " + szSetupExePath + " to " + szSetupExeTargetPath);
            }
            catch (Exception CopyExc)
            {
                Log("Copy fail " + CopyExc.Message);
            }

            if (IsReRun)
            {
                Process.Start(Path.GetFullPath(szSetupExeTargetPath), " /NoDeleteTempFolder");   // Mono finds its .config by a path with its own separators
                Log(", and launch " + szSetupExeTargetPath + " /NoDeleteTempFolder");
            }
        }

        /// <summary>
        /// Copies a runtime redistributable from the temp payload folder into %windir%\temp, runs
        /// it quietly with /q /norestart and waits for it, then deletes the copy. Uninstall returns
        /// at once, and Repair copies nothing, so nothing runs for Repair.
        /// </summary>
        static void LaunchVCRunTime100(Action installAction, Mode installMode)
        {
            // Runtime can only install as silent mode.
            installMode = Mode.Silent;

            string szSDKFile = string.Empty;
            string sArgSDK = string.Empty;
            if (installAction == Action.Install)
            {
                string szTempPath = Environment.GetEnvironmentVariable(@"windir") + @"\temp\";
                try
                {
                    System.IO.File.Copy(m_szUserTempDir + @"vcredist_x86_2008.exe", szTempPath + @"vcredist_x86_2008.exe", true);
                    szSDKFile = szTempPath + @"vcredist_x86_2008.exe";
                }
                catch (Exception copyException)
                {
                    Log("LaunchVCRunTime100 fail Exception" + copyException.Message);
                }
            }

            else if (installAction == Action.Uninstall)
            {
                return;
            }
            if (installAction == Action.Upgrade)
            {
                string szTempPath = Environment.GetEnvironmentVariable(@"windir") + @"\temp\";
                try
                {
                    System.IO.File.Copy(m_szUserTempDir + @"vcredist_x86.exe", szTempPath + @"vcredist_x86.exe", true);
                    szSDKFile = szTempPath + @"vcredist_x86_2008.exe";
                }
                catch (Exception copyException)
                {
                    Log("LaunchVCRunTime100 fail Exception" + copyException.Message);
                }
            }

            // Always true, because installMode was forced to Silent at the start of this method.
            if (installMode == Mode.Silent)
            {
                sArgSDK += " /q /norestart";
            }

            if (File.Exists(szSDKFile))
            {
                Log("Launch VCRunTime100 SDK installer: " + szSDKFile + ", Args: " + sArgSDK);
                LaunchProcess(szSDKFile, sArgSDK, ProcessWindowStyle.Normal, true);
            }
            // Runs after the waited installer has exited, so the copied file is no longer held by
            // it; a delete failure is only logged.
            if (File.Exists(szSDKFile))
            {
                try
                {
                    File.Delete(szSDKFile);
                }
                catch (Exception exc)
                {
                    Log("Delete " + szSDKFile + " fail " + exc.Message);
                }
            }
        }

        /// <summary>
        /// Starts szPath with the given arguments from its own folder and waits for it to exit when
        /// bWait is set. Nothing is started when the file does not exist. Exceptions from
        /// Process.Start are logged and swallowed, so callers cannot tell whether the program ran.
        /// </summary>
        static void LaunchProcess(string szPath, string szArgs, ProcessWindowStyle procType, bool bWait)
        {
            ProcessStartInfo procInfo = new ProcessStartInfo();
            procInfo.CreateNoWindow         = true;
            procInfo.FileName               = szPath;
            procInfo.Arguments              = szArgs;
            // The working directory is the executable's own folder, so relative paths used by the
            // started tool resolve next to it.
            procInfo.WorkingDirectory       = Path.GetDirectoryName(szPath);
            procInfo.WindowStyle            = procType;

            try
            {
                if (File.Exists(szPath))
                {
                    Log("procInfo.FileName:" + procInfo.FileName);
                    Log("procInfo.Arguments:" + procInfo.Arguments);
                    Log("procInfo.WorkingDirectory:" + procInfo.WorkingDirectory);
                    Process proc = Process.Start(procInfo);
                    if (proc != null)
                    {
                        if (bWait)
                        {
                            Log("proc.WaitForExit()");
                            proc.WaitForExit();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Log("LaunchProcess fail :" + exc.ToString());
            }
        }

        /// <summary>
        /// Works like LaunchProcess but builds the tool path as szPath + Tool\RegAsm.exe. The
        /// working directory is taken before that, from szPath itself: GetDirectoryName of D:\App\
        /// is D:\App, so RegAsm runs in the install folder rather than in its Tool subfolder.
        /// </summary>
        static void LaunchRegAsm(string szPath, string szArgs, ProcessWindowStyle procType, bool bWait)
        {
            ProcessStartInfo procInfo = new ProcessStartInfo();
            procInfo.CreateNoWindow = true;
            procInfo.WorkingDirectory = Path.GetDirectoryName(szPath);
            szPath = szPath + @"Tool\RegAsm.exe";
            procInfo.FileName = szPath;
            procInfo.Arguments = szArgs;
            procInfo.WindowStyle = procType;

            try
            {
                if (File.Exists(szPath))
                {
                    Log("procInfo.FileName:" + procInfo.FileName);
                    Log("procInfo.Arguments:" + procInfo.Arguments);
                    Log("procInfo.WorkingDirectory:" + procInfo.WorkingDirectory);
                    Process proc = Process.Start(procInfo);
                    if (proc != null)
                    {
                        if (bWait)
                        {
                            Log("proc.WaitForExit()");
                            proc.WaitForExit();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Log("LaunchProcess fail :" + exc.ToString());
            }
        }
        /// <summary>
        /// Builds a quiet msiexec command for the action and waits for it. Install uses /i on the
        /// MSI in the temp folder with SHORTCUTDESKTOP=1 ALLUSERS=1, uninstall uses /X with the
        /// product code, repair uses /i with REINSTALL=ALL, and upgrade makes two recursive calls.
        /// Each run appends /quiet and /l*v; without + the log file is replaced, so after an
        /// upgrade only the install run's log remains.
        /// </summary>
        static void LaunchWixInstaller(Action installAction, Mode installMode)
        {
            string MsiExec = Environment.ExpandEnvironmentVariables(@"%SystemRoot%\System32") + @"\msiexec.exe";
            string MsiFile = m_szUserTempDir.Replace("`", @"\`");
            string MsiLogFilePath = Environment.GetEnvironmentVariable("SystemDrive") + @"\" + MsiLogName;
            bool isPackageInstaller = false;

            ProcessStartInfo procInfo = new ProcessStartInfo();
            procInfo.FileName = MsiExec;

            if (installAction == Action.Install)
            {
                Log("LaunchWixInstaller - Action.Install");
                isPackageInstaller = true;
                // Create picture folder to trigger cloud sync
                string picFolderInAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + ClearfiPicturesPath;
                if (!Directory.Exists(picFolderInAppData))
                {
                    Directory.CreateDirectory(picFolderInAppData);
                }
                MsiFile += ClearfiPhotoMsiName;
                procInfo.Arguments = @"/i " + @"""" + MsiFile + @"""" + " SHORTCUTDESKTOP=1 ALLUSERS=1";
            }
            else if (installAction == Action.Uninstall)
            {
                Log("LaunchWixInstaller - Action.Uninstall");
                procInfo.Arguments = @"/X " + "{4A37A114-702F-4055-A4B6-16571D4A5353}";
            }
            else if (installAction == Action.Upgrade)
            {
                Log("LaunchWixInstaller - Action.Upgrade");
                // An upgrade is a complete removal by product code followed by a fresh install
                // from the MSI, each waited on, rather than an in-place msiexec upgrade.
                LaunchWixInstaller(Action.Uninstall, Mode.Normal);
                LaunchWixInstaller(Action.Install, Mode.Normal);
                return;
            }
            else if (installAction == Action.Repair)
            {
                isPackageInstaller = true;
                MsiFile += ClearfiPhotoMsiName;
                procInfo.Arguments = @"/i " + @"""" + MsiFile + @"""" + " REINSTALL=ALL REINSTALLMODE=rvemus SHORTCUTDESKTOP=1 ALLUSERS=1";
            }
            // If the MSI is not in the temp folder yet, the self-extracting payload is run again
            // before msiexec is started.
            if (isPackageInstaller)
            {
                if (!File.Exists(MsiFile))
                {
                    Log(MsiFile + @" does not exist , call unzip");
                    LaunchCompressFile();
                }
            }

            //add msi error log
            procInfo.Arguments = procInfo.Arguments + @" /quiet /l*v """ + MsiLogFilePath + @"""";


            procInfo.WorkingDirectory = Environment.ExpandEnvironmentVariables(@"%SystemRoot%\System32");
            procInfo.UseShellExecute = true;

            Log("Launch MSI installer: " + procInfo.FileName + " Args: " + procInfo.Arguments);
            // When msiexec.exe is missing under System32 nothing runs, and only the command line
            // above is logged.
            if (File.Exists(MsiExec))
            {
                Process proc = Process.Start(procInfo);
                if (proc != null)
                {
                    proc.WaitForExit();
                }
            }
        }

        /// <summary>
        /// For every action except uninstall, copies the HKCU install path into Software\OEM\AOP in
        /// both the 64-bit and 32-bit HKLM views. For uninstall it deletes those two HKLM keys and
        /// the HKCU key instead. In both cases it returns the HKCU path read at the start, which
        /// BackgroundWork uses as the install folder for install and upgrade.
        /// </summary>
        static string SetRequiredRegistry(Action action)
        {
            // After launch MSI, reg restored to empty; So just seperate add/rm file and add/rm registry
            UInt32 uiResult     = 0;
            UInt32 uiDisposition  = 1;
            string szInstallPath  = String.Empty;
            string szAlririoPath = String.Empty;
            string szInstallPathTemp = String.Empty;

            szInstallPath = GetInstallPathFromCurrentUser();
            // The second value is the install path with a fixed subfolder name and a trailing
            // backslash appended. It relies on szInstallPath already ending in a backslash.
            szInstallPathTemp = szInstallPath + "alririo" + @"\";
            szAlririoPath = szInstallPath;

            Log("Get install path from CurrentUser: " + szInstallPath);

            //Add Software\OEM\AOP to HKEY_LOCAL_MACHINE
            if (action != Action.Uninstall)
            {
                try
                {
                    // HKEY_LOCAL_MACHINE is rediected in HKEY_LOCAL_MACHINE 32/Wow6432Node, use KEY_WOW64_64KEY to create KEY.
                    if (0 == RegCreateKeyEx(HKEY_LOCAL_MACHINE, @"Software\OEM\AOP", 0, null, 0, KEY_ALL_ACCESS | KEY_WOW64_64KEY, 0, out uiResult, out uiDisposition))
                    {
                        // The raw UInt32 handle is widened to IntPtr for the reflection and value
                        // calls and closed with RegCloseKey at the end of this block.
                        IntPtr keyPath = new System.IntPtr((long)uiResult);
                        // Reflection is switched off around the two writes and switched back on
                        // afterwards, on the same handle.
                        RegDisableReflectionKey(keyPath);


                        RegSetValueEx(keyPath, REG_NAME_INSTALLPATH, 0, RegistryValueKind.String, szInstallPath, (uint)Convert.ToUInt16(szInstallPath.Length));
                        RegSetValueEx(keyPath, REG_CCD_INSTALLPATH, 0, RegistryValueKind.String, szInstallPathTemp, (uint)Convert.ToUInt16(szInstallPathTemp.Length));

                        RegEnableReflectionKey(keyPath);
                        RegCloseKey(keyPath);
                        Log("Succeed to write registry to HKEY_LOCAL_MACHINE 64");
                    }
                }
                catch (Exception Ex)
                {
                    Log("fail to wrtie registry to HKEY_LOCAL_MACHINE 64, exception: " + Ex.Message);
                }
                try
                {
                    // Use KEY_WOW64_32KEY to create the 32-bit KEY.
                    if (0 == RegCreateKeyEx(HKEY_LOCAL_MACHINE, @"Software\OEM\AOP", 0, null, 0, KEY_ALL_ACCESS | KEY_WOW64_32KEY, 0, out uiResult, out uiDisposition))
                    {
                        IntPtr keyPath = new System.IntPtr((long)uiResult);
                        RegDisableReflectionKey(keyPath);


                        RegSetValueEx(keyPath, REG_NAME_INSTALLPATH, 0, RegistryValueKind.String, szInstallPath, (uint)Convert.ToUInt16(szInstallPath.Length));
                        RegSetValueEx(keyPath, REG_CCD_INSTALLPATH, 0, RegistryValueKind.String, szInstallPathTemp, (uint)Convert.ToUInt16(szInstallPathTemp.Length));

                        RegEnableReflectionKey(keyPath);
                        RegCloseKey(keyPath);
                        Log("Succeed to write registry to HKEY_LOCAL_MACHINE 32");
                    }
                }
                catch (Exception Ex)
                {
                    Log("fail to wrtie registry to HKEY_LOCAL_MACHINE 32, exception: " + Ex.Message);
                }
            }
            else
            {
                try
                {
                    // RegDeleteKeyEx reports failure only through its return value, which is not
                    // checked here, so a missing key or one with subkeys does not reach the catch
                    // blocks.
                    Log("Succeed to del registry to HKEY_LOCAL_MACHINE 64");
                    // HKEY_LOCAL_MACHINE is rediected in HKEY_LOCAL_MACHINE 32/Wow6432Node, use KEY_WOW64_64KEY to delete KEY.
                    RegDeleteKeyEx(HKEY_LOCAL_MACHINE, @"Software\OEM\AOP", (KEY_ALL_ACCESS | KEY_WOW64_64KEY), 0);
                }
                catch (Exception Ex)
                {
                    Log("fail to del registry HKEY_LOCAL_MACHINE 64" + Ex.ToString());
                }
                try
                {
                    Log("Succeed to del registry to HKEY_LOCAL_MACHINE 32");
                    RegDeleteKeyEx(HKEY_LOCAL_MACHINE, @"Software\OEM\AOP", (KEY_ALL_ACCESS | KEY_WOW64_32KEY), 0);
                }
                catch (Exception Ex)
                {
                    Log("fail to del registry HKEY_LOCAL_MACHINE 32" + Ex.ToString());
                }
                try
                {
                    Log("Succeed to del registry to HKEY_CURRENT_USER");
                    RegDeleteKeyEx(HKEY_CURRENT_USER, @"Software\OEM\AOP", (KEY_ALL_ACCESS | KEY_WOW64_32KEY), 0);
                }
                catch (Exception Ex)
                {
                    Log("fail to del registry HKEY_CURRENT_USER" + Ex.ToString());
                }
            }

            return szAlririoPath;
        }
        /// <summary>
        /// Writes UpgradeDone=1 as a DWORD in HKLM Software\OEM\AOP when bDone is false and deletes
        /// the value when bDone is true. A missing key, or a missing value when deleting, throws
        /// and is only logged.
        /// </summary>
        static void SetUpgradeDone(bool bDone)
        {
            Log("SetUpgradeDone: " + bDone.ToString());

            string szRegPath = @"Software\OEM\AOP";
            string szRegKey = "UpgradeDone";
            try
            {
                RegistryKey aopRegPath = Registry.LocalMachine.OpenSubKey(szRegPath, true);
                if (bDone)
                {
                    aopRegPath.DeleteValue(szRegKey);
                }
                else
                {
                    aopRegPath.SetValue(szRegKey, 1, RegistryValueKind.DWord);
                }
                aopRegPath.Close();
            }
            catch (Exception e)
            {
                Log("exception - " + e.Message);
            }

        }

        /// <summary>
        /// Starts the player executable from the HKLM install path as the desktop user and swallows
        /// any failure. A separator is added in front of the file name, so D:\App\ yields D:\App\\
        /// followed by the name.
        /// </summary>
        static void RelaunchApp()
        {
            Log("RelaunchApp");
            string szInstallPath = GetInstallPathFromLocalMachine();
            string szProcPath = szInstallPath;
            szProcPath += @"\AcerVideoPlayer.exe";
            try
            {
                ProcessAsUser.LaunchAsNormalUser(szProcPath, szInstallPath);//for VP
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads InstallPath from HKCU Software\OEM\AOP in the 32-bit view through raw Win32 calls.
        /// When that yields an empty string it falls back to the managed Registry API, and it
        /// returns an empty string when both fail. Because RegCreateKeyEx opens or creates, the key
        /// exists after this call even if it did not exist before.
        /// </summary>
        static string GetInstallPathFromCurrentUser()
        {
            string szInstallPath = String.Empty;

            // use "HKEY_CURRENT_USER" to detect the install path
            uint uiResult = 0;
            uint uiDisposition = 1;
            try
            {
                if (0 == RegCreateKeyEx(HKEY_CURRENT_USER, @"Software\OEM\AOP", 0, null, 0, KEY_ALL_ACCESS | KEY_WOW64_32KEY, 0, out uiResult, out uiDisposition))
                {
                    IntPtr keyPath = new System.IntPtr((long)uiResult);

                    RegistryValueKind regValueType = RegistryValueKind.Unknown;
                    // Buffer and size are both 1024. The return code of RegQueryValueEx is not
                    // checked, so a missing value leaves the StringBuilder empty and triggers the
                    // fallback below.
                    uint puiPathLen = 1024;
                    StringBuilder szMyDocPath = new StringBuilder(1024);

                    try
                    {
                        // keyPath.ToInt32() matches the int hKey parameter of this declaration.
                        RegQueryValueEx(keyPath.ToInt32(), REG_NAME_INSTALLPATH, 0, ref regValueType, szMyDocPath, ref puiPathLen);
                        szInstallPath = szMyDocPath.ToString();
                    }
                    catch (Exception error)
                    {
                        Log("exception - " + error.Message);
                    }
                    RegCloseKey(keyPath);
                }
            }
            catch (Exception error)
            {
                Log("exception - " + error.Message);
            }

            // Fall back to reading the 'InstallPath' value from Registry CurrentUser
            // Open register key
            if (szInstallPath.Length == 0)
            {
                // The fallback reads the same value through Microsoft.Win32.Registry. A missing
                // key or value leaves the result empty and only logs.
                RegistryKey local = Registry.CurrentUser;
                local = local.OpenSubKey(@"Software\OEM\AOP");

                if (local != null)
                {
                    Log("GetInstallPath in CurrentUser Open registry: " + @"Software\OEM\AOP");

                    // read "InstallPath" value;
                    object obj = local.GetValue(REG_NAME_INSTALLPATH);

                    // Get "Install Path" successfully
                    if (obj != null)
                    {
                        szInstallPath = obj.ToString();
                    }
                    else
                    {
                        Log("fail to get value in LocalMachine.");
                    }
                    // Close Windows Registry
                    local.Close();
                }
                else
                {
                    Log("fail to open key in CurrentUser");
                }
            }
            Log("GetInstallPathFromCurrentUser: " + szInstallPath);
            return szInstallPath;
        }

        /// <summary>
        /// Reads InstallPath from HKLM Software\OEM\AOP. CreateSubKey creates the key when it is
        /// absent, and the method then returns an empty string. Callers that append file names,
        /// such as CCDMonitorService.exe, then get a relative path that resolves against the
        /// working directory.
        /// </summary>
        static string GetInstallPathFromLocalMachine()
        {
            string szInstallPath = String.Empty;

            // Open register key
            RegistryKey local = Registry.LocalMachine;
            local = local.CreateSubKey(@"Software\OEM\AOP");

            if (local != null)
            {
                Log("GetInstallPath in LocalMachine Open registry: " + @"Software\OEM\AOP");

                // read "InstallPath" value;
                object obj = local.GetValue(REG_NAME_INSTALLPATH);

                // Get "Install Path" successfully
                if (obj != null)
                {
                    szInstallPath = obj.ToString();
                }
                else
                {
                    Log("fail to get value in LocalMachine.");
                }
                // Close Windows Registry
                local.Close();
            }
            else
            {
                Log("fail to open key in LocalMachine");
            }

            return szInstallPath;
        }

        /// <summary>
        /// Returns the 32-bit Program Files folder from PROGRAMFILES(X86) when that variable is set
        /// and non-empty, otherwise the ProgramFiles special folder, with a fixed vendor and
        /// product subfolder and a trailing backslash appended. If PROGRAMFILES(X86) is set but
        /// empty, the C:\Program Files default is kept, because the else branch is not reached.
        /// </summary>
        static string GetTmpInstallPath()
        {
            string szInstallPath = @"C:\Program Files";
            try
            {
                if (Environment.GetEnvironmentVariable(@"PROGRAMFILES(X86)") != null)
                {
                    string envvar = Environment.GetEnvironmentVariable(@"PROGRAMFILES(X86)");
                    if (envvar.Length > 0)
                    {
                        szInstallPath = envvar;
                    }
                }
                else
                {
                    if (Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) != null)
                    {
                        string envvar = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                        if (envvar.Length > 0)
                        {
                            szInstallPath = envvar;
                        }
                    }
                }

            }
            catch (Exception error)
            {
                Log("GetTmpInstallPath exception - " + error.Message);
            }
            szInstallPath = szInstallPath + @"\Acer\Alririo Open Platform_\";
            Log("GetTmpInstallPath: " + szInstallPath);
            return szInstallPath;
        }
        /// <summary>
        /// Recursively deletes the folder when it exists. A failure, such as a file in use, is
        /// logged and leaves whatever was not yet deleted.
        /// </summary>
        static void DeleteTempFolder(string szUserTempDir)
        {

            try
            {
                // Cleaning Temp Folder
                if (Directory.Exists(szUserTempDir))
                {
                    Log("Delete temp folder: " + szUserTempDir);
                    Directory.Delete(szUserTempDir, true);
                }
            }
            catch (Exception Ex)
            {
                Log("DeleteTempFolder: " + Ex.Message);
            }
        }

        /// <summary>
        /// Runs the self-extracting payload from the installer's folder and waits for it. It then
        /// makes five checks, and whenever the MSI or the extracted subfolder is still missing from
        /// the temp folder it runs the payload again, so there are at most six waited runs. There
        /// is no delay between checks, and it returns without reporting if the files never appear.
        /// </summary>
        static void LaunchCompressFile()
        {
            string szCompressFile = m_szCurrentDir + CLEARFI_SFX_FILE_NAME;
            string szArg = string.Empty;
            LaunchProcess(szCompressFile, szArg, ProcessWindowStyle.Hidden, true);

            string szCheckFileStr = m_szUserTempDir + ClearfiPhotoMsiName;
            string szCheckFileAlririo = m_szUserTempDir + @"alririo";
            // wait for file extract finish
            for (int i = 0; i < 5; i++)
            {
                if (!File.Exists(szCheckFileStr) || !Directory.Exists(szCheckFileAlririo))
                {
                    LaunchProcess(szCompressFile, szArg, ProcessWindowStyle.Hidden, true);
                }
            }
        
        }

        /// <summary>
        /// True when the uninstall key exists and holds a DisplayName value of any type. A missing
        /// key makes OpenSubKey return null, GetValue then throws, and the catch maps that to
        /// false.
        /// </summary>
        static bool IsCCDMonitorServiceInstalled()
        {
            RegistryKey checkReg = Registry.LocalMachine;
            try
            {
                checkReg = checkReg.OpenSubKey(REG_UNINSTALL);
                object objDisplayName = checkReg.GetValue("DisplayName");
                checkReg.Close();
                if (objDisplayName == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same DisplayName probe as IsCCDMonitorServiceInstalled, on the uninstall key of a
        /// different product code.
        /// </summary>
        static bool IsClearfiPhotoInstalled()
        {
            RegistryKey checkReg = Registry.LocalMachine;
            try
            {
                checkReg = checkReg.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{b5ad89f2-03d3-4206-8487-018298007dd0}");
                object objDisplayName = checkReg.GetValue("DisplayName");
                if (objDisplayName == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same DisplayName probe, on the uninstall key of another product code.
        /// </summary>
        static bool IsClearfiMediaInstalled()
        {
            RegistryKey checkReg = Registry.LocalMachine;
            try
            {
                checkReg = checkReg.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{e9af1707-3f3a-49e2-8345-4f2d629d0876}");
                object objDisplayName = checkReg.GetValue("DisplayName");
                if (objDisplayName == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// With bUn false, copies the helper libraries, then copies each filter file from the
        /// install path into a sibling folder and registers it with regsvr32 /s. With bUn true,
        /// unregisters each filter with regsvr32 /s /u and deletes the filter and library files.
        /// regsvr32 is started without waiting, copy and delete failures are only logged, and the
        /// method always returns false because bRet is never set.
        /// </summary>
        static bool RegVideoAx(bool bUn, string szInstallpath)
        {
            Log("RegVideoAx[" + bUn.ToString() + "]");

            string[] szFileList = new string[] {
            "AlririoSplitter.ax",
            "AlririoAMRDecoder.ax",
            "AlririoAudioDecoder.ax",
            "AlririoFLVSplitter.ax",
            "AlririoMKVSplitter.ax",
            "AlririoMP4Splitter.ax",
            "AlririoMP4Splitter2.ax",
            "AlririoMpegAudioSplitter.ax",
            "AlririoMpegSplitter.ax",
            "AlririoSubtitle.dll",
            "AlririoVC1Decoder.ax" ,
            };

            string[] szLibFileList = new string[] {
            "avcodec-lav-55.dll",
            "avfilter-lav-3.dll",
            "avformat-lav-55.dll",
            "avresample-lav-1.dll",
            "avutil-lav-52.dll",
            "LAVFilters.Dependencies.manifest",
            "libbluray.dll",
            "swscale-lav-2.dll",
            "IntelQuickSyncDecoder.dll",};

            bool bRet = false;
            // The target folder is one level up from the install path. For example, D:\App\ + ..\
            // + the folder name resolves to a folder next to D:\App.
            string szInstallDir = szInstallpath + @"..\clear.fi plug-in";
            string szRegsvr32Path = @"c:\windows\system32\regsvr32.exe";
            if (bUn == false)	//register
            {
                //copy libraries needed by the filters
                foreach (string FileName in szLibFileList)
                {
                    string szTargetFile = szInstallDir + @"\" + FileName;
                    string szSourceFile = szInstallpath + @"\" + FileName;
                    bool bCopy = false;
                    try
                    {
                        if (Directory.Exists(szInstallDir))
                        {
                            bCopy = true;
                        }
                        else
                        {
                            Directory.CreateDirectory(szInstallDir);
                            bCopy = true;
                        }

                        if (bCopy == true)
                        {
                            Log("bCopy32 " + szSourceFile + " to " + szTargetFile);
                            try
                            {
                                File.Copy(szSourceFile, szTargetFile, true);
                            }
                            catch (Exception e)
                            {
                                Log(e.Message);
                            }

                        }

                    }
                    catch (Exception e)
                    {
                        Log(e.Message);
                    }

                }

            }

            //register filter
            foreach (string FileName in szFileList)
            {
                string szTargetFile = szInstallDir + @"\" + FileName;
                string szSourceFile = szInstallpath + @"\" + FileName;
                bool bCopy = false;
                
                if (bUn == false)	//register
                {
                    try
                    {
                        if (Directory.Exists(szInstallDir))
                        {
                            bCopy = true;
                        }
                        else
                        {
                            Directory.CreateDirectory(szInstallDir);
                            bCopy = true;
                        }

                        if (bCopy == true)
                        {
                            Log("bCopy32 " + szSourceFile + " to " + szTargetFile);
                            try
                            {
                                File.Copy(szSourceFile, szTargetFile, true);
                            }
                            catch (Exception e)
                            {
                                Log(e.Message);
                            }
                        }

                        // /s makes regsvr32 run without message boxes. The quotes keep a path with
                        // spaces as one argument.
                        string szArg = String.Format("/s \"{0}\"", szTargetFile);

                        LaunchProcess(szRegsvr32Path, szArg, ProcessWindowStyle.Hidden, false);
                    }
                    catch (Exception exc)
                    {
                        Log(exc.Message);
                    }
                }
                else
                {
                    try
                    {
                        //unregister filter
                        string szArg = String.Format("/s /u \"{0}\"", szTargetFile);

                        LaunchProcess(szRegsvr32Path, szArg, ProcessWindowStyle.Hidden, false);
                        File.Delete(szTargetFile);

                    }
                    catch(Exception e)
                    {
                        Log(e.Message);
                    }

                    //delete 
                    try
                    {
                        File.Delete(szTargetFile);
                    }
                    catch (Exception e)
                    {
                        Log(e.Message);
                    }

                }
            }

            if (bUn)
            {
                foreach (string FileName in szLibFileList)
                {
                    string szTargetLibFile = szInstallDir + @"\" + FileName;

                    try
                    {

                        File.Delete(szTargetLibFile);

                    }
                    catch (Exception e)
                    {
                        Log(e.Message);
                    }

                }

            }
            return bRet;
        }

        /// <summary>
        /// With bErase false, writes three player executable names under an HKLM key and DXVA1=1
        /// under an HKCU key. It then uses cmd to load the default user profile hive, add a RunOnce
        /// value there that imports a .reg file from the install folder, and unload the hive, so
        /// profiles created from that hive run the import once. With bErase true it deletes the
        /// HKLM key and then tries the second path under HKLM. The result is true when the HKLM
        /// write or either deletion succeeded.
        /// </summary>
        static bool SetVideoRegistry(bool bErase)
        {
            Log("SetVideoRegistry[" + bErase.ToString() + "]");
            RegistryKey LocalMachineKey = Registry.LocalMachine;
            RegistryKey CurrentUserKey = Registry.CurrentUser;
            bool bRet = false;

            string szReg32VideoPath = @"SOFTWARE\OEM\Alririo\Video2";
            string szReg32TaskbarPath = @"Software\Microsoft\Scrunch\WMVideo";


            if (bErase == false)
            {
                // Write SOFTWARE\OEM\Alririo\Video2
                try
                {
                    LocalMachineKey = LocalMachineKey.CreateSubKey(szReg32VideoPath);
                    LocalMachineKey.SetValue("Player0", ACERMEDIA_FILENAME);
                    LocalMachineKey.SetValue("Player1", ACERPHOTO_FILENAME);
                    LocalMachineKey.SetValue("Player2", ACERVIDEO_FILENAME);
                    LocalMachineKey.Close();
                    bRet = true;
                }
                catch (Exception exc)
                {
                    Log(exc.Message);
                }

                try
                {
                    // Create Key for VMR9
                    CurrentUserKey = CurrentUserKey.CreateSubKey(szReg32TaskbarPath);

                    // set value -> DXVA1 
                    CurrentUserKey.SetValue("DXVA1", 1);

                    // Close the Key
                    CurrentUserKey.Close();
                }
                catch (Exception exc)
                {
                    Log(exc.Message);
                }

                // switch register to each user
                string szCmd_SwitchReg = Environment.GetEnvironmentVariable("ComSpec");
                string szPath_SwitchReg = GetInstallPathFromLocalMachine() + @"SwitchUserVideoKey.reg";

                // Load All Users Taskbar reg KEY
                string szArg_SwitchReg = " /c reg load \"hku\\Test\" \"%USERPROFILE%\\..\\Default User\\NTUSER.DAT\"";
                // The escaped quotes produce a RunOnce value of the form ComSpec /c reg import
                // with the quoted .reg path. The final /f lets reg add overwrite an existing
                // RegDXVA1 value.
                string szArg2_SwitchReg = @" /c reg add ""hku\Test\Software\Microsoft\Windows\CurrentVersion\RunOnce"" /v RegDXVA1 /t REG_SZ /d """ + szCmd_SwitchReg + @" /c reg import \""" + szPath_SwitchReg + @"\"""" /f"; //add all user reg import cmd  
                string szArg3_SwitchReg = " /c reg unload \"hku\\Test\"";

                // All three steps need cmd at the ComSpec path. Each is waited on, so the hive is
                // loaded before the add and unloaded only after it.
                if (File.Exists(szCmd_SwitchReg))
                {
                    // load account
                    Log("Launch SwitchUserVideoKey.reg" + szCmd_SwitchReg + ", Args: " + szArg_SwitchReg);
                    LaunchProcess(szCmd_SwitchReg, szArg_SwitchReg, ProcessWindowStyle.Hidden, true);
                    Log("Launch SwitchUserVideoKey.reg" + szCmd_SwitchReg + ", Args: " + szArg2_SwitchReg);
                    LaunchProcess(szCmd_SwitchReg, szArg2_SwitchReg, ProcessWindowStyle.Hidden, true);
                    Log("Launch SwitchUserVideoKey.reg" + szCmd_SwitchReg + ", Args: " + szArg3_SwitchReg);
                    LaunchProcess(szCmd_SwitchReg, szArg3_SwitchReg, ProcessWindowStyle.Hidden, true);

                }
                else
                {
                    Log("fail to launch SwitchUserVideoKey.reg : file not exists");

                }
            }
            else
            {
                // Clear REG_VIDEOPATH
                try
                {
                    // Clear the Key for the video player
                    LocalMachineKey.DeleteSubKey(szReg32VideoPath);
                    bRet = true;
                }
                catch (Exception exc)
                {
                    Log(exc.Message);
                }
                try
                {
                    // Clear the Key for VMR9
                    LocalMachineKey.DeleteSubKey(szReg32TaskbarPath);
                    bRet = true;
                }
                catch (Exception exc)
                {
                    Log(exc.Message);
                }
            }

            return bRet;
        }
        static bool IsClearfiCyberlinkInstalled()
        {
            RegistryKey checkReg = Registry.LocalMachine;
            try
            {
                checkReg = checkReg.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{A3AD65CC-B2CE-49da-AE4E-CC2ECF4EC0F8}");
                object objDisplayName = checkReg.GetValue("DisplayName");
                if (objDisplayName == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        static bool IsClearfiAlririoCloudInstalled()
        {
            RegistryKey checkReg = Registry.LocalMachine;
            try
            {
                checkReg = checkReg.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{a5ad0b17-f34d-49be-a157-c8b3d52acd13}");
                object objDisplayName = checkReg.GetValue("DisplayName");
                if (objDisplayName == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        static bool IsClearfiTVInstalled()
        {
            return false;
        }

        /// <summary>
        /// ExceptionObject can be an object that is not an Exception. exc is then null, the
        /// dereference throws, the empty catch swallows it, and nothing is logged.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception exc = e.ExceptionObject as Exception;
                Log(exc.Message);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes the message to the console and appends it to the log file under the system drive,
        /// opening and closing the file on every call. The prefix is
        /// hour::minute::second::millisecond without padding or date, for example 9::5::3::7
        /// followed by two spaces and the text. Any I/O failure, such as a missing oem folder,
        /// silently drops the file line.
        /// </summary>
        static void Log(string szMsg)
        {
            try
            {
                Console.WriteLine(szMsg);

                TextWriter WriteToMyTxt = new StreamWriter(Environment.GetEnvironmentVariable("SystemDrive") + @"\" + ClearfiPhotoLogName, true);
                WriteToMyTxt.WriteLine(DateTime.Now.Hour + "::" + DateTime.Now.Minute + "::" + DateTime.Now.Second + "::" +
                    DateTime.Now.Millisecond + "  " + szMsg);
                WriteToMyTxt.Flush();
                WriteToMyTxt.Close();
                WriteToMyTxt = null;
            }
            catch
            {
            }
        }
        static bool IsWin8()
        {
            OperatingSystem os = Environment.OSVersion;

            // NT platform with version 6.2 or later counts as true. For example, 6.1 gives false
            // and 10.0 gives true, and the log line says Win 7 for every false result.
            bool result = (os.Platform == PlatformID.Win32NT && // NT Architecture
                           (os.Version.Major > 6 ||         // 6 and above 
                           (os.Version.Major == 6 && os.Version.Minor >= 2))); // 6.2 OR BIGGER
            if (result)
            {
                Log("Is Win 8");
            }
            else
            {
                Log("Is Win 7");
            }
            return result;

        }

        /// <summary>
        /// Creates an OpenWithList entry for the player executable under each extension in
        /// Constants.FileExts in HKEY_CLASSES_ROOT. It then stores the display name in the shell
        /// MuiCache key under a value name that is the executable path plus .FriendlyAppName from
        /// Windows 8 on, or the bare path before that. It returns true only when the value can be
        /// read back.
        /// </summary>
        static bool SetOpenWithList()
        {
            Log("SetOpenWithList");
            bool bRet = false;
            RegistryKey rk = Registry.ClassesRoot;
            string szInstallPath = GetInstallPathFromLocalMachine();
            string szAlririoVideo = szInstallPath + @"AlririoVideoPlayer.exe";
            string sznative = szAlririoVideo + ".FriendlyAppName";
            string szMUI;
            string AppName = LanguageSelect.AppName;

            // Falls back to the fixed display name when LanguageSelect provides no localized name.
            if (AppName == null)
            {
                AppName = "Alririo Open Platform";
            }

            if (IsWin8())
            {
                szMUI = sznative;
            }
            else
            {
                szMUI = szAlririoVideo;
            }
            try
            {
                foreach (string ext in Constants.FileExts)
                {
                    String szSubKey = String.Empty;
                    szSubKey = ext + @"\OpenWithList\AlririoVideoPlayer.exe";
                    rk.CreateSubKey(szSubKey);
                }

                rk = rk.CreateSubKey(@"Local Settings\Software\Microsoft\Windows\Shell\MuiCache");

                rk.SetValue(szMUI, AppName, RegistryValueKind.String);

                object obj = rk.GetValue(szMUI);
                if (obj == null)
                {
                    Log("Cant Write AppName to MUIcache");
                    return false;
                }
                bRet = true;
            }
            catch (Exception exc)
            {
                Log("SetOpenWithList Exception : " + exc.Message);
            }

            return bRet;
        }

        /// <summary>
        /// Returns true when this installer's assembly version, rebuilt as a.bb.cccc.d, is newer
        /// than DisplayVersion. The second part decides first; when it is higher, DisableCloud.tag
        /// is also deleted from the HKLM install folder. When equal, parts 0, 2 and 3 are compared
        /// numerically in that order. For example, installer 1.01.0002.0 against installed
        /// 1.01.0001.0 ties on part 0 and wins on part 2 (2 &gt; 1), so the result is true. Equal
        /// strings, a missing key or value, or an unparsable part give false.
        /// </summary>
        static bool Upgrade()
        {
            // Get the Installer Assembly Version: AssemblyVersion and convert it to 1.01.0001.0
            string szVersion = Assembly.GetExecutingAssembly().ToString().Split(',')[1].Split('=')[1];

            string FileVersionMain = szVersion.Split('.')[0];
            string FileVersionMinor = String.Format("{0:D2}", (int.Parse(szVersion.Split('.')[1])));
            string FileVersionBuild = String.Format("{0:D4}", (int.Parse(szVersion.Split('.')[2])));
            string FileVersionSub = int.Parse(szVersion.Split('.')[3]).ToString();
            szVersion = FileVersionMain + @"." + FileVersionMinor + @"." + FileVersionBuild + @"." + FileVersionSub;
            Log("Upgrade() CurrentVersion=" + szVersion);
            RegistryKey rk = Registry.LocalMachine;
            try
            {
                rk = rk.OpenSubKey(REG_UNINSTALL);                

                object objDisplayVer = rk.GetValue("DisplayVersion");
                rk.Close();
                string szDisplayVer = objDisplayVer.ToString();
                if (szVersion == szDisplayVer)
                {
                    return false;
                }
                else
                {
                    if (int.Parse(szVersion.Split('.')[1]) != int.Parse(szDisplayVer.Split('.')[1]))
                    {
                        if (int.Parse(szVersion.Split('.')[1]) > int.Parse(szDisplayVer.Split('.')[1]))
                        {
                            string szInstallPath = GetInstallPathFromLocalMachine();
                            try
                            {
                                if (System.IO.File.Exists(szInstallPath + @"DisableCloud.tag"))
                                {
                                    System.IO.File.Delete(szInstallPath + @"DisableCloud.tag");
                                }
                            }
                            catch (System.Exception deletexcept1)
                            {
                                Log("fail to delete DisableCloud.tag" + deletexcept1.ToString());
                            }
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // 1.1.0001 <-> 1.1.0001.0000
                    string[] szdisplayversion = szDisplayVer.Split('.');

                    // Index 1 is skipped because the second part was already compared above.
                    for (int i = 0; i < 4; i++)
                    {
                        if (i == 1)
                        {
                            continue;
                        }

                        // An installed version with only three parts counts as older once parts 0
                        // and 2 are equal. For example, installed 1.01.0003 against installer
                        // 1.01.0003.0 gives true.
                        if (i == 3 && szdisplayversion.Length < 4)
                        {
                            return true;
                        }


                        if (int.Parse(szVersion.Split('.')[i]) > int.Parse(szdisplayversion[i]))
                        {
                            return true;
                        }
                        else if (int.Parse(szVersion.Split('.')[i]) < int.Parse(szdisplayversion[i]))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception exc1)
            {
                Log("Upgrade() Exception " + exc1.ToString());
                return false;
            }

            return false;
        }

        /// <summary>
        /// True when the installed DisplayVersion's second dot-separated part is exactly the text
        /// 01, as in 1.01.0003.0. The comparison is by string, so 1.1.3 gives false; a missing key
        /// is caught and gives false.
        /// </summary>
        static bool IsUpgradeFrom21()
        {
            bool bRet = false;
            try
            {
                RegistryKey rk = Registry.LocalMachine;
                rk = rk.OpenSubKey(REG_UNINSTALL);

                object objDisplayVer = rk.GetValue("DisplayVersion");
                if (objDisplayVer != null)
                {
                    string szVersion = objDisplayVer.ToString();
                    if (szVersion.Split('.')[1] == "01")
                    {
                        bRet = true;
                    }
                }

            }
            catch (Exception)
            {
            }
            return bRet;
        }

        /// <summary>
        /// Returns true when the installed DisplayVersion is newer than this installer, and Main
        /// then refuses to continue. The installer version is cut to three parts a.bb.cccc, so an
        /// installed four-part version is never string-equal to it, and the comparison goes part by
        /// part: the second part first, then parts 0 and 2. For example, installer 1.01.0001
        /// against installed 1.01.0002.0 compares part 2 (1 &lt; 2) and returns true. A missing
        /// value, equal compared parts or a parse error give false.
        /// </summary>
        static bool UpgradeClose()
        {
            // Get the Installer Assembly Version: AssemblyVersion and convert it to 1.0.1000
            string szVersion = Assembly.GetExecutingAssembly().ToString().Split(',')[1].Split('=')[1];

            string FileVersionMain = szVersion.Split('.')[0];
            string FileVersionMinor = String.Format("{0:D2}", (int.Parse(szVersion.Split('.')[1])));
            string FileVersionBuild = String.Format("{0:D4}", (int.Parse(szVersion.Split('.')[2])));
            szVersion = FileVersionMain + @"." + FileVersionMinor + @"." + FileVersionBuild;
            /*
               1.1.0004 >
               1.1.0001 >
               1.0.9004 >

               1.0.9004 =
               1.0.1003 <
               1.0.1001 <
               1.0.0001 <
             */
            RegistryKey rk = Registry.LocalMachine;
            try
            {
                rk = rk.OpenSubKey(REG_UNINSTALL);
                object objDisplayVer = rk.GetValue("DisplayVersion");
                rk.Close();
                if (objDisplayVer == null)
                {
                    return false;
                }
                string szDisplayVer = objDisplayVer.ToString();
                if (szVersion == szDisplayVer)
                {
                    return false;
                }
                else
                {
                    if (int.Parse(szVersion.Split('.')[1]) != int.Parse(szDisplayVer.Split('.')[1]))
                    {
                        if (int.Parse(szVersion.Split('.')[1]) > int.Parse(szDisplayVer.Split('.')[1]))
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }

                    // At index 1 the counter jumps to 2, and the loop's increment then ends the
                    // loop, so only parts 0 and 2 are compared; a fourth installed part is never
                    // looked at.
                    for (int i = 0; i < 3; i++)
                    {
                        // Skip 1.0.9001
                        if (i == 1)
                        {
                            i = 2;
                        }

                        if (int.Parse(szVersion.Split('.')[i]) > int.Parse(szDisplayVer.Split('.')[i]))
                        {
                            return false;
                        }
                        else if (int.Parse(szVersion.Split('.')[i]) < int.Parse(szDisplayVer.Split('.')[i]))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception exc1)
            {
                Log("UpgradeClose() Exception " + exc1.ToString());
                return false;
            }

            return false;
        }

        /// <summary>
        /// Creates a named object in the Global namespace keyed by the user name and a fixed label,
        /// for example Global\&lt;user&gt; AOP installer with a trailing space. It returns true
        /// only when a handle comes back and the last Win32 error equals 0xb7. The handle is never
        /// closed, so the object lives until the process exits.
        /// </summary>
        static bool IsAlreadyRunning()
        {
            string appName = ClearfiPhotoName + " installer ";
            bool result = false;
            result = CreateMutexW(IntPtr.Zero, true, @"Global\" + System.Environment.UserName + " " + appName) == IntPtr.Zero || Marshal.GetLastWin32Error() != 0xb7;
            return !result;
        }

        static void RemoveBeforeVersionTempData()
        {
        }


        /// <summary>
        /// Walks through the install, upgrade and uninstall dialogs in turn with the real localized
        /// strings but without running BackgroundWork; instead it sets debugMode and a progress of
        /// 99 on the waiting form. New waiting and finish forms are created after each sequence,
        /// because a form closed at the end of Application.Run is disposed and cannot be run again.
        /// </summary>
        static void TestMUI()
        {
            // Initial UI form
            IniWindowsForm();
            // Install setup form
            SetupStartWindows objInstallWindows = new SetupStartWindows();
            SetupWaitingWindows objWaitingWindows = new SetupWaitingWindows();
            SetupFinishWindows objCompleteWindows = new SetupFinishWindows();

            // Upgrade setup form
            SetupUpgradeWindows objUpgradeWindows = new SetupUpgradeWindows();

            // Uninstall setup form
            SetupUninstallWindows objUninstallWindows = new SetupUninstallWindows();

            // Set localization text
            SetupStartWindows.InstallBtnTxt = LanguageSelect.InstallBtn;
            SetupStartWindows.CancelBtnTxt = LanguageSelect.CancelBtn;
            SetupStartWindows.EULATxt = LanguageSelect.EULA;
            SetupFinishWindows.FinishBtnTxt = LanguageSelect.FinishBtn;

            SetupUpgradeWindows.CancelBtnTxt = LanguageSelect.CancelBtn;
            SetupUpgradeWindows.UpgradeBtnTxt = LanguageSelect.NextBtn;
            SetupUninstallWindows.CancelBtnTxt = LanguageSelect.CancelBtn;
            SetupUninstallWindows.UninstallBtnTxt = LanguageSelect.RemoveBtn;

            {
                // License agreement
                string szLicenTerms = LanguageSelect.LicenseAgreement;
                szLicenTerms = szLicenTerms.Replace(@"[ProductName]", "Alririo Open Platform");

                SetupStartWindows.IacceptNote = LanguageSelect.AcceptAgreement;
                SetupStartWindows.LicenseNameLabelNote = szLicenTerms;
                Application.Run(objInstallWindows);

                // InstallAction still has its default Install unless Main already changed it, so
                // this sequence depends on when TestMUI is called.
                if (SetupStartWindows.IsInstall == true && InstallAction == Action.Install)
                {
                    SetupWaitingWindows.debugMode = true;
                    SetupWaitingWindows.CurrentProcessMax = 99;
                    string szFinish = LanguageSelect.CompletedSuccessfully;
                    string szWaitingTitle = LanguageSelect.InstallingTitle;
                    string szWaitingNote = LanguageSelect.InstallsWaitingNote;
                    szFinish = szFinish.Replace(@"[ProductName]", "Alririo Open Platform");
                    szWaitingTitle = szWaitingTitle.Replace(@"[ProductName]", "Alririo Open Platform");
                    szWaitingNote = szWaitingNote.Replace(@"[ProductName]", "Alririo Open Platform");

                    SetupFinishWindows.FinishTitle = szFinish;
                    SetupWaitingWindows.WaitingTitle = szWaitingTitle;
                    SetupWaitingWindows.WaitingDescription = szWaitingNote;

                    SetupFinishWindows.openLunchbox = false;

                    objWaitingWindows.Show();

                    Application.Run(objWaitingWindows);
                    Application.Run(objCompleteWindows);

                    objWaitingWindows = new SetupWaitingWindows();
                    objCompleteWindows = new SetupFinishWindows();
                }
            }

            // Upgrade 
            {
                string szVersion = Assembly.GetExecutingAssembly().ToString().Split(',')[1].Split('=')[1];
                string FileVersionMain = szVersion.Split('.')[0];
                string FileVersionMinor = String.Format("{0:D2}", (int.Parse(szVersion.Split('.')[1])));
                string FileVersionBuild = String.Format("{0:D4}", (int.Parse(szVersion.Split('.')[2])));
                // Unlike Upgrade, the fourth part is used as text without int parsing, so any
                // leading zeros stay in the displayed version.
                string FileVersionSub = szVersion.Split('.')[3];

                szVersion = FileVersionMain + @"." + FileVersionMinor + @"." + FileVersionBuild + @"." + FileVersionSub;

                RegistryKey rk = Registry.LocalMachine;
                // Reads DisplayVersion without a null check, so this throws when the product is
                // not installed.
                rk = rk.OpenSubKey(REG_UNINSTALL);

                object objDisplayVer = rk.GetValue("DisplayVersion");
                string szVersionOld = objDisplayVer.ToString();

                string szUpgradeMsg = LanguageSelect.OldVersionToUpgradeVersion;
                szUpgradeMsg = szUpgradeMsg.Replace(@"%VERSION1%", szVersionOld);
                szUpgradeMsg = szUpgradeMsg.Replace(@"%VERSION2%", szVersion);
                szUpgradeMsg = szUpgradeMsg.Replace(@"%APPNAME%", "Alririo Open Platform");

                SetupUpgradeWindows.OldVersionToUpgradeVersion = szUpgradeMsg;
                Application.Run(objUpgradeWindows);

                if (SetupUpgradeWindows.IsUpgrade)
                {
                    SetupWaitingWindows.debugMode = true;
                    SetupWaitingWindows.CurrentProcessMax = 99;
                    string szFinish = LanguageSelect.CompletedSuccessfully;
                    string szWaitingTitle = LanguageSelect.UpdatingTitle;
                    string szWaitingNote = LanguageSelect.UpdatesWaitingNote;
                    szFinish = szFinish.Replace(@"[ProductName]", "Alririo Open Platform");
                    szWaitingTitle = szWaitingTitle.Replace(@"[ProductName]", "Alririo Open Platform");
                    szWaitingNote = szWaitingNote.Replace(@"[ProductName]", "Alririo Open Platform");

                    SetupFinishWindows.FinishTitle = szFinish;
                    SetupWaitingWindows.WaitingTitle = szWaitingTitle;
                    SetupWaitingWindows.WaitingDescription = szWaitingNote;

                    SetupFinishWindows.openLunchbox = false;

                    objWaitingWindows.Show();

                    Application.Run(objWaitingWindows);
                    Application.Run(objCompleteWindows);

                    objWaitingWindows = new SetupWaitingWindows();
                    objCompleteWindows = new SetupFinishWindows();
                }
            }

            // uninstall check 
            {
                string szNoticeMsg = LanguageSelect.UninstallCheck;
                szNoticeMsg = szNoticeMsg.Replace(@"[ProductName]", "Alririo Open Platform");
                SetupUninstallWindows.UninstallCheck = szNoticeMsg;
                Application.Run(objUninstallWindows);
                if (SetupUninstallWindows.IsUninstall)
                {
                    SetupWaitingWindows.debugMode = true;
                    SetupWaitingWindows.CurrentProcessMax = 99;
                    string szFinish = LanguageSelect.RemovalSuccessfully;
                    string szWaitingTitle = LanguageSelect.RemovingTitle;
                    string szWaitingNote = LanguageSelect.RemovesWaitingNote;
                    szFinish = szFinish.Replace(@"[ProductName]", "Alririo Open Platform");
                    szWaitingTitle = szWaitingTitle.Replace(@"[ProductName]", "Alririo Open Platform");
                    szWaitingNote = szWaitingNote.Replace(@"[ProductName]", "Alririo Open Platform");

                    SetupFinishWindows.FinishTitle = szFinish;
                    SetupWaitingWindows.WaitingTitle = szWaitingTitle;
                    SetupWaitingWindows.WaitingDescription = szWaitingNote;

                    SetupFinishWindows.openLunchbox = false;

                    objWaitingWindows.Show();
                    Application.Run(objWaitingWindows);
                    Application.Run(objCompleteWindows);

                    objWaitingWindows = new SetupWaitingWindows();
                    objCompleteWindows = new SetupFinishWindows();

                }
            }
        }
        /// <summary>
        /// Queries WMI Win32_ComputerSystem and returns true as soon as any instance's
        /// Manufacturer, upper-cased, contains one of the listed substrings. An instance that fails
        /// to read is skipped, and a failed query gives false.
        /// </summary>
        static bool CheckBrand()
        {
            // Check the manufacturer to restrict installer to install this program
            try
            {
                ManagementObjectSearcher objMgmt = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_ComputerSystem");
                ManagementObjectCollection objMgmtCollection = objMgmt.Get();

                foreach (ManagementObject p in objMgmtCollection)
                {
                    try
                    {
                        string szManufacturer = p["Manufacturer"].ToString();
                        Log("CheckBrand: " + szManufacturer);
                        if (szManufacturer.ToUpper().Contains("ALRIRIO") ||
                            szManufacturer.ToUpper().Contains("GATEWA") ||
                            szManufacturer.ToUpper().Contains("PACKARD BELL") ||
                            szManufacturer.ToUpper().Contains("EMACHI") ||
                            szManufacturer.ToUpper().Contains("FOUNDE")
                            )
                        {
                            Log("Is Alririo Group");
                            return true;
                        }
                    }
                    catch
                    {
                    }
                }
                Log("Is non - Alririo Group");
            }
            catch (Exception e)
            {
                Log("Check Brand Exception " + e.Message);
            }
            return false;
        }


        /// <summary>
        /// Tests whether the current token is in the built-in Administrators role. Under UAC, a
        /// non-elevated process of an administrator account is not in that role.
        /// </summary>
        static bool IsAdministrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Tests for the product shortcut in the taskbar pinned folder of roaming AppData. Under
        /// the system account the profile is taken from the first three parts of the executable
        /// path instead; for example, C:\Users\&lt;user&gt;\AppData\... gives
        /// C:\Users\&lt;user&gt;. That works only when the installer runs from inside a user
        /// profile, and with three or fewer parts the system account's own AppData is checked.
        /// </summary>
        static bool IsPinnedToTaskbar()
        {
            bool ret = false;
            string szPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Microsoft\Internet Explorer\Quick Launch\User Pinned\TaskBar\Alririo Open Platform.lnk";
            if (m_bSystemSession)
            {
                string szCurrPath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                string[] currdir = szCurrPath.Split('\\');
                if (currdir.Length > 3)
                {

                    string szUserPath = currdir[0] + @"\" + currdir[1] + @"\" + currdir[2];
                    szPath = szUserPath + @"\AppData\Roaming\Microsoft\Internet Explorer\Quick Launch\User Pinned\TaskBar\Alririo Open Platform.lnk";
                }
            }
            Log("IsPinnedToTaskbar check path[" + szPath + "]");

            ret = System.IO.File.Exists(szPath);
            Log("IsPinnedToTaskbar: " + ret.ToString());
            return ret;
        }

        /// <summary>
        /// Runs a pin or unpin VBScript through cscript from the temp folder. If the script is
        /// missing there, it first copies it from the install folder. cscript is launched even when
        /// the script still does not exist, because LaunchProcess checks only that cscript.exe
        /// exists.
        /// </summary>
        private static void PinVideoToTaskbar(bool bPin)
        {
            string szProcPath = @"C:\Windows\system32\cscript.exe";
            string szArg = "";
            if (bPin)
            {
                szArg = m_szUserTempDir + "pinvideo.vbs";
            }
            else
            {
                szArg = m_szUserTempDir + "unpinvideo.vbs";
            }
            bool bFileExist = System.IO.File.Exists(szArg);
            if (false == bFileExist)
            {
                Log("Cannot find pin script in tmp folder");
                // find script in install path
                string sInsatllPath = GetInstallPathFromLocalMachine();
                string sScriptIns;
                if (bPin)
                {
                    sScriptIns = sInsatllPath + @"\pinvideo.vbs";
                }
                else
                {
                    sScriptIns = sInsatllPath + @"\unpinvideo.vbs";
                }
                if (System.IO.File.Exists(sScriptIns))
                {
                    try
                    {
                        Log("copy script to tmp folder");
                        Directory.CreateDirectory(m_szUserTempDir);
                        System.IO.File.Copy(sScriptIns, szArg);
                    }
                    catch
                    {
                    }
                }
                bFileExist = System.IO.File.Exists(szArg);
            }
            Log("PinVideoToTaskbar: exist - " + bFileExist.ToString());
            LaunchProcess(szProcPath, szArg, ProcessWindowStyle.Hidden, true);
        }

        /// <summary>
        /// Deletes the music or photo uninstall tag file in a LocalAppData subfolder when present;
        /// errors are logged.
        /// </summary>
        private static void DeleteCloudMediaAgentUninstallTag(bool bMedia)
        {
            string localAppDataDir = Environment.GetEnvironmentVariable("LocalAppData") + @"\clear.fi";
            string tagname = "";
            if (bMedia)
            {
                tagname = "UnInstallMusic.tag";
            }
            else
            {
                tagname = "UnInstallPhoto.tag";
            }
            string tag = localAppDataDir + @"\" + tagname;

            try
            {
                if (System.IO.File.Exists(tag))
                {
                    Log("Delete Tag " + tag);
                    System.IO.File.Delete(tag);
                }
            }
            catch (Exception Ex)
            {
                Log("Delete " + tagname + "  Tag fail" + Ex.Message);
            }
        }

        /// <summary>
        /// When the cloud tag file exists, creates the music or photo uninstall tag and starts the
        /// cloud agent from the HKCU-registered path with the argument 0 after a one-second pause,
        /// without waiting. Otherwise it deletes the matching media or photo library folder under
        /// Documents and ignores errors.
        /// </summary>
        private static void ResetCloudMetadata(bool bMedia)
        {
            Log("ResetCloudMetadata");

            if (IsCloudPCTagExist())
            {
                Log("IsCloudPCTagExist() : true");
                string localAppDataDir = Environment.GetEnvironmentVariable("LocalAppData") + @"\clear.fi";
                string tagname = "";
                if (bMedia)
                {
                    tagname = "UnInstallMusic.tag";
                }
                else
                {
                    tagname = "UnInstallPhoto.tag";
                }
                string tag = localAppDataDir + @"\" + tagname;

                try
                {
                    if (!System.IO.File.Exists(tag))
                    {
                        Log("Create Tag " + tag);
                        System.IO.FileStream tagfile = System.IO.File.Create(tag);
                        tagfile.Close();
                    }
                }
                catch (Exception Ex)
                {
                    Log("Create " + tagname + "  Tag fail" + Ex.Message);
                }

                // Get install path
                string installpath = "";
                try
                {
                    RegistryKey CloudRegPath = Registry.CurrentUser;
                    CloudRegPath = CloudRegPath.OpenSubKey(@"Software\OEM\AlririoCloud");
                    object objInstallPath = CloudRegPath.GetValue(REG_NAME_INSTALLPATH);
                    // If the HKCU key or value is missing, the exception is swallowed and
                    // installpath stays empty, so the agent path below becomes
                    // \cloudMediaAgent.exe on the current drive's root.
                    installpath = objInstallPath.ToString();

                }
                catch
                {
                }

                // Start "cloudMediaAgent.exe 0" to rebuild folder
                string pPath = installpath + @"\cloudMediaAgent.exe";
                string pArg = "0";

                try
                {
                    if (System.IO.File.Exists(pPath))
                    {
                        Log(pPath + " exists.");
                        System.Threading.Thread.Sleep(1000);
                        LaunchProcess(pPath, pArg, ProcessWindowStyle.Normal, false);
                    }
                    else
                    {
                        Log(pPath + " does not exist.");
                    }
                }
                catch
                {
                }
            }
            else
            {
                if (bMedia)
                {
                    try
                    {
                        Directory.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\clear.fi\acerlib\media", true);
                    }
                    catch
                    {
                    }

                }
                else
                {
                    try
                    {
                        Directory.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\clear.fi\acerlib\photo", true);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Takes the Model of the last Win32_ComputerSystem instance read. When it is non-empty, it
        /// writes the model as modelName in section Info of ModelName.ini under a LocalAppData
        /// subfolder. All failures are swallowed.
        /// </summary>
        static void WriteModelNameInfo()
        {
            Log("WriteModelNameInfo");
            String szModel = "";
            try
            {
                ManagementObjectSearcher objMgmt = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_ComputerSystem");
                ManagementObjectCollection objMgmtCollection = objMgmt.Get();
                foreach (ManagementObject p in objMgmtCollection)
                {
                    try
                    {
                        szModel = p["Model"].ToString();
                        Log("Find Model Name: " + szModel);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception)
            {
            }

            if (szModel.Length > 0)
            {
                // write to ini
                try
                {
                    string sPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\clear.fi";
                    string ipath = sPath + @"\ModelName.ini";
                    if (!Directory.Exists(sPath))
                    {
                        Directory.CreateDirectory(sPath);
                    }
                    // The old INI is deleted first, so the new file holds only this one key.
                    if (System.IO.File.Exists(ipath))
                    {
                        System.IO.File.Delete(ipath);
                    }

                    Log("Write ini to " + ipath);
                    WritePrivateProfileString("Info", "modelName", szModel, ipath);
                }
                catch (Exception)
                {

                }

            }

        }

        /// <summary>
        /// Returns OriginalInstallPath from HKLM Software\OEM\AOP. A missing key or value causes a
        /// null dereference, which is caught, and the result is then an empty string.
        /// </summary>
        static string GetOriginalInstallPath()
        {
            Log("GetOriginalInstallPath");
            string szOriginalPath = "";
            string szRegPath = @"Software\OEM\AOP";
            string szRegKey = "OriginalInstallPath";
            try
            {
                RegistryKey aopRegPath = Registry.LocalMachine.OpenSubKey(szRegPath);
                object objInstallPath = aopRegPath.GetValue(szRegKey);
                szOriginalPath = objInstallPath.ToString();
                aopRegPath.Close();
            }
            catch (Exception error)
            {
                Log("exception - " + error.Message);
            }
            return szOriginalPath;
        }

        /// <summary>
        /// Copies the current HKLM InstallPath into OriginalInstallPath.
        /// GetInstallPathFromLocalMachine creates the key when it is absent, so the key normally
        /// exists by the time of the write.
        /// </summary>
        static void SaveOriginalInstallPath()
        {
            Log("SaveOriginalInstallPath");
            string szRegPath = @"Software\OEM\AOP";
            string szRegKey = "OriginalInstallPath";
            string szInstallPath = GetInstallPathFromLocalMachine();
            Log("sOriginalPath=" + szInstallPath);
            try
            {
                RegistryKey aopRegPath = Registry.LocalMachine.OpenSubKey(szRegPath, true);
                aopRegPath.SetValue(szRegKey, szInstallPath, RegistryValueKind.String);
                aopRegPath.Close();
            }
            catch (Exception error)
            {
                Log("exception - " + error.Message);
            }
        }

        static bool IsCloudPCTagExist()
        {
            bool ret = false;
            string sPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\clear.fi\AlririoCloud\RaldaVel\EnablePSN.tag";
            ret = System.IO.File.Exists(sPath);
            return ret;
        }

        /// <summary>
        /// Inverted marker: returns true when the SetCleanTempPathDone value is absent and false
        /// once SetCleanTempPathDone(false) has written it. A missing key also yields true, because
        /// ret starts as true and the exception leaves it unchanged.
        /// </summary>
        static bool IsCleanTempPathDone()
        {
            bool ret = true;
            string szRegPath = @"Software\OEM\AOP";
            string szRegKey = "SetCleanTempPathDone";
            try
            {
                RegistryKey aopRegPath = Registry.LocalMachine.OpenSubKey(szRegPath, true);
                object value = aopRegPath.GetValue(szRegKey);
                ret = value == null;
                aopRegPath.Close();
            }
            catch (Exception error)
            {
                Log("exception - " + error.Message);
            }
            Log("IsCleanTempPathDone - " + ret.ToString());
            return ret;
        }

        /// <summary>
        /// Same inverted logic for SilentUpgradeDone: true while the value is absent or the key is
        /// missing, false after SetSilentUpgradeDone(false) has written it.
        /// </summary>
        static bool IsSilentUpgardeDone()
        {
            Log("IsSilentUpgardeDone");

            bool ret = true;
            string szRegPath = @"Software\OEM\AOP";
            string szRegKey = "SilentUpgradeDone";
            try
            {
                RegistryKey aopRegPath = Registry.LocalMachine.OpenSubKey(szRegPath, true);
                object value = aopRegPath.GetValue(szRegKey);
                ret = value == null;
                aopRegPath.Close();
            }
            catch (Exception error)
            {
                Log("exception - " + error.Message);
            }

            return ret;
        }

        /// <summary>
        /// Same write-or-delete pattern as SetUpgradeDone, applied to the SetCleanTempPathDone
        /// value that IsCleanTempPathDone reads.
        /// </summary>
        static void SetCleanTempPathDone(bool bDone)
        {
            Log("SetCleanTempPathDone : " + bDone);
            string szRegPath = @"Software\OEM\AOP";
            string szRegKey = "SetCleanTempPathDone";
            try
            {
                RegistryKey aopRegPath = Registry.LocalMachine.OpenSubKey(szRegPath, true);
                if (bDone)
                {
                    aopRegPath.DeleteValue(szRegKey);
                }
                else
                {
                    aopRegPath.SetValue(szRegKey, 1, RegistryValueKind.DWord);
                }
                aopRegPath.Close();
            }
            catch (Exception error)
            {
                Log("exception - " + error.Message);
            }
        }

        /// <summary>
        /// Same pattern for SilentUpgradeDone: false writes the DWORD 1 and true deletes it, so
        /// IsSilentUpgardeDone returns true again after a call with true.
        /// </summary>
        static void SetSilentUpgradeDone(bool bDone)
        {
            Log("SetSilentUpgradeDone" + bDone.ToString());
            string szRegPath = @"Software\OEM\AOP";
            string szRegKey = "SilentUpgradeDone";
            try
            {
                RegistryKey aopRegPath = Registry.LocalMachine.OpenSubKey(szRegPath, true);
                if (bDone)
                {
                    aopRegPath.DeleteValue(szRegKey);
                }
                else
                {
                    aopRegPath.SetValue(szRegKey, 1, RegistryValueKind.DWord);
                }
                aopRegPath.Close();
            }
            catch (Exception error)
            {
                Log("exception - " + error.Message);
            }
        }

        /// <summary>
        /// Deletes the public desktop shortcut, the current user's desktop shortcut and the
        /// shortcut in the common Start Menu folder, each in its own try. szStartMenuPath holds the
        /// public desktop path and szTaskbarPath the Start Menu one. File.Delete does not throw for
        /// a missing file in an existing folder, so only access or missing-folder errors are
        /// logged.
        /// </summary>
        static void RemoveAllShortCut()
        {
            Log("RemoveAllShortCut");
            // Remove tasbar shortcut
            string szStartMenuFolder = "C:\\ProgramData\\Microsoft\\Windows\\Start Menu\\Programs\\Alririo";
            string szStartMenuPath = "C:\\Users\\Public\\Desktop\\Alririo Open Platform.lnk";
            string szDesktopPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + @"\Acer Open Platform.lnk";
            string szTaskbarPath = szStartMenuFolder + @"\Acer Open Platform.lnk";

            if (m_bSystemSession)
            {
                string szCurrPath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                string[] currdir = szCurrPath.Split('\\');
                if (currdir.Length > 3)
                {
                    // Under the system account the desktop shortcut is looked for in the profile
                    // derived from the executable path, as in IsPinnedToTaskbar.
                    string szUserPath = currdir[0] + @"\" + currdir[1] + @"\" + currdir[2];
                    szDesktopPath = szUserPath + @"\Desktop\Alririo Open Platform.lnk";
                }
            }

            List<string> ShotCutList = new List<string>();
            ShotCutList.Add(szStartMenuPath);
            ShotCutList.Add(szDesktopPath);
            ShotCutList.Add(szTaskbarPath);

            foreach (string szPath in ShotCutList)
            {
                try
                {
                    Log("Delete " + szPath);
                    File.Delete(szPath);
                }
                catch (Exception expp)
                {
                    Log("RemoveAllShortCut error: " + expp.Message);
                }
            }
        }

        /// <summary>
        /// Moves a SyncAgent folder from its old LocalAppData location into the SDK folder, unless
        /// the target already exists. If the move throws an IOException, such as a locked file, the
        /// folder is copied instead with CopyDirectory; other errors are only logged.
        /// </summary>
        static void UpdateSyncAgent()
        {
            Log("UpdateSyncAgent Start");

            bool is_exist = false;
            string localAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string origin = localAppData + @"\clear.fi\AlririoCloud\SyncAgent";
            string target = localAppData + @"\AOP SDK" + @"\acer infra\alririo\SyncAgent";
            // Drops the last 10 characters of target, that is \SyncAgent, giving the parent
            // folder, which must exist before Directory.Move.
            string source_path = target.Substring(0, target.Length - 10);

            is_exist = Directory.Exists(target);
            try
            {
                if (!is_exist)
                {
                    Directory.CreateDirectory(source_path);
                    Directory.Move(origin, target);
                }
            }
            catch (IOException e)
            {
                Log("UpdateSyncAgent file has been locked : " + e.Message);

                // copy file failed, create file and copy
                try
                {
                    Directory.CreateDirectory(source_path);
                    CopyDirectory(origin, target);
                }
                catch (Exception ex)
                {
                    Log("Copy SyncAgent failed : " + ex.Message);
                }
            }
            catch (Exception e)
            {
                Log("UpdateSyncAgent file failed : " + e.Message);
            }

            Log("UpdateSyncAgent end");

        }

        /// <summary>
        /// Does nothing for uninstall. It creates the common Start Menu folder and uses
        /// newshortcut.exe from the temp folder to create a Start Menu shortcut to the player in
        /// the HKLM install path, plus a public desktop shortcut when IsPinToTaskbar is false.
        /// szStartMenuPath holds the desktop path and szTaskbarPath the Start Menu path.
        /// </summary>
        static private void ShortCutHandler(bool IsPinToTaskbar)
        {
            if (InstallAction == Action.Uninstall)
            {
                return;
            }
            Log("hanlde start menu shortcut");

            string szStartMenuFolder = "C:\\ProgramData\\Microsoft\\Windows\\Start Menu\\Programs\\Alririo";
            string szStartMenuPath = "C:\\Users\\Public\\Desktop\\Alririo Open Platform.lnk";
            string szDesktopPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + @"\Acer Open Platform.lnk";
            string szTaskbarPath = szStartMenuFolder + @"\Acer Open Platform.lnk";
            string szTargetPath = GetInstallPathFromLocalMachine();
            // Called outside the try below, so a failure to create the folder propagates to the
            // caller.
            Directory.CreateDirectory(szStartMenuFolder);
            szTargetPath += "AlririoVideoPlayer.exe";
            Log("Startmenu Shortcut[" + szTaskbarPath + "]");
            Log("Target[" + szTargetPath + "]");
            Log("Desktop Shortcut[" + szStartMenuPath + "]");

            if (InstallAction == Action.Install || InstallAction == Action.Upgrade || InstallAction == Action.Repair)
            {
                try
                {
                    Log("Create startmenu shortcut");
                    // start menu shortcut
                    string szProc = m_szUserTempDir + @"newshortcut.exe";
                    string szArgs = "\"" + szTargetPath + "\" \"" + szTaskbarPath + "\"";
                    LaunchProcess(szProc, szArgs, ProcessWindowStyle.Normal, true);

                    if (!IsPinToTaskbar)
                    {
                        Log("Create desktop shortcut");
                        // desktop shortcut
                        szArgs = "\"" + szTargetPath + "\" \"" + szStartMenuPath + "\"";
                        LaunchProcess(szProc, szArgs, ProcessWindowStyle.Normal, true);
                    }
                }
                catch (Exception exp)
                {
                    Log(exp.Message);
                }


            }



        }

        /// <summary>
        /// Runs the service executable at CcdPath with the switch for the operation and waits for
        /// it. Before an uninstall it runs the executable with -k first, and during a fresh install
        /// it also calls StopClientOperation. After a start during a fresh install it calls
        /// StartClientOperation. InstallAction here is the shared static value, not a parameter.
        /// Nothing runs when the executable is missing.
        /// </summary>
        static void InstallCCDService(CCDService CCDOperation, string CcdPath)
        {
            Log("InstallCCDService: " + Convert.ToString(CCDOperation));
            // CCD.exe need administrator right to contol CCD Service; once installer use the administrator permission, CCD will have the right to use
            //install OP service
            string ccdargs = string.Empty;
            switch (CCDOperation)
            {
                case CCDService.Install:
                    ccdargs = "-i";
                    break;
                case CCDService.Uninstall:
                    ccdargs = "-u";
                    break;
                case CCDService.Start:
                    ccdargs = "-s";
                    break;
                case CCDService.Stop:
                    ccdargs = "-k";
                    break;
                default:
                    break;
            }

            if (!string.IsNullOrEmpty(ccdargs) && File.Exists(CcdPath))
            {
                Log("InstallCCDService: Launch " + CcdPath + ", with arg: " + ccdargs);
                if (CCDOperation == CCDService.Uninstall)
                {
                    if (InstallAction == Action.Install)
                    {
                        StopClientOperation();
                    }
                    // fix that memory resource may be locked during upgrading
                    LaunchProcess(CcdPath, "-k", ProcessWindowStyle.Hidden, true);
                }

                LaunchProcess(CcdPath, ccdargs, ProcessWindowStyle.Hidden, true);
                if (InstallAction == Action.Install && CCDOperation == CCDService.Start)
                {
                    StartClientOperation();
                }

            }
            else
            {
                if (string.IsNullOrEmpty(ccdargs))
                {
                    Log("InstallCCDService: Launch failed: arg is empty");
                }
                else if (!File.Exists(CcdPath))
                {
                    Log("InstallCCDService: Launch failed: CCD does not exist: " + CcdPath);
                }
                else
                {
                    Log("InstallCCDService; ccd path: " + CcdPath + ", args: " + ccdargs);

                }
            }
        }

        //Client Operation.
        public static void StopClientOperation()
        {
            // Loads ClientOperation.dll from the temp payload by reflection, creates the type
            // named ClienOperation with its parameterless constructor, and calls the first public
            // method named Stop with no arguments. A missing DLL returns quietly. A missing type
            // makes CreateInstance throw, and that and any invoke failure are logged.
            Log("StopClientOperation");

            string szTempPath = m_szUserTempDir.Replace("`", @"\`");
            string szClientOperationPath = szTempPath + @"ClientOperation.dll";

            if (!File.Exists(szClientOperationPath))
            {
                Log("Client Operation DLL is not exist.");
                return;
            }
            try
            {
                // Mono looks for the pellelia.exe it runs on in the folder of a path with its own separators
                Assembly mydll = Assembly.LoadFrom(szClientOperationPath.Replace('\\', Path.DirectorySeparatorChar));
                Type iclr = mydll.GetType("ClienOperation");
                object instance = Activator.CreateInstance(iclr);

                MethodInfo[] methodInfos = iclr.GetMethods();
                foreach (MethodInfo methodInfo in methodInfos)
                {
                    if (methodInfo.Name == "Stop")
                    {
                        methodInfo.Invoke(instance, new object[] { });

                        Log("Stop CCD.exe");
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log("StopClientOperation Exception : " + ex.Message);
            }
        }

        //Client Operation.
        public static void StartClientOperation()
        {
            // Needs both ClientOperation.dll and ClientOperationTest.exe in the temp payload.
            // Under the system account it copies them, together with every non-MSI file of the
            // temp folder, into the oem folder on the system drive and starts the test executable
            // from there through ProcessAsUser.Launch. Otherwise it starts the temp copy as the
            // normal user without administrator rights.
            Log("StartClientOperation");

            string szTempPath = m_szUserTempDir.Replace("`", @"\`");
            string szClientOperationPath = szTempPath + @"ClientOperation.dll";
            string szFileTestExeName = szTempPath + @"ClientOperationTest.exe";

            if (!File.Exists(szClientOperationPath))
            {
                Log("Client Operation DLL is not exist.");
                return;
            }
            if (!File.Exists(szFileTestExeName))
            {
                Log("ClientOperationTest.exe does not exist.");
                return;
            }

            string cmd = "\"" + szFileTestExeName + "\"";
            try
            {
                if (IsProcessOwnerSystem())
                {
                    // copy client operation file to c:\\windows\\oem
                    if (System.IO.File.Exists(szFileTestExeName) && System.IO.File.Exists(szClientOperationPath))
                    {
                        string szSource = Environment.GetEnvironmentVariable("SystemDrive") + @"\" + @"oem\";
                        try
                        {

                            // The old copies are deleted first because the next two File.Copy
                            // calls do not overwrite and would throw if the files were still
                            // there.
                            System.IO.File.Delete(szSource + @"ClientOperation.dll");
                            System.IO.File.Delete(szSource + @"ClientOperationTest.exe");
                        }
                        catch (Exception delError)
                        {
                            Log(@"Delete client operation error : " + delError.ToString());
                        }

                        Log(@"Copy " + szFileTestExeName + " to " + szSource + @"ClientOperationTest.exe");
                        System.IO.File.Copy(szFileTestExeName, szSource + @"ClientOperationTest.exe");

                        Log(@"Copy " + szClientOperationPath + " to " + szSource + @"ClientOperation.dll");
                        System.IO.File.Copy(szClientOperationPath, szSource + @"ClientOperation.dll");
                        // ClientOperation.dll runs on the classes of pellelia.exe beside it in the payload: they go along
                        foreach (string file in Directory.GetFiles(szTempPath))
                            if (!file.EndsWith(".msi")) System.IO.File.Copy(file, szSource + Path.GetFileName(file), true);

                        cmd = "\"" + szSource + @"ClientOperationTest.exe" + "\"";
                    }

                    Log("cmd: " + cmd);
                    ProcessAsUser.Launch(cmd);
                }
                else
                {
                    Log("cmd: " + cmd);
                    ProcessAsUser.LaunchAsNormalUserWithoutAdministrator(cmd, szTempPath);
                }
            }
            catch (Exception ex)
            {
                Log("StartClientOperation Exception : " + ex.Message);
            }
        }

        public static bool IsProcessOwnerSystem()
        {
            // WindowsIdentity.IsSystem is true only for the local system account, and the result
            // is logged on every call.
            bool IsSystem = WindowsIdentity.GetCurrent().IsSystem;
            Log("Is process owner system: " + IsSystem);
            return IsSystem;
        }
    }
}
