/*
 * Scrolls every material's main texture offset by (x, y) each frame, so the speed depends on frame
 * rate.
 */
using UnityEngine;

public class uv : MonoBehaviour {
	public float x = 0.01f;
	public float y = 0.01f;
	
	void Update(){
		for(int i=0;i<renderer.materials.Length;i++){
			Vector2 newUV = renderer.materials[i].GetTextureOffset("_MainTex") +
			                new Vector2(x,y);
			renderer.materials[i].SetTextureOffset("_MainTex",newUV);
		}
	}
}
