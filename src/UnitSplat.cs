using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// The rolling unit of a splat level.
    /// </summary>
    public class UnitSplat : MonoBehaviour
    {
        [SerializeField] private GameObject effectsComplete;
        [SerializeField, SoundMixerSelector(SoundMixer.Effect)] private int soundComplete = -1;

        /// <summary>
        /// Shows the completion effects and plays their sound.
        /// </summary>
        public void PlayEffectsCompete()
        {
            effectsComplete.SetActive(true);
            StaticType.Sounds.Instance<ISounds>().Play(soundComplete);
            Debug.LogFormat("UnitSplat: {0} completion effects", name);
        }
    }
}
