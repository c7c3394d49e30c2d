// Stand-in for the game engine's 2D physics: bodies move by their velocity each fixed step (no
// gravity, no collision response) and circles that meet get trigger and collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public void AddForce(Vector2 force) => velocity = velocity + force * Time.deltaTime;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        static IEnumerable<CircleCollider2D> Circles() =>
            EngineHost.Active().SelectMany(go => go.components).OfType<CircleCollider2D>().Where(c => c.enabled).ToList();

        /// <summary>
        /// Distance is taken between transform positions with the radius as set; Unity also applies
        /// the collider's offset and scales the radius by the transform's scale.
        /// </summary>
        static bool Meet(CircleCollider2D c, Vector2 point, float radius) => Vector2.Distance(c.transform.position, point) <= c.radius + radius;

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) => OverlapCircleAll(point, radius, layerMask).FirstOrDefault();

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
            Circles().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Meet(c, point, radius)).ToArray();

        internal static void Step(float dt, HashSet<(Collider2D, Collider2D)> contacts)
        {
            foreach (var body in EngineHost.Active().SelectMany(go => go.components).OfType<Rigidbody2D>().ToList())
                body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
            var circles = Circles().ToList();
            for (int i = 0; i < circles.Count; i++)
                for (int j = i + 1; j < circles.Count; j++)
                {
                    CircleCollider2D a = circles[i], b = circles[j];
                    if (a.gameObject == b.gameObject || (!a.GetComponent<Rigidbody2D>() && !b.GetComponent<Rigidbody2D>())) continue;
                    bool touching = a && b && Meet(a, b.transform.position, b.radius), touched = contacts.Contains((a, b));
                    if (!touching)
                    {
                        contacts.Remove((a, b));
                        continue;
                    }
                    contacts.Add((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        // A trigger pair gets only the enter message, and no pair ever gets an
                        // exit message; Unity also sends OnTriggerStay2D, OnTriggerExit2D and
                        // OnCollisionExit2D.
                        if (touched) continue;
                        EngineHost.SendToObject(a.gameObject, "OnTriggerEnter2D", b);
                        EngineHost.SendToObject(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        string message = touched ? "OnCollisionStay2D" : "OnCollisionEnter2D";
                        EngineHost.SendToObject(a.gameObject, message, new Collision2D { gameObject = b.gameObject });
                        EngineHost.SendToObject(b.gameObject, message, new Collision2D { gameObject = a.gameObject });
                    }
                }
        }
    }
}
