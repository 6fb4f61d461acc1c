namespace CyreLor
{
    public interface IBattleEntity : IEntity
    {
    }
}
