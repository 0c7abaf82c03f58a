/*
 * Inspector-wired button actions that show or hide one assigned canvas and hide one assigned
 * panel.
 */
using UnityEngine;

public class CanvasDisable : MonoBehaviour {

    public Canvas canvas;

    public GameObject VSelectPanel;


    public void Disable ()
    {
        canvas.enabled = false;

    }

    public void PanelDisable ()
    {
        VSelectPanel.SetActive(false);
    }

    public void Enable ()
    {
        canvas.enabled = true;
    }
}
