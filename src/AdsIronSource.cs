/*
 * Ad provider registered under the AdsIronSource static type, relying on the base initialisation.
 */
namespace CyreLor
{
    using UnityEngine;


    public class AdsIronSource : AdsBase
    {
        public override StaticType StaticType => StaticType.AdsIronSource;

        public override void Init()
        {
            base.Init();
        }
    }
}
