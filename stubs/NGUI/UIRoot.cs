// Stand-in for the NGUI UI kit: UIRoot (scales the UI so its height is activeHeight units) and UIAnchor (keeps its settings).
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles }

	public Scaling scalingStyle = Scaling.PixelPerfect;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;

	public virtual int activeHeight
	{
		get { return scalingStyle == Scaling.PixelPerfect ? Mathf.Clamp(Screen.height, minimumHeight, maximumHeight) : manualHeight; }
	}

	protected virtual void Start() { UpdateScale(); }
	void Update() { UpdateScale(); }

	// The root is scaled so that activeHeight units fill the height of an orthographic camera of size 1.
	public void UpdateScale()
	{
		int h = activeHeight;
		if (h <= 0) return;
		float s = 2f / h;
		transform.localScale = new Vector3(s, s, s);
	}
}

public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

	public Side side = Side.Center;
}
