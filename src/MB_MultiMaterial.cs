/*
 * Pairs one combined material with the source materials it stands for.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MB_MultiMaterial {
	public Material combinedMaterial;
	public List<Material> sourceMaterials = new List<Material>();
}
