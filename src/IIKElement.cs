/*
 * Tags an inverse-kinematics goal with the camera view it belongs to and lets it be switched on an
 * Animator.
 */
using UnityEngine;

namespace CyreLor
{
    public enum IKType
    {
        None,
        FirstPerson,
        ThirdPerson
    }
    public interface IIKElement
    {
        bool Active { get; set; }
        AvatarIKGoal Goal { get; }
        IKType Type { get; }
        void Enable(Animator animator, bool value);
    }
}
