/*
 * Static network event sender, with RaiseEvent and a RaiseEventAll variant, each taking
 * parameters.
 */
namespace CyreLor
{
    public interface INetEventsDispatcher: IStatic
    {
        void RaiseEvent(NetEvent netEvent, params object[] parameters);
        void RaiseEventAll(NetEvent netEvent, params object[] parameters);
    }
}
