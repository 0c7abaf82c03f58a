/*
 * Tracks the run's shared static state: credits, the count of boxes in the truck bed, and the
 * current and highest level. Start caches the credits text and the lose canvas by tag, and later
 * static calls rely on those cached references. BoxesInBedChange ends the run once the bed is
 * empty. CallNewLevel pays out for the boxes delivered, saves progress, resets the vehicle and
 * bags, and spawns the next level prefab from Resources.
 */
using UnityEngine;
using UnityEngine.UI;


public class BoxAmount : MonoBehaviour {

    /// <summary>
    /// Starts at 1 and is used to build the Resources prefab name, so level n loads the asset named
    /// "Level" followed by n.
    /// </summary>
    public static int LevelToLoad = 1;
    public Canvas gameCanvas;
    public Canvas titleCanvas;

    public static GameObject LoserCanvas;
    public static Text uitext;
    public static bool checkpointLevel = false;
    public static bool lvlMoved = false;

    public static Slider sizeSlider;

    public static int money;
    public static int AmountOfBoxesInBed;
    public Text aobibtext;


    /// <summary>
    /// Highest level reached so far. It is only raised, never lowered, in this class.
    /// </summary>
    public static int maxLev = 1;

    public void Start ()
    {
        // CallNewLevel and the buy handlers write to this cached text, so this Start must run
        // before they are called.
        uitext = GameObject.FindWithTag ("MoneyText").GetComponent <Text> ();
        LoserCanvas = GameObject.FindWithTag ("LoserCanvasTag");

        if (Drive.pro == 0) {
            uitext.text = "Credits: " + money;
        } else if (Drive.pro > 0) {
            uitext.text = "Credits: " + money + " (+" + 3 * Drive.pro + "/delivery)";
        }
        if (money <= 0) {
            money = 0;
        }

    }

    public static void BoxesInBedChange ()
    {
        // Uses "at or below zero" rather than "equal to zero", so a negative count also ends the
        // run. The game is frozen by setting timeScale to 0 until something sets it back to 1.
        if (AmountOfBoxesInBed <= 0) {
            LoserCanvas.GetComponent<Canvas> ().enabled = true;
            Time.timeScale = 0;
        }
    }

    public static void CallNewLevel ()
    {
        Debug.Log (AmountOfBoxesInBed + " AOBIB, ");
        sizeSlider = GameObject.FindWithTag ("ScaleSlider").GetComponent <Slider> ();
        GameObject vehicle = GameObject.FindGameObjectWithTag ("PlayerVehicle");
        GameObject bags = GameObject.FindGameObjectWithTag ("Bags");

        if (Drive.pro == 0) {
            uitext.text = "Credits: " + money;
        } else if (Drive.pro > 0) {
            uitext.text = "Credits: " + money + " (+" + 3 * Drive.pro + "/delivery)";
        }
        if (money <= 0) {
            money = 0;
        }

        // Pays 5 per box still in the bed, plus 3 per pro level. For example, 4 boxes with pro 2
        // gives 20 + 6 = 26 credits.
        money += (5 * AmountOfBoxesInBed) + 3 * Drive.pro;

        Object.Destroy (GameObject.FindWithTag ("Level"));

        // The level number is advanced before saving, so the saved data already points at the next
        // level.
        LevelToLoad++;
        if (LevelToLoad > maxLev) {
            maxLev = LevelToLoad;
        }
        SaveInfo.SaveAll ();

        Debug.Log (LevelToLoad);

        Object.Destroy (bags);

        lvlMoved = true;
        sizeSlider.value = 1;
        vehicle.transform.rotation = Quaternion.identity;
        vehicle.transform.localScale = new Vector3 (1f, 1f, 1f);
        vehicle.transform.position = new Vector3 (12.5f, 0, -11);

        vehicle.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);

        Object.Instantiate (Resources.Load ("Bags"), SpawnVehicles.bagPosition, Quaternion.Euler (0f, 0f, 0f));
        bags.transform.rotation = Quaternion.identity;
        Object.Instantiate (Resources.Load ("Level" + LevelToLoad), new Vector3 (0f, 0f, 0f), Quaternion.identity);

        // Redrawn here because the label set earlier still shows the total from before this
        // delivery's payout.
        if (Drive.pro == 0) {
            uitext.text = "Credits: " + money;
        } else if (Drive.pro > 0) {
            uitext.text = "Credits: " + money + " (+" + 3 * Drive.pro + "/delivery)";
        }
        if (money <= 0) {
            money = 0;
        }

        // Reset last so boxes from the new level's bags start counting from zero.
        AmountOfBoxesInBed = 0;
    }
}
