/*
 * Looks up the module held in a given module slot.
 */
namespace CyreLor
{
    public interface IModulesController
    {
        IModule GetModule(ModuleSlot slot);
    }
}
