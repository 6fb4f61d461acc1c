// Stand-in for Unity's UnityEngine.SceneManagement, UnityEngine.Rendering and UnityEngine.Profiling.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name { get; internal set; } }
    // The player builds the scene itself; a level's own objects are the prefab it made at Resources "Scenes/<name>",
    // which a load instantiates in place of the previous level's.
    public static class SceneManager
    {
        internal static string activeSceneName = "";
        static GameObject level;
        public static Scene GetActiveScene() => new Scene { name = activeSceneName };
        public static void LoadScene(string sceneName)
        {
            activeSceneName = sceneName;
            Debug.Log("LoadScene " + sceneName);
            if (level) Object.Destroy(level);
            var prefab = Resources.Loaded<GameObject>("Scenes/" + sceneName);
            level = prefab ? Object.Instantiate(prefab) : null;
            if (level) level.name = sceneName;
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
