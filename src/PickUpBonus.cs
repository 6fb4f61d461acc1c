/*
 * Bonus pickup that applies a buff. When its impact type is left unset, it fills the impact type,
 * interactor type and settings from the pickup storage. On contact it hands a newly created impact
 * to the first matching buff interactor on the touching object.
 */
using CyreLor;
using UnityEngine;

namespace CyreLor
{
    public class PickUpBonus : PickUpBase
    {
        [SerializeField] private ImpactType         type;
        [SerializeField] private BuffInteractorType interactorType;

        private ISettingsContainer container;
        /// <summary>
        /// Queried with GetComponent on every access rather than cached.
        /// </summary>
        private ISettingsContainer Container
        {
            get
            {
                container = GetComponent<ISettingsContainer>();
                return container;
            }
        }

        protected override void Start()
        {
            base.Start();
            // Bonus pickups always hide their whole object after a successful interaction.
            SetActiveAfterInteract = true;
            // Only an unset (default) impact type triggers the lookup, keyed by this GameObject's
            // name.
            if (type == default(ImpactType))
            {
                // The storage must already be registered. A name without stored settings leaves
                // the pickup as it is.
                var pickUpSettings = StaticType.PickUpStorage.Instance<IPickUpStorage>().GetSettings(name);
                if (pickUpSettings == null)
                    return;
                type = pickUpSettings.Type;
                interactorType = pickUpSettings.InteractorType;
                if (Container != null)
                {
                    Container.SetSettings(pickUpSettings.Settings);
                }
            }
        }

        protected override bool Interact(Collider collider)
        {
            var interactors = collider.GetComponentsInChildren<IBuffInteractor>();
            // The first interactor whose type matches wins. With none, false is returned and no
            // pickup events are sent.
            if (interactors != null && interactors.Length != 0)
            {
                for (int i = 0; i < interactors.Length; i++)
                {
                    if (interactors[i].Type == interactorType)
                    {
                        IImpact impact = ImpactFactory.CreateImpact(type, Container != null ? Container.GetSettings() : null);
                        interactors[i].Interact(impact);
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
