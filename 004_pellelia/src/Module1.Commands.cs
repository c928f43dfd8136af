/*
 * Static helpers of the partial Module1 class: command-line handlers that open help, FAQ, feedback
 * and version-check windows, a check that asks a running desktop client to close, and registry and
 * exception-logging hooks. Argument tests go through IsFirstArgument and HasOptionArgument, which
 * lower-case each argument with the en-US culture and match substrings, so callers must pass
 * lower-case keys. The remaining methods are thin wrappers over native structures addressed by
 * fixed byte offsets: list iterators, containers, device records, COM pointer slots, ATL modules,
 * simple arrays and critical sections. Several of them pair up: an Init call zeroes a slot or sets
 * a flag that a later Term, Destroy or Get call reads, so the init must run first.
 */
using System;
using System.Globalization;

internal partial class Module1
{
    #region HelpDoc form controller

    /// <summary>
    /// Writes mode as the UpdaterMode string value under the current user's key, creating the key
    /// if it is absent. A failed write is logged with its stack trace and then swallowed, so
    /// callers get no signal that the value was not stored.
    /// </summary>
    internal static void SaveUpdaterRunningMode(string mode)
    {
        Microsoft.Win32.RegistryKey rk;
        System.Exception error = null;

        rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\OEM\\AlririoCloud");

        if (rk != null)
        {
            try
            {
                rk.SetValue("UpdaterMode", mode);
            }
            catch (System.Exception ex)
            {
                error = ex;
                Logger.Instance.WriteLine("SaveUpdaterRunningMode, exception: " + error.StackTrace);
            }
        }
        else
            Logger.Instance.WriteLine("SaveUpdaterRunningMode, no key exist: Software\\OEM\\AlririoCloud");
    }

    /// <summary>
    /// Passes the caller's buffer to _ftime64 reinterpreted as __timeb64, so timeb and __timeb64
    /// must share a layout.
    /// </summary>
    internal static unsafe void GetTimeB(timeb* timeBuffer)
    {
        _ftime64((__timeb64*)timeBuffer);
    }

    /// <summary>
    /// Stores the current local time in ticks (100 ns units) in aiw.
    /// </summary>
    internal static void RecordStartTime()
    {
        aiw = System.DateTime.Now.Ticks;
    }

    /// <summary>
    /// Only args[0] is tested. It is lower-cased but askWhich is not, so askWhich must already be
    /// lower-case: args {"/Help"} with "help" matches because "/help" contains "help", but "Help"
    /// would never match. An empty args returns false.
    /// </summary>
    internal static bool IsFirstArgument(string[] args, string askWhich)
    {
        bool flag = false;

        if (args.Length > 0)
        {
            CultureInfo c = new CultureInfo("en-US");
            if (args[0].ToLower(c).Contains(askWhich))
                return true;
        }

        return flag;
    }

    /// <summary>
    /// Scans args[1] onward and returns true on the first argument containing which after
    /// lower-casing. args[0] is skipped, so a single-argument call is always false. Because every
    /// string contains the empty string, which = "" is true whenever args has two or more entries.
    /// </summary>
    internal static bool HasOptionArgument(string[] args, string which)
    {
        bool flag = false;

        if (args.Length > 1)
        {
            int i = 1;
            CultureInfo c = new CultureInfo("en-US");

            while (i < args.Length)
            {
                if (args[i].ToLower(c).Contains(which))
                    return true;
                i++;
            }
        }

        return flag;
    }
    #endregion

    #region Open product controller
    /// <summary>
    /// Returns 0 when no window has the given title, -1 when the user answers No, and 1 once a
    /// close has been requested. The service-side close runs before the window is messaged, and the
    /// method then polls up to 10 times at 500 ms, about 5 seconds. It still returns 1 if the
    /// window outlives the wait.
    /// </summary>
    internal static int CheckAlririoCloudRunning()
    {
        Logger.Instance.WriteLine("CheckAlririoCloudRunning:  Start");

        System.IntPtr ptr = FindWindowW(null, "Alririo TS MsgProc ");
        if (ptr.ToInt32() != 0)
        {
            string strProductName = LocalizedText.AlririoCloudIsRunning;
            strProductName = strProductName.Replace("%ProductName%", LocalizedText.AlririoPortal);
            if (System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)null, strProductName, LocalizedText.AlririoPortal, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                return -1;
            UtilFuncs.OperateCcdbyService(CCDMonSrv.REQTYPE.CLOSE_CCD, "CheckAlririoCloudRunning");
            PostMessageW(ptr, 1322u, 0, 0);
            int timeOutCount = 0;
            if (ptr.ToInt32() != 0)
            {
                // Each pass sleeps before looking the window up again, and the loop breaks as soon
                // as the title is gone.
                while (timeOutCount < 10)
                {
                    System.Threading.Thread.Sleep(500);
                    timeOutCount++;
                    Logger.Instance.WriteLine("CheckAlririoCloudRunning:  Waiting AlririoCloud exit, count: " + timeOutCount);
                    ptr = FindWindowW(null, "Alririo TS MsgProc ");
                    if (ptr.ToInt32() == 0)
                    {
                        break;
                    }
                }
            }
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Its signature matches a ThreadExceptionEventHandler. It logs the full exception as an error
    /// and ends the program.
    /// </summary>
    internal static void PortalThreadException(object o, System.Threading.ThreadExceptionEventArgs e)
    {
        Logger.Instance.WriteLine(Logger.Category.ERR, "ThreadException: " + e.Exception.ToString());
        UtilFuncs.ExitProgram();
    }

    /// <summary>
    /// Its signature matches an UnhandledExceptionEventHandler. It logs ExceptionObject, which may
    /// not be an Exception, through ToString before ending the program.
    /// </summary>
    internal static void PortalUnhandledException(object o, System.UnhandledExceptionEventArgs e)
    {
        Logger.Instance.WriteLine(Logger.Category.ERR, "UnhandledException: " + e.ExceptionObject.ToString());
        UtilFuncs.ExitProgram();
    }

    #endregion

    #region Get file path
    /// <summary>
    /// Returns the folder holding the running assembly, not the current working directory.
    /// </summary>
    internal static string GetApplicationPath()
    {
        return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
    }

    /// <summary>
    /// Shows the fixed parameter and registry help text in a message box with no owner window.
    /// </summary>
    internal static void CmdHelpOperation()
    {
        System.Windows.Forms.MessageBox.Show((("Alririo Portal Help Menu\t\n" + "Parameters: \n") +
            "help: \tShow parameter help menu.\n" +
            "console: \tOpen console to show debug message.\n" +
            "file: \tOpen user guide help file.\n" +
            "faq: \tLaunch online faq windows.\n" +
            "feedback: \tLaunch feedback windows.\n" +
            "installer: \tLaunch installer windows.\n" +
            "createccd: \tCreate ccd by service to run.\n" +
            "closeccd: \tClose ccd by service.\n" +
            "show: \tAlways show UI when startup.\n" +
            "updater: \tLaunch updater windows.\n" +
            "silent: \tCheck update first, if there is update show UI.\n" +
            "doc: \tOnly checking Alririo Portal and Alririo Docs, if there is update show UI.\n" +
            "photo: \tOnly checking Alririo Portal and Alririo Photo, if there is update show UI.\n" +
            "media: \tOnly checking Alririo Portal and Alririo Media, if there is update show UI.\n" +
            "remotefiles: \tOnly checking Alririo Portal and Alririo RemoteFiles, if there is update show UI.\n" +
            "portal: \tOnly checking Alririo Portal, if there is update show UI.\n" +
            "Registry: \n") +
            "CurrentUser\\Software\\OEM\t\t\n" +
            "Debug\t= 1: Show \"quit\", \"logout\" on tray icon menu \n" +
            "\t= 2: including debug=1, and IOAC and Docs items on control panel.\n" +
            "\t= 3: including debug=1 and 2, and two debug buttons on signup page.\n" +
            "SdkDebug\t= 1:  Enable CCD SDK debug log. \n" +
            "Log location: %LocalAppData%\\clear.fi\\AlririoCloud\\SyncAgent\\Pellelia.\n");
    }

    /// <summary>
    /// Builds SetupFile\Setup-&lt;lang&gt;.pdf beside the assembly. Chinese uses the full culture
    /// name to tell scripts apart, so zh-TW gives Setup-zh-TW.pdf, while German gives Setup-de.pdf.
    /// If that file is missing, the English guide opens instead.
    /// </summary>
    internal static void CmdFileOperation()
    {
        string raw = (System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\SetupFile\\Setup-");

        string languageCode = MUISetting2.GetUICulture2().TwoLetterISOLanguageName;
        if (languageCode == "zh")
        {
            languageCode = MUISetting2.GetUICulture2().Name;
        }
        raw += (languageCode + ".pdf");

        if (!System.IO.File.Exists(raw))
        {
            raw = (System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\SetupFile\\Setup-en.pdf");
        }
        UtilFuncs.OpenWithShell(raw);
    }

    /// <summary>
    /// Starts a fresh log named from the time (for example feedback.031502123), asks the service to
    /// create the CCD, and posts message 16 to any existing feedback message box before loading
    /// settings and showing the form. All exceptions are logged and swallowed.
    /// </summary>
    internal static void CmdFeedbackOperation(string[] args)
    {
        pellelia.FeedbackForm form;
        string productVersion;

        pellelia.TranslucentDialog dialog = null;
        System.Exception exception = null;
        try
        {
            Logger.Instance.Init("feedback." + System.DateTime.Now.ToString("hhmmssfff"));
            UtilFuncs.OperateCcdbyService(CCDMonSrv.REQTYPE.CREATE_CCD, "feedback");
            System.IntPtr ptr = FindWindowW(null, LocalizedText.AlririoPortal + "FeedbackMessageBox");
            if (ptr.ToInt32() != 0)
            {
                PostMessageW(ptr, 16u, 0, 0);
            }
            // Settings must be loaded before UserName is read below. Otherwise the email field
            // would be filled from stale or empty state.
            CcdManager.Instance.LoadSettings();
            productVersion = "Alririo Portal " + UtilFuncs.GetInstalledVersion("a5ad0b17-f34d-49be-a157-c8b3d52acd13");
            // A second command-line argument replaces the version text taken from the installed
            // product entry.
            if (args.Length > 1)
            {
                productVersion = args[1];
            }
            form = new pellelia.FeedbackForm(false, productVersion);
            form.Comment = string.Empty;
            form.Share = true;
            // Sending is turned on and the email filled in only for a signed-in user. With no user
            // name, both are cleared.
            if (!string.IsNullOrEmpty(CcdManager.Instance.UserName))
            {
                form.Send = true;
                form.Email = CcdManager.Instance.UserName;
            }
            else
            {
                form.Send = false;
                form.Email = string.Empty;
            }
            dialog = new pellelia.TranslucentDialog(form);
            dialog.ShowDialogBox("send_feedback", false, null);
        }
        catch (System.Exception ex)
        {
            exception = ex;
            Logger.Instance.WriteLine("Send Feedback Exception:" + exception.ToString());
        }
    }

    /// <summary>
    /// Needs at least three arguments, otherwise it returns silently. args[1] and args[2] name the
    /// help instance. args[2] must parse as an integer, since a bad value throws inside the try and
    /// is only logged.
    /// </summary>
    internal static void CmdFaqOperation(string[] args)
    {
        System.Exception exception = null;
        try
        {
            HelpBGForm helpForm = null;
            if (args.Length < 3)
            {
                return;
            }
            // When the same instance is already running, its window is found by its title built
            // from args[1], restored and brought to the front, and no second form is created.
            if (UtilFuncs.CheckFAQIsRunning("HelpForm_" + args[1] + args[2]))
            {
                System.IntPtr helpWindowHandle = FindWindowW(null, args[1] + " " + LocalizedText.HelpItem + " ");
                ShowWindowAsync(helpWindowHandle.ToInt32(), 9);
                SetForegroundWindow(helpWindowHandle.ToInt32());
                return;
            }
            Logger.Instance.Init("faq." + args[2]);
            // A fourth argument is passed on to the form. Without it, the three-argument
            // constructor is used.
            if (args.Length >= 4)
            {
                helpForm = new HelpBGForm(args[1], Convert.ToInt32(args[2]), true, args[3]);
            }
            else
            {
                helpForm = new HelpBGForm(args[1], Convert.ToInt32(args[2]), true);
            }
            helpForm.Show();
            // Runs a message loop with no main form, so it returns only when the application or
            // this thread is told to exit. The log line after it is written only then.
            System.Windows.Forms.Application.Run();
            Logger.Instance.WriteLine("Application exist");
        }
        catch (System.Exception exc)
        {
            exception = exc;
            Logger.Instance.WriteLine("Help Exception:" + exception.ToString());
        }
    }

    /// <summary>
    /// HasOptionArgument with an empty key is true whenever there are two or more arguments, so any
    /// extra argument triggers the post. Keys are tried in order and the first match wins. For
    /// example "documents" matches "doc", and an argument that matches no key leaves the enum at
    /// its default value.
    /// </summary>
    internal static void CmdNewVersionOperation(string[] args)
    {
        if (HasOptionArgument(args, string.Empty))
        {
            AlririoCloudProductType type = default(AlririoCloudProductType);
            if (HasOptionArgument(args, "portal"))
            {
                type = AlririoCloudProductType.Portal;
            }
            else if (HasOptionArgument(args, "photo"))
            {
                type = AlririoCloudProductType.Photo;
            }
            else if (HasOptionArgument(args, "media"))
            {
                type = AlririoCloudProductType.Media;
            }
            else if (HasOptionArgument(args, "doc"))
            {
                type = AlririoCloudProductType.Docs;
            }
            else if (HasOptionArgument(args, "remotefiles"))
            {
                type = AlririoCloudProductType.RemoteFiles;
            }
            else if (HasOptionArgument(args, "videoplayer"))
            {
                type = AlririoCloudProductType.VideoPlayer;
            }
            // Posts message 1324 to this program with the product type as the first parameter and
            // zero as the second.
            UtilFuncs.PostMsgToItself(1324, Convert.ToInt32(type), 0);
        }
    }

    #endregion

    #region Littleuts wrapper 2 - Nativer

    /// <summary>
    /// Reinterprets the iterator as std.eu and passes it to efk. The std.em overload below does the
    /// same.
    /// </summary>
    internal static unsafe void IncrementListIterator(std.ej* iterator)
    {
        efk((std.eu*)iterator);
    }

    /// <summary>
    /// Reinterprets the iterator as std.ev and passes it to efn, as the std.en overload also does.
    /// </summary>
    internal static unsafe void IncrementListConstIterator(std.ek* iterator)
    {
        efn((std.ev*)iterator);
    }

    internal static unsafe void IncrementListIterator(std.em* iterator)
    {
        efk((std.eu*)iterator);
    }

    internal static unsafe void IncrementListConstIterator(std.en* iterator)
    {
        efn((std.ev*)iterator);
    }

    /// <summary>
    /// Treats the 32-bit value at byte offset 28 as the element count, so only a zero there reports
    /// empty. The std.ed overload reads the same offset.
    /// </summary>
    internal static unsafe bool IsContainerEmpty(std.ec* container)
    {
        return *(int*)((long)container + 28) == 0;
    }

    internal static unsafe bool IsContainerEmpty(std.ed* container)
    {
        return *(int*)((long)container + 28) == 0;
    }

    /// <summary>
    /// Runs fgy on the std.bn member at byte offset 12. When bit 0 of flags is set it also frees
    /// the record itself. The pointer is returned in either case. The other Destroy methods with a
    /// flags argument follow the same rule.
    /// </summary>
    internal static unsafe void* DestroyErrorInfo(Json.Reader.ErrorInfo* errorInfo, uint flags)
    {
        fgy((std.bn*)((long)errorInfo + 12));
        if ((flags & 1u) != 0u)
        {
            delete((void*)errorInfo);
        }
        return (void*)errorInfo;
    }

    /// <summary>
    /// Sets bit 0 (value 1) of the 32-bit presence mask at byte offset 64 of the request. The
    /// neighbouring setters set bits 1, 2 and 5 in the same mask.
    /// </summary>
    internal static unsafe void SetHasBit0(CCDMonSrv.REQINPUT* input)
    {
        *(int*)((long)input + 64) = (*(int*)((long)input + 64) | 1);
    }

    internal static unsafe void SetHasBit1(CCDMonSrv.REQINPUT* input)
    {
        *(int*)((long)input + 64) = (*(int*)((long)input + 64) | 2);
    }

    internal static unsafe void SetHasBit2(CCDMonSrv.REQINPUT* input)
    {
        *(int*)((long)input + 64) = (*(int*)((long)input + 64) | 4);
    }

    /// <summary>
    /// Marks the same mask bit as SetHasBit2 (value 4) and stores the type as a 32-bit value at
    /// byte offset 16. Writing the field without the bit would leave it flagged as absent.
    /// </summary>
    internal static unsafe void SetRequestType(CCDMonSrv.REQINPUT* input, CCDMonSrv.REQTYPE value)
    {
        *(int*)((long)input + 64) = (*(int*)((long)input + 64) | 4);
        *(int*)((long)input + 16) = (int)value;
    }

    internal static unsafe void SetHasBit5(CCDMonSrv.REQINPUT* input)
    {
        *(int*)((long)input + 64) = (*(int*)((long)input + 64) | 32);
    }

    /// <summary>
    /// Reads the result code as a 32-bit value at byte offset 12 of the output.
    /// </summary>
    internal static unsafe CCDMonSrv.RESULT GetResult(CCDMonSrv.REQOUTPUT* output)
    {
        return (CCDMonSrv.RESULT)(*(int*)((long)output + 12));
    }

    /// <summary>
    /// Runs fmr on the manager and frees its storage only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyCcdManagerNative(CcdManagerNative* manager, uint flags)
    {
        fmr(manager);
        if ((flags & 1u) != 0u)
        {
            delete((void*)manager);
        }
        return (void*)manager;
    }

    /// <summary>
    /// Runs fhb on the std.br member at byte offset 8 and returns the same pointer.
    /// DestructDeviceInfoChangeEvent runs fhc on that member.
    /// </summary>
    internal static unsafe stDeviceInfoChangeEvent* ConstructDeviceInfoChangeEvent(stDeviceInfoChangeEvent* changeEvent)
    {
        fhb((std.br*)((long)changeEvent + 8));
        return changeEvent;
    }

    internal static unsafe void DestructDeviceInfoChangeEvent(stDeviceInfoChangeEvent* changeEvent)
    {
        fhc((std.br*)((long)changeEvent + 8));
    }

    /// <summary>
    /// Reinterprets the iterator as std.ew and passes it to ess.
    /// </summary>
    internal static unsafe void DestroyListConstIterator(std.el* iterator)
    {
        ess((std.ew*)iterator);
    }

    /// <summary>
    /// Runs ecm on the iterator as an _Iterator_base_aux and returns the same pointer. Each
    /// InitIteratorBase overload below does the same for its own type.
    /// </summary>
    internal static unsafe std.ng* InitIteratorBase(std.ng* iterator)
    {
        ecm((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Runs fgy on the text and frees its storage only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyWString(std.bn* text, uint flags)
    {
        fgy(text);
        if ((flags & 1u) != 0u)
        {
            delete((void*)text);
        }
        return (void*)text;
    }

    /// <summary>
    /// Each overload casts the container and passes it to one helper. std.pm, qd, qg and qj share
    /// fnj. std.pn, qe, qh and qk share fnk. std.qc, qf, qi and ql share fnn.
    /// </summary>
    internal static unsafe void DestroyContainer(std.oy* container)
    {
        fnb((std.qn*)container);
    }

    internal static unsafe void DestroyContainer(std.pc* container)
    {
        fnd((std.qr*)container);
    }

    internal static unsafe void DestroyContainer(std.ph* container)
    {
        fnf((std.qu*)container);
    }

    internal static unsafe void DestroyContainer(std.pl* container)
    {
        fnh((std.qx*)container);
    }

    internal static unsafe void DestroyContainer(std.pm* container)
    {
        fnj((std.rg*)container);
    }

    internal static unsafe void DestroyContainer(std.pn* container)
    {
        fnk((std.ro*)container);
    }

    /// <summary>
    /// Copies the first 8 bytes directly, then copy-builds the std.br member at byte offset 8
    /// through the two-argument fhb.
    /// </summary>
    internal static unsafe CloudPCInfo* ConstructCloudPCInfoCopy(CloudPCInfo* target, CloudPCInfo* source)
    {
        *(long*)target = *(long*)source;
        fhb((std.br*)((long)target + 8), (std.br*)((long)source + 8));
        return target;
    }

    internal static unsafe void DestroyContainer(std.pr* container)
    {
        fnl((std.rr*)container);
    }

    internal static unsafe void DestroyContainer(std.qc* container)
    {
        fnn((std.rt*)container);
    }

    internal static unsafe void DestroyContainer(std.qd* container)
    {
        fnj((std.rg*)container);
    }

    internal static unsafe void DestroyContainer(std.qe* container)
    {
        fnk((std.ro*)container);
    }

    internal static unsafe void DestroyContainer(std.qf* container)
    {
        fnn((std.rt*)container);
    }

    internal static unsafe void DestroyContainer(std.qg* container)
    {
        fnj((std.rg*)container);
    }

    internal static unsafe void DestroyContainer(std.qh* container)
    {
        fnk((std.ro*)container);
    }

    internal static unsafe void DestroyContainer(std.qi* container)
    {
        fnn((std.rt*)container);
    }

    internal static unsafe void DestroyContainer(std.qj* container)
    {
        fnj((std.rg*)container);
    }

    internal static unsafe void DestroyContainer(std.qk* container)
    {
        fnk((std.ro*)container);
    }

    internal static unsafe void DestroyContainer(std.ql* container)
    {
        fnn((std.rt*)container);
    }

    internal static unsafe std.ru* InitIteratorBase(std.ru* iterator)
    {
        ecm((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe std.rv* InitIteratorBase(std.rv* iterator)
    {
        ecm((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe std.sh* InitIteratorBase(std.sh* iterator)
    {
        ecm((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe std.si* InitIteratorBase(std.si* iterator)
    {
        ecm((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe std.sk* InitIteratorBase(std.sk* iterator)
    {
        ecm((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe std.sl* InitIteratorBase(std.sl* iterator)
    {
        ecm((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe std.sm* InitIteratorBase(std.sm* iterator)
    {
        ecm((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe std.sn* InitIteratorBase(std.sn* iterator)
    {
        ecm((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe std.so* InitIteratorBase(std.so* iterator)
    {
        ecm((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe std.sq* InitIteratorBase(std.sq* iterator)
    {
        ecm((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe std.st* InitIteratorBase(std.st* iterator)
    {
        ecm((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Runs fmw on the member at byte offset 16 of the node, then frees the node only when bit 0 of
    /// flags is set.
    /// </summary>
    internal static unsafe void* DestroyListNode(std.qh._Node* node, uint flags)
    {
        fmw((std.nx*)((long)node + 16));
        if ((flags & 1u) != 0u)
        {
            delete((void*)node);
        }
        return (void*)node;
    }

    /// <summary>
    /// Assigns field by field: 8 bytes at offset 0, three std.br members through fna at offsets 8,
    /// 36 and 64 (28 bytes apart), two single bytes at 92 and 93, and an int at 96. The target is
    /// returned so assignments can chain.
    /// </summary>
    internal static unsafe CloudDeviceInfo* AssignCloudDeviceInfo(CloudDeviceInfo* target, CloudDeviceInfo* source)
    {
        *(long*)target = *(long*)source;
        fna((std.br*)((long)target + 8), (std.br*)((long)source + 8));
        fna((std.br*)((long)target + 36), (std.br*)((long)source + 36));
        fna((std.br*)((long)target + 64), (std.br*)((long)source + 64));
        *(byte*)((long)target + 92) = *(byte*)((long)source + 92);
        *(byte*)((long)target + 93) = *(byte*)((long)source + 93);
        *(int*)((long)target + 96) = *(int*)((long)source + 96);
        return target;
    }

    /// <summary>
    /// Copies 8 bytes at offset 0 and assigns the std.br member at offset 8 through fna.
    /// </summary>
    internal static unsafe CloudPCInfo* AssignCloudPCInfo(CloudPCInfo* target, CloudPCInfo* source)
    {
        *(long*)target = *(long*)source;
        fna((std.br*)((long)target + 8), (std.br*)((long)source + 8));
        return target;
    }

    /// <summary>
    /// The std.br members at offsets 4, 32, 76 and 104 are again 28 bytes apart and go through fna.
    /// Plain fields at 0, 64, 72 and 132 to 144 are copied directly.
    /// </summary>
    internal static unsafe LanDevice* AssignLanDevice(LanDevice* target, LanDevice* source)
    {
        *(int*)target = *(int*)source;
        fna((std.br*)((long)target + 4), (std.br*)((long)source + 4));
        fna((std.br*)((long)target + 32), (std.br*)((long)source + 32));
        *(long*)((long)target + 64) = *(long*)((long)source + 64);
        *(int*)((long)target + 72) = *(int*)((long)source + 72);
        fna((std.br*)((long)target + 76), (std.br*)((long)source + 76));
        fna((std.br*)((long)target + 104), (std.br*)((long)source + 104));
        *(int*)((long)target + 132) = *(int*)((long)source + 132);
        *(int*)((long)target + 136) = *(int*)((long)source + 136);
        *(int*)((long)target + 140) = *(int*)((long)source + 140);
        *(int*)((long)target + 144) = *(int*)((long)source + 144);
        return target;
    }

    /// <summary>
    /// Runs fmu on the record and frees it only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyCloudDeviceInfo(CloudDeviceInfo* info, uint flags)
    {
        fmu(info);
        if ((flags & 1u) != 0u)
        {
            delete((void*)info);
        }
        return (void*)info;
    }

    /// <summary>
    /// Runs fmv on the record and frees it only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyCloudPCInfo(CloudPCInfo* info, uint flags)
    {
        fmv(info);
        if ((flags & 1u) != 0u)
        {
            delete((void*)info);
        }
        return (void*)info;
    }

    /// <summary>
    /// Runs fmz on the device record and frees it only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyLanDevice(LanDevice* device, uint flags)
    {
        fmz(device);
        if ((flags & 1u) != 0u)
        {
            delete((void*)device);
        }
        return (void*)device;
    }

    internal static unsafe void DestructEventSink(CEventSink* sink)
    {
    }

    /// <summary>
    /// Zeroes the 32-bit pointer slot at offset 0. The other InitComPtr overloads do the same for
    /// their own types.
    /// </summary>
    internal static unsafe ATL.cy* InitComPtr(ATL.cy* ptr)
    {
        *(int*)ptr = 0;
        return ptr;
    }

    /// <summary>
    /// Does no initialization and returns the pointer unchanged, as the two overloads below also
    /// do.
    /// </summary>
    internal static unsafe INetworkListManagerEvents* ConstructInterface(INetworkListManagerEvents* events)
    {
        return events;
    }

    internal static unsafe INetworkEvents* ConstructInterface(INetworkEvents* events)
    {
        return events;
    }

    internal static unsafe INetworkConnectionEvents* ConstructInterface(INetworkConnectionEvents* events)
    {
        return events;
    }

    /// <summary>
    /// Sets up COM on this thread with flag 0x2 before running dtt on the sink. A negative result
    /// other than -2147417850 is returned at once without running the sink. CoUninitialize is
    /// called only when the init did not return that code, so each successful init gets its
    /// matching uninit.
    /// </summary>
    internal static unsafe uint EventSinkThreadProc(void* pArg)
    {
        int initResult = CoInitializeEx(null, 0x2u);
        int result;
        if (initResult < 0 && -2147417850 != initResult)
        {
            result = initResult;
        }
        else
        {
            result = dtt((CEventSink*)pArg);
            if (-2147417850 != initResult)
            {
                CoUninitialize();
            }
        }
        return (uint)result;
    }

    /// <summary>
    /// This and the following network handlers have empty bodies, so every notification is accepted
    /// and dropped.
    /// </summary>
    internal static unsafe void OnConnectivityChanged(CEventSink* sink, NLM_CONNECTIVITY NewConnectivity)
    {
    }

    internal static unsafe void OnNetworkAdded(CEventSink* sink, _GUID networkId)
    {
    }

    internal static unsafe void OnNetworkDeleted(CEventSink* sink, _GUID networkId)
    {
    }

    internal static unsafe void OnNetworkConnectivityChanged(CEventSink* sink, _GUID networkId, NLM_CONNECTIVITY newConnectivity)
    {
    }

    internal static unsafe void OnNetworkPropertyChanged(CEventSink* sink, _GUID networkId, NLM_NETWORK_PROPERTY_CHANGE flags)
    {
    }

    internal static unsafe void OnConnectionConnectivityChanged(CEventSink* sink, _GUID networkId, NLM_CONNECTIVITY newConnectivity)
    {
    }

    internal static unsafe void OnConnectionPropertyChanged(CEventSink* sink, _GUID networkId, NLM_CONNECTION_PROPERTY_CHANGE flags)
    {
    }

    /// <summary>
    /// Compares the 32-bit value held in the slot with pT. ComPtrEquals below gives the opposite
    /// answer.
    /// </summary>
    internal static unsafe bool ComPtrNotEquals(ATL.ls* ptr, IConnectionPoint* pT)
    {
        return !(*(int*)ptr == (long)pT);
    }

    /// <summary>
    /// Increments the count at byte offset 12 without interlocking and returns the new value. Two
    /// threads calling it at once can lose an increment.
    /// </summary>
    internal static unsafe uint AddRef(ATL.ua* obj)
    {
        *(int*)((long)obj + 12) += 1;
        return (uint)(*(int*)((long)obj + 12));
    }

    internal static unsafe ATL.ty* InitComPtr(ATL.ty* ptr)
    {
        *(int*)ptr = 0;
        return ptr;
    }

    /// <summary>
    /// The interface pointer sits at offset 0, so the slot's own address also serves as the address
    /// of the interface pointer. GetNetworkAddress and the other Get...Address helpers rely on the
    /// same layout.
    /// </summary>
    internal static unsafe INetworkListManager** GetListManagerAddress(ATL.ub* ptr)
    {
        return (INetworkListManager**)ptr;
    }

    /// <summary>
    /// Reads the 32-bit value at offset 0 as the pointer held in the slot. GetUnknown and
    /// GetConnectionPoint read it the same way.
    /// </summary>
    internal static unsafe ATL.uc* GetListManager(ATL.ub* ptr)
    {
        return (ATL.uc*)*(int*)ptr;
    }

    internal static unsafe ATL.tz* InitComPtr(ATL.tz* ptr)
    {
        *(int*)ptr = 0;
        return ptr;
    }

    internal static unsafe INetwork** GetNetworkAddress(ATL.ud* ptr)
    {
        return (INetwork**)ptr;
    }

    internal static unsafe bool ComPtrEquals(ATL.ls* ptr, IConnectionPoint* pT)
    {
        return *(int*)ptr == (long)pT;
    }

    internal static unsafe ATL.ub* InitComPtr(ATL.ub* ptr)
    {
        *(int*)ptr = 0;
        return ptr;
    }

    internal static unsafe ATL.ud* InitComPtr(ATL.ud* ptr)
    {
        *(int*)ptr = 0;
        return ptr;
    }

    /// <summary>
    /// Forwards to DispatchMessageW and returns its value unchanged.
    /// </summary>
    internal static unsafe int DispatchMessage(tagMSG* lpMsg)
    {
        return DispatchMessageW(lpMsg);
    }

    /// <summary>
    /// Forwards to GetMessageW with the same filter range and returns its value unchanged, so a
    /// caller's loop must still test it.
    /// </summary>
    internal static unsafe int GetMessage(tagMSG* lpMsg, HWND__* hWnd, uint wMsgFilterMin, uint wMsgFilterMax)
    {
        return GetMessageW(lpMsg, hWnd, wMsgFilterMin, wMsgFilterMax);
    }

    /// <summary>
    /// Passes the stored string handle to SysFreeString but leaves the slot's value in place.
    /// </summary>
    internal static unsafe void FreeBstr(ATL.CComBSTR* bstr)
    {
        SysFreeString(*(int*)bstr);
    }

    internal static unsafe IUnknown* GetUnknown(ATL.uj* ptr)
    {
        return (IUnknown*)*(int*)ptr;
    }

    internal static unsafe ATL.uk* GetConnectionPoint(ATL.ls* ptr)
    {
        return (ATL.uk*)*(int*)ptr;
    }

    internal static unsafe IUnknown** GetUnknownAddress(ATL.uj* ptr)
    {
        return (IUnknown**)ptr;
    }

    internal static unsafe ATL.uj* InitComPtr(ATL.uj* ptr)
    {
        *(int*)ptr = 0;
        return ptr;
    }

    internal static unsafe ATL.uh* InitComPtr(ATL.uh* ptr)
    {
        *(int*)ptr = 0;
        return ptr;
    }

    internal static unsafe IConnectionPoint** GetConnectionPointAddress(ATL.ls* ptr)
    {
        return (IConnectionPoint**)ptr;
    }

    internal static unsafe ATL.um* GetConnectionPointContainer(ATL.ul* ptr)
    {
        return (ATL.um*)*(int*)ptr;
    }

    internal static unsafe IConnectionPointContainer** GetConnectionPointContainerAddress(ATL.ul* ptr)
    {
        return (IConnectionPointContainer**)ptr;
    }

    internal static unsafe ATL.ul* InitComPtr(ATL.ul* ptr)
    {
        *(int*)ptr = 0;
        return ptr;
    }

    internal static unsafe ATL.ui* InitComPtr(ATL.ui* ptr)
    {
        *(int*)ptr = 0;
        return ptr;
    }

    internal static void AtlNoOp()
    {
    }

    /// <summary>
    /// Passes the module to dwa as a CAtlModule and returns the same pointer.
    /// </summary>
    internal static unsafe ATL.un* ConstructAtlModule(ATL.un* module)
    {
        dwa((ATL.CAtlModule*)module);
        return module;
    }

    internal static unsafe void DestructAtlModule70(ATL._ATL_MODULE70* module)
    {
    }

    /// <summary>
    /// Both TermAtlModule overloads end up in ebs, the second after a cast to CAtlModule.
    /// </summary>
    internal static unsafe void TermAtlModule(ATL.CAtlModule* module)
    {
        ebs(module);
    }

    internal static unsafe void TermAtlModule(ATL.un* module)
    {
        ebs((ATL.CAtlModule*)module);
    }

    /// <summary>
    /// Uses an interlocked increment on the lock count at byte offset 8 and returns the new count.
    /// ModuleUnlock decrements the same field.
    /// </summary>
    internal static unsafe int ModuleLock(ATL.CAtlModule* module)
    {
        return InterlockedIncrement((int*)((long)module + 8));
    }

    internal static unsafe int ModuleUnlock(ATL.CAtlModule* module)
    {
        return InterlockedDecrement((int*)((long)module + 8));
    }

    /// <summary>
    /// Reads the lock count without interlocking, so the value may already be stale when it is
    /// used.
    /// </summary>
    internal static unsafe int GetModuleLockCount(ATL.CAtlModule* module)
    {
        return *(int*)((long)module + 8);
    }

    /// <summary>
    /// Both overloads return the fixed code -2147467259 without touching the registry or
    /// pMapEntries. Real registration goes through RegisterModuleResource.
    /// </summary>
    internal static unsafe int UpdateRegistryFromResource(ATL.CComModule* module, uint nResID, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
    {
        return -2147467259;
    }

    internal static unsafe int UpdateRegistryFromResource(ATL.CComModule* module, char* lpszRes, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
    {
        return -2147467259;
    }

    /// <summary>
    /// Forwards the resource id, the register flag and the map entries to dwq on the module as a
    /// CAtlModule.
    /// </summary>
    internal static unsafe int RegisterModuleResource(ATL.CComModule* module, uint nResID, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
    {
        return dwq((ATL.CAtlModule*)module, nResID, bRegister, pMapEntries);
    }

    internal static unsafe IRegistrarBase* ConstructRegistrarBase(IRegistrarBase* registrar)
    {
        return registrar;
    }

    /// <summary>
    /// Zeroes the keys pointer (offset 0), the values pointer (offset 4) and the count (offset 8).
    /// GetSimpleArraySize, GetSimpleArrayItem and the Destroy and Clear methods read these same
    /// slots.
    /// </summary>
    internal static unsafe ATL.uq* InitSimpleArray(ATL.uq* array)
    {
        *(int*)array = 0;
        *(int*)((long)array + 4) = 0;
        *(int*)((long)array + 8) = 0;
        return array;
    }

    /// <summary>
    /// Zeroes three 32-bit fields at offsets 0, 4 and 8.
    /// </summary>
    internal static unsafe ATL.CExpansionVector* InitExpansionVector(ATL.CExpansionVector* vector)
    {
        *(int*)vector = 0;
        *(int*)((long)vector + 4) = 0;
        *(int*)((long)vector + 8) = 0;
        return vector;
    }

    /// <summary>
    /// Returns the fixed code -2147467263 without writing ppvObject, so no interface is ever handed
    /// out here.
    /// </summary>
    internal static unsafe int QueryInterface(ATL.CRegObject* regObject, _GUID* riid, void** ppvObject)
    {
        return -2147467263;
    }

    /// <summary>
    /// Returns a fixed 1, and Release below a fixed 0. No count is kept, so the object's lifetime
    /// is not governed by these calls.
    /// </summary>
    internal static unsafe uint AddRef(ATL.CRegObject* regObject)
    {
        return 1u;
    }

    internal static unsafe uint Release(ATL.CRegObject* regObject)
    {
        return 0u;
    }

    /// <summary>
    /// Frees the key block and the value block only when their pointers are non-zero, zeroing each
    /// pointer after freeing it, and resets the count. A second call finds zero pointers and frees
    /// nothing. ClearSimpleArray below does the same steps.
    /// </summary>
    internal static unsafe void DestroySimpleArray(ATL.uq* array)
    {
        uint keys = (uint)(*(int*)array);
        if (keys != 0u)
        {
            free(keys);
            *(int*)array = 0;
        }
        uint values = (uint)(*(int*)((long)array + 4));
        if (values != 0u)
        {
            free(values);
            *(int*)((long)array + 4) = 0;
        }
        *(int*)((long)array + 8) = 0;
    }

    internal static unsafe void DestructCriticalSection(ATL.CComCriticalSection* section)
    {
    }

    /// <summary>
    /// The byte at offset 24 records whether the section was set up. It is cleared before
    /// DeleteCriticalSection, so the section is deleted at most once.
    /// </summary>
    internal static unsafe void TermSafeDeleteCriticalSection(ATL.CComSafeDeleteCriticalSection* section)
    {
        if (*(byte*)((long)section + 24) != 0)
        {
            *(sbyte*)((long)section + 24) = 0;
            DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
        }
    }

    /// <summary>
    /// Uses the same flag byte at offset 24 as the safe-delete section, set by
    /// InitSafeDeleteCriticalSection.
    /// </summary>
    internal static unsafe void TermAutoDeleteCriticalSection(ATL.CComAutoDeleteCriticalSection* section)
    {
        ATL.CComAutoDeleteCriticalSection* initialized = (ATL.CComAutoDeleteCriticalSection*)((long)section + 24);
        if (*(byte*)initialized != 0)
        {
            *(sbyte*)initialized = 0;
            DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
        }
    }

    internal static unsafe int GetSimpleArraySize(ATL.uq* array)
    {
        return *(int*)((long)array + 8);
    }

    /// <summary>
    /// Valid indexes run from 0 to count minus 1. Entries are 4 bytes wide, so index 2 gives the
    /// key base plus 8. Any other index raises exception 3221225612 and returns null.
    /// </summary>
    internal static unsafe char** GetSimpleArrayItem(ATL.uq* array, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((long)array + 8))
        {
            return (char**)(nIndex * 4 + *(int*)array);
        }
        RaiseException(3221225612u, 1u, 0u, null);
        return null;
    }

    internal static unsafe void ClearSimpleArray(ATL.uq* array)
    {
        uint keys = (uint)(*(int*)array);
        if (keys != 0u)
        {
            free(keys);
            *(int*)array = 0;
        }
        uint values = (uint)(*(int*)((long)array + 4));
        if (values != 0u)
        {
            free(values);
            *(int*)((long)array + 4) = 0;
        }
        *(int*)((long)array + 8) = 0;
    }

    /// <summary>
    /// Takes the critical section at byte offset 16 around dxl on the expansion vector at offset 4.
    /// FinalConstructRegObject must have initialized that section first.
    /// </summary>
    internal static unsafe int ClearExpansions(ATL.CRegObject* regObject)
    {
        ATL.CRegObject* section = (ATL.CRegObject*)((long)regObject + 16);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)section);
        int result = dxl((ATL.CExpansionVector*)((long)regObject + 4));
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)section);
        return result;
    }

    /// <summary>
    /// Starts from the failure code -2147467259 and sets 0 once InitializeCriticalSection returns.
    /// Only an exception with code -1073741801 maps to -2147024882. Any other exception is not
    /// caught and propagates.
    /// </summary>
    internal static unsafe int InitCriticalSection(ATL.CComCriticalSection* section)
    {
        int result = -2147467259;
        try
        {
            InitializeCriticalSection((_RTL_CRITICAL_SECTION*)section);
            result = 0;
        }
        catch when (-1073741801 == System.Runtime.InteropServices.Marshal.GetExceptionCode())
        {
            result = -2147024882;
        }
        return result;
    }

    /// <summary>
    /// Sets the initialized flag at offset 24 only on success, so TermSafeDeleteCriticalSection
    /// will not delete a section that never started.
    /// </summary>
    internal static unsafe int InitSafeDeleteCriticalSection(ATL.CComSafeDeleteCriticalSection* section)
    {
        int result = InitCriticalSection((ATL.CComCriticalSection*)section);
        if (result >= 0)
        {
            *(sbyte*)((long)section + 24) = 1;
        }
        return result;
    }

    /// <summary>
    /// Initializes the section at byte offset 16 of the object and sets its flag at offset 24 of
    /// that section on success. ClearExpansions uses this same section.
    /// </summary>
    internal static unsafe int FinalConstructRegObject(ATL.CRegObject* regObject)
    {
        ATL.CComSafeDeleteCriticalSection* section = (ATL.CComSafeDeleteCriticalSection*)((long)regObject + 16);
        int result = InitCriticalSection((ATL.CComCriticalSection*)section);
        if (result >= 0)
        {
            *(sbyte*)((long)section + 24) = 1;
        }
        return result;
    }

    /// <summary>
    /// Reads the instance handle as the 32-bit value at byte offset 4 of the module.
    /// </summary>
    internal static unsafe HINSTANCE__* GetResourceInstance(ATL.CAtlBaseModule* module)
    {
        return (HINSTANCE__*)*(int*)((long)module + 4);
    }

    /// <summary>
    /// Copies lp into lpDest, writing each single quote twice, and stops at the source terminator
    /// or once written reaches destSizeInChars - 1. The result is always terminated unless the size
    /// is 0, in which case nothing is written. For example, size 5 with "a'b" gives "a''b" plus the
    /// terminator. A quote whose double would not fit is written only once.
    /// </summary>
    internal static unsafe void EscapeSingleQuotes(char* lpDest, uint destSizeInChars, char* lp)
    {
        if (destSizeInChars != 0u)
        {
            uint written = 0u;
            uint limit = destSizeInChars - 1u;
            ushort ch;
            if (0u < limit)
            {
                do
                {
                    ch = *(ushort*)lp;
                    if (ch == 0)
                    {
                        break;
                    }
                    *(ushort*)lpDest = ch;
                    lpDest++;
                    if (*(ushort*)lp == 39)
                    {
                        written += 1u;
                        if (written < destSizeInChars - 1u)
                        {
                            *(ushort*)lpDest = 39;
                            lpDest++;
                        }
                    }
                    lp++;
                    written += 1u;
                }
                while (written < limit);
            }
            *(ushort*)lpDest = 0;
        }
    }

    /// <summary>
    /// The capacity is given in characters and shifted left by one to get bytes, and the copy
    /// includes the terminator. For example, "abc" needs 8 bytes: maxSize 4 gives 8 bytes and
    /// succeeds, while maxSize 3 gives 6 bytes and fails. True means memcpy_s returned 0.
    /// </summary>
    internal static unsafe bool ocscpy_s(char* dest, uint maxSize, char* src)
    {
        int length = lstrlenW(src);
        return 0 == memcpy_s((void*)dest, maxSize << 1, (void*)src, (uint)(length * 2 + 2));
    }

    /// <summary>
    /// Returns the UTF-16 length from lstrlenW, not counting the terminator.
    /// </summary>
    internal static unsafe int ocslen(char* x)
    {
        return lstrlenW(x);
    }

    internal static unsafe ATL.us* InitComPtr(ATL.us* ptr)
    {
        *(int*)ptr = 0;
        return ptr;
    }

    /// <summary>
    /// Passes the held pointer to fnr, then zeroes the slot. ReleaseCoTaskMemory below performs the
    /// identical steps.
    /// </summary>
    internal static unsafe void FreeCoTaskMemory(ATL.us* ptr)
    {
        fnr(*(int*)ptr);
        *(int*)ptr = 0;
    }

    internal static unsafe void ReleaseCoTaskMemory(ATL.us* ptr)
    {
        fnr(*(int*)ptr);
        *(int*)ptr = 0;
    }

    /// <summary>
    /// Stores p in the slot without calling fnr on whatever the slot held before.
    /// </summary>
    internal static unsafe void AttachCoTaskMemory(ATL.us* ptr, char* p)
    {
        *(int*)ptr = (int)p;
    }

    /// <summary>
    /// Ignores size and returns p itself, so the caller supplies the storage. PlacementDelete below
    /// frees nothing.
    /// </summary>
    internal static unsafe void* PlacementNew(uint size, char** p)
    {
        return (void*)p;
    }

    internal static unsafe void PlacementDelete(void* memory, char** p)
    {
    }

    /// <summary>
    /// Copies the 32-bit value from item into the entry and returns the entry.
    /// </summary>
    internal static unsafe ATL.uq.ur* ConstructArrayEntry(ATL.uq.ur* entry, char** item)
    {
        *(int*)entry = *(int*)item;
        return entry;
    }
    #endregion
}
