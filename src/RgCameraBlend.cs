/*
 * Image effect that feeds the blend texture and factor to the base material, then blits the camera
 * image through it.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RgCameraBlend : ImageEffectBase {
	public Texture textureBlend;
	public float blendFactor;
	
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		material.SetTexture ("_BlendTex", textureBlend);
		material.SetFloat ("_BlendFactor", blendFactor);
		ImageEffects.BlitWithMaterial (material, source, destination);
	}
}
