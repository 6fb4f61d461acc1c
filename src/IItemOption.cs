/*
 * UI option entry that sends messages, can be activated, reads and writes a float value, and
 * carries a group, an option type and a settable name.
 */
namespace CyreLor
{
    public interface IItemOption : IUIItem, ISender
    {
        void Active(bool enable);
        float GetOptionValue();
        void SetOptionValue(float value);
        OptionsGroupType GroupType { get; }
        OptionType OptionItemType { get; }
        string Name { get; set; }
    }
}
