// Stand-in for the Unity engine: GameObject (components, activation, Find, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal Transform mTransform;
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true, mInScene, mKeep;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true) { foreach (Type t in components) AddComponent(t); }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			mInScene = inScene;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			if (inScene) Engine.sObjects.Add(this);
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy { get { return mActiveSelf && (mTransform.mParent == null || mTransform.mParent.mGameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		internal bool Running { get { return mInScene && !mDestroyed && activeInHierarchy; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value)
		{
			if (mActiveSelf == value) return;
			bool was = activeInHierarchy;
			mActiveSelf = value;
			if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (r.m_Type0 != null && GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			return c;
		}
		internal void Attach(Component c)
		{
			c.mGameObject = this;
			mComponents.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mInScene)
			{
				Engine.sBehaviours.Add(mb);
				if (Running) Engine.Enable(mb);
			}
		}

		public T GetComponent<T>() { Component c = GetComponent(typeof(T)); return c is T ? (T)(object)c : default(T); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in mComponents) if (!c.mDestroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in mComponents) if (!c.mDestroyed && c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>() { List<T> l = new List<T>(); Collect(l, false, false); return l.ToArray(); }
		public Component[] GetComponents(Type type) { List<Component> l = new List<Component>(); Collect(type, l, false, false); return l.ToArray(); }
		public T GetComponentInChildren<T>() { T[] a = GetComponentsInChildren<T>(false); return a.Length > 0 ? a[0] : default(T); }
		public Component GetComponentInChildren(Type type) { Component[] a = GetComponentsInChildren(type, false); return a.Length > 0 ? a[0] : null; }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { List<T> l = new List<T>(); Collect(l, true, includeInactive); return l.ToArray(); }
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { List<Component> l = new List<Component>(); Collect(type, l, true, includeInactive); return l.ToArray(); }
		public T GetComponentInParent<T>()
		{
			for (Transform t = mTransform; t != null; t = t.mParent)
			{
				if (!t.mGameObject.activeInHierarchy) continue;
				T c = t.mGameObject.GetComponent<T>();
				if (c != null && !c.Equals(null)) return c;
			}
			return default(T);
		}
		void Collect<T>(List<T> l, bool deep, bool inactive)
		{
			if (!inactive && deep && !activeInHierarchy) return;
			foreach (Component c in mComponents) if (!c.mDestroyed && c is T) l.Add((T)(object)c);
			if (deep) foreach (Transform t in mTransform.mChildren.ToArray()) t.mGameObject.Collect(l, true, inactive);
		}
		void Collect(Type type, List<Component> l, bool deep, bool inactive)
		{
			if (!inactive && deep && !activeInHierarchy) return;
			foreach (Component c in mComponents) if (!c.mDestroyed && type.IsInstanceOfType(c)) l.Add(c);
			if (deep) foreach (Transform t in mTransform.mChildren.ToArray()) t.mGameObject.Collect(type, l, true, inactive);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.SendTo(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool any = Engine.SendTo(this, methodName, parameter);
			foreach (Transform t in mTransform.mChildren.ToArray()) { t.mGameObject.BroadcastMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver); any = true; }
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		// "a" finds any active object so named; "a/b/c" (or "/a/b/c") goes down from a root.
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool path = name.IndexOf('/') >= 0;
			string p = name.TrimStart('/');
			int cut = p.IndexOf('/');
			string first = cut < 0 ? p : p.Substring(0, cut);
			foreach (GameObject go in Engine.sObjects.ToArray())
			{
				if (go.mDestroyed || go.name != first || (path && go.mTransform.mParent != null)) continue;
				if (cut < 0) { if (go.activeInHierarchy) return go; continue; }
				Transform t = go.mTransform.Find(p.Substring(cut + 1));
				if (t != null && t.mGameObject.activeInHierarchy) return t.mGameObject;
			}
			return null;
		}

		internal override Object CloneObject(Dictionary<Object, Object> map) { return Engine.CloneHierarchy(this)[this]; }
	}
}
