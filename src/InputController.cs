using System;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// The input service (StaticType.Input): its subscribers get PlayerButtonState(ButtonKey,
    /// ButtonMode) for the buttons the player presses, read from the input settings' buttons named
    /// after each ButtonKey.
    /// </summary>
    public class InputController : StaticBehaviour
    {
        public override StaticType StaticType => StaticType.Input;

        private void Update()
        {
            foreach (ButtonKey key in Enum.GetValues(typeof(ButtonKey)))
            {
                if (Input.GetButtonDown(key.ToString()))
                {
                    Event(Message.PlayerButtonState, key, ButtonMode.Down);
                }
                else if (Input.GetButtonUp(key.ToString()))
                {
                    Event(Message.PlayerButtonState, key, ButtonMode.Up);
                }
            }
        }
    }
}
