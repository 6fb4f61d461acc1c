/*
 * Static options service that requests a group and reads float values by option type.
 */
namespace CyreLor
{
    public interface IOptions : IStatic
    {
        void RequestOptions(OptionsGroupType group);
        float GetValue(OptionType type);
    }
}
