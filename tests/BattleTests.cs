using System.IO;
using System.Linq;
using CyreLor;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BattleTests
    {
        private static Session Start(params string[] commands)
        {
            BattleScene.Connector = "connector";
            var session = new Session("battle", "Android");
            foreach (var command in commands) session.Execute(command);
            return session;
        }

        private static T Get<T>(Session session, string path) => session.Find(path).GetComponent<T>();
        private static float Speed(Session session) => Get<ISettingsContainer>(session, "Unit").GetSetting(SettingName.Speed);

        // Without an interactor of the matching type nothing happens; the Medkit's stored
        // settings (Timer, Speed +3) go to the unit's Speed interactor, the pickup hides (a hidden
        // pickup is touched no more), and the timer takes the bonus back.
        [Fact]
        public void BonusPickupAppliesStoredImpact()
        {
            var session = Start("touch Pickups/Medkit Room");
            Assert.True(session.Find("Pickups/Medkit").activeSelf);
            Assert.True(Get<Collider>(session, "Pickups/Medkit/collider").enabled);
            Assert.Equal(5f, Speed(session));

            session.Execute("touch Pickups/Medkit Unit");
            Assert.Equal(8f, Speed(session));
            Assert.False(session.Find("Pickups/Medkit").activeSelf);
            session.Execute("touch Pickups/Medkit Unit");
            Assert.Equal(8f, Speed(session));

            session.Execute("wait 11");
            Assert.Equal(5f, Speed(session));
        }

        // A pickup made at runtime under a name without stored settings starts cleanly; a bonus
        // pickup without a settings container still gives its impact and hides.
        [Fact]
        public void BonusPickupWithoutStoredSettingsOrContainer()
        {
            var session = Start();
            new GameObject("Shield", typeof(PickUpBonus));
            Object.Destroy(session.Find("Pickups/Medkit").GetComponent<SettingsContainer>());
            session.Execute("wait 0.1");
            session.Execute("touch Pickups/Medkit Unit");
            Assert.Contains("[BuffInteractor] Unit takes an impact", Session.Log);
            Assert.False(session.Find("Pickups/Medkit").activeSelf);
            Assert.DoesNotContain(Session.Log, x => x.StartsWith("Exception:"));
        }

        // The unit's switcher takes the rifle (kinematic, colliders off); the UI's
        // ItemDropped drops it, physical and touchable again, and it can be taken again.
        [Fact]
        public void WeaponPickupIsTakenAndDropped()
        {
            var session = Start("touch Pickups/Rifle Unit");
            var rifle = session.Find("Unit/Rifle");
            Assert.NotNull(rifle);
            Assert.True(rifle.GetComponent<Rigidbody>().isKinematic);
            Assert.False(rifle.GetComponentInChildren<Collider>(true).enabled);

            session.Execute("send UI ItemDropped");
            Assert.Null(rifle.transform.parent);
            Assert.False(rifle.GetComponent<Rigidbody>().isKinematic);
            Assert.True(rifle.GetComponentInChildren<Collider>(true).enabled);
            session.Execute("touch Rifle Unit");
            Assert.Same(rifle, session.Find("Unit/Rifle"));
        }

        // A taken pickup plays its pickup sound; a touch that takes nothing plays none.
        [Fact]
        public void PickupPlaysItsSound()
        {
            var session = Start("touch Pickups/Medkit Room");
            Assert.DoesNotContain(Session.Log, x => x.StartsWith("Audio: play"));
            session.Execute("touch Pickups/Medkit Unit");
            Assert.Single(Session.Log, "Audio: play Sounds/pickup");
        }

        // A held weapon is not replaced by touching another one.
        [Fact]
        public void WeaponSwitcherRefusesSecondWeapon()
        {
            var session = Start("touch Pickups/Rifle Unit");
            var second = Object.Instantiate(session.Find("Unit/Rifle"));
            second.name = "Rifle2";
            second.GetComponent<IPickUpItem>().Drop();
            session.Execute("touch Rifle2 Unit");
            Assert.Null(second.transform.parent);
            Assert.True(second.GetComponentInChildren<Collider>(true).enabled);
        }

        // Both storages wrote their settings on start; a pickup is read back once and
        // cached, a weapon gets its class's controller and its icon. An unknown weapon is null
        // (logged); an unknown pickup name is read once, then cached.
        [Fact]
        public void StoragesSaveAndReadBack()
        {
            var session = Start();
            Assert.True(File.Exists(Path.Combine(session.SaveDir, "Json", "PickUps", "Medkit.json")));
            var pickups = StaticType.PickUpStorage.Instance<IPickUpStorage>();
            var medkit = pickups.GetSettings("Medkit");
            Assert.Same(medkit, pickups.GetSettings("Medkit"));
            Assert.Equal(ImpactType.Timer, medkit.Type);
            Assert.Equal(3f, medkit.Settings[SettingName.Speed].current);
            Assert.Null(pickups.GetSettings("Shield"));
            Assert.Null(pickups.GetSettings("Shield"));
            Assert.Single(Session.Log, x => x.Contains("no data PickUps/Shield"));

            var weapons = StaticType.WeaponStorage.Instance<IWeaponStorage>();
            var ak = weapons.GetSettings("AK");
            Assert.Equal(1, ak.Id);
            Assert.Equal("Rifles", ak.AnimatorController.name);
            Assert.Equal(4f, ak.Settings[SettingName.Mass].current);
            Assert.Equal("WeaponsTextures/ak", ak.IconSprite.name);
            Assert.Null(weapons.GetSettings("Bazooka"));
            Assert.Contains("Error: Weapon 'Bazooka' is NULL!", Session.Log);
        }

        // The weapon point loads Models/Weapons/Rifles/AK; a missing model keeps it. The
        // helmet point takes the item's mesh and binds its bones to the unit's skeleton.
        [Fact]
        public void ModelPointsLoadModels()
        {
            var session = Start();
            var entities = StaticType.Entities.Instance<IEntitiesContainer>();
            var point = Get<WeaponPoint>(session, "Unit/WeaponPoint");
            Assert.NotNull(point.InstantiateModel(entities.GetWeaponByID(1)));
            Assert.Null(point.InstantiateModel(entities.GetWeaponByID(2)));
            session.Execute("wait 0.1");
            Assert.NotNull(session.Find("Unit/WeaponPoint/AK(Clone)"));

            var helmet = Get<ItemPoint>(session, "Unit/Helmet");
            helmet.InstantiateModel(3);
            Assert.Equal("Helmet01", helmet.Skin.sharedMesh.name);
            Assert.Same(session.Find("Unit/Root/Head").transform, helmet.Skin.bones.Single());
        }

        // The battle level's crates register; the network's answer kills; ToHangar
        // restores; loading the hangar (on disconnect) clears them.
        [Fact]
        public void CrashablesDieByNetworkAnswer()
        {
            var session = Start("send UI ToBattle", "wait 1", "net join bob");
            string crate = StaticType.SceneManager.Instance<ISceneManager>().CurrentMap.Path + "/Crate1";
            Assert.True(session.Find(crate).activeSelf);
            session.Execute("net raise bob 1 1");
            session.Execute("wait 0.1");
            Assert.False(session.Find(crate).activeSelf);

            session.Execute("send UI ToHangar");
            Assert.True(session.Find(crate).activeSelf);
            session.Execute("send UI Disconnect");
            session.Execute("wait 1");
            Assert.Null(session.Find(crate));
        }

        // In battle on a desktop the cursor key shows the cursor while held and locks it
        // on release.
        [Fact]
        public void CursorShowsWhileHeld()
        {
            try
            {
                var session = new Session("battle", "WindowsPlayer");
                session.Execute("send UI ToBattle");
                session.Execute("wait 1");
                session.Execute("key Cursor down");
                Assert.True(Cursor.visible);
                Assert.Equal(CursorLockMode.Confined, Cursor.lockState);
                session.Execute("key Cursor up");
                Assert.False(Cursor.visible);
                Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
            }
            finally { EngineHost.Platform = RuntimePlatform.Android; }
        }

        // Outside battle, and on mobile, the key changes nothing.
        [Fact]
        public void CursorIgnoredOutsideBattleAndOnMobile()
        {
            var session = Start("key Cursor up");
            Assert.Equal(CursorLockMode.None, Cursor.lockState);
            session.Execute("send UI ToBattle");
            session.Execute("wait 1");
            session.Execute("key Cursor up");
            Assert.True(Cursor.visible);
            Assert.Equal(CursorLockMode.None, Cursor.lockState);
        }

        // Version, CPU and GPU on start; FPS after 20 frames; ping once connected; F9
        // toggles the FPS text.
        [Fact]
        public void DevelopmentOverlayShowsInfo()
        {
            var session = Start("wait 1");
            var screen = session.Execute("screen");
            Assert.Contains("DevelopmentInfo/textVersion: \"0.01.00221\"", screen);
            Assert.Contains("DevelopmentInfo/textCPU: \"" + SystemInfo.processorType, screen);
            Assert.Contains("DevelopmentInfo/textGPU: \"Stand-in GPU 1024 Mb\"", screen);
            Assert.Contains("DevelopmentInfo/textFPS: \"30.00\"", screen);
            Assert.Contains("DevelopmentInfo/textPing: \"\"", screen);

            session.Execute("send UI ToBattle");
            session.Execute("wait 1");
            Assert.Matches("textPing: \"\\d+ ms\"", session.Execute("screen"));
            Assert.Contains("- DevelopmentInfo/textFPS", session.Execute("key F9 up"));
            Assert.Contains("+ DevelopmentInfo/textFPS", session.Execute("key F9 up"));
        }

        // The base camera spins, turns faster while dragged, zooms within its limits; it
        // hides and stops on Shop, and Base gives back its speed even after Shop then Equipment.
        [Fact]
        public void BaseCameraSpinsZoomsAndFollowsPages()
        {
            var session = Start();
            var camera = session.Find("CameraInBase");
            float Angle() => camera.transform.eulerAngles.y;
            float start = Angle();
            session.Execute("wait 1");
            Assert.InRange(Angle() - start, 2.9f, 3.1f);
            start = Angle();
            session.Execute("mouse 0 0 0");
            session.Execute("mouse 30 0 0");
            Assert.InRange(Angle() - start, 10f, 11f);

            session.Execute("scroll 10");
            Assert.Equal(46f, camera.GetComponentInChildren<Camera>().fieldOfView, 3);
            session.Execute("scroll 10000");
            Assert.Equal(60f, camera.GetComponentInChildren<Camera>().fieldOfView);

            session.Execute("send UI RequestPage Page.Shop");
            Assert.False(camera.activeSelf);
            session.Execute("send UI RequestPage Page.Equipment");
            session.Execute("send UI RequestPage Page.Base");
            Assert.True(camera.activeSelf);
            start = Angle();
            session.Execute("wait 1");
            Assert.InRange(Angle() - start, 2.9f, 3.1f);
        }

        // WeaponUsed draws a red 100-unit ray from the weapon for 10 s.
        [Fact]
        public void WeaponUsedDrawsRay()
        {
            var session = Start("send UI WeaponUsed Unit/WeaponPoint");
            var line = Get<LineRenderer>(session, "Line_WeaponPoint");
            Assert.Equal(Color.red, line.startColor);
            var points = new Vector3[2];
            line.GetPositions(points);
            Assert.Equal(new Vector3(0, 0, 100), points[1]);
            session.Execute("wait 10");
            Assert.Null(session.Find("Line_WeaponPoint"));
        }

        // A press on the room is logged.
        [Fact]
        public void RoomLogsPress()
        {
            Start("mousedown Room");
            Assert.Contains("Warning: Down on: Room", Session.Log);
        }
    }
}
