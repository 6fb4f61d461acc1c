// Stand-in for Unity's UnityEngine.SceneManagement, UnityEngine.Rendering and UnityEngine.Profiling.
using System;

namespace UnityEngine.SceneManagement
{
    // The player builds the scene itself; a level's own objects are the prefab it made at Resources "Scenes/<name>",
    // which a load instantiates in place of the previous level's.
    public static class SceneManager
    {
        static GameObject level;
        public static void LoadScene(string sceneName)
        {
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
    // Only imported (src/Lines.cs): a type keeps the namespace in the assembly.
    public enum ShadowCastingMode { }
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
