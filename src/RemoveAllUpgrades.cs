/*
 * Confirmation flow for wiping all purchased upgrades. One action opens the prompt, "No" closes
 * it, and "Yes" resets the upgrade values, saves, and shows the restart notice.
 */
using UnityEngine;

public class RemoveAllUpgrades : MonoBehaviour {

    public GameObject removeUpgradesPanel;
    public GameObject RestartNotify;

    public void RemoveAllUpgradesButton ()
    {
        removeUpgradesPanel.SetActive (true);
    }

    public void RemoveAllUpgradesYes ()
    {
        // Clears the four Drive upgrade values and the BinaryCubesBought count only. Credits and
        // bought vehicles are kept.
        Drive.speedM = 0;
        Drive.susp = 0;
        Drive.wheelS = 0;
        Drive.pro = 0;
        ShopScript.BinaryCubesBought = 0;
        // The reset is saved at once, so it stays in effect after the restart the notice asks for.
        SaveInfo.SaveAll ();
        RestartNotify.SetActive (true);
    }

    public void RemoveAllUpgradesNo ()
    {
        removeUpgradesPanel.SetActive (false);
    }
}
