/*
 * Looks up localized UI strings from an embedded resource set, for a culture that is resolved once
 * and then cached. The culture comes from a registry override when present, or else from the
 * current UI culture, with Chinese and Norwegian variants folded onto the names the resources use.
 * Strings are memoized per key, and the IsXX properties test the language part of that same cached
 * culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

public class MUISetting2
{
    private static CultureInfo mCultureInfo;
    private static string mResourceName;
    private static ResourceManager mResourceManager;
    /// <summary>
    /// Maps each requested key to the text found for it, null included.
    /// </summary>
    private static Dictionary<string, string> mStringManager;

    static MUISetting2()
    {
        mResourceName = Assembly.GetExecutingAssembly().GetName().Name + ".LanguageResource.AlririoCloudDlg";
        mResourceManager = new ResourceManager(mResourceName, Assembly.GetExecutingAssembly());
        mStringManager = new Dictionary<string, string>();
    }

    public MUISetting2()
    {
    }

    /// <summary>
    /// Returns true, and sets LocalString, only when the key resolves to non-empty text; on a miss
    /// LocalString keeps the caller's value. A null key makes the dictionary throw, which is caught
    /// and returns false.
    /// </summary>
    public static bool GetMUIString2(string Source, string key, ref string LocalString)
    {
        string text = null;
        if (mCultureInfo == null)
        {
            mCultureInfo = GetUICulture2();
        }
        try
        {
            text = string.Empty;
            if (!mStringManager.ContainsKey(key))
            {
                text = mResourceManager.GetString(key, mCultureInfo);
                // Misses are cached too, so a missing key goes to the resource manager only once.
                mStringManager.Add(key, text);
            }
            text = mStringManager[key];
            if (!string.IsNullOrEmpty(text))
            {
                // Turns the literal two-character sequence backslash-n in resource text into real
                // line breaks, so "Line1\nLine2" stored that way shows on two lines.
                if (text.Contains("\\n"))
                {
                    text = text.Replace("\\n", Environment.NewLine);
                }
                LocalString = text;
            }
            return !string.IsNullOrEmpty(text);
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static CultureInfo GetUICulture2()
    {
        CultureInfo culture = null;
        try
        {
            RegistryKey key = Registry.CurrentUser;
            key = key.OpenSubKey("SOFTWARE\\OEM\\AlririoCloud");
            if (key != null)
            {
                object value = key.GetValue("LanguageOverride");
                if (value != null)
                {
                    // An unknown culture name throws here; the catch then falls back to the
                    // current UI culture and logs the message.
                    culture = CultureInfo.GetCultureInfo(value.ToString());
                }
            }
            if (culture == null)
            {
                culture = CultureInfo.CurrentUICulture;
            }
        }
        catch (Exception ex)
        {
            culture = CultureInfo.CurrentUICulture;
            Logger.Instance.WriteLine("GetUICulture2: " + ex.Message);
        }
        // Each check re-reads the name because the step before may have replaced the culture:
        // "zh-TW" becomes zh-Hant and "zh-CN" becomes zh-Chs.
        string name = culture.Name.ToLower();
        if (name.Contains("zh-tw") || name.Contains("zh-hk") || name.Contains("zh-mo") || name.Contains("zh-cht") || name == "zh-hant")
        {
            culture = CultureInfo.GetCultureInfo("zh-Hant");
        }
        name = culture.Name.ToLower();
        if (name.Contains("zh-cn") || name == "zh-sg" || name == "zh-chs")
        {
            culture = CultureInfo.GetCultureInfo("zh-Chs");
        }
        name = culture.Name.ToLower();
        // nn-NO is mapped to nb-no, so its language part is NB, and IsNO still returns true
        // through the special case in MUILangContains.
        if (name == "nn-no" || name == "nb-no")
        {
            culture = CultureInfo.GetCultureInfo("nb-no");
        }
        return culture;
    }

    public static bool IsCS { get { return MUILangContains("CS"); } }
    public static bool IsRO { get { return MUILangContains("RO"); } }
    public static bool IsRU { get { return MUILangContains("RU"); } }
    public static bool IsHU { get { return MUILangContains("HU"); } }
    public static bool IsBG { get { return MUILangContains("BG"); } }
    public static bool IsDE { get { return MUILangContains("DE"); } }
    public static bool IsLT { get { return MUILangContains("LT"); } }
    public static bool IsFR { get { return MUILangContains("FR"); } }
    public static bool IsEL { get { return MUILangContains("EL"); } }
    public static bool IsET { get { return MUILangContains("ET"); } }
    public static bool IsJA { get { return MUILangContains("JA"); } }
    public static bool IsKO { get { return MUILangContains("KO"); } }
    public static bool IsPL { get { return MUILangContains("PL"); } }
    public static bool IsNO { get { return MUILangContains("NO"); } }
    public static bool IsSL { get { return MUILangContains("SL"); } }
    public static bool IsSK { get { return MUILangContains("SK"); } }
    public static bool IsSV { get { return MUILangContains("SV"); } }
    public static bool IsTR { get { return MUILangContains("TR"); } }
    public static bool IsAR { get { return MUILangContains("AR"); } }

    private static bool MUILangContains(string comparer)
    {
        if (mCultureInfo == null)
        {
            mCultureInfo = GetUICulture2();
        }
        // This compares the language part of the upper-cased name, e.g. "nb-NO" makes IsNO true and
        // "de-AT" makes IsDE true.
        string language = mCultureInfo.Name.ToUpper().Split('-')[0];
        return language == comparer || (comparer == "NO" && language == "NB");
    }
}
