/*
 * Switches the game into endless mode from a button. It sets the isEndless flags on ReloadLevelPT1,
 * Drive and SpawnVehicles, shows the fog background with FogBGUpdate enabled, turns on scene fog, increments
 * GenerateInfinite.currentInt, activates the landscape generator and hides vehicle select. The
 * static MoveVehicle places the player found in Start at (0, 40, 0), upright.
 */
using UnityEngine;

public class EndlessLoader : MonoBehaviour {

	bool hasRunOnce;
	public GameObject FogBG;
	public GameObject VSelInfoScreen;

	public GameObject LandscapeGen;

	static GameObject Player;

	void Start(){

		Player = GameObject.FindWithTag ("PlayerVehicle");

	}

	public void OnClickEndless(){
		
		//LOAD EMPTY
		ReloadLevelPT1.isEndless = true;
		Drive.isEndless = true;
		SpawnVehicles.isEndless = true;

		//MAKE FOG
		FogBG.SetActive (true);
		FogBG.GetComponent<FogBGUpdate> ().enabled = true;
		RenderSettings.fog = true;

		//ENDLESS LANDSCAPE GEN


		GenerateInfinite.currentInt++;

		hasRunOnce = true;

		//ACTIVATE LANDSCAPE GENERATOR
		LandscapeGen.SetActive (true);
		
		//DISABLE VEH SELECT
		VSelInfoScreen.SetActive(false);
		
	}

	public static void MoveVehicle(){
		
		Player.transform.position = new Vector3(0f, 40f, 0f);
		Player.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
		
	}

   }
