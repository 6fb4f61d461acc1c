/*
 * Runs the in-level skip offer. On each showing it starts the field's game, stops any tween on the
 * skip button, parks the button at its start spot and slides it in after timeToSkip seconds. A
 * click plays a pulse, then asks for the ad price to be paid. Only a successful payment ends the
 * game and plays the unit's completion effects.
 */
using System.Collections;
using CyroNor.Snippets;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CyreLor.UI.SPLAT
{
    public class WindowGameModeSplat : Window
    {
        [SerializeField] private Button buttonSkip;
        [SerializeField] private RectTransform startPosition;
        [SerializeField] private RectTransform targetPosition;
        [SerializeField] private ReferencePriceAds priceSkipAds;
        [SerializeField] private float timeToSkip = 15;

        private UnitSplat unit;

        protected override void AfterShow(params object[] parameters)
        {
            base.AfterShow(parameters);
            FindObjectOfType<FieldSplat>().StartGame();
            #region Tween

            // Stopping running tweens first keeps a slide left over from an earlier showing from
            // moving the button away from the reset position.
            buttonSkip.transform.StopAllTweens();
            #endregion
            buttonSkip.transform.localPosition = startPosition.localPosition;
            // Takes no clicks until it has slid in again.
            buttonSkip.interactable = false;
            // OnEndTween adds this handler back after every slide-in, so removing it here keeps
            // the handler from stacking across showings.
            buttonSkip.onClick.RemoveListener(OnSkipClick);
            StartCoroutine(Timer());

            IEnumerator Timer()
            {
                #region Cache

                WaitForSeconds toSkip = new WaitForSeconds(timeToSkip);

                #endregion

                yield return toSkip;
                // With the default of 15, the button starts moving 15 seconds after the window
                // shows and arrives half a second later.
                buttonSkip.transform.TweenPosition(OnEndTween, targetPosition.localPosition, 0.5f, TweenMode.OneWay);

            }
            void OnEndTween()
            {
                buttonSkip.interactable = true;
                buttonSkip.onClick.AddListener(OnSkipClick);
            }
            void OnSkipClick()
            {

                buttonSkip.transform.TweenScale(OnEndTweenClick, TweenMode.PingPong, 1);
            }
            void OnEndTweenClick()
            {
                priceSkipAds.Pay(Payer, OnPay, 1);
            }
            void OnPay(bool result)
            {
                if (result)
                {
                    FindObjectOfType<FieldSplat>().EndGame();

                    // The unit is found once and then kept for later successful skips.
                    if (unit == null)
                    {
                        unit = FindObjectOfType<UnitSplat>();
                    }
                    unit.PlayEffectsCompete();
                }
            }
        }
    }
}
