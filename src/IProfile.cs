/*
 * Static player profile: slot count, experience, credits and login, with AddExpa for experience,
 * lookups of a weapon id by weapon slot and an item id by customize type, and SetItemIdToSlot to
 * write the latter.
 */
namespace CyreLor
{
    public interface IProfile : IStatic
    {
        int Slots { get; }
        int Expa { get; set; }
        int Credits { get; set; }
        string Login { get; set; }

        void AddExpa(int delta);
        int GetWeaponIdInSlot(WeaponSlot slot);
        bool ItemUsed(int itemID);
        int GetItemIdInSlot(CustomizeType type);
        void SetItemIdToSlot(CustomizeType type, int id);
    }
}
