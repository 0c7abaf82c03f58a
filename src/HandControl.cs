/*
 * Every frame, draws a random integer from 0 to 9 and sets the Animator bool isPunching only when
 * it is 9, so a punch starts on roughly one frame in ten.
 */
using UnityEngine;

public class HandControl : MonoBehaviour {

	private Animator animation;
	private bool isPunching = false;

	private int pNum;
	private int xr = 1;
	bool isOnBossLevel = true;

	void Start(){


		animation = GetComponent<Animator> ();
		
	}
	// Update is called once per frame
	void Update () {

		if (isOnBossLevel = true) {

			pNum = UnityEngine.Random.Range(0, 10);

		}


		if (pNum >= 9) {
			animation.SetBool("isPunching", true);
		} else {
			animation.SetBool("isPunching", false);
		}

		
	}


}
