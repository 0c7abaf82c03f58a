/*
 * Applies one RGB colour, taken from three sliders, to six vehicle preview images and to the
 * shared vehicle material.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColourSliders : MonoBehaviour
{

    public Image splatImg;
    public Image semiImg;
    public Image miniImg;
    public Image rvImg;
    public Image limoImg;
    public Image thewingImg;

    public Slider SliderRed;
    public Slider SliderGreen;
    public Slider SliderBlue;

    /// <summary>
    /// The colour is written to the material asset itself, so every renderer that uses this
    /// material changes with it.
    /// </summary>
    public Material VehicleMaterial;


    public void Start ()
    {
        // Each channel goes straight into Color, which expects values from 0 to 1, so the sliders'
        // ranges decide the usable colours. Alpha stays at the default of 1.
        splatImg.color = new Color (SliderRed.value, SliderGreen.value, SliderBlue.value);
        semiImg.color = new Color (SliderRed.value, SliderGreen.value, SliderBlue.value);
        miniImg.color = new Color (SliderRed.value, SliderGreen.value, SliderBlue.value);
        rvImg.color = new Color (SliderRed.value, SliderGreen.value, SliderBlue.value);
        limoImg.color = new Color (SliderRed.value, SliderGreen.value, SliderBlue.value);
        thewingImg.color = new Color (SliderRed.value, SliderGreen.value, SliderBlue.value);

        VehicleMaterial.color = new Color (SliderRed.value, SliderGreen.value, SliderBlue.value);
    }

    /// <summary>
    /// Intended for the sliders' change events. It does the same work as Start, so previews and
    /// material follow every slider move.
    /// </summary>
    public void SliderChange ()
    {
        splatImg.color = new Color (SliderRed.value, SliderGreen.value, SliderBlue.value);
        semiImg.color = new Color (SliderRed.value, SliderGreen.value, SliderBlue.value);
        miniImg.color = new Color (SliderRed.value, SliderGreen.value, SliderBlue.value);
        rvImg.color = new Color (SliderRed.value, SliderGreen.value, SliderBlue.value);
        limoImg.color = new Color (SliderRed.value, SliderGreen.value, SliderBlue.value);
        thewingImg.color = new Color (SliderRed.value, SliderGreen.value, SliderBlue.value);

        VehicleMaterial.color = new Color (SliderRed.value, SliderGreen.value, SliderBlue.value);
    }
}
