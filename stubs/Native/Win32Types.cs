// Stands in for the Windows SDK's native structs, handles and COM interfaces that Module1 reaches
// only through pointers (windef.h, winbase.h, winnt.h, oaidl.h, netlistmgr.h...). Opaque.

public partial struct HDC__ { }
public partial struct HINSTANCE__ { }
public partial struct HKEY__ { }
public partial struct HRSRC__ { }
public partial struct HWND__ { }
public partial struct IConnectionPoint { }
public partial struct IConnectionPointContainer { }
public partial struct INetwork { }
public partial struct INetworkConnectionEvents { }
public partial struct INetworkEvents { }
public partial struct INetworkListManager { }
public partial struct INetworkListManagerEvents { }
public partial struct IRegistrarBase { }
public partial struct IUnknown { }
public partial struct _AppBarData { }
public partial struct _BLENDFUNCTION { }
public partial struct _EXCEPTION_POINTERS { }
public partial struct _FILETIME { }
public partial struct _GUID { }
public partial struct _LUID { }
public partial struct _RTL_CRITICAL_SECTION { }
public partial struct _SECURITY_ATTRIBUTES { }
public partial struct _TIME_DYNAMIC_ZONE_INFORMATION { }
public partial struct _TOKEN_PRIVILEGES { }
public partial struct _ULARGE_INTEGER { }
public partial struct _WTS_PROCESS_INFOW { }
public partial struct tagMSG { }
public partial struct tagPOINT { }
public partial struct tagRAWINPUTDEVICE { }
public partial struct tagRECT { }
public partial struct tagSIZE { }
public partial struct tagVARIANT { }

public enum NLM_CONNECTIVITY { }
public enum NLM_CONNECTION_PROPERTY_CHANGE { }
public enum NLM_NETWORK_PROPERTY_CHANGE { }
