// Stands in for the Unity engine's 2D physics, for axis-aligned boxes only: trigger messages and the
// sweep of Rigidbody2D.Cast. Bodies are moved by the scripts, never by the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;

        internal Vector2 min
        {
            get { return new Vector2(transform.position.x + offset.x - size.x / 2f, transform.position.y + offset.y - size.y / 2f); }
        }

        internal Vector2 max
        {
            get { return new Vector2(transform.position.x + offset.x + size.x / 2f, transform.position.y + offset.y + size.y / 2f); }
        }

        internal bool Overlaps(BoxCollider2D other)
        {
            return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y;
        }

        // How far this box travels along the unit direction before it enters the other box, or -1
        internal float SweepTo(BoxCollider2D other, Vector2 direction, out Vector2 normal)
        {
            float enter = 0f;
            float exit = float.MaxValue;
            normal = Vector2.zero;
            float[] from = { min.x, min.y, max.x, max.y };
            float[] to = { other.min.x, other.min.y, other.max.x, other.max.y };
            float[] dir = { direction.x, direction.y };
            for (int axis = 0; axis < 2; axis++)
            {
                if (dir[axis] == 0f)
                {
                    if (from[axis + 2] <= to[axis] || to[axis + 2] <= from[axis])
                    {
                        return -1f;
                    }
                    continue;
                }
                // Distances at which the faces meet and part along this axis
                float meet = dir[axis] > 0f ? (to[axis] - from[axis + 2]) / dir[axis] : (to[axis + 2] - from[axis]) / dir[axis];
                float part = dir[axis] > 0f ? (to[axis + 2] - from[axis]) / dir[axis] : (to[axis] - from[axis + 2]) / dir[axis];
                if (meet >= enter)
                {
                    enter = meet;
                    normal = axis == 0 ? new Vector2(-Math.Sign(dir[0]), 0f) : new Vector2(0f, -Math.Sign(dir[1]));
                }
                exit = Math.Min(exit, part);
            }
            // Boxes that already overlap are passed through, so a body can leave them
            return normal.x == 0f && normal.y == 0f || enter >= exit ? -1f : enter;
        }
    }

    public struct RaycastHit2D
    {
        public Vector2 normal;
        public float distance;
    }

    public class Rigidbody2D : Component
    {
        // Sweeps this body's boxes along the direction against the solid boxes of other objects
        public int Cast(Vector2 direction, RaycastHit2D[] results, float distance)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (BoxCollider2D own in Physics2D.Colliders().Where(c => c.gameObject == gameObject))
            {
                foreach (BoxCollider2D other in Physics2D.Colliders().Where(c => !c.isTrigger && c.gameObject != gameObject))
                {
                    float at = own.SweepTo(other, direction.normalized, out Vector2 normal);
                    if (at >= 0f && at <= distance)
                    {
                        hits.Add(new RaycastHit2D { normal = normal, distance = at });
                    }
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            int count = Math.Min(hits.Count, results.Length);
            hits.CopyTo(0, results, 0, count);
            return count;
        }
    }

    public static class Physics2D
    {
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> s_contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        public static Vector2 gravity = new Vector2(0f, -9.81f);

        internal static List<BoxCollider2D> Colliders()
        {
            return Engine.s_objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<BoxCollider2D>()).Where(c => c.enabled).ToList();
        }

        // Enter, Stay and Exit go to both objects of each overlapping pair in which one box is a
        // trigger and one object has a Rigidbody2D
        internal static void SendTriggers()
        {
            List<BoxCollider2D> colliders = Colliders();
            HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i];
                    BoxCollider2D b = colliders[j];
                    bool hasBody = a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null;
                    if ((a.isTrigger || b.isTrigger) && hasBody && a.gameObject != b.gameObject && a.Overlaps(b))
                    {
                        contacts.Add((a, b));
                    }
                }
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in contacts)
            {
                Send(s_contacts.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D", a, b);
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in s_contacts.Where(pair => !contacts.Contains(pair)))
            {
                Send("OnTriggerExit2D", a, b);
            }
            s_contacts = contacts;
        }

        private static void Send(string message, BoxCollider2D a, BoxCollider2D b)
        {
            Engine.SendTo(a.gameObject, message, b);
            Engine.SendTo(b.gameObject, message, a);
        }
    }
}
