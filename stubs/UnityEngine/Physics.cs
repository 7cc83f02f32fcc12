// Stand-in for the Unity engine's 2D physics (colliders, contacts, Raycast): every collider is an
// axis-aligned box of its size around its position plus offset, with no forces. Engine finds the
// contacts each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        Vector2 Center => (Vector2)transform.position + offset;

        internal bool Overlaps(Collider2D other)
        {
            Vector2 a = Center, b = other.Center;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }

        // Distance along the ray to this box, or -1 when the ray misses it.
        internal float Entry(Vector2 origin, Vector2 direction)
        {
            float near = 0, far = float.MaxValue;
            float[] o = { origin.x, origin.y }, d = { direction.x, direction.y }, c = { Center.x, Center.y }, h = { size.x / 2, size.y / 2 };
            for (int i = 0; i < 2; i++)
            {
                if (d[i] == 0)
                {
                    if (Math.Abs(o[i] - c[i]) > h[i]) return -1;
                    continue;
                }
                float t1 = (c[i] - h[i] - o[i]) / d[i], t2 = (c[i] + h[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class CapsuleCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collision2D(Collider2D collider) { this.collider = collider; }
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider?.transform;
    }

    public struct Ray2D
    {
        public Vector2 origin, direction;
        public Ray2D(Vector2 origin, Vector2 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics2D
    {
        internal static List<Collider2D> Colliders()
            => Engine.SceneObjects().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        /// <summary>The first collider the ray reaches; with a zero direction, one holding the point. Ties go to the newest.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var hit = new RaycastHit2D();
            float best = float.MaxValue;
            foreach (var c in Colliders())
            {
                float t = c.Entry(origin, direction);
                if (t >= 0 && t <= best) { best = t; hit.collider = c; }
            }
            return hit;
        }
    }

    public static class LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(builtIn, layerName);
    }
}
