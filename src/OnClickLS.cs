/*
 * Loads the chosen level: stores its number in BoxAmount.LevelToLoad, destroys the current Level
 * object, instantiates the Resources prefab "Level" + number at the origin, and hides the select
 * screen.
 */
using UnityEngine;

public class OnClickLS : MonoBehaviour {

	public GameObject LevelSelectScreen;



	public void OnClick (int buttonlevel){

		BoxAmount.LevelToLoad = buttonlevel;

		Destroy (GameObject.FindWithTag("Level"));


		Instantiate(Resources.Load("Level" + BoxAmount.LevelToLoad), new Vector3 (0, 0, 0), Quaternion.identity);

		LevelSelectScreen.SetActive (false);

	}

}
