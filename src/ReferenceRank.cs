using System;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// A rank of the player: reached at Cost experience, with its rewards.
    /// </summary>
    public class ReferenceRank : Reference, IRank
    {
        public Action OnUpdate { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public Sprite IconSprite => StaticType.ResourcesLoader.Instance<IResourcesLoader>().Load<Sprite>(Icon);
        public double Cost { get; set; }
        public Clamper Expa { get; set; }
        public long Level { get; set; }
        public ReferencePrices Rewards { get; set; }
    }
}
