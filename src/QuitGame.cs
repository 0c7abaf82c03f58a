/*
 * Button handlers: one quits the application and the other hides the agreement panel.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {

	public GameObject DevAgreementPane;

	public void OnClickQuit(){
		Application.Quit ();
	}

	public void OnClickAgree(){

		DevAgreementPane.SetActive (false);

	}

}
