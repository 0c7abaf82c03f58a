/*
 * Keeps this object level with the player car at a fixed x position.
 */
using UnityEngine;

public class FogBGUpdate : MonoBehaviour {

    public GameObject PlayerCar;

    void FixedUpdate () {
        // Only y and z follow the car, and x stays pinned at 92.8. Because this runs in
        // FixedUpdate, it moves in step with the physics step.
        transform.position = new Vector3(92.8f,PlayerCar.transform.position.y,PlayerCar.transform.position.z);

    }

}
