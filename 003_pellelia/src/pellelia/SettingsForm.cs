/*
 * Hosts a window the user never sees. It signs the user in on a background worker, then builds the
 * visible setup window inside a translucent backdrop form and passes numeric commands on to it.
 * The constructor creates only the tray icon and the sign-in worker. InitialByLoginState starts
 * that worker, and RetryToInitialComplete builds everything else once through InitialForm, so
 * frm_Setup, frm_Alpha and the timers stay null until that first completion. Command dispatches
 * numbered commands with two text arguments to the setup form, tray balloons and AsyncOperations.
 * Three timer and worker pairs check after a network address change, poll the connection and watch
 * for a firewall block; they hand off to each other and share static counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Reflection;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;

using Microsoft.Win32.TaskScheduler;
using LocalDeviceDiscovery;
using LocalDevice;

namespace pellelia
{
    public partial class SettingsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owns the tray icon created in the constructor, so DisposeComponents and Dispose free the
        /// icon along with it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        TrayIcon mIcon;
        /// <summary>
        /// Null until InitialForm runs from RetryToInitialComplete. Members that use it without a
        /// check, such as SetIconByStatus with Connected and most Command cases, assume that has
        /// happened.
        /// </summary>
        SetupForm frm_Setup;
        /// <summary>
        /// Translucent backdrop that frames frm_Setup. ShowSetup, minimize and close act on both
        /// windows together so they stay in step.
        /// </summary>
        AlphaBGForm frm_Alpha;
        PasswordChangedForm frm_PasswordChanged;
        /// <summary>
        /// Set each time the password-changed dialog is shown, so SignInOnPWChanged and
        /// SignOutOnPWChanged can close the current one.
        /// </summary>
        TranslucentDialog frm_TranslucentDialog;
        /// <summary>
        /// Each System.Timers.Timer only starts its paired BackgroundWorker on a tick; the checking
        /// itself happens in the matching Run handler.
        /// </summary>
        private System.Timers.Timer tmr_NetworkAddressChangedCheck;
        private System.Timers.Timer tmr_ConnectionStatusCheck;
        private System.Timers.Timer tmr_FirewallBlockCheck;
        private System.ComponentModel.BackgroundWorker bgw_RetryToInitial;
        private System.ComponentModel.BackgroundWorker bgw_NetworkAddressChangedCheck;
        private System.ComponentModel.BackgroundWorker bgw_ConnectionStatusCheck;
        private System.ComponentModel.BackgroundWorker bgw_FirewallBlockCheck;
        /// <summary>
        /// Holds the first argument of the last 1130 command seen while the tag file is absent and
        /// first is 1, 2, 3 or 4.
        /// </summary>
        private string mLastState;
        /// <summary>
        /// True from the moment command 1134 shows the password-changed dialog until the user signs
        /// in or out from it. While it is true, command 1323 reopens that dialog instead of doing
        /// anything else.
        /// </summary>
        private bool mShowPWChangedPanel;
        /// <summary>
        /// Set by Reset when it starts a settings reset. It makes command 1323 skip its immediate
        /// follow-up and leaves that follow-up to ShowCloudNdMgPanel, which clears it.
        /// </summary>
        private bool mDelayToShowUI;
        /// <summary>
        /// The first argument Reset saw, kept so the deferred CheckCNUpdate can pass it to
        /// CheckForCNUpdate; cleared after each use.
        /// </summary>
        private string mUIAction;

        /// <summary>
        /// Intervals are in milliseconds, as System.Timers.Timer expects: the address-change check
        /// fires after 10 s, connection polling runs every 5 s and firewall checks run every 10 s.
        /// </summary>
        static int NetworkAddressChangedCheckInterval = 10000;
        static int ConnectionStatusCheckInterval = 5000;
        static int FirewallBlockCheckInterval = 10000;
        /// <summary>
        /// With these limits a block is reported on the sixth consecutive offline reading, and
        /// firewall checking gives up after twelve runs, about two minutes at the 10 s interval.
        /// </summary>
        static int MaxOfflineTimes = 6;
        static int MaxFirewallBlockCheckTimes = 12;

        /// <summary>
        /// Static counters shared by every instance and by the worker threads.
        /// FirewallBlockCheckRun advances them; the 1179 case and NetworkAddressChangedCheckRun
        /// zero them before restarting the firewall timer.
        /// </summary>
        static int mOfflineTimes = 0;
        static int mFirewallBlockCheckTimes = 0;

        /// <summary>
        /// Result handed from RetryToInitialRun to RetryToInitialComplete. All flags start false,
        /// so a worker that stops early means no sign-in, no sign-in page and no automatic pop-up.
        /// </summary>
        private class RetryToInitialEventArgs : EventArgs
        {
            public bool IsSuccessToSigIn { get; set; }
            public bool IsShowSignInPanel { get; set; }
            public bool IsAutoPop { get; set; }

            public RetryToInitialEventArgs()
            {
                IsSuccessToSigIn = false;
                IsShowSignInPanel = false;
                IsAutoPop = false;
            }
        }

        /// <summary>
        /// Result of one address-change check, read by NetworkAddressChangedCheckComplete to choose
        /// the balloon and the tray icon state.
        /// </summary>
        private class NetworkAddressChangedCheckEventArgs : EventArgs
        {
            public bool IsShowIoacNotReady { get; set; }
            public bool IsConnected { get; set; }

            public NetworkAddressChangedCheckEventArgs()
            {
                IsShowIoacNotReady = false;
                IsConnected = true;
            }
        }

        /// <summary>
        /// Result of one connection poll, read by ConnectionStatusCheckComplete to set the tray
        /// icon.
        /// </summary>
        private class ConnectionStatusCheckEventArgs : EventArgs
        {
            public bool IsConnected { get; set; }

            public ConnectionStatusCheckEventArgs()
            {
                IsConnected = true;
            }
        }

        /// <summary>
        /// Result of one firewall check; IsBlocked turns true only on the reading that reaches
        /// MaxOfflineTimes.
        /// </summary>
        private class FirewallBlockCheckEventArgs : EventArgs
        {
            public bool IsBlocked { get; set; }

            public FirewallBlockCheckEventArgs()
            {
                IsBlocked = false;
            }
        }
                
        /// <summary>
        /// Creates only the tray icon and the sign-in worker. The forms, timers and network
        /// handlers wait for RetryToInitialComplete, which is reached after InitialByLoginState
        /// starts the worker. The first status set here is not Connected, so SetIconByStatus does
        /// not touch frm_Setup, which is still null.
        /// </summary>
        public SettingsForm()
        {
            components = new System.ComponentModel.Container();
            mIcon = new TrayIcon(components);

            mIcon.OnClickLaunch += OnIconClickLaunch;

            SetIconByStatus(StatusIcon.Initializng);

            //Initial settings form by another thread
            bgw_RetryToInitial = new BackgroundWorker();
            bgw_RetryToInitial.DoWork += new DoWorkEventHandler(RetryToInitialRun);
            bgw_RetryToInitial.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RetryToInitialComplete);
            bgw_RetryToInitial.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Passes the status on to the tray icon. For Connected it also calls SetTourItem with
        /// whether the setup form is outside its tutorial, which needs frm_Setup to exist.
        /// </summary>
        public void SetIconByStatus(StatusIcon status)
        {
            mIcon.SetIconByStatus(status);

            if (status == StatusIcon.Connected)
                mIcon.SetTourItem(frm_Setup.IsDuringTutorial == false);
        }

        /// <summary>
        /// Starts the background sign-in with isAutoPop as its argument. A call made while the
        /// worker is still busy is dropped, along with its isAutoPop value.
        /// </summary>
        public void InitialByLoginState(bool isAutoPop)
        {
            if (bgw_RetryToInitial.IsBusy == false)
                bgw_RetryToInitial.RunWorkerAsync(isAutoPop);
        }

        /// <summary>
        /// Refreshes the setup form's document state, restores both windows from minimized and
        /// brings the backdrop forward. Turning TopMost on and then off raises it above other
        /// windows without leaving it pinned there.
        /// </summary>
        public void ShowSetup()
        {
            frm_Setup.UpdateDocSNG();

            this.WindowState = FormWindowState.Normal;
            frm_Alpha.WindowState = FormWindowState.Normal;
            frm_Alpha.Show();
            frm_Alpha.TopMost = true;
            frm_Alpha.Activate();
            frm_Alpha.TopMost = false;
        }

        /// <summary>
        /// Sends one numeric command through two switches in turn. Their case values do not
        /// overlap, so at most one case runs. first and second carry command-specific text,
        /// sometimes parsed with int.Parse or Convert.ToInt32, which throw on non-numeric text.
        /// Most cases use frm_Setup without a null check, so they assume InitialForm has already
        /// run.
        /// </summary>
        public void Command(int command, String first, String second)
        {
            List<LocalDeviceDiscovery.LocalDeviceInfo> cloudNodeList = null;

            // While an async operation is running, only 1130, 1318 and commands from 1525 to 1549
            // get through. Example: 1323 is logged and dropped, while 1529 or 1540 go on to the
            // switches.
            if (AsyncOperations.Instance.mIsRunning && command != 1130 && command != 1318
                    && (command < 1525 || command > 1549))
            {
                Logger.Instance.WriteLine(Logger.Category.MSG, "Skip command " + command + " for async operation is running");
                return;
            }

            switch ((int)command)
            {
                case 1529:
                    if (frm_Setup != null)
                        frm_Setup.ReadyForCloudNodeNetworkReset();
                    break;
                // Command 1126 always hides the cloud node panel. IsUnlinked makes the logout and
                // message box happen once, so a repeated 1126 neither logs out again nor stacks
                // dialogs; setup is shown only after OK.
                case 1126:
                    frm_Setup.ShowCloudNdMgPanel(false);

                    if (frm_Setup.IsUnlinked == false)
                    {
                        frm_Setup.IsUnlinked = true;

                        AsyncOperations.Instance.Logout();
                        Point location = this.Location;
                        if (DialogResult.OK == CMyMessageBox.Show(LocalizedText.ReceiveUnlinkedMessage, LocalizedText.ReceiveUnlinkedTitle, pellelia.DlgIconType.info, pellelia.DialogType.normal, false, location, MsgBoxBtnType.MBBT_ONLYOK))
                        {
                            ShowSetup();
                        }
                    }
                    break;
                // Commands 1127 and 1320 both tell the setup form about a migration caused by
                // sign-out, then log out.
                case 1126 + 1:
                case 1126 + 194:
                    frm_Setup.NotifyMigrate(CCloudNodeWizard_Panel.MigrateReason.CCD_SIGNOUT);
                    AsyncOperations.Instance.Logout();
                    break;
                // Command 1130 calls CheckIfUserHaveCloudNode once on every path. The 5 branch
                // calls it and breaks early, so it does not run a second time at the end of the
                // case.
                case 1126 + 4:
                    if (File.Exists(UtilFuncs.GetPSNTagFullPath()) == false)
                    {
                        if (first == "2" || first == "3")
                        {
                            Logger.Instance.WriteLine("Cloud PC is online or standby");
                            mLastState = first;
                        }
                        else if (first == "1" || first == "4")
                            mLastState = first;
                    }
                    else if (first == "5")
                    {
                        AsyncOperations.Instance.CheckIfUserHaveCloudNode();
                        break;
                    }
                    else
                    {
                        // With the tag file present, 7 asks CcdManager again and forces the setup
                        // form out of its PSN state only when the service reports PSN disabled.
                        if (first == "7")
                        {
                            Logger.Instance.WriteLine("Settings_form: Command - WM_CLOUDPC_CHANGED, Storage node update.");
                            if (CcdManager.Instance.IsPSNEnabled == false)
                            {
                                Logger.Instance.WriteLine("Settings_form: Command - WM_CLOUDPC_CHANGED, Really is not Cloud PC");
                                frm_Setup.ChangeState(StateEvent.ForceDisablePSN);
                            }
                        }
                    }
                    AsyncOperations.Instance.CheckIfUserHaveCloudNode();
                    break;
                // Command 1134 acts only for a signed-in user with a name. It sets
                // mShowPWChangedPanel so a later 1323 reopens the same dialog, and wires the
                // dialog's sign-in and sign-out events to SignInOnPWChanged and
                // SignOutOnPWChanged.
                case 1126 + 8:
                    if (CcdManager.Instance.IsLoggedIn && !string.IsNullOrEmpty(CcdManager.Instance.UserName))
                    {
                        frm_Setup.LoginStateForPWChanged();
                        mShowPWChangedPanel = true;

                        frm_PasswordChanged = new PasswordChangedForm(CcdManager.Instance.UserName);
                        frm_PasswordChanged.SignInEvnt += SignInOnPWChanged;
                        frm_PasswordChanged.SignOutEvent += SignOutOnPWChanged;

                        // The local variable hides the field, so it is copied into
                        // this.frm_TranslucentDialog, which the two handlers later close.
                        TranslucentDialog frm_TranslucentDialog = new TranslucentDialog(frm_PasswordChanged);
                        this.frm_TranslucentDialog = frm_TranslucentDialog;
                        frm_TranslucentDialog.ShowDialogBox("password_changed", false, null);

                        frm_Setup.NotifyMigrate(CCloudNodeWizard_Panel.MigrateReason.USER_CHANGE_PASSWORD);
                    }
                    break;
                // Command 1179 starts firewall checking with both counters zeroed unless checking
                // is already running. RetryToInitialComplete posts 1179 after each sign-in. The
                // case uses the timer directly, so InitialForm must have run.
                case 1126 + 53:
                    if (tmr_FirewallBlockCheck.Enabled == false)
                    {
                        mOfflineTimes = 0;
                        mFirewallBlockCheckTimes = 0;

                        tmr_FirewallBlockCheck.Start();
                        Logger.Instance.WriteLine(Logger.Category.MSG, "Start timer to check firewall block");
                    }

                    break;
                // Command 1224: first is a window handle and second a value. When EnableService
                // accepts them, message 1807 is posted back to that window with second as wParam
                // and 1 as lParam. Example: first "4660" and second "3" post 1807 with wParam 3 to
                // handle 4660.
                case 1126 + 98:
                    if (frm_Setup.EnableService(int.Parse(first), int.Parse(second)))
                    {
                        IntPtr hWnd = new IntPtr(int.Parse(first));
                        Module1.PostMessageW(hWnd, 1807, new UIntPtr((uint)int.Parse(second)), new IntPtr(1));
                    }
                    break;
                // Command 1318 passes the async guard, but it acts only for a signed-in user.
                case 1126 + 192:
                    if (CcdManager.Instance.IsLoggedIn)
                    {
                        mIcon.ShowIOACNotReadyBalloon();
                        frm_Setup.UpdateIOAC();
                    }
                    break;
                // Command 1322 removes the tray icon before exiting. RetryToInitialComplete also
                // posts it after an SSL error.
                case 1126 + 196:
                    mIcon.DisposeIcon();
                    UtilFuncs.ExitProgram();
                    break;
                // Command 1323, also raised by a tray icon click, first reopens a pending
                // password-changed dialog. Otherwise, for a signed-in user whose password is
                // unchanged, it may bring up the control page, runs Reset, and acts on first
                // unless Reset deferred that. In every other case it just shows setup.
                case 1126 + 197:
                    if (mShowPWChangedPanel)
                    {
                        frm_PasswordChanged = new PasswordChangedForm(CcdManager.Instance.UserName);
                        frm_PasswordChanged.SignInEvnt += SignInOnPWChanged;
                        frm_PasswordChanged.SignOutEvent += SignOutOnPWChanged;

                        TranslucentDialog frm_TranslucentDialog = new TranslucentDialog(frm_PasswordChanged);
                        this.frm_TranslucentDialog = frm_TranslucentDialog;
                        frm_TranslucentDialog.ShowDialogBox("password_changed", false, null);
                    }
                    else
                    {
                        if (CcdManager.Instance.IsLoggedIn && !UtilFuncs.IsPWChanged())
                        {
                            // first 1 brings the control page forward. During the tutorial,
                            // though, the break leaves the whole switch, skipping Reset and
                            // everything after it.
                            if ("1" == first)
                            {
                                if (!frm_Setup.IsExperienceTour)
                                {
                                    if (frm_Setup.IsDuringTutorial)
                                        break;

                                    frm_Setup.SetControlPage();

                                    frm_Setup.TopMost = true;
                                    frm_Setup.TopMost = false;
                                }
                            }
                            // Cleared before Reset, so only a reset started by this call defers
                            // the follow-up below.
                            mDelayToShowUI = false;

                            Reset(first, second);

                            // Example: first 8 with no deferral switches a visible setup form to
                            // the cloud node page and reports a critical update. With a deferral,
                            // Reset saves the same 8 in mUIAction, and CheckCNUpdate uses it
                            // later.
                            if (!mDelayToShowUI)
                            {
                                if ("5" == first)
                                {
                                    frm_Setup.ShouldShowCloudNodePage = true;
                                    if (frm_Setup.Visible)
                                        frm_Setup.SetTabControlCloudNodePage();

                                    frm_Setup.PromptForConnectionAndReset();
                                }
                                else if ("8" == first)
                                {
                                    frm_Setup.ShouldShowCloudNodePage = true;
                                    if (frm_Setup.Visible)
                                        frm_Setup.SetTabControlCloudNodePage();

                                    frm_Setup.FoundCriticalUpdate();
                                }
                                else if ("7" == first)
                                {
                                    frm_Setup.ShouldShowCloudNodePage = true;
                                    if (frm_Setup.Visible)
                                        frm_Setup.SetTabControlCloudNodePage();

                                    frm_Setup.FoundOptionalUpdate();
                                }
                                else if (CcdManager.Instance.HasCloudNode)
                                {
                                    frm_Setup.CheckForCNUpdate(mUIAction);
                                }

                                // Consumes any action left over from an earlier deferred reset, so
                                // it is not passed to CheckForCNUpdate twice.
                                mUIAction = "";
                            }

                            // Runs the same device follow-up as the async completion events,
                            // whether or not the reset was deferred.
                            if (frm_Setup.IsNormalTypeApply())
                                UpdateDevicesComplete();
                        }
                        else
                            ShowSetup();
                    }
                    break;
                case 1126 + 198:
                    // Command 1324 parses first as the product type; a product with no info does
                    // nothing.
                    AlririoCloudProductType product_type = (AlririoCloudProductType)(Convert.ToInt32(first));
                    ProductInfo app = AutoUpdateManager.Instance.GetProductInfo(product_type);
                    if (app != null)
                    {
                        if (app.IsHalfwayInstall)
                        {
                            // A half-finished plugin install stops the drives and the service,
                            // starts the portal install and ends this process. The logger is
                            // closed first because System.Environment.Exit does not return.
                            if (product_type == AlririoCloudProductType.Plugin)
                            {
                                CCloudNodeWizard_Panel.BringDownSDD();
                                CCloudNodeWizard_Panel.BringDownVirtualDrive();

                                UtilFuncs.OperateCcdbyService(CCDMonSrv.REQTYPE.REQTYPE_STOP, "installation stage 2");
                                AutoUpdateManager.Instance.StartInstallProduct(AlririoCloudProductType.Portal);
                                Logger.Instance.Quit();
                                System.Environment.Exit(0);
                                break;
                            }
                            // Any other half-finished product only asks the user to reboot.
                            mIcon.ShowRebootToInstallBallon(app.Name);
                        }
                        else
                        {
                            mIcon.ShowNewVersionInstalledBallon(app.Name);
                        }
                    }
                    break;
                default:
                    break;
            }

            switch (command)
            {
                // Command 1535 shows the network-reset balloon only when every condition holds.
                // The conditions are checked left to right, so the online check runs only for a
                // signed-in user with a node.
                case 1535 + 0:
                    if (CcdManager.Instance.IsLoggedIn && CcdManager.Instance.HasCloudNode &&
                        !CcdManager.Instance.CheckIfCloudNodeOnline() && !frm_Setup.CloudNodeBeingConfigured() && !UtilFuncs.IsCloudNodePWChanged())
                        mIcon.ShowCloudeNodeNetworkResetBalloon();
                    break;
                // Command 1536 switches to the cloud node page for a signed-in user without a
                // node, outside configuration. Then, in every case, it posts 1323 to itself: with
                // 8 when first is 2, with 7 when first is 3, otherwise with 0. 8 and 7 are values
                // the 1323 case tests first against.
                case 1535 + 1:
                    if (CcdManager.Instance.IsLoggedIn && CcdManager.Instance.HasCloudNode == false &&
                        CTabController.IsCloudNodeBeingConfigured == false)
                    {
                        if (frm_Setup != null)
                        {
                            if (CcdManager.Instance.IsPSNEnabledCache || UtilFuncs.EnterOrbeSignupFlow)
                            {
                                frm_Setup.ShouldShowCloudNodePage = true;
                                frm_Setup.SetTabControlCloudNodePage();
                            }
                        }
                    }
                    if (first == "2")
                    {
                        UtilFuncs.PostMsgToItself(1323, 8, 0);
                    }
                    else if (first == "3")
                    {
                        UtilFuncs.PostMsgToItself(1323, 7, 0);
                    }
                    else
                        UtilFuncs.PostMsgToItself(1323, 0, 0);
                    break;
                // Command 1537: with the setup form hidden, it posts 1323 with 5 rather than
                // prompting directly. With the form visible, it prompts now unless configuration
                // is under way.
                case 1535 + 2:
                    if (CcdManager.Instance.IsLoggedIn && CcdManager.Instance.HasCloudNode &&
                        !CTabController.IsCloudNodeBeingConfigured)
                    {
                        if (frm_Setup != null)
                        {
                            if (frm_Setup.Visible == false)
                            {
                                UtilFuncs.PostMsgToItself(1323, 5, 0);
                            }
                            else
                            {
                                if (!frm_Setup.CloudNodeBeingConfigured())
                                {
                                    frm_Setup.SetTabControlCloudNodePage();
                                    frm_Setup.PromptForConnectionAndReset();
                                }
                            }
                        }
                    }
                    break;
                // Commands 1538 and 1539 make the setup form open on the cloud node page next time
                // and show a migration balloon built from second.
                case 1535 + 3:
                    if (frm_Setup != null)
                        frm_Setup.ShouldShowCloudNodePage = true;

                    mIcon.ShowCloudeNodeMigrationStartBalloon(second);
                    break;
                case 1535 + 4:
                    if (frm_Setup != null)
                        frm_Setup.ShouldShowCloudNodePage = true;

                    mIcon.ShowCloudeNodeMigrationCompletedBalloon(second);
                    break;
                case 1535 + 5:
                    mIcon.SetIconText(first, second);
                    break;
                case 1535 + 6:
                    if (frm_Setup != null)
                        frm_Setup.VDriveMounted(first);
                    break;
                case 1535 + 7:
                    mIcon.ShowCloudNodeCritUpdateBalloon();
                    break;
                // Command 1543, posted at the end of InitialForm, replays every known cloud node
                // into the setup form as if discovery had just found it. Any exception, including
                // a null list, is logged and the remaining nodes are skipped.
                case 1535 + 8:
                    try
                    {
                        if (CcdManager.Instance.HasCloudNode == true)
                            cloudNodeList = UtilFuncs.GetCloudNode(true);
                        else
                            cloudNodeList = UtilFuncs.GetCloudNode(false);

                        for (int i = 0; i < cloudNodeList.Count; ++i)
                        {
                            Logger.Instance.WriteLine("----Reporting Device in GetCurrentLocalDevices, Device->UUID: " + cloudNodeList[i].UUID + ", DeviceID: " + cloudNodeList[i].DeviceID);
                            LocalDeviceDiscovery.LocalDeviceDiscoveryEventArgs e = new LocalDeviceDiscovery.LocalDeviceDiscoveryEventArgs(cloudNodeList[i]);
                            frm_Setup.DiscoveryAddOrbeDevice(null, e);
                        }
                    }
                    catch (Exception exception)
                    {
                        Logger.Instance.WriteLine("----Exception Occurred while GetCurrentLocalDevices, ex: " + exception.Message);
                    }
                    break;
                case 1535 + 9:
                    if (CTabController.IsCloudNodeBeingConfigured == false)
                        mIcon.ShowCloudeNodeFindBalloon();
                    break;
                case 1535 + 10:
                    frm_Setup.PromptMigrationStorageFull();
                    break;
                case 1535 + 11:
                    frm_Setup.PromptMigrationLogOut();
                    break;
                case 1535 + 12:
                    frm_Setup.PromptMigrationUnavailable();
                    break;
                case 1535 + 13:
                    mIcon.ShowCloudNodeUpdatingBalloon();
                    break;
                case 1535 + 14:
                    mIcon.ShowCloudNodeOptionalUpdateBalloon();
                    break;
                // Commands 1724 to 1727 pass file watcher events on, with first as the old path
                // and second as the new one.
                case 1535 + 189:
                    DocSaveAndGoProc(WatcherChangeTypes.Created, first, second);
                    break;
                case 1535 + 190:
                    DocSaveAndGoProc(WatcherChangeTypes.Changed, first, second);
                    break;
                case 1535 + 191:
                    DocSaveAndGoProc(WatcherChangeTypes.Deleted, first, second);
                    break;
                case 1535 + 192:
                    DocSaveAndGoProc(WatcherChangeTypes.Renamed, first, second);
                    break;
                // Command 1779 opens a document conflict. 1780 closes it and then starts the
                // pending copy-back on its own worker.
                case 1535 + 244:
                    this.mIcon.DocsConflictOpen(first, second);
                    break;
                case 1535 + 245:
                    this.mIcon.DocsConflictClose(first);
                    DocSaveAndGoPendingCopyback(first);
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Disposes the container and with it the tray icon it holds; called from Dispose.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Builds the real UI and every network monitor. RetryToInitialComplete calls it once,
        /// guarded by frm_Setup being null. The form itself stays invisible, with zero opacity, no
        /// taskbar button and a cancelled Closing event; the user sees frm_Setup inside frm_Alpha
        /// instead.
        /// </summary>
        private void InitialForm()
        {
            SizeF dlu = new SizeF(7F, 15F);
            this.AutoScaleDimensions = dlu;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // The base 758 by 558 client size is scaled by the DPI rate. At a rate of 1.5 it
            // becomes 1137 by 837, and the int casts drop any fraction.
            Size formSize = new Size((int)(758 * DPIAware.DpiRate()), (int)(558 * DPIAware.DpiRate()));
            ClientSize = formSize;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = LocalizedText.AlririoCloud;
            Opacity = 0;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Closing += OnClose;
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);


            //SetupForm
            frm_Setup = new SetupForm(mIcon);
            // Title mouse events of the setup form are forwarded to the backdrop form's own panel
            // mouse handlers.
            frm_Setup.TitleMouseDown += OnSetupTitleMouseDown;
            frm_Setup.TitleMouseMove += OnSetupTitleMouseMove;
            frm_Setup.TitleMouseUp += OnSetupTitleMouseUp;
            frm_Setup.OnClickMinimize += OnSetupClickMinimize;
            frm_Setup.OnClickClose += OnSetupClickClose;
            frm_Alpha = new AlphaBGForm("box_bg2", "Alririo Portal ", false);
            this.frm_Alpha.SetControlledWindow(frm_Setup);


            mIcon.Parent = frm_Setup;

            UtilFuncs.MonitorDownloadFile(true);
            UtilFuncs._FileWatcher = new FileMonitor.FileWatcher(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));

            // Address changes start the check chain below; availability changes are only posted on
            // as 1129.
            NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkAvailabilityChanged);
            NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetWorkAddressChanged);

            // AutoReset is true for all three timers, so each keeps ticking until its own Run
            // handler stops it.
            tmr_NetworkAddressChangedCheck = new System.Timers.Timer();
            tmr_NetworkAddressChangedCheck.Elapsed += new System.Timers.ElapsedEventHandler(NetworkAddressChangedCheckTimer);
            tmr_NetworkAddressChangedCheck.Interval = NetworkAddressChangedCheckInterval;
            tmr_NetworkAddressChangedCheck.AutoReset = true;

            tmr_ConnectionStatusCheck = new System.Timers.Timer();
            tmr_ConnectionStatusCheck.Elapsed += new System.Timers.ElapsedEventHandler(ConnectionStatusCheckTimer);
            tmr_ConnectionStatusCheck.Interval = ConnectionStatusCheckInterval;
            tmr_ConnectionStatusCheck.AutoReset = true;

            tmr_FirewallBlockCheck = new System.Timers.Timer();
            tmr_FirewallBlockCheck.Elapsed += new System.Timers.ElapsedEventHandler(FirewallBlockCheckTimer);
            tmr_FirewallBlockCheck.Interval = FirewallBlockCheckInterval;
            tmr_FirewallBlockCheck.AutoReset = true;

            bgw_NetworkAddressChangedCheck = new System.ComponentModel.BackgroundWorker();
            bgw_NetworkAddressChangedCheck.DoWork += new DoWorkEventHandler(NetworkAddressChangedCheckRun);
            bgw_NetworkAddressChangedCheck.RunWorkerCompleted += new RunWorkerCompletedEventHandler(NetworkAddressChangedCheckComplete);
            bgw_NetworkAddressChangedCheck.WorkerSupportsCancellation = true;

            bgw_ConnectionStatusCheck = new System.ComponentModel.BackgroundWorker();
            bgw_ConnectionStatusCheck.DoWork += new DoWorkEventHandler(ConnectionStatusCheckRun);
            bgw_ConnectionStatusCheck.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ConnectionStatusCheckComplete);
            bgw_ConnectionStatusCheck.WorkerSupportsCancellation = true;

            bgw_FirewallBlockCheck = new System.ComponentModel.BackgroundWorker();
            bgw_FirewallBlockCheck.DoWork += new DoWorkEventHandler(FirewallBlockCheckRun);
            bgw_FirewallBlockCheck.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FirewallBlockCheckComplete);
            bgw_FirewallBlockCheck.WorkerSupportsCancellation = true;

            // Brings the tag file in line with the service. When file presence and IsPSNEnabled
            // disagree, the file is rewritten to match the service. Example: the file exists but
            // the service reports disabled, so PSNTagFile(false, user) runs; when the two agree,
            // nothing is written.
            if (CcdManager.Instance.IsLoggedIn)
            {
                bool state_for_file = File.Exists(UtilFuncs.GetPSNTagFullPath());
                bool state_for_API = CcdManager.Instance.IsPSNEnabled;
                if (state_for_file & !state_for_API || !state_for_file & state_for_API)
                {
                    UtilFuncs.PSNTagFile(state_for_API, CcdManager.Instance.UserName);
                }
            }

            mLastState = string.Empty;
            mShowPWChangedPanel = false;

            mDelayToShowUI = false;
            mUIAction = string.Empty;


            // ResetSettingsComplete finishes what Reset started through
            // AsyncOperations.Instance.ResetSettings.
            AsyncOperations.Instance.ResetSettingsComplete += new ResetSettingsHandler(ResetSettingsComplete);
            // A sign-in (or a sign-up validated at once) goes on as a start that finds the user
            // signed in.
            RegisterHandler signedIn = delegate(string result)
            {
                // The completion built here carries only IsSuccessToSigIn, so it runs the
                // post-sign-in steps without the sign-in page or an automatic pop-up. frm_Setup
                // already exists by then, so InitialForm is not run again.
                if (result.Length == 0)
                    RetryToInitialComplete(this, new RunWorkerCompletedEventArgs(new RetryToInitialEventArgs { IsSuccessToSigIn = true }, null, false));
            };
            AsyncOperations.Instance.LoginComplete += new Action<string>(signedIn);
            AsyncOperations.Instance.RegisterComplete += signedIn;
            // The linked-device update and the cloud node check both end in UpdateDevicesComplete.
            // The check is then started at once so the panel reflects the current account.
            AsyncOperations.Instance.UpdateLinkedDveCompleted += new UpdateLinkedDevicesHandler(UpdateDevicesComplete);
            AsyncOperations.Instance.CheckIfUserHaveCloudNodeCompleted += new CheckIfUserHaveCloudNodeHandler(UpdateDevicesComplete);
            AsyncOperations.Instance.CheckIfUserHaveCloudNode();

            UtilFuncs.CloudNodeInstance.RequestWLanProfile += discovery_RequestWLanProfile;

            CcdManager.Instance.OnLanDeviceChanged += OnLanDeviceChangedEvent;

            // Posts command 1543, which replays known cloud nodes into the setup form.
            UtilFuncs.PostMsgToItself(1543, 0, 0);

            Logger.Instance.WriteLine(Logger.Category.INIT, "Initial form finish!");
        }

        /// <summary>
        /// Starts a settings reset at most once while HasReset stays true, and never during the
        /// experience tour or the tutorial; SignInOnPWChanged clears HasReset to allow another one.
        /// When the setup form is in its sync panel state, or a reset is not allowed, it only shows
        /// setup.
        /// </summary>
        private void Reset(String first, String second)
        {
            // saveREG is simply true, so comparing against it means HasReset, IsExperienceTour and
            // IsDuringTutorial must all be false.
            bool saveREG = true;

            if (frm_Setup.HasReset != saveREG && frm_Setup.IsExperienceTour != saveREG && frm_Setup.IsDuringTutorial != saveREG)
            {
                try
                {
                    if (!frm_Setup.IsSyncPanelState())
                    {
                        // delay to notify the prompt message of cn discovered
                        mDelayToShowUI = true;

                        // first is kept for the follow-up that ShowCloudNdMgPanel starts after the
                        // reset's device update.
                        mUIAction = first;
                        // The reset runs asynchronously unless ApplyThenLaunch is set. That flag
                        // is used up here and cleared for the next call.
                        AsyncOperations.RunAsync = !frm_Setup.ApplyThenLaunch ? true : false;
                        AsyncOperations.Instance.ResetSettings();
                        frm_Setup.ApplyThenLaunch = false;

                        frm_Setup.HasReset = saveREG;
                    }
                    else
                        ShowSetup();
                }
                catch (Exception e)
                {
                    Logger.Instance.WriteLine("SettingsForm::Reset(), exception: " + e.Message);
                }
            }
            else
            {
                ShowSetup();
            }
        }

        /// <summary>
        /// Shared end point of the linked-device update, the cloud node check and command 1323. It
        /// starts the virtual drive if a node exists and the drive is down. Then, unless a node is
        /// being configured, it shows the management panel for a registered node, or for a
        /// discovered one when PSN is enabled in the cache or the sign-up flow is active.
        /// </summary>
        private void UpdateDevicesComplete()
        {
            if (CcdManager.Instance.HasCloudNode && !UtilFuncs.VirtualDriveIsUp)
                AsyncOperations.Instance.EnableVirtualDrive();

            if (frm_Setup.CloudNodeBeingConfigured() == false)
            {
                bool suss = false;
                if (CcdManager.Instance.HasCloudNode == true ||
                    ((CcdManager.Instance.IsPSNEnabledCache || UtilFuncs.EnterOrbeSignupFlow) && frm_Setup.CloudNodeDiscovered()))
                {
                    suss = true;
                }

                // The completion events may arrive off the UI thread. Invoke runs the panel update
                // on the UI thread and waits for it, and the return keeps it from running twice.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { ShowCloudNdMgPanel(suss); }));
                    return;
                }
                else
                {
                    ShowCloudNdMgPanel(suss);
                }

            }
        }

        /// <summary>
        /// Runs when AsyncOperations finishes the reset that Reset started. It passes the results
        /// to the setup form, pauses with Module1.Sleep(350) before starting the label animation,
        /// then shows setup.
        /// </summary>
        private void ResetSettingsComplete(String result, bool enableCameraRoll, bool enableRemoteFile)
        {
            frm_Setup.ResetSettingsComplete(result, enableCameraRoll, enableRemoteFile);
            Module1.Sleep(350);

            frm_Setup.CheckForCloudNodeLabelAnimation();

            ShowSetup();

        }

        /// <summary>
        /// Clears the flag first so command 1323 stops reopening the dialog, closes the dialog and
        /// its translucent host, then logs out; any failure is only logged.
        /// </summary>
        private void SignOutOnPWChanged()
        {
            try
            {
                mShowPWChangedPanel = false;
                frm_PasswordChanged.Close();
                frm_TranslucentDialog.Close();

                AsyncOperations.Instance.Logout();
            }
            catch (Exception E)
            {
                Logger.Instance.WriteLine("SettingsForm::SignOutOnPWChanged, Exception: " + E.Message);
            }
        }
        /// <summary>
        /// Handles the user re-entering the password in the changed-password dialog. It closes the
        /// dialog, stores the new password and clears HasReset so the next 1323 may reset settings
        /// again. Then it signs in again with the lowercased machine name; the handler InitialForm
        /// attached to LoginComplete takes over from there.
        /// </summary>
        private void SignInOnPWChanged(String password)
        {
            try
            {
                mShowPWChangedPanel = false;
                frm_PasswordChanged.Close();
                frm_TranslucentDialog.Close();

                frm_Setup.SetPassword(password);
                frm_Setup.HasReset = false;

                AsyncOperations.Instance.Login(CcdManager.Instance.UserName, password, System.Environment.MachineName.ToLower(), false, true, false);
            }
            catch (Exception E)
            {
                Logger.Instance.WriteLine("SettingsForm::SignInOnPWChanged, Exception: " + E.Message);
            }
        }

        /// <summary>
        /// Shows or hides the cloud node panel. When shown with a node while a Reset follow-up is
        /// pending, it starts CheckCNUpdate on a new thread and clears mDelayToShowUI, so the
        /// deferred follow-up runs once per reset.
        /// </summary>
        private void ShowCloudNdMgPanel(bool b)
        {
            frm_Setup.ShowCloudNdMgPanel(b);

            if (b && mDelayToShowUI && CcdManager.Instance.HasCloudNode)
            {
                Thread ui = new Thread(CheckCNUpdate);
                ui.Start();
                mDelayToShowUI = false;
            }
        }

        /// <summary>
        /// Runs on its own thread so the pause does not hold up the caller. It waits via
        /// Module1.Sleep(800), then checks for cloud node updates with the action Reset saved, and
        /// clears that action.
        /// </summary>
        private void CheckCNUpdate()
        {
            Module1.Sleep(800); // consist of the time of start changing color on tray icon. 
            frm_Setup.CheckForCNUpdate(mUIAction);
            mUIAction = "";
        }

        /// <summary>
        /// Answers the discovery object's request for a WLAN profile by filling in the event
        /// arguments, which the requester reads after the handler returns.
        /// </summary>
        private void discovery_RequestWLanProfile(Object o, LocalDeviceDiscovery.LocalDeviceRequestWLanProfileEventArgs e)
        {
            e.ProfileXML = UtilFuncs.GetWLanProfilebyService(e.WLanInterfaceGuid);
        }

        /// <summary>
        /// Passes the new mDNS device list on when the cloud node instance exists; otherwise the
        /// change is dropped.
        /// </summary>
        private void OnLanDeviceChangedEvent(List<MDnsDevice> devicesList)
        {
            if (UtilFuncs.CloudNodeInstance != null)
                UtilFuncs.CloudNodeInstance.UpdateMDnsDeviceList(devicesList);
        }

        //--mouse event
        private void OnSetupTitleMouseDown(Object o, MouseEventArgs e)
        {
            // Each title mouse event is handed to the backdrop form's matching panel handler.
            frm_Alpha.panel1_MouseDown(o, e);
        }

        private void OnSetupTitleMouseMove(Object o, MouseEventArgs e)
        {
            frm_Alpha.panel1_MouseMove(o, e);
        }

        private void OnSetupTitleMouseUp(Object o, MouseEventArgs e)
        {
            frm_Alpha.panel1_MouseUp(o, e);
        }

        /// <summary>
        /// Minimizes this host and the backdrop together; ShowSetup restores both.
        /// </summary>
        private void OnSetupClickMinimize()
        {
            WindowState = System.Windows.Forms.FormWindowState.Minimized;
            frm_Alpha.WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }

        /// <summary>
        /// Hides instead of closing, so the application keeps running in the tray. The backdrop is
        /// set back to Normal before it is hidden so it is not left minimized.
        /// </summary>
        private void OnSetupClickClose()
        {
            Hide();
            if (frm_Alpha.WindowState != FormWindowState.Normal)
                frm_Alpha.WindowState = FormWindowState.Normal;

            frm_Alpha.Hide();
        }

        /// <summary>
        /// A tray click takes the same path as command 1323, including the async guard. Its empty
        /// arguments match none of the 1, 5, 7 or 8 tests, so it goes through Reset and the node
        /// update check.
        /// </summary>
        private void OnIconClickLaunch()
        {
            Command(1323, string.Empty, string.Empty);
        }
        //-- End mouse event

        private void OnClose(Object o, CancelEventArgs e)
        {
            // Every close request is cancelled, so this form lives as long as the process; the
            // program leaves through command 1322 or 1324.
            e.Cancel = true;
        }

        /// <summary>
        /// Starts a fresh worker on each call with the file path as its argument, so several
        /// copy-backs can run at once.
        /// </summary>
        private void DocSaveAndGoPendingCopyback(string filepath)
        {
            BackgroundWorker bgw_DocSaveAndGoPendingCopyback = new System.ComponentModel.BackgroundWorker();
            bgw_DocSaveAndGoPendingCopyback.WorkerSupportsCancellation = true;
            bgw_DocSaveAndGoPendingCopyback.DoWork += new DoWorkEventHandler(DocSaveAndGoPendingCopybackAsync);
            bgw_DocSaveAndGoPendingCopyback.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DocSaveAndGoPendingCopybackAsyncCompleted);
            bgw_DocSaveAndGoPendingCopyback.RunWorkerAsync(filepath);

        }
        private void DocSaveAndGoPendingCopybackAsyncCompleted(object o, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Acts only when the setup form's document feature is on. Deletions and renames whose old
        /// path contains the DocSNG folder under local application data are ignored. Created events
        /// pass both names; changed events pass only the old one. Example: a deleted file inside
        /// that folder is skipped, while one in Documents is removed.
        /// </summary>
        private void DocSaveAndGoProc(WatcherChangeTypes changedType, String oldName, String newName)
        {
            if (this.frm_Setup.IsDocSNG)
            {
                string str_clearfi_docSNG_folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\clear.fi\DocSNG\";
                switch (changedType)
                {
                    case WatcherChangeTypes.Created://Created
                        CcdManager.Instance.DocSaveAndGo_Add(oldName, newName);
                        break;
                    case WatcherChangeTypes.Deleted://Deleted
                        if (!oldName.Contains(str_clearfi_docSNG_folder))
                            CcdManager.Instance.DocSaveAndGo_Remove(oldName);
                        break;
                    case WatcherChangeTypes.Changed://Changed
                        CcdManager.Instance.DocSaveAndGo_Update(oldName);
                        break;
                    case WatcherChangeTypes.Renamed:
                        if (!oldName.Contains(str_clearfi_docSNG_folder))
                            CcdManager.Instance.DocSaveAndGo_Rename(oldName, newName);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. e.Result is set before anything else, so the completion
        /// always gets flags, even when the loop ends early. Without a stored user name, or after a
        /// password change, it asks for the sign-in page at once.
        /// </summary>
        private void RetryToInitialRun(Object o, DoWorkEventArgs e)
        {
            RetryToInitialEventArgs args = new RetryToInitialEventArgs();
            e.Result = args;

            args.IsAutoPop = System.Convert.ToBoolean(e.Argument);

            if (false == string.IsNullOrEmpty(CcdManager.Instance.UserName) && false == UtilFuncs.IsPWChanged())
            {
                // Waits with no time limit, polling every second, until the system reports a
                // network.
                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    // no network available, wait network available.
                    while (!NetworkInterface.GetIsNetworkAvailable())
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                // Retries sign-in every 30 seconds while the failure message contains one of the
                // five listed codes. Any other failure ends the loop with the flags as they stand.
                while (true)
                {
                    try
                    {
                        CcdManager.Instance.Login(CcdManager.Instance.UserName);

                        // register node automatically when login
                        CcdManager.Instance.RegisterStorageNode();

                        UtilFuncs.SetDRMAChecked(true);

                        // The thrown message contains none of the listed codes, so the catch logs
                        // it and breaks, leaving IsShowSignInPanel true and IsSuccessToSigIn
                        // false.
                        if (false == CcdManager.Instance.IsLoggedIn)
                        {
                            args.IsShowSignInPanel = true;
                            throw new Exception("upgrade or found no player, force user to login manually.");
                        }

                        args.IsSuccessToSigIn = true;

                        break; // automatically login success.

                    }
                    catch (Exception e_BGW)
                    {
                        if (!(e_BGW.Message.Contains("-9032") ||
                            e_BGW.Message.Contains("-9096") ||
                            e_BGW.Message.Contains("-9601") ||
                            e_BGW.Message.Contains("-9603") ||
                            e_BGW.Message.Contains("-9610")))
                        {
                            // unknown error
                            Logger.Instance.WriteLine(Logger.Category.ERR, "Occurs some unexpected error when logining automatically: " + e_BGW.ToString());
                            break;
                        }

                        // Example: a message containing -9601 waits here 30 s and tries again,
                        // while a message containing -9000 has already broken out above.
                        System.Threading.Thread.Sleep(30000);
                    }
                }
            }
            else
            {
                Logger.Instance.WriteLine(Logger.Category.INIT, "Found no user name and continue initializing");
                args.IsSuccessToSigIn = false;
                args.IsShowSignInPanel = true;
            }
        }

        /// <summary>
        /// Called by the worker's completion and directly by the sign-in delegate. A worker error
        /// is only logged, which leaves the form unbuilt. Otherwise it builds the form once, runs
        /// the post-sign-in steps on success and shows the sign-in page if asked. Then, in a
        /// separate try, it notifies the other agent window, posts follow-up commands and sets the
        /// icon.
        /// </summary>
        private void RetryToInitialComplete(Object o, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Logger.Instance.WriteLine(Logger.Category.ERR, "Retry to initial failed: " + e.Error.ToString());
            }
            else
            {
                RetryToInitialEventArgs args = (RetryToInitialEventArgs)e.Result;

                try
                {
                    // The form and its timers are only built once the login attempt finishes,
                    // whatever its result; a sign-in later finds them built.
                    if (frm_Setup == null)
                        InitialForm();

                    if (args.IsSuccessToSigIn)
                    {
                        frm_Setup.ResetSettings();

                        if (CcdManager.Instance.IsPSNEnabled)
                        {
                            //after login successful, submit unfinished step to player, asynchonously
                            if (UtilFuncs.IsAgentUnfinished())
                                UtilFuncs.NotifyCloudAgentToReCommitAll();
                        }
                        UtilFuncs.LaunchClearfiPreferencePage("-picstream");

                        UtilFuncs.CreateDeskTopAccountTag();
                        UtilFuncs.SyncCloudTag();

                        UtilFuncs.UpdateNSERemoteFilesDeviceStatus();
                    }

                    if (args.IsShowSignInPanel)
                        frm_Setup.ShowSignInPage();
                }
                catch (Exception et)
                {
                    Logger.Instance.WriteLine(Logger.Category.ERR, "Occurs some unexpected error when initialization: " + et.ToString());
                    // An error text containing 9611 shows an SSL error and posts 1322 to exit. It
                    // returns so the second block does not run.
                    if (et.ToString().Contains("9611"))
                    {
                        CMyMessageBox.ShowErrorMessage(LocalizedText.MsgSSLError);
                        UtilFuncs.PostMsgToItself(1322, 0, 0);
                        return;
                    }
                }

                try
                {

                    CcdManager.Instance.UpdateAndWriteACInfo();
                    if (CcdManager.Instance.IsLoggedIn)
                    {
                        //notify cloudagent to update credential after successfully login
                        IntPtr hWnd = Module1.FindWindowW(null, "RaldaVel Agent ");
                        // A zero handle means no window had that exact title, trailing space
                        // included, so nothing is posted.
                        if (hWnd.ToInt32() != 0)
                        {
                            Module1.PostMessageW(hWnd, 1124, new UIntPtr((uint)1), new IntPtr(0));
                            Logger.Instance.WriteLine("Send WM_LOGIN to " + "RaldaVel Agent ");
                        }

                        // 1323 opens the UI only for an automatic pop-up, while 1179 starts
                        // firewall checking after every signed-in completion.
                        if (args.IsAutoPop)
                            UtilFuncs.PostMsgToItself(1323, 0, 0);
                        UtilFuncs.PostMsgToItself(1179, 0, 0);

                        SetIconByStatus(StatusIcon.Connected);
                    }
                    else
                        ShowSetup();

                    // Runs whether or not the user ended up signed in.
                    CCloudNodeWizard_Panel.BringUpSDD();
                }
                catch (Exception et)
                {
                    Logger.Instance.WriteLine(Logger.Category.ERR, "Occurs some unexpected error after initialization: " + et.ToString());
                }
            }
        }

        /// <summary>
        /// Only posts 1129 to this window instead of acting on the event's own thread.
        /// </summary>
        private void NetworkAvailabilityChanged(Object o, NetworkAvailabilityEventArgs e)
        {
            UtilFuncs.PostMsgToItself(1129, 0, 0);
        }

        /// <summary>
        /// Acts only when signed in. If a check is busy, cancellation is requested and its timer
        /// stopped; the timer then restarts below, so the check runs a full 10 s after this change.
        /// With the worker idle and the timer already running, the countdown is not restarted.
        /// Offline document uploads are retried on every change.
        /// </summary>
        private void NetWorkAddressChanged(Object o, EventArgs e)
        {
            if (CcdManager.Instance.IsLoggedIn)
            {
                Logger.Instance.WriteLine(Logger.Category.MSG, "Network Address Changed");

                // stop all required checking when network status changed 
                if (bgw_NetworkAddressChangedCheck.IsBusy)
                {
                    bgw_NetworkAddressChangedCheck.CancelAsync();
                    tmr_NetworkAddressChangedCheck.Stop();
                }
                if (tmr_NetworkAddressChangedCheck.Enabled == false)
                {
                    // check if there has any state change.
                    tmr_NetworkAddressChangedCheck.Start();

                    Logger.Instance.WriteLine(Logger.Category.MSG, "Start timer to check IOAC, connection status and firewall block");
                }
                Logger.Instance.WriteLine("[Docs 1.1] Detect network status and try to send offline Docs upload quests");
                //send save requests stored locally
                CcdManager.Instance.DocSaveAndGoSendOfflineUploadRequest();
            }
        }

        /// <summary>
        /// Skips a tick while the previous check is still busy, so a tick does not start a second
        /// one.
        /// </summary>
        private void NetworkAddressChangedCheckTimer(Object o, System.Timers.ElapsedEventArgs e)
        {
            if (bgw_NetworkAddressChangedCheck.IsBusy == false)
                bgw_NetworkAddressChangedCheck.RunWorkerAsync();
        }

        /// <summary>
        /// Acts only when signed in; otherwise e.Result stays null and the completion does nothing.
        /// It measures IOAC readiness and connectivity once, then hands off. A disconnection starts
        /// connection polling; a connection stops polling and restarts firewall checking with
        /// zeroed counters. It stops its own timer at the end, so despite AutoReset each address
        /// change leads to one check.
        /// </summary>
        private void NetworkAddressChangedCheckRun(Object o, DoWorkEventArgs e)
        {
            if (CcdManager.Instance.IsLoggedIn)
            {
                NetworkAddressChangedCheckEventArgs args = new NetworkAddressChangedCheckEventArgs();
                e.Result = args;

                //check IOAC
                args.IsShowIoacNotReady = (UtilFuncs.IsSupportIoac && frm_Setup.IsIOACChecked && false == UtilFuncs.IsIOACReady("NetworkAddressChangedCheckRun"));

                bool isConnected = UtilFuncs.IsNetworkConnect();
                args.IsConnected = isConnected;

                // check conneciton status
                if (bgw_ConnectionStatusCheck.IsBusy)
                {
                    bgw_ConnectionStatusCheck.CancelAsync();
                    tmr_ConnectionStatusCheck.Stop();
                }
                // When connected, polling is not needed. When not connected,
                // ConnectionStatusCheckRun polls every 5 s until it sees a connection.
                if (isConnected)
                {
                    tmr_ConnectionStatusCheck.Stop();
                }
                else
                {
                    if (tmr_ConnectionStatusCheck.Enabled == false)
                    {
                        tmr_ConnectionStatusCheck.Start();
                        Logger.Instance.WriteLine(Logger.Category.MSG, "Start timer to check connection status");
                    }
                }

                // check firewall block
                if (bgw_FirewallBlockCheck.IsBusy)
                {
                    bgw_FirewallBlockCheck.CancelAsync();
                    tmr_FirewallBlockCheck.Stop();
                }
                if (isConnected)
                {
                    if (tmr_FirewallBlockCheck.Enabled == false)
                    {
                        mOfflineTimes = 0;
                        mFirewallBlockCheckTimes = 0;

                        tmr_FirewallBlockCheck.Start();
                        Logger.Instance.WriteLine(Logger.Category.MSG, "Start timer to check firewall block");
                    }
                }

                tmr_NetworkAddressChangedCheck.Stop();
                Logger.Instance.WriteLine(Logger.Category.MSG, "Stop timer to check IOAC, connection status and firewall block");
            }
        }

        /// <summary>
        /// Shows the IOAC balloon only when the check found IOAC not ready, always refreshes the
        /// IOAC display, and sets the tray icon from the measured connection.
        /// </summary>
        private void NetworkAddressChangedCheckComplete(object o, RunWorkerCompletedEventArgs e)
        {
            bool booleanTypeValue = true;

            if (e.Error != null)
            {
                Logger.Instance.WriteLine(Logger.Category.ERR, "Check IOAC, connection status and firewall block failed: " + e.Error.ToString());
            }
            else
            {
                if (e.Result != null)
                {
                    NetworkAddressChangedCheckEventArgs args = (NetworkAddressChangedCheckEventArgs)e.Result;

                    if (args.IsShowIoacNotReady == booleanTypeValue)
                    {
                        //  if IOAC changes to not ready state, prompt message
                        this.mIcon.ShowIOACNotReadyBalloon();

                        Logger.Instance.WriteLine(Logger.Category.MSG, "Show balloon to notify user IOAC not ready");
                    }
                    this.frm_Setup.UpdateIOAC();

                    if (args.IsConnected)
                    {
                        SetIconByStatus(StatusIcon.Connected);

                        Logger.Instance.WriteLine(Logger.Category.MSG, "Set connected status of tray icon for available network");
                    }
                    else
                    {
                        SetIconByStatus(StatusIcon.Disconnected);

                        Logger.Instance.WriteLine(Logger.Category.MSG, "Set disconnected status of tray icon for unavailable network");
                    }
                }
            }

        }

        private void ConnectionStatusCheckTimer(Object o, System.Timers.ElapsedEventArgs e)
        {
            if (bgw_ConnectionStatusCheck.IsBusy == false)
                bgw_ConnectionStatusCheck.RunWorkerAsync();
        }

        /// <summary>
        /// Acts only when signed in. Once connected, it stops its own timer, ending the polling
        /// that NetworkAddressChangedCheckRun started, and sends the document uploads stored while
        /// offline.
        /// </summary>
        private void ConnectionStatusCheckRun(Object o, DoWorkEventArgs e)
        {
            if (CcdManager.Instance.IsLoggedIn)
            {
                ConnectionStatusCheckEventArgs args = new ConnectionStatusCheckEventArgs();
                e.Result = args;

                bool isConnected = UtilFuncs.IsNetworkConnect();
                args.IsConnected = isConnected;

                // if conneciton status is available
                if (isConnected)
                {
                    tmr_ConnectionStatusCheck.Stop();

                    Logger.Instance.WriteLine(Logger.Category.MSG, "Stop timer to check connection status");
                    Logger.Instance.WriteLine("[Docs 1.1] Detect network status and try to send offline Docs upload quests");
                    //send save requests stored locally
                    CcdManager.Instance.DocSaveAndGoSendOfflineUploadRequest();
                }
            }
        }

        /// <summary>
        /// Sets the tray icon from each poll, so the icon stays disconnected until a poll succeeds.
        /// </summary>
        private void ConnectionStatusCheckComplete(object o, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Logger.Instance.WriteLine(Logger.Category.ERR, "Check connection status failed: " + e.Error.ToString());

            }
            else
            {
                if (e.Result != null)
                {
                    if (((ConnectionStatusCheckEventArgs)e.Result).IsConnected)
                    {
                        SetIconByStatus(StatusIcon.Connected);

                        Logger.Instance.WriteLine(Logger.Category.MSG, "Set connected status of tray icon for available network");

                    }
                    else
                    {
                        SetIconByStatus(StatusIcon.Disconnected);

                        Logger.Instance.WriteLine(Logger.Category.MSG, "Set disconnected status of tray icon for unavailable network");
                    }
                }
            }
        }


        private void FirewallBlockCheckTimer(Object o, System.Timers.ElapsedEventArgs e)
        {
            if (bgw_FirewallBlockCheck.IsBusy == false)
                bgw_FirewallBlockCheck.RunWorkerAsync();
        }

        /// <summary>
        /// Acts only when signed in. mOfflineTimes counts consecutive offline cloud readings and
        /// mFirewallBlockCheckTimes counts runs. A not-ready state leaves the offline count alone,
        /// online resets it, and any other state adds one or, at MaxOfflineTimes - 1, flags a
        /// block. Example: five offline readings raise the count to 5; the sixth flags a block and
        /// stops the timer.
        /// </summary>
        private void FirewallBlockCheckRun(Object o, DoWorkEventArgs e)
        {
            if (CcdManager.Instance.IsLoggedIn)
            {
                FirewallBlockCheckEventArgs args = new FirewallBlockCheckEventArgs();
                e.Result = args;

                if (UtilFuncs.IsNetworkConnect())
                {
                    // check PC state
                    CcdManager.PersonalCloudState state = (CcdManager.PersonalCloudState)CcdManager.Instance.GetPersonalCloudState();
                    if (state == CcdManager.PersonalCloudState.PS_NOT_READY)
                    {
                        // it is not ready, it may be offline, standby or others
                    }
                    else if (state == CcdManager.PersonalCloudState.PS_ONLINE)
                    {
                        // PC online, valid state
                        // not firewall block, reset count
                        mOfflineTimes = 0;
                    }
                    else
                    {
                        // offline or others
                        if (mOfflineTimes == MaxOfflineTimes - 1)
                        {
                            // PC offline or control file missing, occurr firewall block
                            args.IsBlocked = true;
                        }
                        else
                        {
                            // The modulo keeps the count between 0 and 5; the branch above catches
                            // 5, so the sum does not wrap here.
                            mOfflineTimes = (mOfflineTimes + 1) % MaxOfflineTimes;
                        }
                    }
                }
                else
                {
                    // network disconnected, offline or standby
                    mFirewallBlockCheckTimes = MaxFirewallBlockCheckTimes;
                }

                // Stops on the twelfth run, when the count has reached 11, or as soon as a block
                // is flagged. Example: starting from 0, runs one to eleven each add one; the
                // twelfth sees 11 and stops.
                if (mFirewallBlockCheckTimes >= MaxFirewallBlockCheckTimes - 1 || args.IsBlocked)
                {
                    // stop checking only if reach check times or block detected 
                    tmr_FirewallBlockCheck.Stop();

                    Logger.Instance.WriteLine(Logger.Category.MSG, "Stop timer to check firewall block");
                }
                else
                    mFirewallBlockCheckTimes = (mFirewallBlockCheckTimes + 1);
            }
        }

        /// <summary>
        /// A failed check zeroes the offline count so the next one starts fresh; a flagged block
        /// shows the offline balloon.
        /// </summary>
        private void FirewallBlockCheckComplete(object o, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                mOfflineTimes = 0;

                Logger.Instance.WriteLine(Logger.Category.ERR, "Check firewall block failed: " + e.Error.ToString());

            }
            else
            {
                if (e.Result != null)
                {
                    if (((FirewallBlockCheckEventArgs)e.Result).IsBlocked)
                    {
                        mIcon.ShowOfflineStatusBalloon();

                        Logger.Instance.WriteLine(Logger.Category.MSG, "Show balloon to notify user firewall block application");
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the tray icon container before the base form; finally makes sure the base form
        /// is disposed even if that throws. Calls with disposing false skip the container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
