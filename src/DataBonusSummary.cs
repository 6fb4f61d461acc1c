namespace CyreLor
{
    /// <summary>
    /// The sum of the bonuses bought for one setting.
    /// </summary>
    public class DataBonusSummary
    {
        public double Bonus { get; private set; }

        public DataBonusSummary(double bonus)
        {
            Bonus = bonus;
        }
    }
}
