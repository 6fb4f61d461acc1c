/*
 * Static service returning a bonus summary for a setting name.
 */
namespace CyreLor
{
    public interface ISummaryInfo : IStatic
    {
        DataBonusSummary GetSummary(SettingName settingName);
    }
}
