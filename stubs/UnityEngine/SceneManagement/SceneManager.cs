// Stand-in for the Unity engine: scenes registered by build index, only the members that the game's
// scripts and the example call.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager {

		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		static Scene active;
		static int? pending;

		/// <summary>
		/// What a scene holds: build is called on every load of that index and makes its objects.
		/// </summary>
		public static void AddScene (int buildIndex, Action build) {
			scenes [buildIndex] = build;
		}

		public static Scene GetActiveScene () {
			return active;
		}

		/// <summary>
		/// Carried out at the end of the frame, or at once between frames: every scene object goes
		/// and the scene is built again.
		/// </summary>
		public static void LoadScene (int sceneBuildIndex) {
			pending = sceneBuildIndex;
			if (!Engine.inFrame) {
				EndOfFrame ();
			}
		}

		internal static void EndOfFrame () {
			if (pending is int index) {
				pending = null;
				Engine.Clear ();
				active = new Scene { buildIndex = index };
				scenes [index] ();
			}
		}
	}
}
