/*
 * Button that bakes atlases for the target's texture baker and times that step alone. It then
 * rebuilds the child mesh baker's combined mesh from the same objects, using the new atlas
 * results.
 */
using UnityEngine;
using DigitalOpus.MB.Core;

public class BakeTexturesAtRuntime : MonoBehaviour {

	public GameObject target;
	float elapsedTime = 0;
	
	void OnGUI() {
		GUILayout.Label("Time to bake textures: " + elapsedTime);
		if (GUILayout.Button("Combine textures & build combined mesh"))
		{
			MB3_MeshBaker meshBaker = target.GetComponentInChildren<MB3_MeshBaker>();			
			MB3_TextureBaker textureBaker = target.GetComponent<MB3_TextureBaker>();			
		
			// Each press creates a new results asset and a Diffuse material for the atlases.
			textureBaker.textureBakeResults = ScriptableObject.CreateInstance<MB2_TextureBakeResults>();
			textureBaker.resultMaterial = new Material(Shader.Find("Diffuse"));
			
			//create the atlases
			float t = Time.realtimeSinceStartup;					
			textureBaker.CreateAtlases();
			elapsedTime = Time.realtimeSinceStartup - t;
			
			// Clearing first keeps the previous combine out of the new mesh.
			meshBaker.ClearMesh();
			
			//build the mesh and material
			meshBaker.textureBakeResults = textureBaker.textureBakeResults;
			meshBaker.AddDeleteGameObjects(textureBaker.GetObjectsToCombine().ToArray(), null, true);
			meshBaker.Apply();
		}
		
	}
	
}
