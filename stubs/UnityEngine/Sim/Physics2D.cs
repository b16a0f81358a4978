// Stand-in for Unity's 2D physics queries (Physics2D, RaycastHit2D, Ray2D) and colliders: real ray tests, no simulation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        static Collider2D() { Host.FrameEnded += Triggers.Step; }

        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }

        // World centre: position plus offset scaled by lossyScale (rotation is ignored).
        internal Vector2 Center(out float sx, out float sy)
        {
            Vector3 s = transform.lossyScale;
            Vector3 p = transform.position;
            sx = Math.Abs(s.x);
            sy = Math.Abs(s.y);
            return new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
        }

        // Distance along the unit ray (dx, dy) to this collider and the normal there; false on no hit.
        // A ray starting inside gives distance 0 and the normal against the ray.
        internal virtual bool Cast(float ox, float oy, float dx, float dy, out float t, out float nx, out float ny)
        {
            t = nx = ny = 0f;
            return false;
        }

        internal virtual bool Contains(float px, float py) { return false; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        void Box(out float minX, out float minY, out float maxX, out float maxY)
        {
            float sx, sy;
            Vector2 c = Center(out sx, out sy);
            float hx = size.x * sx / 2f, hy = size.y * sy / 2f;
            minX = c.x - hx; maxX = c.x + hx;
            minY = c.y - hy; maxY = c.y + hy;
        }

        internal override bool Contains(float px, float py)
        {
            float minX, minY, maxX, maxY;
            Box(out minX, out minY, out maxX, out maxY);
            return px >= minX && px <= maxX && py >= minY && py <= maxY;
        }

        internal override bool Cast(float ox, float oy, float dx, float dy, out float t, out float nx, out float ny)
        {
            t = nx = ny = 0f;
            float minX, minY, maxX, maxY;
            Box(out minX, out minY, out maxX, out maxY);
            if (ox >= minX && ox <= maxX && oy >= minY && oy <= maxY)
            {
                nx = -dx; ny = -dy;
                return true;
            }
            // Slab test: the ray enters at the latest of the two entry times.
            float tx0 = float.NegativeInfinity, tx1 = float.PositiveInfinity;
            float ty0 = float.NegativeInfinity, ty1 = float.PositiveInfinity;
            if (dx != 0f)
            {
                float a = (minX - ox) / dx, b = (maxX - ox) / dx;
                tx0 = Math.Min(a, b); tx1 = Math.Max(a, b);
            }
            else if (ox < minX || ox > maxX)
                return false;
            if (dy != 0f)
            {
                float a = (minY - oy) / dy, b = (maxY - oy) / dy;
                ty0 = Math.Min(a, b); ty1 = Math.Max(a, b);
            }
            else if (oy < minY || oy > maxY)
                return false;
            float enter = Math.Max(tx0, ty0), exit = Math.Min(tx1, ty1);
            if (enter > exit || enter < 0f)
                return false;
            t = enter;
            if (tx0 >= ty0)
                nx = dx > 0f ? -1f : 1f;
            else
                ny = dy > 0f ? -1f : 1f;
            return true;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override bool Contains(float px, float py)
        {
            float sx, sy;
            Vector2 c = Center(out sx, out sy);
            float r = radius * Math.Max(sx, sy);
            float x = px - c.x, y = py - c.y;
            return x * x + y * y <= r * r;
        }

        internal override bool Cast(float ox, float oy, float dx, float dy, out float t, out float nx, out float ny)
        {
            t = nx = ny = 0f;
            float sx, sy;
            Vector2 c = Center(out sx, out sy);
            float r = radius * Math.Max(sx, sy);
            float fx = ox - c.x, fy = oy - c.y;
            float cc = fx * fx + fy * fy - r * r;
            if (cc <= 0f)
            {
                nx = -dx; ny = -dy;
                return true;
            }
            float b = fx * dx + fy * dy;
            float disc = b * b - cc;
            if (b > 0f || disc < 0f)
                return false;
            t = -b - (float)Math.Sqrt(disc);
            if (r > 0f)
            {
                nx = (fx + dx * t) / r;
                ny = (fy + dy * t) / r;
            }
            return true;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public struct Ray2D
    {
        public Vector2 origin { get; set; }
        public Vector2 direction { get; set; }

        public Ray2D(Vector2 origin, Vector2 direction)
        {
            this.origin = origin;
            float m = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            this.direction = m > 0f ? new Vector2(direction.x / m, direction.y / m) : new Vector2(0f, 0f);
        }
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        // Enabled colliders on active objects whose layer is in the mask.
        static IEnumerable<Collider2D> Colliders(int layerMask)
        {
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
                if (c != null && c.enabled && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0)
                    yield return c;
        }

        /// <summary>Nearest collider along the ray within distance; a ray starting inside one hits it at 0.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            // Trigger colliders are always hit, and a ray that starts inside a collider always
            // counts. This matches Unity's defaults for Physics2D.queriesHitTriggers and
            // queriesStartInColliders, but this stub has no setting to turn either off.
            RaycastHit2D best = new RaycastHit2D();
            float m = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            if (m == 0f)
                return best;
            float dx = direction.x / m, dy = direction.y / m;
            float bestT = float.PositiveInfinity;
            foreach (Collider2D c in Colliders(layerMask))
            {
                float t, nx, ny;
                if (!c.Cast(origin.x, origin.y, dx, dy, out t, out nx, out ny) || t > distance || t >= bestT)
                    continue;
                bestT = t;
                best = new RaycastHit2D
                {
                    collider = c,
                    point = new Vector2(origin.x + dx * t, origin.y + dy * t),
                    normal = new Vector2(nx, ny),
                    distance = t,
                };
            }
            return best;
        }

        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers)
        {
            // Returns the first match in FindObjectsOfType order, whereas Unity returns the
            // overlapping collider with the lowest z.
            foreach (Collider2D c in Colliders(layerMask))
                if (c.Contains(point.x, point.y))
                    return c;
            return null;
        }
    }
}
