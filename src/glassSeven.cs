/*
 * Sorts 2D collisions by the other object's tag. A b tag other than bseven is treated as a miss. A
 * miss spawns failSeven, deletes the other object, and starts waitToBuild, which updates "hscore",
 * sets "rew" to 1 and reloads the scene after half a second. The c tags, Finish, specialtwo, ultra
 * and ultratwo write a "glass" code from 1 to 13 and destroy this object's parent along with the
 * other object. The ereaser tag only spawns a prefab and removes the other object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class glassSeven : MonoBehaviour {

	/// <summary>
	/// This is spawned on a miss, and the parent stays so that the delayed reload can still run.
	/// </summary>
	public GameObject failSeven;
	/// <summary>
	/// This is spawned on an ereaser hit, which leaves "glass" unchanged and keeps this object.
	/// </summary>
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

	void OnCollisionEnter2D(Collision2D coll)
	{
		   // The bseven tag is left out here and matches no later branch, so it passes with no
		   // effect.
		   if(coll.gameObject.tag == "btwo" || coll.gameObject.tag == "bthree" || coll.gameObject.tag == "bfour" || coll.gameObject.tag == "bfive" ||
                coll.gameObject.tag == "bsix" || coll.gameObject.tag == "bone" || coll.gameObject.tag == "beight" || coll.gameObject.tag == "bnine") {
                    // The vector is normalised, so every spawn faces straight up regardless of the
                    // 90.
                    Vector3 place = new Vector3(0,90,0);
				Instantiate (failSeven, transform.position, Quaternion.LookRotation(place));
				Destroy (coll.gameObject);
				StartCoroutine (waitToBuild ());
			} //wrong cup


			if (coll.gameObject.tag == "cone") {
				PlayerPrefs.SetInt ("glass", 1);
                Vector3 place = new Vector3(0,90,0);
				Instantiate (one, transform.position, Quaternion.LookRotation(place));
				// The parent is removed together with this child at the end of the frame.
				Destroy (transform.parent.gameObject);
				Destroy (coll.gameObject);
			} else if (coll.gameObject.tag == "ctwo") {
				PlayerPrefs.SetInt ("glass", 2);
                Vector3 place = new Vector3(0,90,0);
				Instantiate (two, transform.position, Quaternion.LookRotation(place));
				Destroy (transform.parent.gameObject);
				Destroy (coll.gameObject);
			} else if (coll.gameObject.tag == "cthree") {
				PlayerPrefs.SetInt ("glass", 3);
                Vector3 place = new Vector3(0,90,0);
				Instantiate (three, transform.position, Quaternion.LookRotation(place));
				Destroy (transform.parent.gameObject);
				Destroy (coll.gameObject);
			} else if (coll.gameObject.tag == "cfour") {
				PlayerPrefs.SetInt ("glass", 4);
                Vector3 place = new Vector3(0,90,0);
				Instantiate (four, transform.position, Quaternion.LookRotation(place));
				Destroy (transform.parent.gameObject);
				Destroy (coll.gameObject);
			} else if (coll.gameObject.tag == "cfive") {
				PlayerPrefs.SetInt ("glass", 5);
                Vector3 place = new Vector3(0,90,0);
				Instantiate (five, transform.position, Quaternion.LookRotation(place));
				Destroy (transform.parent.gameObject);
				Destroy (coll.gameObject);
			} else if (coll.gameObject.tag == "csix") {
				PlayerPrefs.SetInt ("glass", 6);
                Vector3 place = new Vector3(0,90,0);
				Instantiate (six, transform.position, Quaternion.LookRotation(place));
				Destroy (transform.parent.gameObject);
				Destroy (coll.gameObject);
			} else if (coll.gameObject.tag == "cseven") {
				PlayerPrefs.SetInt ("glass", 7);
                Vector3 place = new Vector3(0,90,0);
				Instantiate (seven, transform.position, Quaternion.LookRotation(place));
				Destroy (transform.parent.gameObject);
				Destroy (coll.gameObject);
			} else if (coll.gameObject.tag == "ceight") {
				PlayerPrefs.SetInt ("glass", 8);
                Vector3 place = new Vector3(0,90,0);
				Instantiate (eight, transform.position, Quaternion.LookRotation(place));
				Destroy (transform.parent.gameObject);
				Destroy (coll.gameObject);
			} else if (coll.gameObject.tag == "cnine") {
				PlayerPrefs.SetInt ("glass", 9);
                Vector3 place = new Vector3(0,90,0);
				Instantiate (nine, transform.position, Quaternion.LookRotation(place));
				Destroy (transform.parent.gameObject);
				Destroy (coll.gameObject);
			} else if (coll.gameObject.tag == "Finish") {
				PlayerPrefs.SetInt ("glass", 10);
				Destroy (transform.parent.gameObject);
				Destroy (coll.gameObject);
			}

            else if (coll.gameObject.tag == "ereaser") {
				Vector3 place = new Vector3(0,90,0);
				Instantiate (ereaser, transform.position, Quaternion.LookRotation(place));
				Destroy (coll.gameObject);
			}


            else if(coll.gameObject.tag == "specialtwo") {
				PlayerPrefs.SetInt ("glass", 11);
				Destroy (transform.parent.gameObject);
				Destroy (coll.gameObject);
			}

            else if(coll.gameObject.tag == "ultra") {
				PlayerPrefs.SetInt ("glass", 12);
				Destroy (transform.parent.gameObject);
				Destroy (coll.gameObject);
			}
            else if(coll.gameObject.tag == "ultratwo") {
				PlayerPrefs.SetInt ("glass", 13);
				Destroy (transform.parent.gameObject);
				Destroy (coll.gameObject);
			}
    }

    IEnumerator waitToBuild() 
    {
        // The wait belongs to this component, so destroying it first cancels everything below.
        yield return new WaitForSeconds(.5f);

        // GetInt gives 0 for an unset key, so on a first run any positive score becomes the high
        // score.
        int highScore = PlayerPrefs.GetInt("hscore");
        int score = PlayerPrefs.GetInt("score");

        // Only a strictly greater score is saved. For example, 15 beats 9, while 9 against 9
        // leaves hscore as it is.
        if(score > highScore)
        {
            PlayerPrefs.SetInt("hscore", score);
        }




   		PlayerPrefs.SetInt("rew", 1);
        // Reloading by build index restarts the current scene, and the saved values persist.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
