using System.Linq;
using CyreLor.FARM;

namespace CyreLor
{
    /// <summary>
    /// Sums the values of the bought grades of the farm's permanent bonuses (StaticType.SummaryInfo).
    /// </summary>
    public class SummaryInfo : StaticBehaviour, ISummaryInfo
    {
        public override StaticType StaticType => StaticType.SummaryInfo;

        public DataBonusSummary GetSummary(SettingName settingName)
        {
            var bonuses = ReferenceType.PermatentBonuses.GetDatas<DataBonusesFarm>();
            return new DataBonusSummary(bonuses.Items.Select(x => DataBonusesFarm.GetGrade(x, x.Grade)).Where(x => x != null).Sum(x => (double)x.Settings[settingName].current));
        }
    }
}
