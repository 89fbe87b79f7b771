/*
 * Component holding an inspector-assigned array of shaders, with sixteen slots by default.
 */
using UnityEngine;

public class ShaderContainer : MonoBehaviour {
	public Shader[] list = new Shader[16];
}
