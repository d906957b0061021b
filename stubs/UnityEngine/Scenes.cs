// A stand-in for the Unity engine, not the engine: the build list of scenes, each built in code by
// the host as Unity would load it from a scene file.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Action[] builders = new Action[0];
        internal static int active;
        internal static int? pending;

        public static int sceneCountInBuildSettings => builders.Length;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        internal static void Reset()
        {
            builders = new Action[0];
            active = 0;
            pending = null;
        }
    }
}
