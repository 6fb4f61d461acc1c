using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyreLor.FARM
{
    /// <summary>
    /// A loot box; Buy opens one.
    /// </summary>
    public class DataLootBoxFarm : Data
    {
        public new ReferenceLootBox Reference => (ReferenceLootBox)base.Reference;

        public DataLootBoxFarm(string id, IReference reference) : base(id, reference) { }
        public DataLootBoxFarm(Dictionary<string, object> data) : base(data) { }

        /// <summary>
        /// Opens the box: gives one of its rewards, drawn by their weights, and counts the box. A
        /// common box uses up one owned box and opens nothing when none is owned.
        /// </summary>
        public void Buy(IPayer payer)
        {
            if (Id == "lootBox.common")
            {
                if (((DataLootBoxesFarm)Collection).Owned < 1) return;
                payer.GetDatas<DataResources>(ReferenceType.Resources).GetItem<DataResource>("resources.lootBoxes").Increment(-1);
            }
            List<ReferenceRewardWeight> rewards = Reference.Rewards.Items;
            float draw = Random.Range(0, (float)rewards.Sum(x => x.Weight));
            ReferenceRewardWeight reward = rewards.First(x => (draw -= x.Weight) < 0 || x == rewards.Last());
            payer.GetDatas<DataResources>(ReferenceType.Resources).GetItem<DataResource>(reward.ResourceId).Increment(reward.Amount);
            DataLootBoxesFarm boxes = (DataLootBoxesFarm)Collection;
            boxes.Total++;
            boxes.Send();
            Debug.LogFormat("Loot box {0} gives {1} {2}", Id, reward.Amount, reward.ResourceId);
        }
    }
}
