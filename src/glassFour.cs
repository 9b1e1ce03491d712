/*
 * Sorts 2D collisions by the other object's tag into a fail path or a recorded choice. Any "b" tag
 * except "bfour" spawns failFour and deletes the other object. Half a second later it updates
 * "hscore", sets "rew" to 1 and reloads the scene. The tags "cone" to "cnine" store 1 to 9 in
 * "glass" and spawn the matching prefab. "Finish", "specialtwo", "ultra" and "ultratwo" store 10
 * to 13, and each of these destroys the other object and this object's parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class glassFour : MonoBehaviour
{
    /// <summary>
    /// Spawned at this position on a wrong "b" hit; nothing in this class removes it afterwards.
    /// </summary>
    public GameObject failFour;
    /// <summary>
    /// Spawned for the "ereaser" tag, the one outcome that keeps this object and its parent alive.
    /// </summary>
    public GameObject ereaser;
    /// <summary>
    /// Prefabs one to nine pair with tags "cone" to "cnine" and with "glass" values 1 to 9, in that
    /// order.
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
    /// Tags are matched by exact string comparison. A hit by "bfour" or by any unlisted tag passes
    /// through every test and changes nothing.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        // This is a separate if, not part of the chain that follows. The chain is still evaluated,
        // but no "b" tag can match it, so only the fail block acts.
        if (coll.gameObject.tag == "btwo" || 
            coll.gameObject.tag == "bthree" || 
            coll.gameObject.tag == "bone"||
            coll.gameObject.tag == "bfive"||
            coll.gameObject.tag == "bsix"||
            coll.gameObject.tag == "bseven"||
            coll.gameObject.tag == "beight"||
            coll.gameObject.tag == "bnine")
        {
            // Only the direction of this vector matters to LookRotation. A length of 90 gives the
            // same result as 1: forward along world +Y.
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(failFour, transform.position, Quaternion.LookRotation(objectRotation));
                    
            Destroy(coll.gameObject);
            // This object is kept on the fail path, which is what lets the coroutine run to the
            // reload.
            StartCoroutine(waitToBuild());
        }
        if (coll.gameObject.tag == "cone")
        {
            PlayerPrefs.SetInt("glass",1);
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(one, transform.position, Quaternion.LookRotation(objectRotation));
                    
            // Removing the parent also removes this object as its child. The removal happens at
            // the end of the frame, so the following Destroy still executes.
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "ctwo")
        {
            PlayerPrefs.SetInt("glass",2);
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(two, transform.position, Quaternion.LookRotation(objectRotation));
                    
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "cthree")
        {
            PlayerPrefs.SetInt("glass",3);
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(three, transform.position, Quaternion.LookRotation(objectRotation));
                    
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "cfour")
        {
            PlayerPrefs.SetInt("glass",4);
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(four, transform.position, Quaternion.LookRotation(objectRotation));
                    
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "cfive")
        {
            PlayerPrefs.SetInt("glass",5);
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(five, transform.position, Quaternion.LookRotation(objectRotation));
                    
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "csix")
        {
            PlayerPrefs.SetInt("glass",6);
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(six, transform.position, Quaternion.LookRotation(objectRotation));
                    
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "cseven")
        {
            PlayerPrefs.SetInt("glass",7);
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(seven, transform.position, Quaternion.LookRotation(objectRotation));
                    
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "ceight")
        {
            PlayerPrefs.SetInt("glass",8);
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(eight, transform.position, Quaternion.LookRotation(objectRotation));
                    
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "cnine")
        {
            PlayerPrefs.SetInt("glass",9);
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(nine, transform.position, Quaternion.LookRotation(objectRotation));
                    
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "Finish")
        {
            // Writes 10 and removes both objects without spawning anything.
            PlayerPrefs.SetInt("glass",10);
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        #region specials
        else if (coll.gameObject.tag == "ereaser")
        {
            // The region markers are ignored by the compiler's control flow, so this case and
            // those after it stay in the else-if chain. Only the other object is destroyed and
            // "glass" is untouched.
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(ereaser, transform.position, Quaternion.LookRotation(objectRotation));
          
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "specialtwo")
        {
            // Tags "specialtwo", "ultra" and "ultratwo" write 11, 12 and 13, with no prefab.
            PlayerPrefs.SetInt("glass",11);
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "ultra")
        {
            PlayerPrefs.SetInt("glass",12);
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        #endregion
        else if (coll.gameObject.tag == "ultratwo")
        {
            PlayerPrefs.SetInt("glass",13);
            
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
    }
    
    /// <summary>
    /// Runs 0.5 seconds after a fail, then reloads the scene with the active build index.
    /// Destroying the parent during the wait stops the coroutine, so no reload follows.
    /// </summary>
    IEnumerator waitToBuild()
    {
        yield return new WaitForSeconds(.5f);
        // A missing key reads as 0. For example, "hscore" 8 and "score" 5 leaves 8, while "score"
        // 9 replaces it with 9.
        int highScore = PlayerPrefs.GetInt("hscore");
        int score = PlayerPrefs.GetInt("score");
        if (score > highScore)
        {
            PlayerPrefs.SetInt("hscore", score);
        }
        // Set to 1 on every fail, regardless of the score comparison.
        PlayerPrefs.SetInt("rew", 1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);;
    }
}
