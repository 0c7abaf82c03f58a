/*
 * Spins its object about the x axis: 10 degrees per second if named SpinningX, else 60.
 */
using UnityEngine;

public class RotateX : MonoBehaviour {


    float rotateSpeed=60.0f;

    void FixedUpdate () {
        if (gameObject.name == "SpinningX"){
            rotateSpeed = 10.0f;
        }
        else {
            rotateSpeed = 60.0f;
        }
        transform.Rotate (rotateSpeed * Time.deltaTime, 0, 0);

    }
}
