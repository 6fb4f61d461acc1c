using System.Collections.Generic;
using CyreLor;
using CyreLor.UI;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// Cloud save and leaderboards: the common services, the rank system, the events queue, the
    /// analytics (Amplitude), the notifications and PlayFabAPI with one sender per collection; the
    /// leaderboard of tops.gold on Page.Tournament (ItemTop rows), the ServerData window, with the
    /// Config/PlayFab data.
    /// </summary>
    public static class PlayFabScene
    {
        public static void Build(Session session)
        {
            BaseScene.Build(session);
            StaticType.References.Instance<ReferencesContainer>().Folders.Add("Config/PlayFab");
            BaseScene.Add<RankSystem>(BaseScene.Services);
            BaseScene.Add<EventsQueue>(BaseScene.Services);
            BaseScene.Add<AmplitudeAPI>(BaseScene.Services);
            BaseScene.Add<NotificationSystem>(BaseScene.Services);
            var senders = new List<ReferenceSender>();
            foreach (var type in new[] { ReferenceType.Resources, ReferenceType.Strings, ReferenceType.Tutorials, ReferenceType.Purchases, ReferenceType.Tops })
            {
                senders.Add(BaseScene.Set(BaseScene.Set(BaseScene.Set(new ReferenceSender(), "type", type), "id", type.ToString().ToLowerInvariant()), "saveTimer", 5f));
            }
            BaseScene.Set(BaseScene.Set(BaseScene.Add<PlayFabAPI>(BaseScene.Services), "senders", senders), "timer", 3f);

            BaseScene.Set(BaseScene.Window<WindowTop>(Page.Tournament), "topId", "tops.gold");
            BaseScene.Window<WindowServerData>(Page.ServerData);

            var row = BaseScene.Prefab<ItemTop>();
            var delta = row.transform.Find("deltaGO");
            row.transform.Find("deltaText").SetParent(delta, false);
            delta.gameObject.SetActive(false);
            foreach (var sprite in new[] { "goldMedal", "silverMedal", "bronzeMedal", "backItemMy", "backItemOther", "backResorceMy", "backResourceOther", "backPlaceMy", "backPlaceOther" })
            {
                BaseScene.Set(row, sprite, Resources.Load<Sprite>("UI/Top/" + sprite));
            }
            BaseScene.Set(BaseScene.Set(row, "colorNameMy", Color.yellow), "colorNameOther", Color.white);
        }
    }
}
