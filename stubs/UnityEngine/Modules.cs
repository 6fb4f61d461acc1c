// Stand-in for Unity's UnityEngine.SceneManagement, UnityEngine.Rendering and UnityEngine.Profiling.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name { get; internal set; } }
    // Loading only records the active scene: the player builds scenes itself.
    public static class SceneManager
    {
        internal static string activeSceneName = "";
        public static Scene GetActiveScene() => new Scene { name = activeSceneName };
        public static void LoadScene(string sceneName)
        {
            activeSceneName = sceneName;
            Debug.Log("LoadScene " + sceneName);
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static bool supported => true;
        public static long GetMonoUsedSizeLong() => GC.GetTotalMemory(false);
        public static long GetTotalAllocatedMemoryLong() => Environment.WorkingSet;
    }
}
