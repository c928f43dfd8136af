/// <summary>
/// Product kinds, e-mail validation states, helper process kinds and helper states; each enum
/// numbers its members from 0 in declared order.
/// </summary>
public enum AlririoCloudProductType
{
    Portal,
    Photo,
    Media,
    Docs,
    RemoteFiles,
    VideoPlayer,
    Plugin,
    Custom
}

public enum EmailStatus
{
    AutoValidated,
    UserValidate,
    Invalidated
}

public enum ProcessType
{
    SDD,
    VIRTUALDRIVE
}

public enum HelperState
{
    UNKNOWN,
    IDLE,
    COPYING,
    PAUSE,
    COMMITTING,
    STOPPING,
    TERMINATE,
    MIGRATION_NONE,
    MIGRATION_POST,
    MIGRATION_COMPLETED
}
