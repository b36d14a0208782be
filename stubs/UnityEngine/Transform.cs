// Stand-in for the Unity engine's Transform: a node of the scene's hierarchy with its local
// position, rotation and scale, and the world values derived from its parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private Transform _Parent;
        private readonly List<Transform> _Children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        /// <summary>
        /// Read-only here, unlike Unity, where assigning parent reparents the transform.
        /// </summary>
        public Transform parent
        {
            get { return _Parent; }
        }

        /// <summary>
        /// The local values are kept as they are.
        /// </summary>
        public void SetParent(Transform parent)
        {
            // Unlike Unity's SetParent(parent), which keeps the world pose and recomputes the
            // local values, this stub keeps the local values, so the world pose follows the new
            // parent.
            _Parent?._Children.Remove(this);
            _Parent = parent;
            parent?._Children.Add(this);
        }

        public int childCount
        {
            get { return _Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _Children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return _Children.ToArray().GetEnumerator();
        }

        /// <summary>
        /// Turns by the Euler angles about the local axes.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }

        public Vector3 position
        {
            get { return TransformPoint(Vector3.zero); }
            set { localPosition = _Parent == null ? value : _Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _Parent == null ? localRotation : _Parent.rotation * localRotation; }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = localRotation * Vector3.Scale(localScale, point) + localPosition;
            return _Parent == null ? inParent : _Parent.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = _Parent == null ? point : _Parent.InverseTransformPoint(point);
            Vector3 unrotated = Quaternion.Inverse(localRotation) * (inParent - localPosition);
            return new Vector3(unrotated.x / localScale.x, unrotated.y / localScale.y, unrotated.z / localScale.z);
        }
    }
}
