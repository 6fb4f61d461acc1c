using System.Collections.Generic;
using CyreLor;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// The battle objects of the battle scene: services (JSON parser, asset bundles, entities,
    /// input, cursor, pickup and weapon storages, crashable and colliders containers), the
    /// development overlay, the base camera, lines, a room; a Unit with a weapon switcher, a buff
    /// interactor, a weapon point and a helmet point; pickups (Medkit, Rifle) with their pickup sound (the
    /// scene's sound 0); the model prefabs
    /// under Models/; the battle maps' crates (the level prefabs Scenes/&lt;map&gt;).
    /// </summary>
    public static class BattleObjectsScene
    {
        /// <summary>
        /// Service components go under services. The views, the unit, the pickups and the prefab
        /// changes are created without that parent.
        /// </summary>
        public static void Add(Transform services)
        {
            BaseScene.Add<JsonParcer>(services);
            BaseScene.Add<AssetBundlesLoader>(services);
            BaseScene.Add<InputController>(services);
            BaseScene.Add<CursorController>(services);
            BaseScene.Add<CrashableContainer>(services);
            BaseScene.Add<CollidersContainer>(services);
            // Entity 3 is the helmet whose prefab Helmet01 gets a ModelItem below. Entity 2 names
            // a model that is not among the prefabs loaded here.
            BaseScene.Set(BaseScene.Add<EntitiesContainer>(services), "weapons", new List<WeaponEntity> {
                new WeaponEntity("1", WeaponClass.AssaultRifle, WeaponSlot.Primary, "Rifles", "AK", "AK_battle"),
                new WeaponEntity("2", WeaponClass.AssaultRifle, WeaponSlot.Primary, "Rifles", "Missing", ""),
                new WeaponEntity("3", WeaponClass.None, WeaponSlot.Helmet, "", "", "Helmet01") });
            // The interactor type Speed matches the BuffInteractor put on the unit below, so the
            // Medkit acts on that unit.
            var medkit = BaseScene.Set(BaseScene.Set(BaseScene.Set(BaseScene.Set(new PickUpSettings(), "name", "Medkit"),
                "interactor", BuffInteractorType.Speed), "type", ImpactType.Timer), "settings", Rows("Speed", 3));
            BaseScene.Set(BaseScene.Add<PickUpStorage>(services), "settings", new List<PickUpSettings> { medkit });
            // The weapon class AssaultRifle must match the animator controller below, which is
            // registered for the same class.
            var ak = BaseScene.Set(BaseScene.Set(BaseScene.Set(BaseScene.Set(new WeaponSettings("AK"), "id", 1), "icon", "ak"),
                "weaponClass", WeaponClass.AssaultRifle), "settings", Rows("Mass", 4));
            var rifles = BaseScene.Set(BaseScene.Set(new WeaponAnimatorController(), "weaponClass", WeaponClass.AssaultRifle),
                "animatorController", new RuntimeAnimatorController { name = "Rifles" });
            var storage = BaseScene.Set(BaseScene.Add<WeaponStorage>(services), "weapons", new List<WeaponSettings> { ak });
            BaseScene.Set(BaseScene.Set(storage, "controllers", new List<WeaponAnimatorController> { rifles }), "createSettings", true);

            BaseScene.Add<DevelopmentInfo>(null);
            var camera = BaseScene.Set(BaseScene.Set(BaseScene.Add<CameraInBase>(null), "enablePages", new List<Page> { Page.Base }),
                "senders", new[] { StaticType.UI });
            // Zoom is held in 20..60 and starts at 45, which is Percent 0.625.
            BaseScene.Set(camera, "zoom", new Clamper(20, 60, 45));
            BaseScene.Add<Lines>(null);
            BaseScene.Add<RoomView>(null, "Room").gameObject.AddComponent<Collider>();

            var unit = new GameObject("Unit", typeof(Collider), typeof(WeaponSwitcher), typeof(SettingsContainer));
            BaseScene.Set(unit.GetComponent<SettingsContainer>(), "settings", Rows("Speed", 0, 20, 5));
            BaseScene.Set(unit.AddComponent<BuffInteractor>(), "type", BuffInteractorType.Speed);
            BaseScene.Add<WeaponPoint>(unit.transform);
            // Root/Head mirrors the Head bone given to the helmet prefab's skin below.
            var root = new GameObject("Root").transform;
            root.SetParent(unit.transform, false);
            new GameObject("Head").transform.SetParent(root, false);
            BaseScene.Add<ItemPoint>(unit.transform, "Helmet");

            var pickups = new GameObject("Pickups").transform;
            // The pickups' sound settings below play clip 0. This clip has index 0 only if the
            // list was empty before.
            StaticType.Sounds.Instance<Sounds>().Clips.Add(Resources.Load<AudioClip>("Sounds/pickup"));
            BaseScene.Add<PickUpBonus>(pickups, "Medkit").gameObject.AddComponent<SettingsContainer>();
            BaseScene.Add<PickUpWeapon>(pickups, "Rifle").gameObject.AddComponent<Rigidbody>();
            // Each pickup, Medkit and Rifle, gets its own Sound child.
            foreach (Transform pickup in pickups)
            {
                var sound = BaseScene.Set(BaseScene.Add<SoundSettingsSimple>(pickup, "Sound"), "targets", new List<EffectTarget> { EffectTarget.PickUp });
                BaseScene.Set(sound, "sounds", new List<int> { 0 });
            }

            // Prefabs (the engine's placeholder assets) given their components.
            Resources.Load<GameObject>("Models/Weapons/Rifles/AK").AddComponent<Model>();
            var helmet = Resources.Load<GameObject>("Models/Items/Helmet/Helmet01").AddComponent<ModelItem>();
            helmet.Skin.sharedMesh = new Mesh { name = "Helmet01" };
            // The bone is named Head, like the unit's Root/Head.
            helmet.Skin.bones = new[] { new GameObject("Head").transform };
            helmet.Skin.bones[0].SetParent(helmet.transform, false);
            // Each map prefab gets Crate1 and Crate2 with ids 1 and 2, each with a Collider.
            foreach (var map in new[] { "lev_desert", "lev_city" })
            {
                var level = Resources.Load<GameObject>("Scenes/" + map).transform;
                for (int id = 1; id <= 2; id++)
                    BaseScene.Set(BaseScene.Add<CrashableObject>(level, "Crate" + id), "id", id).gameObject.AddComponent<Collider>();
            }
        }

        /// <summary>
        /// Wraps a single row as the only row of the table. Rows("Mass", 4) gives { { "Mass", 4 }
        /// }.
        /// </summary>
        static Settings Rows(params object[] row) => new Settings(new object[] { row });
    }
}
