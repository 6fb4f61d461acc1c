namespace CyreLor
{
    /// <summary>
    /// The sum of the bonuses bought for one setting.
    /// </summary>
    public class DataBonusSummary
    {
        public SettingName Name { get; private set; }
        public double Bonus { get; private set; }

        public DataBonusSummary(SettingName name, double bonus)
        {
            Name = name;
            Bonus = bonus;
        }
    }
}
