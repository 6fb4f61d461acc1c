using System.Linq;

namespace CyreLor
{
    /// <summary>
    /// Met once the payer owns a unit of at least Level.
    /// </summary>
    public class RequirementUnitLevel
    {
        public long Level { get; set; }
        public string Icon { get; set; }

        public bool Check(IPayer payer)
        {
            return Level <= payer.GetDatas<DataUnits>(ReferenceType.Units).Items.Where(x => x.OwnNumber > 0).Select(x => x.Reference.Level).DefaultIfEmpty(0).Max();
        }

        public string Text(IPayer payer)
        {
            return string.Format("requirement_unit_level".Translate(), Level);
        }
    }
}
