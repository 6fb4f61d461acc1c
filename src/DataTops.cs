namespace CyreLor
{
    /// <summary>
    /// The profile's leaderboards (ReferenceType.Tops).
    /// </summary>
    public class DataTops : DataCollection<DataTop>
    {
    }
}
