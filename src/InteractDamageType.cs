/*
 * Interaction damage kinds with explicit numbers 0 to 3, so each name keeps its integer if entries
 * are reordered.
 */
namespace CyreLor
{
    public enum InteractDamageType
    {
        None = 0,
        Explosion = 1,
        StaticCollision = 2,
        DynamicCollision = 3
    }
}
