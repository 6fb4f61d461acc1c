/*
 * Sun bonus shortcut button. The window follows the bonus through its change event: while it runs,
 * all DOTween tweens play at triple speed, the icon flips at random intervals and collected income
 * flies out as coin clones; when it ends, speed returns to normal, current income is temporarily
 * halved and the result page is requested. The button opens the sun bonus page.
 */
using System.Collections;
using UnityEngine;
using CyreLor;
using CyreLor.FARM;
using UnityEngine.UI;
using DG.Tweening;

namespace CyreLor.UI
{
    /// <summary>
    /// Окно быстрого доступа к Бонусу Солнца
    /// </summary>
    public class WindowSun : Window
    {
        [SerializeField]
        private Button btnSun = null;
        [SerializeField]
        private Image sunIcon = null;

        [SerializeField, SoundMixerSelector(SoundMixer.UI)]
        private int soundActivated = -1, soundDeactivated = -1;

        private DataTimeBonus bonusSun;
        private bool bonusActiveSun;

        protected override void Init()
        {
            // Here base initialization is skipped entirely outside play mode.
            if (Application.isPlaying == false)
            {
                return;
            }

            base.Init();
            btnSun.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RequestPage, Page.BonusSun); });
            bonusSun = this.GetData<DataTimeBonus>(ReferenceType.TimeBonuses, "timeBonuses.sun");
            bonusSun.OnChangedItem += UpdateSunBonus;
        }

        private float bonusSunInactiveTime = -1;

        private void UpdateSunBonus()
        {
            // Each change event while active replays the sound. The scale coroutine starts only on
            // the switch from inactive to active and ends once the bonus is over.
            if (bonusSun.Left > 0)
            {
                if (bonusActiveSun == false)
                {
                    StartCoroutine(ScaleCoroutine());
                }
                bonusActiveSun = true;
                this.Sounds.Play(soundActivated);
                // The scale is global, so every DOTween tween, the coin animation included, runs
                // three times faster until the bonus ends.
                DOTween.GlobalTimeScale(3);
            }
            else
            {
                if (bonusActiveSun == true)
                {
                    bonusActiveSun = false;
                    bonusSunInactiveTime = 0;
                    this.Sounds.Play(soundDeactivated);
                    DOTween.GlobalTimeScale(1);
                    // Halving and the result request happen once per switch to inactive, because
                    // the bonusActiveSun check guards this branch.
                    this.GetDatas<DataSlotsFarm>(ReferenceType.Slots).MultiplyCurrentIncomeTemporarily(0.5f);
                    this.Reaction(StaticType.UI, Message.RequestPage, Page.SunResult);
                }
            }
        }

        private IEnumerator ScaleCoroutine()
        {
            while (true)
            {
                // Waits 2 seconds plus 8.GetRnd() between flips; the flag is checked only after
                // each wait, so the reset can trail the bonus end by up to that delay.
                yield return new WaitForSeconds(2 + 8.GetRnd());
                if (bonusActiveSun == true)
                {
                    // Negating x mirrors the icon, so successive ticks alternate which way it
                    // faces.
                    sunIcon.transform.localScale = new Vector3(sunIcon.transform.localScale.x * -1, sunIcon.transform.localScale.y, 1);
                }
                else
                {
                    sunIcon.transform.localScale = Vector3.one;
                    yield break;
                }
            }
        }

        private void Update()
        {
            if (Application.isPlaying == false)
            {
                return;
            }

            // -1 marks the idle state; after the bonus ends the counter runs up from 0 and goes
            // back to -1 once past 10 seconds.
            if (bonusSunInactiveTime == -1)
            {
                return;
            }

            bonusSunInactiveTime += Time.deltaTime;
            if (bonusSunInactiveTime > 10)
            {
                bonusSunInactiveTime = -1;
            }
        }

        public override void Reaction(Message message, params object[] parameters)
        {
            base.Reaction(message, parameters);
            if (message == Message.IncomeCollected)
            {
                if (bonusSun.Left > 0)
                {
                    CoinAnimation(parameters.Get<Image>(0));
                }
            }
        }

        private void CoinAnimation(Image image)
        {
            // Passing true keeps the clone at the source image's world position, and first sibling
            // draws it beneath the button's other children; the original is hidden. The tween's
            // 0.33 time scale offsets the global 3 set while the bonus runs, so the 0.8 s move
            // takes about 0.8 s of real time before the clone is destroyed.
            RectTransform icon = Instantiate(image, btnSun.gameObject.transform, true).rectTransform;
            icon.SetAsFirstSibling();
            image.gameObject.SetActive(false);

            ((DOTween.To(new CyreLorGetter<Vector2>(() => { return icon.anchoredPosition; }), x => { icon.anchoredPosition = x; }, new Vector2((150).GetRnd(true), (150).GetRnd(true)), 0.8f)).SetTimeScale(0.33f)).SetEase(Ease.InQuad)
                .OnComplete(() => { Destroy(icon.gameObject); });
        }
    }
}
