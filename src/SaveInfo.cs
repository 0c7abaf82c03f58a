/*
 * Saves and loads player progress as JSON in one file under the persistent data path, copying
 * static fields of several game classes into a serializable record and back. SaveAll writes the
 * record, and LoadAll runs from Start, restoring the fields only when the file exists and parses
 * to a non-null record. DestroyAllData clears PlayerPrefs, deletes the file and shows a restart
 * notice. The other two methods open and close the confirmation window that leads to it.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Its public fields are what JsonUtility writes and reads, under these names as keys.
/// </summary>
[Serializable]
class SaveManager
{

    public int VER;
    public int HASBOUGHTRV;
    public int HASBOUGHTLIMO;
    public int HASBOUGHTTHEWING;
    public int BOUGHTBINARYCUBES;
    public float BESTDISTANCE;
    public int MAXLEVEL;
    public int SPEED;
    public int SUSPENSION;
    public int WHEELSIZE;
    public int PROFITING;
    public int PLAYERMONEY;
	public int LEVEL;
}


public class SaveInfo : MonoBehaviour
{

    public GameObject DestroyWindow;
    public GameObject RestartNotify;
    void Start()
    {

        LoadAll();



    }



	public static void SaveAll()
	{
		SaveManager data = new SaveManager();
		data.VER = 45;
		data.HASBOUGHTRV = BuyVehicle.hasBoughtRV;
		data.HASBOUGHTLIMO = BuyVehicle.hasBoughtLimo;
		data.HASBOUGHTTHEWING = BuyVehicle.hasBoughtTheWing;
		data.BOUGHTBINARYCUBES = ShopScript.BinaryCubesBought;
		data.BESTDISTANCE = ReloadLevelPT1.bestDistance;
		data.MAXLEVEL = BoxAmount.maxLev;
		data.SPEED = Drive.speedM;
		data.SUSPENSION = Drive.susp;
		data.WHEELSIZE = Drive.wheelS;
		data.PROFITING = Drive.pro;
		data.PLAYERMONEY = BoxAmount.money;
		// Replaces any earlier save in full; the path matches the one LoadAll and DestroyAllData
		// check.
		File.WriteAllText(Application.persistentDataPath + "/savefile.svv", JsonUtility.ToJson(data));
		Debug.Log("Saved successfully.");
	}

    public static void LoadAll()
    {
        if (File.Exists(Application.persistentDataPath + "/savefile.svv"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/savefile.svv");
            SaveManager data;
            try
            {
                // Malformed JSON throws ArgumentException; returning then leaves every static
                // value as it was.
                data = JsonUtility.FromJson<SaveManager>(json);
            }
            catch (ArgumentException)
            {
                return;
            }
            // A null result likewise leaves the current values untouched.
            if (data == null)
            {
                return;
            }
            BuyVehicle.hasBoughtRV = data.HASBOUGHTRV;
            BuyVehicle.hasBoughtLimo = data.HASBOUGHTLIMO;
            BuyVehicle.hasBoughtTheWing = data.HASBOUGHTTHEWING;
            ShopScript.BinaryCubesBought = data.BOUGHTBINARYCUBES;
            ReloadLevelPT1.bestDistance = data.BESTDISTANCE;
            BoxAmount.maxLev = data.MAXLEVEL;
            BoxAmount.money = data.PLAYERMONEY;
            Drive.speedM = data.SPEED;
            Drive.susp = data.SUSPENSION;
            Drive.wheelS = data.WHEELSIZE;
            Drive.pro = data.PROFITING;
            PlayerPrefs.GetInt("Level");
            Debug.Log("Data loaded successfully.");
        }
    }

    public void DestroyAllData()
    {
        PlayerPrefs.DeleteKey("LOCALE");
        PlayerPrefs.DeleteKey("LEVEL");
        // DeleteAll clears every PlayerPrefs key, the two named above included.
        PlayerPrefs.DeleteAll();
        if (File.Exists(Application.persistentDataPath + "/savefile.svv"))
        {
            File.Delete(Application.persistentDataPath + "/savefile.svv");
        }
        DestroyWindow.SetActive(false);
        GameObject.FindWithTag("PlayerTrail").GetComponent<ParticleSystem>().Stop();
        // The static fields loaded earlier are not reset here, so they keep their values in
        // memory.
        RestartNotify.SetActive(true);
    }

    public void DontDestroyData()
    {
        DestroyWindow.SetActive(false);
    }

    public void ClickWindow()
    {
        DestroyWindow.SetActive(true);
    }

}
