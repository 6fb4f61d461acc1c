/*
 * Serializable weapon data: identity, class, animator controller, icon name and settings, plus an
 * icon sprite loaded on demand from the weapon texture bundle. Load fills the ID, class and
 * settings from a parsed dictionary and leaves the name as constructed.
 */
using CyreLor;
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    [System.Serializable]
    public class WeaponSettings : IWeaponData
    {
        [SerializeField] private string name  = "";
        /// <summary>
        /// Stays -1 until set by Load or the inspector.
        /// </summary>
        [SerializeField] private int    id    = -1;
        [SerializeField] private WeaponClass weaponClass = WeaponClass.AssaultRifle;
        [SerializeField] private RuntimeAnimatorController animatorController;
        [SerializeField] private string icon  = "";

        [SerializeField] private Settings settings;
        /// <summary>
        /// Not serialized; cached on the first non-null load.
        /// </summary>
        private Sprite iconSprite;


        public Sprite IconSprite
        {
            get
            {
                // A null result is not cached, so the next access asks the loader again.
                if(iconSprite == null)
                {
                    iconSprite = StaticType.AssetBundlesLoader.Instance<IAssetBundlesLoader>().Get<Sprite>(AssetBundleType.WeaponsTextures, icon);
                }
                return iconSprite;
            }
        }
        public string Name                                    => name;
        public int Id                                         => id;
        public WeaponClass WeaponClass                        => weaponClass;
        public Settings Settings                              => settings;
        public RuntimeAnimatorController AnimatorController   { get => animatorController; set => animatorController = value; }

        public WeaponSettings() { }
        public WeaponSettings(string name) { this.name = name; }

        public void Load(Dictionary<string, object> dictionary)
        {
            Debug.LogFormat("Try load '{0}' from dictionary: '{1}'", name, dictionary.Count);
            id = dictionary.Extract<int>("id");
            weaponClass = dictionary.Extract<WeaponClass>("weaponClass");
            // The "settings" entry is taken as an object array, which the Settings constructor
            // consumes.
            settings = new Settings(dictionary.Extract<object[]>("settings"));
        }
    }
}
