// Stand-in for the Unity engine: colliders as axis-aligned boxes, Physics.Raycast against them, and a
// CharacterController that moves with the ground at y = 0. No other physics.
using System;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Collider collider { get; set; }

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        internal virtual Bounds WorldBox()
        {
            return new Bounds(transform.position, Vector3.zero);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        internal override Bounds WorldBox()
        {
            // The box ignores the transform's rotation and scale; Unity's BoxCollider turns and
            // scales with its transform.
            return new Bounds(transform.position + center, size);
        }
    }

    public enum CollisionFlags
    {
        None = 0,
        Below = 4
    }

    /// <summary>Moves its transform; the ground is the plane y = 0.</summary>
    public class CharacterController : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public Vector3 center { get; set; } = Vector3.zero;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }

        /// <summary>
        /// Only the plane y = 0 stops the motion here; Unity's CharacterController also collides
        /// with and slides along the scene's colliders.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 before = transform.position;
            Vector3 after = before + motion;
            isGrounded = after.y <= 0;
            if (isGrounded)
            {
                after.y = 0;
            }
            transform.position = after;
            velocity = (after - before) / Time.deltaTime;
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }

        internal override Bounds WorldBox()
        {
            // The capsule is taken as an axis-aligned box here; Unity's CharacterController
            // collides as a capsule.
            return new Bounds(transform.position + center, new Vector3(2 * radius, height, 2 * radius));
        }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
        }

        /// <summary>Nearest hit on the box of an enabled collider of an active object; boxes around the origin are skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = default(RaycastHit);
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (GameObject go in EngineHost.liveObjects)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    if (!(c is Collider col) || !col.enabled || col.destroyed)
                    {
                        continue;
                    }
                    Bounds box = col.WorldBox();
                    if (box.Contains(origin))
                    {
                        continue;
                    }
                    if (HitBox(origin, dir, box.min, box.max, out float t) && t <= best)
                    {
                        best = t;
                        found = true;
                        hitInfo = new RaycastHit { point = origin + dir * t, collider = col };
                    }
                }
            }
            return found;
        }

        // Slab test: the entry distance along the ray into the box.
        static bool HitBox(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
        {
            float near = 0, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-12f)
                {
                    if (o[i] < min[i] || o[i] > max[i])
                    {
                        t = 0;
                        return false;
                    }
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i];
                float t2 = (max[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            t = near;
            return near <= far;
        }
    }
}
