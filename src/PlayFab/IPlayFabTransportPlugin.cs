/*
 * Joins the transport and plugin contracts and adds two settable string credentials.
 */
using PlayFab.MultiplayerModels;

namespace PlayFab
{
    public interface IPlayFabTransportPlugin : ITransportPlugin, IPlayFabPlugin
    {
        string AuthKey { get; set; }
        string EntityToken { get; set; }
    }
}
