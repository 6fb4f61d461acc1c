using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// A pointer the ExtensionMethods movers walk; while isMouseDown it draws into its lines.
    /// doTrying starts a new line instead of extending the last one.
    /// </summary>
    public class Mouse : MonoBehaviour
    {
        public bool isMouseDown;
        public bool doTrying;
        public MouseLinesContainer mouseLinesContainer;
    }
}
