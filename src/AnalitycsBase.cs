namespace CyreLor
{
    using System.Collections.Generic;

    /// <summary>
    /// An analytics service. Besides its own StaticType it answers as StaticType.Analitycs, where
    /// the callers look for analytics.
    /// </summary>
    public abstract class AnalitycsBase : StaticBehaviour, IAnalitycs
    {
        #region API
        protected override void Awake()
        {
            base.Awake();
            StaticContainer.Set(StaticType.Analitycs, this);
        }
        public virtual void SendEvent(string eventName, Dictionary<string, object> data)
        {
        }
        public virtual void SendPurchase(IInAppItem item)
        {
        }
        #endregion
    }
}
