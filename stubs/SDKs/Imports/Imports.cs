// Stand-ins for vendor SDK namespaces that src/ only imports and takes nothing from: Tapjoy (tapjoy),
// Tencent, XD (XDSDK), DragonU3DSDK, KSNet, GamePush, BestHTTP, Fabric. A namespace exists in an assembly
// only through a type, so each holds one internal placeholder.
namespace tapjoy { internal static class Placeholder { } }
namespace Tencent { internal static class Placeholder { } }
namespace XDSDK { internal static class Placeholder { } }
namespace DragonU3DSDK.Notify { internal static class Placeholder { } }
namespace DragonU3DSDK.Storage { internal static class Placeholder { } }
namespace DragonU3DSDK.Asset { internal static class Placeholder { } }
namespace KSNet { internal static class Placeholder { } }
namespace GamePush { internal static class Placeholder { } }
namespace BestHTTP { internal static class Placeholder { } }
namespace Fabric { internal static class Placeholder { } }
namespace Fabric.Answers { internal static class Placeholder { } }
