/*
 * Kinds of impact, None through Timer; IPickUpSettings.Type holds one.
 */
namespace CyreLor
{
    public enum ImpactType
    {
        None,
        Permanent,
        Periodic,
        Timer
    }
}
