// Stand-in for Unity's physics (UnityEngine): each fixed step moves the bodies by their velocity;
// nothing collides. The host says what touched what (Physics.DeliverCollision / DeliverTrigger).
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    /// <summary>Keeps its flags; a force changes velocity once (one physics step's worth, mass 1).</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }

        public bool freezeRotation
        {
            set
            {
                constraints = value
                    ? constraints | RigidbodyConstraints.FreezeRotation
                    : constraints & ~RigidbodyConstraints.FreezeRotation;
            }
        }

        /// <summary>A force in the body's own axes.</summary>
        public void AddRelativeForce(Vector3 force)
        {
            if (!isKinematic)
            {
                velocity += (transform != null ? transform.rotation * force : force) * EngineLoop.FixedStep;
            }
        }
    }

    public class Collider : Component
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
    }

    public class SphereCollider : Collider
    {
    }

    public struct ContactPoint
    {
        public ContactPoint(Vector3 point, Vector3 normal)
        {
            this.point = point;
            this.normal = normal;
        }

        public Vector3 point { get; }
        public Vector3 normal { get; }
    }

    /// <summary>A contact as seen by one object: everything here is about the other one.</summary>
    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }

    public struct RaycastHit
    {
        public float distance { get; set; }
    }

    public static class Physics
    {
        /// <summary>One fixed step: each active body not kinematic or position-frozen moves by its
        /// velocity, gravity added where useGravity is on.</summary>
        internal static void MoveBodies()
        {
            foreach (Rigidbody body in World.FindLive<Rigidbody>())
            {
                if (body.isKinematic || (body.constraints & RigidbodyConstraints.FreezePosition) != 0)
                {
                    continue;
                }
                if (body.useGravity)
                {
                    body.velocity += new Vector3(0f, -9.81f, 0f) * EngineLoop.FixedStep;
                }
                body.transform.position += body.velocity * EngineLoop.FixedStep;
            }
        }

        /// <summary>Nothing is in the way: there is no physics world.</summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            return false;
        }

        /// <summary>
        /// Host: a and b touched at point. Every behaviour of a gets OnCollisionEnter with a Collision
        /// about b (contact normal pointing from b to a), and every behaviour of b one about a.
        /// </summary>
        public static void DeliverCollision(GameObject a, GameObject b, Vector3 point)
        {
            if (!a || !b)
            {
                return;
            }
            Vector3 normal = (a.transform.position - b.transform.position).normalized;
            if (normal == Vector3.zero)
            {
                normal = Vector3.up;
            }
            Collision aboutB = MakeCollision(a, b, point, normal);
            Collision aboutA = MakeCollision(b, a, point, -normal);
            Send(a, "OnCollisionEnter", aboutB);
            Send(b, "OnCollisionEnter", aboutA);
        }

        /// <summary>Host: a and b overlapped; each gets OnTriggerEnter with the other's Collider.</summary>
        public static void DeliverTrigger(GameObject a, GameObject b)
        {
            if (!a || !b)
            {
                return;
            }
            Collider colliderA = a.GetComponent<Collider>();
            Collider colliderB = b.GetComponent<Collider>();
            Send(a, "OnTriggerEnter", colliderB);
            Send(b, "OnTriggerEnter", colliderA);
        }

        private static Collision MakeCollision(GameObject self, GameObject other, Vector3 point, Vector3 normal)
        {
            return new Collision
            {
                gameObject = other,
                contacts = new[] { new ContactPoint(point, normal) }
            };
        }

        private static void Send(GameObject target, string message, object arg)
        {
            // Unity sends contact messages to disabled scripts too, but only on live, active objects.
            if (!target || !target.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in target.components.ToArray())
            {
                if (c is Behaviour b && !b.destroyed)
                {
                    Messages.Send(b, message, arg);
                }
            }
        }
    }
}
