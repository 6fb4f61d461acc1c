using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// A running time bonus (sun, rain): Left counts its seconds down; OnChangedItem is raised when
    /// it starts and when it ends.
    /// </summary>
    public class DataTimeBonus : Data
    {
        public double Seconds { get; set; }
        public new ReferenceTimeBonus Reference => (ReferenceTimeBonus)base.Reference;
        public Clamper Left => new Clamper(0, Reference.Duration, (float)Seconds);

        public DataTimeBonus(string id, IReference reference) : base(id, reference) { }

        /// <summary>
        /// The bonus's value of a setting while it runs, else 0.
        /// </summary>
        public float GetBonus(SettingName name)
        {
            return Seconds > 0 ? Reference.Settings[name].current : 0;
        }

        /// <summary>
        /// A bonus saved while running counts down from its saved seconds.
        /// </summary>
        public override void Deserealize(Dictionary<string, object> data)
        {
            base.Deserealize(data);
            if (Seconds > 0) StaticType.Coroutines.Instance<ICoroutines>().StartStaticCoroutine(this, Countdown());
        }

        /// <summary>
        /// Raises the start on the next frame, once the windows listen, and the end when no seconds are left.
        /// </summary>
        private IEnumerator Countdown()
        {
            yield return null;
            Send();
            while (Seconds > 0)
            {
                yield return null;
                Seconds = Mathf.Max(0, (float)Seconds - Time.deltaTime);
            }
            Send();
        }
    }
}
