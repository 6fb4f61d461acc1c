/*
 * Jump phases; None is -1, so default(JumpState) is Start, not None.
 */
namespace CyreLor
{
    public enum JumpState
    {
        None = -1,
        Start = 0,
        Air = 1,
        Land = 2
    }
}
