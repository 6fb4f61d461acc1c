/*
 * Runs the game against PlayFabServer, whose player records and statistics the tests read and
 * change directly. It checks login, profile upload, the choice between a saved profile and the
 * server's, and the gold leaderboard. Start opens a session and waits half a second so that login
 * and the first upload can finish. Cloud reads what the server keeps, while Get reads local data.
 * Upload runs a first session, pauses it so that pending changes are sent, and returns its save
 * folder, so that a later Start continues with that local profile against the same server.
 */
using System.Collections.Generic;
using System.Linq;
using CyreLor;
using CyreLor.UI;
using PlayFab;
using PlayFab.ClientModels;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PlayFabTests
    {
        #region Helpers
        /// <summary>
        /// With dir null the run starts without a saved profile, and the login test shows such a
        /// run creating a new account.
        /// </summary>
        private static Session Start(string dir = null, string platform = "Android")
        {
            var session = new Session("playfab", platform, dir);
            session.Execute("wait 0.5");
            return session;
        }

        private static T Get<T>(ReferenceType type, string id) where T : Data => type.GetData<T>(id);
        /// <summary>
        /// The gold leaderboard record. Score and Send push a score, Members holds the returned
        /// rows, and RewardedVersion and RewardPlace track the previous leaderboard version.
        /// </summary>
        private static DataTop Top => ReferenceType.Tops.GetDatas<DataTops>().GetItem<DataTop>("tops.gold");
        private static string MyId => Get<DataString>(ReferenceType.Strings, "strings.playerId").Value;
        /// <summary>
        /// Looked up on each access through PlayFabServer.Call, so it reflects the server state at
        /// that moment and follows MyId to the current session's player.
        /// </summary>
        private static PlayFabServer.Player Me => PlayFabServer.Call(s => PlayFabServer.Get(s, MyId));

        /// <summary>
        /// A field of one record of a collection as the server keeps it (null: not uploaded).
        /// </summary>
        private static object Cloud(string key, string id, string field)
        {
            UserDataRecord record;
            if (!Me.Data.TryGetValue(key, out record)) return null;
            // The stored value is JSON with an 'items' array of records keyed by 'Id'. First
            // throws when the id is missing. Numbers come back with their parsed types, as the
            // asserts show: double for gems (7.0) and long for the purchase count (1L).
            var items = (List<object>)JsonHelper.FromJSON(record.Value)["items"];
            return items.Cast<Dictionary<string, object>>().First(x => (string)x["Id"] == id)[field];
        }

        private static void Gems(double delta) => Get<DataResource>(ReferenceType.Resources, "resources.gems").Increment(delta);

        private static void Score(double score)
        {
            Top.Score = score;
            Top.Send();
        }

        private static void Rival(string nick, int pow, int number)
        {
            PlayFabServer.Call(s =>
            {
                // Creates another account from a custom id, names it, and posts its score already
                // split. The leaderboard value is number × 10^(pow − 3), so pow 6 with 2000 reads
                // back as 2000000 and pow 5 with 5000 as 500000.
                var id = PlayFabServer.Login(s, "custom:" + nick, true).PlayFabId;
                s.Players[id].DisplayName = nick;
                PlayFabServer.UpdateStatistics(s, id, new List<StatisticUpdate>
                {
                    new StatisticUpdate { StatisticName = "tops.gold", Value = pow },
                    new StatisticUpdate { StatisticName = "tops.gold_number", Value = number }
                });
                return id;
            });
        }

        private static int Count(string text) => Session.Log.Count(x => x.Contains(text));

        /// <summary>
        /// Returns, in screen order, the rest of each matching screen line after the marker, so
        /// that the top rows' fields can be compared as arrays.
        /// </summary>
        private static string[] Lines(Session session, string marker) =>
            session.Screen().Where(x => x.Contains(marker)).Select(x => x.Substring(x.IndexOf(marker) + marker.Length)).ToArray();

        /// <summary>
        /// A save folder whose saved profile has the main tutorial completed.
        /// </summary>
        private static string TutorialCompleted()
        {
            return SavedProfile.Folder("{ \"tutorials\": { \"items\": [ { \"Id\": \"tutorials.main\", \"IsCompleted\": true } ] } }");
        }

        /// <summary>
        /// A first run that uploads a profile after the main tutorial or before it.
        /// </summary>
        private static string Upload(bool tutorial, double gems)
        {
            // The login Alice and the extra gems are set locally. Pause sends the pending changes,
            // and the wait lets that finish before the folder is handed back.
            var session = Start(tutorial ? TutorialCompleted() : null);
            Get<DataString>(ReferenceType.Strings, "strings.login").Set("Alice");
            Gems(gems);
            session.Execute("pause");
            session.Execute("wait 0.1");
            return session.SaveDir;
        }
        #endregion

        #region Jobs
        [Fact]
        public void LoginCreatesAccountAndSendsLoginAsDisplayName()
        {
            var session = Start();
            // A run without a save creates the profile and logs in. The display name stays unset
            // until strings.login gets a value, which then reaches the server within 0.2 seconds.
            Assert.Equal(1, Count("Amplitude: profile_creation"));
            Assert.Equal(1, Count("Amplitude: login {success: True}"));
            Assert.False(string.IsNullOrEmpty(MyId));
            Assert.Null(Me.DisplayName);

            Get<DataString>(ReferenceType.Strings, "strings.login").Set("Alice");
            session.Execute("wait 0.2");
            Assert.Equal("Alice", Me.DisplayName);
        }

        [Fact]
        public void FirstRunUploadsProfileThenSendsChangesByTimerPurchasesAtOnceAllOnPause()
        {
            var session = Start(TutorialCompleted());
            // With the tutorial completed, the first run uploads the whole profile at once: the
            // tutorial flag, gems at 0 and a gold top score.
            Assert.Equal(true, Cloud("tutorials", "tutorials.main", "IsCompleted"));
            Assert.Equal(0.0, Cloud("resources", "resources.gems", "Value"));
            Assert.NotNull(Cloud("tops", "tops.gold", "Score"));

            Gems(7);
            // A resource change waits for the timer: it is not on the server after 1 second but is
            // there by 5.
            session.Execute("wait 1");
            Assert.Equal(0.0, Cloud("resources", "resources.gems", "Value"));
            session.Execute("wait 4");
            Assert.Equal(7.0, Cloud("resources", "resources.gems", "Value"));

            Get<DataPurchase>(ReferenceType.Purchases, "purchases.noads").Increment();
            // Purchases bypass the timer and are on the server within 0.1 seconds.
            session.Execute("wait 0.1");
            Assert.Equal(1L, Cloud("purchases", "purchases.noads", "Count"));

            Gems(1);
            // Pause sends the pending gem change at once, giving 7 + 1 = 8.
            session.Execute("pause");
            session.Execute("wait 0.1");
            Assert.Equal(8.0, Cloud("resources", "resources.gems", "Value"));
        }

        [Fact]
        public void SecondRunWithOtherLocalProfileOffersServerOrLocal()
        {
            var dir = Upload(true, 100);
            // After the upload of 100 gems, 200 more are added only locally, so the next run finds
            // 300 locally against 100 on the server.
            Gems(200);

            var session = Start(dir);
            var screen = session.Execute("screen");
            // The window shows login, level and hard currency for each side. Choosing the server
            // shows the loading screen first and then loads 100 gems.
            Assert.Contains("WindowServerData/server: \"login: Alice\nlevel: 1\nhard: 100\"", screen);
            Assert.Contains("WindowServerData/local: \"login: Alice\nlevel: 1\nhard: 300\"", screen);
            session.Execute("click Canvas/WindowServerData/btnServer");
            Assert.Equal(Page.LoadingScreen, StaticType.UI.Instance<IUI>().CurrentPage);
            session.Execute("wait 0.1");
            Assert.Equal(100, Get<DataResource>(ReferenceType.Resources, "resources.gems").Value);

            Gems(200);
            // Local is again 100 + 200 = 300, and choosing it uploads 300 to the server.
            session = Start(dir);
            session.Execute("click Canvas/WindowServerData/btnLocal");
            session.Execute("wait 0.1");
            Assert.Equal(300.0, Cloud("resources", "resources.gems", "Value"));
        }

        [Fact]
        public void ScoresAreThrottledSplitAndComeBackSortedWithLastVersionPlace()
        {
            var session = Start();
            Rival("Rival", 6, 2000);
            session.Execute("wait 3");
            // Two scores sent back to back yield a single statistics request, which carries the
            // first score. 123456 is split into pow 5 (its digit count minus one) and number 1234
            // (its first four digits), so it reads back as 1234 × 10^2 = 123400.
            Score(123456);
            Score(200000);
            session.Execute("wait 0.2");
            Assert.Equal(1, Count("UpdatePlayerStatisticsRequest"));
            Assert.Equal(1, Count("UpdatePlayerStatisticsRequest: tops.gold=5,tops.gold_number=1234"));
            var rows = Top.Members.Items.Select(x => x.Place + " " + x.Nick + " " + x.Score + " " + x.IsMe).ToList();
            // Rows come back sorted by score with zero-based places. The player's own nick is
            // empty because no login was set.
            Assert.Equal(new[] { "0 Rival 2000000 False", "1  123400 True" }, rows);
            Assert.Equal(0, Top.RewardedVersion);

            // Makes the server's gold statistic due for reset now. After the next send the top
            // records that version: RewardedVersion goes to 1 and RewardPlace to 2, the player
            // having been second behind Rival.
            PlayFabServer.Call(s => s.Statistics["tops.gold"].NextReset = System.DateTime.UtcNow);
            session.Execute("wait 3");
            Score(300000);
            session.Execute("wait 0.2");
            Assert.Equal(1, Top.RewardedVersion);
            Assert.Equal(2, Top.RewardPlace);
        }

        [Fact]
        public void TopRowsShowPlaceNickScoreRewardAndOwnDelta()
        {
            var session = Start();
            // Three rivals at 2000000, 1000000 and 500000 put the player's 123400 in fourth place.
            Rival("Ann", 6, 2000);
            Rival("Bob", 6, 1000);
            Rival("Cid", 5, 5000);
            session.Execute("wait 3");
            Score(123456);
            session.Execute("wait 0.2");
            session.Execute("send UI RequestPage Page.Tournament");
            // The first three rows show medals and the player's row shows the own-place
            // background. Only that row shows a place number, 4.
            Assert.Equal(new[] { "goldMedal", "silverMedal", "bronzeMedal", "backPlaceMy" }, Lines(session, "/iconMedal: image UI/Top/"));
            Assert.Equal(new[] { "\"4\"" }, Lines(session, "/place: "));
            // Without a display name the player shows as Player_ followed by the id.
            Assert.Equal(new[] { "\"Ann\"", "\"Bob\"", "\"Cid\"", "\"Player_" + MyId + "\"" }, Lines(session, "/nick: "));
            // 2000000 and 1000000 are shown as 2M and 1M, while 500000 and 123400 are shown in
            // full.
            Assert.Equal(new[] { "\"2M\"", "\"1M\"", "\"500000\"", "\"123400\"" }, Lines(session, "/score: "));
            Assert.Equal(new[] { "\"100\"", "\"50\"", "\"25\"", "\"10\"" }, Lines(session, "/reward: "));
            Assert.Equal(new[] { "Other", "Other", "Other", "My" }, Lines(session, "/backItem: image UI/Top/backItem"));
            var mine = Object.FindObjectsOfType<ItemTop>().Single(x => x.DataMember != null && x.DataMember.IsMe);
            // The player's row is also marked by a yellow nick and the My background.
            Assert.Equal(Color.yellow, mine.transform.Find("nick").GetComponent<TMPro.TextMeshProUGUI>().color);
            // No delta is shown until the player's place has changed.
            Assert.Empty(Lines(session, "deltaText: "));

            session.Execute("wait 3");
            // A score of 3000000 lifts the player from fourth place to first. The delta shows the
            // 3 places gained, and the player's row moves to the top.
            Score(3000000);
            session.Execute("wait 0.3");
            Assert.Equal(new[] { "\"3\"" }, Lines(session, "/deltaGO/deltaText: "));
            Assert.Equal("\"Player_" + MyId + "\"", Lines(session, "/nick: ")[0]);
        }

        [Fact]
        public void TournamentReminderIsScheduledOnce()
        {
            Start();
            // Starting alone requests the leaderboard around the player twice and schedules the
            // tournament notification once.
            Assert.Equal(2, Count("GetLeaderboardAroundPlayerRequest"));
            Assert.Equal(1, Count("scheduled on 'notifications_tournament'"));
        }
        #endregion

        #region Rules
        [Fact]
        public void HardCurrencyWithinTenPercentKeepsLocalProfile()
        {
            // The server has 100 gems and the local profile 110. A gap of 10 is within ten percent
            // of 100, so the local profile is kept without asking, and a pause uploads 110.
            var dir = Upload(true, 100);
            Gems(10);
            var session = Start(dir);
            Assert.Equal(Page.Base, StaticType.UI.Instance<IUI>().CurrentPage);
            session.Execute("pause");
            session.Execute("wait 0.1");
            Assert.Equal(110.0, Cloud("resources", "resources.gems", "Value"));
        }

        [Fact]
        public void BeforeMainTutorialLocalProfileIsKept()
        {
            // Uploaded before the tutorial, the local profile is kept even with 300 gems against
            // 100, far more than ten percent apart, and no choice window opens.
            var dir = Upload(false, 100);
            Gems(200);
            Start(dir);
            Assert.Equal(Page.Base, StaticType.UI.Instance<IUI>().CurrentPage);
            Assert.Equal(300, Get<DataResource>(ReferenceType.Resources, "resources.gems").Value);
        }
        #endregion
    }
}
