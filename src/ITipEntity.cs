/*
 * Tip entry with type, title, level and reading time.
 */
namespace CyreLor
{
    public interface ITipEntity : IEntity
    {
        TipType Type { get; set; }
        string Title { get; set; }
        int Level { get; set; }
        float TimeToReading { get; set; }
    }
}
