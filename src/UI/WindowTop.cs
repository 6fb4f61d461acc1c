using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyreLor.UI
{
    /// <summary>
    /// A leaderboard: the rows of one DataTop as ItemTop items, with the rewards by place and the
    /// places the player climbed since the rows were last shown.
    /// </summary>
    public class WindowTop : Window
    {
        [SerializeField]
        private string topId = "";
        [SerializeField]
        private Transform content = null;

        private readonly List<IUIItem> rows = new List<IUIItem>();
        private long lastPlace = -1;
        private DataTop top;
        private DataTop Top => top ?? (top = GetDatas<DataTops>(ReferenceType.Tops).GetItem<DataTop>(topId));

        protected override void AfterShow(params object[] parameters)
        {
            base.AfterShow(parameters);
            Top.OnChangedItem -= Fill;
            Top.OnChangedItem += Fill;
            Fill();
        }

        private void Fill()
        {
            if (!gameObject.activeInHierarchy) return;
            rows.ForEach(x => x.DestroySelf());
            rows.Clear();
            var me = Top.Members.Items.FirstOrDefault(x => x.IsMe);
            long delta = me != null && lastPlace >= 0 ? lastPlace - me.Place : 0;
            if (me != null) lastPlace = me.Place;
            var rewards = ExtensionsBase.GetRefs<ReferenceRewardsPlace>(ReferenceType.RewardsPlace);
            foreach (var member in Top.Members.Items)
            {
                rows.Add(UIItemType.ItemTop.Create(content, member, rewards, delta));
            }
        }
    }
}
