/*
 * Shop item states; Locked is 0, so a default value reads as Locked.
 */
namespace CyreLor
{
    public enum ItemShopState
    {
        Locked = 0,
        Priced = 1,
        Selected = 2,
        Available = 3
    }
}
