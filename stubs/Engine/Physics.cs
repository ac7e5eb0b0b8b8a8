// Stand-in for the Unity engine, not Unity itself: plain physics with axis-aligned boxes (trigger
// and collision events, a character controller, rigidbodies that fall, ray casts) and a side-view
// camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        static int count;
        internal readonly int id = count++;
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        internal virtual Vector3 Size => Vector3.one;
        internal Vector3 Center => transform.position + transform.rotation * center;
        /// <summary>
        /// The box stays aligned with the world axes and unscaled. The rotation moves only its
        /// center, whereas Unity's BoxCollider turns and scales with its transform.
        /// </summary>
        internal Vector3 Min => Center - Size / 2;
        internal Vector3 Max => Center + Size / 2;
        internal Transform Root { get { Transform t = transform; while (t.parent != null) t = t.parent; return t; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Size => size;
    }

    public sealed class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public sealed class ControllerColliderHit
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public class Rigidbody : Component
    {
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public void MovePosition(Vector3 p) => transform.position = p;
        public void MoveRotation(Quaternion r) => transform.rotation = r;

        /// <summary>What gravity has given it: a body falls at 9.81 per second² on top of where it is moved.</summary>
        internal Vector3 fall;
    }

    /// <summary>A box that walks: stands on solid boxes below it and is stopped by those at its sides.</summary>
    public class CharacterController : Collider
    {
        public float height = 2, radius = 0.5f;
        public bool isGrounded { get; private set; }
        /// <summary>
        /// The controller is an axis-aligned box of width 2 × radius here. Unity's
        /// CharacterController is a capsule, so it slides over edges and slopes that this box stops
        /// at.
        /// </summary>
        internal override Vector3 Size => new Vector3(2 * radius, height, 2 * radius);

        public void Move(Vector3 motion)
        {
            var hits = new List<Collider>();
            Vector3 start = transform.position;
            Collider[] solids = Physics.Live().Where(c => !c.isTrigger && c.Root != Root).ToArray();
            isGrounded = false;

            transform.position = start + new Vector3(motion.x, 0, motion.z);
            foreach (Collider s in solids.Where(s => Physics.Overlap(this, s)))
            {
                Vector3 now = transform.position;
                transform.position = start;
                bool before = Physics.Overlap(this, s);
                transform.position = now;
                if (before) continue;
                float half = Size.x / 2;
                now.x = motion.x > 0 ? s.Min.x - half - center.x - 1e-3f : s.Max.x + half - center.x + 1e-3f;
                transform.position = now;
                hits.Add(s);
            }

            float bottomBefore = start.y + center.y - height / 2;
            transform.position += new Vector3(0, motion.y, 0);
            foreach (Collider s in solids.Where(s => Physics.Overlap(this, s)))
            {
                Vector3 now = transform.position;
                if (motion.y <= 0 && s.Max.y <= bottomBefore + 0.3f)
                {
                    now.y = s.Max.y + height / 2 - center.y;
                    isGrounded = true;
                }
                else if (motion.y > 0) now.y = s.Min.y - height / 2 - center.y - 1e-3f;
                else continue;
                transform.position = now;
                hits.Add(s);
            }

            foreach (Collider s in hits.Distinct())
                Scene.Deliver(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = s });
        }
    }

    public static class Physics
    {
        /// <summary>The pairs that overlap, with the generations of their objects: one switched off and on again overlaps anew.</summary>
        static Dictionary<(Collider, Collider), (int, int)> touching = new Dictionary<(Collider, Collider), (int, int)>();

        internal static IEnumerable<Collider> Live() => Host.FindAll<Collider>().Where(c => c.enabled);

        internal static bool Overlap(Collider a, Collider b) => Overlap(a.Min, a.Max, b.Min, b.Max);

        static bool Overlap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax)
        {
            return aMin.x < bMax.x - 1e-4f && bMin.x < aMax.x - 1e-4f && aMin.y < bMax.y - 1e-4f && bMin.y < aMax.y - 1e-4f
                && aMin.z < bMax.z - 1e-4f && bMin.z < aMax.z - 1e-4f;
        }

        static bool Moves(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<Rigidbody>() != null) return true;
            return false;
        }

        /// <summary>Lets rigidbodies fall, then sends enter events for pairs that began to overlap and exit
        /// events for triggers that parted.</summary>
        internal static void Step()
        {
            foreach (Rigidbody r in Host.FindAll<Rigidbody>())
            {
                // Every Rigidbody falls here, because this stub has no useGravity or isKinematic
                // switch. Nothing stops a body on colliders either, so it falls through solids,
                // unlike in Unity, where a non-kinematic body rests on them.
                r.fall.y -= 9.81f * Time.deltaTime;
                r.transform.position += r.fall * Time.deltaTime;
            }
            // Sorted by their left edge, a box is only compared with those that start before it ends.
            var live = Live().Select(c => (c, mid: c.Center, half: c.Size / 2, root: c.Root))
                .Select(b => (b.c, min: b.mid - b.half, max: b.mid + b.half, b.root)).OrderBy(b => b.min.x).ToArray();
            var now = new Dictionary<(Collider, Collider), (int, int)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length && live[j].min.x < live[i].max.x; j++)
                {
                    var (a, b) = (live[i], live[j]);
                    if (a.root != b.root && Overlap(a.min, a.max, b.min, b.max))
                    {
                        var (first, second) = a.c.id < b.c.id ? (a.c, b.c) : (b.c, a.c);
                        now[(first, second)] = (first.gameObject.Generation, second.gameObject.Generation);
                    }
                }
            foreach ((Collider a, Collider b) in now.Where(p => !touching.TryGetValue(p.Key, out var g) || g != p.Value).Select(p => p.Key).ToArray())
            {
                // A trigger pair gets events here even when neither side moves. Unity sends
                // trigger events only when at least one side has a Rigidbody or a
                // CharacterController.
                if (a.isTrigger || b.isTrigger) Both(a, b, "OnTriggerEnter", x => x);
                else if (Moves(a) || Moves(b)) Both(a, b, "OnCollisionEnter", x => new Collision { collider = x });
            }
            var alive = new HashSet<Collider>(live.Select(l => l.c));
            foreach ((Collider a, Collider b) in touching.Keys.Where(p => !now.ContainsKey(p)).ToArray())
                if ((a.isTrigger || b.isTrigger) && alive.Contains(a) && alive.Contains(b)) Both(a, b, "OnTriggerExit", x => x);
            touching = now;
        }

        static void Both(Collider a, Collider b, string message, Func<Collider, object> about)
        {
            if (!a.destroyed && a.gameObject.activeInHierarchy) Scene.Deliver(a.gameObject, message, about(b));
            if (!b.destroyed && b.gameObject.activeInHierarchy) Scene.Deliver(b.gameObject, message, about(a));
        }

        internal static void Reset() => touching.Clear();

        /// <summary>The nearest box the ray enters within the distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            hit = default;
            float best = distance;
            // A ray that starts inside a box hits it here, at distance 0, at the ray's origin.
            // Unity's Physics.Raycast does not report a collider that contains the ray's origin.
            foreach (Collider c in Live())
            {
                float near = 0, far = best;
                Vector3 min = c.Min, max = c.Max;
                bool missed = false;
                for (int k = 0; k < 3 && !missed; k++)
                {
                    float o = k == 0 ? ray.origin.x : k == 1 ? ray.origin.y : ray.origin.z;
                    float d = k == 0 ? ray.direction.x : k == 1 ? ray.direction.y : ray.direction.z;
                    float lo = k == 0 ? min.x : k == 1 ? min.y : min.z, hi = k == 0 ? max.x : k == 1 ? max.y : max.z;
                    if (Math.Abs(d) < 1e-6f) { missed = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    missed = near > far;
                }
                if (missed) continue;
                best = near;
                hit = new RaycastHit { point = ray.origin + ray.direction * near, collider = c };
            }
            return hit.collider != null;
        }
    }

    /// <summary>A fixed side view: the camera looks along +z, one world unit is 20 pixels.</summary>
    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 20;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 WorldToScreenPoint(Vector3 p) =>
            new Vector3(Screen.width / 2 + (p.x - transform.position.x) * PixelsPerUnit, Screen.height / 2 + (p.y - transform.position.y) * PixelsPerUnit, p.z - transform.position.z);

        public Ray ScreenPointToRay(Vector3 p) =>
            new Ray(transform.position + new Vector3((p.x - Screen.width / 2) / PixelsPerUnit, (p.y - Screen.height / 2) / PixelsPerUnit, 0), Vector3.forward);
    }
}
