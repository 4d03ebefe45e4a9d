// Stand-in of the Unity engine (not the engine): box colliders, a plain rigid body and animator clip events; no physics solver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    /// <summary>A box of the given size around the object's position.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal bool Overlaps(Collider2D other)
        {
            Vector3 d = other.transform.position - transform.position;
            return Math.Abs(d.x) < (size.x + other.size.x) / 2 && Math.Abs(d.y) < (size.y + other.size.y) / 2;
        }

        internal float Distance(Vector3 point)
        {
            Vector3 d = point - transform.position;
            return new Vector3(Math.Max(0, Math.Abs(d.x) - size.x / 2), Math.Max(0, Math.Abs(d.y) - size.y / 2)).magnitude;
        }
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public float gravityScale = 1;
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            float scale = (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime) / mass;
            velocity = new Vector2(velocity.x + force.x * scale, velocity.y + force.y * scale);
        }
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            return Engine.Active<Collider2D>().Where(c => (layerMask >> c.gameObject.layer & 1) != 0 && c.Distance(point) <= radius).ToArray();
        }
    }

    public class Animator : Component
    {
        /// <summary>A clip's events: setting bool param true sends message to this object delay seconds later.</summary>
        public List<(string param, string message, float delay)> events = new List<(string, string, float)>();
        [NonSerialized]
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools.TryGetValue(name, out bool was);
            bools[name] = value;
            if (!value || was) return;
            foreach (var e in events.Where(e => e.param == name)) Engine.timers.Add((Time.time + e.delay, gameObject, e.message));
        }
    }
}
