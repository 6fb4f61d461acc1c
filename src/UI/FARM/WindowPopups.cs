/*
 * Shows floating popups when a farm slot's local interval or profit modifier changes, and level-up
 * text and sound on a rank-up message. Init subscribes this window to Rank and attaches one stored
 * handler per slot for each of the two events; OnDestroy detaches the same handlers by index. Each
 * new popup is placed further left than the one before it.
 */
namespace CyreLor.UI.FARM
{
    using CyreLor.FARM;
    using CyreLor.UI.FARM;
using TMPro;
    using UnityEngine;

    public class WindowPopups : Window
    {
        [SerializeField] private TextMeshProUGUI textLevelUp;
        [SerializeField] private TextMeshProUGUI valueLevelUp;
        [SerializeField][SoundMixerSelector(SoundMixer.UI, SoundMixer.Effect)] private int soundPopup = -1;
        [SerializeField][SoundMixerSelector(SoundMixer.UI, SoundMixer.Effect)] private int soundLevelUp = -1;

        /// <summary>
        /// Count of popups created, used to offset the next one; nothing here ever lowers it.
        /// </summary>
        private int popups;
        // The handlers Init gives each slot, kept so that OnDestroy can remove them.
        private System.Action[] intervalHandlers, profitHandlers;

        private DataSlotsFarm      data => Farm.Slots;
        private CyreLor.FARM.DataFarm farm;
        private CyreLor.FARM.DataFarm Farm => farm ??= ExtensionsBase.GetDatas<CyreLor.FARM.DataFarm>(ReferenceType.Farm);

        protected override void Init()
        {
            if (!Application.isPlaying) return;

            base.Init();

            Farm.Rank.AddSubscriber(this);

            // Sized to the slot count at Init; OnDestroy walks the same indexes of data.Items.
            intervalHandlers = new System.Action[data.Items.Count];
            profitHandlers = new System.Action[data.Items.Count];
            for (int i = 0; i < data.Items.Count; i++)
            {
                // Copies i because C# for-loop variables are shared across iterations, so each
                // lambda keeps its own slot index.
                int resultindex = i;
                intervalHandlers[i] = () => IntervalChanged(resultindex);
                profitHandlers[i] = () => ProfitChanged(resultindex);
                data.Items[i].OnLocalIntervalModChanged += intervalHandlers[i];
                data.Items[i].OnLocalProfitsModChanged += profitHandlers[i];
            }
        }

        private void IntervalChanged(int index)
        {
            NewPopup(index, PopupType.Interval);
        }

        private void ProfitChanged(int index)
        {
            NewPopup(index, PopupType.Profit);
        }

        private void NewPopup(int index, PopupType type)
        {
            IUIItemRect elem = (IUIItemRect)UIItemType.ItemPopup.Create(transform, data.Items[index], type);
            
            // Each popup lies 650 units left of the previous one: x = -300, then -950, then -1600.
            elem.Rect.anchoredPosition = new Vector2(-300 - 650 * popups, 100);
            popups++;
            Sounds.Play(soundPopup);
        }

        public override void Reaction(Message message, params object[] parameters)
        {
            base.Reaction(message, parameters);
            if(message == Message.RankUp)
            {
                // Tries a level-specific localized key first and falls back to the generic level
                // format with the level number.
                if (!ExtensionsBase.Instance<ILocalization>(StaticType.Localization).TryLocalize($"playerLevel_{Farm.Rank.Current.Level}", out string levelToShow))
                    levelToShow = string.Format("level".Translate(), Farm.Rank.Current.Level);
                textLevelUp.SetText(levelToShow);
                // Only the first reward's amount is shown.
                valueLevelUp.SetText("+" + Farm.Rank.Current.Rewards.Items[0].Amount);
                Sounds.Play(soundLevelUp);
            }
        }

        protected override void OnDestroy()
        {
            if (!Application.isPlaying) return;
            base.OnDestroy();
            // Matches the rank subscription and the slot handlers made in Init.
            Farm.Rank.RemoveSubscriber(this);
            // The null check covers Init having returned before creating handlers.
            for (int i = 0; intervalHandlers != null && i < intervalHandlers.Length; i++)
            {
                data.Items[i].OnLocalIntervalModChanged -= intervalHandlers[i];
                data.Items[i].OnLocalProfitsModChanged -= profitHandlers[i];
            }
        }
    }
}
