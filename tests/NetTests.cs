using System.Collections.Generic;
using System.Linq;
using CyreLor;
using CyreLor.NET;
using CyreLor.UI;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class NetTests
    {
        private class Recorder : ISubscriber
        {
            public readonly List<Message> Messages = new List<Message>();
            public readonly List<object[]> Parameters = new List<object[]>();
            public string Description { get; set; }
            public void Reaction(Message message, params object[] parameters) { Messages.Add(message); Parameters.Add(parameters); }
        }

        private static Session Start(string connector, params string[] commands)
        {
            BattleScene.Connector = connector;
            var session = new Session("battle");
            foreach (var command in commands) session.Execute(command);
            return session;
        }

        private static Page Page => StaticType.UI.Instance<UIController>().CurrentPage;
        private static ISceneManager Scenes => StaticType.SceneManager.Instance<ISceneManager>();
        private static PController[] Units => Object.FindObjectsOfType<PController>();
        private static int Logged(string text) => Session.Log.Count(x => x.Contains(text));

        // One connection with the login; the fullest room's map is loaded and that room
        // joined; the hero (the clamped HeroChase prefab) goes to the smaller team's point.
        [Fact]
        public void ConnectorJoinsFullestRoomOnSmallerTeam()
        {
            var session = Start("connector", "net room r1 Scene=lev_desert ann team=0",
                "net room r2 Scene=lev_city bob team=0 cid team=0 dan team=1");
            "strings.login".GetData<DataString>(ReferenceType.Strings).Set("Hero");
            session.Execute("send Connector HeroChase 7");
            session.Execute("send UI ToBattle");
            session.Execute("send UI ToBattle");
            session.Execute("wait 1");

            Assert.Equal(1, Logged("Connect()!"));
            Assert.Equal("Hero", PhotonNetwork.player.NickName);
            Assert.Equal("r2", PhotonNetwork.room.Name);
            Assert.True(Scenes.InBattle);
            Assert.Equal("lev_city", Scenes.CurrentMap.Path);
            Assert.Equal(1, PhotonNetwork.player.CustomProperties["team"]);
            Assert.Equal("weapons.sword", PhotonNetwork.player.CustomProperties["weaponId"]);
            var hero = Assert.Single(Units);
            Assert.True(hero.IsMine);
            Assert.Equal("Player_Mage(Clone)", hero.name);
            Assert.Equal(20f, hero.transform.position.x);
            Assert.Equal(Page.Battle, Page);
        }

        // A tie gives team 0; the client that made the room is its master and raises CreateRoom.
        [Fact]
        public void ConnectorTieGivesTeamZeroAndMasterRaisesCreateRoom()
        {
            var session = Start("connector");
            var recorder = new Recorder();
            StaticType.Connector.AddSubscriber(recorder);
            session.Execute("send UI ToBattle");
            session.Execute("wait 1");

            Assert.Equal("room_" + Scenes.CurrentMap.Path, PhotonNetwork.room.Name);
            Assert.Equal(0, PhotonNetwork.player.CustomProperties["team"]);
            Assert.Equal(-20f, Units.Single().transform.position.x);
            Assert.Contains(Message.LoadLevelRequest, recorder.Messages);
            Assert.Contains(Message.Choose, recorder.Messages);
            Assert.Contains(Message.CreateRoom, recorder.Messages);

            // The master's bot goes to the smaller team 1 and leaves the hero's team and weapon.
            var bot = StaticType.Connector.Instance<CyreLor.NET.Connector>().SpawnWithTeam(true, "weapons.axe");
            Assert.Equal(20f, bot.transform.position.x);
            Assert.Equal(0, PhotonNetwork.player.CustomProperties["team"]);
            Assert.Equal("weapons.sword", PhotonNetwork.player.CustomProperties["weaponId"]);
        }

        // A connection that fails falls back to an offline room of a random map.
        [Fact]
        public void ConnectorFallsBackOffline()
        {
            var session = Start("connector", "net down", "send UI ToBattle", "wait 1");

            Assert.Equal(1, Logged("Offline mode"));
            Assert.True(PhotonNetwork.offlineMode);
            Assert.StartsWith("room_", PhotonNetwork.room.Name);
            Assert.Contains((string)PhotonNetwork.room.CustomProperties["Scene"], Scenes.Maps.Select(x => x.Path));
            Assert.True(PhotonNetwork.isMasterClient);
        }

        // The same flow; the team is worked out on joining and the hero is made in battle.
        [Fact]
        public void ConnectorOnSceneSpawnsInBattle()
        {
            var session = Start("onscene", "net room r1 Scene=lev_desert ann team=0", "send UI ToBattle", "wait 1");

            Assert.Equal("r1", PhotonNetwork.room.Name);
            Assert.Equal("lev_desert", Scenes.CurrentMap.Path);
            Assert.Equal(1, PhotonNetwork.player.CustomProperties["team"]);
            Assert.Equal(20f, Units.Single().transform.position.x);
            Assert.Equal(Page.Battle, Page);
        }

        // Outside a battle level (the offline fallback) ConnectorOnScene makes no hero.
        [Fact]
        public void ConnectorOnSceneSpawnsNothingOutsideBattle()
        {
            var session = Start("onscene", "net down", "send UI ToBattle", "wait 1");

            Assert.NotNull(PhotonNetwork.room);
            Assert.False(Scenes.InBattle);
            Assert.Empty(Units);
            Assert.Equal(Page.Base, Page);
        }

        // A random room is made when none is open; a joining player takes a bot's place,
        // the master counts down and StartBattle loads the room's map, where every client's
        // spawn is made.
        [Fact]
        public void ConnectorDynamicStartsBattle()
        {
            var session = Start("dynamic", "send UI ToMatchMaker", "wait 1");
            Assert.Equal(1, Logged("OnPhotonRandomJoinFailed"));
            string map = (string)PhotonNetwork.room.CustomProperties["map"];

            session.Execute("net join bob");
            session.Execute("wait 1");
            Assert.Equal(1, StaticType.AIDispatcher.Instance<IAIDispacther>().CurrentBots);
            Assert.Equal(1, Logged("Time to start: 14"));
            Assert.False(Scenes.InBattle);

            session.Execute("wait 15");
            Assert.Equal(1, Logged("Time to start: 0"));
            Assert.Equal(map, Scenes.CurrentMap.Path);
            var hero = Assert.Single(Units);
            Assert.True(hero.IsMine);
            Assert.Equal(1001, hero.GetComponent<PhotonView>().viewID);
        }

        // A spawn that arrives before the battle level waits in the queue and is made when it
        // loads; a player's leaving reaches the connector's subscribers with his nick and id.
        [Fact]
        public void ConnectorDynamicQueuesEarlySpawns()
        {
            var session = Start("dynamic", "send UI ToMatchMaker", "wait 1", "net join bob", "wait 1");
            var recorder = new Recorder();
            StaticType.Connector.AddSubscriber(recorder);
            session.Execute("net raise bob 9 2001 0 2");
            session.Execute("wait 1");
            Assert.Equal(1, Logged("InstantiationData: ai: False, pfb: 0, pId: 2, vId: 2001"));
            Assert.Empty(Units);

            session.Execute("wait 15");
            var other = Units.Single(x => x.GetComponent<PhotonView>().viewID == 2001);
            Assert.False(other.IsMine);
            Assert.Equal(2, Units.Length);

            session.Execute("net leave bob");
            session.Execute("wait 0.1");
            Assert.Equal(new object[] { "bob", 2 }, recorder.Parameters[recorder.Messages.IndexOf(Message.Disconnected)]);
        }

        // Disconnecting sends the player back to the base level; his hero goes with the
        // room, so the next battle has one hero.
        [Fact]
        public void DisconnectReturnsToBase()
        {
            var session = Start("connector", "send UI ToBattle", "wait 1");
            Assert.True(Scenes.InBattle);

            session.Execute("send UI Disconnect");
            session.Execute("wait 1");
            Assert.False(PhotonNetwork.connected);
            Assert.Equal("lev_base", Scenes.CurrentMap.Path);
            Assert.Equal(Page.Base, Page);
            Assert.Empty(Units);
            session.Execute("send UI ToBattle");
            session.Execute("wait 1");
            Assert.True(Assert.Single(Units).IsMine);
        }
    }
}
