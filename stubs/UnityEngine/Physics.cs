// Stand-in for the Unity engine: 2D bodies and box colliders, only the members that the game's
// scripts and the example call.
namespace UnityEngine {

	/// <summary>
	/// Falls under gravity, -9.81 per s squared.
	/// </summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	/// <summary>
	/// A box of this size, centred on its object.
	/// </summary>
	public class BoxCollider2D : Component {

		public Vector2 size = new Vector2 (1, 1);

		internal bool Overlaps (BoxCollider2D other) {
			Vector3 a = transform.position;
			Vector3 b = other.transform.position;
			return System.Math.Abs (a.x - b.x) < (size.x + other.size.x) / 2 && System.Math.Abs (a.y - b.y) < (size.y + other.size.y) / 2;
		}
	}

	/// <summary>
	/// What OnCollisionEnter2D is told: the other object.
	/// </summary>
	public class Collision2D {

		public GameObject gameObject { get; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		internal Collision2D (GameObject other) {
			gameObject = other;
		}
	}

	/// <summary>
	/// WaitForSeconds (t) in a coroutine waits t seconds of game time.
	/// </summary>
	public class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
