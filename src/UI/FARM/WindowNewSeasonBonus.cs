/*
 * Plays a count-up animation of the new-season bonus percentage. Init reads the per-unit bonus
 * once, truncated to an int, and plays the market sound. Each AfterShow sets the value to 0 and
 * tweens it to oneBonus × seeds. The Percent setter writes the text and plays a tick whenever the
 * formatted string changes.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace CyreLor.UI.FARM
{
    public class WindowNewSeasonBonus : Window
    {
        [SerializeField][SoundMixerSelector(SoundMixer.UI, SoundMixer.Effect)] private int soundMarket = -1;
        [SerializeField][SoundMixerSelector(SoundMixer.UI, SoundMixer.Effect)] private int soundScoreUp = -1;
        [SerializeField] private TextMeshProUGUI val;

        private string resString = "";
        private DataResource seeds;
        private int oneBonus;
        private double percent;
        private DataResource Seeds { get { if (seeds == null) seeds = ExtensionsBase.GetData<DataResource>(ReferenceType.Resources, "resources.seeds"); return seeds; } }

        private double Percent
        {
            get
            {
                return percent;
            }
            set
            {
                // A tick sound plays only when the formatted text changes, so tween steps that
                // format to the same string stay silent.
                var r = value.ToFormatNumberFarm() + '%';
                if(r != resString)
                    Sounds.Play(soundScoreUp);
                percent = value;
                resString = r;
                val.SetText(resString);
            }
        }

        protected override void Init()
        {
            if (!Application.isPlaying) return;
            base.Init();
            oneBonus = (int)ExtensionsBase.Instance<ISummaryInfo>(StaticType.SummaryInfo).GetSummary(SettingName.Weight).Bonus;
            Sounds.Play(soundMarket);
        }

        protected override void AfterShow(params object[] parameters)
        {
            base.AfterShow(parameters);
            Percent = 0;

            // For example, oneBonus 2 and 50 seeds count up to 100% over 2.5 s, starting after a
            // 0.6 s delay and easing out.
            var to = DOTween.To(() => Percent, (x) => Percent = x, oneBonus * Seeds.Value, 2.5f);
            to.SetDelay(.6f);
            to.SetEase(Ease.OutCubic);
        }
    }
}
