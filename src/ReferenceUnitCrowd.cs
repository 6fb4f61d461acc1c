namespace CyreLor
{
    /// <summary>
    /// Config of a crowd game's unit (the reference of DataUnitCrowd).
    /// </summary>
    public class ReferenceUnitCrowd : Reference { }
}
