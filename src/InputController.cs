namespace CyreLor
{
    /// <summary>
    /// The input service (StaticType.Input): its subscribers get PlayerButtonState(ButtonKey,
    /// ButtonMode) for the buttons the player presses.
    /// </summary>
    public class InputController : StaticBehaviour
    {
        public override StaticType StaticType => StaticType.Input;
    }
}
