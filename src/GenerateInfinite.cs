/*
 * Keeps the endless terrain around the truck. Every frame it snaps the truck's z to the tile length
 * and makes sure a tile stands at every slot from tilesAround tiles behind to tilesAround ahead;
 * each new tile shapes itself in GenerateTerrain. Tiles that were not touched this frame are
 * destroyed. When currentInt changes (a new endless run), the old tiles are forgotten.
 */
using UnityEngine;
using System.Collections.Generic;

public class GenerateInfinite : MonoBehaviour {

	public static int currentInt;

	public GameObject plane;
	public int planeSize = 10;
	public int tilesAround = 5;

	int tilesRun;
	Dictionary<string, Tile> tiles = new Dictionary<string, Tile>();

	void Update(){

		if (tilesRun != currentInt){
			tiles.Clear();
			tilesRun = currentInt;
		}

		float updateTime = Time.time;
		GameObject player = GameObject.FindWithTag ("PlayerVehicle");
		int playerZ = (int)Mathf.Round (player.transform.position.z / planeSize) * planeSize;

		for (int z = -tilesAround; z <= tilesAround; z++){
			Vector3 pos = new Vector3 (0, 0, z * planeSize + playerZ);
			string tileName = "Tile_" + pos.z;

			if (!tiles.ContainsKey (tileName)){
				GameObject t = (GameObject)Instantiate (plane, pos, Quaternion.identity);
				t.name = tileName;
				tiles.Add (tileName, new Tile (t, updateTime));
			} else {
				tiles[tileName].creationTime = updateTime;
			}
		}

		Dictionary<string, Tile> newTerrain = new Dictionary<string, Tile>();
		foreach (Tile tile in tiles.Values){
			if (tile.creationTime != updateTime){
				Destroy (tile.theTile);
			} else {
				newTerrain.Add (tile.theTile.name, tile);
			}
		}
		tiles = newTerrain;
	}
}
