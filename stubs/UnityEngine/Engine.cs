// Stand-in for the Unity engine: the one class that runs a frame, in the order that Unity runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public static class Engine {

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
		}

		internal static readonly List<GameObject> roots = new List<GameObject> ();
		internal static readonly List<GameObject> destroyed = new List<GameObject> ();
		internal static bool inFrame;
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();
		static List<(BoxCollider2D, BoxCollider2D)> contacts = new List<(BoxCollider2D, BoxCollider2D)> ();
		static double time;

		/// <summary>
		/// Runs one frame of 0.02 s with these touches: Starts, FixedUpdate, physics, Starts of
		/// scripts switched on since, Update, coroutines, then the destroys and the scene load asked
		/// for during the frame.
		/// </summary>
		public static void Step (params Touch[] touches) {
			inFrame = true;
			time += Time.deltaTime;
			Input.touches = touches;
			SendStarted ("FixedUpdate");
			Physics ();
			SendStarted ("Update");
			foreach (Routine routine in routines.ToList ()) {
				if (routine.owner.gameObject.destroyed || (time >= routine.resumeAt - 1e-6 && !Advance (routine))) {
					routines.Remove (routine);
				}
			}
			foreach (GameObject go in destroyed) {
				go.transform.Detach ();
				MarkDestroyed (go);
			}
			destroyed.Clear ();
			inFrame = false;
			SceneManager.EndOfFrame ();
		}

		/// <summary>
		/// Active scene objects, each root before its children.
		/// </summary>
		internal static IEnumerable<GameObject> SceneObjects () {
			return roots.ToList ().SelectMany (Tree).Where (go => go.activeInHierarchy);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine { owner = owner, body = body };
			if (Advance (routine)) {
				routines.Add (routine);
			}
		}

		/// <summary>
		/// Every scene object goes, with its coroutines and contacts.
		/// </summary>
		internal static void Clear () {
			foreach (GameObject go in roots) {
				MarkDestroyed (go);
			}
			roots.Clear ();
			destroyed.Clear ();
			routines.Clear ();
			contacts.Clear ();
		}

		static IEnumerable<GameObject> Tree (GameObject go) {
			return new [] { go }.Concat (go.transform.children.ToList ().SelectMany (child => Tree (child.gameObject)));
		}

		static List<MonoBehaviour> Scripts () {
			return SceneObjects ().SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToList ();
		}

		/// <summary>
		/// Starts the scripts that have not started yet, then sends the message to every script.
		/// </summary>
		static void SendStarted (string message) {
			foreach (MonoBehaviour script in Scripts ()) {
				if (!script.started && script.gameObject.activeInHierarchy) {
					script.started = true;
					Send (script, "Start");
				}
			}
			foreach (MonoBehaviour script in Scripts ()) {
				if (script.started) {
					Send (script, message);
				}
			}
		}

		static void Send (MonoBehaviour script, string message, params object[] args) {
			if (!messages.TryGetValue ((script.GetType (), message), out MethodInfo method)) {
				method = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages [(script.GetType (), message)] = method;
			}
			if (method != null && script.gameObject.activeInHierarchy && !script.gameObject.destroyed) {
				method.Invoke (script, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}

		static bool Advance (Routine routine) {
			if (!routine.body.MoveNext ()) {
				return false;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = time + (wait == null ? 0 : wait.seconds);
			return true;
		}

		static void MarkDestroyed (GameObject go) {
			foreach (GameObject part in Tree (go)) {
				part.destroyed = true;
			}
		}

		/// <summary>
		/// Moves the bodies, then tells both objects of each pair of colliders, one of them with a
		/// body, that begins to overlap.
		/// </summary>
		static void Physics () {
			List<GameObject> objects = SceneObjects ().ToList ();
			foreach (Rigidbody2D body in objects.SelectMany (go => go.components.OfType<Rigidbody2D> ())) {
				body.velocity.y -= 9.81f * Time.deltaTime;
				body.transform.Translate (body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime, 0);
			}
			List<BoxCollider2D> colliders = objects.SelectMany (go => go.components.OfType<BoxCollider2D> ()).ToList ();
			List<(BoxCollider2D, BoxCollider2D)> touching = new List<(BoxCollider2D, BoxCollider2D)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					BoxCollider2D a = colliders [i], b = colliders [j];
					bool body = a.gameObject.GetComponent<Rigidbody2D> () != null || b.gameObject.GetComponent<Rigidbody2D> () != null;
					if (body && a.Overlaps (b)) {
						touching.Add ((a, b));
					}
				}
			}
			List<(BoxCollider2D, BoxCollider2D)> before = contacts;
			contacts = touching;
			foreach ((BoxCollider2D a, BoxCollider2D b) in touching) {
				if (!before.Contains ((a, b)) && !before.Contains ((b, a))) {
					Collide (a.gameObject, b.gameObject);
					Collide (b.gameObject, a.gameObject);
				}
			}
		}

		static void Collide (GameObject go, GameObject other) {
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour> ().ToList ()) {
				Send (script, "OnCollisionEnter2D", new Collision2D (other));
			}
		}
	}
}
