// Stands in for the maker's Alririo.* assemblies (Alririo.ClearfiSync.Utility,
// Alririo.Launcher.AlririoUpdateInstaller, Alririo.GeneralLibrary, Alririo.Local.ANI): pellelia
// only imports their namespaces and calls none of their members.
namespace Alririo.ClearfiSync.Utility { }
namespace Alririo.Launcher.AlririoUpdateInstaller { }
namespace Alririo.GeneralLibrary { }
namespace Alririo.Local.ANI { }
