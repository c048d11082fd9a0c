// Namespaces of outside code (and of the studio's own framework) that the game names only in a
// `using` line; nothing from them is used, so an empty declaration stands in for each.
namespace UnityEngine.SocialPlatforms { }
namespace UnityEngine.Events { }
namespace UnityEngine.EventSystems { }
namespace Shapes { }
namespace Juicer { }
namespace Anomalies { }
namespace UnitySF { }
namespace SFSwiftLibExtensions { }
