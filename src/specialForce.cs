/*
 * Counts 13 seconds down from Start, then destroys its parent and stores a random glass code. Each
 * collision removes the hitter and adds a growing amount to score.
 */
using UnityEngine;
public class specialForce : MonoBehaviour
{
    private float time;
    private int glass;
    private int score;
    private int count;

    // Use this for initialization
    void Start()
    {
        time = 13.0f;
    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0.0f)
        {
            // The integer form of Random.Range excludes its upper bound, so the code is 1 to 8.
            glass = Random.Range(1, 9);
            Destroy(transform.parent.gameObject);
            PlayerPrefs.SetInt("glass", glass);
        }
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        // Count grows with every hit, so score rises by 1, then 2, then 3: three hits add 6.
        count++;
        Destroy(coll.gameObject);
        score = PlayerPrefs.GetInt("score");
        PlayerPrefs.SetInt("score", score + count);

    }
}
