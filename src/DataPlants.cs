/*
 * The profile collection whose records are all DataPlant objects.
 */
namespace CyreLor
{
    public class DataPlants : DataCollection<DataPlant>
    {
    }
}
