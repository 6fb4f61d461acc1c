/*
 * Researchable entity with a settable shop state and a cost.
 */
namespace CyreLor
{
    public interface IResearchEntity
    {
        ItemShopState State { get; set; }

        Cost Cost { get; }
    }
}
