/*
 * Serves as the single source of display text for the cloud client's dialogs, tray menu, setup and
 * update wizards, tutorials, balloons and device pages, one static read-only property per text.
 * Each property passes its own key to MUISetting2.GetMUIString2 and returns the result or an
 * English literal. A handful of getters then reshape the text: they append an ellipsis or a format
 * marker, wrap it in parentheses, trim it, or fill tokens from other keys, from fixed counts, from
 * the signed-in user name or from the installed version. Many other texts keep tokens such as
 * %Error Code%, %CloudPC%, %s, %d or {deviceName} unfilled, and the calling code must substitute
 * them before display.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Every property returns one user-facing text from the "AlririoCloudDlg" section of the active
/// language table. When MUISetting2.GetMUIString2 returns false, the English literal in the
/// property is used instead. Each get repeats the lookup, so a language change shows up on the next
/// read without any cache to clear.
/// </summary>
public class LocalizedText
{
    /// <summary>
    /// Key "AlririoCloud". The English fallback here is the same literal AlririoPortal uses, so
    /// without a translation table the two properties return identical text. They differ only when
    /// the table holds separate entries for the two keys.
    /// </summary>
    public static string AlririoCloud { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlririoCloud", ref str)) { str = "Alririo Portal"; } return str; } }
    /// <summary>
    /// Written out over several lines, but it behaves exactly like the one-line getters: one lookup
    /// with key "AlririoPortal", then the literal if the lookup reports failure.
    /// </summary>
    public static string AlririoPortal
    {
        get
        {
            // str starts as null and goes in by ref. It is overwritten only when the call returns
            // false, so any partial value GetMUIString2 leaves in it on failure is thrown away.
            string str = null;
            // Every lookup in this class names the section "AlririoCloudDlg". Moving these entries
            // to another section of the language table means changing this literal in every
            // getter.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlririoPortal", ref str))
            {
                // Reached only when the lookup returned false. The literal becomes the result
                // unchanged.
                str = "Alririo Portal";
            }
            return str;
        }
    }

    /// <summary>
    /// Key "AlririoMedia". The fallback is used only on a false return, and no post-processing
    /// follows.
    /// </summary>
    public static string AlririoMedia
    {
        get
        {
            string str = null;
            // The second argument is the key inside the section. Here it matches the property name
            // letter for letter, as it does in most getters below.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlririoMedia", ref str))
            {
                str = "Alririo Media";
            }
            return str;
        }
    }
    /// <summary>
    /// Key "AlririoVideoPlayer". Same lookup-then-literal shape as the two properties above it.
    /// </summary>
    public static string AlririoVideoPlayer
    {
        get
        {
            string str = null;
            // A true return hands back whatever the table holds for "AlririoVideoPlayer", with no
            // trimming or null check.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlririoVideoPlayer", ref str))
            {
                str = "Alririo Video Player";
            }
            return str;
        }
    }

    /// <summary>
    /// From here most getters are written on one line in the same pattern: null, lookup, literal on
    /// failure, return. The comments below point out only where a getter departs from that or where
    /// the text carries something the caller must handle.
    /// </summary>
    public static string Size { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Size", ref str)) { str = "Size"; } return str; } }
    /// <summary>
    /// Key "Item". The translation comes back as stored, so column headers get no colon or padding
    /// added here.
    /// </summary>
    public static string Item { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Item", ref str)) { str = "Item"; } return str; } }
    /// <summary>
    /// Key "Version". This is a bare word. AboutDescription builds its own version line from a
    /// separate key, "AppVersion", not from this one.
    /// </summary>
    public static string Version { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Version", ref str)) { str = "Version"; } return str; } }
    /// <summary>
    /// Key "Install". The button label is separate from the "Installing" progress text, which has
    /// its own key.
    /// </summary>
    public static string Install { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Install", ref str)) { str = "Install"; } return str; } }
    /// <summary>
    /// Key "Exit". Unlike Quit, which is listed under the tray menu, this label carries no grouping
    /// comment.
    /// </summary>
    public static string Exit { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Exit", ref str)) { str = "Exit"; } return str; } }
    /// <summary>
    /// Key "Agree". It pairs with Decline below and Disagree further down, and each is looked up
    /// separately.
    /// </summary>
    public static string Agree { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Agree", ref str)) { str = "Agree"; } return str; } }
    /// <summary>
    /// Key "Decline". Its fallback is a single word, with nothing appended.
    /// </summary>
    public static string Decline { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Decline", ref str)) { str = "Decline"; } return str; } }

    /// <summary>
    /// Key "Stop". Plain lookup with no suffix.
    /// </summary>
    public static string Stop { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Stop", ref str)) { str = "Stop"; } return str; } }
    /// <summary>
    /// The fallback literal already ends in "...", and the translated entry is returned as stored.
    /// So, unlike Waiting and Updating, a translation must carry its own ellipsis if one is wanted.
    /// </summary>
    public static string Installing { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Installing", ref str)) { str = "Installing..."; } return str; } }
    /// <summary>
    /// The "..." is added after the if, on both paths. A table entry "Waiting" therefore displays
    /// as "Waiting...", and an entry that already ends in dots gets three more.
    /// </summary>
    public static string Waiting { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Waiting", ref str)) { str = "Waiting"; } return str + "..."; } }
    /// <summary>
    /// The failure branch returns the literal straight away instead of assigning it to str. The
    /// result is the same as in the assign-then-return getters.
    /// </summary>
    public static string Browse
    {
        get
        {
            string str = null;
            // On false the method leaves at once with "Browse". On true control falls through to
            // return the looked-up text.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Browse", ref str)) { return "Browse"; }
            return str;
        }
    }

    /// <summary>
    /// Key "BrowseLib". The early-return shape is the same as Browse, and the fallback is longer
    /// than the key name.
    /// </summary>
    public static string BrowseLib
    {
        get
        {
            string str = null;
            // Failure returns "Browse Library" directly. Success returns the stored translation.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BrowseLib", ref str)) { return "Browse Library"; }
            return str;
        }
    }
    /// <summary>
    /// Key "BrowseUpload". Its fallback is plural ("Uploads") although the key is singular. Only
    /// the table entry decides the translated form.
    /// </summary>
    public static string BrowseUpload
    {
        get
        {
            string str = null;
            // Same early return. str is read only on the success path.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BrowseUpload", ref str)) { return "Browse Uploads"; }
            return str;
        }
    }
    /// <summary>
    /// The property is named CloseButton and uses the key "CloseButton", but its fallback is just
    /// "Close".
    /// </summary>
    public static string CloseButton
    {
        get
        {
            string str = null;
            // Early return with "Close" when the key is missing from the active table.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CloseButton", ref str)) { return "Close"; }
            return str;
        }
    }

    /// <summary>
    /// Like Waiting, "..." is appended after either branch. Example: a table entry "Updating"
    /// becomes "Updating...".
    /// </summary>
    public static string Updating { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Updating", ref str)) { str = "Updating"; } return str + "..."; } }
    /// <summary>
    /// Key "Apply". Plain lookup.
    /// </summary>
    public static string Apply { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Apply", ref str)) { str = "Apply"; } return str; } }

    /// <summary>
    /// Key "Cancel". Plain lookup with a single-word fallback.
    /// </summary>
    public static string Cancel { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Cancel", ref str)) { str = "Cancel"; } return str; } }
    /// <summary>
    /// The key is spelled "Ok" but the fallback is upper-case "OK". The table entry must use the
    /// key "Ok" exactly for the lookup to match.
    /// </summary>
    public static string Ok { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Ok", ref str)) { str = "OK"; } return str; } }
    /// <summary>
    /// Key "Yes". MsgReplaceAnotherCloudPC and AlririoCloudIsRunning refer to this button by name
    /// inside their own text, and those texts are translated separately.
    /// </summary>
    public static string Yes { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Yes", ref str)) { str = "Yes"; } return str; } }
    /// <summary>
    /// Key "No". It is the counterpart of Yes and is looked up on its own.
    /// </summary>
    public static string No { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "No", ref str)) { str = "No"; } return str; } }
    /// <summary>
    /// Key "Finish". MsgClickFinishToExit names this button in its text without reading this
    /// property.
    /// </summary>
    public static string Finish { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Finish", ref str)) { str = "Finish"; } return str; } }
    /// <summary>
    /// Key "Next". ClickNext and ChooseOrbe mention the button in their literals but do not read
    /// this property.
    /// </summary>
    public static string Next { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Next", ref str)) { str = "Next"; } return str; } }
    /// <summary>
    /// The key is "Signin" and the fallback has a space, "Sign in". The key spelling must match the
    /// table, whatever the display text looks like.
    /// </summary>
    public static string Signin { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Signin", ref str)) { str = "Sign in"; } return str; } }
    /// <summary>
    /// Key "Previous". Plain lookup.
    /// </summary>
    public static string Previous { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Previous", ref str)) { str = "Previous"; } return str; } }
    /// <summary>
    /// Key "Signup", fallback "Sign up". The same key-versus-text spacing as Signin.
    /// </summary>
    public static string Signup { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Signup", ref str)) { str = "Sign up"; } return str; } }
    /// <summary>
    /// Key "Discard". Plain lookup.
    /// </summary>
    public static string Discard { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Discard", ref str)) { str = "Discard"; } return str; } }
    /// <summary>
    /// Key "Unlink". MsgRemoveSyncData holds the confirmation text that goes with this action.
    /// </summary>
    public static string Unlink { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Unlink", ref str)) { str = "Unlink"; } return str; } }

    /// <summary>
    /// The key is abbreviated "DeviceMgr" while the fallback spells out the full title. Only the
    /// key has to match the table.
    /// </summary>
    public static string DeviceMgr { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DeviceMgr", ref str)) { str = "Device Management"; } return str; } }

    /// <summary>
    /// Key "ControlPanel". EnableLater refers to the control panel in its own sentence.
    /// </summary>
    public static string ControlPanel { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ControlPanel", ref str)) { str = "Control Panel"; } return str; } }
    /// <summary>
    /// The device counts in the fallback are fixed words inside the sentence, not placeholders. A
    /// translated entry supplies its own wording and nothing is substituted.
    /// </summary>
    public static string DescAddAlririoDevices { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DescAddAlririoDevices", ref str)) { str = "You can add Alririo devices and two non-Alririo devices to AlririoCloud. With AlririoCloud, you can automatically sync and share your data."; } return str; } }
    /// <summary>
    /// Key "DescSelectItems". A single sentence with no placeholder.
    /// </summary>
    public static string DescSelectItems { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DescSelectItems", ref str)) { str = "Select items to sync or share with the cloud."; } return str; } }

    /// <summary>
    /// Confirmation text for unlinking a device. It contains the token {deviceName}, which this
    /// getter leaves as is, so the caller must replace it.
    /// </summary>
    public static string MsgRemoveSyncData
    {
        get
        {
            string str = null;
            // The fallback below is used only when the key is missing. A translated entry is
            // expected to carry the same {deviceName} token if the caller substitutes it.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgRemoveSyncData", ref str))
            {
                // The two literals are joined into one string. The "\r\n" between them puts the
                // question on its own line in the fallback.
                str = "All data synced via AlririoCloud on the device '{deviceName}' will be removed.\r\n" +
                      "Do you want to unlink this device from AlririoCloud?";
            }
            return str;
        }
    }

    /// <summary>
    /// Key "CloudPCDevice", fallback "Cloud PC". Several other texts carry a %CloudPC% token, and
    /// nothing in this class fills it from this property.
    /// </summary>
    public static string CloudPCDevice { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CloudPCDevice", ref str)) { str = "Cloud PC"; } return str; } }
    /// <summary>
    /// Key "Platform". A column or field label with no colon added.
    /// </summary>
    public static string Platform { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Platform", ref str)) { str = "Platform"; } return str; } }
    /// <summary>
    /// Key "Actions". Plain lookup.
    /// </summary>
    public static string Actions { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Actions", ref str)) { str = "Actions"; } return str; } }
    /// <summary>
    /// Key "EnableCloudPC". Its wording is close to OrbeAlreadyConfigured, but the two are separate
    /// keys.
    /// </summary>
    public static string EnableCloudPC { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "EnableCloudPC", ref str)) { str = "Make this PC the Cloud PC"; } return str; } }
    /// <summary>
    /// Key "DocsSync". Plain lookup.
    /// </summary>
    public static string DocsSync { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DocsSync", ref str)) { str = "AlririoCloud Docs sync"; } return str; } }
    /// <summary>
    /// Key "EnableIOAC". Its fallback is the same literal as AlwaysConnectTutorialEnable, but it is
    /// read from its own key.
    /// </summary>
    public static string EnableIOAC { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "EnableIOAC", ref str)) { str = "Enable Alririo Always Connect"; } return str; } }

    /// <summary>
    /// The fallback ends with a colon, so a caller adding its own separator would double it. A
    /// translation decides for itself whether to include one.
    /// </summary>
    public static string AlririoDevices { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlririoDevices", ref str)) { str = "Alririo Devices:"; } return str; } }
    /// <summary>
    /// Like AlririoDevices, the fallback carries a trailing colon. The capitalisation differs
    /// between the two fallbacks.
    /// </summary>
    public static string NonAlririoDevices { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "NonAlririoDevices", ref str)) { str = "Non-Alririo devices:"; } return str; } }
    /// <summary>
    /// Key "Devices". No colon, unlike the two labels above.
    /// </summary>
    public static string Devices { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Devices", ref str)) { str = "Devices"; } return str; } }

    /// <summary>
    /// Key "Email". The fallback labels the field as the account ID, while EmailAddress below is a
    /// plainer label under another key.
    /// </summary>
    public static string Email { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Email", ref str)) { str = "Email (Alririo ID)"; } return str; } }
    /// <summary>
    /// Key "ConfirmPassword". PasswordIdentical holds the matching validation message.
    /// </summary>
    public static string ConfirmPassword { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConfirmPassword", ref str)) { str = "Confirm Password"; } return str; } }
    /// <summary>
    /// Key "DeviceName". Plain field label.
    /// </summary>
    public static string DeviceName { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DeviceName", ref str)) { str = "Device Name"; } return str; } }

    /// <summary>
    /// Key "EmailAddress". It is distinct from Email, and callers pick whichever label fits the
    /// page.
    /// </summary>
    public static string EmailAddress { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "EmailAddress", ref str)) { str = "Email Address"; } return str; } }
    /// <summary>
    /// The key is "ForgetPW" and the fallback reads "Forgot Password?". The key spelling is what
    /// the table must use.
    /// </summary>
    public static string ForgetPW { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ForgetPW", ref str)) { str = "Forgot Password?"; } return str; } }
    /// <summary>
    /// Key "Password". Plain field label.
    /// </summary>
    public static string Password { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Password", ref str)) { str = "Password"; } return str; } }
    /// <summary>
    /// The parentheses are added only on the success path, because the fallback literal already
    /// contains them. Example: a table entry "8 characters minimum" is returned as "(8 characters
    /// minimum)". A table entry that already has parentheses would end up with two pairs.
    /// </summary>
    public static string EightChars { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "EightChars", ref str)) { str = "(8-characters minimum)"; } else { str = "(" + str + ")"; } return str; } }
    /// <summary>
    /// Key "PasswordIdentical". A validation sentence with no placeholder.
    /// </summary>
    public static string PasswordIdentical { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PasswordIdentical", ref str)) { str = "Passwords must be identical."; } return str; } }
    /// <summary>
    /// The fallback ends with a colon. A translated entry is returned as stored, with or without
    /// one.
    /// </summary>
    public static string FirstName { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "FirstName", ref str)) { str = "First Name:"; } return str; } }
    /// <summary>
    /// Same colon-ended fallback as FirstName.
    /// </summary>
    public static string LastName { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "LastName", ref str)) { str = "Last Name:"; } return str; } }
    /// <summary>
    /// The property and its key are both spelled "Courtry". Renaming the property is safe, but the
    /// key literal must stay as the table spells it.
    /// </summary>
    public static string Courtry { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Courtry", ref str)) { str = "Country"; } return str; } }

    //tray menu
    public static string SignOut { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SignOut", ref str)) { str = "Sign Out"; } return str; } }
    /// <summary>
    /// Key "Quit". It is one of the tray menu labels under the grouping comment above SignOut.
    /// </summary>
    public static string Quit { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Quit", ref str)) { str = "Quit"; } return str; } }
    /// <summary>
    /// Key "CheckForUpdate". The fallback is a menu label. The in-progress text CheckingForUpdate
    /// is separate.
    /// </summary>
    public static string CheckForUpdate { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CheckForUpdate", ref str)) { str = "Check for updates"; } return str; } }
    /// <summary>
    /// Key "OpenAlririoCloud". Plain lookup.
    /// </summary>
    public static string OpenAlririoCloud { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OpenAlririoCloud", ref str)) { str = "Open AlririoCloud"; } return str; } }
    /// <summary>
    /// Key "OpenAlririoCloudWebsite". MsgEnjoyAlririoCloudAppPart2 holds a shorter reference to the
    /// website under another key.
    /// </summary>
    public static string OpenAlririoCloudWebsite { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OpenAlririoCloudWebsite", ref str)) { str = "Open the AlririoCloud website"; } return str; } }
    /// <summary>
    /// The key is "HelpItem" and the fallback is just "Help". The suffix exists only in the key.
    /// </summary>
    public static string HelpItem { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "HelpItem", ref str)) { str = "Help"; } return str; } }

    //Verify email
    public static string VerifyAlririoID { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "VerifyAlririoID", ref str)) { str = "Verify Alririo ID"; } return str; } }
    /// <summary>
    /// Contains the token %emailAddress%, which is returned unreplaced. The caller inserts the
    /// address.
    /// </summary>
    public static string SendValidationCodeToMail { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SendValidationCodeToMail", ref str)) { str = "Please go to %emailAddress% to activate your AlririoCloud services"; } return str; } }
    /// <summary>
    /// The step number "1." is part of the text itself, so a translation carries its own numbering.
    /// </summary>
    public static string ClickActivationLink { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ClickActivationLink", ref str)) { str = "1. Click the activation link in that email to enable your Alririo ID."; } return str; } }
    /// <summary>
    /// It continues the numbering from ClickActivationLink. Both numbers are fixed text, not
    /// generated.
    /// </summary>
    public static string ClickNext { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ClickNext", ref str)) { str = "2. Click Next to continue."; } return str; } }
    /// <summary>
    /// Key "NotReceiveEmail". It pairs with SendAgain as a prompt and its link text.
    /// </summary>
    public static string NotReceiveEmail { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "NotReceiveEmail", ref str)) { str = "Not received the activation email?"; } return str; } }
    /// <summary>
    /// Key "SendAgain". Plain lookup.
    /// </summary>
    public static string SendAgain { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SendAgain", ref str)) { str = "Send it again"; } return str; } }

    //EnableCloudPCPage
    public static string WhatsCloudPC { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WhatsCloudPC", ref str)) { str = "What's Cloud PC?"; } return str; } }
    /// <summary>
    /// One long paragraph with no placeholder. It is returned in full from either branch.
    /// </summary>
    public static string DescWhatsCloudPC { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DescWhatsCloudPC", ref str)) { str = "AlririoCloud is a personal cloud system, one PC must be assigned as the Cloud PC. Data on that PC will sync across all your PCs, phones and tablets, sharing information among devices connected to the AlririoCloud. Enable this option to start using it."; } return str; } }

    //SignUpSusccessPage
    public static string Congratulations { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Congratulations", ref str)) { str = "Congratulations!"; } return str; } }
    /// <summary>
    /// The fallback begins with a space and no trimming is applied, so the returned text keeps that
    /// leading space. Compare Part2 below, which is trimmed.
    /// </summary>
    public static string MsgEnjoyAlririoCloudService { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgEnjoyAlririoCloudService", ref str)) { str = " Now you can enjoy AlririoCloud services on this PC."; } return str; } }
    /// <summary>
    /// Trim runs after both branches, so leading and trailing whitespace is removed from the
    /// translation and the fallback alike. Example: a table entry " AlririoCloud website " becomes
    /// "AlririoCloud website".
    /// </summary>
    public static string MsgEnjoyAlririoCloudAppPart2 { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgEnjoyAlririoCloudAppPart2", ref str)) { str = "AlririoCloud website"; } str = str.Trim(); return str; } }

    //FailToSignInAlririoIDNotActivatedPage
    public static string AlririoIDNotActivated { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlririoIDNotActivated", ref str)) { str = "Alririo ID is not activated"; } return str; } }
    /// <summary>
    /// Key "MsgCheckYourEmailBox". A single-sentence message with no token.
    /// </summary>
    public static string MsgCheckYourEmailBox { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgCheckYourEmailBox", ref str)) { str = "Check your email inbox for the activation email, and then click the activation link in that email."; } return str; } }

    /// <summary>
    /// Early-return form. The fallback contains escaped double quotes around the button names,
    /// which appear as literal quote marks in the text.
    /// </summary>
    public static string MsgReplaceAnotherCloudPC { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgReplaceAnotherCloudPC", ref str)) { return "You have already created a Cloud PC. Do you want to disable that Cloud PC and enable this computer as Cloud PC? Please click \"Yes\" to continue or \"No\" to cancel."; } return str; } }
    /// <summary>
    /// Key "MetroLostConnectionTryAgain". The fallback has no closing full stop, and the string is
    /// returned as written.
    /// </summary>
    public static string MetroLostConnectionTryAgain { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MetroLostConnectionTryAgain", ref str)) { str = "Unable to connect to the Internet. There might be a problem with your Internet connection. Make sure your computer is connected to the Internet"; } return str; } }
    /// <summary>
    /// Key "ConnectionLostTitle". It is the title for the message above and is looked up
    /// separately.
    /// </summary>
    public static string ConnectionLostTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConnectionLostTitle", ref str)) { str = "Internet Connection Lost"; } return str; } }

    /// <summary>
    /// Key "MsgAlririoIDorPasswordIsIncorrect". It is the body text, and the title follows on the
    /// next key.
    /// </summary>
    public static string MsgAlririoIDorPasswordIsIncorrect { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgAlririoIDorPasswordIsIncorrect", ref str)) { str = "The Alririo ID or password you entered is incorrect"; } return str; } }
    /// <summary>
    /// The title variant adds "Title" to the key. The two are independent entries in the table.
    /// </summary>
    public static string MsgAlririoIDorPasswordIsIncorrectTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgAlririoIDorPasswordIsIncorrectTitle", ref str)) { str = "Alririo ID or Password Incorrect"; } return str; } }

    /// <summary>
    /// Early return. The key is spelled "IdUnavaiableDescription", and that spelling must match the
    /// table.
    /// </summary>
    public static string IdUnavaiableDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "IdUnavaiableDescription", ref str)) { return "The e-mail address is registered"; } return str; } }
    /// <summary>
    /// Same early-return shape, with the same "Unavaiable" key spelling as the description.
    /// </summary>
    public static string IdUnavaiableTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "IdUnavaiableTitle", ref str)) { return "Alririo ID Unavailable"; } return str; } }
    /// <summary>
    /// The key is "GuestNotSupprted", spelled as in the property name. The table entry must match
    /// it.
    /// </summary>
    public static string GuestNotSupprted { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "GuestNotSupprted", ref str)) { str = "Guest account is not supported"; } return str; } }

    /// <summary>
    /// Early return with the failure text when the key is absent.
    /// </summary>
    public static string MsgResendValidationFailed { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgResendValidationFailed", ref str)) { return "Re-send validation code failed, please try again."; } return str; } }
    /// <summary>
    /// Early return with the success text. This and the line above are separate keys.
    /// </summary>
    public static string MsgResendValidationSuccessful { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgResendValidationSuccessful", ref str)) { return "Re-send validation code successfully."; } return str; } }

    /// <summary>
    /// The line break here is "\n" alone, not "\r\n" as in MsgRemoveSyncData, so the two messages
    /// use different line endings when the fallback is shown.
    /// </summary>
    public static string MsgLogoutCheck { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgLogoutCheck", ref str)) { str = "Do you want to sign out from AlririoCloud?.\n" +
"(Synced data will not be available until you sign back in.)"; } return str; } }

    /// <summary>
    /// Key "ReceiveUnlinkedTitle". The title for the message on the next key.
    /// </summary>
    public static string ReceiveUnlinkedTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ReceiveUnlinkedTitle", ref str)) { str = "Device Unlinked"; } return str; } }
    /// <summary>
    /// The "\n\n" puts a blank line between the two fallback sentences. A translated entry brings
    /// its own line breaks.
    /// </summary>
    public static string ReceiveUnlinkedMessage { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ReceiveUnlinkedMessage", ref str)) { str = "This computer has been unlinked from AlririoCloud.\n\n" +
"If you want to re-link your computer to AlririoCloud, please double-click the AlririoCloud icon in the system tray and sign in again."; } return str; } }

    //AlririoCloudUpdate
    public static string AlririoCloudSoftwareUpdate { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlririoCloudSoftwareUpdate", ref str)) { str = "AlririoCloud Software Update"; } return str; } }
    /// <summary>
    /// Key "MsgAlririoCloudUpdateavailable". Note the lower-case "available" in the key, which the
    /// table must match.
    /// </summary>
    public static string MsgAlririoCloudUpdateavailable { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgAlririoCloudUpdateavailable", ref str)) { str = "The following AlririoCloud updates are available, select updates to install and click Install"; } return str; } }
    /// <summary>
    /// Key "EndUserLicenseAgreement". A title only. The agreement body is not in this class.
    /// </summary>
    public static string EndUserLicenseAgreement { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "EndUserLicenseAgreement", ref str)) { str = "End User License Agreement"; } return str; } }
    /// <summary>
    /// Key "MsgPleaseReadLicense". Plain lookup.
    /// </summary>
    public static string MsgPleaseReadLicense { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgPleaseReadLicense", ref str)) { str = "Please read the following license agreement carefully."; } return str; } }
    /// <summary>
    /// The fallback already ends in "...". A translated entry is not given one.
    /// </summary>
    public static string DownloadingAndInstallingUpdate { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DownloadingAndInstallingUpdate", ref str)) { str = "Downloading and Installing updates..."; } return str; } }
    /// <summary>
    /// Both paths end with a %s token for the caller to fill. The fallback carries it in the
    /// literal, and the success branch appends it.
    /// </summary>
    public static string CurrentlyInstalling
    {
        get
        {
            string str = null;
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CurrentlyInstalling", ref str))
            {
                // The %s is left in place. The caller replaces or formats it with the item being
                // installed.
                str = "Currently installing: %s";
            }
            else
            {
                // A space and %s are appended to the translation. Example: a table entry "Now
                // installing:" becomes "Now installing: %s". An entry that already contains %s
                // would get a second one.
                str = str + " %s";
            }
            return str;
        }
    }
    /// <summary>
    /// The fallback includes "...", and the translation is used as stored.
    /// </summary>
    public static string CheckingForUpdate { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CheckingForUpdate", ref str)) { str = "Checking for updates..."; } return str; } }

    /// <summary>
    /// Key "NoUpdate". Plain lookup.
    /// </summary>
    public static string NoUpdate { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "NoUpdate", ref str)) { str = "No Updates"; } return str; } }
    /// <summary>
    /// Key "MsgUpdateIsCancel". The fallback text is returned exactly as written.
    /// </summary>
    public static string MsgUpdateIsCancel { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgUpdateIsCancel", ref str)) { str = "AlririoCloud updates have been canceled.."; } return str; } }
    /// <summary>
    /// Key "MsgAlririoCloudUpdatesHasInstalled". Plain lookup.
    /// </summary>
    public static string MsgAlririoCloudUpdatesHasInstalled { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgAlririoCloudUpdatesHasInstalled", ref str)) { str = "AlririoCloud updates have been installed."; } return str; } }

    //AlririoCloudSetupWizard
    public static string AlririoCloudSetupWizard { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlririoCloudSetupWizard", ref str)) { str = "AlririoCloud Setup Wizard"; } return str; } }
    /// <summary>
    /// The escaped quotes around Install are part of the text. The button label itself comes from
    /// the Install property, and a translation must keep the two consistent by hand.
    /// </summary>
    public static string MsgInstallSoftware { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgInstallSoftware", ref str)) { str = "The following software will be installed, please click \"Install\" button to begin."; } return str; } }
    /// <summary>
    /// Key "MsgTheInstallationComplete". Plain lookup.
    /// </summary>
    public static string MsgTheInstallationComplete { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgTheInstallationComplete", ref str)) { str = "The installation is completed."; } return str; } }
    /// <summary>
    /// Key "LaunchAlririoCloudNow". A checkbox-style label with a trailing full stop.
    /// </summary>
    public static string LaunchAlririoCloudNow { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "LaunchAlririoCloudNow", ref str)) { str = "Launch AlririoCloud now."; } return str; } }
    /// <summary>
    /// Key "MsgClickFinishToExit". It names the Finish button in text that is translated separately
    /// from Finish.
    /// </summary>
    public static string MsgClickFinishToExit { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgClickFinishToExit", ref str)) { str = "Click Finish to exit this installer."; } return str; } }

    //AlririoCloudApp
    public static string AboutAlririoCloud { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AboutAlririoCloud", ref str)) { str = "About AlririoCloud"; } return str; } }
    /// <summary>
    /// One long paragraph with no placeholder. It is returned whole from either branch.
    /// </summary>
    public static string MsgAlririoCloudTutorial { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgAlririoCloudTutorial", ref str)) { str = "AlririoCloud is your personal cloud, combining the best properties of a PC and cloud service. It shares your music, photos, videos and documents on your main Cloud PC to all your devices, and transfers photos created on your phone or tablet to all your other devices. If your PC is in sleep mode AlririoCloud will wake it to allow transfers. AlririoCloud comes with every new Alririo PC and is available free-of-charge for all your Android devices."; } return str; } }
    /// <summary>
    /// Key "AboutClearfiMedia". A heading that pairs with the message on the next key.
    /// </summary>
    public static string AboutClearfiMedia { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AboutClearfiMedia", ref str)) { str = "About clear.fi Media"; } return str; } }
    /// <summary>
    /// The fallback ends with a tab character, and nothing trims it. Text measured or compared
    /// against this value includes the tab.
    /// </summary>
    public static string MsgClearfiMediaSimplifyLibrary { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgClearfiMediaSimplifyLibrary", ref str)) { str = "clear.fi Media helps you to simplify your music and video libraries. You can create a playlist on your Cloud PC and enjoy the same playlist on your phone and tablet.\t"; } return str; } }
    /// <summary>
    /// Key "AboutClearfiPhoto". A heading for the message that follows.
    /// </summary>
    public static string AboutClearfiPhoto { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AboutClearfiPhoto", ref str)) { str = "About clear.fi Photo"; } return str; } }
    /// <summary>
    /// Key "MsgClearfiPhotoManageAllPhoto". A single paragraph with no token.
    /// </summary>
    public static string MsgClearfiPhotoManageAllPhoto { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgClearfiPhotoManageAllPhoto", ref str)) { str = "clear.fi Photo manages all your photos taken from your android devices or imported from your digital camera. You can create a phone album on your Cloud PC and access them through your phone and tablet."; } return str; } }
    /// <summary>
    /// Key "AboutAlririoCloudDoc". The singular "Doc" in the key differs from the plural in the
    /// fallback.
    /// </summary>
    public static string AboutAlririoCloudDoc { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AboutAlririoCloudDoc", ref str)) { str = "About AlririoCloud Docs"; } return str; } }
    /// <summary>
    /// Key "MsgAlririoCloudAutoStoreDocument". Plain lookup.
    /// </summary>
    public static string MsgAlririoCloudAutoStoreDocument { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgAlririoCloudAutoStoreDocument", ref str)) { str = "AlririoCloud automatically stores a copy of documents edited on your PC. You can browse documents on your PC and Android devices no matter where you are."; } return str; } }
    /// <summary>
    /// The text holds %ProductName% twice. A caller using String.Replace fills both, because
    /// Replace substitutes every occurrence.
    /// </summary>
    public static string AlririoCloudIsRunning
    {
        get
        {
            string str = null;
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlririoCloudIsRunning", ref str))
            {
                // Both tokens stay unfilled here. The Yes and No wording in the literal matches
                // the Yes and No button properties only if the translations agree.
                str = "%ProductName% installer has detected that the %ProductName% is running, please press Yes to close the program and continue installation or press No to cancel the installation process.";
            }
            return str;
        }
    }

    /// <summary>
    /// Key "InstallAboutWireless". Plain lookup.
    /// </summary>
    public static string InstallAboutWireless { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "InstallAboutWireless", ref str)) { str = "Wireless LAN Driver"; } return str; } }
    /// <summary>
    /// Two lookups. The second, key "DescWhatsAlwaysConnect", runs only after the first succeeds,
    /// and the two texts are joined with no space between them. On the failure path only the single
    /// fallback sentence is returned. Example: a first entry "A." and a missing second key give
    /// "A." followed directly by the second fallback sentence. The second lookup shares its key and
    /// fallback with the DescWhatsAlwaysConnect property.
    /// </summary>
    public static string InstallMsgWireless { get { string str = null; string str1 = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "InstallMsgWireless", ref str)) { str = "The driver update will enable Alririo Always Connect feature. Alririo Always Connect allows your AlririoCloud devices to wake up and access files on your Cloud PC."; } else { if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DescWhatsAlwaysConnect", ref str1)) { str1 = "It enables you to wake up your Cloud PC remotely."; } str = str + str1; } return str; } }
    /// <summary>
    /// Key "InstallAboutRemoteFile". A heading for the message on the next key.
    /// </summary>
    public static string InstallAboutRemoteFile { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "InstallAboutRemoteFile", ref str)) { str = "About AlririoCloud Remote Files"; } return str; } }
    /// <summary>
    /// Key "InstallMsgRemoteFile". Its fallback is almost the same as RemoteFilesSync but is kept
    /// under its own key.
    /// </summary>
    public static string InstallMsgRemoteFile { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "InstallMsgRemoteFile", ref str)) { str = "Allow other devices to use Remote Files to access files in this PC"; } return str; } }
    /// <summary>
    /// Key "BalloonIOACUnAvailableTitle". The title for a tray balloon, with its body on the next
    /// key.
    /// </summary>
    public static string BalloonIOACUnAvailableTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BalloonIOACUnAvailableTitle", ref str)) { str = "Always Connected Feature Unavailable"; } return str; } }
    /// <summary>
    /// Key "BalloonIOACUnAvailableMsg". Plain lookup.
    /// </summary>
    public static string BalloonIOACUnAvailableMsg { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BalloonIOACUnAvailableMsg", ref str)) { str = "Always connected feature is unavailable in this environment."; } return str; } }

    //CloudPC Connect
    public static string BalloonCloudPCUnavailableTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BalloonCloudPCUnavailableTitle", ref str)) { str = "Cloud PC available"; } return str; } }
    /// <summary>
    /// Key "BalloonCloudPCUnavailableMsg". The body for the unavailable balloon.
    /// </summary>
    public static string BalloonCloudPCUnavailableMsg { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BalloonCloudPCUnavailableMsg", ref str)) { str = "Can't connect to your cloud PC."; } return str; } }
    /// <summary>
    /// The "available" pair uses lower-case "available" in both keys. The table must match that
    /// casing.
    /// </summary>
    public static string BalloonCloudPCavailableTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BalloonCloudPCavailableTitle", ref str)) { str = "Cloud PC Available"; } return str; } }
    /// <summary>
    /// Key "BalloonCloudPCavailableMsg". Plain lookup.
    /// </summary>
    public static string BalloonCloudPCavailableMsg { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BalloonCloudPCavailableMsg", ref str)) { str = "Connected your cloud PC."; } return str; } }

    //ForceCriticalUpdatePage
    public static string MsgCriticalUpdateMsg { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgCriticalUpdateMsg", ref str)) { str = "You must download and install updates before continuing to this app."; } return str; } }
    /// <summary>
    /// Key "MsgNormalUpdateMsg". It pairs with MsgCriticalUpdateMsg for the non-mandatory case.
    /// </summary>
    public static string MsgNormalUpdateMsg { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgNormalUpdateMsg", ref str)) { str = "Please download and install updates for a better user experience."; } return str; } }
    /// <summary>
    /// Key "Skip". Plain lookup.
    /// </summary>
    public static string Skip { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Skip", ref str)) { str = "Skip"; } return str; } }

    //tooltip
    public static string WhatsAlwaysConnect { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WhatsAlwaysConnect", ref str)) { str = "What is Alririo Always Connect?"; } return str; } }
    /// <summary>
    /// This key is also read inside InstallMsgWireless with the same fallback. Changing the
    /// fallback in one place and not the other makes the two outputs differ.
    /// </summary>
    public static string DescWhatsAlwaysConnect { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DescWhatsAlwaysConnect", ref str)) { str = "It enables you to wake up your Cloud PC remotely."; } return str; } }

    /// <summary>
    /// Key "AboutItem". As with HelpItem, the "Item" suffix is only in the key.
    /// </summary>
    public static string AboutItem { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AboutItem", ref str)) { str = "About"; } return str; } }
    public static string AboutDescription { get { string appVer; string str = null; appVer = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AppVersion", ref str)) { str = "Version"; } if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CopyRight", ref appVer)) { appVer = "All rights reserved."; } return str + " " + UtilFuncs.GetInstalledVersion("a5ad0b17-f34d-49be-a157-c8b3d52acd13") + System.Environment.NewLine + "© 2014 Alririo Inc. " + appVer; } }

    /// <summary>
    /// Key "Information". Plain lookup.
    /// </summary>
    public static string Information { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Information", ref str)) { str = "Information"; } return str; } }
    /// <summary>
    /// The key is spelled "DocsDiableDescription", and that spelling must match the table. A single
    /// explanatory paragraph with no token.
    /// </summary>
    public static string DocsDiableDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DocsDiableDescription", ref str)) { str = "Either Microsoft Office is not installed or only Microsoft Office Starter is installed on your PC. Please install the full version of Microsoft Office to use AlririoCloud Docs."; } return str; } }

    /// <summary>
    /// Key "PWChangedTitle". Its fallback reads as a sign-in prompt rather than a password notice,
    /// and only the table entry can change that.
    /// </summary>
    public static string PWChangedTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PWChangedTitle", ref str)) { str = "Sign in to AlririoCloud"; } return str; } }
    /// <summary>
    /// Key "PWChangedSignOut". Plain lookup.
    /// </summary>
    public static string PWChangedSignOut { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PWChangedSignOut", ref str)) { str = "Sign out from this account"; } return str; } }


    //Orbe
    public static string SetCloudeNode { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SetCloudeNode", ref str)) { str = "Set up a new Alririo Orbe"; } return str; } }
    /// <summary>
    /// Key "FindCloudNode". The property name and key use "CloudNode", while the text refers to the
    /// device.
    /// </summary>
    public static string FindCloudNode { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "FindCloudNode", ref str)) { str = "An unconfigured Alririo Orbe has been discovered!"; } return str; } }

    /// <summary>
    /// This key is also read by AgreeEula, SignUpEulaAgree and NewEulaAgree to fill %TOS%. Its
    /// table entry therefore appears both alone and inside those sentences.
    /// </summary>
    public static string TermsOfService { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TermsOfService", ref str)) { str = "Terms of Service"; } return str; } }
    /// <summary>
    /// Key "And". It is read by AgreeEula to fill %AND% and is not used by the other two agreement
    /// getters.
    /// </summary>
    public static string And { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "And", ref str)) { str = "and"; } return str; } }
    /// <summary>
    /// The fallback ends with a full stop. The same key fills %PP% in the agreement getters, so
    /// that stop travels into those composed sentences.
    /// </summary>
    public static string PrivacyPolicy { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PrivacyPolicy", ref str)) { str = "Privacy Policy."; } return str; } }

    /// <summary>
    /// Key "FeedbackTitle". The feedback form texts follow on the next keys.
    /// </summary>
    public static string FeedbackTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "FeedbackTitle", ref str)) { str = "Send Feedback"; } return str; } }
    /// <summary>
    /// Key "FeedbackRequest". The fallback ends with a colon that introduces the input field.
    /// </summary>
    public static string FeedbackRequest { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "FeedbackRequest", ref str)) { str = "Send your ideas, requests or comments to us:"; } return str; } }
    /// <summary>
    /// Key "FeedbackImprove". A consent label with no token.
    /// </summary>
    public static string FeedbackImprove { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "FeedbackImprove", ref str)) { str = "Share system data and log with us to better improve our products and services."; } return str; } }
    /// <summary>
    /// Key "FeedbackMail". Plain lookup.
    /// </summary>
    public static string FeedbackMail { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "FeedbackMail", ref str)) { str = "Notify you by email"; } return str; } }

    /// <summary>
    /// Key "OfflineNotify". A two-sentence message with no token.
    /// </summary>
    public static string OfflineNotify { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OfflineNotify", ref str)) { str = "The Cloud PC is not connected due to the current firewall settings. Please change the network your Cloud PC is connected to."; } return str; } }
    /// <summary>
    /// Key "CantConnectToServer". Plain lookup.
    /// </summary>
    public static string CantConnectToServer { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CantConnectToServer", ref str)) { str = "Can't connect to AlririoCloud"; } return str; } }
    /// <summary>
    /// Key "MsgSignInNotAlririoDevice". Plain lookup.
    /// </summary>
    public static string MsgSignInNotAlririoDevice { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgSignInNotAlririoDevice", ref str)) { str = "The Alririo ID is valid but you need to sign in first from an Alririo device to enable the AlririoCloud service."; } return str; } }

    /// <summary>
    /// Key "Disagree". Separate from Decline, which has its own key.
    /// </summary>
    public static string Disagree { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Disagree", ref str)) { str = "Disagree"; } return str; } }

    /// <summary>
    /// Key "RebootMessage". A yes/no question whose answer is handled by the caller.
    /// </summary>
    public static string RebootMessage { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RebootMessage", ref str)) { str = "In order to complete the installation, you must restart the computer. Do you want to restart now?"; } return str; } }

    /// <summary>
    /// Builds the agreement text in four lookups and fills %TOS%, %AND% and %PP% with the entries
    /// for TermsOfService, And and PrivacyPolicy. The English fallback contains none of these
    /// tokens, so on the fallback path the three Replace calls leave it unchanged and the
    /// substitution only matters for translated templates.
    /// </summary>
    public static string AgreeEula
    {
        get
        {
            string str = null;
            // strAND and strPP are given null in their declarations and strTOS on the next line. A
            // ref argument must be definitely assigned before the call, and these null values meet
            // that rule.
            string strTOS, strAND = null, strPP = null;
            strTOS = null; strAND = null; strPP = null;
            // The main template is fetched first, because each Replace below works on str.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AgreeEula", ref str))
            {
                // Four lines joined with "\r\n", each bullet a literal "∙" character.
                str = "When you press the Agree button, you agree:\r\n" +
                      "∙ That Alririo may use your information for Registration purposes.\r\n" +
                      "∙ To AlririoCloud’s Terms of Service and Privacy Policy.\r\n" +
                      "∙ To allow Alririo to send AlririoCloud information to this Alririo ID (email).";

            }
            // A missing TermsOfService entry falls back to the same literal the TermsOfService
            // property uses.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TermsOfService", ref strTOS))
            {
                strTOS = "Terms of Service";
            }
            str = str.Replace("%TOS%", strTOS);

            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "And", ref strAND))
            {
                strAND = "and";
            }
            str = str.Replace("%AND%", strAND);

            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PrivacyPolicy", ref strPP))
            {
                strPP = "Privacy Policy.";
            }
            str = str.Replace("%PP%", strPP);

            return str;
        }
    }

    /// <summary>
    /// Key "MsgRemindLater". Plain lookup.
    /// </summary>
    public static string MsgRemindLater { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgRemindLater", ref str)) { str = "Remind me later."; } return str; } }
    /// <summary>
    /// Key "MetroSubmit". The button label, with no ellipsis or suffix.
    /// </summary>
    public static string MetroSubmit { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MetroSubmit", ref str)) { str = "Submit"; } return str; } }

    /// <summary>
    /// Key "FeedbackUploadSuccess". Plain lookup.
    /// </summary>
    public static string FeedbackUploadSuccess { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "FeedbackUploadSuccess", ref str)) { str = "Upload AlririoCloud log successfully!"; } return str; } }
    /// <summary>
    /// Key "FeedbackUploadFail". It pairs with the success text on the line above.
    /// </summary>
    public static string FeedbackUploadFail { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "FeedbackUploadFail", ref str)) { str = "Fail to upload AlririoCloud log."; } return str; } }

    /// <summary>
    /// The non-Alririo device limit is fixed at 8 in the text itself. A translated template carries
    /// %number%, and it is filled here rather than by the caller.
    /// </summary>
    public static string MsgDeviceMaxLimited
    {
        get
        {
            string str = null;
            // The lookup runs first, so a translated template can carry %number% for the Replace
            // below.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgDeviceMaxLimited", ref str))
            {
                str = "Too many non-Alririo devices";
            }
            // The English fallback has no %number%, so Replace leaves it as it is. Example: a
            // template "At most %number% devices" becomes "At most 8 devices".
            str = str.Replace("%number%", "8");
            return str;
        }
    }

    /// <summary>
    /// Key "TooManyDevice". A title, with the message on the next property.
    /// </summary>
    public static string TooManyDevice { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TooManyDevice", ref str)) { str = "Too Many Devices"; } return str; } }
    /// <summary>
    /// Same token-filling pattern as MsgDeviceMaxLimited, but a different fixed count is written
    /// into %number%.
    /// </summary>
    public static string MsgAllDeviceMaxLimited
    {
        get
        {
            string str = null;
            // A translated entry can include %number%. The fallback below does not.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgAllDeviceMaxLimited", ref str))
            {
                str = "Too many devices";
            }
            // Every %number% becomes "32". Example: a template "Limit: %number%" gives "Limit:
            // 32", while the fallback "Too many devices" comes through unchanged.
            str = str.Replace("%number%", "32");
            return str;
        }
    }

    /// <summary>
    /// Key "MsgTimeOut". Plain lookup.
    /// </summary>
    public static string MsgTimeOut { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgTimeOut", ref str)) { str = "Can't reach the server, please try again later"; } return str; } }
    /// <summary>
    /// The key "MsgSSLError" is shown to the user as a date and time message, and only the fallback
    /// text reflects that.
    /// </summary>
    public static string MsgSSLError { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgSSLError", ref str)) { str = "The time and date on your device are wrong. Please correct them and try again."; } return str; } }
    /// <summary>
    /// Key "MetroCorrectTime". A title for the message above.
    /// </summary>
    public static string MetroCorrectTime { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MetroCorrectTime", ref str)) { str = "Correct Your Time"; } return str; } }

    //Metro SignUpAlririoID Page
    public static string NewToAlririoCloud { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "NewToAlririoCloud", ref str)) { str = "New to AlririoCloud?"; } return str; } }
    /// <summary>
    /// Key "RegisterToday". Plain lookup.
    /// </summary>
    public static string RegisterToday { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RegisterToday", ref str)) { str = "Register your Alririo ID, and activate your AlririoCloud service today."; } return str; } }
    /// <summary>
    /// Key "ValidateEmail". The fallback explains that the address becomes the account ID.
    /// </summary>
    public static string ValidateEmail { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ValidateEmail", ref str)) { str = "Your email address will become your Alririo ID."; } return str; } }
    /// <summary>
    /// Key "AlreadyAlririoCloudUser". The fallback has no question mark, unlike NewToAlririoCloud.
    /// </summary>
    public static string AlreadyAlririoCloudUser { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlreadyAlririoCloudUser", ref str)) { str = "Already an AlririoCloud User"; } return str; } }
    /// <summary>
    /// Key "HowSignup". Plain lookup.
    /// </summary>
    public static string HowSignup { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "HowSignup", ref str)) { str = "How to sign up an Alririo ID"; } return str; } }

    /// <summary>
    /// Its fallback differs from RemoteFilesSync on the next line only by the final full stop. The
    /// two are separate keys, so their translations can drift apart.
    /// </summary>
    public static string WhatsRemoteFiles { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WhatsRemoteFiles", ref str)) { str = "Allow other devices to use AlririoCloud Remote Files to access files on this PC."; } return str; } }
    /// <summary>
    /// Same sentence as WhatsRemoteFiles without the closing stop.
    /// </summary>
    public static string RemoteFilesSync { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RemoteFilesSync", ref str)) { str = "Allow other devices to use AlririoCloud Remote Files to access files on this PC"; } return str; } }

    /// <summary>
    /// Key "PicStream". Same fallback as PicStreamTutorialTitle, but a separate key.
    /// </summary>
    public static string PicStream { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PicStream", ref str)) { str = "PicStream"; } return str; } }
    //Tutorial
    public static string PicStreamTutorialTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PicStreamTutorialTitle", ref str)) { str = "PicStream"; } return str; } }
    /// <summary>
    /// Key "PicStreamTutorialDescription". Plain lookup.
    /// </summary>
    public static string PicStreamTutorialDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PicStreamTutorialDescription", ref str)) { str = "Share all your photos to all of your devices, anytime, anywhere."; } return str; } }
    /// <summary>
    /// Key "PicStreamTutorialEnable". Each tutorial block below has an Enable and a Disable key
    /// looked up independently.
    /// </summary>
    public static string PicStreamTutorialEnable { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PicStreamTutorialEnable", ref str)) { str = "Enable PicStream"; } return str; } }
    /// <summary>
    /// Key "PicStreamTutorialDisable". Plain lookup.
    /// </summary>
    public static string PicStreamTutorialDisable { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PicStreamTutorialDisable", ref str)) { str = "Disable PicStream"; } return str; } }

    /// <summary>
    /// Key "DocsTutorialTitle". It starts the Docs tutorial block with the same four-key layout.
    /// </summary>
    public static string DocsTutorialTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DocsTutorialTitle", ref str)) { str = "AlririoCloud Docs"; } return str; } }
    /// <summary>
    /// Key "DocsTutorialDescription". The fallback has no closing stop.
    /// </summary>
    public static string DocsTutorialDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DocsTutorialDescription", ref str)) { str = "Access your documents on any device, anytime, anywhere"; } return str; } }
    /// <summary>
    /// Key "DocsTutorialEnable". Plain lookup.
    /// </summary>
    public static string DocsTutorialEnable { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DocsTutorialEnable", ref str)) { str = "Enable AlririoCloud Docs"; } return str; } }
    /// <summary>
    /// Key "DocsTutorialDisable". Plain lookup.
    /// </summary>
    public static string DocsTutorialDisable { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DocsTutorialDisable", ref str)) { str = "Disable AlririoCloud Docs"; } return str; } }

    /// <summary>
    /// Key "RemoteFilesTutorialTitle". Same fallback as ProductRemoteFiles, under its own key.
    /// </summary>
    public static string RemoteFilesTutorialTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RemoteFilesTutorialTitle", ref str)) { str = "Remote Files"; } return str; } }
    /// <summary>
    /// Key "RemoteFilesTutorialDescription". Plain lookup.
    /// </summary>
    public static string RemoteFilesTutorialDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RemoteFilesTutorialDescription", ref str)) { str = "Access your files on any device, anytime, anywhere!"; } return str; } }
    /// <summary>
    /// Key "RemoteFilesTutorialEnable". The fallback is a full sentence rather than "Enable ...".
    /// </summary>
    public static string RemoteFilesTutorialEnable { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RemoteFilesTutorialEnable", ref str)) { str = "Allow other devices to access files on this PC"; } return str; } }
    /// <summary>
    /// Key "RemoteFilesTutorialDisable". Plain lookup.
    /// </summary>
    public static string RemoteFilesTutorialDisable { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RemoteFilesTutorialDisable", ref str)) { str = "Prohibit other devices from accessing files on this PC"; } return str; } }

    /// <summary>
    /// Key "CloudTutorialTitle". Plain lookup.
    /// </summary>
    public static string CloudTutorialTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CloudTutorialTitle", ref str)) { str = "Cloud PC"; } return str; } }
    /// <summary>
    /// Key "CloudTutorialDescription". Plain lookup.
    /// </summary>
    public static string CloudTutorialDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CloudTutorialDescription", ref str)) { str = "Share all your photos, music, and videos from the Cloud PC."; } return str; } }
    /// <summary>
    /// In this block the Enable key means keeping the current Cloud PC and the Disable key means
    /// switching to this PC. The key names do not match the plain on/off meaning used by the other
    /// tutorial blocks.
    /// </summary>
    public static string CloudTutorialEnable { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CloudTutorialEnable", ref str)) { str = "Continue using the current Cloud PC"; } return str; } }
    /// <summary>
    /// Key "CloudTutorialDisable". Its fallback is the "use this PC" choice.
    /// </summary>
    public static string CloudTutorialDisable { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CloudTutorialDisable", ref str)) { str = "Use this PC as the Cloud PC"; } return str; } }

    /// <summary>
    /// Key "AlwaysConnectTutorialTitle". Plain lookup.
    /// </summary>
    public static string AlwaysConnectTutorialTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlwaysConnectTutorialTitle", ref str)) { str = "Alririo Always Connect"; } return str; } }
    /// <summary>
    /// The fallback ends with a full-width exclamation mark rather than the ASCII one, and it is
    /// returned as written.
    /// </summary>
    public static string AlwaysConnectTutorialDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlwaysConnectTutorialDescription", ref str)) { str = "You can awake this PC by smartphone/tablet and access to any file by running this function！"; } return str; } }
    /// <summary>
    /// Key "AlwaysConnectTutorialEnable". Same fallback as EnableIOAC.
    /// </summary>
    public static string AlwaysConnectTutorialEnable { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlwaysConnectTutorialEnable", ref str)) { str = "Enable Alririo Always Connect"; } return str; } }
    /// <summary>
    /// Key "AlwaysConnectTutorialDisable". Plain lookup.
    /// </summary>
    public static string AlwaysConnectTutorialDisable { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlwaysConnectTutorialDisable", ref str)) { str = "Disable Alririo Always Connect"; } return str; } }

    /// <summary>
    /// Key "TourExperienceTitle". The start of the tour texts.
    /// </summary>
    public static string TourExperienceTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TourExperienceTitle", ref str)) { str = "Experience the AlririoCloud service"; } return str; } }
    /// <summary>
    /// Key "TourExperienceDescription". Plain lookup.
    /// </summary>
    public static string TourExperienceDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TourExperienceDescription", ref str)) { str = "Choose one of the features and experience it."; } return str; } }

    /// <summary>
    /// Key "TourRemoteFilesTitle". Plain lookup.
    /// </summary>
    public static string TourRemoteFilesTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TourRemoteFilesTitle", ref str)) { str = "Remote Files Tour"; } return str; } }
    /// <summary>
    /// Key "TourRemoteFilesDescription". The fallback has no closing stop.
    /// </summary>
    public static string TourRemoteFilesDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TourRemoteFilesDescription", ref str)) { str = "You will learn how to access PC files via your mobile devices"; } return str; } }

    /// <summary>
    /// Key "TourPicStreamTitle". Plain lookup.
    /// </summary>
    public static string TourPicStreamTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TourPicStreamTitle", ref str)) { str = "PicStream Tour"; } return str; } }
    /// <summary>
    /// Key "TourPicStreamDescription". Plain lookup.
    /// </summary>
    public static string TourPicStreamDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TourPicStreamDescription", ref str)) { str = "You will learn how to create your own PicStream photo through this tour"; } return str; } }

    /// <summary>
    /// Key "ExperienceButton". A button label written as a sentence.
    /// </summary>
    public static string ExperienceButton { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ExperienceButton", ref str)) { str = "Start to experience AlririoCloud service"; } return str; } }

    /// <summary>
    /// Key "BeforeEnablePicStreamTitle". Its state counterpart is AfterEnablePicStreamTitle on the
    /// next key.
    /// </summary>
    public static string BeforeEnablePicStreamTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BeforeEnablePicStreamTitle", ref str)) { str = "Enable PicStream on PC to receive pictures from your phone!"; } return str; } }
    /// <summary>
    /// Key "AfterEnablePicStreamTitle". Plain lookup.
    /// </summary>
    public static string AfterEnablePicStreamTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AfterEnablePicStreamTitle", ref str)) { str = "You Just Enable PicStream on PC!"; } return str; } }
    /// <summary>
    /// Key "DownloadPicStreamAppTitle". Plain lookup.
    /// </summary>
    public static string DownloadPicStreamAppTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DownloadPicStreamAppTitle", ref str)) { str = "Download AlririoCloud Apps in Mobile Devices"; } return str; } }
    /// <summary>
    /// The escaped quotes mark the search term, and they appear as literal quote marks.
    /// </summary>
    public static string PicStreamGoogleQR { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PicStreamGoogleQR", ref str)) { str = "Scan the QR code below or search \"AlririoCloud\" in Google Play to install it"; } return str; } }
    /// <summary>
    /// Same escaped-quote pattern, with a different search term in the fallback.
    /// </summary>
    public static string PicStreamAppleQR { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PicStreamAppleQR", ref str)) { str = "Scan the QR code below or search \"clear.fi Photo\" in App Store to install it"; } return str; } }
    /// <summary>
    /// This fallback has no QR instruction, only a search term in escaped quotes.
    /// </summary>
    public static string PicStreamMarketQR { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PicStreamMarketQR", ref str)) { str = "Search \"clear.fi Photo\" in Windows Market place to install it"; } return str; } }

    /// <summary>
    /// Key "BeforeSignInMobileTitle". It pairs with the After variant on the next key.
    /// </summary>
    public static string BeforeSignInMobileTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BeforeSignInMobileTitle", ref str)) { str = "Go to your mobile device and sign in AlririoCloud"; } return str; } }
    /// <summary>
    /// Key "AfterSignInMobileTitle". Plain lookup.
    /// </summary>
    public static string AfterSignInMobileTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AfterSignInMobileTitle", ref str)) { str = "You Just Signed in AlririoCloud on Mobile Device!"; } return str; } }
    /// <summary>
    /// Key "EnablePicStreamForMobileTitle". Plain lookup.
    /// </summary>
    public static string EnablePicStreamForMobileTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "EnablePicStreamForMobileTitle", ref str)) { str = "Enable PicStream on Your Mobile Device"; } return str; } }
    /// <summary>
    /// Key "TakePhotoTitle". Plain lookup.
    /// </summary>
    public static string TakePhotoTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TakePhotoTitle", ref str)) { str = "Take your first PicStream photo"; } return str; } }

    /// <summary>
    /// Key "CheckPhotoTitle". Plain lookup.
    /// </summary>
    public static string CheckPhotoTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CheckPhotoTitle", ref str)) { str = "Congratulation to Your first PicStream photo!"; } return str; } }
    /// <summary>
    /// Key "CheckClearfiPhoto". The fallback does not repeat the name in the key.
    /// </summary>
    public static string CheckClearfiPhoto { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CheckClearfiPhoto", ref str)) { str = "Check PicStream Photo"; } return str; } }

    /// <summary>
    /// Key "ExperienceOthers". Plain lookup.
    /// </summary>
    public static string ExperienceOthers { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ExperienceOthers", ref str)) { str = "Experience other services"; } return str; } }

    /// <summary>
    /// Key "BeforeEnableRemoteFilesTitle". It pairs with the After variant below.
    /// </summary>
    public static string BeforeEnableRemoteFilesTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BeforeEnableRemoteFilesTitle", ref str)) { str = "Allow other device to access files in this PC."; } return str; } }
    /// <summary>
    /// Key "AfterEnableRemoteFilesTitle". Plain lookup.
    /// </summary>
    public static string AfterEnableRemoteFilesTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AfterEnableRemoteFilesTitle", ref str)) { str = "You just allowed other device to access files in this PC."; } return str; } }

    /// <summary>
    /// Key "DownloadRemoteFilesAppTitle". Plain lookup.
    /// </summary>
    public static string DownloadRemoteFilesAppTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DownloadRemoteFilesAppTitle", ref str)) { str = "Install the Remote Files app on your mobile device."; } return str; } }

    /// <summary>
    /// The search term sits in escaped quotes inside the fallback.
    /// </summary>
    public static string RemoteFilesGoogleQR { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RemoteFilesGoogleQR", ref str)) { str = "Scan the QR code or search for \"Remote Files\" in Google Play and install."; } return str; } }
    /// <summary>
    /// Same pattern as the line above with a different store phrase.
    /// </summary>
    public static string RemoteFilesAppleQR { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RemoteFilesAppleQR", ref str)) { str = "Scan the QR code or search for \"Remote Files\" in App Store and install."; } return str; } }
    /// <summary>
    /// No QR instruction here, only the quoted search term.
    /// </summary>
    public static string RemoteFilesMarketQR { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RemoteFilesMarketQR", ref str)) { str = "Search for \"Remote Files\" in Windows MarketPlace and install."; } return str; } }

    /// <summary>
    /// Key "CheckRemoteFiles". Plain lookup.
    /// </summary>
    public static string CheckRemoteFiles { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CheckRemoteFiles", ref str)) { str = "Now you can browse your files on your PC!"; } return str; } }
    /// <summary>
    /// Key "ProductRemoteFiles". Same fallback as RemoteFilesTutorialTitle under a different key.
    /// </summary>
    public static string ProductRemoteFiles { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ProductRemoteFiles", ref str)) { str = "Remote Files"; } return str; } }

    /// <summary>
    /// Key "MsgEmailIsRegisteredInAlririo". Plain lookup.
    /// </summary>
    public static string MsgEmailIsRegisteredInAlririo { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgEmailIsRegisteredInAlririo", ref str)) { str = "This email address has been registered as Alririo ID. Please use it to sign in."; } return str; } }
    /// <summary>
    /// The contact details are fixed text inside the fallback, not a token. A translated entry
    /// carries its own.
    /// </summary>
    public static string MsgAccountOnHold { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgAccountOnHold", ref str)) { str = "Your account is on hold. Please contact AlririoCloud customer services at cloud_support@support.example"; } return str; } }

    /// <summary>
    /// The token &lt;error-code&gt; appears twice, and the getter does not fill it. The caller must
    /// replace both, and String.Replace does so in one call. The "\r\n" splits the two fallback
    /// sentences.
    /// </summary>
    public static string MsgUnhandledError { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgUnhandledError", ref str)) { str = "Unexpected Error: <error-code>.\r\n" +
"Please contact customer support using the feedback option; please mention customer support code <error-code>."; } return str; } }

    /// <summary>
    /// The fallback includes its own "...". The translation is returned as stored.
    /// </summary>
    public static string TrayIconSyncing { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TrayIconSyncing", ref str)) { str = "Syncing..."; } return str; } }
    /// <summary>
    /// Key "OfficeNotSupport". A single sentence with no token.
    /// </summary>
    public static string OfficeNotSupport { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OfficeNotSupport", ref str)) { str = "Docs will be disabled because you haven't installed the proper Office version to access documents."; } return str; } }
    /// <summary>
    /// Key "OfficeHasLaunched". Plain lookup.
    /// </summary>
    public static string OfficeHasLaunched { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OfficeHasLaunched", ref str)) { str = "Your Microsoft Office is launched currently, and you have to restart it and then this setting will start to take effect."; } return str; } }
    /// <summary>
    /// Key "FlashNotInstalled". Plain lookup.
    /// </summary>
    public static string FlashNotInstalled { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "FlashNotInstalled", ref str)) { str = "Adobe Flash player is required to view this video."; } return str; } }

    /// <summary>
    /// Key "OfficeIsOpen". Plain lookup.
    /// </summary>
    public static string OfficeIsOpen { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OfficeIsOpen", ref str)) { str = "Microsoft Office is open. You must close it before continuing the update process."; } return str; } }

    /// <summary>
    /// Key "ForceUpdateTitle". A title, with its body on the next key.
    /// </summary>
    public static string ForceUpdateTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ForceUpdateTitle", ref str)) { str = "AlririoCloud Update Notification"; } return str; } }
    /// <summary>
    /// Key "ForceUpdateDescription". The upper-case "MUST" is part of the fallback text.
    /// </summary>
    public static string ForceUpdateDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ForceUpdateDescription", ref str)) { str = "Thank you for updating your AlririoCloud software. For access to content on your Cloud PC you MUST update the AlririoCloud software on your Cloud PC as well."; } return str; } }

    /// <summary>
    /// The fallback contains two spaces after the first sentence, and they are kept in the returned
    /// text.
    /// </summary>
    public static string SignInToUpgrade { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SignInToUpgrade", ref str)) { str = "AlririoCloud has been upgraded.  For security purposes, please re-enter your password to enjoy the enhanced AlririoCloud service."; } return str; } }

    /// <summary>
    /// Key "MetroProtectPrivacy". Plain lookup.
    /// </summary>
    public static string MetroProtectPrivacy { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MetroProtectPrivacy", ref str)) { str = "Protecting your privacy"; } return str; } }
    /// <summary>
    /// Key "MetroLearnProtectPrivacy". Plain lookup.
    /// </summary>
    public static string MetroLearnProtectPrivacy { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MetroLearnProtectPrivacy", ref str)) { str = "We care about your privacy. Learn more about how AlririoCloud helps to protect your privacy."; } return str; } }

    /// <summary>
    /// The fallback ends with a single ellipsis character, not three dots. Connecting, further
    /// down, has the same fallback under its own key.
    /// </summary>
    public static string MetroConnecting { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MetroConnecting", ref str)) { str = "Connecting…"; } return str; } }
    /// <summary>
    /// Key "Incorrect". Plain lookup.
    /// </summary>
    public static string Incorrect { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Incorrect", ref str)) { str = "Incorrect"; } return str; } }


    /// <summary>
    /// Key "SetUpDeviceTitle". Plain lookup.
    /// </summary>
    public static string SetUpDeviceTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SetUpDeviceTitle", ref str)) { str = "Set up 2nd Device for AlririoCloud"; } return str; } }
    /// <summary>
    /// Key "SetUpDeviceDescription". A long paragraph, returned whole.
    /// </summary>
    public static string SetUpDeviceDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SetUpDeviceDescription", ref str)) { str = "The device you are using is set up already for AlririoCloud now. To enjoy the completed AlririoCloud service, you have to set up at lease one more device. Start to set it up now!"; } return str; } }

    /// <summary>
    /// The search term is in escaped quotes in the fallback.
    /// </summary>
    public static string SetUpDownloadAppleApp { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SetUpDownloadAppleApp", ref str)) { str = "Scan the QR code or search for \"AlririoCloud\" in App Store and select one of the AlririoCloud apps to install."; } return str; } }
    /// <summary>
    /// Same quoted-term pattern as the line above.
    /// </summary>
    public static string SetUpDownloadWindowsApp { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SetUpDownloadWindowsApp", ref str)) { str = "Search for \"AlririoCloud\" in Windows MarketPlace and select one of the AlririoCloud apps to install."; } return str; } }

    /// <summary>
    /// Key "LinkMoreDeviceTitle". Plain lookup.
    /// </summary>
    public static string LinkMoreDeviceTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "LinkMoreDeviceTitle", ref str)) { str = "Associate with more than one devices"; } return str; } }
    /// <summary>
    /// Key "LinkMoreDeviceDescription". Plain lookup.
    /// </summary>
    public static string LinkMoreDeviceDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "LinkMoreDeviceDescription", ref str)) { str = "You have to associate with more than one devices to enjoy AlririoCloud service!"; } return str; } }

    /// <summary>
    /// Key "LinkNow". Plain lookup.
    /// </summary>
    public static string LinkNow { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "LinkNow", ref str)) { str = "Link Now"; } return str; } }

    /// <summary>
    /// Key "Later". It is distinct from LinkTourSetupLater and MsgRemindLater.
    /// </summary>
    public static string Later { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Later", ref str)) { str = "Later"; } return str; } }

    /// <summary>
    /// Key "MsgInvalidEmail". Plain lookup.
    /// </summary>
    public static string MsgInvalidEmail { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgInvalidEmail", ref str)) { str = "This email is invalid. Please correct it or use another one to sign up."; } return str; } }


    /// <summary>
    /// Key "MsgUnhandledErrorTitle". The title for MsgUnhandledError, whose body holds the
    /// &lt;error-code&gt; token.
    /// </summary>
    public static string MsgUnhandledErrorTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgUnhandledErrorTitle", ref str)) { str = "Error Occurs"; } return str; } }
    /// <summary>
    /// The escaped quotes name the Report button. That button's label comes from the Report
    /// property on the next line.
    /// </summary>
    public static string ReportSendFeedback { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ReportSendFeedback", ref str)) { str = "Press \"Report\" to agree to share system data and log with AlririoCloud to help improve the produces and services."; } return str; } }
    /// <summary>
    /// Key "Report". Plain lookup.
    /// </summary>
    public static string Report { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Report", ref str)) { str = "Report"; } return str; } }
    /// <summary>
    /// Key "Conflict". Plain lookup.
    /// </summary>
    public static string Conflict { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Conflict", ref str)) { str = "Conflict"; } return str; } }

    /// <summary>
    /// Key "AlreadySignInMetro". Plain lookup.
    /// </summary>
    public static string AlreadySignInMetro { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlreadySignInMetro", ref str)) { str = "There is already an Alririo ID signed in on this device, please re-enter the password and sign in directly."; } return str; } }
    /// <summary>
    /// The key is spelled "MsgUnableToConnentToTheInternet", and the table must use that spelling.
    /// </summary>
    public static string MsgUnableToConnentToTheInternet { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgUnableToConnentToTheInternet", ref str)) { str = "Unable to connect to the Internet. Make sure your device is connected to the Internet."; } return str; } }

    /// <summary>
    /// Key "InCompatibleIOAC". Plain lookup.
    /// </summary>
    public static string InCompatibleIOAC { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "InCompatibleIOAC", ref str)) { str = "Alririo Always Connect cannot be enabled with your current BIOS wake-on-network (or related) settings."; } return str; } }

    /// <summary>
    /// A yes/no style question. The answer buttons are labelled by MetroEnable and KeepSettings
    /// just below.
    /// </summary>
    public static string WakeOnBIOS { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WakeOnBIOS", ref str)) { str = "The BIOS wake-on-network (or related) settings is disabled. Enable it now?"; } return str; } }

    /// <summary>
    /// Key "MetroEnable". Plain lookup.
    /// </summary>
    public static string MetroEnable { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MetroEnable", ref str)) { str = "Enable"; } return str; } }
    /// <summary>
    /// Key "KeepSettings". The fallback uses the singular "setting".
    /// </summary>
    public static string KeepSettings { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "KeepSettings", ref str)) { str = "Keep current setting"; } return str; } }

    /// <summary>
    /// The fallback promises three items, but the count is fixed text, not tied to the number of
    /// Welcome properties that follow.
    /// </summary>
    public static string WelcomeTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WelcomeTitle", ref str)) { str = "Three great reasons to get an Alririo ID:"; } return str; } }
    /// <summary>
    /// Key "WelcomeAlririoApplicationDescription". Plain lookup.
    /// </summary>
    public static string WelcomeAlririoApplicationDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WelcomeAlririoApplicationDescription", ref str)) { str = "Remotely access your PC from your other devices with our free Alririo Remote Files app"; } return str; } }
    /// <summary>
    /// Key "WelcomeAlririoInformationTitle". Plain lookup.
    /// </summary>
    public static string WelcomeAlririoInformationTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WelcomeAlririoInformationTitle", ref str)) { str = "Alririo Information"; } return str; } }
    /// <summary>
    /// Key "WelcomeAlririoInformationDescription". Plain lookup.
    /// </summary>
    public static string WelcomeAlririoInformationDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WelcomeAlririoInformationDescription", ref str)) { str = "Get the latest Alririo offers and product information"; } return str; } }
    /// <summary>
    /// Key "WelcomeWarrantyServiceTitle". Plain lookup.
    /// </summary>
    public static string WelcomeWarrantyServiceTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WelcomeWarrantyServiceTitle", ref str)) { str = "Warranty Service"; } return str; } }
    /// <summary>
    /// Key "WelcomeWarrantyServiceDescription". Plain lookup.
    /// </summary>
    public static string WelcomeWarrantyServiceDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WelcomeWarrantyServiceDescription", ref str)) { str = "Register your Alririo device for warranty service"; } return str; } }
    /// <summary>
    /// Key "WelcomeRemind". A checkbox label.
    /// </summary>
    public static string WelcomeRemind { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WelcomeRemind", ref str)) { str = "Don't remind me again"; } return str; } }
    /// <summary>
    /// Key "WelcomeCreateId". Plain lookup.
    /// </summary>
    public static string WelcomeCreateId { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WelcomeCreateId", ref str)) { str = "Create an Alririo ID"; } return str; } }

    /// <summary>
    /// Key "SignUpDescription". Plain lookup.
    /// </summary>
    public static string SignUpDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SignUpDescription", ref str)) { str = "Create your Alririo ID and enjoy all the services provided by Alririo."; } return str; } }
    /// <summary>
    /// Key "SignUpContactAgree". Plain lookup.
    /// </summary>
    public static string SignUpContactAgree { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SignUpContactAgree", ref str)) { str = "Receive information on Alririo product news"; } return str; } }
    /// <summary>
    /// Key "SignUpWithProduct". Plain lookup.
    /// </summary>
    public static string SignUpWithProduct { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SignUpWithProduct", ref str)) { str = "Also use this Alririo ID to register this Alririo product"; } return str; } }
    /// <summary>
    /// Fills %TOS% and %PP% only, with no %AND% step. Unlike AgreeEula, the fallback template here
    /// carries both tokens, so the substitution runs on the fallback path too.
    /// </summary>
    public static string SignUpEulaAgree
    {
        get
        {
            string str = null;
            // strPP is declared without a value and set to null on the next line, before its first
            // use as a ref argument, so the ref rule is met.
            string strPP;
            string strTOS = null; strPP = null;
            // The template is fetched before the two fill-in lookups, because the Replace calls
            // work on it.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SignUpEulaAgree", ref str))
            {
                // The fallback holds the tokens, so the replacements below change it.
                str = "I agree to Alririo's %TOS% and %PP%.";
            }
            // The TermsOfService key is read again here, independently of the TermsOfService
            // property.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TermsOfService", ref strTOS))
            {
                strTOS = "Terms of Service";
            }
            // Every %TOS% in the template is replaced.
            str = str.Replace("%TOS%", strTOS);

            // A missing PrivacyPolicy entry falls back to the literal with its trailing full stop.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PrivacyPolicy", ref strPP))
            {
                strPP = "Privacy Policy.";
            }
            // Every %PP% is replaced, and the result is returned as is.
            str = str.Replace("%PP%", strPP);

            return str;
        }
    }
    /// <summary>
    /// Same structure as SignUpEulaAgree under the key "NewEulaAgree". The fallback also carries
    /// %TOS% and %PP%.
    /// </summary>
    public static string NewEulaAgree
    {
        get
        {
            string str = null;
            // Same declaration pattern: strPP is assigned null before being passed by ref.
            string strPP;
            string strTOS = null; strPP = null;
            // The template comes first, and the Replace calls below depend on it.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "NewEulaAgree", ref str))
            {
                str = "When you press the Agree button, you agree to AlririoCloud's %TOS% and %PP%.";
            }
            // Same TermsOfService lookup and fallback as the other agreement getters.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TermsOfService", ref strTOS))
            {
                strTOS = "Terms of Service";
            }
            // Fills every %TOS% in the template.
            str = str.Replace("%TOS%", strTOS);

            // Same PrivacyPolicy lookup. Its fallback ends with a full stop.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PrivacyPolicy", ref strPP))
            {
                strPP = "Privacy Policy.";
            }
            // Fills every %PP% before the text is returned.
            str = str.Replace("%PP%", strPP);

            return str;
        }
    }

    /// <summary>
    /// Key "TutorialSetupTitle". Plain lookup.
    /// </summary>
    public static string TutorialSetupTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TutorialSetupTitle", ref str)) { str = "Select setup type to enable AlririoCloud service"; } return str; } }
    /// <summary>
    /// Key "TutorialSetupDescription". Plain lookup.
    /// </summary>
    public static string TutorialSetupDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TutorialSetupDescription", ref str)) { str = "AlririoCloud provides full suites of service which includes Alririo Remote Files, Alririo Photo and Alririo Docs."; } return str; } }
    /// <summary>
    /// Key "TutorialSetupExpressTitle". It pairs with the Customize title below.
    /// </summary>
    public static string TutorialSetupExpressTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TutorialSetupExpressTitle", ref str)) { str = "Express Setup"; } return str; } }
    /// <summary>
    /// Key "TutorialSetupExpressDescription". Plain lookup.
    /// </summary>
    public static string TutorialSetupExpressDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TutorialSetupExpressDescription", ref str)) { str = "All AlririoCloud apps will be enabled."; } return str; } }
    /// <summary>
    /// Key "TutorialSetupCustomizeTitle". Plain lookup.
    /// </summary>
    public static string TutorialSetupCustomizeTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TutorialSetupCustomizeTitle", ref str)) { str = "Customized Setup"; } return str; } }
    /// <summary>
    /// Key "TutorialSetupCustomizeDescription". Plain lookup.
    /// </summary>
    public static string TutorialSetupCustomizeDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TutorialSetupCustomizeDescription", ref str)) { str = "Choose which AlririoCloud apps you want enabled. Recommended for advanced users."; } return str; } }

    /// <summary>
    /// Key "BalloonStartToUseTitle". A balloon title, with its body on the next key.
    /// </summary>
    public static string BalloonStartToUseTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BalloonStartToUseTitle", ref str)) { str = "Start to use your AlririoCloud!"; } return str; } }
    /// <summary>
    /// Key "BalloonStartToUseDescription". Plain lookup.
    /// </summary>
    public static string BalloonStartToUseDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BalloonStartToUseDescription", ref str)) { str = "You can right click the tray icon to experience the Alririo Cloud service or get more."; } return str; } }

    /// <summary>
    /// Key "TourCongratulationTitle". The fallback is a full sentence used as a title.
    /// </summary>
    public static string TourCongratulationTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TourCongratulationTitle", ref str)) { str = "Congratulation! AlririoCloud service has been successfully set up in this PC, please continue installing Alririo APPs on your smartphone/tablet."; } return str; } }
    /// <summary>
    /// The fallback ends with a colon that leads into content supplied elsewhere.
    /// </summary>
    public static string TourCongratulationDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TourCongratulationDescription", ref str)) { str = "Assistance on setup or experience:"; } return str; } }

    /// <summary>
    /// Key "LinkTourSetupTitle". Plain lookup.
    /// </summary>
    public static string LinkTourSetupTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "LinkTourSetupTitle", ref str)) { str = "To enjoy full suites of services of AlririoCloud, Alririo APPs needed to be installed on your smartphone/ tablet."; } return str; } }
    /// <summary>
    /// Key "LinkTourSetupLater". Plain lookup.
    /// </summary>
    public static string LinkTourSetupLater { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "LinkTourSetupLater", ref str)) { str = "Set up later"; } return str; } }
    /// <summary>
    /// Key "LinkTourSignInToContinue". Plain lookup.
    /// </summary>
    public static string LinkTourSignInToContinue { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "LinkTourSignInToContinue", ref str)) { str = "Install AlririoCloud and sign in on mobile device to continue"; } return str; } }

    /// <summary>
    /// The property is RegisterProduct, and the key "RegisterProduct" maps to a one-word fallback.
    /// </summary>
    public static string RegisterProduct { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RegisterProduct", ref str)) { str = "Register"; } return str; } }
    /// <summary>
    /// Key "RegisterProductDescription". Plain lookup.
    /// </summary>
    public static string RegisterProductDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RegisterProductDescription", ref str)) { str = "The product has not been registered yet via the Alririo ID."; } return str; } }
    /// <summary>
    /// Key "RegisterProductSuccessTitle". The title for the description below.
    /// </summary>
    public static string RegisterProductSuccessTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RegisterProductSuccessTitle", ref str)) { str = "Thank you for registering the product."; } return str; } }
    /// <summary>
    /// Fills %AlririoID% with the signed-in account's user name at the moment this is read. Read it
    /// only after sign-in has set CcdManager.Instance.UserName. Otherwise the text is built with
    /// whatever value is there at that time.
    /// </summary>
    public static string RegisterProductSuccessDescription
    {
        get
        {
            string str = null;
            // The template is fetched first, so both a translated entry and the fallback can carry
            // %AlririoID%.
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RegisterProductSuccessDescription", ref str))
            {
                str = "Thank you for registering. Your AlririoID is %AlririoID%. You can visit www.vendor.example and select your country for more details, or start to experience AlririoCloud service right now!";
            }
            // Every %AlririoID% is replaced with the user name. If UserName is null,
            // String.Replace removes the token and leaves the text around it. Example: user name
            // "u1" turns "Your AlririoID is %AlririoID%." into "Your AlririoID is u1.".
            str = str.Replace("%AlririoID%", CcdManager.Instance.UserName);
            return str;
        }
    }

    /// <summary>
    /// Key "Continue". Plain lookup.
    /// </summary>
    public static string Continue { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Continue", ref str)) { str = "Continue"; } return str; } }
    /// <summary>
    /// Key "DontNeedIt". Plain lookup.
    /// </summary>
    public static string DontNeedIt { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DontNeedIt", ref str)) { str = "No, I don't need it."; } return str; } }
    /// <summary>
    /// Key "EnableLater". Plain lookup.
    /// </summary>
    public static string EnableLater { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "EnableLater", ref str)) { str = "You can enable it later on control panel"; } return str; } }

    /// <summary>
    /// Key "ShareHere". Plain lookup.
    /// </summary>
    public static string ShareHere { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ShareHere", ref str)) { str = "Please share your thoughts here"; } return str; } }

    /// <summary>
    /// Key "BalloonActivateAddInTitle". A balloon title, with its body on the next key.
    /// </summary>
    public static string BalloonActivateAddInTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BalloonActivateAddInTitle", ref str)) { str = "Unable to sync via Alririo Docs Synchronization"; } return str; } }
    /// <summary>
    /// Key "BalloonActivateAddInDescription". Plain lookup.
    /// </summary>
    public static string BalloonActivateAddInDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BalloonActivateAddInDescription", ref str)) { str = "You have to activate the service to sync your documents from this PC."; } return str; } }

    /// <summary>
    /// Key "Activate". Plain lookup.
    /// </summary>
    public static string Activate { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Activate", ref str)) { str = "Activate"; } return str; } }

    /// <summary>
    /// Key "EditProfile". Plain lookup.
    /// </summary>
    public static string EditProfile { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "EditProfile", ref str)) { str = "Edit Profile"; } return str; } }
    /// <summary>
    /// Key "InstallBeforeViewHelp". Plain lookup.
    /// </summary>
    public static string InstallBeforeViewHelp { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "InstallBeforeViewHelp", ref str)) { str = "Before viewing this Help content, you have to update and install Alririo Portal to get latest version."; } return str; } }

    /// <summary>
    /// Key "VersionNotSupport". Plain lookup.
    /// </summary>
    public static string VersionNotSupport { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "VersionNotSupport", ref str)) { str = "The application version you are using is no longer supported and keep using it may encounter compatibility problems."; } return str; } }

    /// <summary>
    /// This and the next two getters each return a fixed brand statement under its own key, with no
    /// token to fill.
    /// </summary>
    public static string GatewayBrand { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "GatewayBrand", ref str)) { str = "Gateway is a brand of Alririo Inc."; } return str; } }
    public static string CalmelixBellBrand { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "CalmelixBellBrand", ref str)) { str = "Calmelix Bell is a brand of Alririo Inc."; } return str; } }
    public static string PackardBellBrand { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "PackardBellBrand", ref str)) { str = "Packard Bell is a brand of Alririo Inc."; } return str; } }

    /// <summary>
    /// Key "AutoUpdating". A checkbox label.
    /// </summary>
    public static string AutoUpdating { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AutoUpdating", ref str)) { str = "Allow Automatic Updating"; } return str; } }

    /// <summary>
    /// Key "BalloonRebootToInstallTitle". Same fallback as the AlririoPortal property with "
    /// Update" added, but read from its own key.
    /// </summary>
    public static string BalloonRebootToInstallTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BalloonRebootToInstallTitle", ref str)) { str = "Alririo Portal Update"; } return str; } }
    /// <summary>
    /// Contains %AppName%, which is returned unfilled. The progress figure in the fallback is fixed
    /// text, not a token.
    /// </summary>
    public static string BalloonRebootToInstallDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BalloonRebootToInstallDescription", ref str)) { str = "Updating %AppName% 30% complete. Click to get more information."; } return str; } }
    /// <summary>
    /// Key "BalloonNewVersionInstalledTitle". Plain lookup.
    /// </summary>
    public static string BalloonNewVersionInstalledTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BalloonNewVersionInstalledTitle", ref str)) { str = "Update Complete"; } return str; } }
    /// <summary>
    /// %AppName% is left for the caller to replace.
    /// </summary>
    public static string BalloonNewVersionInstalledDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BalloonNewVersionInstalledDescription", ref str)) { str = "%AppName% has been updated successfully."; } return str; } }

    /// <summary>
    /// Key "HelpCantSeeContentInCloud". A help question with no token.
    /// </summary>
    public static string HelpCantSeeContentInCloud { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "HelpCantSeeContentInCloud", ref str)) { str = "Why am I not able to see my content in my Cloud PC or use AlririoCloud services?"; } return str; } }
    /// <summary>
    /// The fallback uses typographic quotes, which are kept as written.
    /// </summary>
    public static string HelpCanUseAppWhenAirplane { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "HelpCanUseAppWhenAirplane", ref str)) { str = "Can I use AlririoCloud applications if my Windows device is not connected to the Internet or is in “Airplane Mode”?"; } return str; } }
    /// <summary>
    /// Key "HelpCanUseDocsWhenNoInternet". Plain lookup.
    /// </summary>
    public static string HelpCanUseDocsWhenNoInternet { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "HelpCanUseDocsWhenNoInternet", ref str)) { str = "Can I use the Alririo Docs feature if my Windows device is not connected to the Internet?"; } return str; } }

    /// <summary>
    /// The key "OrbeAlreadyConfigured" returns a "make this the Cloud PC" label. It is close to
    /// MakeOrbeAsCloudPC, which instead carries a %CloudPC% token.
    /// </summary>
    public static string OrbeAlreadyConfigured { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeAlreadyConfigured", ref str)) { str = "Make this Alririo Orbe the Cloud PC"; } return str; } }
    /// <summary>
    /// Key "OrbeAlreadyConfiguredDescription". Plain lookup.
    /// </summary>
    public static string OrbeAlreadyConfiguredDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeAlreadyConfiguredDescription", ref str)) { str = "You have already set this Alririo Orbe as Cloud PC. To make other device as Cloud PC, you need to go to unlink the Alririo Orbe in Device Management first."; } return str; } }

    //File Conflict
    public static string ConflictBalloonTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConflictBalloonTitle", ref str)) { str = "File Conflict"; } return str; } }
    /// <summary>
    /// Contains %d for the file count, returned unfilled, so the caller must format or replace it.
    /// </summary>
    public static string ConflictBalloonDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConflictBalloonDescription", ref str)) { str = "You have changed %d file(s) in different locations since the last sync. Which file do you want to keep?"; } return str; } }

    /// <summary>
    /// The fallback ends with a colon that introduces the list.
    /// </summary>
    public static string ConflictFileListTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConflictFileListTitle", ref str)) { str = "File List:"; } return str; } }

    /// <summary>
    /// Key "ConflictFileDescription". Plain lookup.
    /// </summary>
    public static string ConflictFileDescription { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConflictFileDescription", ref str)) { str = "Modifications are not in sync. Choose the files you want to keep."; } return str; } }

    /// <summary>
    /// The fallback ends in "...". The translation is returned as stored.
    /// </summary>
    public static string ConflictFileInSync { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConflictFileInSync", ref str)) { str = "File is in sync now..."; } return str; } }
    /// <summary>
    /// %FileName% is left unfilled here.
    /// </summary>
    public static string ConflictFileCloseMsg { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConflictFileCloseMsg", ref str)) { str = "You have to close %FileName% to sync the modification."; } return str; } }
    /// <summary>
    /// The fallback uses a typographic apostrophe, which is kept as written.
    /// </summary>
    public static string ConflictFormCloseMsg { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConflictFormCloseMsg", ref str)) { str = "Your files have not been updated and sync’d yet. Your files will be different in different locations."; } return str; } }

    /// <summary>
    /// Key "Keep". OrbeKeepAndQuit is a separate, longer label.
    /// </summary>
    public static string Keep { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Keep", ref str)) { str = "Keep"; } return str; } }

    //Orbe
    public static string OrbeMgr { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeMgr", ref str)) { str = "Alririo Orbe Manager"; } return str; } }
    /// <summary>
    /// Key "ThankPurchase". Plain lookup.
    /// </summary>
    public static string ThankPurchase { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ThankPurchase", ref str)) { str = "Thank you for purchasing Alririo Orbe"; } return str; } }
    /// <summary>
    /// The button name sits in escaped quotes inside the fallback and is not read from the Next
    /// property.
    /// </summary>
    public static string ChooseOrbe { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ChooseOrbe", ref str)) { str = "Detected devices are shown below. Please choose your Alririo Orbe and click \"Next\" to set it up."; } return str; } }
    /// <summary>
    /// Key "YourComputer". Plain lookup.
    /// </summary>
    public static string YourComputer { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "YourComputer", ref str)) { str = "Your Computer"; } return str; } }
    /// <summary>
    /// Same fallback as MetroConnecting, including the single ellipsis character, but under the key
    /// "Connecting".
    /// </summary>
    public static string Connecting { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Connecting", ref str)) { str = "Connecting…"; } return str; } }
    /// <summary>
    /// Key "WaitOrbeResponse". The fallback ends with an ellipsis character.
    /// </summary>
    public static string WaitOrbeResponse { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WaitOrbeResponse", ref str)) { str = "Waiting for Alririo Orbe to respond…"; } return str; } }
    /// <summary>
    /// Key "MsgLoginOrbe". Plain lookup.
    /// </summary>
    public static string MsgLoginOrbe { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgLoginOrbe", ref str)) { str = "Please login to this Alririo Orbe with your Alririo ID"; } return str; } }
    /// <summary>
    /// Written out over several lines, but it is a plain lookup with a token left in the text.
    /// </summary>
    public static string MsgAlririoOrbeSetUpFinish
    {
        get
        {
            string str = null;
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgAlririoOrbeSetUpFinish", ref str))
            {
                // %CloudPC% is left unfilled. The caller supplies the wording, for example from
                // CloudPCDevice.
                str = "Your Alririo Orbe has been set as your %CloudPC%!";
            }
            return str;
        }
    }
    /// <summary>
    /// Key "MsgConnecting". A long status message with no token.
    /// </summary>
    public static string MsgConnecting { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgConnecting", ref str)) { str = "Your computer is connecting to your Alririo Orbe; your computer will briefly disconnect from the Internet while it sets up your Alririo Orbe."; } return str; } }
    /// <summary>
    /// Key "MsgNoAvailableNetwork". Plain lookup.
    /// </summary>
    public static string MsgNoAvailableNetwork { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgNoAvailableNetwork", ref str)) { str = "No Network Found. Make sure your Alririo Orbe is connected to the correct network and try again."; } return str; } }


    /// <summary>
    /// Key "OrbeConnected". It pairs with MsgOrbeConnected as a title and its detail.
    /// </summary>
    public static string OrbeConnected { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeConnected", ref str)) { str = "Alririo Orbe is connected"; } return str; } }
    /// <summary>
    /// Key "MsgOrbeConnected". Plain lookup.
    /// </summary>
    public static string MsgOrbeConnected { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgOrbeConnected", ref str)) { str = "Alririo Orbe is connected to network"; } return str; } }
    /// <summary>
    /// Key "OrbeDisconnected". The fallback ends with a full stop, unlike OrbeConnected.
    /// </summary>
    public static string OrbeDisconnected { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeDisconnected", ref str)) { str = "Alririo Orbe isn't connected to network."; } return str; } }
    /// <summary>
    /// Key "MsgOrbeDisconnected". The fallback is about static addressing, and the text is returned
    /// as written.
    /// </summary>
    public static string MsgOrbeDisconnected { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgOrbeDisconnected", ref str)) { str = "Your router uses Static IP addresses. Please enter your IP address."; } return str; } }
    /// <summary>
    /// Key "MsgConnectionFailed". Plain lookup.
    /// </summary>
    public static string MsgConnectionFailed { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgConnectionFailed", ref str)) { str = "Connection failed"; } return str; } }

    /// <summary>
    /// The fallback ends with a colon.
    /// </summary>
    public static string ConnectVia { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConnectVia", ref str)) { str = "Connect Via:"; } return str; } }
    /// <summary>
    /// The key "IP" returns a protocol label, not an address label. IPAddress on the next group is
    /// the address field.
    /// </summary>
    public static string IP { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "IP", ref str)) { str = "Network protocol:"; } return str; } }

    /// <summary>
    /// The field labels in this group all end with a colon in their fallbacks.
    /// </summary>
    public static string IPAddress { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "IPAddress", ref str)) { str = "IP Address:"; } return str; } }
    /// <summary>
    /// Key "NetMask". Plain lookup.
    /// </summary>
    public static string NetMask { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "NetMask", ref str)) { str = "NetMask:"; } return str; } }
    /// <summary>
    /// Key "Gateway". A field label, separate from GatewayBrand.
    /// </summary>
    public static string Gateway { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Gateway", ref str)) { str = "Gateway:"; } return str; } }
    /// <summary>
    /// Key "DNSServer". Plain lookup.
    /// </summary>
    public static string DNSServer { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DNSServer", ref str)) { str = "DNS Server:"; } return str; } }

    /// <summary>
    /// Key "StaticIP". It pairs with DHCP as the two choices for the protocol label above.
    /// </summary>
    public static string StaticIP { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "StaticIP", ref str)) { str = "Static IP"; } return str; } }
    /// <summary>
    /// Key "DHCP". The fallback is the same as the key.
    /// </summary>
    public static string DHCP { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "DHCP", ref str)) { str = "DHCP"; } return str; } }

    /// <summary>
    /// Key "MsgConflictAlririoID". A yes/no question.
    /// </summary>
    public static string MsgConflictAlririoID { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgConflictAlririoID", ref str)) { str = "Account changed! Do you want to use this account and reset your Alririo Orbe?"; } return str; } }

    /// <summary>
    /// The fallback begins with an asterisk, as a footnote marker.
    /// </summary>
    public static string MsgFileDeleteWithAnotherID { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgFileDeleteWithAnotherID", ref str)) { str = "*Files on your Alririo Orbe will be deleted if you sign in with another ID"; } return str; } }
    /// <summary>
    /// Key "MsgPasswordIncorrect". Plain lookup.
    /// </summary>
    public static string MsgPasswordIncorrect { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgPasswordIncorrect", ref str)) { str = "Password Incorrect"; } return str; } }

    /// <summary>
    /// Contains %Current% and %Total%, both returned unfilled. The fallback ends with an ellipsis
    /// character.
    /// </summary>
    public static string MsgMigrating { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgMigrating", ref str)) { str = "Migrating %Current% of %Total% files to Alririo Orbe…"; } return str; } }
    /// <summary>
    /// Key "MsgMigrateOrbeOffline". Plain lookup.
    /// </summary>
    public static string MsgMigrateOrbeOffline { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgMigrateOrbeOffline", ref str)) { str = "All progress is suspended. Make Alririo Orbe available to continue the progress"; } return str; } }
    /// <summary>
    /// %Total% is left for the caller.
    /// </summary>
    public static string MsgMigrateNotifyFinished { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgMigrateNotifyFinished", ref str)) { str = "%Total% files have been migrated to Alririo Orbe"; } return str; } }

    /// <summary>
    /// Key "AlririoOrbeOffline". Plain lookup.
    /// </summary>
    public static string AlririoOrbeOffline { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlririoOrbeOffline", ref str)) { str = "Alririo Orbe is offline"; } return str; } }
    /// <summary>
    /// Key "AlririoOrbeLogout". Plain lookup.
    /// </summary>
    public static string AlririoOrbeLogout { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlririoOrbeLogout", ref str)) { str = "Alririo Orbe is logged out"; } return str; } }
    /// <summary>
    /// Key "MigrateOrbeLogout". Plain lookup.
    /// </summary>
    public static string MigrateOrbeLogout { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MigrateOrbeLogout", ref str)) { str = "This Alririo Orbe is logged out elsewhere"; } return str; } }
    /// <summary>
    /// Key "MsgMigrateOrbeStop". Plain lookup.
    /// </summary>
    public static string MsgMigrateOrbeStop { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgMigrateOrbeStop", ref str)) { str = "All migration progress has been stopped; only files already on your Alririo Orbe will be kept."; } return str; } }
    /// <summary>
    /// Key "MsgMigrateCancel". A confirmation question.
    /// </summary>
    public static string MsgMigrateCancel { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgMigrateCancel", ref str)) { str = "The process has not finished; only files already copied to your Alririo Orbe will be kept. Do you still want to cancel?"; } return str; } }


    /// <summary>
    /// Key "AlririoOrbeStorageFull". Plain lookup.
    /// </summary>
    public static string AlririoOrbeStorageFull { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlririoOrbeStorageFull", ref str)) { str = "Alririo Orbe storage is full"; } return str; } }

    /// <summary>
    /// Key "ConnectionMgr". It pairs with MsgConnectionMgr as heading and description.
    /// </summary>
    public static string ConnectionMgr { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConnectionMgr", ref str)) { str = "Connection Management"; } return str; } }
    /// <summary>
    /// Key "MsgConnectionMgr". Plain lookup.
    /// </summary>
    public static string MsgConnectionMgr { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgConnectionMgr", ref str)) { str = "Set up Alririo Orbe connections and view detailed information"; } return str; } }

    /// <summary>
    /// Key "SystemMgr". It pairs with MsgSystemMgr.
    /// </summary>
    public static string SystemMgr { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SystemMgr", ref str)) { str = "System Management"; } return str; } }
    /// <summary>
    /// Key "MsgSystemMgr". Plain lookup.
    /// </summary>
    public static string MsgSystemMgr { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgSystemMgr", ref str)) { str = "System upgrade, settings and information"; } return str; } }
    /// <summary>
    /// The fallback ends with a colon, unlike OrbeLogStatus, which has none.
    /// </summary>
    public static string Status { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Status", ref str)) { str = "Status:"; } return str; } }
    /// <summary>
    /// Key "MsgResetNetwork". A question with its caution in parentheses.
    /// </summary>
    public static string MsgResetNetwork { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgResetNetwork", ref str)) { str = "Do you want to reset network now? (Your current Wi-Fi connection will briefly turn off during network setup)"; } return str; } }

    /// <summary>
    /// Key "RestoreToDefault". Plain lookup.
    /// </summary>
    public static string RestoreToDefault { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RestoreToDefault", ref str)) { str = "Restore system to factory default"; } return str; } }
    /// <summary>
    /// Key "MsgRestoreToDefault". Plain lookup.
    /// </summary>
    public static string MsgRestoreToDefault { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgRestoreToDefault", ref str)) { str = "Reset the whole system setting to un-configured Alririo Orbe"; } return str; } }
    /// <summary>
    /// Key "Restore". Plain lookup.
    /// </summary>
    public static string Restore { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Restore", ref str)) { str = "Restore"; } return str; } }
    /// <summary>
    /// Key "MsgRestoreWarning". A confirmation question.
    /// </summary>
    public static string MsgRestoreWarning { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgRestoreWarning", ref str)) { str = "All settings will be erased from this Alririo Orbe. Are you sure to do this?"; } return str; } }
    /// <summary>
    /// The token %Error Code% contains a space. A caller's Replace must use that exact text,
    /// including the space and both percent signs.
    /// </summary>
    public static string MsgRestoreFail { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgRestoreFail", ref str)) { str = "Fail to restore. (Error Code: %Error Code%)"; } return str; } }
    /// <summary>
    /// Key "MsgRestoreSucess". The key spelling "Sucess" must match the table.
    /// </summary>
    public static string MsgRestoreSucess { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgRestoreSucess", ref str)) { str = "This Alririo Orbe has been restored to factory default!"; } return str; } }

    /// <summary>
    /// Key "Edit". Plain lookup.
    /// </summary>
    public static string Edit { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Edit", ref str)) { str = "Edit"; } return str; } }
    /// <summary>
    /// Key "UpgradeFW". Plain lookup.
    /// </summary>
    public static string UpgradeFW { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "UpgradeFW", ref str)) { str = "Upgrade Alririo Orbe firmware and software"; } return str; } }
    /// <summary>
    /// The fallback includes parentheses and an asterisk marker.
    /// </summary>
    public static string MsgFWUpToDate { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgFWUpToDate", ref str)) { str = "(*up to date)"; } return str; } }
    /// <summary>
    /// %New Version% has a space inside the token and is returned unfilled.
    /// </summary>
    public static string MsgUpgradeFWNewVer { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgUpgradeFWNewVer", ref str)) { str = "(*new version %New Version% available)"; } return str; } }
    /// <summary>
    /// Same %Error Code% token as the restore messages.
    /// </summary>
    public static string MsgUpgradeFWFail { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgUpgradeFWFail", ref str)) { str = "Failed to upgrade firmware. (Error Code: %Error Code%)"; } return str; } }
    /// <summary>
    /// Key "Upgrade". Plain lookup.
    /// </summary>
    public static string Upgrade { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Upgrade", ref str)) { str = "Upgrade"; } return str; } }
    /// <summary>
    /// The fallback ends in "...". The translation is used as stored.
    /// </summary>
    public static string RebootAlririoOrbe { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "RebootAlririoOrbe", ref str)) { str = "Rebooting Alririo Orbe..."; } return str; } }

    /// <summary>
    /// The key "GeneralSetting" returns "Settings and information". The key name and the text
    /// differ.
    /// </summary>
    public static string GeneralSetting { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "GeneralSetting", ref str)) { str = "Settings and information"; } return str; } }
    /// <summary>
    /// The fallback ends with a colon.
    /// </summary>
    public static string AlririoOrbeName { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "AlririoOrbeName", ref str)) { str = "Alririo Orbe Name:"; } return str; } }
    /// <summary>
    /// %CloudPC% is left unfilled.
    /// </summary>
    public static string MakeOrbeAsCloudPC { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MakeOrbeAsCloudPC", ref str)) { str = "Make this Alririo Orbe the %CloudPC%"; } return str; } }
    /// <summary>
    /// Key "TurnOnPowerSaving". Plain lookup.
    /// </summary>
    public static string TurnOnPowerSaving { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TurnOnPowerSaving", ref str)) { str = "Turn on power saving mode"; } return str; } }
    /// <summary>
    /// The idle time in the fallback is fixed text, not a token.
    /// </summary>
    public static string MsgPowerSaving { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgPowerSaving", ref str)) { str = "Alririo Orbe system will be turned off if idle for over 15 minutes, it can be waken up by pressing the power key on Alririo Orbe"; } return str; } }
    /// <summary>
    /// Key "Off". Plain lookup.
    /// </summary>
    public static string Off { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Off", ref str)) { str = "Off"; } return str; } }
    /// <summary>
    /// Same %Error Code% token for the caller to fill.
    /// </summary>
    public static string MsgGeneralSettingFail { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgGeneralSettingFail", ref str)) { str = "Settings can't be saved. (Error Code: %Error Code%)"; } return str; } }

    /// <summary>
    /// Key "OrbeUnavailable". Plain lookup.
    /// </summary>
    public static string OrbeUnavailable { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeUnavailable", ref str)) { str = "Your Alririo Orbe is connected to the Internet but could not be found on the local network. Please check your network settings."; } return str; } }
    /// <summary>
    /// Key "MsgCloseAP". A confirmation question.
    /// </summary>
    public static string MsgCloseAP { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgCloseAP", ref str)) { str = "Settings are not finished; all progress will be cleared. Do you still want to exit?"; } return str; } }
    /// <summary>
    /// Key "OrbeNotFound". It pairs with MsgOrbeNotFound.
    /// </summary>
    public static string OrbeNotFound { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeNotFound", ref str)) { str = "Alririo Orbe can't be found"; } return str; } }
    /// <summary>
    /// Carries %Error Code% for the caller.
    /// </summary>
    public static string MsgOrbeNotFound { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgOrbeNotFound", ref str)) { str = "Make sure your Alririo Orbe is connected to an network and try again. (Error Code: %Error Code%)"; } return str; } }
    /// <summary>
    /// Carries %Error Code% for the caller.
    /// </summary>
    public static string MsgResetOrbe { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgResetOrbe", ref str)) { str = "Restart your Alririo Orbe and try again. (Error Code: %Error Code%)"; } return str; } }
    /// <summary>
    /// Carries %Error Code% for the caller.
    /// </summary>
    public static string MsgFindOtherNetwork { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgFindOtherNetwork", ref str)) { str = "Connect to another network and try again. (Error Code: %Error Code%)"; } return str; } }

    /// <summary>
    /// Key "FailToSignIn". Plain lookup.
    /// </summary>
    public static string FailToSignIn { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "FailToSignIn", ref str)) { str = "Failed to sign in"; } return str; } }
    /// <summary>
    /// The key "TryItAgain" includes an %Error Code% token in its fallback.
    /// </summary>
    public static string TryItAgain { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TryItAgain", ref str)) { str = "Please try again. (Error Code: %Error Code%)"; } return str; } }
    /// <summary>
    /// The key "ConnectBtn" has the fallback "Connect".
    /// </summary>
    public static string ConnectBtn { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConnectBtn", ref str)) { str = "Connect"; } return str; } }
    /// <summary>
    /// Key "Ethernet". Plain lookup.
    /// </summary>
    public static string Ethernet { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Ethernet", ref str)) { str = "Ethernet"; } return str; } }
    /// <summary>
    /// Key "Refresh". Plain lookup.
    /// </summary>
    public static string Refresh { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Refresh", ref str)) { str = "Refresh"; } return str; } }
    /// <summary>
    /// The fallback is the same as the first sentence of MsgNoAvailableNetwork, but under a
    /// separate key.
    /// </summary>
    public static string NoNetworkDiscovered { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "NoNetworkDiscovered", ref str)) { str = "No Network Found."; } return str; } }
    /// <summary>
    /// The escaped quotes name the button whose label comes from OrbeSetupNetBtn. A translation has
    /// to keep the two in step.
    /// </summary>
    public static string ConnMnMtNotConnected { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConnMnMtNotConnected", ref str)) { str = "Make sure your Alririo Orbe is connected to your network with an Ethernet cable OR your computer is connected to your Wi-Fi network, then select \"Setup Network\" to reset the Alririo Orbe's network connection."; } return str; } }
    /// <summary>
    /// Key "NotConnected". Plain lookup.
    /// </summary>
    public static string NotConnected { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "NotConnected", ref str)) { str = "Not Connected"; } return str; } }

    /// <summary>
    /// Key "Internet". Plain lookup.
    /// </summary>
    public static string Internet { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "Internet", ref str)) { str = "Internet"; } return str; } }
    /// <summary>
    /// Key "MsgSettingsDesc". Plain lookup.
    /// </summary>
    public static string MsgSettingsDesc { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgSettingsDesc", ref str)) { str = "Alririo Orbe name and history log"; } return str; } }
    /// <summary>
    /// The key "OrbeLogBtn" has the fallback "History Log".
    /// </summary>
    public static string OrbeLogBtn { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeLogBtn", ref str)) { str = "History Log"; } return str; } }

    /// <summary>
    /// Key "WiFi". The hyphen appears only in the fallback text.
    /// </summary>
    public static string WiFi { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WiFi", ref str)) { str = "Wi-Fi"; } return str; } }

    /// <summary>
    /// Carries %Error Code% for the caller.
    /// </summary>
    public static string OperationFailed { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OperationFailed", ref str)) { str = "Operation failed! Please try again. (Error Code: %Error Code%)"; } return str; } }
    /// <summary>
    /// Key "OrbeNewVerAva". Plain lookup.
    /// </summary>
    public static string OrbeNewVerAva { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeNewVerAva", ref str)) { str = "New firmware is available for your Alririo Orbe."; } return str; } }
    /// <summary>
    /// Holds three tokens, %Current Version%, %New Version% and %Install%, all returned unfilled.
    /// </summary>
    public static string MsgOrbeUpgradeFirm { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgOrbeUpgradeFirm", ref str)) { str = "The current version is %Current Version%. Version %New Version% is available. Click %Install% to update and restart your Alririo Orbe."; } return str; } }
    /// <summary>
    /// Written out over several lines. It is a plain lookup whose text carries a token.
    /// </summary>
    public static string OrbeCurrentVersion
    {
        get
        {
            string str = null;
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeCurrentVersion", ref str))
            {
                // %Current Version% stays in the text for the caller to replace.
                str = "Your current version is %Current Version%";
            }
            return str;
        }
    }

    /// <summary>
    /// The fallback includes parentheses and an asterisk marker, like MsgFWUpToDate.
    /// </summary>
    public static string MsgOrbeCantGetVer { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgOrbeCantGetVer", ref str)) { str = "(*could not download new version)"; } return str; } }
    /// <summary>
    /// Key "OrbeCantGetVer". It differs from MsgOrbeCantGetVer only by the "Msg" prefix, and the
    /// two texts differ.
    /// </summary>
    public static string OrbeCantGetVer { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeCantGetVer", ref str)) { str = "Current version unknown"; } return str; } }
    /// <summary>
    /// The fallback ends in "...".
    /// </summary>
    public static string OrbeApplyingUpdate { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeApplyingUpdate", ref str)) { str = "Updating your Alririo Orbe before restarting..."; } return str; } }
    /// <summary>
    /// The fallback ends in "...".
    /// </summary>
    public static string OrbePreparingMigr { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbePreparingMigr", ref str)) { str = "Preparing File Migration..."; } return str; } }

    /// <summary>
    /// Key "MsgOrbeFillInIP". Plain lookup.
    /// </summary>
    public static string MsgOrbeFillInIP { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgOrbeFillInIP", ref str)) { str = "Please enter valid IP addresses in all fields."; } return str; } }
    /// <summary>
    /// The key "OrbeSetupNetBtn" supplies the button label named inside ConnMnMtNotConnected.
    /// </summary>
    public static string OrbeSetupNetBtn { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeSetupNetBtn", ref str)) { str = "Setup Network"; } return str; } }
    /// <summary>
    /// The fallback ends with an ellipsis character.
    /// </summary>
    public static string MsgOrbeDiscovering { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgOrbeDiscovering", ref str)) { str = "Searching for Alririo Orbe…"; } return str; } }
    /// <summary>
    /// The fallback ends with an ellipsis character.
    /// </summary>
    public static string MsgOrbeConnecting { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgOrbeConnecting", ref str)) { str = "Connecting to Alririo Orbe…"; } return str; } }

    /// <summary>
    /// The escaped quotes mark an option name inside the fallback.
    /// </summary>
    public static string ConnectToValidWifi { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConnectToValidWifi", ref str)) { str = "Please connect your PC to your Wi-Fi router and select \"Connect automatically\", or connect your Alririo Orbe to your router via LAN cable, then try again."; } return str; } }
    /// <summary>
    /// Key "TurnOnAndConnect". Plain lookup.
    /// </summary>
    public static string TurnOnAndConnect { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "TurnOnAndConnect", ref str)) { str = "Please make sure your Alririo Orbe has been turned on and connected to the same network."; } return str; } }
    /// <summary>
    /// Key "MsgOrbeUnableToConnect". Plain lookup.
    /// </summary>
    public static string MsgOrbeUnableToConnect { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgOrbeUnableToConnect", ref str)) { str = "Unable to connect to Alririo Orbe."; } return str; } }

    /// <summary>
    /// Key "MsgOrbeNoInternet". Plain lookup.
    /// </summary>
    public static string MsgOrbeNoInternet { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgOrbeNoInternet", ref str)) { str = "Your Alririo Orbe isn't connected to the Internet."; } return str; } }
    /// <summary>
    /// Key "MsgOrbeClickToConfigure". Plain lookup.
    /// </summary>
    public static string MsgOrbeClickToConfigure { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgOrbeClickToConfigure", ref str)) { str = "Click here to set up your Alririo Orbe."; } return str; } }

    /// <summary>
    /// Key "MsgNewCritUpdate". Plain lookup.
    /// </summary>
    public static string MsgNewCritUpdate { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgNewCritUpdate", ref str)) { str = "Important update for your Alririo Orbe!"; } return str; } }
    /// <summary>
    /// Key "MsgApplyingCritUpdate". Plain lookup.
    /// </summary>
    public static string MsgApplyingCritUpdate { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgApplyingCritUpdate", ref str)) { str = "Applying update to your Alririo Orbe"; } return str; } }

    /// <summary>
    /// Key "OrbeFileMigration". Plain lookup.
    /// </summary>
    public static string OrbeFileMigration { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeFileMigration", ref str)) { str = "Alririo Orbe File Migration"; } return str; } }

    /// <summary>
    /// Written out over several lines. It is a plain log column header.
    /// </summary>
    public static string OrbeLogEvent
    {
        get
        {
            string str = null;
            if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeLogEvent", ref str))
            {
                // Reached only when "OrbeLogEvent" is missing from the active table.
                str = "Event";
            }
            return str;
        }
    }
    /// <summary>
    /// Key "OrbeLogTime". A log column header.
    /// </summary>
    public static string OrbeLogTime { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeLogTime", ref str)) { str = "Time"; } return str; } }
    /// <summary>
    /// Key "OrbeLogStatus". No colon, unlike Status.
    /// </summary>
    public static string OrbeLogStatus { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeLogStatus", ref str)) { str = "Status"; } return str; } }
    /// <summary>
    /// Only the bracketed %Error Code% suffix, returned unfilled, for callers that append it to
    /// another text.
    /// </summary>
    public static string OrbeErrorCode { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeErrorCode", ref str)) { str = "(Error Code: %Error Code%)"; } return str; } }
    /// <summary>
    /// Key "OrbePWChangedTitle". Plain lookup.
    /// </summary>
    public static string OrbePWChangedTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbePWChangedTitle", ref str)) { str = "Your Alririo Orbe is logged out - the password is incorrect."; } return str; } }
    /// <summary>
    /// Key "OrbePWChangedInfo". Plain lookup.
    /// </summary>
    public static string OrbePWChangedInfo { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbePWChangedInfo", ref str)) { str = "Your password has been changed. Please log in again."; } return str; } }
    /// <summary>
    /// Key "OrbePWChangedOutOfIntra". Plain lookup.
    /// </summary>
    public static string OrbePWChangedOutOfIntra { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbePWChangedOutOfIntra", ref str)) { str = "Your password has been changed. Please connect your Alririo Orbe to your network and log in again."; } return str; } }

    /// <summary>
    /// The key "OrbeIsConnected" has a one-word fallback, separate from OrbeConnected.
    /// </summary>
    public static string OrbeIsConnected { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeIsConnected", ref str)) { str = "Connected"; } return str; } }

    /// <summary>
    /// Key "OrbeLogSystem". A log category label.
    /// </summary>
    public static string OrbeLogSystem { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeLogSystem", ref str)) { str = "System"; } return str; } }
    /// <summary>
    /// Key "OrbeLogDisk". A log category label.
    /// </summary>
    public static string OrbeLogDisk { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeLogDisk", ref str)) { str = "Disk"; } return str; } }
    /// <summary>
    /// Key "OrbeLogDiskCheck". Plain lookup.
    /// </summary>
    public static string OrbeLogDiskCheck { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeLogDiskCheck", ref str)) { str = "Disk check complete."; } return str; } }
    /// <summary>
    /// Reuses the %Error Code% token, here for a drive code. The caller replaces it.
    /// </summary>
    public static string OrbeLogSmart { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeLogSmart", ref str)) { str = "S.M.A.R.T. code : %Error Code%. This is an alert message from the hard drive."; } return str; } }

    /// <summary>
    /// Key "OrbeWifiDHCPDisabled". Plain lookup.
    /// </summary>
    public static string OrbeWifiDHCPDisabled { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeWifiDHCPDisabled", ref str)) { str = "Please enable DHCP on your Wi-Fi router to connect to your Alririo Orbe via Wi-Fi."; } return str; } }

    /// <summary>
    /// Key "OrbeConfiguredByOther". Plain lookup.
    /// </summary>
    public static string OrbeConfiguredByOther { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeConfiguredByOther", ref str)) { str = "This Alririo Orbe is currently being configured by another user."; } return str; } }

    /// <summary>
    /// Key "MsgOrbeShutDown". Plain lookup.
    /// </summary>
    public static string MsgOrbeShutDown { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgOrbeShutDown", ref str)) { str = "Your Alririo Orbe was shutdown unexpectedly."; } return str; } }
    /// <summary>
    /// Key "OrbeKeepAndQuit". Plain lookup.
    /// </summary>
    public static string OrbeKeepAndQuit { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeKeepAndQuit", ref str)) { str = "Keep and Quit"; } return str; } }
    /// <summary>
    /// The fallback ends with an ellipsis character.
    /// </summary>
    public static string OrbeMigrating { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeMigrating", ref str)) { str = "Migrating…"; } return str; } }

    /// <summary>
    /// Key "WillBeDisconnected". A confirmation question.
    /// </summary>
    public static string WillBeDisconnected { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WillBeDisconnected", ref str)) { str = "Your computer will be disconnected to internet temporarily until configuring the Alririo Orbe successfully. Are you sure to do it?"; } return str; } }

    /// <summary>
    /// Key "WifiBandChannelError". Plain lookup.
    /// </summary>
    public static string WifiBandChannelError { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WifiBandChannelError", ref str)) { str = "The band channel of current Wi-Fi profile is not supported."; } return str; } }
    /// <summary>
    /// Key "WifiSecurityModeError". Plain lookup.
    /// </summary>
    public static string WifiSecurityModeError { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "WifiSecurityModeError", ref str)) { str = "The security mode of current Wi-Fi profile is not supported."; } return str; } }

    /// <summary>
    /// %Time% is returned unfilled.
    /// </summary>
    public static string MigrateRmngTime { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MigrateRmngTime", ref str)) { str = "About %Time% remaining"; } return str; } }
    /// <summary>
    /// %Current% and %Total% are returned unfilled. The same tokens appear in MigrateRmngSize with
    /// a different meaning.
    /// </summary>
    public static string MigrateRmngFiles { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MigrateRmngFiles", ref str)) { str = "%Current% of %Total% files"; } return str; } }
    /// <summary>
    /// %Current% and %Total% are left for the caller, which fills them with size values here.
    /// </summary>
    public static string MigrateRmngSize { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MigrateRmngSize", ref str)) { str = "%Current% of %Total% completed"; } return str; } }
    /// <summary>
    /// The fallback ends with an ellipsis character.
    /// </summary>
    public static string MigrateCounting { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MigrateCounting", ref str)) { str = "Counting…"; } return str; } }
    /// <summary>
    /// Key "BtnMigrateNow". Plain lookup.
    /// </summary>
    public static string BtnMigrateNow { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "BtnMigrateNow", ref str)) { str = "Migrate Now"; } return str; } }
    /// <summary>
    /// The fallback ends with a colon.
    /// </summary>
    public static string EstMigrateTime { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "EstMigrateTime", ref str)) { str = "Estimated time:"; } return str; } }
    /// <summary>
    /// The fallback ends with a colon.
    /// </summary>
    public static string EstMigrateFiles { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "EstMigrateFiles", ref str)) { str = "Estimated migration:"; } return str; } }
    /// <summary>
    /// %CloudPC% is left unfilled.
    /// </summary>
    public static string ConfmMigrateInfo { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConfmMigrateInfo", ref str)) { str = "There are files in your original %CloudPC% already and you can migrate them to your Alririo Orbe now. Please notice that the process might take a while for data copy and synchronization."; } return str; } }
    /// <summary>
    /// Key "ConfmMigrateTitle". Plain lookup.
    /// </summary>
    public static string ConfmMigrateTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "ConfmMigrateTitle", ref str)) { str = "Migrate files to Alririo Orbe"; } return str; } }
    /// <summary>
    /// Key "MigrationPaused". Plain lookup.
    /// </summary>
    public static string MigrationPaused { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MigrationPaused", ref str)) { str = "Migration paused"; } return str; } }
    /// <summary>
    /// The key "SyncingInformation" has a fallback about building a library, and the key name and
    /// text differ.
    /// </summary>
    public static string SyncingInformation { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "SyncingInformation", ref str)) { str = "Creating Your Media Library..."; } return str; } }
    /// <summary>
    /// %CloudPC% is left for the caller.
    /// </summary>
    public static string MigrationComplete { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MigrationComplete", ref str)) { str = "Congratulations! Files have been migrated to your Alririo Orbe, and it has also been set up as %CloudPC%. You can start to experience it now!"; } return str; } }
    /// <summary>
    /// The fallback ends with a colon.
    /// </summary>
    public static string OrbeCapacityTitle { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeCapacityTitle", ref str)) { str = "Capacity:"; } return str; } }
    /// <summary>
    /// %Current% and %Total% are left unfilled.
    /// </summary>
    public static string OrbeCapacityInfo { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeCapacityInfo", ref str)) { str = "%Current% free of %Total%"; } return str; } }
    /// <summary>
    /// Three tokens, %Total% and %Size% with %Total% once, are returned for the caller to fill.
    /// </summary>
    public static string MigrationTotalFiles { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MigrationTotalFiles", ref str)) { str = "%Total% files (%Size%)"; } return str; } }
    /// <summary>
    /// Key "OrbeSkipSyncing". Plain lookup.
    /// </summary>
    public static string OrbeSkipSyncing { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeSkipSyncing", ref str)) { str = "Alririo Orbe will keep syncing your data with AlririoCloud in background."; } return str; } }
    /// <summary>
    /// Key "OrbeConnectionTimedOut". Plain lookup.
    /// </summary>
    public static string OrbeConnectionTimedOut { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "OrbeConnectionTimedOut", ref str)) { str = "Connection timed out"; } return str; } }


    /// <summary>
    /// Key "MsgClickForCritUp". It pairs with MsgNewCritUpdate as the action prompt for that
    /// notice.
    /// </summary>
    public static string MsgClickForCritUp { get { string str = null; if (!MUISetting2.GetMUIString2("AlririoCloudDlg", "MsgClickForCritUp", ref str)) { str = "Click here to apply updates to Alririo Orbe."; } return str; } }
}
