/// <summary>
/// Messages posted to the client's own hidden window (UtilFuncs.PostMsgToItself), each the
/// SettingsForm.Command case that handles it.
/// </summary>
public enum PanelFormMessage
{
    WM_CLOUD_NETWORK_LOST = 1535 + 2,
    WM_CLOUD_NODE_DISCOVERED = 1535 + 9
}

public enum LocalFuncCode
{
    SsoTokenErrorPopupWindows = 1126 + 8
}

/// <summary>
/// A device's connection state as the CCD reports it (2 is online, 3 standby).
/// </summary>
public static class CONNECTION_STATE
{
    public const int ON_LINE = 2;
}
