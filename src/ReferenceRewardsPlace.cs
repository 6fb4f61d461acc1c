using System.Linq;

namespace CyreLor
{
    /// <summary>
    /// A leaderboard's rewards by place (ReferenceType.RewardsPlace): each price's Order is the last
    /// place (one-based) it is given for.
    /// </summary>
    public class ReferenceRewardsPlace : ReferenceCollection<ReferencePriceResource>
    {
        public IPrice GetByPlace(long place)
        {
            return Items.OrderBy(x => x.Order).FirstOrDefault(x => place <= x.Order);
        }
    }
}
