// Stands in for the native types of the product's own C++ half (the CCD client, its event queue, the
// network-list event sink) that Module1 and CcdManager reach only through pointers. Opaque.

public partial struct CEventSink { }
public partial struct CloudDeviceInfo { }
public partial struct CloudPCInfo { }
public partial struct LanDevice { }
public partial struct SharedBuffer { }
public partial struct hPinfo { }
public partial struct stDeviceConnectionChangeEvent { }
public partial struct stDeviceInfoChangeEvent { }
public partial struct stDocSaveAndGoCompletionEvent { }
public partial struct stDocsEngineStateChangeEvent { }
public partial struct stSWUpdateProgressEvent { }
public partial struct stStorageNodeTypeChangeEvent { }
public partial struct stSyncBackCompletionEvent { }
public partial struct stUserLogoutEvent { }

/// <summary>
/// The kind of the event at the head of a CCD event queue (CcdManagerNative.peekEvent).
/// </summary>
public enum EventQueueType
{
    None,
    Fail,
    DeviceConnectionChange,
    DeviceInfoChange,
    StorageNodeTypeChange,
    UserLogout,
    SWUpdateProgress,
    LanDeviceChange,
    DocConflict,
    SyncBackCompletion,
    DatasetContentChange,
    DatasetSyncComplete
}
