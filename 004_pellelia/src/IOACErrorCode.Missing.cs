using System;

public partial class IOACErrorCode
{
    /// <summary>
    /// Runs the IOAC diagnosis tool, which writes the adapters' error codes to the registry.
    /// </summary>
    private void LaunchDiagnosisTool()
    {
        throw new NotImplementedException("[main-window]");
    }
}
