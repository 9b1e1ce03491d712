/*
 * Reacts to the tag of each 2D body that hits this object. A b-tagged hit other than bthree spawns
 * failThree and removes the hitter. Half a second later, waitToBuild saves the best score, sets
 * the rew flag and reloads the scene. C-tags, Finish, specialtwo, ultra and ultratwo write a code
 * to the shared glass PlayerPrefs key and destroy both the hitter and this object's parent. An
 * ereaser hit only spawns its prefab and removes the hitter.
 */
using UnityEngine;
using System.Collections;

public class glassThree : MonoBehaviour {
    /// <summary>
    /// Prefab spawned on a b-tagged hit that triggers the delayed scene reload.
    /// </summary>
    public GameObject failThree;
    /// <summary>
    /// Prefab spawned when an ereaser-tagged object hits; this object survives that hit.
    /// </summary>
    public GameObject ereaser;
    /// <summary>
    /// Prefabs one through nine pair with tags cone through cnine, and each spawn also stores the
    /// same number, 1 to 9, under glass.
    /// </summary>
    public GameObject one;
    public GameObject two;
    public GameObject three;
    public GameObject four;
    public GameObject five;
    public GameObject six;
    public GameObject seven;
    public GameObject eight;
    public GameObject nine;

    /// <summary>
    /// The failure check and the tag chain are separate ifs, but no tag appears in both, so at most
    /// one branch runs per hit. A bthree hit matches neither, so both objects stay in place.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "btwo" || coll.gameObject.tag == "bone" || coll.gameObject.tag == "bfour"
           || coll.gameObject.tag == "bfive" || coll.gameObject.tag == "bsix" || coll.gameObject.tag == "bseven"
          || coll.gameObject.tag == "beight" || coll.gameObject.tag == "bnine")
        {

            // Every spawn here uses a rotation whose forward axis points along world +Y. The
            // coroutine runs on this component, so the reload never happens if this object is
            // destroyed within the half second.
            Instantiate(failThree, transform.position, Quaternion.LookRotation(new Vector3(0f, 90f, 0f)));
            Destroy(coll.gameObject);
            StartCoroutine(waitToBuild());

        }

        if (coll.gameObject.tag == "cone")
        {

            PlayerPrefs.SetInt("glass", 1);
            Instantiate(one, transform.position, Quaternion.LookRotation(new Vector3(0f, 90f, 0f)));
            // Destroying the parent also removes this child object; this line needs a parent
            // transform, or it throws a NullReferenceException.
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "ctwo")
        {
            PlayerPrefs.SetInt("glass", 2);
            Instantiate(two, transform.position, Quaternion.LookRotation(new Vector3(0f, 90f, 0f)));
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "cthree")
        {
            PlayerPrefs.SetInt("glass", 3);
            Instantiate(three, transform.position, Quaternion.LookRotation(new Vector3(0f, 90f, 0f)));
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "cfour")
        {
            PlayerPrefs.SetInt("glass", 4);
            Instantiate(four, transform.position, Quaternion.LookRotation(new Vector3(0f, 90f, 0f)));
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "cfive")
        {
            PlayerPrefs.SetInt("glass", 5);
            Instantiate(five, transform.position, Quaternion.LookRotation(new Vector3(0f, 90f, 0f)));
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "csix")
        {
            PlayerPrefs.SetInt("glass", 6);
            Instantiate(six, transform.position, Quaternion.LookRotation(new Vector3(0f, 90f, 0f)));
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "cseven")
        {
            PlayerPrefs.SetInt("glass", 7);
            Instantiate(seven, transform.position, Quaternion.LookRotation(new Vector3(0f, 90f, 0f)));
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "ceight")
        {
            PlayerPrefs.SetInt("glass", 8);
            Instantiate(eight, transform.position, Quaternion.LookRotation(new Vector3(0f, 90f, 0f)));
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "cnine")
        {
            PlayerPrefs.SetInt("glass", 9);
            Instantiate(nine, transform.position, Quaternion.LookRotation(new Vector3(0f, 90f, 0f)));
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "Finish")
        {
            // Finish stores 10 and spawns no prefab, which continues the 1 to 9 scale of the
            // c-tags.
            PlayerPrefs.SetInt("glass", 10);
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "ereaser")
        {
            Instantiate(ereaser, transform.position, Quaternion.LookRotation(new Vector3(0f, 90f, 0f)));
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "specialtwo")
        {
            // Codes 11, 12 and 13 mark specialtwo, ultra and ultratwo hits, and none of them
            // spawns a prefab.
            PlayerPrefs.SetInt("glass", 11);
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }

        else if (coll.gameObject.tag == "ultra")
        {
            PlayerPrefs.SetInt("glass", 12);
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }

        else if (coll.gameObject.tag == "ultratwo")
        {
            PlayerPrefs.SetInt("glass", 13);
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }

    }
    /// <summary>
    /// After 0.5 s this copies score into hscore only if score is higher, and a missing key reads
    /// as 0. For example, hscore 12 with score 15 becomes 15, but with score 10 it stays 12.
    /// </summary>
    IEnumerator waitToBuild()
    {
        yield return new WaitForSeconds(0.5f);
        int highScore = PlayerPrefs.GetInt("hscore");
        int score = PlayerPrefs.GetInt("score");
        if (score > highScore)
        {
            PlayerPrefs.SetInt("hscore", score);
        }
        // Sets the rew flag, then reloads the active scene by its build index, which restarts the
        // level.
        PlayerPrefs.SetInt("rew", 1);

        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }
}
