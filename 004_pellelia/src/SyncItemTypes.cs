/// <summary>
/// Sync-item icon kinds, note kinds that NotesPanel maps to texts, and control-panel modes.
/// </summary>
public enum IconType
{
    Contacts,
    Calendar,
    Camera,
    Browswer,
    NoteBook,
    CloudPC,
    DocSNG,
    IOAC,
    RemoteFile
}

public enum NoteType
{
    None,
    Alert,
    NotActivated,
    CloudPC,
    DocSNG,
    IOAC,
    RemoteFile
}

public enum ControlPanelType
{
    FirstApply,
    Normal
}
