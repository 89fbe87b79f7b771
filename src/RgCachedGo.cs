using UnityEngine;

// This singleton provides resource caching on GameObject as font, effect, particle, etc...
namespace com.rg.VeldeTor {
	/// <summary>
	/// Rg cached go.
	/// </summary>
	public class RgCachedGo {
		/// <summary>
		/// The cache.
		/// </summary>
		public class Cache {
			public GameObject go;
			public Transform tf;

			private Transform mParentTf;

			public bool free = true;
			string mName = string.Empty;

			private Cache() {}

// START create Cache function
			public static Cache Create (Transform _parent, string _name) {
				Cache tCache = new Cache();
				tCache.mParentTf	= _parent;
				tCache.mName		= _name;

				tCache.Init();

				return tCache;
			}
			private void Init () {
				Reset();
			}
			// END create Cache function
			/// <summary>
			/// Clear this instance.
			/// </summary>
			public void Clear() {
				// clear children
				tf.DetachChildren();

				Component[] tList = go.GetComponents(typeof(Component));
				int tLen = tList.Length;
				UtilG.Log("CLEAR tLen = " + (tLen-1));
				for (int i = 0; i < tLen; i++) {
					if (tList[i] is Transform) continue;
					UtilG.Log("tList[i] = " + tList[i]);
					GameObject.DestroyImmediate(tList[i]);
				}

				Reset();
			}
			/// <summary>
			/// Reset this instance.
			/// </summary>
			public void Reset() {
				if (go == null) {
					go 	= new GameObject();
					tf	= go.transform;
				}

				tf.parent			= mParentTf;
				tf.localScale		= Vector3.one;
				tf.localPosition	= Vector3.zero;
				tf.localRotation	= Quaternion.identity;

				go.name				= mName;
				go.SetActive(false);

				free				= true;
			}
		}

		/// <summary>
		/// Number of cached objects.
		/// </summary>
		private const int CACHED_LEN = 100;

		Transform mParentTf;
		Cache[] mCachedArr = new Cache[CACHED_LEN];

		private RgCachedGo (){}

		private static RgCachedGo mInstance = null;
		public static RgCachedGo instance {
			get {
				if (mInstance == null) {
					mInstance = new RgCachedGo ();
				}
				return mInstance;
			}
		}

		public void Init () {
			mParentTf = new GameObject("CACHED").transform;
			mParentTf.parent = UI.instance.tf;
			for (int i = 0; i < CACHED_LEN; i++) {
				mCachedArr[i] = Cache.Create(mParentTf, "Cache" + i);
			}
		}

		public GameObject Get () {
			for (int i = 0; i < CACHED_LEN; i++) {
				Cache tCached = mCachedArr[i];
				if (tCached.go == null) tCached.Reset();
				if (tCached.free) {
					tCached.free = false;
					tCached.go.SetActive(true);

					return tCached.go;
				}
			}

			return new GameObject();
		}
		/// <summary>
		/// Back the specified _go.
		/// </summary>
		/// <param name="_go">_go.</param>
		public void Back (GameObject _go) {
			if (_go == null) return;
			for (int i = 0; i < CACHED_LEN; i++) {
				Cache tCached = mCachedArr[i];
				if (tCached.go != null && tCached.go == _go) {
					tCached.Clear();

					return;
				}
			}

			GameObject.Destroy(_go);
		}
	}
}
