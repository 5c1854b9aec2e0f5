// Stand-in for the UnityEngine.Networking namespace (not Unity): the scripts only name it in a `using`;
// nothing here reaches the network.
namespace UnityEngine.Networking
{
    internal static class NamespaceMarker { }
}
