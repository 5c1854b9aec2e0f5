// Stand-in for Unity's 2D physics components (not Unity, no collision detection): a simulated Rigidbody2D
// moves its object by velocity * Time.fixedDeltaTime each fixed step; contacts come from the host through
// SendMessage("OnCollisionEnter2D", new Collision2D(other)) / SendMessage("OnTriggerEnter2D", collider).
namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool simulated = true;
        public float gravityScale = 1;
        public float mass = 1;
        public RigidbodyType2D bodyType;
        public bool isKinematic
        {
            get { return bodyType == RigidbodyType2D.Kinematic; }
            set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }
        public Rigidbody2D() { Engine.bodies.Add(this); }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }
    public class PolygonCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }
    public class BoxCollider2D : Collider2D { }

    public class Joint2D : Behaviour { public Rigidbody2D connectedBody; }
    public class HingeJoint2D : Joint2D { }

    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform { get { return gameObject.transform; } }
        public Collider2D collider { get { return gameObject.GetComponent<Collider2D>(); } }
        public Rigidbody2D rigidbody { get { return gameObject.GetComponent<Rigidbody2D>(); } }
    }
}
