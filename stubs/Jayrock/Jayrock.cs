// Stands in for the Jayrock JSON library (Jayrock.Json.dll; no NuGet feed here serves it):
// pellelia only imports its namespaces and calls none of its members.
namespace Jayrock.Json.Conversion { }
