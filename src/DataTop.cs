using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// The player's entry in one leaderboard (tournament): the score sent to the server, the
    /// version last seen and the place rewarded in the previous one, the end of the current
    /// version (timestamp) and the rows around the player.
    /// </summary>
    public class DataTop : Data
    {
        #region Properties
        public double Score { get; set; }
        public long RewardedVersion { get; set; } = -1;
        public long RewardPlace { get; set; }
        public double End { get; set; }
        public double Left => End - ExtensionsBase.CurrentTime();
        public DataMembers Members { get; } = new DataMembers();

        public new ReferenceTop Reference => (ReferenceTop)base.Reference;
        #endregion

        #region Constructors
        public DataTop(string id, IReference reference) : base(id, reference) { }
        public DataTop(Dictionary<string, object> data) : base(data) { }
        #endregion
    }
}
