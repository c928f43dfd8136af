using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace pellelia
{
    /// <summary>
    /// The start: the command line that Module1.CmdHelpOperation documents, each argument to its
    /// handler; with no argument, console or show, the tray client.
    /// </summary>
    static class Program
    {
        private static CommandWindow mCommandWindow;
        private static CommandWindow mMsgProcWindow;

        [STAThread]
        static void Main(string[] args)
        {
            if (Module1.IsFirstArgument(args, "help"))
                Module1.CmdHelpOperation();
            else if (Module1.IsFirstArgument(args, "file"))
                Module1.CmdFileOperation();
            else if (Module1.IsFirstArgument(args, "faq"))
                Module1.CmdFaqOperation(args);
            else if (Module1.IsFirstArgument(args, "feedback"))
                Module1.CmdFeedbackOperation(args);
            else if (Module1.IsFirstArgument(args, "newversion"))
                Module1.CmdNewVersionOperation(args);
            else if (Module1.IsFirstArgument(args, "createccd"))
                UtilFuncs.OperateCcdbyService(CCDMonSrv.REQTYPE.CREATE_CCD, "createccd");
            else if (Module1.IsFirstArgument(args, "closeccd"))
                UtilFuncs.OperateCcdbyService(CCDMonSrv.REQTYPE.CLOSE_CCD, "closeccd");
            else if (Module1.IsFirstArgument(args, "updater") || Module1.IsFirstArgument(args, "installer") || Module1.IsFirstArgument(args, "silent"))
                RunUpdater(args);
            else
                RunClient(args);
        }

        /// <summary>
        /// UpdateForm's type: the product in the units, 10 for the installer, 100 for silent. The log
        /// is the updater or installer log that FeedbackForm collects.
        /// </summary>
        static void RunUpdater(string[] args)
        {
            UpdateItemType product = UpdateItemType.Empty;   // every product
            if (Module1.HasOptionArgument(args, "portal"))
                product = UpdateItemType.AlririoPortal;
            else if (Module1.HasOptionArgument(args, "photo"))
                product = UpdateItemType.AlririoPhoto;
            else if (Module1.HasOptionArgument(args, "media"))
                product = UpdateItemType.AlririoMedia;
            else if (Module1.HasOptionArgument(args, "doc"))
                product = UpdateItemType.AlririoDocs;
            else if (Module1.HasOptionArgument(args, "remotefiles"))
                product = UpdateItemType.AlririoRemoteFile;
            int type = (int)product;
            if (Module1.IsFirstArgument(args, "installer"))
                type += 10;
            if (Module1.IsFirstArgument(args, "silent"))
                type += 100;
            Logger.Instance.Init(Module1.IsFirstArgument(args, "installer") ? "installer" : "updater");
            UpdateForm form = new UpdateForm(type);
            if (type >= 100)   // silent: the form shows itself once its check finds an update, else it ends
            {
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    if (form.mCheckResult == CheckResult.NotYet)
                        return;
                    timer.Stop();
                    if (form.mCheckResult == CheckResult.NoUpdate)
                        form.ExitProgram();
                };
                timer.Start();
            }
            Application.Run();
        }

        internal static void RunClient(string[] args)
        {
            Logger.Instance.ConsoleEnable = Module1.IsFirstArgument(args, "console");
            Logger.Instance.Init("App");
            Application.ThreadException += Module1.PortalThreadException;
            AppDomain.CurrentDomain.UnhandledException += Module1.PortalUnhandledException;
            if (Module1.CheckAlririoCloudRunning() < 0)
                return;
            CcdManager.Instance.LoadSettings();
            SettingsForm form = new SettingsForm();
            mCommandWindow = new CommandWindow("abDocsPelleLia", form);
            mMsgProcWindow = new CommandWindow("Alririo TS MsgProc ", form);
            form.InitialByLoginState(Module1.IsFirstArgument(args, "show"));
            Application.Run();
        }
    }

    /// <summary>
    /// A hidden window of the running client, found by its title: the product's commands posted
    /// to it (WM_USER and above, from this process or another) go to SettingsForm.Command, with
    /// wParam and lParam as its two strings. "abDocsPelleLia" is the one PostMsgToItself posts to;
    /// "Alririo TS MsgProc " is the one CheckAlririoCloudRunning and UpdateForm look for as the
    /// running client (a second start posts the exit command 1322 to it).
    /// </summary>
    class CommandWindow : NativeWindow
    {
        private SettingsForm mForm;

        public CommandWindow(string title, SettingsForm form)
        {
            mForm = form;
            CreateParams cp = new CreateParams();
            cp.Caption = title;
            CreateHandle(cp);
        }

        protected override void WndProc(ref Message m)
        {
            // the Docs commands (1724-1727, 1779, 1780) carry their paths as handles of the strings
            bool paths = m.Msg >= 1535 + 189 && m.Msg <= 1535 + 192 || m.Msg == 1535 + 244 || m.Msg == 1535 + 245;
            if (m.Msg >= 0x0400)
                mForm.Command(m.Msg, paths ? Take(m.WParam) : m.WParam.ToString(), paths ? Take(m.LParam) : m.LParam.ToString());
            else
                base.WndProc(ref m);
        }

        private static string Take(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return "";
            GCHandle text = GCHandle.FromIntPtr(handle);
            string s = (string)text.Target;
            text.Free();
            return s;
        }
    }
}
