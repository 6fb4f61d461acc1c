namespace CyreLor
{
    /// <summary>
    /// One network's ad kind for a placement: Ready once the network has an ad, Load asks for one,
    /// Show plays it.
    /// </summary>
    public abstract class AdsLogicBase
    {
        public virtual bool Ready { get; protected set; }

        public virtual void Load(params object[] parameters)
        {
        }
        public virtual void Show(params object[] parameters)
        {
        }
    }
}
