// Stand-in for the Unity engine's scene parts that the scripts touch: meshes, materials and their
// renderers (nothing is drawn), the camera's screen-to-ray, and raycasts against box colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Mesh : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> _Properties = new Dictionary<string, object>();

        public Texture mainTexture { get; set; }

        public void SetFloat(string name, float value)
        {
            _Properties[name] = value;
        }

        public float GetFloat(string name)
        {
            return _Properties.TryGetValue(name, out object value) ? (float)value : 0f;
        }

        public void SetTexture(string name, Texture value)
        {
            _Properties[name] = value;
        }

        public Texture GetTexture(string name)
        {
            return _Properties.TryGetValue(name, out object value) ? (Texture)value : null;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    /// <summary>
    /// One material slot, which material and sharedMaterial both read and write.
    /// </summary>
    public class MeshRenderer : Component
    {
        public Material material { get; set; }

        public Material sharedMaterial
        {
            get { return material; }
            set { material = value; }
        }
    }

    /// <summary>
    /// A unit box on its transform.
    /// </summary>
    public class BoxCollider : Component
    {
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        public static Camera main
        {
            get { return Object.FindObjectOfType<Camera>(); }
        }

        /// <summary>
        /// A perspective ray from the camera through a point in pixels of the screen, (0, 0) at its
        /// bottom left.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float x = (2f * position.x / Screen.width - 1f) * tan * Screen.width / Screen.height;
            float y = (2f * position.y / Screen.height - 1f) * tan;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
        }
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; }
        public Vector3 direction { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        internal float distance;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest hit of the ray on a box collider of an active object; false when none is hit.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (BoxCollider box in Engine.Components().OfType<BoxCollider>().Where(b => b.gameObject.activeInHierarchy))
            {
                // The ray in the box's own space keeps its parameter, which is the distance in the world.
                Vector3 origin = box.transform.InverseTransformPoint(ray.origin);
                Vector3 direction = box.transform.InverseTransformPoint(ray.origin + ray.direction) - origin;
                float near = 0f, far = float.MaxValue;
                float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    if (d[axis] == 0f)
                    {
                        if (Math.Abs(o[axis]) > 0.5f)
                            far = -1f;
                        continue;
                    }
                    float t1 = (-0.5f - o[axis]) / d[axis], t2 = (0.5f - o[axis]) / d[axis];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < hitInfo.distance)
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, distance = near };
            }
            return hitInfo.distance < float.MaxValue;
        }
    }
}
