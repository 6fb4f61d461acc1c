/*
 * Exercises the engine services through Session, which each test builds first so that the services
 * behind StaticType exist for the named scene. EngineHost.Run advances simulated time in seconds,
 * so coroutines and tweens step frame by frame between assertions. Session.Execute takes text
 * commands such as "send", "click" and "drop", and the tests search its returned text for lines
 * marked "+" (now shown) or "-" (now gone). A Recorder subscribed to the UI service turns each
 * relayed message into a plain string, so assertions can compare what was sent.
 */
using System.Collections;
using System.Collections.Generic;
using CyreLor;
using CyreLor.UI;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Records each reaction as the message name, a space and the comma-joined parameters, for
        /// example "SetPage PurchaseConfirm,Shop", so assertions match whole strings.
        /// </summary>
        private class Recorder : ISubscriber
        {
            public readonly List<string> Messages = new List<string>();
            public string Description { get; set; }
            public void Reaction(Message message, params object[] parameters) => Messages.Add(message + " " + string.Join(",", parameters));
        }

        /// <summary>
        /// Never finishes on its own: it adds its id once per resumption, so the list stops growing
        /// only when the coroutine is stopped or replaced.
        /// </summary>
        private static IEnumerator Count(List<int> frames, int id)
        {
            while (true)
            {
                frames.Add(id);
                yield return null;
            }
        }

        [Fact]
        public void CoroutinesRunOnePerSender()
        {
            // Built only for its setup; the instance itself is not used.
            new Session("base");
            var coroutines = StaticType.Coroutines.Instance<ICoroutines>();
            var frames = new List<int>();
            object sender = new object();
            coroutines.StartStaticCoroutine(sender, Count(frames, 1));
            EngineHost.Run(0.1f);
            // Three or more entries mean that 0.1 s of Run resumed the routine on several frames.
            Assert.True(frames.Count >= 3);
            // Starting a second routine for the same sender must replace the first: once the list
            // is cleared, only id 2 appears.
            coroutines.StartStaticCoroutine(sender, Count(frames, 2));
            frames.Clear();
            EngineHost.Run(0.1f);
            Assert.DoesNotContain(1, frames);
            Assert.Contains(2, frames);
        }

        [Fact]
        public void TweenMovesAfterDelayThenCallsBack()
        {
            new Session("base");
            var target = new GameObject("target").transform;
            bool done = false;
            // Scale goes from 1 to 3 over 1 s after a 0.5 s delay. By 0.4 s the delay still holds;
            // by 1.0 s the run is 0.5 s in, so x lies strictly between the ends and the callback
            // has not fired; by 1.6 s x is 3 and the callback has run.
            StaticType.DOTween.Instance<ITweenAnimation>().Tween(target, () => done = true, TweenParameter.Scale, Vector3.one, 3 * Vector3.one, 1, 0.5f, TweenMode.OneWay, 1);
            Assert.Equal(Vector3.one, target.localScale);
            EngineHost.Run(0.4f);
            Assert.Equal(Vector3.one, target.localScale);
            EngineHost.Run(0.6f);
            Assert.InRange(target.localScale.x, 1.2f, 2.9f);
            Assert.False(done);
            EngineHost.Run(0.6f);
            Assert.Equal(3, target.localScale.x, 3);
            Assert.True(done);

            done = false;
            // Same call through the other tween service, with no delay and 0.5 s duration, so 0.7
            // s is enough to reach x = 1 and fire the callback.
            StaticType.TweenContainer.Instance<ITweenAnimation>().Tween(target, () => done = true, TweenParameter.Position, Vector3.zero, Vector3.right, 0.5f, 0, TweenMode.OneWay, 1);
            EngineHost.Run(0.7f);
            Assert.Equal(1, target.localPosition.x, 3);
            Assert.True(done);
        }

        [Fact]
        public void PageRequestShowsWindowWithArgumentsAndRelaysMessages()
        {
            var session = new Session("farm");
            var recorder = new Recorder();
            StaticType.UI.AddSubscriber(recorder);

            string changes = session.Execute("send UI RequestPage Page.Settings");
            Assert.Contains("+ Canvas/WindowSettingsFarm/btnStat: button", changes);
            // The second page argument travels with the request: the recorder sees both pages, and
            // the settings window is removed as the new one opens.
            changes = session.Execute("send UI RequestPage Page.PurchaseConfirm Page.Shop");
            Assert.Contains("- Canvas/WindowSettingsFarm/btnStat: button", changes);
            Assert.Contains("+ Canvas/WindowPurchaseConfirm/btnClose: button", changes);
            Assert.Contains("SetPage PurchaseConfirm,Shop", recorder.Messages);
            // The window got Page.Shop as the page to return to.
            session.Execute("click Canvas/WindowPurchaseConfirm/btnClose");
            // Closing the confirm window goes to the page passed as its return target and removes
            // every line of that window from the screen.
            Assert.Equal(Page.Shop, StaticType.UI.Instance<IUI>().CurrentPage);
            Assert.DoesNotContain(session.Screen(), x => x.StartsWith("Canvas/WindowPurchaseConfirm"));

            // Each page has its own value: the Instagram page is not the language window's.
            Assert.DoesNotContain("WindowLanguage", session.Execute("send UI RequestPage Page.Instagram"));

            // An amount and a page sent with IncomeCollected reach subscribers unchanged.
            session.Execute("send UI IncomeCollected 5 Page.Base");
            Assert.Contains("IncomeCollected 5,Base", recorder.Messages);
        }

        [Fact]
        public void TranslateFollowsLanguageAndFallsBackToKey()
        {
            new Session("base");
            // Before any language is set, the key yields the English name; after switching to
            // Russian the same key yields the Russian text, and an unknown key comes back as
            // itself.
            Assert.Equal("Russian", "language_Russian".Translate());
            StaticType.Localization.Instance<ILocalization>().SetSystemLanguage(SystemLanguage.Russian);
            Assert.Equal("Русский", "language_Russian".Translate());
            Assert.Equal("no_such_key", "no_such_key".Translate());
        }

        // screen prints a CanvasGroup's alpha other than 1 (a slot busy at a spawn) and leaves out
        // images that are off (the back of a card whose unit isn't owned).
        [Fact]
        public void ScreenShowsAlphaAndLeavesOutImagesOff()
        {
            var session = new Session("merge");
            // Dragging unit 1 from slot 1 onto spawn 0 leaves the slot's CanvasGroup at alpha 0.3,
            // which the screen prints because it is not 1.
            string changes = session.Execute("drop Canvas/WindowBoardMergeGame/rowsParent/Row[0]/Slot[slots.1]/unitRoot/Unit[units.1] Canvas/WindowBoardMergeGame/spawnsParent/Spawn[0]");
            Assert.Contains("+ Canvas/WindowBoardMergeGame/rowsParent/Row[0]/Slot[slots.1]/canvasGroup: alpha 0.3", changes);
            session.Execute("send UI RequestPage Page.Shop");
            Assert.Contains("Canvas/WindowShopMergeGame/content/ItemShopUnit[units.1]/backImage: image Units/unit_1_back", session.Screen());
            // Unit 2 is not owned, so its back image is off and gets no line at all.
            Assert.DoesNotContain(session.Screen(), x => x.Contains("ItemShopUnit[units.2]/backImage"));
        }
    }
}
