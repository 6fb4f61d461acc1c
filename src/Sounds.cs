/*
 * Plays audio clips by their index in the serialized clips list. All clips go through one
 * AudioSource on the same GameObject, which is fetched or added on first use. An id that is out of
 * range logs a warning and plays nothing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Plays the clips by id, the index in clips (StaticType.Sounds); id -1 plays nothing.
    /// </summary>
    public class Sounds : StaticBehaviour, ISounds
    {
        #region Fields
        [SerializeField] private List<AudioClip> clips = new List<AudioClip>();

        private AudioSource source;
        #endregion

        #region Properties
        public override StaticType StaticType => StaticType.Sounds;
        public GameObject GameObject => gameObject;
        public List<AudioClip> Clips => clips;
        /// <summary>
        /// Caches the AudioSource on first access so later plays reuse it.
        /// </summary>
        private AudioSource Source => source != null ? source : source = gameObject.GetOrAdd<AudioSource>();
        #endregion

        #region Public
        public AudioClip GetClip(int id)
        {
            return id >= 0 && id < clips.Count ? clips[id] : null;
        }

        public AudioSource Play(int id, params object[] parameters)
        {
            // -1 means no sound and returns quietly, without the warning that other missing ids
            // give.
            if (id == -1) return null;
            AudioClip clip = GetClip(id);
            if (clip == null)
            {
                Debug.LogWarningFormat("Sounds: no clip {0}", id);
                return null;
            }
            // PlayOneShot lets clips overlap on the shared source. Callers get that same cached
            // source back, so changing it affects every sound played here.
            Source.PlayOneShot(clip);
            return Source;
        }
        #endregion
    }
}
