// Stand-in for the NGUI UI kit: UIScrollView (settings; moves its content within the panel's clip region),
// UIProgressBar, UIScrollBar and UIDragScrollView.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public enum DragEffect { None, Momentum, MomentumAndSpring }
	public enum ShowCondition { Always, OnlyIfNeeded, WhenDragging }

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
	public bool restrictWithinPanel = true;
	public bool disableDragIfFits;
	public float momentumAmount = 35f;
	public UIProgressBar horizontalScrollBar, verticalScrollBar;

	UIPanel mPanel;
	public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }
	public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; } }
	public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted; } }

	// The widgets' extent below this object, in its own space; false when there are none.
	bool GetBounds(out Vector3 _min, out Vector3 _max)
	{
		_min = new Vector3(float.MaxValue, float.MaxValue, 0f);
		_max = new Vector3(float.MinValue, float.MinValue, 0f);
		bool tAny = false;
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
		{
			foreach (Vector3 c in w.localCorners)
			{
				Vector3 p = transform.InverseTransformPoint(w.transform.TransformPoint(c));
				_min = Vector3.Min(_min, p);
				_max = Vector3.Max(_max, p);
				tAny = true;
			}
		}
		return tAny;
	}

	// The bounds are measured afresh on each call, so there is nothing cached to drop.
	public void InvalidateBounds() { }

	// Moves the content by _rel while the clip region stays where it is on screen.
	public void MoveRelative(Vector3 _rel)
	{
		transform.localPosition += _rel;
		if (panel != null) panel.clipOffset = new Vector2(panel.clipOffset.x - _rel.x, panel.clipOffset.y - _rel.y);
	}

	static float Constrain(float _cMin, float _cMax, float _aMin, float _aMax)
	{
		if (_cMax - _cMin > _aMax - _aMin) return _cMin > _aMin ? _aMin - _cMin : (_cMax < _aMax ? _aMax - _cMax : 0f);
		return _cMin < _aMin ? _aMin - _cMin : (_cMax > _aMax ? _aMax - _cMax : 0f);
	}

	// Brings the content back inside the clip region (at once; there is no spring). True if it moved.
	public bool RestrictWithinBounds(bool _instant)
	{
		Vector3 tMin, tMax;
		if (panel == null || !GetBounds(out tMin, out tMax)) return false;
		Vector4 r = panel.finalClipRegion;
		Vector3 tOff = Vector3.zero;
		if (canMoveHorizontally) tOff.x = Constrain(tMin.x, tMax.x, r.x - r.z * 0.5f, r.x + r.z * 0.5f);
		if (canMoveVertically) tOff.y = Constrain(tMin.y, tMax.y, r.y - r.w * 0.5f, r.y + r.w * 0.5f);
		if (tOff.sqrMagnitude < 0.0001f) return false;
		MoveRelative(tOff);
		return true;
	}

	// Scrolls to a fraction of the content: 0 = left / top, 1 = right / bottom.
	public void SetDragAmount(float _x, float _y, bool _updateScrollbars)
	{
		Vector3 tMin, tMax;
		if (panel == null || !GetBounds(out tMin, out tMax)) return;
		Vector4 r = panel.finalClipRegion;
		float ox = Mathf.Lerp(tMin.x + r.z * 0.5f, tMax.x - r.z * 0.5f, _x);
		float oy = Mathf.Lerp(tMax.y - r.w * 0.5f, tMin.y + r.w * 0.5f, _y);
		MoveRelative(new Vector3(canMoveHorizontally ? r.x - ox : 0f, canMoveVertically ? r.y - oy : 0f, 0f));
	}

	public void ResetPosition() { SetDragAmount(0f, 0f, false); }
}

public class UIProgressBar : UIWidgetContainer
{
	protected float mValue = 1f;
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UIScrollBar : UIProgressBar { }

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	void Start()
	{
		for (Transform t = transform; scrollView == null && t != null; t = t.parent) scrollView = t.GetComponent<UIScrollView>();
	}
}
