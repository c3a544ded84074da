// Stand-in for Unity namespaces that the game only imports and takes no type from.
namespace UnityEngine.UI
{
}

namespace UnityEngine.Events
{
}

namespace UnityEngine.EventSystems
{
}

namespace UnityEngine.Assertions
{
}

namespace UnityEngine.Serialization
{
}
