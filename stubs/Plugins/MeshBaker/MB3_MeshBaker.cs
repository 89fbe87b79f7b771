// Stand-in for MeshBaker (MB3_MeshBaker): keeps the list of objects in the combined mesh (hiding their own
// renderers when asked); Apply gives the child "<name>-mesh" a MeshRenderer with the bake's result material.
// No mesh data is built (nothing is drawn).
using System.Collections.Generic;
using UnityEngine;

public class MB3_MeshBaker : MonoBehaviour
{
	public MB2_TextureBakeResults textureBakeResults;
	public List<GameObject> objsInCombinedMesh = new List<GameObject>();
	public GameObject resultSceneObject;

	public bool AddDeleteGameObjects(GameObject[] _gos, GameObject[] _deleteGOs, bool _disableRendererInSource)
	{
		if (_deleteGOs != null)
		{
			foreach (GameObject tGo in _deleteGOs)
			{
				if (objsInCombinedMesh.Remove(tGo))
					SetSourceRenderer(tGo, true);
			}
		}
		if (_gos != null)
		{
			foreach (GameObject tGo in _gos)
			{
				if (tGo == null || objsInCombinedMesh.Contains(tGo))
					continue;
				objsInCombinedMesh.Add(tGo);
				if (_disableRendererInSource)
					SetSourceRenderer(tGo, false);
			}
		}
		return true;
	}

	public void ClearMesh()
	{
		objsInCombinedMesh.Clear();
		if (resultSceneObject != null)
			resultSceneObject.GetComponent<MeshRenderer>().sharedMaterials = new Material[0];
	}

	public void Apply()
	{
		if (resultSceneObject == null)
		{
			resultSceneObject = new GameObject(name + "-mesh");
			resultSceneObject.transform.parent = transform;
			resultSceneObject.AddComponent<MeshRenderer>();
		}
		Material tMat = textureBakeResults != null ? textureBakeResults.resultMaterial : null;
		resultSceneObject.GetComponent<MeshRenderer>().sharedMaterials = tMat != null ? new Material[] { tMat } : new Material[0];
		Debug.Log("[MeshBaker stand-in] Apply: " + objsInCombinedMesh.Count + " objects in " + resultSceneObject.name);
	}

	static void SetSourceRenderer(GameObject _go, bool _enabled)
	{
		Renderer tRenderer = _go != null ? _go.GetComponent<Renderer>() : null;
		if (tRenderer != null)
			tRenderer.enabled = _enabled;
	}
}
