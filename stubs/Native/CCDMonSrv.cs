// Stands in for the CCD monitor service's client protocol (namespace CCDMonSrv): the request and
// response messages, reached only through pointers, and the enums the code names.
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

    public partial struct REQINPUT { }
    public partial struct REQOUTPUT { }
}
