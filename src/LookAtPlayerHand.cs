/*
 * Turns this object every frame so that it faces the vehicle tagged PlayerVehicle.
 */
using UnityEngine;

public class LookAtPlayerHand : MonoBehaviour {
    public static int handHp = 50;
    public GameObject PlayerCar;
    public Transform PlayerCarTransform;
    void Start ()
    {
        // The vehicle is looked up once, so a vehicle spawned after Start is not tracked.
        PlayerCar = GameObject.FindWithTag ("PlayerVehicle");
        PlayerCarTransform = PlayerCar.GetComponent<Transform> ();
    }

    void Update ()
    {
        transform.LookAt (PlayerCarTransform);
    }
}
