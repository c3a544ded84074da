// Stand-ins for toolkit namespaces that src/ only imports and takes nothing from: DOTween (DG.Tweening),
// the Highlighting System, SimpleJSON. A namespace exists in an assembly only through a type, so each holds
// one internal placeholder.
namespace DG.Tweening { internal static class Placeholder { } }
namespace HighlightingSystem { internal static class Placeholder { } }
namespace SimpleJSON { internal static class Placeholder { } }
