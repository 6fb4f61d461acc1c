/*
 * Messaging settings group that can be shown or hidden and has a settable group type.
 */
namespace CyreLor
{
    public interface ISettingGroup : ISender, ISubscriber
    {
        void Show(bool flag);

        OptionsGroupType Type { get; set; } 
    }
}
