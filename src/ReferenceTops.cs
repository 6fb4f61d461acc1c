/*
 * Typed collection of leaderboard configs, with no fields of its own.
 */
namespace CyreLor
{
    public class ReferenceTops : ReferenceCollection<ReferenceTop>
    {
    }
}
