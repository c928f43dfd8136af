/*
 * Plain data classes hold the contents of a response. PHPResponse carries a type, a return code,
 * an error string and an IPCData payload. IPCData in turn nests software versions, Ethernet and
 * Wi-Fi Connection records with their WifiSetting, Wi-Fi scan results and event logs. Flags are
 * stored as short fields, each with a bool accessor that treats only the value 1 as true.
 */
using System;
using System.Collections.Generic;

public class SoftwareVersion
{
    public short type;
    public string name;
    public string version;
}

public class WifiSetting
{
    public string essid;
    public short auth_mode;
    public short encryp_type;
    public string password;
    public short quality;
};

public class EventData 
{
    public string type;
    public string time;
    public string status;
};

public class Connection
{
    public short connection_type;
    public short is_static_ip;
    public string ip_address;
    public string mask;
    public string gateway;
    public string dns;
    public short is_internet_connected;
    /// <summary>
    /// Only exactly 1 counts as connected; 0, 2 or -1 all give false.
    /// </summary>
    public bool isInternetConnected() { return (is_internet_connected.Equals(1)) ? true : false; }
    public WifiSetting wifi_setting;
};

public class IPCData
{
    public List<SoftwareVersion> software_version;
    public short software_version_size;
    public Connection eth_connection;
    public Connection wifi_connection;
    public short is_internet_connected;
    public bool isInternetConnected() { return (is_internet_connected.Equals(1)) ? true : false; }
    public short is_cloud_pc;
    public bool isCloudPc() { return (is_cloud_pc.Equals(1)) ? true : false; }
    public short is_sign_in;
    public bool isSignIn() { return (is_sign_in.Equals(1)) ? true : false; }
    public string device_name;
    public string alririo_id;
    public string password;
    public List<WifiSetting> wifi_scan_result;
    public short wifi_scan_result_size;
    public short is_ethernet_link_up;
    public bool isEthernetLinkUp() { return (is_ethernet_link_up.Equals(1)) ? true : false; }
    /// <summary>
    /// Typed as System.Enum, so any enum value fits here and readers must cast to the concrete enum
    /// to use it.
    /// </summary>
    public Enum setup_wizard_state;
    public short is_init_success;
    public bool isInitSuccess() { return (is_init_success.Equals(1)) ? true : false; }
    public short power_saving_mode;
    public bool powerSavingMode() { return (power_saving_mode.Equals(1)) ? true : false; }
    public List<EventData> event_logs;
    public short event_logs_size;
    public string ccd_error;
};

public class PHPResponse
{
    public short type;
    public short return_code;
    /// <summary>
    /// Each status check compares return_code with one PHP_RESPONSE_CODE member cast to short. A
    /// code that matches no member leaves all four checks false.
    /// </summary>
    public bool succeeded() { return (return_code.Equals((short)PHP_RESPONSE_CODE.PHP_RESPONSE_SUCCESS)) ? true : false ; }
    public bool failed() { return (return_code.Equals((short)PHP_RESPONSE_CODE.PHP_RESPONSE_FAIL)) ? true : false; }
    public bool timedOut() { return (return_code.Equals((short)PHP_RESPONSE_CODE.PHP_RESPONSE_TIMEOUT)) ? true : false; }
    /// <summary>
    /// Groups four codes as errors. Timeout and plain failure are reported only by their own
    /// checks, so a timed-out response returns false here.
    /// </summary>
    public bool errorOccured() { return ( return_code.Equals((short)PHP_RESPONSE_CODE.PHP_RESPONSE_OVERRIDE) ||
                                          return_code.Equals((short)PHP_RESPONSE_CODE.PHP_RESPONSE_SYSTEM_ERROR) ||
                                          return_code.Equals((short)PHP_RESPONSE_CODE.PHP_RESPONSE_JSON_ERROR) ||
                                          return_code.Equals((short)PHP_RESPONSE_CODE.PHP_RESPONSE_UNDEFINE)) ?
                                          true : false; }
    public IPCData data;
    public string error;
}
