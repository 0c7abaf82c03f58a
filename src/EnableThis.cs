/*
 * Activates the object this script sits on, for use as a button action.
 */
using UnityEngine;
 
 public class EnableThis : MonoBehaviour {
     
     public void OnClickPlay() {
        gameObject.SetActive(true);
     }
 }
