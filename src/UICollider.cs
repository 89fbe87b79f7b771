using UnityEngine;

namespace com.rg.VeldeTor
{
	// The box collider that lets a view take touches (and stops them reaching what lies
	// below), sized to the view's widget. It also tells which view the object belongs to.
	public class UICollider : MonoBehaviour
	{
		public BoxCollider box;
		public RgView view;

		public static implicit operator Collider(UICollider _coll)
		{
			return _coll != null ? _coll.box : null;
		}

		// Sizes the box to the widget on this object (and keeps it so when resized).
		public void Fit()
		{
			if (box == null) box = gameObject.GetComponent<BoxCollider>();
			if (box == null) box = gameObject.AddComponent<BoxCollider>();
			UIWidget tWidget = gameObject.GetComponent<UIWidget>();
			if (tWidget == null) return;
			tWidget.autoResizeBoxCollider = true;
			tWidget.ResizeCollider();
		}

		public void Remove()
		{
			if (box != null) Destroy(box);
			Destroy(this);
		}
	}
}
