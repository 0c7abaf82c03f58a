/*
 * Drives the vehicle-select screen, stepping through five vehicles with indexes 0 to 4 that wrap
 * at both ends: semi, pickup, RV, limo and The Wing. The objects shown now are tracked in the
 * current* fields. Each step hides them, activates the chosen vehicle's button, text and image,
 * plus a buy button for RV, limo and The Wing. It then finds the shown objects again by tag.
 * GameObject.FindWithTag returns only active objects, so this works only while exactly one object
 * per tag is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VSelectNext : MonoBehaviour
{
    // Variables
    public GameObject SemiButton;
    public GameObject MiniButton;
    public GameObject RVButton;
    public GameObject LimoButton;
    public GameObject TheWingButton;
    public GameObject BuyRVButton;
    public GameObject BuyLimoButton;
    public GameObject BuyTheWingButton;

    public GameObject SemiText;
    public GameObject MiniText;
    public GameObject RVText;
    public GameObject LimoText;
    public GameObject TheWingText;

    public GameObject SemiImage;
    public GameObject MiniImage;
    public GameObject RVImage;
    public GameObject LimoImage;
    public GameObject TheWingImage;

    /// <summary>
    /// References to the button, text and image currently shown. They are refreshed by tag after
    /// every switch.
    /// </summary>
    private GameObject currentButton;
    /// <summary>
    /// Start does not set this field, so it must reference an object before the first click,
    /// because every branch reads its activeInHierarchy.
    /// </summary>
    public GameObject currentBuyButton;
    private GameObject currentText;
    private GameObject currentImage;

    /// <summary>
    /// 0 semi, 1 pickup, 2 RV, 3 limo, 4 The Wing.
    /// </summary>
    public int currentVehicle = 0;

    void Start()
    {
        // Assumes the starting vehicle's objects are the only active ones with these tags when the
        // scene starts.
        currentText = GameObject.FindWithTag("VSelectText");
        currentButton = GameObject.FindWithTag("VSelectButton");
        currentImage = GameObject.FindWithTag("VSelectImage");
    }

    /// <summary>
    /// num 0 steps forward and num 1 steps back. Any other value keeps the index and redraws the
    /// current vehicle.
    /// </summary>
    public void OnClickVSelectNext(int num)
    {
        if(num == 0)
        {
            currentVehicle++;
        }

        if(num == 1)
        {
           currentVehicle--;
        }


        // Wraps the index both ways. For example, 4 + 1 = 5 becomes 0, and 0 − 1 = −1 becomes 4.
        if(currentVehicle > 4)
        {
            currentVehicle = 0;
        }

        if(currentVehicle < 0)
        {
            currentVehicle = 4;
        }


        // LOGIC //

        // SEMI
        if(currentVehicle == 0)
        {
            currentText.SetActive(false);
            currentButton.SetActive(false);

            // The semi has no buy button. Any buy button left over from RV, limo or The Wing is
            // hidden here, and the field keeps pointing at it.
            if(currentBuyButton.activeInHierarchy)
            {
                currentBuyButton.SetActive(false);
            }

            // The old objects must be hidden before the tag searches below, or FindWithTag could
            // return them instead of the new ones.
            currentImage.SetActive(false);

            SemiButton.SetActive(true);
            SemiText.SetActive(true);
            SemiImage.SetActive(true);

            // currentBuyButton is not searched again here, because the pickup and semi show no buy
            // button.
            currentText = GameObject.FindWithTag("VSelectText");
            currentButton = GameObject.FindWithTag("VSelectButton");
            currentImage = GameObject.FindWithTag("VSelectImage");

            currentVehicle = 0;
        }

        // PICKUP
        else if(currentVehicle == 1)
        {
            currentText.SetActive(false);
            currentButton.SetActive(false);

            if(currentBuyButton.activeInHierarchy)
            {
                currentBuyButton.SetActive(false);
            }

            currentImage.SetActive(false);

            MiniButton.SetActive(true);
            MiniText.SetActive(true);
            MiniImage.SetActive(true);
            

            currentText = GameObject.FindWithTag("VSelectText");
            currentButton = GameObject.FindWithTag("VSelectButton");
            currentImage = GameObject.FindWithTag("VSelectImage");

            currentVehicle = 1;
        }

        // RV
        else if(currentVehicle == 2)
        {
            currentText.SetActive(false);
            currentButton.SetActive(false);

            if(currentBuyButton.activeInHierarchy)
            {
                currentBuyButton.SetActive(false);
            }

            currentImage.SetActive(false);

            RVButton.SetActive(true);
            RVText.SetActive(true);
            RVImage.SetActive(true);
            // Activated before the search so FindWithTag can find it. For example, stepping back
            // from limo to RV hides the limo buy button, shows this one, and stores it in
            // currentBuyButton.
            BuyRVButton.SetActive(true);

            currentText = GameObject.FindWithTag("VSelectText");
            currentButton = GameObject.FindWithTag("VSelectButton");
            currentBuyButton = GameObject.FindWithTag("VSelectBuyButton");
            currentImage = GameObject.FindWithTag("VSelectImage");

            currentVehicle = 2;
        }

        // LIMO
        else if(currentVehicle == 3)
        {
            currentText.SetActive(false);
            currentButton.SetActive(false);

            if(currentBuyButton.activeInHierarchy)
            {
                currentBuyButton.SetActive(false);
            }

            currentImage.SetActive(false);

            LimoButton.SetActive(true);
            LimoText.SetActive(true);
            LimoImage.SetActive(true);
            BuyLimoButton.SetActive(true);

            currentText = GameObject.FindWithTag("VSelectText");
            currentButton = GameObject.FindWithTag("VSelectButton");
            currentBuyButton = GameObject.FindWithTag("VSelectBuyButton");
            currentImage = GameObject.FindWithTag("VSelectImage");

            currentVehicle = 3;
        }

        // THE WING
        else if(currentVehicle == 4)
        {
            currentText.SetActive(false);
            currentButton.SetActive(false);

            if(currentBuyButton.activeInHierarchy)
            {
                currentBuyButton.SetActive(false);
            }

            currentImage.SetActive(false);

            // Reached by stepping forward from the limo or back from the semi, through the wrap
            // from −1 to 4.
            TheWingButton.SetActive(true);
            TheWingText.SetActive(true);
            TheWingImage.SetActive(true);
            BuyTheWingButton.SetActive(true);

            currentText = GameObject.FindWithTag("VSelectText");
            currentButton = GameObject.FindWithTag("VSelectButton");
            currentBuyButton = GameObject.FindWithTag("VSelectBuyButton");
            currentImage = GameObject.FindWithTag("VSelectImage");

            currentVehicle = 4;
        }
    }
}
