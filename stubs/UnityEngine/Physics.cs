// Stand-in for Unity's physics, kept plain: colliders are axis-aligned boxes or spheres taken
// from their transform; raycasts test them; CharacterController.Move stops on the ground below.
// As in Unity, a ray does not hit the collider it starts inside.
// Trigger and collision messages are sent by whoever plays the physics (a test or the host).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, transform.lossyScale); }
        }

        // Distance along the ray to this collider's surface, or -1 when the ray misses it.
        internal virtual float Hit(Ray ray, out Vector3 normal)
        {
            Bounds b = bounds;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            normal = Vector3.zero;
            Vector3 nearNormal = Vector3.zero;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis);
                float lo = Axis(b.min, axis), hi = Axis(b.max, axis);
                if (Mathf.Abs(d) < 1e-8f)
                {
                    if (o < lo || o > hi)
                        return -1;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                float sign = -1;
                if (t1 > t2)
                {
                    float t = t1;
                    t1 = t2;
                    t2 = t;
                    sign = 1;
                }
                if (t1 > near)
                {
                    near = t1;
                    nearNormal = Vector3.zero;
                    if (axis == 0) nearNormal.x = sign;
                    if (axis == 1) nearNormal.y = sign;
                    if (axis == 2) nearNormal.z = sign;
                }
                far = Mathf.Min(far, t2);
                if (near > far || far < 0)
                    return -1;
            }
            normal = nearNormal;
            return near < 0 ? -1 : near;
        }

        internal static float Axis(Vector3 v, int axis)
        {
            return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(size, transform.lossyScale);
                // Bounds here ignore the transform's rotation, and Hit tests that upright box. So
                // a rotated BoxCollider is hit as if unrotated in this stub, while Unity raycasts
                // against the oriented box.
                return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        private float worldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }

        public override Bounds bounds
        {
            get { return new Bounds(transform.TransformPoint(center), Vector3.one * worldRadius * 2); }
        }

        internal override float Hit(Ray ray, out Vector3 normal)
        {
            Vector3 c = transform.TransformPoint(center);
            Vector3 oc = ray.origin - c;
            float r = worldRadius;
            float b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r;
            float disc = b * b - q;
            normal = Vector3.zero;
            if (disc < 0)
                return -1;
            float t = q <= 0 ? -1 : -b - Mathf.Sqrt(disc);
            if (t >= 0)
                normal = (ray.GetPoint(t) - c).normalized;
            return t;
        }
    }

    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4
    }

    public class CharacterController : Collider
    {
        public float height = 2f;
        public float radius = 0.5f;
        public Vector3 center;
        public bool isGrounded { get; private set; }

        public override Bounds bounds
        {
            get { return new Bounds(transform.TransformPoint(center), new Vector3(radius * 2, height, radius * 2)); }
        }

        /// <summary>
        /// This stub only stops downward or level motion on the tops of colliders under the
        /// controller's centre, and only while the feet start at most 0.01 above that top. Sideways
        /// and upward motion pass through everything, and the result is only Below or None. Unity's
        /// CharacterController blocks and slides in every direction and can also report Sides and
        /// Above.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            isGrounded = false;
            if (motion.y <= 0)
            {
                Bounds me = bounds;
                float feet = me.min.y;
                foreach (Collider c in Physics.Colliders())
                {
                    if (c.isTrigger || c.transform.IsChildOf(transform))
                        continue;
                    Bounds other = c.bounds;
                    Vector3 p = me.center + new Vector3(motion.x, 0, motion.z);
                    if (p.x < other.min.x || p.x > other.max.x || p.z < other.min.z || p.z > other.max.z)
                        continue;
                    float top = other.max.y;
                    if (feet >= top - 0.01f && feet + motion.y <= top)
                    {
                        motion.y = top - feet;
                        isGrounded = true;
                    }
                }
            }
            transform.position += motion;
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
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

        public Vector3 GetPoint(float distance)
        {
            return origin + direction * distance;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
        public Collider thisCollider, otherCollider;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts = new ContactPoint[0];

        public GameObject gameObject
        {
            get { return collider == null ? null : collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~4;

        internal static List<Collider> Colliders()
        {
            List<Collider> all = new List<Collider>();
            foreach (GameObject go in Host.Scene())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider && ((Collider)c).enabled)
                            all.Add((Collider)c);
            return all;
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            Ray ray = new Ray(origin, direction);
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0)
                    continue;
                Vector3 normal;
                float t = c.Hit(ray, out normal);
                if (t >= 0 && t <= distance)
                    hits.Add(new RaycastHit { point = ray.GetPoint(t), normal = normal, distance = t, collider = c });
            }
            // Hits come back sorted nearest first in this stub, while Unity's RaycastAll gives
            // them in no set order.
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = RaycastAll(origin, direction, distance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, distance, layerMask);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask);
        }
    }
}
