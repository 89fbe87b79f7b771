// Stand-in for MeshBaker (MB2_TextureBakeResults): the record of a texture bake, i.e. the source materials that
// went into the atlas and the material that replaces them. No atlas textures are made (nothing is drawn).
using UnityEngine;

public class MB2_TextureBakeResults : ScriptableObject
{
	public Material[] materials = new Material[0];
	public Material resultMaterial;
}
