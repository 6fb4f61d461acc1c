/*
 * Static service saving and loading typed data by asset bundle type and path.
 */
namespace CyreLor
{
    public interface IJsonParcer: IStatic
    {
        void SaveData<T>(T obj, AssetBundleType type, string path);
        T GetData<T>(AssetBundleType type, string path);
    }
}
