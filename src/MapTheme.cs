/*
 * Map themes listed by IMapEntity.Themes; Common is 0 and so the default.
 */
namespace CyreLor
{
    public enum MapTheme
    {
        Common,
        Military,
        Building,
        Apocalyptic
    }
}
