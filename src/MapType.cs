/*
 * Map kinds from None, 0, to Battle, 4; ISceneManager filters maps by it.
 */
namespace CyreLor
{
    public enum MapType
    {
        None,
        Loading,
        Hangar,
        Tutorial,
        Battle
    }
}
