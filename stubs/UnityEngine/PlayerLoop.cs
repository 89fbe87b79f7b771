// Stand-in for the Unity engine: the player loop, the live-object registry, messages, coroutines, Time, StandIn settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class StandIn
	{
		static readonly string sBase = Path.Combine(Path.GetTempPath(), "unity-standin");
		public static string ServerAddress = "127.0.0.1:8700";
		public static string PersistentDataPath = Path.Combine(sBase, "persistent");
		public static string DataPath = Path.Combine(sBase, "data");
		public static string StreamingAssetsPath = Path.Combine(sBase, "streaming");
		// Scenes are not rebuilt: the start may hook here to rebuild a level after Application.LoadLevel.
		public static Action<string> LevelLoaded;
		// The start's key press and screen tap: Input answers them during the next frame, then they are cleared.
		public static KeyCode KeyDown = KeyCode.None;
		public static bool MouseDown;
	}

	public static class PlayerLoop
	{
		public static bool QuitRequested { get; internal set; }

		public static void Step() { Engine.Step(); }

		public static int Run(int maxFrames = -1, bool realTime = false)
		{
			int n = 0;
			Stopwatch sw = Stopwatch.StartNew();
			while (!QuitRequested && (maxFrames < 0 || n < maxFrames))
			{
				Step();
				n++;
				if (realTime)
				{
					int wait = (int)(n * 1000.0 / Time.FrameRate - sw.ElapsedMilliseconds);
					if (wait > 0) Thread.Sleep(wait);
				}
			}
			return n;
		}

		public static void Reset()
		{
			foreach (GameObject go in Engine.sObjects.ToArray()) if (!go.mDestroyed && go.mTransform.mParent == null) Engine.DestroyNow(go);
			Engine.sObjects.Clear(); Engine.sBehaviours.Clear(); Engine.sCoroutines.Clear(); Engine.sInvokes.Clear();
			Engine.sDestroy.Clear(); Engine.sAsync.Clear();
			Resources.Clear();
			PlayerPrefs.Clear();
			Time.Reset();
			Application.Reset();
			QuitRequested = false;
		}
	}

	public static class Time
	{
		static float sTime, sDelta, sUnscaledDelta, sReal, sFixedAccum, sLevelStart;
		static int sFrame;
		internal static bool sInFixed;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get { return sTime; } }
		public static float deltaTime { get { return sInFixed ? fixedDeltaTime : sDelta; } }
		public static float unscaledDeltaTime { get { return sUnscaledDelta; } }
		public static float unscaledTime { get { return sReal; } }
		public static float realtimeSinceStartup { get { return sReal; } }
		public static float timeSinceLevelLoad { get { return sTime - sLevelStart; } }
		public static int frameCount { get { return sFrame; } }
		internal static float FrameRate { get { return Application.targetFrameRate > 0 ? Application.targetFrameRate : 30; } }
		internal static void Advance()
		{
			sFrame++;
			sUnscaledDelta = 1f / FrameRate;
			sDelta = sUnscaledDelta * timeScale;
			sReal += sUnscaledDelta;
			sTime += sDelta;
			sFixedAccum += sDelta;
		}
		internal static bool TakeFixedStep()
		{
			if (fixedDeltaTime <= 0f || sFixedAccum < fixedDeltaTime) return false;
			sFixedAccum -= fixedDeltaTime;
			return true;
		}
		internal static void LevelLoaded() { sLevelStart = sTime; }
		internal static void Reset() { sTime = sDelta = sUnscaledDelta = sReal = sFixedAccum = sLevelStart = 0f; sFrame = 0; timeScale = 1f; fixedDeltaTime = 0.02f; }
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> sObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		internal static readonly List<InvokeEntry> sInvokes = new List<InvokeEntry>();
		internal static readonly List<KeyValuePair<Object, float>> sDestroy = new List<KeyValuePair<Object, float>>();
		internal static readonly List<AsyncOperation> sAsync = new List<AsyncOperation>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> sMethods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		internal static readonly object NoArg = new object(), sNull = new object();

		internal class InvokeEntry { public MonoBehaviour mOwner; public string mName; public float mAt, mRate; }

		internal static void Step()
		{
			WWW.WaitPending();
			Time.Advance();
			foreach (MonoBehaviour mb in sBehaviours.ToArray())
				if (!mb.mStarted && mb.mAwoken && mb.mEnabled && mb.mGameObject.Running) { mb.mStarted = true; Message(mb, "Start"); }
			for (int i = 0; i < 5 && Time.TakeFixedStep(); i++)
			{
				Time.sInFixed = true;
				Phase("FixedUpdate");
				RunCoroutines(2);
				Time.sInFixed = false;
			}
			Phase("Update");
			foreach (InvokeEntry e in sInvokes.ToArray())
			{
				if (!sInvokes.Contains(e)) continue;
				if (e.mOwner.mDestroyed) { sInvokes.Remove(e); continue; }
				if (Time.time < e.mAt) continue;
				if (e.mRate > 0f) e.mAt += e.mRate; else sInvokes.Remove(e);
				if (!Message(e.mOwner, e.mName)) Debug.LogError("Trying to Invoke method: " + e.mOwner.GetType().Name + "." + e.mName + " couldn't be called.");
			}
			RunCoroutines(0);
			Phase("LateUpdate");
			RunCoroutines(1);
			foreach (KeyValuePair<Object, float> d in sDestroy.ToArray())
				if (Time.time >= d.Value) { sDestroy.Remove(d); if (!d.Key.mDestroyed) DestroyNow(d.Key); }
			foreach (AsyncOperation op in sAsync.ToArray()) { op.Tick(); if (op.mDone) sAsync.Remove(op); }
			sObjects.RemoveAll(g => g.mDestroyed);
			sBehaviours.RemoveAll(b => b.mDestroyed);
			StandIn.KeyDown = KeyCode.None;
			StandIn.MouseDown = false;
		}

		static void Phase(string message)
		{
			foreach (MonoBehaviour mb in sBehaviours.ToArray())
				if (mb.mStarted && mb.mEnabled && !mb.mDestroyed && mb.mGameObject.Running) Message(mb, message);
		}

		// Message lookup by name on the behaviour's class and its bases, any visibility, as Unity does.
		internal static MethodInfo FindMethod(Type type, string name, int argc)
		{
			var key = new KeyValuePair<Type, string>(type, argc + name);
			MethodInfo found;
			if (sMethods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && (argc < 0 || m.GetParameters().Length == argc)) { found = m; break; }
			sMethods[key] = found;
			return found;
		}

		internal static bool Message(object mb, string name) { return Message(mb, name, NoArg); }
		internal static bool Message(object mb, string name, object arg)
		{
			// Engine messages and Invoke take no argument; SendMessage passes its value if the method has a parameter.
			MethodInfo m = null;
			if (arg != NoArg && arg != sNull) m = FindMethod(mb.GetType(), name, 1);
			if (m == null) m = FindMethod(mb.GetType(), name, 0);
			if (m == null && arg == sNull) m = FindMethod(mb.GetType(), name, 1);
			if (m == null) return false;
			object[] args = null;
			if (m.GetParameters().Length == 1)
			{
				Type pt = m.GetParameters()[0].ParameterType;
				object v = arg == NoArg || arg == sNull ? null : arg;
				if (v == null && pt.IsValueType) v = Activator.CreateInstance(pt);
				args = new object[] { v };
			}
			try
			{
				IEnumerator r = m.Invoke(mb, args) as IEnumerator;
				if (r != null && mb is MonoBehaviour) StartCoroutine((MonoBehaviour)mb, r, name);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return true;
		}

		internal static bool SendTo(GameObject go, string name, object arg)
		{
			if (!go.Running) return false;
			bool any = false;
			foreach (Component c in go.mComponents.ToArray())
				if (c is MonoBehaviour && !c.mDestroyed) any |= Message((MonoBehaviour)c, name, arg ?? sNull);
			return any;
		}

		internal static void Broadcast(string name)
		{
			foreach (MonoBehaviour mb in sBehaviours.ToArray()) if (!mb.mDestroyed && mb.mGameObject.Running) Message(mb, name);
		}

		internal static void Enable(MonoBehaviour mb)
		{
			if (!mb.mAwoken)
			{
				mb.mAwoken = true;
				Message(mb, "Awake");
				if (mb.mDestroyed || !mb.mGameObject.Running) return;
			}
			if (mb.mEnabled && !mb.mLive) { mb.mLive = true; Message(mb, "OnEnable"); }
		}

		internal static void Disable(MonoBehaviour mb)
		{
			if (!mb.mLive) return;
			mb.mLive = false;
			Message(mb, "OnDisable");
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (!go.mInScene || go.mDestroyed || go.activeInHierarchy != nowActive) return;
			foreach (Component c in go.mComponents.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.mDestroyed) continue;
				if (nowActive) Enable(mb);
				else { Disable(mb); StopCoroutines(mb, x => true); }
			}
			foreach (Transform t in go.mTransform.mChildren.ToArray())
				if (t.mGameObject.mActiveSelf) ActivationChanged(t.mGameObject, nowActive);
		}

		internal static void QueueDestroy(Object o, float t) { sDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

		internal static void DestroyNow(Object o)
		{
			if (o.mDestroyed) return;
			if (o is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			GameObject go = o as GameObject;
			if (go != null)
			{
				List<GameObject> all = new List<GameObject>();
				Gather(go, all);
				foreach (GameObject g in all) foreach (Component c in g.mComponents.ToArray()) if (c is MonoBehaviour) Disable((MonoBehaviour)c);
				foreach (GameObject g in all) foreach (Component c in g.mComponents.ToArray()) if (c is MonoBehaviour && ((MonoBehaviour)c).mAwoken) Message((MonoBehaviour)c, "OnDestroy");
				foreach (GameObject g in all)
				{
					foreach (Component c in g.mComponents) Forget(c);
					g.mDestroyed = true;
				}
				if (go.mTransform.mParent != null) go.mTransform.mParent.mChildren.Remove(go.mTransform);
				return;
			}
			Component comp = o as Component;
			if (comp != null)
			{
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null) { Disable(mb); if (mb.mAwoken) Message(mb, "OnDestroy"); }
				Forget(comp);
				if (comp.mGameObject != null) comp.mGameObject.mComponents.Remove(comp);
				return;
			}
			o.mDestroyed = true;
		}

		static void Forget(Component c)
		{
			c.mDestroyed = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			StopCoroutines(mb, x => true);
			sInvokes.RemoveAll(e => e.mOwner == (object)mb);
		}

		static void Gather(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform t in go.mTransform.mChildren) if (!t.mDestroyed) Gather(t.mGameObject, all);
		}

		// Instantiate: copies the GameObject hierarchy and the components' fields, remaps references inside the copy.
		internal static Dictionary<Object, Object> CloneHierarchy(GameObject src)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> made = new List<GameObject>();
			GameObject root = Copy(src, null, map, made);
			root.name = src.name + "(Clone)";
			root.mTransform.position = src.mTransform.position;
			root.mTransform.rotation = src.mTransform.rotation;
			foreach (KeyValuePair<Object, Object> kv in map) if (kv.Value is Component && !(kv.Value is Transform)) Object.Remap(kv.Value, map);
			foreach (GameObject g in made)
				if (g.Running) foreach (Component c in g.mComponents.ToArray()) if (c is MonoBehaviour && !c.mDestroyed) Enable((MonoBehaviour)c);
			return map;
		}

		static GameObject Copy(GameObject s, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject g = new GameObject(s.name, true);
			g.layer = s.layer; g.tag = s.tag; g.mActiveSelf = s.mActiveSelf;
			g.mTransform.CopyLocal(s.mTransform);
			if (parent != null) { g.mTransform.mParent = parent; parent.mChildren.Add(g.mTransform); }
			map[s] = g; map[s.mTransform] = g.mTransform;
			made.Add(g);
			foreach (Component c in s.mComponents)
			{
				if (c is Transform || c.mDestroyed) continue;
				Component n = (Component)c.CloneFields();
				n.mGameObject = g;
				MonoBehaviour mb = n as MonoBehaviour;
				if (mb != null) { mb.mAwoken = mb.mLive = mb.mStarted = false; sBehaviours.Add(mb); }
				g.mComponents.Add(n);
				map[c] = n;
			}
			foreach (Transform t in s.mTransform.mChildren.ToArray()) if (!t.mDestroyed) Copy(t.mGameObject, g.mTransform, map, made);
			return g;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			if (!mb.mGameObject.Running)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { mOwner = mb, mRoutine = routine, mMethod = method };
			co.mStack.Push(routine);
			sCoroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in sCoroutines) if (c.mOwner == (object)mb && which(c)) c.mDone = true;
		}

		static void Advance(Coroutine co)
		{
			while (co.mStack.Count > 0 && !co.mDone)
			{
				IEnumerator top = co.mStack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.mDone = true; return; }
				if (co.mDone) return;
				if (!moved) { co.mStack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { co.mStack.Push((IEnumerator)y); continue; }
				if (y is Coroutine && ((Coroutine)y).mDone) continue;
				co.mWait = y;
				co.mFrame = Time.frameCount;
				if (y is WaitForSeconds) co.mResumeAt = Time.time + ((WaitForSeconds)y).mSeconds;
				return;
			}
			co.mDone = true;
		}

		// phase 0: after Update, 1: end of frame, 2: after FixedUpdate.
		static bool Ready(Coroutine co, int phase)
		{
			object w = co.mWait;
			if (w is WaitForEndOfFrame) return phase == 1;
			if (w is WaitForFixedUpdate) return phase == 2 && Time.frameCount > co.mFrame;
			if (phase != 0 || Time.frameCount <= co.mFrame) return false;
			if (w is WaitForSeconds) return Time.time >= co.mResumeAt;
			if (w is Coroutine) return ((Coroutine)w).mDone;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return true;
		}

		static void RunCoroutines(int phase)
		{
			foreach (Coroutine co in sCoroutines.ToArray())
			{
				if (co.mDone) continue;
				if (co.mOwner.mDestroyed || !co.mOwner.mGameObject.Running) { co.mDone = true; continue; }
				if (Ready(co, phase)) Advance(co);
			}
			sCoroutines.RemoveAll(c => c.mDone);
		}

		internal static void LoadLevelNow(string name)
		{
			foreach (GameObject go in sObjects.ToArray())
				if (!go.mDestroyed && !go.mKeep && go.mTransform.mParent == null) DestroyNow(go);
			Time.LevelLoaded();
			Application.sLevelName = name;
			if (StandIn.LevelLoaded != null) StandIn.LevelLoaded(name);
		}
	}
}
