/*
 * SetCulture picks the UI culture once and makes the current thread use it. It keeps the system's
 * UI culture when the installer has texts for it and uses en-US otherwise. Every text property
 * goes through Get, which builds the resource key from the chosen culture. SetCulture must
 * therefore run before the first text is read for a non-English display; until then every text is
 * the en-US one.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using Setup.Properties;

namespace Setup
{
    /// <summary>
    /// The installer's texts: each member reads the Resources key of its name for the UI culture
    /// (keys are named Name_xx-XX), and the en-US one where that culture has none.
    /// </summary>
    static class LanguageSelect
    {
        /// <summary>
        /// Matched by exact name: a system UI culture of de-AT or plain de is not in the list, so
        /// the installer falls back to en-US, not to de-DE.
        /// </summary>
        private static readonly string[] Cultures = { "ar-SA", "cs-CZ", "da-DK", "de-DE", "el-GR", "en-US", "es-ES", "fi-FI", "fr-FR", "hu-HU", "it-IT", "ja-JP", "ko-KR", "nb-NO", "nl-NL", "pl-PL", "pt-BR", "ru-RU", "sv-SE", "th-TH", "tr-TR", "zh-CN", "zh-TW" };
        /// <summary>
        /// Starts as en-US, so texts read before SetCulture still find their keys.
        /// </summary>
        private static string m_szCulture = "en-US";

        public static void SetCulture()
        {
            string szCulture = CultureInfo.CurrentUICulture.Name;
            m_szCulture = Cultures.Contains(szCulture) ? szCulture : "en-US";
            // Only the calling thread's UI culture changes; other threads keep theirs.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(m_szCulture);
        }

        private static string Get(string szName)
        {
            // For the culture fr-FR, NextBtn reads key NextBtn_fr-FR; when GetString gives null
            // for it, NextBtn_en-US is read instead, and when both are absent the result is null.
            // The language comes from the key suffix, not from the Resources.Culture argument.
            return Resources.ResourceManager.GetString(szName + "_" + m_szCulture, Resources.Culture)
                ?? Resources.ResourceManager.GetString(szName + "_en-US", Resources.Culture);
        }

        /// <summary>
        /// Reads key NoPrivileges, which differs from the property's own name.
        /// </summary>
        public static string NotHavePrivileges { get { return Get("NoPrivileges"); } }
        public static string InstallerAnotherNote { get { return Get("InstallerAnotherNote"); } }
        public static string VersionCheck { get { return Get("VersionCheck"); } }
        public static string LicenseAgreement { get { return Get("LicenseAgreement"); } }
        public static string AcceptAgreement { get { return Get("AcceptAgreement"); } }
        public static string EULA { get { return Get("EULA"); } }
        public static string AppName { get { return Get("AppName"); } }
        public static string InstallBtn { get { return Get("InstallBtn"); } }
        public static string CancelBtn { get { return Get("CancelBtn"); } }
        public static string FinishBtn { get { return Get("FinishBtn"); } }
        public static string NextBtn { get { return Get("NextBtn"); } }
        public static string RemoveBtn { get { return Get("RemoveBtn"); } }
        public static string CompletedSuccessfully { get { return Get("CompletedSuccessfully"); } }
        public static string RemovalSuccessfully { get { return Get("RemovalSuccessfully"); } }
        public static string InstallingTitle { get { return Get("InstallingTitle"); } }
        public static string InstallsWaitingNote { get { return Get("InstallsWaitingNote"); } }
        public static string UpdatingTitle { get { return Get("UpdatingTitle"); } }
        public static string UpdatesWaitingNote { get { return Get("UpdatesWaitingNote"); } }
        public static string RemovingTitle { get { return Get("RemovingTitle"); } }
        public static string RemovesWaitingNote { get { return Get("RemovesWaitingNote"); } }
        public static string UninstallCheck { get { return Get("UninstallCheck"); } }
        public static string OldVersionToUpgradeVersion { get { return Get("OldVersionToUpgradeVersion"); } }
    }
}
