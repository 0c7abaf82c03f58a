/*
 * Moves the object along its local -z axis at 0.5 units per second, once per physics step.
 */
using UnityEngine;

public class MoveDownYSlow : MonoBehaviour {
	
	float moveSpeed = 0.5f;
	
	
	void FixedUpdate() {

			transform.Translate (0f, 0f, -moveSpeed * Time.deltaTime);
		
	}
}
