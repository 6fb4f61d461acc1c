/*
 * Once ProfileCommon sends ProfileLoaded, it records the current rank's level and hooks CheckRank
 * to experience changes. On each change the rank is recomputed from experience. Only a rank above
 * the recorded level pays rewards and raises RankUp.
 */
using System.Linq;

namespace CyreLor
{
    /// <summary>
    /// The player's rank from the experience resource (StaticType.RankSystem). When experience
    /// passes a rank it gives the rank's rewards and sends RankUp to its subscribers.
    /// </summary>
    public class RankSystem : StaticBehaviour, IRankSystem
    {
        #region Fields
        private DataResource experience;
        private long level;
        #endregion

        #region Properties
        public override StaticType StaticType => StaticType.RankSystem;
        private DataResource Experience => experience ?? (experience = ReferenceType.Resources.GetData<DataResource>("resources.experience"));
        public IRank Current => GetRank(Experience.Value);
        #endregion

        #region API
        public IRank GetRank(int index)
        {
            return (IRank)ReferenceType.Ranks.GetRefs<ReferenceCollection>().Items[index];
        }

        public IRank GetRank(double expa)
        {
            // With ranks costing 0, 100 and 300 and 150 experience, the ranks at 0 and 100 qualify
            // and the one at 100 is returned; Last needs at least one rank with Cost at or below
            // expa.
            return ReferenceType.Ranks.GetRefs<ReferenceCollection>().All.Cast<IRank>().Where(x => x.Cost <= expa).OrderBy(x => x.Cost).Last();
        }

        public override void Reaction(Message message, params object[] parameters)
        {
            base.Reaction(message, parameters);
            if (message == Message.ProfileLoaded)
            {
                // Seeding from the loaded profile means ranks reached before this session pay no
                // rewards.
                level = Current.Level;
                Experience.OnChangedItem += CheckRank;
            }
        }
        #endregion

        #region Auxilary
        private void Start()
        {
            this.AddSubscriber(StaticType.ProfileCommon);
        }

        private void CheckRank()
        {
            IRank rank = Current;
            // Equal or lower ranks are ignored, and jumping several ranks at once pays only the
            // rewards of the rank reached.
            if (rank.Level <= level)
            {
                return;
            }

            // Raised before the rewards are paid, so if an experience reward reruns CheckRank it
            // sees the new level and does not pay again.
            level = rank.Level;
            foreach (ReferencePriceResource reward in rank.Rewards.Items)
            {
                ReferenceType.Resources.GetData<DataResource>(reward.ResourceId).Increment(reward.Amount);
            }
            Event(Message.RankUp, rank);
        }
        #endregion
    }
}
