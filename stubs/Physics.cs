// Stand-in for the Unity engine, not the engine itself: vectors, a plain 2D physics step
// (motion, contacts, bounces), an orthographic camera and one frame of input fed by the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y); }
        }

        public Vector2 normalized
        {
            // Any length above zero is scaled here, unlike Unity, which gives zero once the
            // magnitude falls below a tiny epsilon.
            get { return magnitude > 0 ? this / magnitude : zero; }
        }

        public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
        public static float Dot(Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator *(float d, Vector2 a) { return a * d; }
        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", x, y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>A kinematic body moves only by MovePosition and is never bounced.</summary>
        public bool isKinematic;
        internal Vector2? target;
        internal Vector2 motion;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        /// <summary>The body gets there in the next physics step, pushing what it meets.</summary>
        public void MovePosition(Vector2 position)
        {
            target = position;
        }
    }

    public abstract class Collider2D : Component
    {
        public bool isTrigger;

        /// <summary>The point of the collider's area nearest to p; p itself when inside.</summary>
        internal abstract Vector2 Closest(Vector2 p);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 Closest(Vector2 p)
        {
            Vector2 c = transform.position;
            return new Vector2(Math.Clamp(p.x, c.x - size.x / 2, c.x + size.x / 2), Math.Clamp(p.y, c.y - size.y / 2, c.y + size.y / 2));
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 Closest(Vector2 p)
        {
            Vector2 c = transform.position;
            return Vector2.Distance(p, c) <= radius ? p : c + (p - c).normalized * radius;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>There are no 3D colliders here.</summary>
        public static bool Raycast(Ray ray)
        {
            // Always false in this stub, unlike Unity, which casts the ray against the 3D
            // colliders in the scene.
            return false;
        }
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>The colliders, triggers too, under the origin.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored here and only colliders holding the origin point are hit,
            // unlike Unity, which casts the ray along the direction and reports what it passes
            // through.
            return Object.FindObjectsOfType<Collider2D>()
                .Where(c => Vector2.Distance(c.Closest(origin), origin) == 0)
                .Select(c => new RaycastHit2D { collider = c, transform = c.transform })
                .ToArray();
        }

        /// <summary>Moves the bodies in small steps, bounces free bodies off what they meet and
        /// then sends OnCollisionEnter2D to both sides of each new contact.</summary>
        internal static void Step()
        {
            Rigidbody2D[] bodies = Object.FindObjectsOfType<Rigidbody2D>();
            CircleCollider2D[] circles = bodies.Select(b => b.GetComponent<CircleCollider2D>()).ToArray();
            (Collider2D shape, Rigidbody2D body)[] solids = Object.FindObjectsOfType<Collider2D>()
                .Where(c => !c.isTrigger).Select(c => (c, c.GetComponent<Rigidbody2D>())).ToArray();
            foreach (Rigidbody2D body in bodies)
            {
                body.motion = body.target.HasValue ? (body.target.Value - body.position) / Time.deltaTime : body.velocity;
                body.target = null;
            }
            float longest = bodies.Select(b => b.motion.magnitude * Time.deltaTime).DefaultIfEmpty(0).Max();
            int steps = Math.Max(1, (int)Math.Ceiling(longest / 0.1f));
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D)> met = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < steps; i++)
            {
                for (int n = 0; n < bodies.Length; n++)
                {
                    Rigidbody2D body = bodies[n];
                    body.position += body.motion * (Time.deltaTime / steps);
                    CircleCollider2D own = circles[n];
                    if (own == null || own.isTrigger)
                        continue;
                    foreach ((Collider2D other, Rigidbody2D otherBody) in solids)
                    {
                        bool overlap = other.gameObject != body.gameObject && (!body.isKinematic || otherBody == null || otherBody.isKinematic
                            ? Contact(body, own, other, otherBody)
                            : Contact(otherBody, (CircleCollider2D)other, own, body));
                        if (!overlap || now.Contains((own, other)))
                            continue;
                        now.Add((own, other));
                        now.Add((other, own));
                        if (!touching.Contains((own, other)))
                            met.Add((own, other));
                    }
                }
            }
            touching = now;
            foreach ((Collider2D a, Collider2D b) in met)
            {
                a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
            }
        }

        /// <summary>Whether the circle overlaps the other collider; a free body is pushed out and
        /// bounces: its velocity against the pusher's motion (the other's body, if any) is
        /// reflected, and that motion added.</summary>
        static bool Contact(Rigidbody2D body, CircleCollider2D circle, Collider2D other, Rigidbody2D pusher)
        {
            Vector2 p = body.position;
            Vector2 away = p - other.Closest(p);
            if (away.magnitude >= circle.radius)
                return false;
            if (body.isKinematic)
                return true;
            Vector2 normal = away.magnitude > 0 ? away.normalized : (p - (Vector2)other.transform.position).normalized;
            Vector2 push = pusher == null ? Vector2.zero : pusher.motion;
            Vector2 relative = body.velocity - push;
            float toward = Vector2.Dot(relative, normal);
            if (toward < 0)
                body.velocity = body.motion = relative - 2 * toward * normal + push;
            body.position = p + normal * (circle.radius - away.magnitude);
            return true;
        }
    }

    public class Camera : MonoBehaviour
    {
        /// <summary>Half the height of the view, in world units.</summary>
        public float orthographicSize = 5;

        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float scale = 2 * orthographicSize / Screen.height;
            Vector3 at = transform.position;
            // The z of the input is ignored and the camera's own z returned, unlike Unity, where z
            // sets how far in front of the camera the point lies.
            return new Vector3(at.x + (position.x - Screen.width / 2f) * scale, at.y + (position.y - Screen.height / 2f) * scale, at.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray { origin = ScreenToWorldPoint(position), direction = new Vector3(0, 0, 1) };
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable sizes in this stub, unlike Unity, where width and height are read-only
        /// and report the real screen in pixels.
        /// </summary>
        public static int width = 400;
        public static int height = 900;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode { None, Escape = 27 }

    public static class Input
    {
        static readonly List<Touch> frameTouches = new List<Touch>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static Touch[] touches
        {
            get { return frameTouches.ToArray(); }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        /// <summary>Stand-in only: the host feeds a touch for the next frame.</summary>
        public static void AddTouch(Touch touch)
        {
            frameTouches.Add(touch);
        }

        /// <summary>Stand-in only: the host presses a key for the next frame.</summary>
        public static void Press(KeyCode key)
        {
            keys.Add(key);
        }

        internal static void Clear()
        {
            frameTouches.Clear();
            keys.Clear();
        }
    }
}
