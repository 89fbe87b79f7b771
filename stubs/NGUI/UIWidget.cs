// Stand-in for the NGUI UI kit: UIRect, UIWidget (size, depth, colour, pivot), UIWidgetContainer and UIDrawCall.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public abstract class UIWidgetContainer : MonoBehaviour { }

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	protected Color mColor = Color.white;
	protected Pivot mPivot = Pivot.Center;
	protected int mWidth = 100, mHeight = 100, mDepth;

	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public virtual Pivot pivot { get { return mPivot; } set { mPivot = value; } }
	public int width { get { return mWidth; } set { mWidth = Mathf.Max(value, 2); OnResize(); } }
	public int height { get { return mHeight; } set { mHeight = Mathf.Max(value, 2); OnResize(); } }
	public virtual Texture mainTexture { get { return null; } set { } }

	// Fraction of the size that lies left of / below the pivot point.
	public Vector2 pivotOffset
	{
		get
		{
			int p = (int)mPivot;
			return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
		}
	}

	// Bottom-left, top-left, top-right, bottom-right in the widget's own space.
	public Vector3[] localCorners
	{
		get
		{
			Vector2 o = pivotOffset;
			float x0 = -o.x * mWidth, y0 = -o.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
			return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	public void SetDimensions(int w, int h) { mWidth = Mathf.Max(w, 2); mHeight = Mathf.Max(h, 2); OnResize(); }
	public virtual void MakePixelPerfect() { }

	public bool autoResizeBoxCollider;

	// Fits the object's BoxCollider to the widget's rectangle.
	public void ResizeCollider()
	{
		BoxCollider tBox = GetComponent<BoxCollider>();
		if (tBox != null) tBox.size = new Vector3(mWidth, mHeight, 0f);
	}

	protected virtual void OnResize() { if (autoResizeBoxCollider) ResizeCollider(); }
}
