namespace CyreLor
{
    /// <summary>
    /// A camera the camera switcher keeps.
    /// </summary>
    public interface ICamera : IMainCamera
    {
    }
}
