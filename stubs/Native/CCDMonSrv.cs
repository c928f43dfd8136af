// Stands in for the CCD monitor service's client protocol (namespace CCDMonSrv): the request and
// response messages, reached only through pointers and sized for the fields Module1's accessors
// reach (the request's has-bits at 64, the response's result at 12), and the enums the code names.
using System.Runtime.InteropServices;

namespace CCDMonSrv
{
    public enum REQTYPE
    {
        START = 1,
        STOP = 2,
        REQTYPE_STOP = STOP,
        CREATE_CCD = 3,
        CLOSE_CCD = 4,
        START_CCDD = 5,
        SILENT_CCDD_INSTALLER = 6,
        EnableIoac = 7,
        ReqSetIoacPolicyDisabled = 8,
        TYPE_PROC_RESUME = 9
    }

    public enum RESULT { }
    public enum IOAC_OPTION { }

    [StructLayout(LayoutKind.Sequential, Size = 68)]
    public partial struct REQINPUT { }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    public partial struct REQOUTPUT { }
}
