// Stand-in for the Unity engine's built-in components: physics kept plain (colliders count as
// spheres), and state-only parts with no renderer, sound or clip playback.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Impulse
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;

        public Quaternion rotation
        {
            get => transform.rotation;
            set => transform.rotation = value;
        }

        // Mass 1: an impulse adds to velocity directly.
        public void AddForce(Vector3 force, ForceMode mode) =>
            velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;

        public void MoveRotation(Quaternion rot) => transform.rotation = rot;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual float Radius => 0.5f;

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return Radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.gameObject.rigidbody;
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius => radius;
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        /// <summary>
        /// Treated as one sphere whose radius is the larger of radius and half the height, so a
        /// capsule reaches as far sideways as along its axis, unlike Unity's capsule shape.
        /// </summary>
        internal override float Radius => Math.Max(radius, height / 2f);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        /// <summary>
        /// A box counts as the sphere of half its longest side: size (2, 1, 1) gives radius 1,
        /// which pads the short sides out to 1 and cuts off corners lying about 1.22 away, unlike
        /// Unity's box.
        /// </summary>
        internal override float Radius => Math.Max(size.x, Math.Max(size.y, size.z)) / 2f;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        // The nearest enabled collider on the ray within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (Collider c in Colliders())
            {
                Vector3 toCentre = c.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float r = c.WorldRadius;
                float d2 = toCentre.sqrMagnitude - along * along;
                if (d2 > r * r)
                {
                    continue;
                }
                // A ray that starts inside a sphere hits it here at distance 0, while Unity's
                // Raycast does not detect colliders that contain the ray's origin.
                float t = Math.Max(0f, along - (float)Math.Sqrt(r * r - d2));
                if (along + r >= 0f && t <= maxDistance && t < nearest)
                {
                    nearest = t;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }

        // Moves the bodies, then sends trigger and collision messages for new and lasting overlaps.
        internal static void Simulate(float dt)
        {
            foreach (Rigidbody body in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
            {
                if (body.useGravity)
                {
                    body.velocity.y -= 9.81f * dt;
                }
                body.transform.position += body.velocity * dt;
                float speed = body.angularVelocity.magnitude;
                if (speed > 0f)
                {
                    body.transform.rotation = Quaternion.AngleAxis(speed * dt * 180f / (float)Math.PI, body.angularVelocity) * body.transform.rotation;
                }
            }
            List<Collider> colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Pairs overlap here whether or not either has a Rigidbody, while Unity sends
                    // these messages only when one of the pair has one; overlapping bodies are
                    // never pushed apart.
                    if (a.gameObject == b.gameObject || (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody))
                    {
                        continue;
                    }
                    float reach = a.WorldRadius + b.WorldRadius;
                    if ((a.transform.position - b.transform.position).sqrMagnitude <= reach * reach)
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider a, Collider b) in now)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                bool entered = !overlapping.Contains((a, b));
                // Only enter and stay messages are sent: OnTriggerExit, OnCollisionStay and
                // OnCollisionExit never come, unlike Unity.
                if (trigger)
                {
                    Deliver(a, entered ? "OnTriggerEnter" : "OnTriggerStay", b);
                    Deliver(b, entered ? "OnTriggerEnter" : "OnTriggerStay", a);
                }
                else if (entered)
                {
                    Deliver(a, "OnCollisionEnter", new Collision { collider = b });
                    Deliver(b, "OnCollisionEnter", new Collision { collider = a });
                }
            }
            overlapping.Clear();
            overlapping.UnionWith(now);
        }

        static void Deliver(Collider to, string message, object other)
        {
            if (to.enabled && !to.destroyed && to.gameObject.activeInHierarchy)
            {
                to.gameObject.SendMessage(message, other);
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only sets the flag, which stays true until Stop, while Unity's isPlaying goes false
        /// by itself once playback ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        internal override void AfterCopy() => bools = new Dictionary<string, bool>(bools);
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; } = true;
        public void Stop() => isPlaying = false;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        // The enabled camera tagged "MainCamera".
        public static Camera main =>
            Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
                .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        // A pinhole camera over the fixed screen.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tanHalf = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float aspect = Engine.ScreenWidth / (float)Engine.ScreenHeight;
            float x = (position.x / Engine.ScreenWidth * 2f - 1f) * tanHalf * aspect;
            float y = (position.y / Engine.ScreenHeight * 2f - 1f) * tanHalf;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
        }
    }
}
