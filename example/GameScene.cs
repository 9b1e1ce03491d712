using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine's part: the scene that a Unity scene file would hold, built in code.
/// </summary>
public static class GameScene {

	static GameObject effect;

	/// <summary>
	/// Registers the scene as build index 0; every load of it builds it again.
	/// </summary>
	public static void Register () {
		SceneManager.AddScene (0, Build);
	}

	static void Build () {
		// Missing art: one blank effect prefab stands in for every effect.
		effect = GameObject.CreatePrefab ("effect");
		effect.tag = "effect";

		GameObject playerObject = new GameObject ("Player") { tag = "Player" };
		playerObject.transform.position = new Vector3 (0, -3, 0);
		PlayerControll player = playerObject.AddComponent<PlayerControll> ();
		player.player = playerObject;
		player.glass = new [] {
			Container<glassOne> ("gone"), Container<glassTwo> ("gtwo"), Container<glassThree> ("gthree"),
			Container<glassFour> ("gfour"), Container<glassFive> ("gfive"), Container<glassSix> ("gsix"),
			Container<glassSeven> ("gseven"), Container<glassEight> ("geight"), Container<glassNIne> ("gnine"),
			Container<specialForce> ("Untagged"), Container<specialForce> ("Untagged"),
			Container<ultraInst> ("Untagged"), Container<ultraTwo> ("Untagged")
		};

		GameObject balls = new GameObject ("Balls");
		balls.transform.position = new Vector3 (0, 5, 0);
		balls.AddComponent<ballFlow> ().Enemy = new [] {
			With<BallOne> (Piece ("bone")), With<BallTwo> (Piece ("btwo")), With<BallThree> (Piece ("bthree")),
			With<BallFour> (Piece ("bfour")), With<BallFive> (Piece ("bfive")), With<BallSix> (Piece ("bsix")),
			With<BallSeven> (Piece ("bseven")), With<BallEight> (Piece ("beight")), With<BallNine> (Piece ("bnine")),
			Piece ("cone"), Piece ("ctwo"), Piece ("cthree"), Piece ("cfour"), Piece ("cfive"),
			Piece ("csix"), Piece ("cseven"), Piece ("ceight"), Piece ("cnine"),
			With<specialBall> (Piece ("Finish")), With<specialBall> (Piece ("specialtwo")),
			With<specialBall> (Piece ("ereaser")), With<specialBall> (Piece ("ultra")),
			With<specialBall> (Piece ("ultratwo"))
		};
		player.Balls = balls;
		player.menu = new GameObject ("menu");

		GameObject floor = new GameObject ("floor");
		floor.transform.position = new Vector3 (0, -5, 0);
		floor.AddComponent<BoxCollider2D> ().size = new Vector2 (20, 1);
		With<shaderCollider> (floor);

		player.rew = new GameObject ("rewarded").AddComponent<rewarded> ();
	}

	/// <summary>
	/// A glass or special container: a prefab root with one child that carries the script and the
	/// collider.
	/// </summary>
	static GameObject Container<T> (string tag) where T : MonoBehaviour, new() {
		GameObject root = GameObject.CreatePrefab (typeof (T).Name);
		GameObject child = With<T> (GameObject.CreatePrefab (typeof (T).Name));
		child.tag = tag;
		child.AddComponent<BoxCollider2D> ();
		child.transform.SetParent (root.transform, false);
		return root;
	}

	/// <summary>
	/// The script of a container that Container built.
	/// </summary>
	public static MonoBehaviour Script (GameObject container) {
		return container.transform.GetChild (0).gameObject.GetComponent<MonoBehaviour> ();
	}

	/// <summary>
	/// A falling piece: a ball, a cup or a special.
	/// </summary>
	static GameObject Piece (string tag) {
		GameObject piece = GameObject.CreatePrefab (tag);
		piece.tag = tag;
		piece.AddComponent<Rigidbody2D> ();
		piece.AddComponent<BoxCollider2D> ().size = new Vector2 (0.5f, 0.5f);
		return piece;
	}

	/// <summary>
	/// Adds the script and gives each of its effect fields the blank effect.
	/// </summary>
	static GameObject With<T> (GameObject go) where T : MonoBehaviour, new() {
		T script = go.AddComponent<T> ();
		foreach (FieldInfo field in typeof (T).GetFields ()) {
			if (field.FieldType == typeof (GameObject)) {
				field.SetValue (script, effect);
			}
		}
		return go;
	}
}
