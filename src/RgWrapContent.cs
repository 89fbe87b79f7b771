using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// Recycles the rows of a vertical scroll list: a row that leaves the clipped panel on one
	// side is moved to the other side and onInitializeItem is asked to fill it for its new index
	// (realIndex runs 0, -1, -2 ... downwards, kept within minIndex..maxIndex).
	public class RgWrapContent : MonoBehaviour
	{
		public delegate void OnInitializeItem(GameObject _go, int _wrapIndex, int _realIndex);

		public int itemSize = 100;
		public int minIndex = 0;
		public int maxIndex = 0;
		public OnInitializeItem onInitializeItem;

		void Update()
		{
			UIPanel tPanel = GetComponentInParent<UIPanel>();
			if (tPanel == null || transform.childCount == 0) return;
			List<Transform> tRows = new List<Transform>();
			for (int i = 0; i < transform.childCount; i++) tRows.Add(transform.GetChild(i));
			float tExtent = itemSize * tRows.Count * 0.5f;
			// centre of the clipped area in this object's space
			float tCenter = tPanel.baseClipRegion.y + tPanel.clipOffset.y - (transform.position.y - tPanel.transform.position.y) / Mathf.Max(0.0001f, transform.lossyScale.y);
			for (int i = 0; i < tRows.Count; i++)
			{
				Transform tRow = tRows[i];
				Vector3 tPos = tRow.localPosition;
				float tDistance = tPos.y - tCenter;
				float tMove = 0f;
				if (tDistance < -tExtent) tMove = itemSize * tRows.Count;
				else if (tDistance > tExtent) tMove = -itemSize * tRows.Count;
				if (tMove == 0f) continue;
				int tRealIndex = Mathf.RoundToInt((tPos.y + tMove) / itemSize);
				if (tRealIndex < minIndex || tRealIndex > maxIndex) continue;
				tPos.y += tMove;
				tRow.localPosition = tPos;
				if (onInitializeItem != null) onInitializeItem(tRow.gameObject, i, tRealIndex);
			}
		}
	}
}
