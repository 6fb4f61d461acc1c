/*
 * Plays the splat scene through text commands and checks screen dumps, scene objects and
 * Session.Log. It covers the main window, the skip button, results, result-close ads and camera
 * placement. Skip is the shared step: it shows the game mode, waits out the button's slide and
 * clicks it, and a watched rewarded ad then skips the current level and shows its result. Tests
 * chain Skip calls to advance levels, since result-close ads only start counting past level five.
 */
using System.Linq;
using CyreLor;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SplatTests
    {
        const string RemoveAds = "cyronor.rollandsplat.removeads";

        /// <summary>
        /// Matches a substring in any log line, so it also finds lines from earlier steps of the
        /// same test.
        /// </summary>
        static bool Logged(string text) => Session.Log.Any(x => x.Contains(text));

        /// <summary>
        /// Shows the game mode, waits for the skip button to slide in and clicks it.
        /// </summary>
        static void Skip(Session s)
        {
            s.Execute("send UI RequestPage Page.GameMode");
            // Waits 16 seconds because the button still refuses clicks at 14 seconds and has
            // reached its place by 16. The final wait lets the rewarded ad finish.
            s.Execute("wait 16");
            s.Execute("click Canvas/WindowGameModeSplat/buttonSkip");
            s.Execute("wait 1");
        }

        [Fact]
        public void MainWindowShowsLevelAndOpensPages()
        {
            var s = new Session("splat");
            // The screen dump lists each object as path: value, with text in quotes and buttons
            // marked as button.
            var screen = s.Execute("screen");
            Assert.Contains("Canvas/WindowMain/textLevel: \"Level 1\"", screen);
            Assert.Contains("Canvas/WindowMain/btnNoAdds: button", screen);
            s.Execute("click Canvas/WindowMain/btnSelect");
            Assert.True(Logged("page Base -> Inventory"));
            // Each button is clicked from the Base page, so the page is reset between clicks.
            s.Execute("send UI RequestPage Page.Base");
            s.Execute("click Canvas/WindowMain/btnChest");
            Assert.True(Logged("page Base -> Daily"));
            s.Execute("send UI RequestPage Page.Base");
            s.Execute("click Canvas/WindowMain/btnNoAdds");
            Assert.True(Logged("page Base -> NoAds"));
            // With the remove-ads purchase counted, the next Base show leaves out the no-ads
            // button.
            RemoveAds.GetData<DataPurchase>(ReferenceType.Purchases).Increment();
            s.Execute("send UI RequestPage Page.Base");
            Assert.DoesNotContain("btnNoAdds", s.Execute("screen"));
        }

        [Fact]
        public void SkipButtonSlidesInThenEndsGameWithAd()
        {
            var s = new Session("splat");
            "longs.moves.session".GetData<DataLong>(ReferenceType.Longs).Set(7);
            s.Execute("send UI RequestPage Page.GameMode");
            // The button starts hidden at y -600 and slides to -300 by 16 seconds. At 14 seconds a
            // click is still refused.
            var skip = s.Find("Canvas/WindowGameModeSplat/buttonSkip").transform;
            Assert.Equal(-600, skip.localPosition.y);
            s.Execute("wait 14");
            Assert.StartsWith("not clickable", s.Execute("click Canvas/WindowGameModeSplat/buttonSkip"));
            s.Execute("wait 2");
            // Checked to one decimal place.
            Assert.Equal(-300, skip.localPosition.y, 1);
            s.Execute("click Canvas/WindowGameModeSplat/buttonSkip");
            // A click scales the button up. One second later the rewarded ad has been watched.
            Assert.True(skip.localScale.x > 1);
            s.Execute("wait 1");
            Assert.True(Logged("'rewardedVideo' watched"));
            var level = "levels.1".GetData<DataLevelSplat>(ReferenceType.Scenes);
            // The skipped level keeps the 7 moves set on longs.moves.session as its steps.
            Assert.True(level.Skipped);
            Assert.Equal(7, level.Steps);
            Assert.True(s.Find("Level/Unit/effectsComplete").activeSelf);
            Assert.True(Logged("page GameMode -> Result"));
            // A second show puts the button back and it takes no clicks until it slid in again.
            s.Execute("send UI RequestPage Page.GameMode");
            Assert.Equal(-600, skip.localPosition.y);
            Assert.StartsWith("not clickable", s.Execute("click Canvas/WindowGameModeSplat/buttonSkip"));
        }

        [Fact]
        public void UnwatchedAdDoesNothing()
        {
            var s = new Session("splat");
            // ads skip makes the next ad close early, so there is no reward: the level stays
            // unskipped and no complete effect shows.
            s.Execute("ads skip");
            Skip(s);
            Assert.True(Logged("'rewardedVideo' closed early"));
            Assert.False("levels.1".GetData<DataLevelSplat>(ReferenceType.Scenes).Skipped);
            Assert.False(s.Find("Level/Unit/effectsComplete").activeSelf);
        }

        [Fact]
        public void ResultShowsLevelMovesAndTime()
        {
            var s = new Session("splat");
            "longs.moves.session".GetData<DataLong>(ReferenceType.Longs).Set(12);
            // After level 1 is skipped with 12 moves, the result titles Level 2 and shows 12 moves
            // and 0:00.
            Skip(s);
            var screen = s.Execute("screen");
            Assert.Contains("Canvas/WindowResultSplat/title1: \"Level 2\"", screen);
            Assert.Contains("Canvas/WindowResultSplat/valueMoves: \"12\"", screen);
            Assert.Contains("Canvas/WindowResultSplat/valueTime: \"0:00\"", screen);
            var level = "levels.1".GetData<DataLevelSplat>(ReferenceType.Scenes);
            // Skipping still records a start time and a non-negative duration for the level.
            Assert.True(level.StartTime > 0 && level.Duration >= 0);
            s.Execute("click Canvas/WindowResultSplat/buttonNext");
            Assert.True(Logged("page Result -> Base"));
            // Before level five, a result close leaves the close counter at zero.
            Assert.Equal(0, "resources.resultCloseCount".GetData<DataResource>(ReferenceType.Resources).Value);
            // The next level begins when the game mode shows it, so its result shows its own time.
            Skip(s);
            screen = s.Execute("screen");
            Assert.Contains("Canvas/WindowResultSplat/title1: \"Level 3\"", screen);
            Assert.Contains("Canvas/WindowResultSplat/valueTime: \"0:00\"", screen);
        }

        [Fact]
        public void ResultPastLevelFiveShowsAdEveryThirdClose()
        {
            var s = new Session("splat");
            // Five skips move play past level five, where closes are counted.
            for (int i = 0; i < 5; i++) Skip(s);
            for (int i = 0; i < 3; i++)
            {
                s.Execute("send UI RequestPage Page.Result");
                s.Execute("click Canvas/WindowResultSplat/buttonNext");
                // Logged is cumulative, so it is false after the first two closes and true from
                // the third, when the video shows.
                Assert.Equal(i == 2, Logged("'video' shown"));
            }
            // The first video also opens the NoAds page, once.
            Assert.Equal(1, Session.Log.Count(x => x.Contains("-> NoAds")));
            for (int i = 0; i < 3; i++)
            {
                s.Execute("send UI RequestPage Page.Result");
                s.Execute("click Canvas/WindowResultSplat/buttonNext");
            }
            // Three more closes show a second video but do not open NoAds again.
            Assert.Equal(2, Session.Log.Count(x => x.Contains("'video' shown")));
            Assert.Equal(1, Session.Log.Count(x => x.Contains("-> NoAds")));
        }

        [Fact]
        public void RemoveAdsPurchaseStopsResultAds()
        {
            var s = new Session("splat");
            for (int i = 0; i < 6; i++) Skip(s);
            // Counting the purchase after six skips stops close counting, so the counter stays at
            // zero and no video shows.
            RemoveAds.GetData<DataPurchase>(ReferenceType.Purchases).Increment();
            for (int i = 0; i < 3; i++)
            {
                s.Execute("send UI RequestPage Page.Result");
                s.Execute("click Canvas/WindowResultSplat/buttonNext");
            }
            Assert.Equal(0, "resources.resultCloseCount".GetData<DataResource>(ReferenceType.Resources).Value);
            Assert.False(Logged("'video' shown"));
        }

        [Fact]
        public void CameraMovesInWorldSpace()
        {
            var s = new Session("splat");
            var camera = s.Find("Camera");
            // Passing false keeps the camera's local values while Level moves to x 5.
            camera.transform.SetParent(s.Find("Level").transform, false);
            s.Find("Level").transform.position = new Vector3(5, 0, 0);
            // SetPosition sets the world position. World (1, 2, 3) under Level at x 5 gives a
            // local position of (1 - 5, 2, 3) = (-4, 2, 3).
            camera.GetComponent<CameraSystemSplat>().SetPosition(new Vector3(1, 2, 3));
            Assert.Equal(new Vector3(1, 2, 3), camera.transform.position);
            Assert.Equal(new Vector3(-4, 2, 3), camera.transform.localPosition);
        }
    }
}
