// Stand-in for Unity's 2D trigger contacts: after each frame, OnTriggerEnter2D goes to a trigger collider that starts to overlap another collider (bounding boxes, rotation ignored), and to that other one.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Triggers
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            var live = new List<Collider2D>();
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
                if (c != null && c.enabled && c.gameObject.activeInHierarchy) live.Add(c);
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (Collider2D t in live)
            {
                if (!t.isTrigger) continue;
                foreach (Collider2D o in live)
                {
                    // Unlike Unity, which sends trigger messages only when one of the pair has a
                    // Rigidbody2D, no Rigidbody2D is needed here; OnTriggerStay2D and
                    // OnTriggerExit2D are never sent.
                    if (o == t || !Overlap(t, o)) continue;
                    now.Add((t, o));
                    if (touching.Contains((t, o))) continue;
                    t.gameObject.SendMessage("OnTriggerEnter2D", o, SendMessageOptions.DontRequireReceiver);
                    if (!o.isTrigger) o.gameObject.SendMessage("OnTriggerEnter2D", t, SendMessageOptions.DontRequireReceiver);
                }
            }
            touching = now;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Rect ra = Bounds(a), rb = Bounds(b);
            return ra.xMin <= rb.xMax && rb.xMin <= ra.xMax && ra.yMin <= rb.yMax && rb.yMin <= ra.yMax;
        }

        static Rect Bounds(Collider2D c)
        {
            float sx, sy;
            Vector2 center = c.Center(out sx, out sy);
            Vector2 half = c is BoxCollider2D box ? new Vector2(box.size.x * sx / 2f, box.size.y * sy / 2f)
                : c is CircleCollider2D circle ? new Vector2(circle.radius * Math.Max(sx, sy), circle.radius * Math.Max(sx, sy)) : new Vector2(0f, 0f);
            return new Rect(center.x - half.x, center.y - half.y, half.x * 2f, half.y * 2f);
        }
    }
}
