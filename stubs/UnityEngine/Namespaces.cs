// Stand-in of the Unity engine: namespaces that the scripts name in a using directive and take nothing from.
namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.UI
{
}

namespace UnityEngine.EventSystems
{
}
