/*
 * Spawns falling objects at a random x between -2 and 2, at this object's height, using
 * independent countdown timers. The main timer picks one of Enemy[0] to Enemy[7] and sets its next
 * delay from the current "score" preference, which the Ball scripts write. Other timers spawn
 * Enemy[9] to Enemy[16], and the single entries 18 to 22, at longer random intervals, so Enemy
 * needs at least 23 entries.
 */
using UnityEngine;

public class ballFlow : MonoBehaviour {

	private int score;
	public GameObject[] Enemy;
	private int enemyLevel;
	/// <summary>
	/// Starts at 0, so the first main spawn happens on the first frame.
	/// </summary>
	private float time;

	/// <summary>
	/// Each of these holds the delay before that timer's first spawn; after firing, each is reset
	/// to a fresh random value.
	/// </summary>
	private float timeCup = 10f;
	private float timeSpecial = 50f;
	private float timeSpecialTwo = 100f;
	private float timeSpecialThree = 200f;
	private float ultraSpecial = 250f;
	private float ultraTwo = 80f;
	
	// Update is called once per frame
	public void Update () {
		score = PlayerPrefs.GetInt ("score");
		time -= Time.deltaTime;
		if (time <= 0) {
			Vector3 des = new Vector3 (Random.Range (-2.0f, 2.0f), transform.position.y, 0);
			// The integer range excludes its top value, giving indices 0 to 7.
			enemyLevel = Random.Range (0, 8);
			Instantiate (Enemy [enemyLevel], des, transform.rotation);
			// The first matching band wins: a score of 25 gives 0.5 s, a score of 1300 gives 0.4
			// s, and anything above 20000 gives 0.232 s.
			if (score <= 10) {
				time = 1.0f;
			}
			else if (score <= 20) {
				time = 1.0f;
			}
			else if (score <= 30) {
				time = 0.5f;
			}
			else if(score <= 50){
				time = 1.0f;
			}
			else if(score <= 100){
				time = 1.0f;
			}
			else if(score <= 150){
				time = 1.0f;
			}
			else if(score <= 300){
				time = 0.9f;
			}
			else if(score <= 500){
				time = 0.8f;
			}
			else if(score <= 550){
				time = 1.0f;
			}
			else if(score <= 600){
				time = 0.9f;
			}
			else if(score <= 1000){
				time = 1.0f;
			}
			else if(score <= 1100){
				time = 0.7f;
			}
			else if(score <= 1200){
				time = 0.5f;
			}
			else if(score <= 1200){
				time = 0.6f;
			}
			else if(score <= 1500){
				time = 0.4f;
			}
			else if(score <= 2000){
				time = 1.0f;
			}
			else if(score <= 2100){
				time = 0.8f;
			}
			else if(score <= 2150){
				time = 0.7f;
			}
			else if(score <= 2200){
				time = 0.6f;
			}
			else if(score <= 2500){
				time = 0.9f;
			}
			else if(score <= 2550){
				time = 0.5f;
			}
			else if(score <= 3000){
				time = 0.4f;
			}
			else if(score <= 5000){
				time = 0.35f;
			}
			else if(score <= 8000){
				time = 0.3f;
			}
			else if(score <= 12000){
				time = 0.25f;
			}
			else if(score <= 15000){
				time = 0.24f;
			}
			else if(score <= 20000){
				time = 0.24f;
			}
			else{
				time = 0.232f;
			}

		}
		timeCup -= Time.deltaTime;
		if (timeCup <= 0) {
			Vector3 des = new Vector3 (Random.Range (-2.0f, 2.0f), transform.position.y, 0);
			// Picks 9 to 16. The next delay is drawn from 8 to 12 seconds, and a float range can
			// return either end.
			enemyLevel = Random.Range(9,17);
			Instantiate (Enemy [enemyLevel], des, transform.rotation);
			timeCup = Random.Range(8.0f, 12.0f);
		}

		timeSpecial -= Time.deltaTime;
		// The timer is overwritten rather than added to, so any overshoot below zero is dropped.
		if (timeSpecial <= 0) {
			Vector3 des = new Vector3 (Random.Range (-2.0f, 2.0f), transform.position.y, 0);
			Instantiate (Enemy [18], des, transform.rotation);
			timeSpecial = Random.Range(35.0f, 50.0f);
		}

		timeSpecialTwo -= Time.deltaTime;
		if (timeSpecialTwo <= 0) {
			Vector3 des = new Vector3 (Random.Range (-2.0f, 2.0f), transform.position.y, 0);
			Instantiate (Enemy [19], des, transform.rotation);
			timeSpecialTwo = Random.Range(50.0f, 70.0f);
		}

		timeSpecialThree -= Time.deltaTime;
		if (timeSpecialThree <= 0) {
			Vector3 des = new Vector3 (Random.Range (-2.0f, 2.0f), transform.position.y, 0);
			Instantiate (Enemy [20], des, transform.rotation);
			timeSpecialThree = Random.Range(73.0f, 85.0f);
		}
		ultraSpecial -= Time.deltaTime;
		if (ultraSpecial <= 0) {
			Vector3 des = new Vector3 (Random.Range (-2.0f, 2.0f), transform.position.y, 0);
			Instantiate (Enemy [21], des, transform.rotation);
			ultraSpecial = Random.Range(125.0f, 160.0f);
		}
		ultraTwo -= Time.deltaTime;

			if (ultraTwo <= 0) {
				Vector3 des = new Vector3 (Random.Range (-2.0f, 2.0f), transform.position.y, 0);
				Instantiate (Enemy [22], des, transform.rotation);
			ultraTwo = Random.Range(110.0f, 124.0f);
			}
	}
}
