/*
 * Button actions for the menus. Back hides the canvas on this same object. Play unfreezes time,
 * reloads the save and refreshes both credit labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasTools : MonoBehaviour {

    public Text uitext;
    public Text titleCreditsText;

    public GameObject VSelectPanel;


    public void OnClickBack ()
    {
        Canvas canvas = GetComponent<Canvas> ();

        canvas.enabled = false;

    }

    public void OnClickPlay ()
    {
        // Undoes the timeScale of 0 that BoxAmount.BoxesInBedChange sets when a run is lost.
        Time.timeScale = 1;
        SaveInfo.LoadAll ();

        if (BoxAmount.money <= 0) {
            BoxAmount.money = 0;
        }

        if (Drive.pro == 0) {
            uitext.text = "Credits: " + BoxAmount.money;
        } else if (Drive.pro > 0) {
            uitext.text = "Credits: " + BoxAmount.money + " (+" + 3 * Drive.pro + "/delivery)";
        }

        // The title label shows only the total, without the per-delivery bonus text.
        titleCreditsText.text = "Credits: " + BoxAmount.money;
    }
}
