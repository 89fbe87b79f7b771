// Stand-in for the Unity engine: Resources and AssetBundle; missing art gives blank placeholders named after the path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Resources
	{
		static readonly Dictionary<string, Object> sCache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			if (type == typeof(Object)) type = typeof(GameObject);
			string key = path + "|" + type.FullName;
			Object o;
			if (sCache.TryGetValue(key, out o) && o) return o;
			o = Placeholder(path, type);
			if (o != null) sCache[key] = o;
			return o;
		}
		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
		public static ResourceRequest LoadAsync(string path, Type type)
		{
			ResourceRequest r = new ResourceRequest { mAsset = Load(path, type) };
			Engine.sAsync.Add(r);
			return r;
		}
		public static Object LoadAssetAtPath(string assetPath, Type type) { return Load(assetPath, type); }
		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (KeyValuePair<string, Object> kv in new List<KeyValuePair<string, Object>>(sCache))
				if (ReferenceEquals(kv.Value, assetToUnload)) sCache.Remove(kv.Key);
		}
		public static AsyncOperation UnloadUnusedAssets() { AsyncOperation op = new AsyncOperation(); Engine.sAsync.Add(op); return op; }
		internal static void Clear() { sCache.Clear(); }

		// A GameObject asked for is a template outside the scene: Instantiate copies it into the scene.
		internal static Object Placeholder(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(Object) || type == typeof(GameObject))
			{
				GameObject g = new GameObject(name, false);
				if (path.StartsWith("Model/")) g.AddComponent<Animator>();   // an animated model prefab
				return g;
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject g = new GameObject(name, false);
				return type == typeof(Transform) ? g.transform : g.AddComponent(type);
			}
			if (type == typeof(RuntimeAnimatorController)) type = typeof(AnimatorOverrideController);
			if (type == typeof(Texture)) type = typeof(Texture2D);
			if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type)) return null;
			Object o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object mAsset;
		public Object asset { get { return mAsset; } }
	}

	// A downloaded bundle holds its raw bytes as one TextAsset; other loads give placeholders.
	public sealed class AssetBundle : Object
	{
		readonly byte[] mBytes;
		internal AssetBundle(byte[] bytes, string name) { mBytes = bytes ?? new byte[0]; this.name = name; }
		public Object mainAsset { get { return LoadAll()[0]; } }
		public Object Load(string name) { return Load(name, typeof(Object)); }
		public Object Load(string name, Type type)
		{
			if (type == typeof(TextAsset)) return new TextAsset(mBytes) { name = name };
			return Resources.Placeholder(name, type ?? typeof(Object));
		}
		public Object[] LoadAll() { return new Object[] { new TextAsset(mBytes) { name = name } }; }
		public Object[] LoadAll(Type type) { return type.IsAssignableFrom(typeof(TextAsset)) ? LoadAll() : new Object[0]; }
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}
