// Stand-in for Unity's physics (UnityEngine): bodies and colliders keep their values; nothing is simulated.
// The host says what touched what (Physics.DeliverCollision / DeliverTrigger).
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5,
        Impulse = 1,
        VelocityChange = 2
    }

    public enum CollisionDetectionMode
    {
        Discrete,
        Continuous,
        ContinuousDynamic,
        ContinuousSpeculative
    }

    /// <summary>Keeps its flags; a force changes velocity once (one physics step's worth) and is recorded.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public CollisionDetectionMode collisionDetectionMode { get; set; }

        /// <summary>The last force given, in world space.</summary>
        public Vector3 LastForce { get; private set; }
        public ForceMode LastForceMode { get; private set; }

        public bool freezeRotation
        {
            get
            {
                return (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation;
            }
            set
            {
                constraints = value
                    ? constraints | RigidbodyConstraints.FreezeRotation
                    : constraints & ~RigidbodyConstraints.FreezeRotation;
            }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            LastForce = force;
            LastForceMode = mode;
            if (isKinematic)
            {
                return;
            }
            float m = mass > 0f ? mass : 1f;
            float dt = Time.fixedDeltaTime;
            switch (mode)
            {
                case ForceMode.Force:
                    velocity += force / m * dt;
                    break;
                case ForceMode.Acceleration:
                    velocity += force * dt;
                    break;
                case ForceMode.Impulse:
                    velocity += force / m;
                    break;
                case ForceMode.VelocityChange:
                    velocity += force;
                    break;
            }
        }

        /// <summary>A force in the body's own axes.</summary>
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            AddForce(transform != null ? transform.rotation * force : force, mode);
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        public Rigidbody attachedRigidbody
        {
            get { return gameObject != null ? gameObject.GetComponentInParent<Rigidbody>(true) : null; }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
    }

    public class MeshCollider : Collider
    {
        public bool convex { get; set; }
    }

    public struct ContactPoint
    {
        public ContactPoint(Vector3 point, Vector3 normal, Collider thisCollider, Collider otherCollider)
        {
            this.point = point;
            this.normal = normal;
            this.thisCollider = thisCollider;
            this.otherCollider = otherCollider;
        }

        public Vector3 point { get; }
        public Vector3 normal { get; }
        public Collider thisCollider { get; }
        public Collider otherCollider { get; }
    }

    /// <summary>A contact as seen by one object: everything here is about the other one.</summary>
    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get; internal set; }
        public ContactPoint[] contacts { get; internal set; } = new ContactPoint[0];
        public Vector3 relativeVelocity { get; internal set; }

        public Transform transform
        {
            get { return gameObject != null ? gameObject.transform : null; }
        }

        public int contactCount
        {
            get { return contacts.Length; }
        }

        public ContactPoint GetContact(int index)
        {
            return contacts[index];
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }

        public Transform transform
        {
            get { return collider != null ? collider.transform : null; }
        }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        /// <summary>Nothing is in the way: there is no physics world.</summary>
        public static bool Linecast(Vector3 start, Vector3 end)
        {
            return false;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            return false;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default(RaycastHit);
            return false;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity)
        {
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
            Rigidbody selfBody = self.GetComponentInParent<Rigidbody>(true);
            Rigidbody otherBody = other.GetComponentInParent<Rigidbody>(true);
            Vector3 selfVelocity = selfBody != null ? selfBody.velocity : Vector3.zero;
            Vector3 otherVelocity = otherBody != null ? otherBody.velocity : Vector3.zero;
            return new Collision
            {
                gameObject = other,
                collider = other.GetComponent<Collider>(),
                rigidbody = otherBody,
                contacts = new[] { new ContactPoint(point, normal, self.GetComponent<Collider>(), other.GetComponent<Collider>()) },
                relativeVelocity = otherVelocity - selfVelocity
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
