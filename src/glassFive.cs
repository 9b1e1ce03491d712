/*
 * Reacts to 2D collisions by the colliding object's tag, either ending the round or recording a
 * choice. A hit by any "b" tag other than "bfive" spawns the failFive prefab and removes the other
 * object. Half a second later it saves the high score, sets "rew" and reloads the current scene.
 * The tags "cone" to "cnine", "Finish", "specialtwo", "ultra" and "ultratwo" each write a number
 * from 1 to 13 to the "glass" preference and destroy both the other object and this object's
 * parent.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class glassFive : MonoBehaviour
{
    /// <summary>
    /// Prefab placed at this object's position when a wrong "b" tag hits it.
    /// </summary>
    public GameObject failFive;
    /// <summary>
    /// Prefab spawned on an "ereaser" hit; unlike every other outcome, that hit leaves this object
    /// and its parent in place.
    /// </summary>
    public GameObject ereaser;
    /// <summary>
    /// one to nine are the prefabs spawned for the tags "cone" to "cnine", in the same order as the
    /// values 1 to 9 written to "glass".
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
    /// Unity calls this on each new contact. Every branch compares the tag string exactly, so an
    /// unlisted tag, including "bfive", falls through with no effect.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        // This test stands apart from the else-if chain below, so the chain still runs afterwards.
        // No "b" tag matches any of its cases, so a fail hit does only this block.
        if (coll.gameObject.tag == "btwo" || 
            coll.gameObject.tag == "bthree" || 
            coll.gameObject.tag == "bfour" || 
            coll.gameObject.tag == "bone"||
            coll.gameObject.tag == "bsix"||
            coll.gameObject.tag == "bseven"||
            coll.gameObject.tag == "beight"||
            coll.gameObject.tag == "bnine")
        {
            // LookRotation uses only the direction of the vector, so (0, 90, 0) gives the same
            // rotation as (0, 1, 0), with forward along world +Y.
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(failFive, transform.position, Quaternion.LookRotation(objectRotation));
                    
            Destroy(coll.gameObject);
            // The parent is not destroyed on this path, so this object lives on to run the
            // coroutine.
            StartCoroutine(waitToBuild());
        }
        if (coll.gameObject.tag == "cone")
        {
            PlayerPrefs.SetInt("glass",1);
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(one, transform.position, Quaternion.LookRotation(objectRotation));
                    
            // Destroying the parent takes this child object with it. Destroy is deferred to the
            // end of the frame, so the next line still runs.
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
            // Same as the "c" cases but with no prefab spawned: "glass" becomes 10 and both
            // objects are removed.
            PlayerPrefs.SetInt("glass",10);
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        #region specials
        else if (coll.gameObject.tag == "ereaser")
        {
            // The region directive does not break the else-if chain. No "glass" value is written
            // here, so later hits on this object are still handled.
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(ereaser, transform.position, Quaternion.LookRotation(objectRotation));
          
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "specialtwo")
        {
            // Values 11 to 13 continue on from 10 for the remaining tags, each with no prefab
            // spawned.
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
    /// Waits half a second after a fail hit, then reloads the active scene by its build index. If a
    /// later hit destroys the parent during the wait, the coroutine stops with this object and the
    /// reload does not run.
    /// </summary>
    IEnumerator waitToBuild()
    {
        yield return new WaitForSeconds(.5f);
        // GetInt returns 0 for a missing key. With "score" at 12 on a first run, 12 > 0 stores 12
        // as "hscore"; an equal score leaves it unchanged.
        int highScore = PlayerPrefs.GetInt("hscore");
        int score = PlayerPrefs.GetInt("score");
        if (score > highScore)
        {
            PlayerPrefs.SetInt("hscore", score);
        }
        // "rew" is set to 1 on every fail, whether or not the high score changed.
        PlayerPrefs.SetInt("rew", 1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
