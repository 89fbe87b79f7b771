/*
 * Holds baked atlases, their texture property names, and each material's rectangle within them.
 */
using System.Collections.Generic;
using UnityEngine;
using DigitalOpus.MB.Core;

[System.Serializable]
public class MB_AtlasesAndRects {
	public Texture2D[] atlases;
	public Dictionary<Material, Rect> mat2rect_map;
	public string[] texPropertyNames;
}
