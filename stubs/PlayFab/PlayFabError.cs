// Stands in for the PlayFab SDK's error type and the plugin interfaces src/PlayFab/*.cs extends.
namespace PlayFab
{
    public class PlayFabError
    {
        public string Error;
        public string ErrorMessage;
        public string GenerateErrorReport() => Error + ": " + ErrorMessage;
    }

    public interface IPlayFabPlugin { }
    public interface ITransportPlugin : IPlayFabPlugin { }
}
