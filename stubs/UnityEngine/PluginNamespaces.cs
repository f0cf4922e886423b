// Stand-in for the engine's plug-ins: the scripts name these namespaces only in using lines, so
// they are declared here empty.
namespace UnityEngine.Advertisements { }
namespace UnityEngine.Purchasing { }
namespace UnityEngine.SocialPlatforms { }
namespace UnityEngine.EventSystems { }
namespace VoxelBusters.NativePlugins { }
namespace SimpleJSON { }
