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
    }

    public void Enable ()
    {
        canvas.enabled = true;
    }
}
