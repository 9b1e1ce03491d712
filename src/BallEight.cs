/*
 * On hitting an object tagged "geight", adds one to the saved "score" preference, spawns the eight
 * object facing up, and removes itself; a "Finish" hit only removes it.
 */
using UnityEngine;

public class BallEight : MonoBehaviour {

	public GameObject eight;
	private int score;
	
	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.tag == "geight") {
			score = PlayerPrefs.GetInt ("score");
			PlayerPrefs.SetInt ("score", score + 1);
			
			Vector3 relativePosition = new Vector3 (0, 90, 0);
			Instantiate (eight, transform.position, Quaternion.LookRotation (relativePosition));
			Destroy (this.gameObject);
		}
		if (coll.gameObject.tag == "Finish") {
			Destroy (this.gameObject);
		}
	}
}
