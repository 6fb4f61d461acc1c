using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Marks a sound id field with the mixers whose clips the inspector offers for it.
    /// </summary>
    public class SoundMixerSelectorAttribute : PropertyAttribute
    {
        public SoundMixerSelectorAttribute(params SoundMixer[] mixers)
        {
        }
    }
}
