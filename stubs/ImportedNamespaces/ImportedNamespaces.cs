// Stands in for the namespaces pellelia imports and never uses: the COM interop assemblies
// CloudClientCOMLibrary, CloudDeviceList and WUApiLib (Windows Update Agent), the maker's
// AER_core, Gaia, Common and Regsvr32 assemblies, and ManagedPInvoke.WindowsUpdateLib of the
// C++/CLI assembly whose Module1 is built into pellelia.
namespace AER_core { }
namespace CloudClientCOMLibrary { }
namespace CloudDeviceList { }
namespace Common { }
namespace Gaia { }
namespace ManagedPInvoke.WindowsUpdateLib { }
namespace Regsvr32 { }
namespace WUApiLib { }
