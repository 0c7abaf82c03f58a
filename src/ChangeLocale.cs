/*
 * Groups the Text references, assigned in the inspector, for the ad win, info, level select,
 * vehicle select, options and language select screens. The class has no methods, so it only stores
 * these references for other components to read or change.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeLocale : MonoBehaviour
{
    // AD WIN
    public Text AdWinText;

    // INFO MENU
    public Text InfoMenuTitle;
    public Text InfoMenuText;

    // LEVEL SELECT
    public Text LevelSelectTitle;
    public Text LevelSelectText;


    // VEHICLE SELECT
    public Text VehicleSelectTitle;
    /// <summary>
    /// One description Text per vehicle: semi, pickup, RV and limo.
    /// </summary>
    public Text SemiDescription;
    public Text PickupDescription;
    public Text RVDescription;
    public Text LimoDescription;
    public Text VSNextButton;

    // OPTIONS
    public Text MoveButtonText;
    public Text SizeButtonText;

    public Text OptionsTitle;
    public Text LanguageButtonText;
    public Text DestroyDataButtonText;
    public Text DestroyDataText;
    public Text RestartText;

    // LANGUAGE SELECT
    public Text LangMenuTitle;
}
