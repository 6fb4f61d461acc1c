/*
 * Serves asset loads for the game by passing each path straight to Unity's Resources.Load.
 */
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Loads assets from Resources (StaticType.ResourcesLoader).
    /// </summary>
    public class ResourcesLoader : StaticBehaviour, IResourcesLoader
    {
        public override StaticType StaticType => StaticType.ResourcesLoader;

        public T Load<T>(string resourcePath) where T : Object
        {
            // Returns null when no asset of type T lies at that path.
            return Resources.Load<T>(resourcePath);
        }
    }
}
