/*
 * Spins its object about the z axis at 800 degrees per second.
 */
using UnityEngine;

public class RotateScript : MonoBehaviour {


    float rotateSpeed=800.0f;

    void FixedUpdate () {
        transform.Rotate (0, 0, rotateSpeed * Time.deltaTime);
    }
}
