// Stand-in for Unity namespaces that the game only imports and takes no type from. A namespace reaches the game's
// build only through a type in it, so each holds one internal marker.
namespace UnityEngine.UI
{
	internal static class NamespaceMarker
	{
	}
}

namespace UnityEngine.Events
{
	internal static class NamespaceMarker
	{
	}
}

namespace UnityEngine.EventSystems
{
	internal static class NamespaceMarker
	{
	}
}

namespace UnityEngine.Assertions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UnityEngine.Serialization
{
	internal static class NamespaceMarker
	{
	}
}
