/*
 * Serializable settings record for one pickup: the name the storage keys it by, the buff
 * interactor it targets, the impact type (Permanent unless set) and its settings.
 */
using UnityEngine;

namespace CyreLor
{
    [System.Serializable]
    public class PickUpSettings : IPickUpSettings
    {
        [SerializeField] private string         name = "";
        [SerializeField] private BuffInteractorType interactor;
        [SerializeField] private ImpactType     type = ImpactType.Permanent;
        [SerializeField] private Settings       settings;

        public string     Name           => name;
        public ImpactType Type           => type;
        public BuffInteractorType InteractorType => interactor;
        public Settings   Settings       => settings;
    }
}
