/*
 * Keeps a skinned mesh's bounds fitted to its bones by recomputing approximate bounds every frame
 * from the bone transforms cached at start.
 */
using UnityEngine;
using DigitalOpus.MB.Core;

public class MB2_UpdateSkinnedMeshBoundsFromBones : MonoBehaviour {	
	SkinnedMeshRenderer smr;
	Transform[] bones;
	
	// Use this for initialization
	void Start () {
		smr = GetComponent<SkinnedMeshRenderer>();
		if (smr == null) {
			Debug.LogError("Need to attach MB2_UpdateSkinnedMeshBoundsFromBones script to an object with a SkinnedMeshRenderer component attached.");
			return;
		}		
		bones = smr.bones;

		//reset the bounds since we are implementing our own updating scheme
		smr.updateWhenOffscreen = true; 
		smr.updateWhenOffscreen = false;
	}
	
	void Update () {
		// Skipped when Start found no renderer, so the error is logged once instead of every
		// frame.
		if (smr != null) MB3_MeshCombiner.UpdateSkinnedMeshApproximateBoundsFromBonesStatic(bones, smr);
	}
}
