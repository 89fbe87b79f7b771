// Stand-in for the Unity engine: WWW (HTTP GET to StandIn.ServerAddress, file:// and jar:file:// reads) and Caching.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		static readonly List<WWW> sPending = new List<WWW>();
		readonly string mUrl;
		readonly ManualResetEvent mEvent = new ManualResetEvent(false);
		byte[] mBytes = new byte[0];
		string mError;
		volatile bool mDone;
		AssetBundle mBundle;

		public WWW(string url)
		{
			mUrl = url;
			lock (sPending) sPending.Add(this);
			ThreadPool.QueueUserWorkItem(_ => Fetch());
		}

		public string url { get { return mUrl; } }
		public bool isDone { get { return mDone; } }
		public float progress { get { return mDone ? 1f : 0f; } }
		public string error { get { return mDone ? mError : null; } }
		public byte[] bytes { get { return mDone ? mBytes : new byte[0]; } }
		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}
		public Texture2D texture { get { return new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(LocalName()) }; } }
		public AssetBundle assetBundle { get { return mBundle ?? (mBundle = new AssetBundle(bytes, Path.GetFileNameWithoutExtension(LocalName()))); } }
		public ThreadPriority threadPriority { get; set; }
		public void Dispose() { }

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString((s ?? "").Replace('+', ' ')); }

		string LocalName() { string u = mUrl; int q = u.IndexOf('?'); return q >= 0 ? u.Substring(0, q) : u; }

		// The frame loop waits at the start of each frame for the requests made before it: each request takes one frame.
		internal static void WaitPending()
		{
			WWW[] list;
			lock (sPending) { list = sPending.ToArray(); sPending.Clear(); }
			foreach (WWW w in list) w.mEvent.WaitOne(60000);
		}

		void Fetch()
		{
			try
			{
				string u = LocalName();
				if (mUrl.StartsWith("jar:file://"))
				{
					int i = u.IndexOf("!/assets");
					mBytes = ReadFile(i < 0 ? u.Substring(11) : StandIn.StreamingAssetsPath + u.Substring(i + 8));
				}
				else if (mUrl.StartsWith("file://")) mBytes = ReadFile(Uri.UnescapeDataString(u.Substring(7)));
				else
				{
					int s = mUrl.IndexOf("://");
					if (s < 0) throw new WebException("Unsupported URL");
					int p = mUrl.IndexOf('/', s + 3);
					string target = "http://" + StandIn.ServerAddress + (p < 0 ? "/" : mUrl.Substring(p));
					HttpWebRequest req = (HttpWebRequest)WebRequest.Create(target);
					req.Proxy = null;
					req.Timeout = req.ReadWriteTimeout = 30000;
					try
					{
						using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse()) mBytes = ReadAll(resp.GetResponseStream());
					}
					catch (WebException e)
					{
						HttpWebResponse r = e.Response as HttpWebResponse;
						if (r == null) throw;
						mError = (int)r.StatusCode + " " + r.StatusDescription;
						r.Close();
					}
				}
			}
			catch (Exception e) { mError = e.Message; mBytes = new byte[0]; }
			mDone = true;
			mEvent.Set();
		}

		static byte[] ReadFile(string path)
		{
			if (!File.Exists(path)) throw new IOException("Couldn't open file " + path);
			return File.ReadAllBytes(path);
		}
		static byte[] ReadAll(Stream s)
		{
			using (MemoryStream m = new MemoryStream()) { s.CopyTo(m); return m.ToArray(); }
		}
	}

	public sealed class Caching
	{
		public static bool ready { get { return true; } }
		public static bool IsVersionCached(string url, int version) { return false; }
	}
}
