using UnityEngine;

public class RandomRotation : MonoBehaviour {

    void Start ()
    {
        transform.localRotation = new Quaternion (Random.Range (0, 360), Random.Range (0, 360), Random.Range (0, 360), Random.Range (0, 360));
    }

}
