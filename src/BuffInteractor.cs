using System.Collections;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Takes impacts of its type onto the unit's settings: begins them, applies them every
    /// period for the duration, then ends them.
    /// </summary>
    public class BuffInteractor : MonoBehaviour, IBuffInteractor
    {
        [SerializeField] private BuffInteractorType type;
        [SerializeField] private float duration = 10f;
        [SerializeField] private float period = 1f;
        private ISettingsContainer container;

        public BuffInteractorType Type => type;
        private ISettingsContainer Container => container ?? (container = GetComponentInParent<ISettingsContainer>());

        public void Interact(IImpact impact)
        {
            Debug.LogFormat("[BuffInteractor] {0} takes an impact", name);
            impact.Begin(Container);
            StartCoroutine(Run(impact));
        }

        private IEnumerator Run(IImpact impact)
        {
            for (float time = period; time <= duration; time += period)
            {
                yield return new WaitForSeconds(period);
                impact.Apply();
            }
            impact.End();
        }
    }
}
