using System.Linq;

namespace CyreLor.FARM
{
    /// <summary>
    /// The farm's permanent bonuses with their bought grades.
    /// </summary>
    public class DataBonusesFarm : DataCollection<DataBonusFarm>
    {
        public new ReferenceBonusesFarm Reference => (ReferenceBonusesFarm)base.Reference;

        /// <summary>
        /// The grade reference of a bonus at a level, null when there is none.
        /// </summary>
        public static ReferenceBonusGrade GetGrade(DataBonusFarm bonus, long level)
        {
            return ReferenceType.BonusGrades.GetRefs<ReferenceCollection>().All.OfType<ReferenceBonusGrade>().FirstOrDefault(x => x.Bonus == bonus.ReferenceId && x.Level == level);
        }
    }
}
