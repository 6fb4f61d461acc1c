/*
 * Empty component that marks a GameObject by its type alone.
 */
using UnityEngine;

namespace CyreLor
{
    public class WorkSpaceView : MonoBehaviour
    {
    }
}
