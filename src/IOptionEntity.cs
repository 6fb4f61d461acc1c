/*
 * Entity for one settings option: NewOption fills its id, type, group, allowed values and clamped
 * value; it can fill values, load and save, and tracks a changed flag, a title and the current
 * value.
 */
namespace CyreLor
{
    public interface IOptionEntity : IEntity
    {
        void NewOption(int id, OptionType type, OptionsGroupType groupType,object[]values, Clamper value);
        void FillValues();
        void Load();
        void Save();
        bool IsChanged { get; set; }
        OptionsGroupType GroupType { get; }
        string Title { get; set; }
        object GetValue();
        OptionType Type { get; set; }
        object[] Values { get; set; }
        Clamper Value { get; set; }
    }
}
