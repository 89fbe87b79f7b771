// Stand-in for the NGUI UI kit: UIPanel (holds depth, alpha, sorting order and clipping; no drawing).
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	public static List<UIPanel> list = new List<UIPanel>();

	float mAlpha = 1f;
	public int depth;
	public int sortingOrder;
	public bool widgetsAreStatic;
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Vector4 baseClipRegion = new Vector4(0f, 0f, 300f, 200f);
	public Vector2 clipOffset = Vector2.zero;
	public Vector2 clipSoftness = new Vector2(4f, 4f);

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	// The clip rectangle (centre x, y, width, height) with the offset applied.
	public Vector4 finalClipRegion
	{
		get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
	}

	// One more than the highest depth of the enabled panels.
	public static int nextUnusedDepth
	{
		get
		{
			int tMax = int.MinValue;
			list.RemoveAll(p => p == null);
			foreach (UIPanel p in list) tMax = Mathf.Max(tMax, p.depth);
			return tMax == int.MinValue ? 0 : tMax + 1;
		}
	}

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }
}
