namespace CyreLor
{
    /// <summary>
    /// Met Seconds after the time stamp the DataLong ResourceId holds; Left is the seconds still to go.
    /// </summary>
    public class RequirementTimeResource : Reference
    {
        public string ResourceId { get; set; }
        public double Seconds { get; set; }
        public double Left => ReferenceType.Longs.GetData<DataLong>(ResourceId).Value + Seconds - ExtensionsBase.CurrentTime();
    }
}
