/*
 * Defines a MonoBehaviour whose 2D collision handler does nothing.
 */
using UnityEngine;

public class specialBall : MonoBehaviour {


    void OnCollisionEnter2D(Collision2D coll)
    {
    }
}
