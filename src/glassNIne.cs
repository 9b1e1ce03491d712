/*
 * Handles 2D collisions by tag, splitting them into a fail that restarts the scene and a choice
 * that is stored. Any "b" tag apart from "bnine" spawns failNine and removes the other object.
 * After 0.5 seconds it updates the high score, sets "rew" and reloads the active scene. Tags
 * "cone" to "cnine" write 1 to 9 to "glass" and spawn the matching prefab. "Finish", "specialtwo",
 * "ultra" and "ultratwo" write 10 to 13, and all of these remove both the other object and this
 * object's parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class glassNIne : MonoBehaviour
{
    /// <summary>
    /// Prefab dropped at this position when a non-matching "b" tag hits.
    /// </summary>
    public GameObject failNine;
    /// <summary>
    /// Prefab for the "ereaser" hit, after which this object and its parent stay in the scene.
    /// </summary>
    public GameObject ereaser;
    /// <summary>
    /// one through nine are spawned for "cone" through "cnine", matching "glass" values 1 through
    /// 9.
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
    /// Each case tests the tag by exact string equality. A "bnine" hit or an unlisted tag matches
    /// nothing and is ignored.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        // Standalone if, separate from the chain below. That chain still runs, but no "b" tag
        // matches its cases, so a fail hit triggers only this block.
        if (coll.gameObject.tag == "btwo" || 
            coll.gameObject.tag == "bthree" || 
            coll.gameObject.tag == "bfour" || 
            coll.gameObject.tag == "bfive"||
            coll.gameObject.tag == "bsix"||
            coll.gameObject.tag == "bseven"||
            coll.gameObject.tag == "beight"||
            coll.gameObject.tag == "bone")
        {
            // LookRotation normalises its input, so (0, 90, 0) acts like (0, 1, 0) and points
            // forward along world +Y.
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(failNine, transform.position, Quaternion.LookRotation(objectRotation));
                    
            Destroy(coll.gameObject);
            // The parent is left intact here, so this object stays alive long enough for the
            // coroutine to finish.
            StartCoroutine(waitToBuild());
        }
        if (coll.gameObject.tag == "cone")
        {
            PlayerPrefs.SetInt("glass",1);
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(one, transform.position, Quaternion.LookRotation(objectRotation));
                    
            // The parent's destruction removes this child too. Destroy takes effect at frame end,
            // so the next line still runs.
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
            // Stores 10 and removes both objects; no prefab is spawned for "Finish".
            PlayerPrefs.SetInt("glass",10);
            Destroy(transform.parent.gameObject);
            Destroy(coll.gameObject);
        }
        #region specials
        else if (coll.gameObject.tag == "ereaser")
        {
            // The region directive leaves the chain intact. Only the other object is destroyed and
            // "glass" keeps its value, so this object can still react to later hits.
            Vector3 objectRotation = new Vector3(0, 90, 0);
            Instantiate(ereaser, transform.position, Quaternion.LookRotation(objectRotation));
          
            Destroy(coll.gameObject);
        }
        else if (coll.gameObject.tag == "specialtwo")
        {
            // The special tags store 11, 12 and 13 and spawn nothing.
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
    /// After a 0.5 second wait it reloads the scene at the active build index. If the parent is
    /// destroyed first, the coroutine ends with this object and the reload is skipped.
    /// </summary>
    IEnumerator waitToBuild()
    {
        yield return new WaitForSeconds(.5f);
        // Missing keys read as 0. A "score" of 3 against a missing "hscore" writes 3, while a
        // "score" of 0 writes nothing.
        int highScore = PlayerPrefs.GetInt("hscore");
        int score = PlayerPrefs.GetInt("score");
        if (score > highScore)
        {
            PlayerPrefs.SetInt("hscore", score);
        }
        // "rew" becomes 1 on every fail, whether or not "hscore" changed.
        PlayerPrefs.SetInt("rew", 1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);;
    }
}
