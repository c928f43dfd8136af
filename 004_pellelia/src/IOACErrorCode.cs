/*
 * Builds per-adapter status lists for LAN or WLAN from values stored under one registry key in
 * HKLM. GetErrorCode calls LaunchDiagnosisTool and pauses. ReadRegKey then creates one IOACAdapter
 * for each non-blank semicolon field of the adapter value. ReadErrorCode walks the matching error
 * value field by field and hands the text of each entry that is not OK to ParseToErrorCode.
 * ParseToErrorCode turns a comma-separated key=value string into an ERROR_CODE, an error_value and
 * a guid, and also updates the static CanWakeUpBiosEnable flag. Registry and parse exceptions are
 * swallowed, so callers get whatever the list held at that point.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// All actions related to get error code
/// </summary>
public partial class IOACErrorCode
{
    /// <summary>
    /// There is one list per adapter type. GetErrorCode clears and refills it and returns this same
    /// instance, so a list returned earlier changes on the next call for that type.
    /// </summary>
    List<IOACAdapter> LanAdapterList;
    List<IOACAdapter> WLanAdapterList;

    public IOACErrorCode()
    {
        LanAdapterList = new List<IOACAdapter>();
        WLanAdapterList = new List<IOACAdapter>();
    }
    public List<IOACAdapter> GetErrorCode(ADAPTER_TYPE type)
    {
        LaunchDiagnosisTool();
        // The sleep statement can not be put in ReadErrorCode, the first caller
        // may get the key value after it is putting, it will cause some issue.
        Module1.Sleep(200);
        // Any ADAPTER_TYPE other than LAN or WLAN returns null without touching either list,
        // though LaunchDiagnosisTool and the pause have already run.
        if (type == ADAPTER_TYPE.LAN)
        {
            // Code for LAN
            LanAdapterList.Clear();
            this.ReadRegKey("LAN", LanAdapterList);
            // ReadRegKey must fill the list before ReadErrorCode runs, because ReadErrorCode only
            // updates existing entries by position and never adds any.
            this.ReadErrorCode("LanErrorCode", LanAdapterList);
            return LanAdapterList;
        }
        else if (type == ADAPTER_TYPE.WLAN)
        {
            // Code for WIFI
            WLanAdapterList.Clear();
            this.ReadRegKey("WLAN", WLanAdapterList);
            this.ReadErrorCode("WLanErrorCode", WLanAdapterList);
            return WLanAdapterList;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Example: a value of "1;0;" gives two entries, OK and then UNKNOWN_ERROR, each with
    /// error_value 0 and an empty guid; the blank trailing field adds nothing. If the subkey is
    /// missing, nothing is added. If the named value is absent, ToString on the null result throws
    /// and the catch leaves the list as it was.
    /// </summary>
    private void ReadRegKey(string adapterType, List<IOACAdapter> adapterList)
    {
        IOACAdapter adapter = null;
        Microsoft.Win32.RegistryKey regKey = null;
        string broadcastSend;
        string keyValue = null;
        char[] seperator = null;
        string[] keyValueItems = null;

        try
        {
            regKey = Microsoft.Win32.Registry.LocalMachine;
            regKey = regKey.OpenSubKey(@"SOFTWARE\OEM\AlririoCloud");
            if (regKey != null)
            {
                seperator = new char[] { ';' };
                keyValue = regKey.GetValue(adapterType).ToString();
                if (!string.IsNullOrEmpty(keyValue))
                {
                    keyValueItems = keyValue.Split(seperator);
                    foreach (var item in keyValueItems)
                    {
                        adapter = new IOACAdapter();
                        adapter.error_code = ERROR_CODE.UNKNOWN_ERROR;
                        adapter.guid = string.Empty;
                        broadcastSend = item;
                        // Only non-blank fields become entries, so list positions count non-blank
                        // fields only.
                        if (!broadcastSend.Trim().Equals(""))
                        {
                            adapter.error_value = 0;
                            if (broadcastSend.Trim().Equals("1"))
                            {
                                adapter.error_code = ERROR_CODE.OK;
                            }
                            else
                            {
                                adapter.error_code = ERROR_CODE.UNKNOWN_ERROR;
                            }

                            // Add current adapter to list
                            adapterList.Add(adapter);
                        }
                    }
                }
            }
        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// Field i of the error value applies to adapterList[i]. Results reach the caller only through
    /// the entries this method changes; the returned value is UNKNOWN_ERROR on every path.
    /// </summary>
    private ERROR_CODE ReadErrorCode(string errorType, List<IOACAdapter> adapterList)
    {
        int i;
        Microsoft.Win32.RegistryKey regKey = null;
        string keyvalue;
        char[] seperator;

        string[] keyvalueitem = null;
        keyvalue = null;

        try
        {
            regKey = Microsoft.Win32.Registry.LocalMachine;
            regKey = regKey.OpenSubKey(@"SOFTWARE\OEM\AlririoCloud");
            if (regKey != null)
            {
                keyvalue = regKey.GetValue(errorType).ToString();
                if (!string.IsNullOrEmpty(keyvalue))
                {
                    Logger.Instance.WriteLine(Logger.Category.MSG,"Ioac registry key value in " + errorType + ": " + keyvalue);
                    i = 0;
                    seperator = new char[] { ';' };
                    keyvalueitem = keyvalue.Split(seperator);
                    // Example: with the list [OK, UNKNOWN_ERROR] built from "1;0" and an error
                    // value of "0;wde=1,guid=G", field 0 keeps entry 0 OK, and field 1 is parsed
                    // into POWER_NOT_CHECKED with error_value 1 and guid G. An entry already OK is
                    // never reparsed.
                    foreach (var item in keyvalueitem)
                    {
                        // i is advanced below for blank fields as well, so positions here count
                        // every semicolon field, blank ones included.
                        if (!item.Trim().Equals(""))
                        {
                            if (item.Trim().Equals("0"))
                            {
                                // A "0" field marks the entry OK; a "0" beyond the end of the list
                                // is ignored by this check.
                                if (i < adapterList.Count)
                                {
                                    adapterList[i].error_code = ERROR_CODE.OK;
                                }
                            }
                            else if (adapterList[i].error_code != ERROR_CODE.OK)
                            {
                                // If adapterList[i].error_code is not OK, means ErrorCode is not insert before
                                // This mean error message will be overwite by next one
                                ParseToErrorCode(i, adapterList, item);
                            }
                        }
                        i++;
                    }
                }
            }
        }
        catch (Exception)
        {

        }
        return ERROR_CODE.UNKNOWN_ERROR;
    }

    /// <summary>
    /// Convert error code value as error code
    /// </summary>
    private void ParseToErrorCode(int index, List<IOACAdapter> adapterList, string keyvalue)
    {
        // solve the two error code issue for current windows client ui limitation
        // the error sequence: woemp->csu->wde , should be woemp->wde->csu
        // the error sequence to be solved: always send all error code, but we only catch 
        // the first one error code, not effect the ioac design, should solve it in sequence
        // in ui.

        // why need solve dpwoff = 2 problem
        // because dpwoff has higher error code than dpwoff=2. redesign ioac to all dpwoff=2 should
        // be fine.
        char[] seperator;
        string[] keyvalueitem;
        bool hasSetError;
        string key, value;
        bool adapterhasset;

        // For feature #22573, need to handle guid if in 2 property both there.
        bool hasbwol2set;
        bool hasbwow2set;
        int isdpwoff2set;

        try
        {
            // When "wde=0" and "csu=0" both appear with wde first, the three Replace calls swap
            // every "wde" and "csu" through the temporary "tem". So "wde=0,csu=0" becomes
            // "csu=0,wde=0", and csu is met first in the key loop.
            if (keyvalue.Contains("wde=0") && keyvalue.Contains("csu=0") && keyvalue.IndexOf("wde=0") < keyvalue.IndexOf("csu=0"))
            {
                keyvalue = keyvalue.Replace("wde", "tem");
                keyvalue = keyvalue.Replace("csu", "wde");
                keyvalue = keyvalue.Replace("tem", "csu");
            }

            // The "=2" markers are recorded and then removed so they never reach the key loop.
            // What remains of the text decides whether the entry counts as OK.
            hasbwol2set = keyvalue.Contains("bwol=2");
            hasbwow2set = keyvalue.Contains("bwow=2");
            if (hasbwol2set)
            {
                keyvalue = keyvalue.Replace("bwol=2", string.Empty);
            }
            if (hasbwow2set)
            {
                keyvalue = keyvalue.Replace("bwow=2", string.Empty);
            }

            // For feature #22597
            if (keyvalue.Contains("dpwoff=2") || keyvalue.Contains("dpwoff=3"))
            {
                isdpwoff2set = 1;
            }
            else
            {
                isdpwoff2set = 0;
            }
            // dpwoff=2 and dpwoff=3 are treated alike and both are stripped.
            if (isdpwoff2set > 0)
            {
                keyvalue = keyvalue.Replace("dpwoff=2", string.Empty).Replace("dpwoff=3", string.Empty);
            }

            // The static flag is reset on every parse, so it reflects only the most recently
            // parsed entry. && binds tighter than ||, so the flag becomes true when LAN support is
            // on and bwol=0 is present, or when WLAN support is on and bwow=0 or dpwoff=0 is
            // present.
            mCanWakeUpBiosEnable = false;
            if (UtilFuncs.IsIoacSupportLan && keyvalue.Contains("bwol=0") || UtilFuncs.IsIoacSupportWLan && (keyvalue.Contains("bwow=0") || keyvalue.Contains("dpwoff=0")))
            {
                mCanWakeUpBiosEnable = true;
            }

            // For feature #22573
            if (hasbwol2set || hasbwow2set)
            {
                // Example: "bwol=2,guid=G" has become ",guid=G", which splits into an empty first
                // part and a guid part, so the entry is marked OK. The loop below then only
                // records guid G.
                seperator = new char[] { ',' };
                keyvalueitem = keyvalue.Split(seperator);
                if (keyvalueitem.Length == 2 && keyvalueitem[0] == string.Empty &&
                    keyvalueitem[1].Contains("guid"))
                {
                    adapterList[index].error_code = ERROR_CODE.OK;
                }
            }

            // For feature #22597
            if (isdpwoff2set > 0)
            {
                // Example: "dpwoff=2,guid=G" has become ",guid=G". Splitting on '=' gives two
                // parts with "guid=" present, so the entry is marked OK. When no '=' is left at
                // all, there is one part and the entry is OK as well.
                keyvalue = keyvalue.Replace("dpwoff=2", string.Empty).Replace("dpwoff=3", string.Empty);
                char[] seperator1 = { '=' };
                int split_count = keyvalue.Split(seperator1).Length;
                if ((split_count == 1) || ((split_count == 2) && (keyvalue.Contains("guid="))))
                {
                    adapterList[index].error_code = ERROR_CODE.OK;
                }
            }

            // hasSetError is set by bio, asp or pnc and blocks every later error key.
            // adapterhasset is set by the first of ac, wde, csu, lnf, wse, wmp or npf and blocks
            // the rest of that group, but a later bio, asp or pnc can still override it.
            hasSetError = false;
            adapterhasset = false;
            seperator = new char[] { ',' };
            keyvalueitem = keyvalue.Split(seperator);

            foreach (var item in keyvalueitem)
            {
                if (!item.Trim().Equals(""))
                {
                    // Splitting on spaces and '=' and keeping the first two non-blank tokens reads
                    // " wde = 1" the same as "wde=1".
                    seperator = new char[] { ' ', '=' };
                    string[] keyValueitems = item.Split(seperator);
                    key = string.Empty;
                    value = string.Empty;
                    foreach (var value1 in keyValueitems)
                    {
                        if (!value1.Trim().Equals(""))
                        {
                            if (key == string.Empty)
                            {
                                key = value1;
                            }
                            else
                            {
                                value = value1;
                                break;
                            }
                        }
                    }
                    // Example: "ac=1,wde=2,asp=3,guid=G" sets SYSTEM_IN_DC_MODE with value 1 from
                    // ac and skips wde. asp then overrides with NOT_IMPLEMENT_API and value 3, and
                    // guid G is stored. A missing or non-numeric value makes Convert.ToInt32
                    // throw, and the catch ends parsing with whatever was already assigned.
                    if (key.Trim().Equals("bio") && !hasSetError)
                    {
                        hasSetError = true;
                        adapterList[index].error_code = ERROR_CODE.BIOS_NOT_SUPPORTED;
                        adapterList[index].error_value = Convert.ToInt32(value);
                    }
                    else if (key.Trim().Equals("ac") && !hasSetError && !adapterhasset)
                    {
                        adapterhasset = true;
                        adapterList[index].error_code = ERROR_CODE.SYSTEM_IN_DC_MODE;
                        adapterList[index].error_value = Convert.ToInt32(value);
                    }
                    else if (key.Trim().Equals("asp") && !hasSetError)
                    {
                        // Overwrite last key value
                        hasSetError = true;
                        adapterList[index].error_code = ERROR_CODE.NOT_IMPLEMENT_API;
                        adapterList[index].error_value = Convert.ToInt32(value);
                    }
                    else if (key.Trim().Equals("pnc") && !hasSetError)
                    {
                        hasSetError = true;
                        // Overwrite last key value
                        adapterList[index].error_code = ERROR_CODE.PLATFORM_NETWORK_CONFLICT;
                        adapterList[index].error_value = Convert.ToInt32(value);
                    }
                    else if (key.Trim().Equals("wde") && !hasSetError && !adapterhasset)
                    {
                        adapterhasset = true;
                        adapterList[index].error_code = ERROR_CODE.POWER_NOT_CHECKED;
                        adapterList[index].error_value = Convert.ToInt32(value);
                    }
                    else if (key.Trim().Equals("csu") && !hasSetError && !adapterhasset)
                    {
                        adapterhasset = true;
                        adapterList[index].error_code = ERROR_CODE.ADAPTER_NOT_CONNECTED;
                        adapterList[index].error_value = Convert.ToInt32(value);
                    }
                    else if (key.Trim().Equals("lnf") && !hasSetError && !adapterhasset)
                    {
                        adapterhasset = true;
                        adapterList[index].error_code = ERROR_CODE.LEGACY_NDIS_DRIVER;
                        adapterList[index].error_value = Convert.ToInt32(value);
                    }
                    else if (key.Trim().Equals("wse") && !hasSetError && !adapterhasset)
                    {
                        adapterhasset = true;
                        adapterList[index].error_code = ERROR_CODE.SECURITY_NOT_SUPPORTED;
                        adapterList[index].error_value = Convert.ToInt32(value);
                    }
                    else if (key.Trim().Equals("wmp") && !hasSetError && !adapterhasset)
                    {
                        adapterhasset = true;
                        adapterList[index].error_code = ERROR_CODE.POWER_NOT_CHECKED;
                        adapterList[index].error_value = Convert.ToInt32(value);
                    }
                    else if (key.Trim().Equals("npf") && !hasSetError && !adapterhasset)
                    {
                        adapterhasset = true;
                        adapterList[index].error_code = ERROR_CODE.NETWORK_IS_PUBLIC;
                        adapterList[index].error_value = Convert.ToInt32(value);
                    }
                    else if (key.Trim().Equals("guid"))
                    {
                        // The guid item ends the loop, so keys after it in the same string are
                        // ignored.
                        adapterList[index].guid = value;
                        break;
                    }
                }
            }
        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// Starts szPath only if the file exists, using its own folder as the working directory. With
    /// bWait it waits at most one second, and the process is returned whether or not it has exited
    /// by then. A missing file or a failed start returns null.
    /// </summary>
    private Process LaunchProcess(string szPath, string szArgs, ProcessWindowStyle procType, bool bWait)
    {
        ProcessStartInfo processInfo = new ProcessStartInfo();
        processInfo.FileName = szPath;
        processInfo.Arguments = szArgs;
        processInfo.WorkingDirectory = Path.GetDirectoryName(szPath);
        processInfo.WindowStyle = procType;

        if (File.Exists(szPath))
        {
            try
            {
                // Start the process with the info we specified.
                Process p = Process.Start(processInfo);
                if (p != null && bWait)
                {
                    p.WaitForExit(1000); // needs to fully exit in one second
                }
                return p;
            }
            catch (Exception)
            {
            }
        }
        return null;
    }

    /// <summary>
    /// Static, so it is shared by all IOACErrorCode instances and holds the result of whichever
    /// ParseToErrorCode call ran last.
    /// </summary>
    static bool mCanWakeUpBiosEnable = false;
    public static bool CanWakeUpBiosEnable
    {
        get
        {
            return mCanWakeUpBiosEnable;
        }
    }
}
