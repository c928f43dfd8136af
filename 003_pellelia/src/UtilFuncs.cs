/*
 * Static helpers for the desktop client that keep its settings and markers in several places:
 * per-user switches in an INI file keyed by the signed-in user name, values under the AlririoCloud
 * registry keys, and tag files under local app data that other processes check to learn whether
 * PSN is on. Turning PSN on or off goes through CcdManager first, then PSNTagFile, then helper
 * programs started from the assembly's folder, mostly ClearfiPreferencePage.exe. IsIOACSupported
 * probes IOAC support, and IsSupportIoac caches its result. That probe sets the shared LAN and
 * WLAN flags, which IsIOACReady, IsIOACCheck and IOACErrorList read later, so before any probe
 * both types count as supported. The remaining helpers detect brand, Office add-ins, installed
 * products and running processes, and handle updates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Management;
using System.Security.Cryptography;
using System.Reflection;
using System.Globalization;
using System.Resources;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using Microsoft.Win32;
using System.Security.Principal;
using AlririoRegistration;
using CommLib;
using LocalDevice;
using System.Text.RegularExpressions;
using CCDMonSrv;
using LocalDeviceDiscovery;
using FileMonitor;
using pellelia;

public partial class UtilFuncs
{
    private static bool mEnterOrbeSignupFlow = false;
    private static WaitingDialog mMainWaitingDialog = null;
    public static FileMonitor.FileWatcher _FileWatcher;
    /// <summary>
    /// Filled by FilterErrorCode with the first negative number found in an error message, e.g.
    /// "-9099"; it keeps its old value when a later message has no such number.
    /// </summary>
    public static string UnknownErrorCode;
    /// <summary>
    /// Stays zero until a caller sets it; while it is zero, NotifyFramework logs and drops its
    /// message, so it must hold the framework window handle before notifications can arrive.
    /// </summary>
    public static IntPtr FrameworkWindowHwnd = new IntPtr();
    public static bool m_bIsCTSReceived = false;
    /// <summary>
    /// Created on the first read of CloudNodeInstance and reused after that; GetCloudNode reaches
    /// device discovery only through that property.
    /// </summary>
    protected static LocalDeviceDiscovery.LocalDeviceDiscovery mCloudNodeInstance = null;
    protected static bool virtualDriveUp = false;
    protected static String wow64Flag = null;
    /// <summary>
    /// Holds the IOAC probe result as the text bool.TrueString or bool.FalseString; null or any
    /// other text means the probe has not run yet.
    /// </summary>
    protected static String mIsSupportIoac = null;
    /// <summary>
    /// Same text cache as above, for IsAlririoGroupBrand.
    /// </summary>
    protected static String mIsAlririoGroupBrand = null;
    /// <summary>
    /// Both start true and change only in IsIOACSupported. It clears a type that has no adapter or
    /// a blocking error code, or forces LAN on and WLAN off at debug level 2 or above. IsIOACReady,
    /// IsIOACCheck and IOACErrorList read these flags, so calling them before any probe treats both
    /// types as supported.
    /// </summary>
    protected static Boolean mIoacSupportLan = true;
    protected static Boolean mIoacSupportWLan = true;
    protected static long nEventCounter = 0;

    /// <summary>
    /// Builds the discovery object on first access and returns the same object on every later
    /// access.
    /// </summary>
    public static LocalDeviceDiscovery.LocalDeviceDiscovery CloudNodeInstance
    {
        get
        {
            if (mCloudNodeInstance == null)
            {
                mCloudNodeInstance = new LocalDeviceDiscovery.LocalDeviceDiscovery();
            }
            return mCloudNodeInstance;
        }
    } 

    /// <summary>
    /// Indicate if user enter Orbe Signup flow
    /// </summary>
    public static bool EnterOrbeSignupFlow
    {
        get
        { 
            return mEnterOrbeSignupFlow;
        }
        set
        {
            mEnterOrbeSignupFlow = value;
        }
    }

    /// <summary>
    /// Reading goes through ReadIniSettings, so the stored text must be True or False. Setting
    /// writes that per-user entry and also a second copy as 1 or 0 in the Info section of the same
    /// RaldaVelInfo.ini file.
    /// </summary>
    public static bool PicStreamEnable
    {
        get
        {
            return ReadIniSettings("PicStream");  
        } 
        set
        {
            WriteIniFileString("PicStream", value.ToString());

            String szValue;
            if (true == value)
                szValue = "1";
            else
                szValue = "0";
            // This Info entry is keyed by the bare name PicStream, without the user-name suffix
            // that WriteIniFileString adds, so every account name written to this file shares it.
            Module1.WritePrivateProfileStringW("Info", "PicStream", szValue, GetRaldaVelInfoFileFullPath());
        }
    }

    /// <summary>
    /// Only the per-user Settings entry is written; unlike PicStreamEnable and DocsEnable there is
    /// no Info-section copy.
    /// </summary>
    public static bool CloudEnable
    {
        get
        {
            return ReadIniSettings("Cloud");
        } 
        set
        {
            WriteIniFileString("Cloud", value.ToString());
        }
    }

    public static bool DocsEnable
    {
        get
        {
            return ReadIniSettings("Docs");
        } 
        set
        {
            WriteIniFileString("Docs", value.ToString());

            String szValue;
            if (true == value)
                szValue = "1";
            else
                szValue = "0";
            // Unlike the PicStream copy, this Info copy carries the account user name after an
            // underscore, giving the key DocSNG_<user>.
            Module1.WritePrivateProfileStringW("Info", "DocSNG" + "_" + CcdManager.Instance.UserName, szValue,
                GetRaldaVelInfoFileFullPath());
        }
    }

    public static bool RemoteFilesEnable
    {
        get
        {
            return ReadIniSettings("RemoteFiles"); 
        } 
        set
        {
            WriteIniFileString("RemoteFiles", value.ToString());
        }
    }

    /// <summary>
    /// Same Settings-only pattern as CloudEnable, with the stored key AlwaysConnect_&lt;user&gt;.
    /// </summary>
    public static bool AlwaysConnectEnable
    {
        get
        {
            return ReadIniSettings("AlwaysConnect"); 
        } 
        set
        {
            WriteIniFileString("AlwaysConnect", value.ToString()); 
        }
    }

    /// <summary>
    /// Indicate if this device support Ioac
    /// </summary>
    public static bool IsSupportIoac
    {
        get
        {
            // Any text other than exactly True or False counts as not yet computed, so the probe
            // runs on the first read and later reads come from the cache.
            if(string.IsNullOrEmpty(mIsSupportIoac) || (mIsSupportIoac != bool.TrueString && mIsSupportIoac != bool.FalseString))
            { 
                // The probe also rewrites mIoacSupportLan and mIoacSupportWLan, so reading this
                // property is what fills IsIoacSupportLan and IsIoacSupportWLan.
                bool issupport = IsIOACSupported("IsSupportIoac");
                if(issupport)
                {
                    Logger.Instance.WriteLine(Logger.Category.UTILITY, "This device supports Ioac");
                } 
                else
                {
                    Logger.Instance.WriteLine(Logger.Category.UTILITY, "This device does NOT support Ioac");
                }
                mIsSupportIoac = issupport.ToString();
            }
            // Convert.ToBoolean parses back the text stored just above.
            return (Convert.ToBoolean(mIsSupportIoac)); 
        }
    }

    /// <summary>
    /// Indicate if this device belongs Alririo Group (Alririo, Gateway, Emachines, Packard Bell, Founder) based on model name.
    /// </summary>
    public static bool IsAlririoGroupBrand
    {
        get
        {
            if(string.IsNullOrEmpty(mIsAlririoGroupBrand) || (mIsAlririoGroupBrand != bool.TrueString && mIsAlririoGroupBrand != bool.FalseString))
            { 
                // GetBrand reads the registry and may fall back to WMI, and caching its verdict
                // here means that work runs only once.
                bool isAlririoGroup = IsAlririoGroup();
                mIsAlririoGroupBrand = isAlririoGroup.ToString();
            }
            return (Convert.ToBoolean(mIsAlririoGroupBrand)); 
        }
    }

    /// <summary>
    /// Indicate if Lan Ioac device support IOAC
    /// </summary>
    public static bool IsIoacSupportLan
    {
        get
        {
            // Returns what the last IsIOACSupported run left; true if no probe has run in this
            // process.
            return mIoacSupportLan;
        }
    }

    /// <summary>
    /// Indicate if Wlan Ioac device support IOAC
    /// </summary>
    public static bool IsIoacSupportWLan
    {
        get
        {
            // Same for WLAN: true until a probe clears it, and false after any probe at debug
            // level 2 or above.
            return mIoacSupportWLan;
        }
    }

    /// <summary>
    /// Api for checking virtual drive is up or not. Used for Cloud PC Hidden Mode flow.
    /// </summary>
    public static bool VirtualDriveIsUp
    {
        get
        {
            return virtualDriveUp;
        }
        set
        {
            virtualDriveUp = value;
        }
    }
	
	/// <summary>
	/// This class only stores and returns the dialog reference and never shows or closes it.
	/// </summary>
	public static WaitingDialog MainWaitingDialog
    {
        get
        {
            return mMainWaitingDialog;
        }
        set
        {
            mMainWaitingDialog = value;
        }
    }

    /// <summary>
    /// Get used hash from ACID and task
    /// </summary>
    public static string GetHashFromAlririoID(string alririoID, string task)
    {
        // Builds a lowercase MD5 hex digest from the lowered ID joined with task, after two
        // reorderings, and returns null if either argument is null or empty. The task is appended
        // after the ID is lowered, so its case still changes the hash. Example with ID "AB" and
        // task "cd": the join is "abcd", the pair swap gives "badc", the end swap gives "cadb",
        // and the MD5 of "cadb" is returned.
        if(!string.IsNullOrEmpty(alririoID) && !string.IsNullOrEmpty(task))
        {
            Logger.Instance.WriteLine("----GetHashFromAlririoID: alririoID: " + alririoID + ", task: " + task);
            alririoID = alririoID.ToLowerInvariant() + task;
            string secret = string.Empty, item = string.Empty;
            int index = 1;
            String textSecond = "";
            // MoveNext is true for any non-empty string, and both arguments are non-empty here, so
            // the loop always runs.
            if (alririoID.GetEnumerator().MoveNext())
            {
                foreach (char obctemp in alririoID)
                {
                    // Positions are counted from 1, so even positions land here: each even
                    // character is written, then the odd one held before it, which swaps every
                    // pair.
                    if (index % 2 < 1)
                    {
                        secret += obctemp;
                        if (!string.IsNullOrEmpty(textSecond))
                            secret += textSecond; //add the secondItem and append 
                        textSecond = "";//set the secondItem to empty
                    }
                    else
                    {
                        // An odd-position character is held until the next even character arrives.
                        textSecond = textSecond + obctemp;
                    }
                    index++;
                }
            }    
            // With an odd length the last character has no partner and is appended as is, e.g.
            // "abc" becomes "bac".
            secret = secret + textSecond;
            
            // The first and last characters are captured before the second pass; the joined text
            // is at least two characters long, so both Substring calls are in range.
            string firstC = secret.Substring(0, 1);
            string lastC = secret.Substring(secret.Length - 1, 1);
            if (secret.GetEnumerator().MoveNext())
            { 
                index = 1;
                // The second pass swaps the ends: position 1 takes the last character, the middle
                // keeps its characters except position 5, and the final position takes the first
                // character. For example, "ba" becomes "ab". When the length is exactly 5, the
                // final position is 5, so the first character is not appended at all.
                foreach (char obctemp in secret)
                {
                    if (index.Equals(1))
                    {
                        item += lastC;
                    }
                    else if (index < secret.Length) // the other char in this item
                    {
                        if (!index.Equals(5)) // not include the five number char
                        {
                            item += obctemp;
                        }
                    }
                    else if (index.Equals(secret.Length)) // the last index in this item
                    {
                        if (!index.Equals(5)) // not include the five number char
                        {
                            item += firstC;
                        }
                    }
                    index++;
                } 
            }
            // A new MD5 instance is made on every call, and GetMd5Hash returns the digest as 32
            // lowercase hex characters.
            return GetMd5Hash(MD5.Create(), item);
        }
        return null;
    }

    /// <summary>
    /// True only for a non-null device whose Notification has the 0x00008000 bit set; GetCloudNode
    /// uses this to pick the branch a discovered device goes through.
    /// </summary>
    public static Boolean IsCloudNodeConfiurable(LocalDeviceDiscovery.LocalDeviceInfo device)
    {
        if((device != null) && ((device.Notification & 0x00008000) != 0))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reads Product.Version from the executable's folder and puts v in front. The file text is
    /// used verbatim, so a trailing newline in it stays in the result. Any read failure, such as a
    /// missing file, gives v0.0.0.
    /// </summary>
    public static string GetVersion()
    {
        try
        {
            FileInfo fileInfo = new FileInfo(Application.ExecutablePath);
            return ("v" + File.ReadAllText(fileInfo.DirectoryName + "\\Product.Version"));
        }
        catch (System.Exception)
        {
            return "v" + "0.0.0";
        }
    }

    /// <summary>
    /// Joins HOMEDRIVE and HOMEPATH; if either variable is unset, ExpandEnvironmentVariables leaves
    /// its %NAME% token in the result unchanged.
    /// </summary>
    public static string GetUserHomeDir()
    {
        return Environment.ExpandEnvironmentVariables("%HOMEDRIVE%%HOMEPATH%");
    }

    /// <summary>
    /// Hands the path to the shell through Process.Start, so it opens with whatever is associated
    /// with it. Any failure is shown in a message box, not thrown.
    /// </summary>
    public static void ShowPath(string path)
    {
        try
        {
            Process.Start(path);
        }
        catch (System.Exception ex)
        {
            CMyMessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// Win32Exception is caught first, so its message is shown only for that one error code and
    /// every other Win32Exception is dropped silently. Exceptions of other types reach the second
    /// handler and are always shown.
    /// </summary>
    public static void ShowUrl(string url)
    {
        try
        {
            OpenWithShell(url);
        }
        catch (System.ComponentModel.Win32Exception ex)
        {
            if (ex.ErrorCode == -2147467259)//HRESULT_FROM_WIN32(ERROR_FILE_NOT_FOUND) 
            {
                CMyMessageBox.Show(ex.Message);
            
            }
        }
        catch (System.Exception ex)
        {
            CMyMessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// Removes every occurrence of any character listed in chars, e.g. ("a-b_c", "-_") gives "abc".
    /// A null input throws inside the try and comes back as null; a null chars returns a non-empty
    /// input unchanged.
    /// </summary>
    public static string StripChars(string input, string chars)
    {
        try
        {
            string result = "";
            // append stays true only when no listed character matched; the inner loop checks every
            // listed character even after a match.
            bool append = true;
            for (int i = 0; i < input.Length; i++)
            {
                append = true;
                for (int j = 0; j < chars.Length; j++)
                {
                    if (input[i] == chars[j])
                    {
                        append = false;
                    }
                }
                if (append == true)
                {
                    result += input[i];
                }
            }
            return result;
        }
        catch (System.Exception)
        {
            return input;
        }
    }

    /// <summary>
    /// Drops the first backslash-separated segment and rejoins the rest with a forward slash before
    /// each, e.g. C:\Data\Set\a.txt gives /Data/Set/a.txt. Input with no backslash gives an empty
    /// string, not the input, and a trailing backslash leaves a trailing slash.
    /// </summary>
    public static string StripDataSet(string input)
    {
        int i;
        string result = "";
        string[] splitStr = input.Split('\\');
        if (splitStr.Length > 1)
        {
            for (i = 1; i < splitStr.Length; i++)
            {
                result += "/" + splitStr[i];
            }
        }
        return result;
    }

    /// <summary>
    /// Moves the cloud PC role to this device and returns an empty string on success or the
    /// exception message on failure. The steps run in this order: retire any other cloud PC, enable
    /// PSN locally, write the tag files, then notify the agent and start the preference page unless
    /// this user still has upgrade work, and finally update the AC info. A throw at any step skips
    /// every step after it.
    /// </summary>
    public static string EnablePSN()
    {
        try
        {
            // Unregiter the device cloud_node_id in CCDB if exists
            ulong cloudNodeId = CcdManager.Instance.IsThereAnotherCloudPC;
            // Zero means there is no other cloud PC; the unsigned ID is cast to long for every
            // CcdManager call.
            if (cloudNodeId > 0)
            {
                // Old-protocol nodes are unregistered outright; newer ones are not unregistered
                // here, only their PSN attribute is set to false.
                if (CcdManager.Instance.IsOldProtocol((long)cloudNodeId))
                {
                    CcdManager.Instance.UnregisterStorageNode((long)cloudNodeId);
                    Logger.Instance.WriteLine("Set Cloud PC : Unregister cloud pc of 2.1 version.");
                }
                else
                {
                    //If the device cloud_node_id exists and is a 2.2 storage node, set the attribute of psnEnabled to false
                    CcdManager.Instance.SetPSNEnabled(false, (long)cloudNodeId);
                    Logger.Instance.WriteLine("Set Cloud PC : Disable cloud pc of 2.2 version.");
                }
            }
            // Register local device as cloud pc.
            Logger.Instance.WriteLine("Set Cloud PC : Register local device as cloud pc.");
            CcdManager.Instance.SetPSNEnabled(true);   
           
            //Write PSN flag to tag file
            PSNTagFile(true, CcdManager.Instance.UserName); 
            
            // 1. for upgrade case, wait for cloudMediaAgent to upload picture metadata.
            // 2. for first regisger case, let cloudMediaAgent to move pictures to PicStream.
            if (!NeedUpgradeWork(false))
            {
                // Notify agent to re-commit
                NotifyCloudAgentToReCommitAll();
                // This branch runs only when NeedUpgradeWork(false) is false; that call only reads
                // the upgraded-user list and does not add this user to it.
                Logger.Instance.WriteLine("Set Cloud PC : launch cloudMediaAgent.exe");
                LaunchClearfiPreferencePage("-picstream");
                Logger.Instance.WriteLine("Set Cloud PC : launch ClearfiPreferencePage.exe with -picstream");
            }
             // Runs whether or not the upgrade branch above was taken.
             CcdManager.Instance.UpdateAndWriteACInfo();
        }
        catch (System.Exception ex)
        {
            Logger.Instance.WriteLine("Set Cloud PC : exception, " + ex.ToString());
            return ex.Message;
        }

        return string.Empty;
    }

    /// <summary>
    /// Turns PSN off for this device and returns an empty string, or the exception message if a
    /// step throws. The order is CcdManager, tag files, stopping cloudMediaAgent, optionally moving
    /// pictures back through the preference page, then CleanMetadata. If SetPSNEnabled itself
    /// throws, the tag files are removed only when the message contains 32241 or 32232; for other
    /// failures they stay as they were.
    /// </summary>
    public static string DisablePSN()
    {
        string result = string.Empty;
        Exception keyex = null;
        Exception ex = null;
        Process[] processes = null;
        Process process = null;

        try
        {
            CcdManager.Instance.SetPSNEnabled(false);
            //Write PSN flag to tag file
            PSNTagFile(false, CcdManager.Instance.UserName);

            // Kill failures are logged and swallowed, so the rest of the disable flow still runs.
            // Because the try wraps the whole loop, one failed Kill leaves any later
            // cloudMediaAgent processes in the array running.
            try
            {
                processes = Process.GetProcessesByName("cloudMediaAgent");
				for (int i = 0; i < processes.Length; i++)
                {
                    process = processes[i];
                    process.Kill();
                    Logger.Instance.WriteLine(Logger.Category.UTILITY, "Kill cloudMediaAgent.exe");
				}
            }
            catch(Exception kille)
            {
                keyex = kille;
                Logger.Instance.WriteLine(Logger.Category.ERR, "Try to kill cloudMediaAgent.exe failed: " + keyex.ToString());
            }
		    
            // 1. If OrBe (with CCDB 3.1 & above running) is not acting as Cloud PC, move picture back to picstream folder
            // 2. If OrBe is cloud pc, it's not necessary to move picture back.
            if (!CcdManager.Instance.IsCloudNodeCloudPC)
            {
                // Reached only when the cloud node is not the cloud PC;
                // LaunchClearfiPreferencePage may still skip the launch while a migration is in
                // progress.
                Logger.Instance.WriteLine(Logger.Category.UTILITY, "Orbe is NOT cloud pc, move picture back to picstream folder");
                LaunchClearfiPreferencePage("-picstream");
            }

            // Clean picture metadata
            CleanMetadata();
            
        }
        catch (System.Exception e)
        {
            ex = e;
            // If the throw came before PSNTagFile ran, this is the only place the tags get
            // removed, and only for these two codes.
            if (ex.Message.Contains("32241") || ex.Message.Contains("32232"))
                PSNTagFile(false, CcdManager.Instance.UserName);
            result = ex.Message;
        }

        return result;
    }

    /// <summary>
    /// Starting needs a non-zero UserID; otherwise the request is ignored without a log. Stopping
    /// always goes through.
    /// </summary>
    public static void MonitorDownloadFile(bool enable)
    {
        if (true == enable)
        {
            if (CcdManager.Instance.UserID != 0)
            {
                DownloadFileMonitor.Instance.Start();
                Logger.Instance.WriteLine(Logger.Category.UTILITY,"Start to monitor upload and picstream folder!");
            }
        }
        else
        {
            DownloadFileMonitor.Instance.Stop();
            Logger.Instance.WriteLine(Logger.Category.UTILITY,"Stop to monitor upload and picstream folder!");
        }
    }

    /// <summary>
    /// Keeps two markers in step with PSN and then copies the tag into the Metro settings folder.
    /// The first marker is the shared EnablePSN.tag INI under RaldaVel; the second is a per-user
    /// file named by the MD5 of the user name with a .PSN extension. Adding writes PSNEnale=1 and
    /// waits briefly for the tag to appear; removing deletes both files with short retry loops. A
    /// null user name makes the MD5 step throw before either file is touched.
    /// </summary>
    public static void PSNTagFile(bool bAdd, string username)
    {
        String strPSN = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\";
        if (!Directory.Exists(strPSN))
            Directory.CreateDirectory(strPSN);
        String strFirstPSN = strPSN + GetMd5Hash(MD5.Create(),username) + ".PSN";

        String strPSNTag = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\RaldaVel\\";
        if (!Directory.Exists(strPSNTag))
            Directory.CreateDirectory(strPSNTag);
        String sPSNTag = strPSNTag + "EnablePSN.tag";
        int i;
        if (true == bAdd)
        {
            /* write PSNEnale = 1 to the tag file */
            Module1.WritePrivateProfileStringW("RaldaVel", "PSNEnale", "1", sPSNTag);

            // Wait for the tag file to appear
            i = 0;
            // Checks up to seven times, 200 ms apart, so the wait is at most about 1.4 s, and the
            // method carries on even if the tag never appears.
            if (false == File.Exists(sPSNTag))
            {
                for (; i <= 6; i++)
                {
                    Thread.Sleep(200);
                    if (File.Exists(sPSNTag))
                    {
                        break;
                    }
                }
            }
            // The per-user marker is created only once; an existing one is left untouched.
            if (!File.Exists(strFirstPSN))
            {
                File.Create(strFirstPSN);
            }
        }
        else
        {
            //remove the file
            try
            {
                i = 0;
                // Each pass tries a delete and stops once the file is gone or after the eighth
                // attempt (i greater than 6), with 200 ms between tries. This Delete has no inner
                // try, so a failure jumps to the outer catch, which still retries the per-user
                // marker.
                while (File.Exists(sPSNTag))
                {
                    Logger.Instance.WriteLine("Try to delete PSNFile. Count = " + i.ToString());
                    File.Delete(sPSNTag); 
                    if (i > 6)
                    {
                        break;
                    }
                    Thread.Sleep(200);
                    i++;
                }
               
                i = 0;              
                // Delete errors for the per-user marker are swallowed inside the loop, so only the
                // retry limit ends it while the file remains.
                while (File.Exists(strFirstPSN))
                {
                    Logger.Instance.WriteLine("Try to delete FirstPSN_Tag. Count = " + i.ToString());
                    try
                    {
                        File.Delete(strFirstPSN);
                    }
                    catch (System.Exception)
                    {}
                    if (i > 6)
                    {
                        break;
                    }
                    Thread.Sleep(200);
                    i++;
                }
            }
            catch(System.Exception ex)
            {
                Logger.Instance.WriteLine("delete PSNFile: exception, " + ex.Message);

                // still try to delete first PSN tag
                int j = 0;
                while (File.Exists(strFirstPSN))
                {
                    Logger.Instance.WriteLine("Try to delete FirstPSN_Tag. Count = " + j.ToString());
                    try
                    {
                        File.Delete(strFirstPSN);
                    }
                    catch (System.Exception)
                    { 
                    }
                    if (j > 6)
                    {
                        break;
                    }
                    Thread.Sleep(200);
                    j++;
                }
            }
        }


        // Sync to Windows Metro's setting Folder.
        try
        {
            // The Metro folder gets a copy whenever the RaldaVel tag exists and loses it
            // otherwise. File.Copy does not overwrite, so an existing copy or a missing folder
            // makes it throw. That error is only logged, and the tag changes above stay in place.
            string metroTag = GetMetroSettingsFolder() + "EnablePSN.tag";
            if (File.Exists(sPSNTag))
            {                
                File.Copy(sPSNTag, metroTag);
            }
            else
            {
                File.Delete(metroTag);
            }
        }
        catch(Exception e)
        {
            Logger.Instance.WriteLine("Sync PSN with metro failed:" + e.ToString());
        }

    }

    /// <summary>
    /// Returns Manufacturer and Model of the first Win32_ComputerSystem instance, joined by a
    /// space, e.g. "Maker X100". Returns null if WMI throws or returns no instance.
    /// </summary>
    public static string GetDeviceModelName()
    {
        try
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_ComputerSystem");
            ManagementObject queryObj = new ManagementObject();
            foreach (ManagementObject queryObj2 in searcher.Get())
            {
                String szModel = (String)queryObj2.GetPropertyValue("Model");
                return ((String)queryObj2.GetPropertyValue("Manufacturer") + " " + szModel);
            }
        }
        catch (Exception e)
        {
            Logger.Instance.WriteLine("CheckDT exception: " + e.Message);
        }
        return null;
    }

    /// <summary>
    /// CreateSubKey makes the AlririoCloud key if it is missing. For a missing value, GetValue
    /// returns null and ToString throws; that is logged, so callers get an empty string rather than
    /// null.
    /// </summary>
    public static string GetPortalRegistryKey(string name)
    {
        string result = null;
        Exception ex = null;
        result = string.Empty;
        try
        {
            result = Registry.CurrentUser.CreateSubKey("Software\\OEM\\AlririoCloud").GetValue(name).ToString();
        }
        catch (Exception e)
        {
            ex = e;
            Logger.Instance.WriteLine(Logger.Category.ERR, "Get registry key " + name + " failed: " + ex.ToString());
        }
        return result;
    }

    /// <summary>
    /// The value is always stored as a string; failures are logged, not thrown.
    /// </summary>
    public static void SetPortalRegistryKey(string name, string value)
    {
        Exception ex = null;
        try
        {
            Registry.CurrentUser.CreateSubKey("Software\\OEM\\AlririoCloud").SetValue(name, value); 
        }
        catch (Exception e)
        {
            ex = e;
            Logger.Instance.WriteLine(Logger.Category.ERR, "Set registry key " + name + " failed: " + ex.ToString());
        }
    }

    /// <summary>
    /// This helper and each one down to GetNotFirstRunTagFullPath creates its folder if missing and
    /// returns a path in it; none of them creates the file itself.
    /// </summary>
    public static string RaldaVelSettingFolder()
    {
        String strApp = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\RaldaVel\\";
        if (!Directory.Exists(strApp))
            Directory.CreateDirectory(strApp);
        return strApp;
    }

    public static string GetLocalAppDataClearFiFolder()
    {
        String strApp = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\";
        if (!Directory.Exists(strApp))
            Directory.CreateDirectory(strApp);
        return strApp;
    }

    /// <summary>
    /// The same file that ReadIniSettings and WriteIniFileString build for themselves, so the Info
    /// and Settings sections live in one INI file.
    /// </summary>
    public static string GetRaldaVelInfoFileFullPath()
    {
        String str = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\";
        if (!Directory.Exists(str))
            Directory.CreateDirectory(str);
        return str + "RaldaVelInfo.ini";
    }

    public static string GetSettingFileFullPath()
    {
        String strSetting = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\RaldaVel\\";
        if (!Directory.Exists(strSetting))
            Directory.CreateDirectory(strSetting);
        return strSetting + "LocalMediaSetting.ini";
    }

    public static string GetChangeFileFullPath()
    {
        String strSetting = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\RaldaVel\\";
        if (!Directory.Exists(strSetting))
            Directory.CreateDirectory(strSetting);
        return strSetting + "LocalMediaChange.ini";
    }

    /// <summary>
    /// The same path that PSNTagFile writes to and deletes.
    /// </summary>
    public static string GetPSNTagFullPath()
    {
        string psnTagFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\RaldaVel\\";
        if (!Directory.Exists(psnTagFile))
            Directory.CreateDirectory(psnTagFile);
        return psnTagFile + "EnablePSN.tag";
    }

    /// <summary>
    /// The account user name goes into the file name as is, so a null name gives just
    /// _FirstApply.tag.
    /// </summary>
    public static string GetFirstApplyTagFullPath()
    {
        string psnFirstApplyTag = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\RaldaVel\\";
        if (false == Directory.Exists(psnFirstApplyTag))
            Directory.CreateDirectory(psnFirstApplyTag);
        return psnFirstApplyTag + CcdManager.Instance.UserName + "_FirstApply.tag";
    }

    public static string GetPWChangedTagFullPath()
    {
        string psnTagFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\RaldaVel\\";
        if (!Directory.Exists(psnTagFile))
            Directory.CreateDirectory(psnTagFile);
        return psnTagFile + "PWChanged.tag";
    }

    public static string GetNotFirstRunTagFullPath()
    {
        string notFirstRunTagFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\RaldaVel\\";
        if (!Directory.Exists(notFirstRunTagFile))
            Directory.CreateDirectory(notFirstRunTagFile);
        return notFirstRunTagFile + "NotFirstRun.tag";
    }

    /// <summary>
    /// Get the users folder.
    /// </summary>
    /// <returns></returns>
    public static string GetUsersFolder()
    {
        return Path.GetDirectoryName(Path.GetDirectoryName(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)));
    }
    public static string GetPicStreamFolder()
    {
        // PicStream under that same profile folder; unlike GetRemoteFileFolder, this folder is not
        // created if missing.
        return Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData))), "PicStream");
    }
    /// <summary>
    /// Mobile Uploads under the profile folder, created on demand.
    /// </summary>
    public static string GetRemoteFileFolder()
    {
        String strRemoteUploads = Path.GetDirectoryName(Path.GetDirectoryName(
                Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData))) + "\\"
                + "Mobile Uploads";
        if (!Directory.Exists(strRemoteUploads))
        {
            Directory.CreateDirectory(strRemoteUploads);
        }
            return strRemoteUploads;
    }



    /// <summary>
    /// True while a CMA_Unfinished.tag file exists in the product folder under local app data; the
    /// folder is created as a side effect.
    /// </summary>
    public static bool IsAgentUnfinished()
    {
        string strFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\";
        if (!Directory.Exists(strFolder))
            Directory.CreateDirectory(strFolder);
        return File.Exists(strFolder + "CMA_Unfinished.tag");
    }

    /// <summary>
    /// Posts msg to the stored framework window with both arguments zero, and returns at once
    /// without waiting for the message to be handled.
    /// </summary>
    public static void NotifyFramework(int msg)
    {
        IntPtr hwnd = FrameworkWindowHwnd;
        if (hwnd.ToInt32() == 0)
        {
            Logger.Instance.WriteLine("NotifyFramework: Not find Framework");
            return;
        }
        Module1.PostMessageW(hwnd, (uint)msg, 0, 0);
        Logger.Instance.WriteLine("NotifyFramework: Monitor File Change");

    }

    /// <summary>
    /// Finds the main window by its title and posts two messages, each value in the first message
    /// argument. 0x0464 carries 1 when logged in, else 0; 0x0465 carries 1 when PSN is enabled,
    /// else 0. Nothing is sent if the window is not found, and any exception is logged.
    /// </summary>
    public static void NotifyLoginAndPSNChange()
    {
        try
        {
            IntPtr hwnd = Module1.FindWindowW(null, "abDocsPelleLia");
            int lParam = 0;
            if (hwnd.ToInt32() != 0)
            {
                lParam = 0;
                if (CcdManager.Instance.IsLoggedIn)
                {
                    lParam = 1;
                }
                Module1.PostMessageW(hwnd, 0x0464, lParam, 0);
                lParam = CcdManager.Instance.IsPSNEnabled ? 1 : 0;
                Module1.PostMessageW(hwnd, 0x0465, lParam, 0);
            } 
        }
        catch(Exception ex)
        {
            Logger.Instance.WriteLine("----Exception occurred in UtilFuncs::NotifyLoginAndPSNChange, ex:" + ex.ToString());
        }
    }

    public static Process LaunchProcess(string szPath, string szArgs, System.Diagnostics.ProcessWindowStyle procType, bool bWait)
    {
        return LaunchProcess(szPath, szArgs, procType, bWait, false);
    }

    /// <summary>
    /// Starts szPath with its own folder as the working directory. Returns the Process, or null
    /// when the file is missing or Start throws. With bWait the call blocks until the process exits
    /// and then returns it; bRunAs sets the runas verb, which asks the shell for elevation.
    /// </summary>
    public static Process LaunchProcess(string szPath, string szArgs, System.Diagnostics.ProcessWindowStyle procType, bool bWait, bool bRunAs)
    {
        ProcessStartInfo startInfo = new ProcessStartInfo();
        startInfo.FileName = szPath;
        startInfo.Arguments = szArgs;
        //set working directory to equal folder of executable
        startInfo.WorkingDirectory = System.IO.Path.GetDirectoryName(szPath);
        startInfo.WindowStyle = procType;
        if (bRunAs == true)
            startInfo.Verb = "runas";
        if (System.IO.File.Exists(szPath))
        {
            try
            {
                Process process = Process.Start(startInfo);
                //to wait or not to wait for process to exit
                if ((process != null) && (bWait == true))
                {
                    process.WaitForExit();
                }
                return process;
            }
            catch (System.Exception ex)
            {
                Logger.Instance.WriteLine("LaunchProcess, path: " + szPath + ", Exception: " + ex.Message);
            }

        }
        else
        {
            // notify error
            Logger.Instance.WriteLine("LaunchProcess: The file does not exist: " + szPath);
        }
        return null;
    }

    /// <summary>
    /// Starts ClearfiPreferencePage.exe from the assembly's folder with arg only when the migration
    /// state is completed, none or post. In any other state the launch is skipped and only logged.
    /// Start failures are logged, not thrown.
    /// </summary>
    public static void LaunchClearfiPreferencePage(string arg)
    {
        try
        {
            HelperState state = CloudNodeMigrationHelper.getState();
            switch (state)
            {
                case HelperState.MIGRATION_COMPLETED:
                case HelperState.MIGRATION_NONE:
                case HelperState.MIGRATION_POST:
                    Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + "ClearfiPreferencePage.exe", arg);
                    Logger.Instance.WriteLine(Logger.Category.UTILITY, "Launch ClearfiPreferencePage.exe with " + arg + " successfully");
                    break;
                default:
                    Logger.Instance.WriteLine(Logger.Category.UTILITY, "Don't Launch ClearfiPreferencePage.exe, 'cause the migration hasn't been terminated yet");
                    break;
            }


        }
        catch (System.Exception ex)
        {
            Logger.Instance.WriteLine(Logger.Category.UTILITY, "Launch ClearfiPreferencePage.exe with " + arg + " failed: " + ex.ToString()); 
        }
    }

    /// <summary>
    /// Stores the first negative number in the message into UnknownErrorCode, e.g. "code -9099 at
    /// step 2" gives "-9099". It always returns the same localized generic error text, whatever
    /// matched. A null message makes Regex.Match throw to the caller.
    /// </summary>
    public static string FilterErrorCode(string errorMessage)
    {
        Regex regex = new Regex(@"-\d+");
        Match match = regex.Match(errorMessage);
        if (match.Success)
        {
            // Substring(1) drops the minus sign, and the next line puts it back.
            string strMatchedString = match.Value.Substring(1);
            UnknownErrorCode = "-" + strMatchedString;
        }
        return (LocalizedText.MsgUnhandledError + Environment.NewLine + Environment.NewLine + LocalizedText.ReportSendFeedback);
    }

    /// <summary>
    /// Allows registration when ccd.conf is absent or when it contains the exact infraDomain line
    /// below, spacing included. Any other content, or an error while reading, gives false.
    /// </summary>
    public static bool IsAllowRegisterCCDB()
    {
        bool ret = false;
        try
        {
            string path = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\SyncAgent\\conf\\ccd.conf";
            if (File.Exists(path))
            { 
                StreamReader rdr = new StreamReader(path);
                if (rdr.ReadToEnd().Contains("infraDomain = pc-odm.cloudvendor.example"))
                    ret = true;
                rdr.Close();
            }
            else
            {
                ret = true;
            }

        }
        catch (Exception)
        {   
        } 

        return ret;
    }

    /// <summary>
    /// When the PSN tag is missing, only paths inside the PicStream folder go on and all others
    /// return early. The preference page is then started with -picstream for PicStream paths and -s
    /// for anything else. Both checks are case-sensitive substring tests on FilePath.
    /// </summary>
    public static void NotifyPreferencePageFileChange(String FilePath)
    {
        Logger.Instance.WriteLine(">>>>>NotifyPreferencePageFileChange");
        string psnTagDirPath = String.Empty;
        psnTagDirPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\RaldaVel\\";
        if (!Directory.Exists(psnTagDirPath))
            Directory.CreateDirectory(psnTagDirPath);
        if (!File.Exists(psnTagDirPath + "EnablePSN.tag"))
        {
            String strPicStreamFob = Path.GetDirectoryName(Path.GetDirectoryName(
            Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData))) + "\\" + "PicStream";
            if (!FilePath.Contains(strPicStreamFob))
            {
                Logger.Instance.WriteLine("<<<<<NotifyPreferencePageFileChange not Cloud PC.");
                return;
            }
        }

        try
        {
            string strCommand = "-s";
            if (FilePath.Contains(
                UtilFuncs.GetPicStreamFolder()))
                strCommand = "-picstream";
            LaunchClearfiPreferencePage(strCommand);
        }
        catch (System.Exception ex)
        {
            Logger.Instance.WriteLine("NotifyPreferencePageFileChange Fail: launch ClearfiPreferencePage.exe" + ex.Message); 
        }
        Logger.Instance.WriteLine("<<<<<NotifyPreferencePageFileChange");
    }

    public static void CleanCloudPCMetadata(long userID)
    {
    }

    /// <summary>
    /// Get current UI culture (may load custom culture settings from registry)
    /// </summary>
    /// <returns></returns>
    public static CultureInfo GetUICulture()
    {
        // Uses the LanguageOverride value under the current user's AlririoCloud key as a culture
        // name if present, and the current UI culture otherwise. An unknown culture name throws
        // and also falls back to the current UI culture. Taiwan, Hong Kong, Macau and zh-CHT are
        // then all mapped to zh-Hant, so an override of zh-HK returns zh-Hant.
        CultureInfo culture;
        RegistryKey clearfiRegKey = null;

        culture = null;

        try
        {
            clearfiRegKey = Microsoft.Win32.Registry.CurrentUser;
            if (clearfiRegKey.OpenSubKey("Software\\OEM\\AlririoCloud") != null)
            { 
                if (clearfiRegKey.OpenSubKey("Software\\OEM\\AlririoCloud").GetValue("LanguageOverride") != null)
                {
                    culture = CultureInfo.GetCultureInfo(clearfiRegKey.OpenSubKey("Software\\OEM\\AlririoCloud").GetValue("LanguageOverride").ToString());
                }
                else
                {
                    culture = CultureInfo.CurrentUICulture;
                }
            }
            else
            {
                culture = CultureInfo.CurrentUICulture;
            }
        }
        catch (Exception)
        {
            culture = CultureInfo.CurrentUICulture;
        }

        if (culture.Name == "zh-TW" || culture.Name == "zh-HK" || culture.Name == "zh-MO" || culture.Name == "zh-CHT")
        {
            culture = CultureInfo.GetCultureInfo("zh-Hant");
        }

        return culture;
    }

    /// <summary>
    /// Return string from specified String resource manager with specific UI culinfo (use by specific UI language)
    /// </summary>
    /// <param name="inResourceManager"></param>
    /// <param name="szQuery"></param>
    /// <returns></returns>
    public static string GetText(ResourceManager inResourceManager, string szQuery)
    {
        // The culture is looked up again on every call, so a changed registry override applies to
        // the next string fetched.
        return inResourceManager.GetString(szQuery, UtilFuncs.GetUICulture());
    }

    /// <summary>
    /// Checks if this device is IOAC-compatible, if so return TRUE.
    /// </summary>
    /// <returns></returns>
    public static bool IsIOACSupported(string caller)
    {
        // Decides IOAC support from the adapter error codes and sets mIoacSupportLan and
        // mIoacSupportWLan along the way. At debug level 2 or higher the hardware is not queried:
        // LAN is forced on, WLAN off, and the result is true. Otherwise a type is cleared when it
        // has no adapters, or when any adapter reports BIOS_NOT_SUPPORTED, NOT_IMPLEMENT_API or
        // PLATFORM_NETWORK_CONFLICT; this path only clears flags and never sets them back to true.
        if(IsDebug() >= 2)
        {
            mIoacSupportLan = true;
            mIoacSupportWLan = false;
            return true;
        }

        Logger.Instance.WriteLine("IsIOACSupported, start - caller: " + caller);

        bool IsSupport = false;
        List<IOACAdapter> wcErrorCode_Ioac, wcErrorCode_Mcla;
        IOACErrorCode wcICE = new IOACErrorCode();
        wcErrorCode_Mcla = wcICE.GetErrorCode(ADAPTER_TYPE.LAN);
        wcErrorCode_Ioac = wcICE.GetErrorCode(ADAPTER_TYPE.WLAN);

        Logger.Instance.WriteLine(String.Format("There are {0} Lan adapters", wcErrorCode_Mcla.Count));
        Logger.Instance.WriteLine(String.Format("There are {0} WLan adapters", wcErrorCode_Ioac.Count));

        bool hasLanAdapter = wcErrorCode_Mcla.Count != 0;
        bool hasWlanAdapter = wcErrorCode_Ioac.Count != 0;

        if(!hasLanAdapter)
        {
            mIoacSupportLan = false;
        }
        if(!hasWlanAdapter)
        {
            mIoacSupportWLan = false;
        }
     
        foreach (IOACAdapter ie in wcErrorCode_Mcla)
        {
            if (ie.error_code == ERROR_CODE.BIOS_NOT_SUPPORTED ||
                ie.error_code == ERROR_CODE.NOT_IMPLEMENT_API ||
                ie.error_code == ERROR_CODE.PLATFORM_NETWORK_CONFLICT)
            {
                Logger.Instance.WriteLine(String.Format("Lan {0} Get Error Code {1}", ie.guid, ie.error_code));
                mIoacSupportLan = false;
                break;
            }
        }

        foreach (IOACAdapter ie in wcErrorCode_Ioac)
        {
            if (ie.error_code == ERROR_CODE.BIOS_NOT_SUPPORTED ||
                ie.error_code == ERROR_CODE.NOT_IMPLEMENT_API ||
                ie.error_code == ERROR_CODE.PLATFORM_NETWORK_CONFLICT)
            {
                Logger.Instance.WriteLine(String.Format("WLan {0} Get Error Code {1}", ie.guid, ie.error_code));
                mIoacSupportWLan = false;
                break;
            }
        }

        IsSupport = mIoacSupportLan || mIoacSupportWLan;
        // When both adapter types exist but only one is supported, a single ADAPTER_NOT_CONNECTED
        // on the supported type turns the answer false. Example: LAN reports BIOS_NOT_SUPPORTED
        // and one WLAN adapter reports ADAPTER_NOT_CONNECTED. The flags end as LAN false and WLAN
        // true, yet the method returns false.
        if(hasLanAdapter == true && hasWlanAdapter == true)
        {
            if(mIoacSupportLan == false && mIoacSupportWLan == true)
            {
                foreach(IOACAdapter adp in wcErrorCode_Ioac)
                {
                    if(adp.error_code == ERROR_CODE.ADAPTER_NOT_CONNECTED)
                    {
                        IsSupport = false;
                        Logger.Instance.WriteLine(String.Format("WLan {0} Support but Network not Connected", adp.guid));
                        break;
                    }
                }
            }
            else if (mIoacSupportLan == true && mIoacSupportWLan == false)
            {
                foreach (IOACAdapter adp in wcErrorCode_Mcla)
                {
                    if (adp.error_code == ERROR_CODE.ADAPTER_NOT_CONNECTED)
                    {
                        IsSupport = false;
                        Logger.Instance.WriteLine(String.Format("Lan {0} Support but Network not Connected", adp.guid));
                        break;
                    }
                }
            }
        }
        Logger.Instance.WriteLine(String.Format("Is Ioac support: {0}", Convert.ToString(IsSupport)));
        return IsSupport;
    }

    /// <summary>
    /// Checks if the network of IOAC-compatible device is Ready, if so return TRUE.
    /// </summary>
    /// <returns></returns>
    public static Boolean IsIOACReady(string caller)
    {
        // If IOAC is already in use but disabled, returns false at once. Otherwise each type
        // starts from its cached support flag and is cleared by any adapter code other than OK or
        // POWER_NOT_CHECKED. The result is true if either type is still set, and then depends on
        // the status poll below.
        if(CcdManager.Instance.IsIoacAlreadyInUse() == true)
        {
            if(CcdManager.Instance.IsIoacEnabled() == false)
            {
                return false;
            }
        }
        Logger.Instance.WriteLine("IsIOACReady, start - caller:  " + caller);
        bool IsReady = true, Temp = mIoacSupportLan, mIoac = mIoacSupportWLan;

        IOACErrorCode wcICE = new IOACErrorCode();
        List<IOACAdapter> LanErrorCode = wcICE.GetErrorCode(ADAPTER_TYPE.LAN);
        List<IOACAdapter> WLanErrorCode = wcICE.GetErrorCode(ADAPTER_TYPE.WLAN);

        if (mIoacSupportLan == true)
        {
            foreach (IOACAdapter ie in LanErrorCode)
            {
                if (ie.error_code != ERROR_CODE.OK && ie.error_code != ERROR_CODE.POWER_NOT_CHECKED)
                {
                    Logger.Instance.WriteLine(String.Format("Lan {0} Get Error Code {1}", ie.guid, ie.error_code));
                    Temp = false;
                    break;
                }
            }
        }

        if (mIoacSupportWLan == true)
        {
            foreach (IOACAdapter ie in WLanErrorCode)
            {
                if (ie.error_code != ERROR_CODE.OK && ie.error_code != ERROR_CODE.POWER_NOT_CHECKED)
                {
                    Logger.Instance.WriteLine(String.Format("WLan {0} Get Error Code {1}", ie.guid, ie.error_code));
                    mIoac = false;
                    break;
                }
            }
        }

        IsReady = Temp || mIoac;

        // The poll relies on the numeric order of ERROR_CODE around IOAC_STATUS_SUMMARY_INACTIVE:
        // a status below it is re-read every 500 ms for up to 40 tries, about 20 s. Only a final
        // status above it makes the result false; a status still below it after the last try
        // leaves it true. Example: two reads below, then a third equal to it, gives about 1 s of
        // waiting and true.
        if (IsReady == true)
        {
            ERROR_CODE status = (ERROR_CODE)CcdManager.Instance.GetIOACStatus();
            int i = 0;
            if (status < ERROR_CODE.IOAC_STATUS_SUMMARY_INACTIVE)
            {
                while (i < 40 && status != ERROR_CODE.IOAC_STATUS_SUMMARY_INACTIVE)
                {
                    Thread.Sleep(500);
                    status = (ERROR_CODE)CcdManager.Instance.GetIOACStatus();
                    i++;
                    Logger.Instance.WriteLine(String.Format("Try {0} times to get Ioac status: {1}", i, status));
                    if (status >= ERROR_CODE.IOAC_STATUS_SUMMARY_INACTIVE)
                    {
                        break;
                    }
                }
            }
            if (status > ERROR_CODE.IOAC_STATUS_SUMMARY_INACTIVE)
            {
                IsReady = false;
            }
        }
        Logger.Instance.WriteLine(String.Format("Is Ioac ready: {0}", Convert.ToString(IsReady)));
        return IsReady;
    }
    /// <summary>
    /// Same shape as IsIOACReady, with two differences: it returns false whenever IOAC is disabled,
    /// whether in use or not. Also, any adapter code other than OK clears that type,
    /// POWER_NOT_CHECKED included.
    /// </summary>
    public static Boolean IsIOACCheck(string caller)
    {
        if(CcdManager.Instance.IsIoacEnabled() == false)
        {
            return false;
        }
        Logger.Instance.WriteLine("IsIOACCheck, start - caller:  " + caller); 
        bool IsReady = true, Temp = mIoacSupportLan, mIoac = mIoacSupportWLan;

        IOACErrorCode wcICE = new IOACErrorCode();
        List<IOACAdapter> LanErrorCode = wcICE.GetErrorCode(ADAPTER_TYPE.LAN);
        List<IOACAdapter> WLanErrorCode = wcICE.GetErrorCode(ADAPTER_TYPE.WLAN);

        if (mIoacSupportLan == true)
        {
            foreach (IOACAdapter ie in LanErrorCode)
            {
                if (ie.error_code != ERROR_CODE.OK)
                {
                    Logger.Instance.WriteLine(String.Format("Lan {0} Get Error Code {1}", ie.guid, ie.error_code));
                    Temp = false;
                    break;
                }
            }
        }

        if (mIoacSupportWLan == true)
        {
            foreach (IOACAdapter ie in WLanErrorCode)
            {
                if (ie.error_code != ERROR_CODE.OK)
                {
                    Logger.Instance.WriteLine(String.Format("WLan {0} Get Error Code {1}", ie.guid, ie.error_code));
                    mIoac = false;
                    break;
                }
            }
        }

        IsReady = Temp || mIoac;

        if (IsReady == true)
        {
            ERROR_CODE status = (ERROR_CODE)CcdManager.Instance.GetIOACStatus();
            int i = 0;
            if (status < ERROR_CODE.IOAC_STATUS_SUMMARY_INACTIVE)
            {
                while (i < 40 && status != ERROR_CODE.IOAC_STATUS_SUMMARY_INACTIVE)
                {
                    Thread.Sleep(500);
                    status = (ERROR_CODE)CcdManager.Instance.GetIOACStatus();
                    i++;
                    Logger.Instance.WriteLine(String.Format("Try {0} times to get Ioac status: {1}", i, status));
                    if (status >= ERROR_CODE.IOAC_STATUS_SUMMARY_INACTIVE)
                    {
                        break;
                    }
                }
            }
            if (status > ERROR_CODE.IOAC_STATUS_SUMMARY_INACTIVE)
            {
                IsReady = false;
            }
        }
        Logger.Instance.WriteLine(String.Format("Is Ioac check: {0}", Convert.ToString(IsReady)));
        return IsReady;
    }
    /// <summary>
    /// Lists the non-OK codes from adapters of the types currently flagged as supported, LAN first,
    /// keeping duplicates. An empty list means no reported problems, or that both types are flagged
    /// unsupported.
    /// </summary>
    public static List<ERROR_CODE> IOACErrorList()
    {
        List<IOACAdapter> ioacErrorCode = new List<IOACAdapter>();
        IOACErrorCode wcICE = new IOACErrorCode();
        List<ERROR_CODE> wlcerrorTest = new List<ERROR_CODE>();

        if (mIoacSupportLan)
        {
            ioacErrorCode.AddRange(wcICE.GetErrorCode(ADAPTER_TYPE.LAN));
        }
        if (mIoacSupportWLan)
        {
            ioacErrorCode.AddRange(wcICE.GetErrorCode(ADAPTER_TYPE.WLAN));
        }

        foreach (IOACAdapter ie in ioacErrorCode)
        {
            ERROR_CODE Temp = ie.error_code;
            if (Temp != ERROR_CODE.OK)
            {
                wlcerrorTest.Add(Temp);
            }
        }

        return wlcerrorTest;
    }

    /// <summary>
    /// Check if has installed Alririo Doc
    /// </summary>
    /// <returns></returns>
    public static bool IsDocInstalled()
    {
        // Returns true at debug level 2 or higher. Otherwise the machine uninstall key with this
        // fixed product GUID must exist and hold a DisplayVersion value; a missing value throws on
        // ToString and gives false.
        RegistryKey regkey;

        
        if(UtilFuncs.IsDebug() >= 2)
        {
            return true;        
        }
        regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + "Microsoft\\Windows\\CurrentVersion\\Uninstall\\{" + "ca4fe8b0-298c-4e5d-a486-f33b126d6a0a" + "}", false);
        if (regkey != null)
        {
            try
            {
                string version = regkey.GetValue("DisplayVersion").ToString();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Check if has installed Alririo Remote File
    /// </summary>
    /// <returns></returns>
    public static bool IsRemoteFiles_1_1_Installed()
    {
        string strVersion = null;
        string strMajor = null;
        string strMinor = null;

        bool installed;
 
        RegistryKey regkey;
        // Only the view this process opens is checked, with no Wow6432Node lookup. A missing key,
        // a missing DisplayVersion, a version with no dot such as "2", or a non-numeric part all
        // end in false rather than an exception.
        regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\" +
              "Microsoft\\Windows\\CurrentVersion\\Uninstall\\{" + "13885028-098c-4799-9b71-27dac96502d5" + "}", false);
        if (regkey != null)
        {
            try
            {
                strVersion = regkey.GetValue("DisplayVersion").ToString();
                // The version is split on dots: major is the first part and minor the second. For
                // example "1.10.5" gives 1 and 10, so it counts as installed; "1.0.3" gives 1 and
                // 0 and counts as not installed.
                string[] parts = strVersion.Split('.');
                strMajor = parts[0];
                strMinor = parts[1];
                if (Convert.ToInt32(strMajor) > 1 || (Convert.ToInt32(strMajor) == 1 && Convert.ToInt32(strMinor) > 0))
                {
                    installed = true;
                }
                else
                {
                    installed = false;
                }
            }
            catch (Exception)
            {
                installed = false;
            }
        }
        else
        {
            installed = false;
        }

        return installed;
    }

    /// <summary>
    /// Operate CCD by CCD Monitor Service
    /// </summary>
    /// <param name="operation"></param>
    /// <returns></returns>
    public static int OperateCcdbyService(CCDMonSrv.REQTYPE operation, string szCaller)
    {
        // Forwards with false as the third argument.
        return OperateCcdbyService(operation, szCaller, false);
    }

    /// <summary>
    /// Get users SID for initial CCD
    /// </summary>
    /// <returns></returns>
    public static string GetSID()
    {
        // SID string of the Windows account this process runs under.
        return WindowsIdentity.GetCurrent().User.Value.ToString();
    }

    public static string GetCcdArg()
    {
        // The SyncAgent folder path without quotes or a trailing separator; LaunchCCD and
        // LaunchCCDDForInstaller build the same path themselves and wrap it in quotes.
        return (System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\SyncAgent");
    }

    /// <summary>
    /// Deletes a folder tree depth first: the files of the current folder, then each subfolder
    /// recursively, then the folder itself. Attributes are reset to Normal first so read-only files
    /// can be deleted. Each failure goes to the debug output and deletion continues; the final
    /// Directory.Delete is non-recursive, so it fails if anything below survived. A missing
    /// target_dir throws from GetFiles to the caller.
    /// </summary>
    public static void DeleteDirectory(string target_dir)
    {
        int i;
        string[] files = Directory.GetFiles(target_dir);

        string[] dirs = Directory.GetDirectories(target_dir);

        for (i = 0; i < files.Length; i++)
        {
            try
            {
                File.SetAttributes(files[i], FileAttributes.Normal);
                File.Delete(files[i]);
            } 
            catch(Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("ClearUp: delete file fail. " + ex.Message + ": " + files[i]);
            }
            
        }

        if (0 < dirs.Length)
        {
            foreach (string dir in dirs)
            {
                DeleteDirectory(dir);
            }
        }
        try
        {
            Directory.Delete(target_dir, false);
        }
        catch(Exception ex)
        {
            System.Diagnostics.Debug.WriteLine("ClearUp: delete folder fail. " + ex.Message + ": " + target_dir);
        }
    }

    // for CommHandler
    public static void PostMsgToItself(int msg, int wParam, int lParam)
    {
        // Finds the main window by its title and posts msg with both arguments; nothing happens if
        // no window has that title.
        IntPtr hwnd = Module1.FindWindowW(null, "abDocsPelleLia");
        if (hwnd.ToInt32() != 0)
        { 
            Module1.PostMessageW(hwnd, (uint)msg, (int)wParam, (int)lParam);
        }
    }

    /// <summary>
    /// Get debug level from registry;
    /// debug = 2 : ableIOAC to test IOAC flow
    /// </summary>
    /// <returns></returns>
    public static int IsDebug()
    {
        // Reads the Debug value as text and tests for the digits 6 down to 1 by substring,
        // returning the first digit found. Examples: "2" gives 2, and "12" gives 2 because 2 is
        // tested before 1. "26" gives 6, and a DWORD of 16 reads as "16" and also gives 6. "7", or
        // a missing key or value, gives 0.
        Object debug = null;
        RegistryKey regkey = null;
        try
        {
            regkey = Microsoft.Win32.Registry.CurrentUser;
            // The opened subkey replaces the root reference; null here means the subkey does not
            // exist.
            regkey = regkey.OpenSubKey("SOFTWARE\\OEM\\AlririoCloud");
            if (regkey != null)
            {
                debug = regkey.GetValue("Debug");
                if (debug != null)
                {
                    if (debug.ToString().Contains("6"))
                    {
                        return 6;
                    }
                    else if (debug.ToString().Contains("5"))
                    {
                        return 5;
                    }
                    else if (debug.ToString().Contains("4"))
                    {
                        return 4;
                    }
                    else if (debug.ToString().Contains("3"))
                    {
                        return 3;
                    }
                    else if (debug.ToString().Contains("2"))
                    {
                        return 2;
                    }
                    else if (debug.ToString().Contains("1"))
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }
        catch (Exception)
        {
            return 0;
        }
    } 

    /// <summary>
    /// Runs CCDMonitorService.exe -k from the machine-level InstallPath and waits for it to exit.
    /// The file name is appended with no separator, so InstallPath must end with a backslash. A
    /// missing InstallPath value makes ToString throw, and nothing here catches it; a missing
    /// AlririoCloud key just does nothing.
    /// </summary>
    public static void StopCCDSerivce()
    {
        RegistryKey regkey;
        string szPath;
        regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\OEM\\AlririoCloud",
            false);
        if (regkey != null)
        {
            szPath = regkey.GetValue("InstallPath").ToString();
            if (!string.IsNullOrEmpty(szPath))
            {
                szPath = szPath + "CCDMonitorService.exe";
                if (File.Exists(szPath))
                {
                    Logger.Instance.WriteLine("StopCCDSerivce - path: " + szPath);
                    LaunchProcess(szPath, "-k", System.Diagnostics.ProcessWindowStyle.Hidden, true);
                }
                else
                {
                    Logger.Instance.WriteLine("StopCCDSerivce, file does not exist : " + szPath);
                }
            }
            else
            {
                Logger.Instance.WriteLine("StopCCDSerivce, path is empty");
            }
        }
    }

    /// <summary>
    /// Returns the first running process named ccd if there is one. Otherwise starts ccd.exe from
    /// the assembly's folder, hidden and without the shell, passing the quoted SyncAgent folder. If
    /// ccd.exe is missing, the user sees a message box and null is returned.
    /// </summary>
    public static Process LaunchCCD()
    {
        Process ccdp;
        int i;
        Process[] processes = Process.GetProcesses();
        Logger.Instance.WriteLine("LaunchCCD - start");
        for (i = 0; i < processes.Length; i++)
        {
            if (processes[i].ProcessName == "ccd")
            {
                Logger.Instance.WriteLine("LaunchCCD - ccd exist");
                return processes[i];
            }
        }
        string path = Assembly.GetExecutingAssembly().Location;
        path = System.IO.Path.GetDirectoryName(path);
        ccdp = new Process();
        ccdp.StartInfo.FileName = path;
        ccdp.StartInfo.FileName += "\\ccd.exe";

        Logger.Instance.WriteLine("ccd Path: " + ccdp.StartInfo.FileName);

        ccdp.StartInfo.Arguments = "\"" + Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
        ccdp.StartInfo.Arguments += "\\clear.fi\\AlririoCloud\\SyncAgent\"";

        ccdp.StartInfo.UseShellExecute = false;
        ccdp.StartInfo.CreateNoWindow = true;
        // EnableRaisingEvents lets callers handle Exited on the returned Process.
        ccdp.EnableRaisingEvents = true;

        Logger.Instance.WriteLine("starting " + ccdp.StartInfo.FileName + " " + ccdp.StartInfo.Arguments + "...");

        if (System.IO.File.Exists(ccdp.StartInfo.FileName) == false)
        {
            //notify error
            CMyMessageBox.Show("The ccd file does not exist. Please reinstall AlririoCloud");
            return null;
        }
        else
        {
            Logger.Instance.WriteLine("LaunchCCD - Launch ccd");
            ccdp.Start();
            Logger.Instance.WriteLine("LaunchCCD - end");
            return ccdp;
        }
    }
    /// <summary>
    /// Scans every process. Each one that ProgramName reports as ccd gets a STOP request through
    /// the monitor service; the first one reported as ccdd is returned at once. Otherwise ccdd.exe
    /// is started as in LaunchCCD, with one more check 500 ms later if the file is not there yet.
    /// </summary>
    public static Process LaunchCCDDForInstaller()
    {
        Process ccdp;
        int i;
        Process[] processes = Process.GetProcesses();
        Logger.Instance.WriteLine("LaunchCCDDForInstaller - start");
        for (i = 0; i < processes.Length; i++)
        {
            if (ProgramName(processes[i]) == "ccd")
            {
                Logger.Instance.WriteLine("LaunchCCDDForInstaller - ccd exist");
                // The scan continues after a stop request, so a ccdd later in the list is still
                // returned and several ccd entries cause several requests.
                OperateCcdbyService(CCDMonSrv.REQTYPE.STOP, "LaunchCCDDForInstaller", false);
            }
            else if (ProgramName(processes[i]) == "ccdd")
            {
                Logger.Instance.WriteLine("LaunchCCDDForInstaller - ccdd exist");
                return processes[i];
            }
        }

        string path = Assembly.GetExecutingAssembly().Location;
        path = System.IO.Path.GetDirectoryName(path);
        ccdp = new Process();
        ccdp.StartInfo.FileName = path;
        ccdp.StartInfo.FileName += "\\ccdd.exe";

        Logger.Instance.WriteLine("ccdd Path: " + ccdp.StartInfo.FileName);

        ccdp.StartInfo.Arguments = "\"" + Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
        ccdp.StartInfo.Arguments += "\\clear.fi\\AlririoCloud\\SyncAgent\"";

        ccdp.StartInfo.UseShellExecute = false;
        ccdp.StartInfo.CreateNoWindow = true;
        ccdp.EnableRaisingEvents = true;

        Logger.Instance.WriteLine("starting " + ccdp.StartInfo.FileName + " " + ccdp.StartInfo.Arguments + "...");

        if (System.IO.File.Exists(ccdp.StartInfo.FileName) == false)
        {
            System.Threading.Thread.Sleep(500);
            //try again
            if (System.IO.File.Exists(ccdp.StartInfo.FileName) == false)
            {
                //notify error
                CMyMessageBox.Show("The ccdd file for installer does not exist. Please reinstall AlririoCloud");
                return null;
            }
        }

        Logger.Instance.WriteLine("LaunchCCDDForInstaller - Launch ccdd");
        ccdp.Start();
        Logger.Instance.WriteLine("LaunchCCDDForInstaller - end");
        return ccdp;
    }

    /// <summary>
    /// Checks the current token for the built-in Administrators role; under UAC a non-elevated
    /// process normally gets false even for an administrator account.
    /// </summary>
    public static bool IsAdministrator()
    {
        WindowsIdentity identity = WindowsIdentity.GetCurrent();
        WindowsPrincipal principal = new WindowsPrincipal(identity);
        return principal.IsInRole(WindowsBuiltInRole.Administrator);
    }

    public static bool IsGuest()
    {
        WindowsIdentity identity = WindowsIdentity.GetCurrent();
        WindowsPrincipal principal = new WindowsPrincipal(identity);
        return principal.IsInRole(WindowsBuiltInRole.Guest);
    }

    /// <summary>
    /// Looks for an uninstall key named by the GUID, first in the native view and then under
    /// Wow6432Node, and treats an existing DisplayName value as installed. If neither key exists,
    /// GetValue on the null key throws, which is logged and returns false.
    /// </summary>
    public static bool IsProductInstalled(string szProductGUID)
    {
        RegistryKey regkey = null;
        byte Temp;
        Exception ex = null;
        object value = null;
        regkey = Microsoft.Win32.Registry.LocalMachine;
        try
        {
            regkey = regkey.OpenSubKey("SOFTWARE\\" + "Microsoft\\Windows\\CurrentVersion\\Uninstall\\{" + szProductGUID + "}");
            if (regkey == null)
            {
                regkey = Microsoft.Win32.Registry.LocalMachine;
                regkey = regkey.OpenSubKey("SOFTWARE\\Wow6432Node\\" + "Microsoft\\Windows\\CurrentVersion\\Uninstall\\{" + szProductGUID + "}");
            }
            value = regkey.GetValue("DisplayName");
            Temp = (byte)((value == null) ? 0 : 1);
        }
        catch (Exception e)
        {
            ex = e;
            Logger.Instance.WriteLine("IsProductInstalled, get registry failed and exception is : " + ex.Message);
            return false;
        }
        return (Temp != 0);
    }

    /// <summary>
    /// Reports a first run only once. FirstRun must read "1" and the NotFirstRun tag must not exist
    /// yet; in that case the tag is created. FirstRun is reset to "0" right after a successful
    /// read, so a second call returns false. If the value is missing, ToString throws before the
    /// reset, nothing is written and the result is false.
    /// </summary>
    public static bool IsFirstRun()
    {
        bool IsFirstRun;
        RegistryKey regKey = null;
        bool IsCreateTag = false;
        Exception ex = null;
        String szFirstRun = null;

        regKey = Microsoft.Win32.Registry.CurrentUser;
        IsFirstRun = false;
        IsCreateTag = false;
        try
        {
            regKey = regKey.CreateSubKey("Software\\OEM\\AlririoCloud");
            szFirstRun = regKey.GetValue("FirstRun").ToString();
            regKey.SetValue("FirstRun", "0");

            if (szFirstRun == "1")
            {
                IsFirstRun = true;

                if (!File.Exists(UtilFuncs.GetNotFirstRunTagFullPath()))
                {
                    File.Create(UtilFuncs.GetNotFirstRunTagFullPath());
                    IsCreateTag = true;
                }
                else
                {
                    IsCreateTag = false;
                }
            }
            else
            {
                IsFirstRun = false;
            }
        }
        catch (Exception e)
        {
            ex = e;
            Logger.Instance.WriteLine("IsFirstRun, get registry failed and exception is : " + ex.Message);
            IsFirstRun = false;
        }
        int cp;
        // The logged value and the returned value come from the same two flags, so they always
        // match.
        if (IsFirstRun && IsCreateTag)
        {
            cp = 1;
        }
        else
        {
            cp = 0;
        }
        bool bRes = (byte)cp != 0;
        Logger.Instance.WriteLine("Is first run:" + bRes.ToString());
        return (byte)((IsFirstRun && IsCreateTag) ? 1 : 0) != 0;
    }

    /// <summary>
    /// One-shot flag: returns true if a NotifyUpgrade value exists, whatever it holds, and deletes
    /// it so the next call returns false. Registry errors are logged and leave the result as
    /// computed so far, false if the read failed.
    /// </summary>
    public static bool NeedUpgradeNotify()
    {
        bool IsNeedUpgrade = false;
        RegistryKey regKey = null;
        Exception ex = null;
        regKey = Microsoft.Win32.Registry.CurrentUser;

        try
        {
            regKey = regKey.CreateSubKey("Software\\OEM\\AlririoCloud");
            int cp;
            if (regKey.GetValue("NotifyUpgrade") == null)
            {
                cp = 0;
            }
            else
            {
                cp = 1;
            }
            IsNeedUpgrade = (byte)cp != 0;
            if (true == IsNeedUpgrade)
            {
                regKey.DeleteValue("NotifyUpgrade");
            }

        }
        catch (Exception e)
        {
            ex = e;
            Logger.Instance.WriteLine("Get or set registry key " + "NotifyUpgrade" 
                + " failed (return " + IsNeedUpgrade.ToString() + ") : " + ex.ToString());
        }
        return IsNeedUpgrade;
    }

    /// <summary>
    /// True only when PWChanged reads "1"; a missing value throws on ToString and gives false.
    /// Reading does not reset the value; only SetPWChanged changes it.
    /// </summary>
    public static bool IsPWChanged()
    {
        RegistryKey regKey = null;
        byte Temp;
        String szPWChanged = null;

        regKey = Microsoft.Win32.Registry.CurrentUser;
        try
        {
            regKey = regKey.CreateSubKey("Software\\OEM\\AlririoCloud");
            szPWChanged = regKey.GetValue("PWChanged").ToString();
            if (szPWChanged == "1")
            {
                Temp = 1;
            }
            else
            {
                Temp = 0;
            }

        }
        catch (Exception)
        {
            return false;
        }
        return (Temp != 0);
    }

    /// <summary>
    /// Like IsPWChanged but for OrbePWChanged; here a missing value is checked for null first and
    /// simply reads as false.
    /// </summary>
    public static bool IsCloudNodePWChanged()
    {
        RegistryKey regKey = null;
        string szPWChanged = null;
        byte Temp;
        Exception ex = null;

        regKey = Microsoft.Win32.Registry.CurrentUser;
        try
        {
            szPWChanged = "";
            regKey = regKey.CreateSubKey("Software\\OEM\\AlririoCloud");
            if (regKey.GetValue("OrbePWChanged") != null)
                szPWChanged = regKey.GetValue("OrbePWChanged").ToString();
            if (szPWChanged == "1")
            {
                Temp = 1;
            }
            else
            {
                Temp = 0;
            }

        }
        catch (Exception e)
        {
            ex = e;
            Logger.Instance.WriteLine("IsCloudNodePWChanged, get registry failed and exception is : " + ex.Message);
            return false;
        }
        return (Temp != 0);
    }
    /// <summary>
    /// CreateSubKey runs outside the try, so a failure opening the key reaches the caller; only
    /// SetValue errors are logged. Values are stored as the strings "1" and "0" that IsPWChanged
    /// compares against.
    /// </summary>
    public static void SetPWChanged(bool changed)
    {
        RegistryKey regKey = null;
        Exception ex = null;
        regKey = Microsoft.Win32.Registry.CurrentUser;
        regKey = regKey.CreateSubKey("Software\\OEM\\AlririoCloud");
        try
        {
            if (changed == true)
            {
                regKey.SetValue("PWChanged", "1");
            }
            else
            {
                regKey.SetValue("PWChanged", "0");
            }
        }
        catch (Exception e)
        {
            ex = e;
            Logger.Instance.WriteLine("SetPWChanged, set registry failed and exception is : " + ex.Message);
        }
    }
    /// <summary>
    /// Same layout as SetPWChanged, writing OrbePWChanged, which IsCloudNodePWChanged reads.
    /// </summary>
    public static void SetCloudNodePWChanged(bool changed)
    {
        RegistryKey regKey = null;
        Exception ex = null;
        regKey = Microsoft.Win32.Registry.CurrentUser;
        regKey = regKey.CreateSubKey("Software\\OEM\\AlririoCloud");
        try
        {
            if (changed == true)
            {
                regKey.SetValue("OrbePWChanged", "1");
            }
            else
            {
                regKey.SetValue("OrbePWChanged", "0");
            }
            Logger.Instance.WriteLine("----SetCloudNodePWChanged: " + changed);
        }
        catch (Exception e)
        {
            ex = e;
            Logger.Instance.WriteLine("SetCloudNodePWChanged, set registry failed and exception is : " + ex.Message);
        }
    }

    /// <summary>
    /// Maps the brand to one of five lowercase names by upper-case substring tests; the first match
    /// wins. The machine-level Metadata Brand value is tried first: a known brand returns at once,
    /// and a non-empty unknown one returns an empty string without asking WMI. A missing key, an
    /// empty Brand or a read error falls through to the WMI Manufacturer of each computer-system
    /// instance; no match gives an empty string.
    /// </summary>
    public static String GetBrand()
    {
        RegistryKey regKey = null;
        String szBrand = null;
        Exception ex = null;
        try
        {
            regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\OEM\\Metadata", false);
            if (regKey != null)
            {
                szBrand = regKey.GetValue("Brand").ToString();
                szBrand = szBrand.ToUpper();
                if (szBrand.Contains("ALRIRIO"))
                    return "alririo";
                else if (szBrand.Contains("GATEWA"))
                    return "gateway";
                else if (szBrand.Contains("EMACHI"))
                    return "emachines";
                else if (szBrand.Contains("PACKARD BELL"))
                    return "packard bell";
                else if (szBrand.Contains("FOUNDE"))
                    return "founder";
                else if (!String.IsNullOrEmpty(szBrand))
                    return String.Empty;
            }
        }
        catch (Exception e)
        {
            ex = e;
            Logger.Instance.WriteLine("UtilFuncs::GetBrand, Exception: " + ex.Message);
        }

        if (Environment.OSVersion.Platform == PlatformID.Unix) return String.Empty; // no WMI under Mono
        ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_ComputerSystem");
        ManagementObject queryObj = new ManagementObject();
        using (ManagementObjectCollection.ManagementObjectEnumerator enumObj = searcher.Get().GetEnumerator())
        {
            while (enumObj.MoveNext())
            {
                queryObj = (ManagementObject)enumObj.Current;
                szBrand = queryObj["Manufacturer"].ToString();
                szBrand = szBrand.ToUpper();
                if (szBrand.Contains("ALRIRIO"))
                    return "alririo";
                else if (szBrand.Contains("GATEWA"))
                    return "gateway";
                else if (szBrand.Contains("EMACHI"))
                    return "emachines";
                else if (szBrand.Contains("PACKARD BELL"))
                    return "packard bell";
                else if (szBrand.Contains("FOUNDE"))
                    return "founder";
            }
        }
        return String.Empty;
    }
    /// <summary>
    /// True only for the exact name alririo, not for the other group brands.
    /// </summary>
    protected static bool IsAlririoBrand()
    {
        string szBrand = GetBrand();
        if (szBrand == "alririo")
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Indicate if  this device is Alririo Group Product(Alririo, gateway, emachine, Packard Bell, Founder).
    /// </summary>
    /// <returns></returns>
    protected static Boolean IsAlririoGroup()
    {
        // Accepts any of the five names GetBrand can return; an empty brand is logged and counts
        // as outside the group.
        String szBrand = GetBrand();
        if ((szBrand != "alririo")
            && (szBrand != "emachines")
            && (szBrand != "gateway")
            && (szBrand != "packard bell")
            && (szBrand != "founder"))
        {
            Logger.Instance.WriteLine(Logger.Category.UTILITY, "Device brand(" + szBrand + ") is NOT Alririo's brand");
            return false;
        }
        Logger.Instance.WriteLine(Logger.Category.UTILITY, "Device brand(" + szBrand + ") is Alririo's brand");
        return true;
    }

    /// <summary>
    /// Check if OS is Win8
    /// </summary>
    public static Boolean IsOSWin8()
    {
        OperatingSystem osInfo = Environment.OSVersion;
        bool IsWin8 = false;
        // Only version 6.2 exactly counts; 6.1 or 6.3 give false.
        if ((osInfo.Version.Major == 6) && (osInfo.Version.Minor == 2))
            IsWin8 = true;

        return IsWin8;
    }

    /// <summary>
    /// check the current user id is in the upgrade list file
    /// if file exists and userID not in file return true
    /// </summary>
    /// <param name="write">need write userid info</param>
    /// <returns>if userid not in the file upgrade list return true</returns>
    public static Boolean NeedUpgradeWork(Boolean write)
    {
        // Returns true only when the upgrade list file exists and does not yet contain this user's
        // UserId:<id> text. With write true, that line is appended at the same moment. A missing
        // file, a listed user or an I/O error all give false. The check is a plain substring test,
        // so for user 12 an existing line UserId:123 already counts as listed.
        string upgradeFilePath;
        bool bToUpgrade = false;

        try
        {
            upgradeFilePath = Environment.GetEnvironmentVariable("SystemDrive") + "\\oem\\UpgradedUserList";
            if (File.Exists(upgradeFilePath))
            {
                StreamWriter SW;
                string userId;
                Int64 iUserId;
                StreamReader SR = File.OpenText(upgradeFilePath);
                iUserId = (Int64)CcdManager.Instance.UserID;
                userId = "UserId:" + iUserId.ToString();
                String line = SR.ReadToEnd();
                SR.Close();
                if (false == line.Contains(userId))
                {
                    // write the userid when not open to forbid other user try to do the upgrade work.
                    if (write)
                    {
                        SW = new StreamWriter(upgradeFilePath, true);
                        SW.WriteLine(userId);
                        SW.Close();
                    }
                    bToUpgrade = true;
                }
            }
        }
        catch (Exception e)
        {
            Logger.Instance.WriteLine("Try to get and write upgrade list failed:"
                + e.ToString());
        }

        if (bToUpgrade == true)
        {
            Logger.Instance.WriteLine("User id is not in UpgradedUserList");
        }
        else
        {
            Logger.Instance.WriteLine("User id is in UpgradedUserList");   
        }
        return bToUpgrade;
    }

    /// <summary>
    /// Starts updater.exe from beside the assembly with /updater /portal and does not wait. isAdmin
    /// is 1 when the process is NOT in the Administrators role, and that value requests the runas
    /// verb, so elevation is asked for only when not already admin.
    /// </summary>
    public static void LaunchUpdater()
    {
        String szUpdaterPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                    "updater.exe");
        byte isAdmin = (byte)((!new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(
            WindowsBuiltInRole.Administrator)) ? 1 : 0);
        UtilFuncs.LaunchProcess(szUpdaterPath, "/updater /portal",
            ProcessWindowStyle.Normal, false, isAdmin != 0);
    }

    /// <summary>
    /// Returns true when the caller should exit because an update is being applied. The check runs
    /// only when EnableAutoInstall exists and is not "1"; a missing value reads as empty and is
    /// treated like auto install being on. Once its dialog returns, a required update gives true
    /// whether or not OK was pressed. Any failure is logged and gives false.
    /// </summary>
    public static bool ExitAfterCheckUpdate()
    {
        bool exit = false;
        string szEnableCheckUpdate = GetPortalRegistryKey("EnableAutoInstall");

        if (!String.IsNullOrEmpty(szEnableCheckUpdate) && (szEnableCheckUpdate != "1"))
        {

            try
            {
                int ret;
                string portalVersion;
                UpdateInfo info;
                bool hasUpdate;
                bool needForceUpdate;
                long updateType;
                DialogResult updateResult;

                // The same GUID identifies the portal for the version lookup, the updater
                // initialization and the update check.
                portalVersion = GetInstalledVersion("a5ad0b17-f34d-49be-a157-c8b3d52acd13");

                // Initialize updater
                ret = CcdManager.Instance.InitialUpdater("a5ad0b17-f34d-49be-a157-c8b3d52acd13", portalVersion);
                if (ret != 0)
                {
                    throw new System.Exception("Initialize updater failed: " + ret);
                }

                // Check update
                info = new UpdateInfo();
                ret = CcdManager.Instance.CheckUpdate("a5ad0b17-f34d-49be-a157-c8b3d52acd13", portalVersion, info, false);
                if (ret != 0)
                {
                    throw new System.Exception("Check update failed: " + ret);
                }
                // Versions are compared part by part, numerically where possible, so there is an
                // update only when the installed version is lower than the offered one.
                hasUpdate = (CompareVersionStrings(portalVersion, info.AppVersion) < 0);
                updateType = info.UpdateType;
                needForceUpdate = ((updateType & 2) != 0) || ((updateType & 8) != 0); // High priority release or firmware release
                if (hasUpdate)
                {
                    if (needForceUpdate)
                    {
                        Logger.Instance.WriteLine(Logger.Category.UTILITY, "Alririo Portal have CRITICAL update version " + info.AppVersion);
                        updateResult = MessageDialog.ShowMessage(LocalizedText.MsgCriticalUpdateMsg,
                                                        DlgIconType.warn,
                                                        MsgBoxBtnType.OK);
                        if (updateResult == DialogResult.OK)
                        {
                            UtilFuncs.LaunchUpdater();
                        }
                        exit = true;
                    }
                    else
                    {
                        Logger.Instance.WriteLine(Logger.Category.UTILITY, "Alririo Portal have OPTIONAL update version " + info.AppVersion);
                        // An optional update is offered only when IsOldSkipVersion returns true
                        // for it; OK starts the updater and sets exit, while Cancel passes the
                        // version to SetSkipVersion.
                        if (UtilFuncs.IsOldSkipVersion(info.AppVersion))
                        {
                            updateResult = MessageDialog.ShowMessage(LocalizedText.MsgNormalUpdateMsg,
                                                            DlgIconType.info,
                                                            MsgBoxBtnType.OKCancel);
                            if (updateResult == DialogResult.OK)
                            {
                                UtilFuncs.LaunchUpdater();
                                exit = true;
                            }
                            else if (updateResult == DialogResult.Cancel)
                            {
                                UtilFuncs.SetSkipVersion(info.AppVersion);
                            }
                        }
                    }
                }
                else
                {
                    Logger.Instance.WriteLine(Logger.Category.UTILITY, "Alririo Portal have NO update version");
                }

            }
            catch (System.Exception ex)
            {
                Logger.Instance.WriteLine(Logger.Category.ERR, "Check update for Alririo Portal failed: " + ex.ToString());
            }

            return exit;
        }
        else
        {
            Logger.Instance.WriteLine(Logger.Category.UTILITY, "Skip check update cause auto install is enabled");
            return false;
        }
    }

    /// <summary>
    /// Compares dot-separated versions part by part: numerically when both parts parse as long, and
    /// by ordinal text order otherwise; the shorter version is padded with "0". Examples: "1.2" vs
    /// "1.10" is negative because 2 &lt; 10, and "1.2" vs "1.2.0" is 0. "1.2a" vs "1.2b" uses text
    /// order. Only the sign of the result matters, since ordinal comparison can return any size.
    /// </summary>
    public static int CompareVersionStrings(string a, string b)
    {
        string[] pa = a.Split('.');
        string[] pb = b.Split('.');
        for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
        {
            string sa = i < pa.Length ? pa[i] : "0";
            string sb = i < pb.Length ? pb[i] : "0";
            long na, nb;
            int c = (long.TryParse(sa, out na) && long.TryParse(sb, out nb)) ? na.CompareTo(nb) : string.CompareOrdinal(sa, sb);
            if (c != 0)
                return c;
        }
        return 0;
    }

    /// <summary>
    /// Stops ccd through the monitor service unless an updater process from the install path is
    /// running. It then takes down the SDD and the virtual drive, closes the logger, and always
    /// ends the process with exit code 0, even if an earlier step threw.
    /// </summary>
    public static void ExitProgram()
    {
        try
        {
            Process[] processArray = UtilFuncs.GetProcessesByName("updater");
            bool needStopCcd = true;
            for (int i = 0; i < processArray.Length; i++)
            {
                // StartsWith here is case-sensitive, so the process path must match the install
                // path in case.
                if (UtilFuncs.ProgramPath(processArray[i]).StartsWith(UtilFuncs.GetInstallPath()))
                {
                    needStopCcd = false;
                    break;
                }
            }
            if (needStopCcd)
            {
                UtilFuncs.OperateCcdbyService(CCDMonSrv.REQTYPE.STOP, "main");
            }
 
            CCloudNodeWizard_Panel.BringDownSDD();
            CCloudNodeWizard_Panel.BringDownVirtualDrive();
            Logger.Instance.Quit();
        }
        catch (System.Exception ex)
        {
            Logger.Instance.WriteLine(Logger.Category.ERR, "Exit program failed: " + ex.ToString());
        }
        Environment.Exit(0);
    }

    /// <summary>
    /// Runs RC4Engine with key over the text; Decrypt below runs the same engine the other way with
    /// the same key.
    /// </summary>
    public static string Encrypt(string plainText, string key)
    {
        RC4Engine obj = new RC4Engine();
        obj.EncryptionKey = key;
        obj.InClearText = plainText;
        obj.Encrypt(true);
        return obj.CryptedText;
    }

    public static string Decrypt(string cipherText, string key)
    {
        RC4Engine obj = new RC4Engine();
        obj.EncryptionKey = key;
        obj.CryptedText = cipherText;
        obj.Decrypt();
        return obj.InClearText;
    }

    /// <summary>
    /// Hashes the UTF-8 bytes of input and writes each byte as two lowercase hex digits, 32
    /// characters in all; e.g. "abc" gives 900150983cd24fb0d6963f7d28e17f72. A null input throws.
    /// </summary>
    public static string GetMd5Hash(MD5 md5, string input)
    {
        int i;
        byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(input));

        StringBuilder sBuilder = new StringBuilder();
        for (i = 0; i < data.Length; i++)
        {
            sBuilder.Append(data[i].ToString("x2"));
        }

        return sBuilder.ToString();
    }

    /// <summary>
    /// True when Word, Excel or PowerPoint is supported at 11.0, 12.0, 14.0 or 15.0, or when
    /// IsOfficeStarterOrHomeStudent returns 2 for any of them. The &amp;&amp; chain stops at the
    /// first supported result, so later checks are skipped. Only the false outcome is logged.
    /// </summary>
    public static bool IsOfficeVersionSupport()
    {
        int cp;
        if(false == IsOfficeVersionSupport("WORD", "11.0") &&
            false == IsOfficeVersionSupport("WORD", "12.0") &&
            false == IsOfficeVersionSupport("WORD", "14.0") &&
            false == IsOfficeVersionSupport("WORD", "15.0") &&
            false == IsOfficeVersionSupport("EXCEL", "11.0") &&
            false == IsOfficeVersionSupport("EXCEL", "12.0") &&
            false == IsOfficeVersionSupport("EXCEL", "14.0") &&
            false == IsOfficeVersionSupport("EXCEL", "15.0") &&
            false == IsOfficeVersionSupport("POWERPOINT", "11.0") &&
            false == IsOfficeVersionSupport("POWERPOINT", "12.0") &&
            false == IsOfficeVersionSupport("POWERPOINT", "14.0") &&
            false == IsOfficeVersionSupport("POWERPOINT", "15.0") &&

            2 != IsOfficeStarterOrHomeStudent("WORD") &&
             2 != IsOfficeStarterOrHomeStudent("EXCEL") &&
              2 != IsOfficeStarterOrHomeStudent("POWERPOINT"))
        {
            cp = 0;
        }
        else
        {
            cp = 1;
        }
        var bRes = (byte)cp != 0;
        //write the log
        if (false == bRes)
        {
            Logger.Instance.WriteLine(Logger.Category.UTILITY, "Microsoft Office does NOT support Alririo Docs Synchronization");
        }
        return bRes;
    }

    /// <summary>
    /// Asks IsRegistryAddInEnabled about this app's add-in key under several roots and requires
    /// every answer to be true. Insert(8, ...) puts Wow6432Node right after the 8-character
    /// Software prefix, e.g. Software\Wow6432Node\Microsoft\Office\Word\Addins\AlririoWordAddIn. On
    /// 64-bit three checks must pass, one of them on the key name with 64 appended; otherwise two.
    /// An app name outside the three leaves str empty, and Insert throws.
    /// </summary>
    public static unsafe bool IsAddInEnabled(string app, OperationEnum operation)
    {
        string str = string.Empty;
        if (app == "WORD")
        {
            str = @"Software\Microsoft\Office\Word\Addins\AlririoWordAddIn";
        }
        else if (app == "EXCEL")
        {
            str = @"Software\Microsoft\Office\Excel\Addins\AlririoExcelAddIn";
        }
        else if (app == "POWERPOINT")
        {
            str = @"Software\Microsoft\Office\PowerPoint\Addins\AlririoPowerPointAddIn";
        }
        string str3 = str.Insert(8, @"\Wow6432Node");
        if (Is64bit())
        {
            bool flag = IsRegistryAddInEnabled(-2147483646, true, str3, operation);
            bool flag2 = IsRegistryAddInEnabled(-2147483647, false, str, operation);
            bool flag3 = IsRegistryAddInEnabled(-2147483647, false, str + "64", operation);
            int cp;
            if (flag && flag2 && flag3)
            {
                cp = 1;
            }
            else
            {
                cp = 0;
            }
            var result = (byte)cp != 0;
            return result;
        }
        else
        {
            bool flag4 = IsRegistryAddInEnabled(-2147483646, false, str, operation);
            bool flag5 = IsRegistryAddInEnabled(-2147483647, false, str, operation);
            int cp;
            if (flag4 && flag5)
            {
                cp = 1;
            }
            else
            {
                cp = 0;
            }
            var result = (byte)cp != 0;
            return result;
        }

    }

    /// <summary>
    /// Returns true without checking any add-in when no supported Office version is found;
    /// otherwise all three apps must pass.
    /// </summary>
    public static bool IsAddInEnabled(OperationEnum operation)
    {
        if (false == IsOfficeVersionSupport())
        {
            return true;
        }
        bool wordEnabled = IsAddInEnabled("WORD", operation);
        bool excelEnabled = IsAddInEnabled("EXCEL", operation);
        bool powerPointEnabled = IsAddInEnabled("POWERPOINT", operation);
        int cp;
        if (wordEnabled && excelEnabled && powerPointEnabled)
        {
            cp = 1;
        }
        else
        {
            cp = 0;
        }
        var result = (byte)cp != 0;
        return result;
    }

    /// <summary>
    /// Compares each lower-cased process name with winword, powerpnt and excel, and returns at the
    /// first match.
    /// </summary>
    public static bool IsOfficeRunning()
    {
        Process[] processes = Process.GetProcesses();
        int i;
        string szWord = "winword";
        string szPowerPoint = "powerpnt";
        string szExcel = "excel";
        for (i = 0; i < processes.Length; i++)
        {
            Process process = processes[i];
            if ((process.ProcessName.ToLower() == szWord) || (process.ProcessName.ToLower() == szPowerPoint) ||
                (process.ProcessName.ToLower() == szExcel))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Use mutex to detect if Alririo Portal is running
    /// </summary>
    /// <param name="mutexName"></param>
    /// <returns></returns>
    public static unsafe bool CheckFAQIsRunning(string mutexName)
    {
        // Creates the named mutex and returns true only when the handle is non-null and
        // GetLastError returns 0xb7 straight after the call.
        IntPtr ptr = Marshal.StringToHGlobalUni(mutexName);
        char* namePtr = (char*)ptr.ToPointer();
        if ((Module1.CreateMutexW(null, 1, namePtr) != null) && (0xb7 == Module1.GetLastError()))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// My Music\AlririoCloud\ with a trailing backslash; it is not created here, so if it is
    /// missing, PSNTagFile's copy fails and is logged.
    /// </summary>
    public static string GetMetroSettingsFolder()
    {
        return Environment.GetFolderPath(System.Environment.SpecialFolder.MyMusic) + "\\AlririoCloud\\";  
    }

    public static string GetMetroPackagesFolder()
    {
        return Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Packages\\";
    }

    /// <summary>
    /// Starts ClearfiPreferencePage.exe with -cleanlocal directly, without the migration-state
    /// check that LaunchClearfiPreferencePage applies; a Start failure reaches the caller.
    /// </summary>
    public static void CleanMetadata()
    {

        string szMainExePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                    + "\\ClearfiPreferencePage.exe";
        string arg = "-cleanlocal";
        Process.Start(szMainExePath, arg);
        Logger.Instance.WriteLine(Logger.Category.UTILITY, "Launch ClearfiPreferencePage.exe with "
                   + arg + " to clean metadata");
    }

    /// <summary>  
    /// Check if network is connected (by Microsoft NCSI-Network Connectivity Status Indicator.)  
    /// </summary>  
    /// <returns></returns>  
    public static bool IsNetworkConnect()
    {
        // Fetches a small text file from the public connectivity-check service over plain HTTP and
        // returns true only if the body contains the expected marker text. The request is
        // synchronous, so the caller can block for up to the default HttpWebRequest timeout of 100
        // seconds. Any failure is logged and gives false.
        try
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://www.msftncsi.com/ncsi.txt");
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            Stream stream = res.GetResponseStream();
            StreamReader sr = new StreamReader(stream);
            string html = sr.ReadToEnd();
            sr.Close();
            stream.Close();
            res.Close();
            if (html.IndexOf("Microsoft NCSI") != -1)
            {
                Logger.Instance.WriteLine("Network status is good.");
                return true;
            }
            Logger.Instance.WriteLine("Network status is bad.");
            return false;

        }
        catch (Exception e)
        {
            Logger.Instance.WriteLine(e.ToString());
            return false;
        }
    }

    public static bool IsAlririoPhotoRunning()
    {
        // This and the next three checks are true when at least one process has the given name,
        // which is matched without the .exe extension.
        return Process.GetProcessesByName("AlririoPhoto").Length > 0;
    }

    public static bool IsAlririoMediaRunning()
    {
        return Process.GetProcessesByName("AlririoMedia").Length > 0;
    }

    public static bool IsAlririoDocsRunning()
    {
        return Process.GetProcessesByName("AlririoCloud Docs").Length > 0;
    }

    public static bool IsAlririoRemoteFilesRunning()
    {
        return Process.GetProcessesByName("RemoteFilesService").Length > 0;
    }

    /// <summary>
    /// True when LoadBehavior is exactly 3 in the machine-level add-in key, looked up in the native
    /// view first and under Wow6432Node only if that key is missing. The value is unboxed as int,
    /// so a missing or non-DWORD value throws and reads as false. An app name outside the three
    /// finds no key and also reads as false.
    /// </summary>
    public static bool IsAddIn2003Enabled(string app)
    {
        bool bEnabled;
        RegistryKey regkey = null;
        RegistryKey subkey = null;

        try
        {
            regkey = Microsoft.Win32.Registry.LocalMachine;
            if (app == "WORD")
            {
                subkey = regkey.OpenSubKey("Software\\" + "Microsoft\\Office\\Word\\Addins\\WordAddIn2003");
            }
            else if (app == "EXCEL")
            {
                subkey = regkey.OpenSubKey("Software\\" + "Microsoft\\Office\\Excel\\Addins\\ExcelAddIn2003");
            }
            else if (app == "POWERPOINT")
            {
                subkey = regkey.OpenSubKey("Software\\" + "Microsoft\\Office\\PowerPoint\\Addins\\PowerPointAddIn2003");
            }
            if (subkey != null)
            {
                bEnabled = (int)subkey.GetValue("LoadBehavior") == 3;
            }
            else
            {
                if (app == "WORD")
                {
                    subkey = regkey.OpenSubKey("Software\\Wow6432Node\\" + "Microsoft\\Office\\Word\\Addins\\WordAddIn2003");
                }
                else if (app == "EXCEL")
                {
                    subkey = regkey.OpenSubKey("Software\\Wow6432Node\\" + "Microsoft\\Office\\Excel\\Addins\\ExcelAddIn2003");
                }
                else if (app == "POWERPOINT")
                {
                    subkey = regkey.OpenSubKey("Software\\Wow6432Node\\" + "Microsoft\\Office\\PowerPoint\\Addins\\PowerPointAddIn2003");
                }
                if (subkey != null)
                {
                    bEnabled = (int)subkey.GetValue("LoadBehavior") == 3;
                }
                else
                {
                    bEnabled = false;
                }
            }
        }
        catch (Exception)
        {
            bEnabled = false;
        }

        Logger.Instance.WriteLine("Is 11.0 " + app + " addin enable:" + bEnabled.ToString());

        return bEnabled;
    }
    /// <summary>
    /// Lists discovered devices in one of two modes. With configured false it returns every device
    /// whose configurable bit is set. With configured true it needs a login and returns devices the
    /// account already knows. A non-configurable device qualifies if its ID is registered; a
    /// configurable one also needs a non-zero ID and HasCloudNode already true. No device list
    /// gives an empty list, and any exception gives null.
    /// </summary>
    public static List<LocalDeviceDiscovery.LocalDeviceInfo> GetCloudNode(bool configured)
    {

        int i;
        List<LocalDeviceDiscovery.LocalDeviceInfo> myoutlist;
        LocalDeviceDiscovery.LocalDeviceInfo info;
        List<LocalDeviceDiscovery.LocalDeviceInfo> NonAlririoOrbeConfiguredList;
        List<LocalDeviceDiscovery.LocalDeviceInfo> AlririoOrbeUnconfiguredList;
        long DeviceId;
        try
        {
            NonAlririoOrbeConfiguredList = new List<LocalDeviceDiscovery.LocalDeviceInfo>();
            AlririoOrbeUnconfiguredList = new List<LocalDeviceDiscovery.LocalDeviceInfo>();

            IEnumerable<LocalDeviceDiscovery.LocalDeviceInfo> devices = UtilFuncs.CloudNodeInstance.GetDeviceList();
            if (devices == null)
            {
                Logger.Instance.WriteLine("No orbe device");
                return NonAlririoOrbeConfiguredList;
            }
            List<LocalDeviceDiscovery.LocalDeviceInfo> Devicelist = new List<LocalDeviceDiscovery.LocalDeviceInfo>(devices);

            if (CcdManager.Instance.IsLoggedIn == false && configured == true)
            {
                return AlririoOrbeUnconfiguredList;
            }

            for (i = 0; i < Devicelist.Count; i++)
            {
                // DeviceID is cast to long here and to int when checked, so only its low 32 bits
                // are compared with the account's devices.
                DeviceId = (long)Devicelist[i].DeviceID;
                info = Devicelist[i];
                if (UtilFuncs.IsCloudNodeConfiurable(info))
                {
                    if (configured)
                    {
                        // IsCloudeNodeConfigured sets HasCloudNode on a match, so an earlier
                        // registered non-configurable device can make later configurable ones in
                        // the same list eligible.
                        if (DeviceId != 0 && CcdManager.Instance.HasCloudNode && UtilFuncs.IsCloudeNodeConfigured((int)DeviceId))
                        {
                            AlririoOrbeUnconfiguredList.Add(Devicelist[i]);

                            Logger.Instance.WriteLine("Discover user's " + "Un-configured orbe device :" + info.UUID);
                        }
                    }
                    else
                    {
                        NonAlririoOrbeConfiguredList.Add(Devicelist[i]);
                        Logger.Instance.WriteLine("Discover " + "Un-configured orbe device :" + info.UUID);
                    }
                }
                else if (configured && UtilFuncs.IsCloudeNodeConfigured((int)DeviceId))
                {
                    AlririoOrbeUnconfiguredList.Add(Devicelist[i]);

                    Logger.Instance.WriteLine("Discover " + "Configured orbe device :" + info.UUID);
                }
            }

            // In configured mode the method returns the list named for unconfigured devices, which
            // holds the devices matched above.
            if (configured == true)
                myoutlist = AlririoOrbeUnconfiguredList;
            else
                myoutlist = NonAlririoOrbeConfiguredList;

            return myoutlist;

        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Indicate if the given cloudNode's ID is registered in CCDB
    /// </summary>
    /// <param name="id"> cloudNode's ID </param>
    /// <returns></returns>
    public static bool IsCloudeNodeConfigured(int id)
    {
        // False when logged out or for ID 0. Otherwise it scans the account's devices and, on a
        // match, also sets HasCloudNode to true; it never sets HasCloudNode back to false.
        int i;
        bool isConfigured = false;
        if (!CcdManager.Instance.IsLoggedIn)
            return false;
        if (id == 0)
        {
            return false;
        }
        for (i = 0; i < CcdManager.Instance.NumDevices; i++)
        {
            if (id == (int)CcdManager.Instance.GetDeviceID(i))
            {
                isConfigured = true;
                CcdManager.Instance.HasCloudNode = true;
                break;
            }
        }
        return isConfigured;
    }

    public static Boolean AllowNonAlririoOrbeFlow()
    {
        // Currently, we don't restrict orbe model as acergroup ('alririo','gateway','emachines','packard bell','founder').
        return true;
    }

    /// <summary>
    /// True when any WLAN adapter reports NOT_IMPLEMENT_API with an error_value of 2; LAN adapters
    /// are not checked.
    /// </summary>
    public static Boolean IsIoacAspEqualTwo()
    {
        Boolean IsAspEqualTwo = false;
        IOACErrorCode wcICE = new IOACErrorCode();
        List<IOACAdapter> WLanErrorCode = wcICE.GetErrorCode(ADAPTER_TYPE.WLAN);

        foreach (IOACAdapter ie in WLanErrorCode)
        {
            if ((ie.error_code == ERROR_CODE.NOT_IMPLEMENT_API) && (ie.error_value == 2))
            {
                IsAspEqualTwo = true;
                break;
            }
        }

        return IsAspEqualTwo;
    }

    /// <summary>
    /// Read a setting of the current user from the .ini file
    /// </summary>
    /// <param name="keyName"></param>
    /// <returns></returns> 
    protected static Boolean ReadIniSettings(string keyName)
    {
        // Reads Settings/<keyName>_<user name> from RaldaVelInfo.ini with "False" as the default
        // and a 100-character buffer. Convert.ToBoolean accepts True or False in any case, so a
        // missing entry is false, but other text such as "1" throws FormatException to the caller.
        String szPath;
        StringBuilder stb = new StringBuilder(100);
        szPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\";
        if (false == Directory.Exists(szPath))
            Directory.CreateDirectory(szPath);
        String sPath = szPath + "RaldaVelInfo.ini";

        Module1.GetPrivateProfileString("Settings", keyName + "_" + CcdManager.Instance.UserName, "False", stb, 100, sPath);

        return (Convert.ToBoolean(stb.ToString()));
    }

    /// <summary>
    /// Write a setting of the current user to the .ini file
    /// </summary>
    /// <param name="keyName"></param>
    /// <param name="keyValue"></param>
    protected static void WriteIniFileString(string keyName, string keyValue)
    {
        // Writes the same Settings/<keyName>_<user name> entry; the property setters pass
        // bool.ToString text, which ReadIniSettings parses back.
        String szPath;
        szPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\";
        if (false == Directory.Exists(szPath))
            Directory.CreateDirectory(szPath);
        String sPath = szPath + "RaldaVelInfo.ini";

        Module1.WritePrivateProfileStringW("Settings", keyName + "_" + CcdManager.Instance.UserName, keyValue, sPath);
    }

    /// <summary>
    /// Counts launches in LaunchTimes and says whether to show the reminder. The first call creates
    /// the counter as 1 and returns false. Each later call stores n+1 and, for n of 1 or more,
    /// returns true unless DontRemindMeAgain holds something other than 0; a missing value is
    /// created as 0. Example: the first launch gives false; the second reads 1, stores 2 and gives
    /// true. Any registry error gives false.
    /// </summary>
    public static Boolean ShouldShowDRMA()
    {
        RegistryKey regkey = null;
        Object times = null;
        Object obj = null;
        int iTimes;
        Exception ex = null;
        try
        {
            regkey = Microsoft.Win32.Registry.CurrentUser;
            regkey = regkey.CreateSubKey("SOFTWARE\\OEM\\AlririoCloud", RegistryKeyPermissionCheck.ReadWriteSubTree);
            // If the key under SOFTWARE cannot be created, the same path with Wow6432Node is tried
            // under the current user.
            if (regkey == null)
            {
                regkey = Microsoft.Win32.Registry.CurrentUser;
                regkey = regkey.CreateSubKey("SOFTWARE\\Wow6432Node\\OEM\\AlririoCloud", RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            times = regkey.GetValue("LaunchTimes");
            if (times == null)
            {
                regkey.SetValue("LaunchTimes", 1);
                return false;
            }
            iTimes = Convert.ToInt32(times);
            regkey.SetValue("LaunchTimes", (iTimes + 1));
            if (iTimes < 1)
            {
                return false;
            }
            obj = regkey.GetValue("DontRemindMeAgain");
            if (obj == null)
            {
                regkey.SetValue("DontRemindMeAgain", 0);
                return true;
            }
            else
            {
                // The value may be the integer 0 written above or the string written by
                // SetDRMAChecked; both print as "0".
                if (obj.ToString() == "0")
                {
                    return true;
                }
                return false;
            }
        }
        catch (Exception e)
        {
            ex = e;
            Logger.Instance.WriteLine("It should show DRMA exception : " + ex.ToString());
            return false;
        }
    }

    /// <summary>
    /// Stores the choice as the string "1" or "0"; ShouldShowDRMA treats anything but "0" as do not
    /// remind.
    /// </summary>
    public static void SetDRMAChecked(bool check)
    {
        RegistryKey regkey = null;
        String szValue;
        Exception ex = null;
        Object obj = null;
        try
        {
            regkey = Microsoft.Win32.Registry.CurrentUser;
            regkey = regkey.CreateSubKey("SOFTWARE\\OEM\\AlririoCloud", RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (regkey == null)
            {
                regkey = Microsoft.Win32.Registry.CurrentUser;
                regkey = regkey.CreateSubKey("SOFTWARE\\Wow6432Node\\OEM\\AlririoCloud", RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            obj = regkey.GetValue("DontRemindMeAgain");
            if (true == check)
                szValue = "1";
            else
                szValue = "0";
            regkey.SetValue("DontRemindMeAgain", szValue);
        }
        catch (Exception e)
        {
            ex = e;
            Logger.Instance.WriteLine("Set registry " + "DontRemindMeAgain" + " exception : " + ex.ToString());
        }
    }

    /// <summary>
    /// Runs AlririoCloudTaskScheduler.exe from the assembly's folder, hidden, and waits for it. It
    /// either creates the AlririoCloud task for pellelia.exe in the install path or deletes that
    /// task. Failures are only logged.
    /// </summary>
    public static void OperateTaskSchedule(Boolean add)
    {
        string taskSchedulerPath;
        string cmdArgs = null;
        string szMainExe, runExeArg;
        Exception ex = null;
        try
        {
            taskSchedulerPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                                       + "\\" + "AlririoCloudTaskScheduler.exe";
            szMainExe = UtilFuncs.GetInstallPath() + "pellelia.exe";
            cmdArgs = String.Empty;
            if (add)
            {
                runExeArg = "\"";
                // Gives: \create AlririoCloud "<exe>" "<exe>", with the install path taken from
                // GetInstallPath.
                cmdArgs = "\\create" + " " + "AlririoCloud" + " " + runExeArg + szMainExe
                    + "\"" + " " + "\"" + szMainExe + runExeArg;
            }
            else
            {
                cmdArgs = "\\delete" + " " + "AlririoCloud";
            }
            UtilFuncs.LaunchProcess(taskSchedulerPath, cmdArgs, ProcessWindowStyle.Hidden, true, false);
        }
        catch (Exception e)
        {
            ex = e;
            Logger.Instance.WriteLine("Operate Task Schedule exception : " + ex.ToString());
        }
    }

    /// <summary>
    /// Uses NotifyIOAC as a marker and returns true if it already existed. With create true, a
    /// missing marker is created as 1 and false is returned; an existing one is kept. With create
    /// false, an existing marker is deleted and true is returned. Example: two calls with create
    /// true return false, then true.
    /// </summary>
    public static Boolean IsNotifyUserIoacSupport(Boolean create)
    {
        RegistryKey regkey;
        Boolean notifyed;
        string szValue = null;
        regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\OEM\\AlririoCloud");
        if (regkey != null)
        {
            try
            {
                szValue = regkey.GetValue("NotifyIOAC").ToString();
                if (!create)
                {
                    regkey.DeleteValue("NotifyIOAC");
                }
                notifyed = true;

            }
            catch (Exception)
            {
                if (create)
                {
                    regkey.SetValue("NotifyIOAC", 1);
                }
                notifyed = false;
            }
            return notifyed;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// When the Aonfs driver is in memory, a reboot is needed if its service key or DisplayName
    /// value is missing, or if reading them throws; a present DisplayName means no reboot. When the
    /// driver is not in memory the answer is false without reading the registry.
    /// </summary>
    public static Boolean NeedRebootForVD()
    {
        byte Temp;
        RegistryKey regkey = null;
        Exception ex = null;
        Logger.Instance.WriteLine("----NeedRebootForVD: start");
        if (UtilFuncs.AonfsDriverInMemory())
        {
            try
            {
                regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\" + "Aonfs", false);
                if (regkey != null)
                {
                    Logger.Instance.WriteLine("----NeedRebootForVD: key found");
                    if (regkey.GetValue("DisplayName") != null)
                    {
                        Logger.Instance.WriteLine("----NeedRebootForVD: value found");
                        Logger.Instance.WriteLine("----NeedRebootForVD: X");
                        Temp = 0;
                    }
                    else
                    {
                        Logger.Instance.WriteLine("----NeedRebootForVD: value not found");
                        Logger.Instance.WriteLine("----NeedRebootForVD: O");
                        Temp = 1;
                    }
                }
                else
                {
                    Logger.Instance.WriteLine("----NeedRebootForVD: key not found");
                    Logger.Instance.WriteLine("----NeedRebootForVD: O");
                    Temp = 1;
                }
            }
            catch (Exception e)
            {
                ex = e;
                Logger.Instance.WriteLine("----Exception occurred in detecting driver for virtual drive, ex: " + ex.Message);
                Logger.Instance.WriteLine("----NeedRebootForVD: O");
                return true;
            }
            return (Temp != 0);
        }
        else
        {
            Logger.Instance.WriteLine("----NeedRebootForVD: X");
            return false;
        }
    }

    /// <summary>
    /// Password security
    /// </summary>
    public static Image GetPasswordStrengthColor(string password)
    {
        // Picks one of three strength images. Null, empty or fewer than 8 characters gives level
        // 1. 8 or more gives level 3 when there is both an ASCII digit and an ASCII upper-case
        // letter, and level 2 otherwise. Examples: "Ab1" is level 1, "abcdefgh" level 2,
        // "Abcdefg1" level 3.
        if (!string.IsNullOrEmpty(password) && password.Length >= 8)
        {
            System.Text.RegularExpressions.Regex r1 = new System.Text.RegularExpressions.Regex(@"[0-9]");//Number
            System.Text.RegularExpressions.Regex r2 = new System.Text.RegularExpressions.Regex(@"[A-Z]");//UpperCase
            if (r1.IsMatch(password) && r2.IsMatch(password))
            {
                 return ImageResourceManager.GetImage("ic_psw_3");
            }
            else
            {
                return ImageResourceManager.GetImage("ic_psw_2");
            }
        }
        else
        {
            return ImageResourceManager.GetImage("ic_psw_1");
        }
    }

    /// <summary>
    /// Returns true without registering when IsAllowRegisterCCDB returns false, and false when the
    /// product is already registered. Otherwise it returns the outcome of the Core registration and
    /// creates the success tag file on success. Exceptions are logged and give false. The two early
    /// returns skip the final result log.
    /// </summary>
    public static bool RegisterProduct(string email, string password)
    {
        bool bRes = true;
        Exception ex = null;
        try
        {
            bRes = false;
            if (false == UtilFuncs.IsAllowRegisterCCDB())
            {
                bRes = true;
                Logger.Instance.WriteLine(Logger.Category.UTILITY, "Register Product - Skip. The lab is for test");
                return true;
            }
            if (UtilFuncs.IsProductRegistered())
            {
                return false;
            }
            Core core = new Core();
            core.Email = email;
            core.Password = password;
            bRes = core.Register(Core.RegisterType.CcdbRegister);

            if (bRes == true)
            {
                File.Create(CommDef._RegisterSuccessFile);
                Logger.Instance.WriteLine(Logger.Category.UTILITY, "Register Product - Success. Create product tag file");
            }
            else
            {
                int ret = core.RegistrationResult.Code;
                Logger.Instance.WriteLine(Logger.Category.UTILITY, "Register Product - Fail. Error : " + ret);
            }
        }
        catch (Exception e)
        {
            ex = e;
            Logger.Instance.WriteLine(Logger.Category.ERR, "Register Product - Exception : " + ex.ToString());
        }
        string sResult;
        if (true == bRes)
            sResult = "Success";
        else
            sResult = "Fail";
        Logger.Instance.WriteLine(Logger.Category.UTILITY, "Register Product - Result : " + sResult);
        return bRes;
    }

    /// <summary>
    /// Divides by 1024 at each step and rounds to one decimal from KB upward, e.g. 512 gives "512
    /// bytes", 1536 gives "1.5 KB" and 1048576 gives "1 MB". Sizes beyond the TB step stay in TB,
    /// and the number text uses the current culture's decimal separator.
    /// </summary>
    public static string SizeToString(double size)
    {
        if (size < 1024)
            return size + " bytes";
        //KB
        size = size / 1024;
        if (size < 1024)
            return Math.Round(size, 1) + " KB";
        //MB
        size = size / 1024;
        if (size < 1024)
            return Math.Round(size, 1) + " MB";
        //GB
        size = size / 1024;
        if (size < 1024)
            return Math.Round(size, 1) + " GB";
        //TB
        size = size / 1024;
        return Math.Round(size, 1) + " TB";
    }
	
}
