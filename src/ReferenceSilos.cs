/*
 * Typed collection of silo upgrades, plus a SiloIconsPath string.
 */
namespace CyreLor
{
    public class ReferenceSilos : ReferenceCollection<ReferenceSilo>
    {
        public string SiloIconsPath { get; set; }
    }
}
