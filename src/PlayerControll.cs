/*
 * Drives the player. Start sets up a run and places a random glass under the object tagged
 * "Player". After that, single-finger drags move the player sideways. Glass swaps come from other
 * scripts through the "glass" preference: Update polls it every frame, spawns the matching prefab,
 * and clears it. Movement waits for the first drag, and that drag also reveals the balls and hides
 * the menu. Start also shows the rewarded video once if "rew" was set before the last scene
 * reload.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerControll : MonoBehaviour {

	private float move;
	public GameObject player;
	public GameObject[] glass;
	private int glassRan;
	private Vector3 positions;
	private Vector3 position;
	private GameObject childObject;
	public GameObject Balls;
	public GameObject menu;
	/// <summary>
	/// True until the first drag; it gates the one-time switch from the menu to play.
	/// </summary>
	bool beganGame;
	public rewarded rew;

	private float controlOver = 10f;

	void Start () {
		// glassEight.waitToBuild sets "rew" to 1 just before reloading the scene, so this runs
		// once after each failed run; the flag is cleared first so later starts skip it.
		int video = PlayerPrefs.GetInt ("rew");
		if (video == 1) {
			PlayerPrefs.SetInt ("rew",0);
			rew.showVideo ();
		}
		beganGame = true;
		Balls.SetActive (false);
		// Score and the glass signal are zeroed on every scene load; the best score survives in
		// "hscore", which is saved before the reload.
		PlayerPrefs.SetInt ("score", 0);
		PlayerPrefs.SetInt ("glass", 0);
		position = new Vector3 (0, 0, transform.position.z);
		// Integer Random.Range excludes its upper bound, so this picks one of glass[0] to
		// glass[7].
		glassRan = Random.Range (0, 8);
		childObject = Instantiate(glass[glassRan], position, Quaternion.identity); 
		// Passing false keeps the local values, so the glass sits at (0, 0, z) relative to the
		// Player-tagged object.
		childObject.transform.SetParent(GameObject.FindGameObjectWithTag("Player").transform, false);
		positions = transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {
		// A value n from 1 to 13 spawns glass[n-1] and resets the key to 0 so it fires only once.
		// For example, glassEight writes 3 on "cthree", which gives glass[2] on the next frame. A
		// value of 0, or any other value, matches no case. The glass array needs at least 13
		// entries.
		switch(PlayerPrefs.GetInt("glass")) {
		case 1 : position = new Vector3 (0, 0, transform.position.z);
			childObject = Instantiate (glass [0], position, Quaternion.identity); 
			childObject.transform.SetParent (GameObject.FindGameObjectWithTag ("Player").transform, false);
			PlayerPrefs.SetInt ("glass", 0);
			break;
		case 2 : position = new Vector3 (0, 0, transform.position.z);
			childObject = Instantiate (glass [1], position, Quaternion.identity); 
			childObject.transform.SetParent (GameObject.FindGameObjectWithTag ("Player").transform, false);
			PlayerPrefs.SetInt ("glass", 0);
			break;
		case 3 : position = new Vector3 (0, 0, transform.position.z);
			childObject = Instantiate (glass [2], position, Quaternion.identity); 
			childObject.transform.SetParent (GameObject.FindGameObjectWithTag ("Player").transform, false);
			PlayerPrefs.SetInt ("glass", 0);
			break;
		case 4 : position = new Vector3 (0, 0, transform.position.z);
			childObject = Instantiate (glass [3], position, Quaternion.identity); 
			childObject.transform.SetParent (GameObject.FindGameObjectWithTag ("Player").transform, false);
			PlayerPrefs.SetInt ("glass", 0);
			break;
		case 5 : position = new Vector3 (0, 0, transform.position.z);
			childObject = Instantiate (glass [4], position, Quaternion.identity); 
			childObject.transform.SetParent (GameObject.FindGameObjectWithTag ("Player").transform, false);
			PlayerPrefs.SetInt ("glass", 0);
			break;
		case 6 : position = new Vector3 (0, 0, transform.position.z);
			childObject = Instantiate (glass [5], position, Quaternion.identity); 
			childObject.transform.SetParent (GameObject.FindGameObjectWithTag ("Player").transform, false);
			PlayerPrefs.SetInt ("glass", 0);
			break;
		case 7 : position = new Vector3 (0, 0, transform.position.z);
			childObject = Instantiate (glass [6], position, Quaternion.identity); 
			childObject.transform.SetParent (GameObject.FindGameObjectWithTag ("Player").transform, false);
			PlayerPrefs.SetInt ("glass", 0);
			break;
		case 8 : position = new Vector3 (0, 0, transform.position.z);
			childObject = Instantiate (glass [7], position, Quaternion.identity); 
			childObject.transform.SetParent (GameObject.FindGameObjectWithTag ("Player").transform, false);
			PlayerPrefs.SetInt ("glass", 0);
			break;
		case 9 : position = new Vector3 (0, 0, transform.position.z);
			childObject = Instantiate (glass [8], position, Quaternion.identity); 
			childObject.transform.SetParent (GameObject.FindGameObjectWithTag ("Player").transform, false);
			PlayerPrefs.SetInt ("glass", 0);
			break;
		case 10 : position = new Vector3 (0, 0, transform.position.z);
			childObject = Instantiate (glass [9], position, Quaternion.identity); 
			childObject.transform.SetParent (GameObject.FindGameObjectWithTag ("Player").transform, false);
			PlayerPrefs.SetInt ("glass", 0);
			break;
		case 11 : position = new Vector3 (0, 0, transform.position.z);
			childObject = Instantiate (glass [10], position, Quaternion.identity); 
			childObject.transform.SetParent (GameObject.FindGameObjectWithTag ("Player").transform, false);
			PlayerPrefs.SetInt ("glass", 0);
			break;
		case 12 : position = new Vector3 (0, 0, transform.position.z);
			childObject = Instantiate (glass [11], position, Quaternion.identity); 
			childObject.transform.SetParent (GameObject.FindGameObjectWithTag ("Player").transform, false);
			PlayerPrefs.SetInt ("glass", 0);
			break;
		case 13 : position = new Vector3 (0, 0, transform.position.z);
			childObject = Instantiate (glass [12], position, Quaternion.identity); 
			childObject.transform.SetParent (GameObject.FindGameObjectWithTag ("Player").transform, false);
			PlayerPrefs.SetInt ("glass", 0);
			break;
		}
		
	}
	void FixedUpdate(){
		
		// Only exactly one touch moves the player, and the clamp below also runs only in that
		// case.
		if (Input.touchCount == 1) {
			Touch touch = Input.GetTouch (0);
			
			switch (touch.phase) {
			case TouchPhase.Began:
				
				break;
			case TouchPhase.Moved:
				if(beganGame){
					Balls.SetActive(true);
					menu.SetActive(false);
					beganGame = false;
				}
				// Inside FixedUpdate, Time.deltaTime is the fixed step, so a 40-pixel drag at a
				// 0.02 s step moves 40 × 0.02 × 0.25 = 0.2 units.
				move = touch.deltaPosition.x * Time.deltaTime * 0.25f;
				player.transform.Translate (move, 0, 0);
				
				break;
			case TouchPhase.Ended:
				
				break;
			}
			
			// Keeps x within [-2, 2], the same range ballFlow spawns in; z is forced to 0 whenever
			// a clamp happens.
			if (player.transform.position.x < -2.0f) {
				player.transform.position = new Vector3 (-2f, player.transform.position.y, 0.0f);
			}
			if (player.transform.position.x > 2.0f) {
				player.transform.position = new Vector3 (2f, player.transform.position.y, 0.0f);
			}
		}
	}
}
