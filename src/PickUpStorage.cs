/*
 * Shared store of pickup settings. Awake registers it in the static container under PickUpStorage
 * and keeps it across scene loads, and OnDestroy clears that slot. Lookups by name go through a
 * dictionary that is filled from the JSON parser on a miss. With createSettings on, Start first
 * writes each inspector entry out to JSON, so those entries can be read back by name.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace CyreLor
{
    public class PickUpStorage : MonoBehaviour, IPickUpStorage
    {
        /// <summary>
        /// Inspector-defined entries; names loaded later by GetSettings are appended here too.
        /// </summary>
        [SerializeField] private List<PickUpSettings> settings;
        /// <summary>
        /// When true, Start exports every inspector entry to the parser under its Name.
        /// </summary>
        [SerializeField] private bool createSettings = true;

        private Dictionary<string, PickUpSettings> dictionary;
        private Dictionary <string, PickUpSettings> Dictionary
        {
            get
            {
                if (dictionary == null)
                {
                    dictionary = new Dictionary<string, PickUpSettings>();
                }

                return dictionary;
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

        public void AddSubscriber(ISubscriber subscriber)
        {
            if (subscriber == null)
            {
                Debug.LogErrorFormat("Subscriber is null! {0}", Description);
                return;
            }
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
                return "[PickUpStorage] " + name;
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

        public bool IsEmpty => false;
        public StaticType StaticType => StaticType.PickUpStorage;
        public void SaveInstance()
        {
            StaticContainer.Set(StaticType, this);
        }

        public void DeleteInstance()
        {
            StaticContainer.Set(StaticType, null);
        }

        /// <summary>
        /// Registering in Awake lets Start methods of objects loaded with it, such as a bonus
        /// pickup's lookup, find the storage.
        /// </summary>
        private void Awake()
        {
            SaveInstance();

            DontDestroyOnLoad(this);
        }

        private void OnDestroy()
        {
            DeleteInstance();

            // Also drops this storage from the UI instance's subscribers.
            StaticContainer.Get(StaticType.UI).RemoveSubscriber(this);
        }

        private void Start()
        {
            if (createSettings)
            {
                for (int i = 0; i < settings.Count; i++)
                {
                    StaticType.JsonParcer.Instance<IJsonParcer>().SaveData(settings[i], AssetBundleType.PickUps, settings[i].Name);
                }
            }
        }

        

        /// <summary>
        /// A name seen before returns the stored result, even a null one, without asking the parser
        /// again. A new name is parsed, appended to the list and cached.
        /// </summary>
        public IPickUpSettings GetSettings(string name)
        {
            PickUpSettings setting = null;
            if(!Dictionary.TryGetValue(name, out setting))
            {
                setting = StaticType.JsonParcer.Instance<IJsonParcer>().GetData<PickUpSettings>(AssetBundleType.PickUps, name);
                settings.Add(setting);
                Dictionary[name] = setting;
            }
            return setting;
        }
    }
}
