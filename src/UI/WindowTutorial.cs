/*
 * Tutorial window that adds nothing to the base window except skipping base initialization outside
 * play mode.
 */
using UnityEngine;
using UnityEngine.Events;

namespace CyreLor.UI
{
    /// <summary>
    /// Окно обучения
    /// </summary>
    public class WindowTutorial : Window
    {
        protected override void Init()
        {
            if (Application.isPlaying == false)
            {
                return;
            }

            base.Init();
        }
    }
}
