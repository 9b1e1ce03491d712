/*
 * On hitting an object tagged "gone", adds one to the saved "score" preference, spawns the one
 * object facing up, and removes itself; a "Finish" hit only removes it.
 */
using UnityEngine;

public class BallOne : MonoBehaviour {

	public GameObject one;
	private int score;
	
	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.tag == "gone") {
			score = PlayerPrefs.GetInt ("score");
			PlayerPrefs.SetInt ("score", score + 1);
			
			Vector3 relativePosition = new Vector3 (0, 90, 0);
			Instantiate (one, transform.position, Quaternion.LookRotation (relativePosition));
			Destroy (this.gameObject);
		}
		if (coll.gameObject.tag == "Finish") {
			Destroy (this.gameObject);
		}
	}
}
