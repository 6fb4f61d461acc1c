/*
 * A shop action record whose reference carries its price and reward.
 */
namespace CyreLor.FARM
{
    public class DataAction : Data
    {
        public new ReferenceAction Reference => (ReferenceAction)base.Reference;

        public DataAction(string id, IReference reference) : base(id, reference) { }
    }
}
