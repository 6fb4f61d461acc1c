/*
 * Maps effect targets to sound ids by list position and hands the matching id to the Sounds
 * service. It plays either without a position or, on an EffectRequest message, at this object's
 * position.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Plays the sound set for an effect target (sounds[i] for targets[i]).
    /// </summary>
    public class SoundSettingsSimple : MonoBehaviour, ISoundSettings
    {
        #region Fields
        /// <summary>
        /// targets and sounds are parallel lists: a target's index in targets picks its id in
        /// sounds, so both lists must keep the same order and length.
        /// </summary>
        [SerializeField] private List<EffectTarget> targets = new List<EffectTarget>();
        [SerializeField] private List<int> sounds = new List<int>();
        #endregion

        public string Description { get; set; }

        #region API
        public void Play(EffectTarget target)
        {
            int i = targets.IndexOf(target);
            // A target missing from the list plays nothing. For a target listed twice, IndexOf
            // takes the first entry.
            if (i >= 0)
            {
                StaticType.Sounds.Instance<ISounds>().Play(sounds[i]);
            }
        }

        public void Play(EffectTarget target, Vector3 position)
        {
            int i = targets.IndexOf(target);
            if (i >= 0)
            {
                StaticType.Sounds.Instance<ISounds>().Play(sounds[i], position);
            }
        }

        /// <summary>
        /// EffectRequest plays its target's sound here.
        /// </summary>
        public void Reaction(Message message, params object[] parameters)
        {
            if (message == Message.EffectRequest)
            {
                // The EffectTarget taken from the parameters picks the sound, which plays where
                // this object stands.
                Play(parameters.Get<EffectTarget>(0), transform.position);
            }
        }
        #endregion
    }
}
