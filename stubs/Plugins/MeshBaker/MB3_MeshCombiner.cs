// Stand-in for MeshBaker (DigitalOpus.MB.Core.MB3_MeshCombiner): only the static helper that fits a skinned
// mesh's local bounds around its bones' positions.
using UnityEngine;

namespace DigitalOpus.MB.Core
{
	public class MB3_MeshCombiner
	{
		public static void UpdateSkinnedMeshApproximateBoundsFromBonesStatic(Transform[] _bones, SkinnedMeshRenderer _smr)
		{
			if (_bones == null || _bones.Length == 0)
				return;
			Bounds tBounds = new Bounds(_smr.transform.InverseTransformPoint(_bones[0].position), Vector3.zero);
			for (int i = 1; i < _bones.Length; i++)
				tBounds.Encapsulate(_smr.transform.InverseTransformPoint(_bones[i].position));
			_smr.localBounds = tBounds;
		}
	}
}
