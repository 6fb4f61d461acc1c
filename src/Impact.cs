using System;

namespace CyreLor
{
    /// <summary>
    /// Adds a pickup's settings to the target's settings: Permanent once, Periodic on every
    /// Apply, Timer until End takes them back.
    /// </summary>
    public class Impact : IImpact
    {
        #region Fields
        private readonly ImpactType type;
        private readonly Settings settings;
        private ISettingsContainer target;
        #endregion

        public Impact(ImpactType type, Settings settings)
        {
            this.type = type;
            this.settings = settings ?? new Settings();
        }

        #region IImpact
        /// <summary>
        /// parameters: the target ISettingsContainer.
        /// </summary>
        public void Begin(params object[] parameters)
        {
            target = parameters.Get<ISettingsContainer>(0);
            Change(1f);
        }

        public void Apply()
        {
            if (type == ImpactType.Periodic) Change(1f);
        }

        public void End()
        {
            if (type == ImpactType.Timer) Change(-1f);
        }
        #endregion

        private void Change(float sign)
        {
            if (target == null || type == ImpactType.None) return;
            foreach (SettingName name in Enum.GetValues(typeof(SettingName)))
            {
                Clamper value = settings.Contains(name) ? target.GetSetting(name) : null;
                if (value != null) value.Plus(sign * settings[name].current);
            }
        }
    }
}
