/*
 * Counts 20 seconds down from Start. At zero it spawns instanct at its position, destroys its
 * parent and writes a random glass code. Each collision removes the hitter and adds an increasing
 * bonus to score.
 */
using UnityEngine;
public class ultraTwo : MonoBehaviour
{
    private float time;
    private int glass;
    private int score;
    private int count;
    public GameObject instanct;

    // Use this for initialization
    void Start()
    {
        time = 20.0f;
    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0.0f)
        {
            // The integer form of Random.Range excludes its upper bound, giving codes 1 to 8.
            glass = Random.Range(1, 9);
            Instantiate(instanct, transform.position, Quaternion.LookRotation(new Vector3(0f, 90f, 0f)));
            Destroy(transform.parent.gameObject);
            PlayerPrefs.SetInt("glass", glass);
        }
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        // Count keeps growing, so hits add 1, 2, 3 and so on: four hits add 10.
        count++;
        Destroy(coll.gameObject);
        score = PlayerPrefs.GetInt("score");
        PlayerPrefs.SetInt("score", score + count);

    }
}
