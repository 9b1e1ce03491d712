/*
 * Removes every listed ball that touches this object and spawns collToAll where the ball was. The
 * list covers the b- and c-tags, Finish, specialtwo, ereaser, ultra and ultratwo; any other tag is
 * ignored.
 */
using UnityEngine;

public class shaderCollider : MonoBehaviour {
    /// <summary>
    /// Prefab spawned at each removed object's position.
    /// </summary>
    public GameObject collToAll;

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "ultratwo" || coll.gameObject.tag == "ultra" || coll.gameObject.tag == "cone" ||
           coll.gameObject.tag == "Finish" || coll.gameObject.tag == "specialtwo" || coll.gameObject.tag == "ereaser" ||
          coll.gameObject.tag == "ctwo" || coll.gameObject.tag == "cthree" || coll.gameObject.tag == "cfour" ||
          coll.gameObject.tag == "cfive" || coll.gameObject.tag == "csix" || coll.gameObject.tag == "cseven" ||
          coll.gameObject.tag == "ceight" || coll.gameObject.tag == "cnine" || coll.gameObject.tag == "btwo" ||
          coll.gameObject.tag == "bthree" || coll.gameObject.tag == "bfour" || coll.gameObject.tag == "bone" ||
          coll.gameObject.tag == "bsix" || coll.gameObject.tag == "bseven" || coll.gameObject.tag == "beight" ||
          coll.gameObject.tag == "bnine"  || coll.gameObject.tag == "bfive")
        {
            // The spawn uses the hitter's position rather than this object's, unlike the glass
            // receivers, so the effect appears where the ball was.
            Instantiate(collToAll, coll.transform.position, Quaternion.LookRotation(new Vector3(0f, 90f, 0f)));
            Destroy(coll.gameObject);
        }
    }
}
