// Stand-in for MeshBaker (MB3_TextureBaker): keeps the list of objects to combine; CreateAtlases records their
// renderers' materials and the result material in textureBakeResults. No atlas textures are made (nothing is drawn).
using System.Collections.Generic;
using UnityEngine;

public class MB3_TextureBaker : MonoBehaviour
{
	public MB2_TextureBakeResults textureBakeResults;
	public Material resultMaterial;
	public List<GameObject> objsToMesh = new List<GameObject>();

	public List<GameObject> GetObjectsToCombine()
	{
		return objsToMesh;
	}

	public void CreateAtlases()
	{
		if (textureBakeResults == null)
		{
			Debug.LogError("[MeshBaker stand-in] CreateAtlases needs textureBakeResults");
			return;
		}
		List<Material> tMats = new List<Material>();
		foreach (GameObject tGo in objsToMesh)
		{
			Renderer tRenderer = tGo != null ? tGo.GetComponent<Renderer>() : null;
			if (tRenderer == null)
				continue;
			foreach (Material tMat in tRenderer.sharedMaterials)
			{
				if (tMat != null && !tMats.Contains(tMat))
					tMats.Add(tMat);
			}
		}
		textureBakeResults.materials = tMats.ToArray();
		textureBakeResults.resultMaterial = resultMaterial;
		Debug.Log("[MeshBaker stand-in] CreateAtlases: " + tMats.Count + " materials -> " + (resultMaterial != null ? resultMaterial.name : "no result material"));
	}
}
