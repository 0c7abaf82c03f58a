/*
 * Holds a level button's label and its unlocked flag (0 or 1), which LevelSelect writes to
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
	
	public Text LevelText;
	public int unlocked;
}
