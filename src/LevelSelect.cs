/*
 * Opens the level-select screen. For each Level entry, it finds the scene object "Button" +
 * thisInt, labels it, and makes it interactable when BoxAmount.maxLev is at least the level
 * number. Save then stores "Level" + label = unlocked in PlayerPrefs for every object tagged
 * LevelButton.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour
{
    public int ButtonLevelInt;
    GameObject CurrentButton;
    public GameObject levelButton;
    public GameObject NewButton;
	
    public Transform ButtonGrid;
	public List<Level> LevelList;

	public static bool isFirstTime;
	public static bool alreadyBeenSet;

	public GameObject LevelSelectScreen;

    public void Start()
    {
		isFirstTime = true;
    }

    public void OnClickPlay()
    {
		LevelSelectScreen.SetActive (true);
        FillList();
    }	

    public void FillList()
    {
		// Loads saved data first so that maxLev is current before buttons are locked.
		SaveInfo.LoadAll ();
        foreach (Level level in LevelList)
        {
            NewButton = GameObject.Find("Button" + level.thisInt);

			var button = NewButton.GetComponent <LevelButton>();
			
			CurrentButton = GameObject.FindWithTag("LevelButton");
			
            button.LevelText.text = level.LevelText;
			// LevelText must be an integer string, or int.Parse throws a FormatException. For
			// example, with maxLev 3, levels 1–3 open and level 4 stays locked.
			ButtonLevelInt = int.Parse(level.LevelText);

			if (BoxAmount.maxLev < ButtonLevelInt){
				level.Unlocked = 0;
				level.isInteractable = false;
			}else if (BoxAmount.maxLev >= ButtonLevelInt){
				level.Unlocked = 1;
				level.isInteractable = true;
			}

			// Keeps level 1 open when nothing has been cleared yet.
			if (BoxAmount.maxLev <= 0 && level.thisInt == 1){
				level.Unlocked = 1;
				level.isInteractable = true;
			}

			button.unlocked = level.Unlocked;
			button.GetComponent<Button> ().interactable = level.isInteractable; 
			
			// Passing false keeps the button's local layout values under the grid.
			NewButton.transform.SetParent(ButtonGrid, false);
		}
		Save ();
    }

	private void Save(){

		GameObject[] LevelButtons = GameObject.FindGameObjectsWithTag("LevelButton");
		foreach (GameObject levelButtonObject in LevelButtons)
		{
							
			LevelButton button = levelButtonObject.GetComponent<LevelButton> ();

			PlayerPrefs.SetInt ("Level" + button.LevelText.text, button.unlocked);

		}

	}
    
    [System.Serializable]
    public class Level
    {
		public int thisInt;
        public string LevelText;
		public int Unlocked;
		public bool isInteractable;
        public Button.ButtonClickedEvent OnClickEvent;
    }
}
