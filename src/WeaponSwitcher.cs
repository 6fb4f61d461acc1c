using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Holds a unit's weapon object: takes a weapon (a held one is replaced only when forced, and
    /// dropped) and drops it on ItemDropped, which the own unit's switcher hears from the UI.
    /// </summary>
    public class WeaponSwitcher : MonoBehaviour, IWeaponSwitcher
    {
        [SerializeField] private bool isMine = true;
        private GameObject weapon;

        public bool IsMine => isMine;
        public IWeaponBehaviour CurrentWeapon => weapon == null ? null : weapon.GetComponent<IWeaponBehaviour>();
        public string Description { get => "[WeaponSwitcher] " + name; set => name = value; }

        public bool GetWeapon(GameObject weapon, bool force)
        {
            if (this.weapon != null && !force)
            {
                return false;
            }
            if (this.weapon != null)
            {
                Drop();
            }
            this.weapon = weapon;
            weapon.transform.SetParent(transform, false);
            weapon.GetComponent<IPickUpItem>()?.PickUp();
            Debug.LogFormat("{0} takes '{1}'", Description, weapon.name);
            return true;
        }

        public void Reaction(Message message, params object[] parameters)
        {
            if (message == Message.ItemDropped && weapon != null)
            {
                Drop();
            }
        }

        private void Start()
        {
            if (isMine)
            {
                StaticType.UI.AddSubscriber(this);
            }
        }

        private void Drop()
        {
            var item = weapon.GetComponent<IPickUpItem>();
            weapon.transform.SetParent(null, true);
            weapon = null;
            item?.Reaction(Message.ItemDropped);
        }
    }
}
