// Stand-in for the Unity engine's 2D physics, as the game's scripts call it. There is no simulation: the host
// reports contacts with GameObject.SendMessage, as physics would.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        public bool isKinematic { get; set; }

        public float gravityScale { get; set; } = 1f;

        // One fixed step of 0.02 s on a unit mass.
        public void AddRelativeForce(Vector2 force)
        {
            this.velocity = new Vector2(this.velocity.x + force.x * 0.02f, this.velocity.y + force.y * 0.02f);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject { get; set; }

        public Rigidbody2D rigidbody { get; set; }

        public ContactPoint2D[] contacts { get; set; }
    }

    public struct ContactPoint2D
    {
        public Vector2 point;

        public Rigidbody2D rigidbody;

        public Collider2D otherCollider;
    }
}
