using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

public partial class IOACErrorCode
{
    /// <summary>
    /// Runs the IOAC diagnosis tool installed beside the program, which writes the adapters' error
    /// codes to the registry, and waits for it; without the tool the registry keeps what it has.
    /// </summary>
    private void LaunchDiagnosisTool()
    {
        UtilFuncs.LaunchProcess(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\IOACDiagnosis.exe", "", ProcessWindowStyle.Hidden, true);
    }
}
