// Stand-in for Unity's built-in components and assets (Rigidbody, Collider, Collision, Physics,
// AudioSource, ParticleSystem, Renderer, Halo, Texture, UI.Text): plain, but computed from input.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1, drag = 0, angularDrag = 0.05f;
        public bool useGravity = true, freezeRotation;
        Vector3 force, torque;

        public void AddRelativeForce(float x, float y, float z) { force += transform.rotation * new Vector3(x, y, z); }
        public void AddRelativeTorque(float x, float y, float z) { torque += transform.rotation * new Vector3(x, y, z); }

        // One physics step: forces, drag, gravity, then the move; the flat ground at y = 0 holds
        // the body up.
        internal void Step(float dt)
        {
            if (useGravity) velocity += new Vector3(0, -9.81f, 0) * dt;
            velocity = (velocity + force / mass * dt) * Mathf.Clamp01(1 - drag * dt);
            angularVelocity = (angularVelocity + torque / mass * dt) * Mathf.Clamp01(1 - angularDrag * dt);
            if (angularVelocity.magnitude > 7) angularVelocity = angularVelocity.normalized * 7;
            force = torque = Vector3.zero;
            Vector3 p = transform.position + velocity * dt;
            // Holds the body on a flat ground at y = 0 and stops its fall there; Unity has no such
            // ground and stops a body only at colliders.
            if (p.y < 0) { p.y = 0; if (velocity.y < 0) velocity.y = 0; }
            transform.position = p;
            if (!freezeRotation && angularVelocity.magnitude > 0)
                transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
        }
    }

    // A box of the given size round the object's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool enabled = true;

        internal bool Holds(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return Math.Abs(d.x) <= size.x / 2 && Math.Abs(d.y) <= size.y / 2 && Math.Abs(d.z) <= size.z / 2;
        }

        // The distance along the ray to the box, or infinity.
        internal float Cast(Vector3 origin, Vector3 direction)
        {
            float near = 0, far = float.PositiveInfinity;
            Vector3 c = transform.position;
            for (int i = 0; i < 3; i++)
            {
                float o = origin[i] - c[i], d = direction[i], h = size[i] / 2;
                if (Math.Abs(d) < 1e-9f) { if (Math.Abs(o) > h) return float.PositiveInfinity; continue; }
                float t1 = (-h - o) / d, t2 = (h - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : float.PositiveInfinity;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            Vector3 d = direction.normalized;
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>())
                .Any(c => c.enabled && !c.Holds(origin) && c.Cast(origin, d) <= maxDistance);
        }
    }

    public class AudioSource : Behaviour
    {
        float level = 1;
        public float pitch = 1, minDistance = 1;
        public bool isPlaying { get; private set; }
        public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }
        /// <summary>
        /// Only sets a flag: no sound is played and isPlaying stays true until Stop, whereas Unity
        /// clears it when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Halo : Behaviour { }

    public class Texture : Object
    {
        public int width, height;
        public Texture(string name, int width, int height) { this.name = name; this.width = width; this.height = height; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
