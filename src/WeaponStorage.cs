/*
 * Shared store of weapon data with the same lifecycle as the pickup storage: it registers itself
 * under WeaponStorage in Awake, survives scene loads and clears its slot in OnDestroy. GetSettings
 * turns a weapon name into weapon data by reading it from the JSON parser and attaching the
 * animator controller set for its weapon class. With createSettings on, Start first exports the
 * inspector weapons to JSON.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace CyreLor
{
    public class WeaponStorage : MonoBehaviour, IWeaponStorage
    {
        /// <summary>
        /// Inspector-defined weapons; weapons loaded by GetSettings are appended.
        /// </summary>
        [SerializeField] private List<WeaponSettings> weapons;
        [SerializeField] private List<WeaponAnimatorController> controllers;
        /// <summary>
        /// Off by default, so Start exports nothing unless enabled in the inspector.
        /// </summary>
        [SerializeField] private bool createSettings = false;

        private Dictionary<WeaponClass, WeaponAnimatorController> controllersDictionary;
        /// <summary>
        /// Built once from controllers on first access. If two entries share a class the later one
        /// wins, and changes to the list after that are not seen.
        /// </summary>
        private Dictionary <WeaponClass, WeaponAnimatorController> ControllersDictionary
        {
            get
            {
                if (controllersDictionary == null)
                {
                    controllersDictionary = new Dictionary<WeaponClass, WeaponAnimatorController>();
                    for (int i = 0; i < controllers.Count; i++)
                    {
                        controllersDictionary[controllers[i].WeaponClass] = controllers[i];
                    }
                }

                return controllersDictionary;
            }
        }

        private Dictionary<string, IWeaponData> weaponsDictionary;
        /// <summary>
        /// Consulted first by GetSettings, before any JSON read.
        /// </summary>
        private Dictionary <string, IWeaponData> Weapons
        {
            get
            {
                if (weaponsDictionary == null)
                {
                    weaponsDictionary = new Dictionary<string, IWeaponData>();
                }

                return weaponsDictionary;
            }
        }

#region ISender
        private List<ISubscriber> subscribers;
        public List<ISubscriber> Subscribers
        {
            get
            {
                if (subscribers == null)
                {
                    subscribers = new List<ISubscriber>();
                }
                return subscribers;
            }
        }

        /// <summary>
        /// Null and already-present subscribers are ignored, so each subscriber receives an event
        /// once.
        /// </summary>
        public void AddSubscriber(ISubscriber subscriber)
        {
            if (subscriber == null)
                return;
            if (Subscribers.Contains(subscriber))
            {
                return;
            }

            Subscribers.Add(subscriber);
        }

        public void RemoveSubscriber(ISubscriber subscriber)
        {
            Subscribers.Remove(subscriber);
        }

        public void Event(Message message, params object[] parameters)
        {
            for (int i = 0; i < Subscribers.Count; i++)
            {
                Subscribers[i].Reaction(message, parameters);
            }
        }
#endregion

#region ISubscriber
        public string Description
        {
            get
            {
                return "[WeaponStorage] " + name;
            }

            set
            {
                name = value;
            }
        }

        public virtual void Reaction(Message message, params object[] parameters)
        {
        }
#endregion

        public bool IsEmpty                                   => false;
        public StaticType StaticType                          => StaticType.WeaponStorage;
        public void SaveInstance()                            { StaticContainer.Set(StaticType, this);          }
        public void DeleteInstance()                          { StaticContainer.Set(StaticType, null);          }

        /// <summary>
        /// Registered in Awake so other components can reach it from their Start.
        /// </summary>
        private void Awake()
        {
            DontDestroyOnLoad(this);

            SaveInstance();
        }

        private void OnDestroy()
        {
            DeleteInstance();

            StaticContainer.Get(StaticType.UI).RemoveSubscriber(this);
        }

        private void Start()
        {
            if (createSettings)
            {
                for (int i = 0; i < weapons.Count; i++)
                {
                    StaticType.JsonParcer.Instance<IJsonParcer>().SaveData(weapons[i], AssetBundleType.Weapons, weapons[i].Name);
                }
            }
        }

        

        /// <summary>
        /// Weapon data loaded from JSON gets the animator controller registered for its weapon
        /// class, if any, before being appended to weapons and returned. When the parser returns
        /// null, an error is logged and null is returned, and callers must handle that.
        /// </summary>
        public IWeaponData GetSettings(string name)
        {
            Debug.LogWarningFormat(this, "Try get weapon from json: {0}", name);

            IWeaponData weapon = null;
            if(!Weapons.TryGetValue(name, out weapon))
            {
                Debug.LogWarningFormat(this, "Get weapon from json: {0}", name);

                WeaponSettings settings = StaticType.JsonParcer.Instance<IJsonParcer>().GetData<WeaponSettings>(AssetBundleType.Weapons, name);

                WeaponAnimatorController weaponAnimatorController = null;
                if (settings != null)
                {
                    // Weapons whose class has no controller entry keep whatever controller the
                    // parsed data carries.
                    if (ControllersDictionary.TryGetValue(settings.WeaponClass, out weaponAnimatorController))
                    {
                        settings.AnimatorController = weaponAnimatorController.AnimatorController;
                    }
                    weapons.Add(settings);
                    weapon = settings;
                }
                else
                {
                    Debug.LogErrorFormat(this, "Weapon '{0}' is NULL!", name);
                }
            }
            return weapon;
        }
    }
}
