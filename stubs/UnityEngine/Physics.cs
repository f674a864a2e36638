// A plain stand-in for the Unity engine, so that the game's scripts can run here:
// 2D bodies, box colliders, trigger contacts and circle overlaps.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    /// <summary>A body of mass 1 that gravity and its velocity move each frame.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity = velocity + force * (mode == ForceMode2D.Impulse ? 1f : Time.deltaTime);
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    /// <summary>The one collider shape: a box of size centred on its object.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 centre => transform.position;
    }

    public static class Physics2D
    {
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        private static List<BoxCollider2D> Colliders() =>
            Engine.Active().SelectMany(g => g.components.OfType<BoxCollider2D>()).ToList();

        /// <summary>The active colliders that a circle touches.</summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) =>
            Colliders().Where(c =>
            {
                float dx = Math.Max(Math.Abs(point.x - c.centre.x) - c.size.x / 2, 0);
                float dy = Math.Max(Math.Abs(point.y - c.centre.y) - c.size.y / 2, 0);
                return dx * dx + dy * dy <= radius * radius;
            }).ToArray();

        private static bool Overlap(BoxCollider2D a, BoxCollider2D b) =>
            Math.Abs(a.centre.x - b.centre.x) < (a.size.x + b.size.x) / 2 &&
            Math.Abs(a.centre.y - b.centre.y) < (a.size.y + b.size.y) / 2;

        /// <summary>
        /// Moves each body by gravity and velocity, landing it on the top of a fixed solid collider it falls
        /// through, then sends the trigger messages of the pairs that touch, touched or part.
        /// </summary>
        internal static void Step()
        {
            var colliders = Colliders();
            var solid = colliders.Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null).ToList();
            foreach (var body in Engine.Active().Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
                var box = body.GetComponent<BoxCollider2D>();
                float half = box == null ? 0 : box.size.y / 2, width = box == null ? 0 : box.size.x;
                float bottom = body.transform.position.y - half;
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                var position = body.transform.position;
                foreach (var ground in solid)
                {
                    float top = ground.centre.y + ground.size.y / 2;
                    if (bottom >= top && position.y - half < top && Math.Abs(position.x - ground.centre.x) < (width + ground.size.x) / 2)
                    {
                        body.transform.position = new Vector3(position.x, top + half, position.z);
                        body.velocity.y = 0;
                    }
                }
            }

            var touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].gameObject != colliders[j].gameObject && Overlap(colliders[i], colliders[j]))
                        touching.Add((colliders[i], colliders[j]));
            foreach (var pair in touching)
                Contact(pair, contacts.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var pair in contacts.Where(p => !touching.Contains(p)))
                Contact(pair, "OnTriggerExit2D");
            contacts = touching;
        }

        private static void Contact((BoxCollider2D a, BoxCollider2D b) pair, string message)
        {
            foreach (var script in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList())
                Engine.Send(script, message, pair.b);
            foreach (var script in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList())
                Engine.Send(script, message, pair.a);
        }
    }
}
