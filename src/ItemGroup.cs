/*
 * Item groups numbered 0 to 3, with None as the zero default.
 */
namespace CyreLor
{
    public enum ItemGroup
    {
        None = 0,
        Weapons = 1,
        Items = 2,
        Consumables = 3
    }
}
