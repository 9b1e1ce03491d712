// Stand-in for the Unity engine: touches, frame time and stored preferences, only the members that
// the game's scripts and the example call.
using System.Collections.Generic;

namespace UnityEngine {

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>
	/// The touches of the frame that the Engine runs.
	/// </summary>
	public static class Input {

		internal static Touch[] touches = new Touch[0];

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch (int index) {
			return touches [index];
		}
	}

	public static class Time {

		/// <summary>
		/// Every frame, and every fixed step, lasts 0.02 s.
		/// </summary>
		public static float deltaTime {
			get { return 0.02f; }
		}
	}

	/// <summary>
	/// Kept in memory, across scene loads.
	/// </summary>
	public static class PlayerPrefs {

		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}
}
