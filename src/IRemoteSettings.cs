/*
 * An IStatic service type that declares no members of its own.
 */
namespace CyreLor
{
    public interface IRemoteSettings : IStatic
    {
    }
}
