/*
 * Gives the object a random starting orientation.
 */
using UnityEngine;

public class RandomRotation : MonoBehaviour {

    void Start ()
    {
        // These are integer overloads whose upper bound is excluded, so each axis gets a
        // whole-degree angle from 0 to 359.
        transform.localRotation = Quaternion.Euler (Random.Range (0, 360), Random.Range (0, 360), Random.Range (0, 360));
    }

}
