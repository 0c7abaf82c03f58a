/*
 * Once the player vehicle hits this object, it grows taller over time until it reaches a target
 * height.
 */
using UnityEngine;

public class OnCollideChangeScale : MonoBehaviour {

    bool scaling;
    float scaleSpeed = 3;
    public float targetScale = 151;
    /// <summary>
    /// Touching the object again while it is still growing has no extra effect, because the flag is
    /// already set.
    /// </summary>
    void OnCollisionEnter (Collision other)
    {
        if(other.gameObject.CompareTag ("PlayerVehicle"))
        {
            scaling = true;
        }
    }
    void Update ()
    {
        if (scaling == true) {
            // Height grows by scaleSpeed units per second. Going from 1 to 151 at 3 per second
            // takes about 50 seconds, and the last frame can overshoot the target a little.
            transform.localScale += new Vector3 (0, 1, 0) * Time.deltaTime * scaleSpeed;

            if (transform.localScale.y >= targetScale) {
                scaling = false;
            }
        } else {
            scaling = false;
        }
    }
}
