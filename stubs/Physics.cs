// Stand-in for Unity's engine (UnityEngine), written for this project: layers read from the
// project's TagManager.asset, and raycasts against box colliders.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        static string[] names;
        int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        /// <summary>
        /// The layer's number in the project's layer list, or -1.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            // The list is read once, on the first call, from ProjectSettings/TagManager.asset
            // beside the program, so a missing file throws here. Unity's NameToLayer reads no file
            // and gives -1 for an unknown name.
            names ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"))
                .SkipWhile(l => l.Trim() != "layers:").Skip(1)
                .TakeWhile(l => l.TrimStart().StartsWith("-"))
                .Select(l => l.Trim().Substring(1).Trim()).ToArray();
            return Array.IndexOf(names, layerName);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Transform transform;
    }

    public class BoxCollider : Behaviour
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Where a ray from outside enters the box, scaled, turned and moved by its transform.
        /// </summary>
        internal bool Hit(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            distance = 0;
            normal = Vector3.zero;
            Quaternion inverse = Quaternion.Inverse(transform.rotation);
            Vector3 scale = transform.lossyScale;
            Vector3 o = inverse * (origin - transform.position), d = inverse * direction;
            float[] lo = { o.x / scale.x - center.x, o.y / scale.y - center.y, o.z / scale.z - center.z };
            float[] dir = { d.x / scale.x, d.y / scale.y, d.z / scale.z };
            float[] half = { size.x / 2, size.y / 2, size.z / 2 };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            int axis = 0;
            for (int i = 0; i < 3; i++) {
                if (Math.Abs(dir[i]) < 1e-9f) {
                    if (Math.Abs(lo[i]) > half[i]) {
                        return false;
                    }
                    continue;
                }
                float t1 = (-half[i] - lo[i]) / dir[i], t2 = (half[i] - lo[i]) / dir[i];
                if (Math.Min(t1, t2) > near) {
                    near = Math.Min(t1, t2);
                    axis = i;
                }
                far = Math.Min(far, Math.Max(t1, t2));
            }
            var n = new float[3];
            n[axis] = -Math.Sign(dir[axis]) / (axis == 0 ? scale.x : axis == 1 ? scale.y : scale.z);
            normal = (transform.rotation * new Vector3(n[0], n[1], n[2])).normalized;
            distance = Math.Max(near, 0);
            // A ray that starts inside the box does not hit it.
            return near >= -1e-4f && near <= far;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);

        /// <summary>
        /// The nearest enabled box collider within the distance, on an active object whose layer is
        /// in the mask.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            Vector3 d = direction.normalized;
            // Only BoxCollider components are tested, whereas Unity's Physics.Raycast checks every
            // kind of collider.
            foreach (GameObject g in GameObject.all.Where(g => (layerMask & 1 << g.layer) != 0 && g.inScene && g.activeInHierarchy)) {
                foreach (BoxCollider box in g.components.OfType<BoxCollider>().Where(b => b.enabled)) {
                    if (box.Hit(origin, d, out float t, out Vector3 normal) && t <= maxDistance && t < hitInfo.distance) {
                        hitInfo = new RaycastHit { point = origin + d * t, normal = normal, distance = t, transform = box.transform };
                    }
                }
            }
            return hitInfo.transform != null;
        }
    }
}
