/*
 * Places this component's GameObject at a given world position, without smoothing.
 */
using UnityEngine;

namespace CyreLor
{
    public class CameraSystemSplat : MonoBehaviour
    {
        public void SetPosition(Vector3 position)
        {
            transform.position = position;
        }
    }
}
