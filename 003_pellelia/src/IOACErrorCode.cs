/*
 * Builds per-adapter IOAC status lists for LAN or WLAN from semicolon-separated registry values.
 * GetErrorCode first runs LaunchDiagnosisTool and waits. ReadRegKey then creates one IOACAdapter
 * for each nonblank entry of the "LAN" or "WLAN" value. ReadErrorCode walks the matching
 * "LanErrorCode" or "WLanErrorCode" value by position and passes each entry that is neither blank
 * nor "0" to ParseToErrorCode. ParseToErrorCode turns a comma-separated name=value string into one
 * ERROR_CODE, an error value and a GUID, and also sets the static CanWakeUpBiosEnable flag.
 * Registry and parse failures are swallowed, so a caller gets whatever was built before the
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Win32;

public partial class IOACErrorCode
{
    /// <summary>
    /// Each list is cleared, refilled and returned as is by GetErrorCode. A list a caller holds is
    /// therefore emptied and rebuilt by the next call for the same type on this instance.
    /// </summary>
    List<IOACAdapter> LanAdapterList;
    List<IOACAdapter> WLanAdapterList;
    /// <summary>
    /// Static, so the flag is shared by all instances and reflects the last entry ParseToErrorCode
    /// examined.
    /// </summary>
    private static bool mCanWakeUpBiosEnable;

    public IOACErrorCode()
    {
        LanAdapterList = new List<IOACAdapter>();
        WLanAdapterList = new List<IOACAdapter>();
    }

    /// <summary>
    /// Returns null for any type other than LAN or WLAN, after the diagnosis tool has already been
    /// launched.
    /// </summary>
    public List<IOACAdapter> GetErrorCode(ADAPTER_TYPE type)
    {
        LaunchDiagnosisTool();

        // Delay time for IOAC to regist
        Module1.Sleep(200);

        if (type == ADAPTER_TYPE.LAN)
        {
            LanAdapterList.Clear();
            // ReadRegKey must run first, because ReadErrorCode only updates adapters already in
            // the list and never adds any.
            ReadRegKey("LAN", LanAdapterList);
            ReadErrorCode("LanErrorCode", LanAdapterList);
            
            return LanAdapterList;
        }
        else if (type == ADAPTER_TYPE.WLAN)
        {
            WLanAdapterList.Clear();
            ReadRegKey("WLAN", WLanAdapterList);
            ReadErrorCode("WLanErrorCode", WLanAdapterList);
			
            return WLanAdapterList;
        }
        return null;
    }

    private void ReadRegKey(string adapterType, List<IOACAdapter> adapterList)
    {
        try
        {
            RegistryKey hkcu = Registry.LocalMachine;
            hkcu = hkcu.OpenSubKey("SOFTWARE\\OEM\\AlririoCloud");

            if (hkcu != null)
            {
                char[] CharArr = { ';' };

                // If the value is missing, GetValue returns null and ToString throws; the empty
                // catch then leaves the list as it was at that point.
                string StrValue = hkcu.GetValue(adapterType).ToString();
                if (!String.IsNullOrEmpty(StrValue))
                {
                    // GUID list
                    string[] SubKeyList = StrValue.Split(CharArr);
                    IOACAdapter new_adatper = null;
                    // Example: "1;0;" gives two adapters, OK and then UNKNOWN_ERROR. The trailing
                    // empty entry adds nothing, and neither does a blank entry in the middle.
                    foreach (string SubKey in SubKeyList)
                    {
                        new_adatper = new IOACAdapter();
                        new_adatper.error_code = ERROR_CODE.UNKNOWN_ERROR;
                        // guid stays empty here; only ParseToErrorCode fills it, and only for
                        // entries it parses.
                        new_adatper.guid = string.Empty;

                        string Value = SubKey.ToString();
                        if (!Value.Trim().Equals(""))
                        {
                            new_adatper.error_value = 0;

                            if (Value.Trim().Equals("1"))
                            {
                                new_adatper.error_code = ERROR_CODE.OK;
                            }
                            else
                            {
                                new_adatper.error_code = ERROR_CODE.UNKNOWN_ERROR;
                            }

                            adapterList.Add(new_adatper);
                        }
                    }
                }
            }                       
        }
        catch (Exception e)
        {

        }
    }

    /// <summary>
    /// Error entries are matched to adapters by position: the nth entry, counting blank ones,
    /// updates adapterList[n]. The returned value is UNKNOWN_ERROR on every path, so results reach
    /// the caller only through adapterList.
    /// </summary>
    private ERROR_CODE ReadErrorCode(string errorType, List<IOACAdapter> adapterList)
    {
        try
        {
            RegistryKey hkcu = Registry.LocalMachine;
            hkcu = hkcu.OpenSubKey("SOFTWARE\\OEM\\AlririoCloud");
            if (hkcu != null)
            {
                String StrValue = hkcu.GetValue(errorType).ToString();
                if(!String.IsNullOrEmpty(StrValue))
                {
                    Logger.Instance.WriteLine(Logger.Category.MSG, "Ioac registry key value in " + errorType + ": " + StrValue);
                    int iteriter = 0;
                    char[] CharArr = { ';' };
                    string[] valueList = StrValue.Split(CharArr);
                    foreach (string rawData in valueList)
                    {
                        string Value = rawData.ToString();
                        if (!Value.Trim().Equals(""))
                        {
                            // "0" marks an adapter as OK even if ReadRegKey flagged it
                            // UNKNOWN_ERROR.
                            if (Value.Trim().Equals("0"))
                            {
                                // IOAC OK
                                if (iteriter < adapterList.Count)
                                {
                                    adapterList[iteriter].error_code = ERROR_CODE.OK;
                                }
                            }
                            else
                            {
                                // IOAC Error
                                if (adapterList[iteriter].error_code != ERROR_CODE.OK)
                                {
                                    // An adapter that ReadRegKey already set to OK (its value was
                                    // "1") keeps OK; only the others are parsed.
                                    ParseToErrorCode(iteriter, adapterList, Value);
                                }
                            }
                        }
                        
                        // The index also advances for blank entries, so in "0;;x" the entry x
                        // applies to the third adapter.
                        iteriter += 1;
                    }
                }
            }
        }
        catch (Exception e)
        {
        }
        return ERROR_CODE.UNKNOWN_ERROR;
    }

    /// <summary>
    /// Works on one error string in stages. It swaps wde and csu, strips bwol=2, bwow=2 and
    /// dpwoff=2/3 while noting that they were present, and sets the wake-up flag. It may mark the
    /// adapter OK when nothing but the GUID is left. Finally it scans the name=value pairs in order
    /// to choose an error code.
    /// </summary>
    private void ParseToErrorCode(int index, List<IOACAdapter> adapterList, string keyvalue)
    {
        // device_unsupported is set by bio, asp and pnc; handle_exclusively is set by the other
        // error keys. The first key of the first group blocks everything after it except guid. The
        // first key of the second group blocks only the rest of that group, so a later bio, asp or
        // pnc still overrides it.
        bool device_unsupported = false;
        bool handle_exclusively = false;

        try
        {
            // wde=0 csu=0 sequence swap
            if (keyvalue.Contains("wde=0") && keyvalue.Contains("csu=0") && keyvalue.IndexOf("wde=0") < keyvalue.IndexOf("csu=0"))
            {
                // Example: "wde=0,csu=0,guid=G" becomes "csu=0,wde=0,guid=G" through the temporary
                // name, so the scan below meets csu first and reports ADAPTER_NOT_CONNECTED rather
                // than POWER_NOT_CHECKED. Replace acts on every occurrence, so any other wde or
                // csu names in the string are swapped too.
                keyvalue = keyvalue.Replace("wde", "tem");
                keyvalue = keyvalue.Replace("csu", "wde");
                keyvalue = keyvalue.Replace("tem", "csu");
            }

            // Wake up capable when both LAN and WLAN are error, and both bwow & bwol are disabled.
            bool contain_bwol_disable = keyvalue.Contains("bwol=2");
            bool contain_bwow_disable = keyvalue.Contains("bwow=2");

            // Stripping leaves the commas in place, e.g. "bwol=2,guid=G" becomes ",guid=G"; the OK
            // check further down relies on that empty first piece.
            if (contain_bwol_disable)
            {
                keyvalue = keyvalue.Replace("bwol=2", string.Empty);
            }
            if (contain_bwow_disable)
            {
                keyvalue = keyvalue.Replace("bwow=2", string.Empty);
            }

            // Tested after the bwol and bwow removal, on the already reduced string.
            bool contain_dpwoff_disable = (keyvalue.Contains("dpwoff=2") || keyvalue.Contains("dpwoff=3"));
            if (contain_dpwoff_disable)
            {
                keyvalue = keyvalue.Replace("dpwoff=2", string.Empty).Replace("dpwoff=3", string.Empty);
            }

            // Reset on every call, so the flag reflects only this entry. It becomes true when LAN
            // is supported and bwol=0 is present, or when WLAN is supported and bwow=0 or dpwoff=0
            // is present.
            mCanWakeUpBiosEnable = false;
            if ((UtilFuncs.IsIoacSupportLan && keyvalue.Contains("bwol=0")) || (UtilFuncs.IsIoacSupportWLan && (keyvalue.Contains("bwow=0") || keyvalue.Contains("dpwoff=0"))))
            {
                mCanWakeUpBiosEnable = true;
            }

            char[] CharArr1 = { ',' };
            string[] errcodeList = keyvalue.Split(CharArr1);
            System.Collections.IEnumerator enumerator = errcodeList.GetEnumerator();

            if (contain_bwol_disable || contain_bwow_disable)
            {
                // Example: ",guid=G" splits into "" and "guid=G", so an entry holding only a
                // disabled bwol or bwow plus its GUID is treated as OK. A third piece, such as
                // another error key, keeps the previous code.
                if (errcodeList.Length == 2 && errcodeList[0] == string.Empty && errcodeList[1].Contains("guid"))
                {
                    adapterList[index].error_code = ERROR_CODE.OK;
                }
            }

            if (contain_dpwoff_disable)    // Only dpwoff=2 or dpwoff=3
            {
                keyvalue = keyvalue.Replace("dpwoff=2", string.Empty).Replace("dpwoff=3", string.Empty);
                char[] CharArr = { '=' };
                // The piece count after splitting on '=' shows how many assignments remain.
                // "dpwoff=3" leaves "" with one piece, and "dpwoff=2,guid=G" leaves ",guid=G" with
                // two pieces; both give OK.
                int errcodeLength = keyvalue.Split(CharArr).Length;

                if (errcodeLength == 1 || (errcodeLength == 2 
                    && keyvalue.Contains("guid=")))         // GUID only
                {
                    adapterList[index].error_code = ERROR_CODE.OK;
                }
            }

            // The scan can still override an OK set above if an error key follows.
            while (enumerator.MoveNext())
            {
                string nameValuePair = (string)enumerator.Current;
                if (!nameValuePair.Trim().Equals(""))
                {
                    char[] CharArrBlank = {' ', '='};
                    // Because the split is on both spaces and '=', the first nonblank token is the
                    // key and the next nonblank one is the value, so "ac = 1" and "ac=1" read the
                    // same.
                    string[] keyvalueList = nameValuePair.Split(CharArrBlank);

                    string key = string.Empty;
                    string value = string.Empty;
                    System.Collections.IEnumerator keyvalueEnumerator = keyvalueList.GetEnumerator();
                    while (keyvalueEnumerator.MoveNext())
                    {
                        string element = (string)keyvalueEnumerator.Current;
                        if (!element.Trim().Equals(""))
                        {
                            if (key == string.Empty)
                            {
                                key = element;
                            }
                            else
                            {
                                value = element;
                                break;
                            }
                        }
                    }

                    // BIOS Error Flag - IOAC wakeup not support 
                    if (key.Trim().Equals("bio") && !device_unsupported)
                    {
                        device_unsupported = true;
                        adapterList[index].error_code = ERROR_CODE.BIOS_NOT_SUPPORTED;
                        // Convert.ToInt32 throws on a missing or non-numeric value. The outer
                        // empty catch then ends the scan with the new code already set and
                        // error_value left as it was.
                        adapterList[index].error_value = System.Convert.ToInt32(value);
                    }
                    // System in DC mode error
                    else if (key.Trim().Equals("ac") && !device_unsupported && !handle_exclusively)
                    {
                        // Example: "ac=1,bio=2,guid=G" first sets SYSTEM_IN_DC_MODE. bio still
                        // applies because it checks only device_unsupported, so the result is
                        // BIOS_NOT_SUPPORTED with error_value 2.
                        handle_exclusively = true;
                        adapterList[index].error_code = ERROR_CODE.SYSTEM_IN_DC_MODE;
                        adapterList[index].error_value = System.Convert.ToInt32(value);
                    }
                    // Device ASPM Setting is Enable
                    else if (key.Trim().Equals("asp") && !device_unsupported)
                    {
                        device_unsupported = true;
                        adapterList[index].error_code = ERROR_CODE.NOT_IMPLEMENT_API;
                        adapterList[index].error_value = System.Convert.ToInt32(value);
                    }
                    // Platform Setting and Networking Mode conflict: e.g., PCI Express Power Management, ASPM function
                    else if (key.Trim().Equals("pnc") && !device_unsupported)
                    {
                        device_unsupported = true;
                        adapterList[index].error_code = ERROR_CODE.PLATFORM_NETWORK_CONFLICT;
                        adapterList[index].error_value = System.Convert.ToInt32(value);
                    }
                    // Power of the device should be switch on. wde
                    else if (key.Trim().Equals("wde") && !device_unsupported && !handle_exclusively)
                    {
                        handle_exclusively = true;
                        adapterList[index].error_code = ERROR_CODE.POWER_NOT_CHECKED;
                        adapterList[index].error_value = System.Convert.ToInt32(value);
                    }
                    // Adapter is not connected to network. csu
                    else if (key.Trim().Equals("csu") && !device_unsupported && !handle_exclusively)
                    {
                        handle_exclusively = true;
                        adapterList[index].error_code = ERROR_CODE.ADAPTER_NOT_CONNECTED;
                        adapterList[index].error_value = System.Convert.ToInt32(value);
                    }
                    // Device running with Legacy NDIS driver. lnf
                    else if (key.Trim().Equals("lnf") && !device_unsupported && !handle_exclusively)
                    {
                        handle_exclusively = true;
                        adapterList[index].error_code = ERROR_CODE.LEGACY_NDIS_DRIVER;
                        adapterList[index].error_value = System.Convert.ToInt32(value);
                    }
                    // Wireless security setting not supported
                    else if (key.Trim().Equals("wse") && !device_unsupported && !handle_exclusively)
                    {
                        handle_exclusively = true;
                        adapterList[index].error_code = ERROR_CODE.SECURITY_NOT_SUPPORTED;
                        adapterList[index].error_value = System.Convert.ToInt32(value);
                    }
                    // Wireless could not enable WOL magic packet on wireless LAN mode.
                    else if (key.Trim().Equals("wmp") && !device_unsupported && !handle_exclusively)
                    {
                        // wmp maps to the same code as wde.
                        handle_exclusively = true;
                        adapterList[index].error_code = ERROR_CODE.POWER_NOT_CHECKED;
                        adapterList[index].error_value = System.Convert.ToInt32(value);
                    }
                    // Device is public
                    else if (key.Trim().Equals("npf") && !device_unsupported && !handle_exclusively)
                    {
                        handle_exclusively = true;
                        adapterList[index].error_code = ERROR_CODE.NETWORK_IS_PUBLIC;
                        adapterList[index].error_value = System.Convert.ToInt32(value);
                    }
                    // GUID
                    else if (key.Trim().Equals("guid"))
                    {
                        // The scan stops at the GUID, so any pairs after it in the string are
                        // ignored.
                        adapterList[index].guid = value;
                        break;
                    }
                }
            }
        }
        catch (Exception e)
        {
        }
    }

    /*
     * launchProcess: Launch a process
     * @param: 
     * szPath: Substring contain images path
     * szArgs: Diagnosis tool argument 
     * WAwindowStyle: show window or hide window
     * launchProcess return : Diagnosis tool Pocess or null for eeror condiction.  
     * @error handle:
     * file not found: return null
     * 
     */
    private Process LaunchProcess(string szPath, string szArgs, ProcessWindowStyle procType, bool bWait)
    {
        ProcessStartInfo procInfo = new ProcessStartInfo();
        procInfo.FileName = szPath;
        procInfo.Arguments = szArgs;
        // Relative paths that the started program opens resolve against its own folder.
        procInfo.WorkingDirectory = System.IO.Path.GetDirectoryName(szPath);
        procInfo.WindowStyle = procType;

        // Besides a missing file, any exception from Process.Start is swallowed and also yields
        // null.
        if (System.IO.File.Exists(szPath))
        {
            try
            {
                // Start the process
                Process procTest = System.Diagnostics.Process.Start(procInfo);

                // Wait for launch the process
                if (procTest != null && bWait)
                {
                    // Waits at most one second; the process is returned whether or not it has
                    // exited.
                    procTest.WaitForExit(1000);
                }
                return procTest;

            }
            catch (Exception e)
            {

            }
        }
        return null;
    }
    /// <summary>
    /// Reflects only the most recent ParseToErrorCode run, and is false if none has run.
    /// </summary>
    public static bool CanWakeUpBiosEnable
    {
        get { return mCanWakeUpBiosEnable; }
    }
}
