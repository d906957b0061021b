// A stand-in for the Unity engine, not the engine: these namespaces exist only so that the
// using lines of Clear.cs (UnityEngine.UI) and HStory.cs (Unity.Cinemachine) compile.
namespace UnityEngine.UI
{
    internal static class Placeholder { }
}

namespace Unity.Cinemachine
{
    internal static class Placeholder { }
}
