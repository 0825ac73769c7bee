// Stand-in for the Unity engine, written for this project: plain physics. A collider is an axis-aligned
// box around its transform's position; nothing moves by itself (no gravity), the host places objects.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger { get; set; }

        internal virtual Vector3 extents => Vector3.zero;

        internal bool Overlaps(Collider other)
        {
            Vector3 apart = transform.position - other.transform.position, reach = extents + other.extents;
            return Math.Abs(apart.x) < reach.x && Math.Abs(apart.y) < reach.y && Math.Abs(apart.z) < reach.z;
        }

        // The fraction of the segment from a to b at which it enters this box, or -1 when it misses the
        // box or starts inside it.
        internal float Enter(Vector3 a, Vector3 b)
        {
            Vector3 center = transform.position, e = extents;
            float near = 0, far = 1;
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                float low = center[i] - e[i], high = center[i] + e[i], d = b[i] - a[i];
                inside &= a[i] >= low && a[i] <= high;
                if (d == 0)
                {
                    if (a[i] < low || a[i] > high)
                    {
                        return -1;
                    }
                    continue;
                }
                float t1 = (low - a[i]) / d, t2 = (high - a[i]) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return inside || near > far ? -1 : near;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3 extents => size * 0.5f;
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        /// <summary>
        /// A cube with sides twice the radius here, not a sphere as in Unity.
        /// </summary>
        internal override Vector3 extents => new Vector3(radius, radius, radius);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1;

        public void AddForce(Vector3 force)
        {
            velocity += force * Time.fixedDeltaTime / mass;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        /// <summary>
        /// Mask ~0 includes the Ignore Raycast layer, which Unity's default Raycast mask leaves
        /// out.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) =>
            Nearest(origin, origin + direction.normalized * maxDistance, ~0).collider != null;

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            hitInfo = Nearest(start, end, layerMask);
            return hitInfo.collider != null;
        }

        static RaycastHit Nearest(Vector3 a, Vector3 b, int layerMask)
        {
            RaycastHit hit = default;
            float nearest = float.MaxValue;
            foreach (Collider each in Host.Live<Collider>())
            {
                float t = each.Enter(a, b);
                if (t >= 0 && t < nearest && (layerMask & 1 << each.gameObject.layer) != 0)
                {
                    nearest = t;
                    hit.collider = each;
                }
            }
            return hit;
        }
    }
}
