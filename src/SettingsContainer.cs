using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// An object's settings (a pickup's effect, a unit's values).
    /// </summary>
    public class SettingsContainer : MonoBehaviour, ISettingsContainer
    {
        [SerializeField] private Settings settings = new Settings();

        /// <summary>
        /// null when the object has no such setting.
        /// </summary>
        public Clamper GetSetting(SettingName name) => settings.Contains(name) ? settings[name] : null;
        public Settings GetSettings() => settings;
        public void SetSettings(Settings settings) { this.settings = settings; }
    }
}
