/*
 * Enumerations that pick a dialog's button row, its icon and its kind; no member sets its own
 * number, so values count up from zero in declaration order, and moving a member changes the value
 * that every stored or compared setting relies on.
 */
namespace pellelia
{
    /// <summary>
    /// The button rows DialogBoxControl lays out. The other names callers use are the same rows
    /// under another name.
    /// </summary>
    public enum MsgBoxBtnType
    {
        MBTN_NOBUTTON,
        MBTN_OK,
        MBTN_OK_CANCEL,
        MBTN_YN,
        MBTN_YN_INSTALL,
        MBTN_YN_REINSTALL,
        MBTN_YN_AGREE,
        MBTN_ABOUT,
        MBTN_YN_LOGOUT,
        MBTN_YN_LINK,
        MBTN_YN_UNHANDLED_EXCEPTION,
        MBTN_YN_CYBER_CONFLICT,
        MBTN_YN_IOAC_UNAVAILABLE,
        /// <summary>
        /// Each alias takes the value of the row it names and adds no row, so two aliases of one
        /// row cannot both be case labels of one switch, and Enum.ToString on such a value may
        /// return any of its names.
        /// </summary>
        None = MBTN_NOBUTTON,
        BTN_NONE = MBTN_NOBUTTON,
        OK = MBTN_OK,
        Ok = MBTN_OK,
        ok = MBTN_OK,
        Btn_Ok = MBTN_OK,
        MBBT_ONLYOK = MBTN_OK,
        oneBtn = MBTN_OK,
        OKCancel = MBTN_OK_CANCEL,
        OkCancel = MBTN_OK_CANCEL,
        okCancel = MBTN_OK_CANCEL,
        OkHelp = MBTN_OK_CANCEL,
        BTN_SETTINGCLOUD_APPLY = MBTN_OK_CANCEL,
        YesCancel = MBTN_YN,
        ContinueCancel = MBTN_YN,
        LinkNowCancel = MBTN_YN_LINK,
        SendReportCancel = MBTN_YN_UNHANDLED_EXCEPTION
    }

    public enum DlgIconType
    {
        info,
        question,
        warn,
        error,
        wait,
        version
    }

    public enum DialogType
    {
        normal,
        mid
    }
}
