/*
 * Spawns the vehicle picked on the vehicle select. In endless mode the truck is first moved by
 * EndlessLoader.MoveVehicle. The body prefab Vehicles[vehicle] (0 Semi, 1 Pickup, 2 RV, 3 Limo,
 * 4 The Wing) is placed on the truck and parented to it, the Resources prefab "Bags" lands at the
 * truck's position plus BagOffset (kept in bagPosition for later reloads), and the truck is freed.
 */
using UnityEngine;

public class SpawnVehicles : MonoBehaviour {

	public static Vector3 bagPosition;
	public static bool isEndless;

	public GameObject[] Vehicles;
	public Vector3 BagOffset;

	public void OnClickSpawn (int vehicle){

		if (isEndless){
			EndlessLoader.MoveVehicle ();
		}

		GameObject truck = GameObject.FindWithTag ("PlayerVehicle");

		GameObject body = (GameObject)Instantiate (Vehicles[vehicle], truck.transform.position, truck.transform.rotation);
		body.transform.parent = truck.transform;

		bagPosition = truck.transform.position + BagOffset;
		Instantiate (Resources.Load ("Bags"), bagPosition, Quaternion.Euler (0f, 0f, 0f));

		truck.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
	}
}
