// Stand-in for the NGUI UI kit: UICamera (keeps its settings; Notify delivers an event message to a GameObject).
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum EventType { World_3D, UI_3D, World_2D, UI_2D }

	public static List<UICamera> list = new List<UICamera>();
	public static Vector3 lastWorldPosition = Vector3.zero;
	static int mNotifying;

	public EventType eventType = EventType.UI_3D;
	public LayerMask eventReceiverMask = -1;
	public bool eventsGoToColliders;
	public bool allowMultiTouch = true;
	public float mouseDragThreshold = 4f, mouseClickThreshold = 10f, touchDragThreshold = 40f, touchClickThreshold = 40f;

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	void Awake() { list.Add(this); }
	void OnDestroy() { list.Remove(this); }

	// Sends the message (e.g. "OnClick", "OnPress" with true/false) to the object if it is active, as a touch would.
	public static void Notify(GameObject _go, string _funcName, object _obj)
	{
		if (_go == null || !_go.activeInHierarchy || mNotifying > 10) return;
		mNotifying++;
		try { _go.SendMessage(_funcName, _obj, SendMessageOptions.DontRequireReceiver); }
		finally { mNotifying--; }
	}
}
