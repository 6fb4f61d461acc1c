/*
 * Shop operations with implicit values, so Buy is 0 through Unlock 3.
 */
namespace CyreLor
{
    public enum ItemOperationType
    {
        Buy,
        Sell,
        Set,
        Unlock
    }
}
