/*
 * Handles the vehicle shop for three vehicles. Start restores each bought flag from saved data and
 * marks owned vehicles' buttons. The RV and Limo handlers charge fixed prices and refresh both
 * credit labels. The Wing costs no credits here and only raises a flag on UnityAdsButton. Every
 * handler reloads the save first and writes it back afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyVehicle : MonoBehaviour {

    public Button RVButton;
    public Text BuyRVButtonText;

    public Button LimoButton;
    public Text BuyLimoButtonText;

    public Button TheWingButton;
    public Text WatchTheWingButtonText;

    public Text VSelectCredits;

    /// <summary>
    /// Ownership flags where 1 means owned. Start turns any other value into 0.
    /// </summary>
    public static int hasBoughtRV;
    public static int hasBoughtLimo;
    public static int hasBoughtTheWing;

    public void Start () {
        // Loads before reading the flags so the saved ownership decides the button state.
        SaveInfo.LoadAll ();
        if (hasBoughtRV == 1) {
            RVButton.interactable = true;
            BuyRVButtonText.text = "Already bought!";
            hasBoughtRV = 1;
        } else {
            hasBoughtRV = 0;
        }

        if (hasBoughtLimo == 1) {
            LimoButton.interactable = true;
            BuyLimoButtonText.text = "Already bought!";
            hasBoughtLimo = 1;
        } else {
            hasBoughtLimo = 0;
        }
        if (hasBoughtTheWing == 1) {
            TheWingButton.interactable = true;
            WatchTheWingButtonText.text = "Already watched!";
            hasBoughtTheWing = 1;
        } else {
            hasBoughtTheWing = 0;
        }
    }


	public void OnClickBuyRV ()
    {
        SaveInfo.LoadAll ();

        // Buying needs at least 150 credits, so exactly 150 succeeds and leaves 0.
        if(BoxAmount.money < 150 || hasBoughtRV == 1)
        {
            Debug.Log ("Cant buy RV or already has");
        }
        else if(hasBoughtRV == 0)
        {
            hasBoughtRV = 1;
            BoxAmount.money -= 150;
            RVButton.interactable = true;
            BuyRVButtonText.text = "Already bought!";
            VSelectCredits.text = "Credits: " + BoxAmount.money;
            if (Drive.pro == 0) {
                // BoxAmount.uitext must already be cached by BoxAmount.Start, or this line has no
                // label to write to.
                BoxAmount.uitext.text = "Credits: " + BoxAmount.money;
            } else if (Drive.pro > 0) {
                BoxAmount.uitext.text = "Credits: " + BoxAmount.money + " (+" + 3 * Drive.pro + "/delivery)";
            }
            if (BoxAmount.money <= 0) {
                BoxAmount.money = 0;
            }
        }
        SaveInfo.SaveAll ();
    }

    public void OnClickBuyLimo ()
    {
        SaveInfo.LoadAll();

        // The price is 170. The already-owned check stops the same vehicle being charged twice.
        if (BoxAmount.money < 170  || hasBoughtLimo == 1)
        {
            Debug.Log ("Cant buy Limo or already has");
        }
        else if (hasBoughtLimo == 0)
        {
            hasBoughtLimo = 1;
            BoxAmount.money -= 170;
            LimoButton.interactable = true;
            BuyLimoButtonText.text = "Already bought!";
            VSelectCredits.text = "Credits: " + BoxAmount.money;
            if (Drive.pro == 0) {
                BoxAmount.uitext.text = "Credits: " + BoxAmount.money;
            } else if (Drive.pro > 0) {
                BoxAmount.uitext.text = "Credits: " + BoxAmount.money + " (+" + 3 * Drive.pro + "/delivery)";
            }
            if (BoxAmount.money <= 0) {
                BoxAmount.money = 0;
            }
        }

        SaveInfo.SaveAll ();
    }

    public void OnClickBuyTheWing ()
    {
        SaveInfo.LoadAll ();

        if (hasBoughtTheWing == 1)
        {
            Debug.Log ("Cant buy The Wing or already has");
        }
        else if (hasBoughtTheWing == 0)
        {
            // No credits are deducted and hasBoughtTheWing is not set in this method.
            UnityAdsButton.isBuyingTheWing = true;
        }

        // Saves even when nothing changed, so the stored data ends up matching whatever LoadAll
        // just read.
        SaveInfo.SaveAll ();
    }

}
