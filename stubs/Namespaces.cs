// Stand-ins for namespaces the scripts name in a using directive and never call into; a namespace
// exists in an assembly only with a type in it, so each holds one empty marker.
namespace UnityScript.Lang { internal static class Marker { } }
namespace MiniJSON { internal static class Marker { } }
