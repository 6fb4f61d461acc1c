namespace CyreLor.FARM
{
    /// <summary>
    /// A time warp: its reward is the income of some seconds (ReferenceRewardEarning).
    /// </summary>
    public class DataTimeWarp : Data
    {
        public new ReferenceAction Reference => (ReferenceAction)base.Reference;

        public DataTimeWarp(string id, IReference reference) : base(id, reference) { }
    }
}
