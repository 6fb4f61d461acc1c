/*
 * Holds line renderers and creates each new one as a child of this container, keeping it in the
 * lines list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    public class MouseLinesContainer : MonoBehaviour
    {
        public static MouseLinesContainer instance;
        public List<LineRenderer> lines = new List<LineRenderer>();

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Starts a new line under the container.
        /// </summary>
        public LineRenderer GetLine()
        {
            // The name uses the count before the add, so lines come out as Line0, Line1 and so on.
            var go = new GameObject("Line" + lines.Count);
            go.transform.SetParent(transform, false);
            var line = go.AddComponent<LineRenderer>();
            lines.Add(line);
            return line;
        }
    }
}
