/*
 * Each box counts itself into the shared bed total while it is inside the TruckBed trigger. When
 * it leaves, it subtracts itself, lets BoxAmount check for an empty bed, and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;


public class BoxTrigger : MonoBehaviour {

    public GameObject LevelSwitch;
    public GameObject BoxCount;
    public Text FinishText;

    public GameObject LoserCanvas;
    public ParticleSystem partic;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag ("TruckBed"))
        {
            BoxAmount.AmountOfBoxesInBed++;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag ("TruckBed"))
        {
            BoxAmount.AmountOfBoxesInBed--;
            BoxAmount.BoxesInBedChange();
            // Destroying the box on exit means a box that falls out can never re-enter and be
            // counted again.
            Object.Destroy (gameObject);
        }
    }
}
