// Stand-in for the Unity engine: vectors, rotations and random numbers, only the members that the
// game's scripts and the example call.
namespace UnityEngine {

	public struct Vector2 {

		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	/// <summary>
	/// Rotation does not change the game's logic, so a rotation holds nothing here.
	/// </summary>
	public struct Quaternion {

		public static Quaternion identity {
			get { return new Quaternion (); }
		}

		public static Quaternion LookRotation (Vector3 forward) {
			return identity;
		}
	}

	public static class Random {

		static System.Random generator = new System.Random ();

		public static void InitState (int seed) {
			generator = new System.Random (seed);
		}

		/// <summary>
		/// The maximum is excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}

		public static float Range (float min, float max) {
			return min + (float)generator.NextDouble () * (max - min);
		}
	}
}
