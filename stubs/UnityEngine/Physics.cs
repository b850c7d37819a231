// Stand-in for the Unity engine's physics: box colliders (an object's position plus or minus half
// its localScale), trigger overlap, raycasts, rigidbody motion and the character controller.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;

        internal Vector3 Min
        {
            get { return transform.position - Half; }
        }

        internal Vector3 Max
        {
            get { return transform.position + Half; }
        }

        Vector3 Half
        {
            get { return new Vector3(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y), Math.Abs(transform.localScale.z)) * 0.5f; }
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            transform.position += motion;
        }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public enum ForceMode
    {
        Acceleration,
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;

        /// <summary>
        /// An acceleration for this frame: adds force times deltaTime to the velocity; a kinematic
        /// body ignores it.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (!isKinematic)
            {
                velocity += force * Time.deltaTime;
            }
        }
    }

    public struct RaycastHit
    {
        public float distance;
        public Transform transform;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// Each enabled collider on an active object, with its box worked out once.
        /// </summary>
        static List<(Collider c, Vector3 min, Vector3 max)> Boxes()
        {
            return Engine.Live<Collider>().Where(c => c.enabled).Select(c => (c, c.Min, c.Max)).ToList();
        }

        /// <summary>
        /// The nearest collider box along the ray within maxDistance, passing over boxes that
        /// contain the ray's start.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction * (1f / direction.magnitude);
            foreach ((Collider c, Vector3 min, Vector3 max) in Boxes())
            {
                float near = 0f, far = maxDistance;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    float lo = min[i] - origin[i], hi = max[i] - origin[i];
                    bool slab = lo <= 0f && hi >= 0f;
                    inside &= slab;
                    float t1 = d[i] == 0f ? (slab ? float.NegativeInfinity : float.PositiveInfinity) : lo / d[i];
                    float t2 = d[i] == 0f ? float.PositiveInfinity : hi / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && (hitInfo.transform == null || near < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { distance = near, transform = c.transform };
                }
            }
            return hitInfo.transform != null;
        }

        /// <summary>
        /// Moves rigidbodies, then sends OnTriggerEnter to both objects of each pair of colliders
        /// that starts to overlap.
        /// </summary>
        internal static void Simulate()
        {
            foreach (Rigidbody rb in Engine.Live<Rigidbody>().Where(r => !r.isKinematic))
            {
                if (rb.useGravity)
                {
                    rb.velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
                }
                rb.transform.position += rb.velocity * Time.deltaTime;
            }
            List<(Collider c, Vector3 min, Vector3 max)> boxes = Boxes();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var (a, b) = (boxes[i], boxes[j]);
                    if (Enumerable.Range(0, 3).All(k => a.min[k] < b.max[k] && b.min[k] < a.max[k]) && now.Add((a.c, b.c)) && !touching.Contains((a.c, b.c)))
                    {
                        Trigger(a.c, b.c);
                        Trigger(b.c, a.c);
                    }
                }
            }
            touching = now;
        }

        static void Trigger(Collider self, Collider other)
        {
            foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(b, "OnTriggerEnter", other);
            }
        }
    }
}
