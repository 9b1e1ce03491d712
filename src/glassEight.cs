/*
 * Handles what the glass hits. A ball tagged with any of the other numbers ends the run: a fail
 * effect plays and, half a second later, the high score is saved and the scene reloads. Pickups
 * tagged "cone" to "cnine", "Finish", "specialtwo", "ultra" and "ultratwo" write 1 to 13 into the
 * "glass" preference and destroy this object's parent, so PlayerControll.Update then spawns the
 * replacement. The "ereaser" tag only plays an effect.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class glassEight : MonoBehaviour {

	public GameObject failEight;
	public GameObject ereaser;
	public GameObject one;
	public GameObject two;
	public GameObject three;
	public GameObject four;
	public GameObject five;
	public GameObject six;
	public GameObject seven;
	public GameObject eight;
	public GameObject nine;
	
	void OnCollisionEnter2D (Collision2D coll) {
		// Eight ball tags are listed; "beight" is not, so a ball with that tag causes nothing
		// here. The glass stays, and only the ball is removed.
		if (coll.gameObject.tag == "btwo" || coll.gameObject.tag == "bthree" || coll.gameObject.tag == "bfour" || coll.gameObject.tag == "bfive" || coll.gameObject.tag == "bsix" || coll.gameObject.tag == "bseven" || coll.gameObject.tag == "bone" || coll.gameObject.tag == "bnine") {
			// LookRotation of (0, 90, 0) points the spawned effect's forward axis along world +Y.
			Vector3 relativePosition = new Vector3 (0, 90, 0);
			Instantiate (failEight, transform.position, Quaternion.LookRotation (relativePosition));
			Destroy (coll.gameObject);
			StartCoroutine (waitToBuild ());

		} else if (coll.gameObject.tag == "cone") {
			// Each c-tag writes its number, so "cone" becomes glass[0] in PlayerControll.Update;
			// the effect spawns at this object's position before the parent is destroyed.
			PlayerPrefs.SetInt ("glass", 1);
			Vector3 relativePosition = new Vector3 (0, 90, 0);
			Instantiate (one, transform.position, Quaternion.LookRotation (relativePosition));
			Destroy (this.gameObject.transform.parent.gameObject);
			Destroy (coll.gameObject);

		} else if (coll.gameObject.tag == "ctwo") {
			PlayerPrefs.SetInt ("glass", 2);
			Vector3 relativePosition = new Vector3 (0, 90, 0);
			Instantiate (two, transform.position, Quaternion.LookRotation (relativePosition));
			Destroy (this.gameObject.transform.parent.gameObject);
			Destroy (coll.gameObject);
		} else if (coll.gameObject.tag == "cthree") {
			PlayerPrefs.SetInt ("glass", 3);
			Vector3 relativePosition = new Vector3 (0, 90, 0);
			Instantiate (three, transform.position, Quaternion.LookRotation (relativePosition));
			Destroy (this.gameObject.transform.parent.gameObject);
			Destroy (coll.gameObject);
		} else if (coll.gameObject.tag == "cfour") {
			PlayerPrefs.SetInt ("glass", 4);
			Vector3 relativePosition = new Vector3 (0, 90, 0);
			Instantiate (four, transform.position, Quaternion.LookRotation (relativePosition));
			Destroy (this.gameObject.transform.parent.gameObject);
			Destroy (coll.gameObject);
		} else if (coll.gameObject.tag == "cfive") {
			PlayerPrefs.SetInt ("glass", 5);
			Vector3 relativePosition = new Vector3 (0, 90, 0);
			Instantiate (five, transform.position, Quaternion.LookRotation (relativePosition));
			Destroy (this.gameObject.transform.parent.gameObject);
			Destroy (coll.gameObject);
		} else if (coll.gameObject.tag == "csix") {
			PlayerPrefs.SetInt ("glass", 6);
			Vector3 relativePosition = new Vector3 (0, 90, 0);
			Instantiate (six, transform.position, Quaternion.LookRotation (relativePosition));
			Destroy (this.gameObject.transform.parent.gameObject);
			Destroy (coll.gameObject);
		} else if (coll.gameObject.tag == "cseven") {
			PlayerPrefs.SetInt ("glass", 7);
			Vector3 relativePosition = new Vector3 (0, 90, 0);
			Instantiate (seven, transform.position, Quaternion.LookRotation (relativePosition));
			Destroy (this.gameObject.transform.parent.gameObject);
			Destroy (coll.gameObject);
		} else if (coll.gameObject.tag == "ceight") {
			PlayerPrefs.SetInt ("glass", 8);
			Vector3 relativePosition = new Vector3 (0, 90, 0);
			Instantiate (eight, transform.position, Quaternion.LookRotation (relativePosition));
			Destroy (this.gameObject.transform.parent.gameObject);
			Destroy (coll.gameObject);
		}else if (coll.gameObject.tag == "cnine") {
			PlayerPrefs.SetInt ("glass", 9);
			Vector3 relativePosition = new Vector3 (0, 90, 0);
			Instantiate (nine, transform.position, Quaternion.LookRotation (relativePosition));
			Destroy (this.gameObject.transform.parent.gameObject);
			Destroy (coll.gameObject);
		} else if (coll.gameObject.tag == "Finish") {
			// Unlike the numbered pickups, this spawns no effect before the swap to glass[9].
			PlayerPrefs.SetInt ("glass", 10);

			Destroy (this.gameObject.transform.parent.gameObject);
			Destroy (coll.gameObject);

		} else if (coll.gameObject.tag == "ereaser") {
			// The glass is not replaced here, so "glass" stays unchanged.
			Vector3 relativePosition = new Vector3 (0, 90, 0);
			Instantiate (ereaser, transform.position, Quaternion.LookRotation (relativePosition));
			Destroy (coll.gameObject);
		} else if (coll.gameObject.tag == "specialtwo") {
			// These three branches write 11 to 13, which map to glass[10] through glass[12].
			PlayerPrefs.SetInt ("glass", 11);
			Destroy (this.gameObject.transform.parent.gameObject);
			Destroy (coll.gameObject);
		}
		else if (coll.gameObject.tag == "ultra") {
			PlayerPrefs.SetInt ("glass", 12);
			Destroy (this.gameObject.transform.parent.gameObject);
			Destroy (coll.gameObject);
		}
		else if (coll.gameObject.tag == "ultratwo") {
			PlayerPrefs.SetInt ("glass", 13);
			Destroy (this.gameObject.transform.parent.gameObject);
			Destroy (coll.gameObject);
		}
	}
	IEnumerator waitToBuild () {

		// Gives the fail effect half a second before the reload.
		yield return new WaitForSeconds(0.5f);
		// The high score changes only when it is strictly beaten. It must be saved here because
		// PlayerControll.Start zeroes "score" after the reload.
		int highScore = PlayerPrefs.GetInt ("hscore");
		int score = PlayerPrefs.GetInt ("score");
		if (score > highScore) {
			PlayerPrefs.SetInt ("hscore", score);
		}
		// Tells PlayerControll.Start to show the rewarded video once after the reload.
		PlayerPrefs.SetInt ("rew", 1);
		SceneManager.LoadScene(SceneManager.GetActiveScene ().buildIndex);
	}
}
