// Stands in for the CCD client's protobuf messages and enums (namespace ccd) that Module1 reaches
// only through pointers. Opaque.
namespace ccd
{
    public enum CcdApp_t { }
    public enum LanDeviceType_t { }
    public enum LanInterfaceType_t { }

    public partial struct CurrentPlayer { }
    public partial struct CurrentPlayers { }
    public partial struct GetSystemStateInput { }
    public partial struct GetSystemStateOutput { }
    public partial struct SWUpdateCheckOutput { }
}
