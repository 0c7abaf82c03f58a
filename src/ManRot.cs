/*
 * Spins the object about all three axes at 50 degrees per second, once per physics step.
 */
using UnityEngine;

public class ManRot : MonoBehaviour {
	
	float rotateSpeed = 50;
	
	
	void FixedUpdate() {
		transform.Rotate(rotateSpeed * Time.deltaTime, rotateSpeed * Time.deltaTime,rotateSpeed * Time.deltaTime);
	}
}
