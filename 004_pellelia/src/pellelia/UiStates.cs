namespace pellelia
{
    public enum StatusIcon
    {
        Default,
        Initializng,
        Connected,
        Disconnected,
        Uploading,
        Max
    }

    public enum iconSize
    {
        Small,
        Large
    }

    public enum itemSize
    {
        normalSize,
        diaSize
    }

    public enum CheckResult
    {
        NotYet,
        NoUpdate,
        Normal,
        Cirtical
    }
}
