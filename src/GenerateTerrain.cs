/*
 * Shapes one terrain tile when it starts. Each vertex height is Perlin noise sampled at the
 * vertex's world z (local z plus the tile's z) divided by 60, times heightScale 80, so adjacent
 * tiles meet at equal heights. The first vertex higher than 40 gets one tree, placed 10 units
 * above it and parented to the tile. The MeshCollider is added only after the mesh is updated, so
 * it matches the new shape.
 */
using UnityEngine;

internal class Tile {
	
	public GameObject theTile;
	public float creationTime;
	
	
	public Tile(GameObject t, float ct){
		
		theTile = t;
		creationTime = ct;
		
	}
	
	
}


public class GenerateTerrain : MonoBehaviour {

	bool canCreate = true;
	public GameObject tree;
	public static int heightScale = 80;
	float detailScale = 60.0f;



	void Start(){

		Mesh mesh = GetComponent<MeshFilter>().mesh;

		Vector3[] vertices = mesh.vertices;

		for (int i = 0; i < vertices.Length; i++) {
			// The noise x is fixed at 0, so height varies only along z.
			vertices[i].y = Mathf.PerlinNoise(0, (vertices[i].z + transform.position.z) / detailScale) * heightScale;

			if (vertices[i].y > 40 && canCreate){
				Vector3 position = new Vector3(0, vertices[i].y + 10, vertices[i].z + transform.position.z);
				GameObject newTree = (GameObject)Instantiate(tree, position, Quaternion.Euler (-90f, 0f, 0f));
				newTree.transform.parent = transform;
				canCreate = false;
			}

		}

			
		mesh.vertices = vertices;
		mesh.RecalculateBounds();
		mesh.RecalculateNormals();
		gameObject.AddComponent<MeshCollider>();
		
		
	}

}
