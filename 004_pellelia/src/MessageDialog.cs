/// <summary>
/// Shows the application's custom message boxes through static entry points that store the title,
/// text, icon, dialog type and button style in static fields, then build a CMyMessageBox from those
/// fields on the calling thread. ShowMessage and ShowFeedbackMessage preset the result to Ignore,
/// display the box, copy the box's result back and close it. Failures are logged, not thrown.
/// Before a message box appears, any tracked waiting box is closed after a short pause, so the
/// message replaces the waiting indicator. All state is static and unlocked, so overlapping calls
/// write the same fields.
/// </summary>
public class MessageDialog {
    private static pellelia.CMyMessageBox mWaitingBox;
    private static pellelia.CMyMessageBox mMessageBox;
    private static System.Threading.Thread mWaitingThread;
    private static System.Threading.Thread mMessageThread;
    private static string mTitle;
    private static string mMessage;
    private static pellelia.DlgIconType mIconType;
    private static pellelia.DialogType mDialogType;
    private static pellelia.MsgBoxBtnType mButtontType;
    private static System.Windows.Forms.DialogResult mResult;
    private static System.Threading.ThreadStart mWaitingThreadStart;
    private static System.Threading.ThreadStart mMessageThreadStart;
    private static bool mIsReady;

    /// <summary>
    /// Wraps _ShowWaiting and _ShowMessage as ThreadStart delegates so they can serve as thread
    /// entry points.
    /// </summary>
    static MessageDialog() {
        MessageDialog.mWaitingThreadStart = new System.Threading.ThreadStart(MessageDialog._ShowWaiting);
        MessageDialog.mMessageThreadStart = new System.Threading.ThreadStart(MessageDialog._ShowMessage);
    }

    /// <summary>
    /// Public wrapper that logs any exception from closing the waiting box instead of passing it
    /// on; when no waiting box is tracked it does nothing.
    /// </summary>
    public static void CloseWaiting() {
        try {
            MessageDialog._CloseWaiting();
        } catch (System.Exception ex) {
            Logger.Instance.WriteLine("Close waiting box failed : " + ex.Message);
        }
    }

    public static System.Windows.Forms.DialogResult ShowMessage(
            string title,
            string message,
            pellelia.DlgIconType iconType,
            pellelia.MsgBoxBtnType buttonType) {
        System.Exception ex = null;
        try {
            // The arguments go into static fields because _ShowMessage takes no parameters and
            // reads everything from them.
            MessageDialog.mMessage = message;
            MessageDialog.mTitle = title;
            MessageDialog.mIconType = iconType;
            MessageDialog.mDialogType = pellelia.DialogType.normal;
            MessageDialog.mButtontType = buttonType;
            MessageDialog.mIsReady = false;
            // Ignore is what the caller gets back if showing throws, or if a box is already open,
            // because mResult is only overwritten after a box closes.
            MessageDialog.mResult = System.Windows.Forms.DialogResult.Ignore;
            MessageDialog._ShowMessage();
        } catch (System.Exception exception) {
            ex = exception;
            Logger.Instance.WriteLine("Show message box failed : " + ex.Message);
        }
        // Holds the box's result, copied in _ShowMessage after the box closed.
        return MessageDialog.mResult;
    }
    public static System.Windows.Forms.DialogResult ShowMessage(
            string message,
            pellelia.DlgIconType iconType,
            pellelia.MsgBoxBtnType buttonType) {
        // Same as the four-argument overload, using the portal title from LocalizedText.
        return MessageDialog.ShowMessage(
            LocalizedText.AlririoPortal,
            message,
            iconType,
            buttonType);
    }
    /// <summary>
    /// Like ShowMessage, but routes through _ShowFeedbackMessage so the box can be owned by the
    /// feedback window.
    /// </summary>
    public static System.Windows.Forms.DialogResult ShowFeedbackMessage(
            string message,
            pellelia.DlgIconType iconType,
            pellelia.MsgBoxBtnType buttonType) {
        System.Exception ex = null;
        try {
            MessageDialog.mMessage = message;
            MessageDialog.mTitle = LocalizedText.AlririoPortal;
            MessageDialog.mIconType = iconType;
            MessageDialog.mDialogType = pellelia.DialogType.normal;
            MessageDialog.mButtontType = buttonType;
            MessageDialog.mIsReady = false;
            MessageDialog.mResult = System.Windows.Forms.DialogResult.Ignore;
            MessageDialog._ShowFeedbackMessage();
        } catch (System.Exception exception) {
            ex = exception;
            Logger.Instance.WriteLine("Show message box failed : " + ex.Message);
        }
        return MessageDialog.mResult;
    }
    private static void _ShowWaiting() {
        System.Exception ex = null;
        try {
            // Creates a box without buttons and flags readiness once the object exists, before it
            // is shown; any failure is logged under ERR.
            MessageDialog.mWaitingBox = new pellelia.CMyMessageBox(pellelia.MsgBoxBtnType.None);
            MessageDialog.mIsReady = true;
            MessageDialog.mWaitingBox.ShowWaitingBox();
        } catch (System.Exception exception) {
            ex = exception;
            Logger.Instance.WriteLine(
                Logger.Category.ERR,
                "Show async waiting box failed: " + ex.Message);
        }
    }
    private static void _CloseWaiting() {
        // Runs only while mWaitingThread is set. It pauses through Module1.Sleep(250) before
        // asking the box to close, then clears both references so a second call does nothing.
        if (MessageDialog.mWaitingThread != null) {
            global::Module1.Sleep(250u);
            MessageDialog.mWaitingBox.CloseWindows();
            MessageDialog.mWaitingBox = null;
            MessageDialog.mWaitingThread = null;
        }
    }
    private static void _ShowMessage() {
        // Only one message box at a time: if mMessageBox is still set, nothing is shown and
        // mResult keeps the caller's preset value.
        if (MessageDialog.mMessageBox == null) {
            MessageDialog.mMessageBox = new pellelia.CMyMessageBox(MessageDialog.mButtontType);
            MessageDialog.mIsReady = true;
            // The waiting box is closed after the message box is built but before it is shown.
            MessageDialog._CloseWaiting();
            MessageDialog.mMessageBox.ShowDialogBox(
                MessageDialog.mMessage,
                MessageDialog.mTitle,
                MessageDialog.mIconType,
                MessageDialog.mDialogType);
            // Reads the result before _CloseMessage drops the reference to the box.
            MessageDialog.mResult = MessageDialog.mMessageBox.mResult;
            MessageDialog._CloseMessage();
        }
    }
    private static void _ShowFeedbackMessage() {
        System.IntPtr hwnd;
        System.Windows.Forms.Form mOwner = null;
        // Unlike _ShowMessage, this always creates a new box, even while one is referenced, and
        // gives it its own window text.
        MessageDialog.mMessageBox = new pellelia.CMyMessageBox(MessageDialog.mButtontType);
        MessageDialog.mMessageBox.Text = LocalizedText.AlririoPortal + "FeedbackMessageBox";
        MessageDialog.mIsReady = true;
        // Same waiting-box teardown as _CloseWaiting, written inline.
        if (MessageDialog.mWaitingThread != null) {
            global::Module1.Sleep(250u);
            MessageDialog.mWaitingBox.CloseWindows();
            MessageDialog.mWaitingBox = null;
            MessageDialog.mWaitingThread = null;
        }
        // Looks for a top-level window titled with the feedback title. If one is found, its handle
        // is cast to a Form of this process and passed as owner; otherwise the owner stays null.
        hwnd = global::Module1.FindWindowW(
            null,
            LocalizedText.FeedbackTitle);
        if (hwnd != System.IntPtr.Zero) {
            mOwner = (System.Windows.Forms.Form)System.Windows.Forms.Control.FromHandle(hwnd);
        }
        MessageDialog.mMessageBox.ShowDialogBox(
            MessageDialog.mMessage,
            MessageDialog.mTitle,
            MessageDialog.mIconType,
            MessageDialog.mDialogType,
            mOwner);
        MessageDialog.mResult = MessageDialog.mMessageBox.mResult;
        MessageDialog._CloseMessage();
    }
    private static void _CloseMessage() {
        System.Exception ex = null;
        // Closes the box's control window and logs any exception. The reference is cleared in
        // every case, so the next _ShowMessage can create a box.
        if (MessageDialog.mMessageBox != null) {
            try {
                MessageDialog.mMessageBox.CloseWindows();
            } catch (System.Exception exception) {
                ex = exception;
                Logger.Instance.WriteLine(ex.Message);
            }
            MessageDialog.mMessageBox = null;
        }
    }
}
