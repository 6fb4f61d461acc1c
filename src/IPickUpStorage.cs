/*
 * Static store returning pickup settings looked up by a name string.
 */
namespace CyreLor
{
    public interface IPickUpStorage: IStatic
    {
        IPickUpSettings GetSettings(string name);
    }
}
