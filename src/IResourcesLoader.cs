/*
 * Static loader of objects of type T by resource path; Object here is UnityEngine.Object, as only
 * UnityEngine is imported.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IResourcesLoader: IStatic
    {
        T Load<T>(string resourcePath) where T : Object;
    }
}
