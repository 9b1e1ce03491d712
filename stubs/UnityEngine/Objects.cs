// Stand-in for the Unity engine: objects, components and transforms, only the members that the
// game's scripts and the example call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		public string name;

		/// <summary>
		/// Copies the original with its children and their components (fields copied) into the scene.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject copy = ((GameObject)(Object)original).Copy ();
			copy.transform.position = position;
			Engine.roots.Add (copy);
			return (T)(Object)copy;
		}

		/// <summary>
		/// Carried out at the end of the frame; the children go with it.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.destroyed.Add ((GameObject)obj);
		}

		/// <summary>
		/// The components of type T on active scene objects.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Component {
			return Engine.SceneObjects ().SelectMany (go => go.components.OfType<T> ()).ToArray ();
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelf = true;
		internal bool destroyed;

		/// <summary>
		/// A new object in the scene.
		/// </summary>
		public GameObject (string name) : this (name, true) {
		}

		GameObject (string name, bool inScene) {
			this.name = name;
			transform = new Transform { gameObject = this };
			if (inScene) {
				Engine.roots.Add (this);
			}
		}

		/// <summary>
		/// An object kept out of the scene: no messages, no collisions, not found by tag, kept across
		/// scene loads. Children parented to it are kept out too.
		/// </summary>
		public static GameObject CreatePrefab (string name) {
			return new GameObject (name, false);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.SceneObjects ().FirstOrDefault (go => go.tag == tag);
		}

		internal GameObject Copy () {
			GameObject copy = new GameObject (name, false) { tag = tag, activeSelf = activeSelf };
			copy.transform.localPosition = transform.localPosition;
			foreach (Component component in components) {
				copy.components.Add (component.CopyTo (copy));
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Copy ().transform.SetParent (copy.transform, false);
			}
			return copy;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		internal Component CopyTo (GameObject owner) {
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			if (copy is MonoBehaviour script) {
				script.started = false;
			}
			return copy;
		}
	}

	/// <summary>
	/// Its private Start, FixedUpdate, Update and OnCollisionEnter2D are found by name and sent by
	/// the Engine.
	/// </summary>
	public class MonoBehaviour : Component {

		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine (this, routine);
		}
	}

	/// <summary>
	/// Position only: rotation and scale do not change the game's logic.
	/// </summary>
	public class Transform : Component {

		public Vector3 localPosition;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }

		/// <summary>
		/// World position: the parent's plus the local one.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation {
			get { return Quaternion.identity; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public void SetParent (Transform newParent, bool worldPositionStays) {
			Vector3 world = position;
			Detach ();
			parent = newParent;
			newParent.children.Add (this);
			if (worldPositionStays) {
				position = world;
			}
		}

		public void Translate (float x, float y, float z) {
			position += new Vector3 (x, y, z);
		}

		internal void Detach () {
			parent?.children.Remove (this);
			Engine.roots.Remove (gameObject);
		}
	}
}
