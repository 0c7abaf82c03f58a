/*
 * Runs an in-game shop that sells the BinaryCubes player trail for 3500 credits, and opens and
 * closes the shop panels. Ownership lives in the static BinaryCubesBought, where 1 means bought.
 * It is shared with the save data: Start loads it through SaveInfo and turns the trail on or off
 * to match, and a purchase writes it back through SaveInfo.SaveAll. The shop also reads
 * BoxAmount.money, BoxAmount.LevelToLoad and Drive.pro, and rebuilds the credits label from them
 * after a purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopScript : MonoBehaviour
{
    public GameObject Level16Panel;
    public GameObject Level5Panel;
    public GameObject ShopPanel;
    public GameObject ShopEnterButton;
    public GameObject InfoScreen;
    public GameObject CongratulateAdWin;

    public static Text BinaryCubesText;
    /// <summary>
    /// 1 means the trail is owned, and any other value means it is not. It is static so that the
    /// static BuyBinaryCubes can read it without an instance.
    /// </summary>
    public static int BinaryCubesBought;

    public void Start()
    {
        // Saved data is loaded first so the check below sees the stored ownership flag rather than
        // the default 0.
        SaveInfo.LoadAll();

        // BinaryCubes
        if(BinaryCubesBought == 1)
        {
            GameObject.FindWithTag("PlayerTrail").GetComponent<ParticleSystem>().Play();
        }

        else
        {
            GameObject.FindWithTag("PlayerTrail").GetComponent<ParticleSystem>().Stop();
        }
    }

    public void BuyBinaryCubesButton()
    {
        BuyBinaryCubes();
    }


    public static void BuyBinaryCubes()
    {
        // The method is static and cannot use inspector fields, so the label is looked up by
        // object name on each call.
        BinaryCubesText = GameObject.Find("BinaryCubesButtonText").GetComponent<Text>();

        if(BinaryCubesBought == 1)
        {
            Debug.Log("Already has BinaryCubes.");
            BinaryCubesText.text = "Already bought!";
        }

        else
        {
            // The price is 3500. For example, 3499 credits is refused: nothing is deducted, and
            // the label keeps its text.
            if(BoxAmount.money < 3500)
            {
                Debug.Log("Cant afford BinaryCubes");
                BinaryCubesBought = 0;

            }

            else
            {
                GameObject.FindWithTag("PlayerTrail").GetComponent<ParticleSystem>().Play();

                // For example, 5000 credits becomes 1500.
                BoxAmount.money -= 3500;
                BinaryCubesText.text = "Already bought!";
                BinaryCubesBought = 1;
               
                // NO NEGATIVES!
                if(BoxAmount.money <= 0)
                {
                    BoxAmount.money = 0;
                }


                // The label adds a per-delivery bonus of 3 × Drive.pro. For example, with pro 2 it
                // reads "Credits: 1500 (+6/delivery)". A negative pro leaves the label unchanged.
                if(Drive.pro == 0)
                {
                    BoxAmount.uitext.text = "Credits: " + BoxAmount.money;
                }

                else if(Drive.pro > 0)
                {
                    BoxAmount.uitext.text = "Credits: " + BoxAmount.money + " (+" + 3 * Drive.pro + "/delivery)";
                }

                SaveInfo.SaveAll();
            }
        }  
    }



    public void ShopEnterClick()
    {
        // A time scale of 0 freezes time-based updates while the shop is open. DoneClick sets it
        // back to 1.
        Time.timeScale = 0;

        ShopEnterButton.SetActive(false);
        ShopPanel.SetActive(true);

        // Only levels 16 and 5 have their own panel. Any other level opens the shop panel with
        // neither one shown.
        if(BoxAmount.LevelToLoad == 16)
        {
            Level16Panel.SetActive(true);
            Level5Panel.SetActive(false);
        }

        else if(BoxAmount.LevelToLoad == 5)
        {
            Level5Panel.SetActive(true);
            Level16Panel.SetActive(false);
        }
    }



    public void DoneClick()
    {
        Time.timeScale = 1;

        ShopEnterButton.SetActive(true);
        ShopPanel.SetActive(false);

        // Both level panels are hidden whichever level opened the shop, so the next ShopEnterClick
        // starts from a clean state.
        Level5Panel.SetActive(false);
        Level16Panel.SetActive(false);
    }


    public void CongratulationsAdDoneClick()
    {
        CongratulateAdWin.SetActive(false);
    }
}
