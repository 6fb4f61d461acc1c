/*
 * Model component that exposes its stored parent offsets, its animator controller and the IK
 * elements among its children, and attaches itself under a given parent at those offsets. The IK
 * elements are collected once, on first access, and are filtered by type on each request.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Model prefab under Models/: placed at a point with its parent offsets.
    /// </summary>
    public class Model : MonoBehaviour, IModel
    {
        [SerializeField] private Vector3 parentPosition;
        [SerializeField] private Vector3 parentEulerAngles;
        [SerializeField] private RuntimeAnimatorController controller;
        private IIKElement[] ikElements;

        public Vector3 ParentPosition => parentPosition;
        public Vector3 ParentEulerAngles => parentEulerAngles;
        public Transform Transform => transform;
        /// <summary>
        /// Cached after the first read, so IK elements added to the children later are not picked
        /// up.
        /// </summary>
        public IIKElement[] IKElements => ikElements ?? (ikElements = GetComponentsInChildren<IIKElement>());
        public RuntimeAnimatorController Controller => controller;

        public List<IIKElement> GetIKByType(IKType type)
        {
            return IKElements.Where(e => e.Type == type).ToList();
        }

        public void SetParent(Transform parent, ModelPointType type)
        {
            transform.SetParent(parent, false);
            // Set after reparenting, so the offsets are taken relative to the new parent.
            transform.localPosition = parentPosition;
            transform.localEulerAngles = parentEulerAngles;
        }

        public void DestroySelf()
        {
            Destroy(gameObject);
        }
    }
}
