/*
 * Switches between three quality levels, indices 0, 1 and 4, and highlights the button for the
 * active level in cyan while the others are white. Start reads the current level to set the
 * starting highlight. Each click handler sets the level and repaints all three buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphicsSetter : MonoBehaviour {

    public Button LowGFXButton;
    public Button MedGFXButton;
    public Button HighGFXButton;

    /// <summary>
    /// Copies of the buttons' colour blocks. ColorBlock is a struct, so edits only show once each
    /// copy is assigned back to its button.
    /// </summary>
    ColorBlock lowColour;
    ColorBlock medColour;
    ColorBlock highColour;

    public int currentGfx;

    void Start () {
        currentGfx = QualitySettings.GetQualityLevel ();
        lowColour = LowGFXButton.colors;
        medColour = MedGFXButton.colors;
        highColour = HighGFXButton.colors;

        // Any quality level other than 0, 1 or 4 leaves all three buttons with their original
        // colours.
        if(currentGfx == 0) {
            lowColour.normalColor = Color.cyan;
            medColour.normalColor = Color.white;
            highColour.normalColor = Color.white;

            // The highlighted colour is set along with the normal one so the selected button stays
            // cyan when hovered.
            lowColour.highlightedColor = Color.cyan;
            medColour.highlightedColor = Color.white;
            highColour.highlightedColor = Color.white;

            LowGFXButton.colors = lowColour;
            MedGFXButton.colors = medColour;
            HighGFXButton.colors = highColour;
        } else if(currentGfx == 1){
            lowColour.normalColor = Color.white;
            medColour.normalColor = Color.cyan;
            highColour.normalColor = Color.white;

            lowColour.highlightedColor = Color.white;
            medColour.highlightedColor = Color.cyan;
            highColour.highlightedColor = Color.white;

            LowGFXButton.colors = lowColour;
            MedGFXButton.colors = medColour;
            HighGFXButton.colors = highColour;
        } else if(currentGfx == 4){
            lowColour.normalColor = Color.white;
            medColour.normalColor = Color.white;
            highColour.normalColor = Color.cyan;

            lowColour.highlightedColor = Color.white;
            medColour.highlightedColor = Color.white;
            highColour.highlightedColor = Color.cyan;

            LowGFXButton.colors = lowColour;
            MedGFXButton.colors = medColour;
            HighGFXButton.colors = highColour;
        }
    }

    public void OnClickLowGFX (){
        // The second argument tells Unity to also apply settings that are costly to change, such
        // as anti-aliasing.
        QualitySettings.SetQualityLevel(0,true);
        lowColour.normalColor = Color.cyan;
        medColour.normalColor = Color.white;
        highColour.normalColor = Color.white;

        lowColour.highlightedColor = Color.cyan;
        medColour.highlightedColor = Color.white;
        highColour.highlightedColor = Color.white;

        LowGFXButton.colors = lowColour;
        MedGFXButton.colors = medColour;
        HighGFXButton.colors = highColour;
    }

    public void OnClickMedGFX (){
        QualitySettings.SetQualityLevel(1,true);
        lowColour.normalColor = Color.white;
        medColour.normalColor = Color.cyan;
        highColour.normalColor = Color.white;

        lowColour.highlightedColor = Color.white;
        medColour.highlightedColor = Color.cyan;
        highColour.highlightedColor = Color.white;

        LowGFXButton.colors = lowColour;
        MedGFXButton.colors = medColour;
        HighGFXButton.colors = highColour;
    }

    public void OnClickHighGFX (){
        // Index 4 is used for high, so levels 2 and 3 are never chosen from these buttons.
        QualitySettings.SetQualityLevel(4,true);
        lowColour.normalColor = Color.white;
        medColour.normalColor = Color.white;
        highColour.normalColor = Color.cyan;

        lowColour.highlightedColor = Color.white;
        medColour.highlightedColor = Color.white;
        highColour.highlightedColor = Color.cyan;

        LowGFXButton.colors = lowColour;
        MedGFXButton.colors = medColour;
        HighGFXButton.colors = highColour;
    }
}
