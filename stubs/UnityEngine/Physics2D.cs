// Stand-in for the Unity engine, written from the scripts' calls in src/: plain 2D bodies. No gravity and
// no collision detection; the host delivers contacts with SendMessage.
namespace UnityEngine {
  public enum ForceMode2D { Impulse }

  /// <summary>Mass 1; each frame the engine moves a body that isn't kinematic by its velocity.</summary>
  public class Rigidbody2D : Component {
    public Vector2 velocity;
    public bool isKinematic;

    public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
  }

  public class Collider2D : Component {
    public PhysicsMaterial2D sharedMaterial;
  }

  /// <summary>A contact, as the object it is sent to sees it: gameObject is the other object.</summary>
  public class Collision2D {
    public GameObject gameObject { get; }
    public Collision2D(GameObject other) => gameObject = other;
  }

  public class PhysicsMaterial2D {
    public string name;
    public PhysicsMaterial2D(string name) => this.name = name;
  }
}
