/*
 * Shows a Unity Ads video for zoneId when the button is clicked, then acts on the result in
 * HandleShowResult. A finished video adds rewardQty credits. If the static isBuyingTheWing flag is
 * true, it also unlocks The Wing and updates that button. It then saves, sometimes grants a
 * 400-credit bonus, and refreshes the credits label. A skipped or failed video clears the flag and
 * marks The Wing as not bought, and a failure also shows the "not shown" panel.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UnityAdsButton : MonoBehaviour
{
    public string zoneId;
    public int rewardQty;
    public GameObject CongratulateAdWin;
    public GameObject AdNotShownPanel;
    public GameObject AdDonePanel;
    public static bool isBuyingTheWing;

    public Button TheWingButton;
    public Text WatchTheWingButtonText;

    public Text VSelectCredits;

    public void OnButtonClick ()
    {
        ShowOptions options = new ShowOptions();
        // The result arrives later through this callback, not as a return value of Show.
        options.resultCallback = HandleShowResult;

        Advertisement.Show(zoneId, options);
    }

    // Method for when the Ad is finished
    public void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Saved data is loaded before the reward is added, and SaveAll below stores the
                // new total.
                SaveInfo.LoadAll();
                Debug.Log("Video completed. User rewarded " + rewardQty + " credits.");
                BoxAmount.money += rewardQty;

                if (isBuyingTheWing == true)
                {
                    BuyVehicle.hasBoughtTheWing = 1;
                    TheWingButton.interactable = true;
                    WatchTheWingButtonText.text = "Already watched!";
                    VSelectCredits.text = "Credits: " + BoxAmount.money;

                    isBuyingTheWing = false;
                }

                // A reward of 0 skips the done panel. The Wing unlock can still happen in that
                // case.
                if (rewardQty != 0)
                {
                    AdDonePanel.SetActive(true);
                }

                SaveInfo.SaveAll();

                // Range with int arguments excludes the upper bound, so it picks from 0 to 150.
                // Only 150 wins, a 1-in-151 chance.
                if (Random.Range(0, 151) == 150)
                {
                    CongratulateAdWin.SetActive(true);
                    BoxAmount.money += 400;
                    // Saved again so the bonus 400 credits also persist.
                    SaveInfo.SaveAll();
                }

                if (Drive.pro == 0)
                {
                    BoxAmount.uitext.text = "Credits: " + BoxAmount.money;
                }

                else if (Drive.pro > 0)
                {
                    BoxAmount.uitext.text = "Credits: " + BoxAmount.money + " (+" + 3 * Drive.pro + "/delivery)";
                }
                break;

            case ShowResult.Skipped:
                // Clearing the flag stops a later, unrelated ad from being treated as a Wing
                // purchase.
                if (isBuyingTheWing == true)
                {
                    BuyVehicle.hasBoughtTheWing = 0;

                    isBuyingTheWing = false;
                }
                Debug.LogWarning("Video was skipped.");
                break;

            case ShowResult.Failed:
                if (isBuyingTheWing == true)
                {
                    BuyVehicle.hasBoughtTheWing = 0;

                    isBuyingTheWing = false;
                }
                AdNotShownPanel.SetActive(true);

                Debug.LogError("Video failed to show.");
                break;
        }
    }
}
