namespace CyreLor
{
    /// <summary>
    /// Assets of a bundle from the Resources folder named after the bundle (&lt;AssetBundleType&gt;/&lt;name&gt;).
    /// </summary>
    public class AssetBundlesLoader : StaticBehaviour, IAssetBundlesLoader
    {
        public override StaticType StaticType => StaticType.AssetBundlesLoader;

        public T Get<T>(AssetBundleType bundle, string name) where T : UnityEngine.Object
        {
            return UnityEngine.Resources.Load<T>(bundle + "/" + name);
        }
    }
}
