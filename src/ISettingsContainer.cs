/*
 * Holds settings: one clamped value by name, or the whole Settings read and replaced.
 */
namespace CyreLor
{
    public interface ISettingsContainer
    {
        Clamper GetSetting(SettingName name);
        Settings GetSettings();
        void SetSettings(Settings settings);
    }
}
