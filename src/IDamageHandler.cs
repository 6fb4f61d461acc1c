/*
 * Contract to take damage tagged by performer id and collider type, reset hits, and die.
 */
namespace CyreLor
{
    public interface IDamageHandler
    {
        void ResetHits();
        void Damage(int performerId, int colliderType, float damage);
        void Death();
    }
}
