/*
 * Static shop controller keeping the entity list and the detailed entity, and reselecting entities
 * for a weapon slot.
 */
using System.Collections.Generic;

namespace CyreLor
{
    public interface IItemShopController: IStatic
    {
        void ReselectEntities(WeaponSlot slot);

        IShopEntity DetailedEntity { get; set; }
        List<IShopEntity> ShopEntities { get; set; }
    }
}
