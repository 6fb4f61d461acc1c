/*
 * Shared state for the IronSource ad logics: the placement id passed on when showing, a platform
 * id, and a completion callback. Subclasses clear the callback after they invoke it.
 */
namespace CyreLor
{
using System;
using UnityEngine;

    public class AdsLogicIronSource : AdsLogicBase
    {
        protected Action<bool> callback;
        protected string placementId = "";
        protected string platformId = "";
        public override bool Ready => base.Ready;

        public AdsLogicIronSource(string placementId, string platformId, Action<bool> callback)
        {
            this.placementId = placementId;
            this.platformId = platformId;
            this.callback = callback;
        }
    }
}
