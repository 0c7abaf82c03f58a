/*
 * Makes a finish message visible by enabling the renderer of the object named DeliveryGuyText2.
 */
using UnityEngine;

public class FinishGameText : MonoBehaviour {

    public static MeshRenderer FinishText2;

    public static void enterTrigger ()
    {
        // The object is looked up by name on every call, so it must exist and be active in the
        // scene when this runs.
        FinishText2 = GameObject.Find ("DeliveryGuyText2").GetComponent<MeshRenderer> ();

        FinishText2.enabled = true;
    }

}
