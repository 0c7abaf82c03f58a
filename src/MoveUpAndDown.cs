/*
 * Bobs objects vertically while keeping x and z. Objects tagged Sign move between 7.8 and 10.8 at
 * speed 3; all others move between 1.5 and 14.5 at speed 2.
 */
using UnityEngine;

public class MoveUpAndDown : MonoBehaviour {

	
	
	void FixedUpdate() {

		if (tag == "Sign") {
			transform.position = new Vector3 (transform.position.x, Mathf.PingPong (Time.time * 3f, 3), transform.position.z) + new Vector3(0f, 7.8f, 0f);
		} else {
		
			transform.position = new Vector3 (transform.position.x, Mathf.PingPong (Time.time * 2, 13), transform.position.z) + new Vector3(0f, 1.5f, 0f);

		}



	}
}
