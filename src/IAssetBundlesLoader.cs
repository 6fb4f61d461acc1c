namespace CyreLor
{
    /// <summary>
    /// Assets by bundle and name.
    /// </summary>
    public interface IAssetBundlesLoader : IStatic
    {
        T Get<T>(AssetBundleType bundle, string name) where T : UnityEngine.Object;
    }
}
