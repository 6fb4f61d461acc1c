// Namespaces that the scripts import but from which they use nothing.
namespace BreadBox { }
namespace Core { }
namespace CyroNor.Snippets { }
namespace PlayFab.MultiplayerModels { }
namespace Photon.Pun { }
