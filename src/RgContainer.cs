using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// A view that holds other views (base of UMain and of every window). Besides its children it
	// keeps the delays and updates registered on it, which run on game time while its
	// GameObject lives.
	public class RgContainer : RgView
	{
		public List<RgView> mChidrenList = new List<RgView>();
		List<Entry> mEntryList = new List<Entry>();

		class Entry
		{
			public MDele.MCallback callback;
			public MDele.MCallbackParams callbackParams;
			public object[] param;
			public float time;			// delay left, or interval of a timed update
			public float elapsed;
			public int frames = -1;		// frames left for a frame delay
			public bool repeat;			// update (every frame) or timed update
			public bool dead;
		}

		public UIPanel uiPanel { get { return go != null ? go.GetComponent<UIPanel>() : null; } }

		public UIPanel SetPanel(bool _static = false)
		{
			UIPanel tPanel = go.GetComponent<UIPanel>();
			if (tPanel == null) tPanel = go.AddComponent<UIPanel>();
			tPanel.widgetsAreStatic = _static;
			return tPanel;
		}

		public override void SetWHScale(float _scale)
		{
			SetScale(_scale);
		}

		// ------------------------------------------------ children made from here

		public RgContainer CreateContainer(string _name = "", float _x = 0, float _y = 0, int _depth = 0)
		{
			return RgCreator.CreateContainer(this, _name, _x, _y, _depth);
		}

		public RgSprite CreateSprite(string _path, string _name, float _x, float _y, int _depth = 0, UIWidget.Pivot _align = UIWidget.Pivot.Center, float _z = 0)
		{
			return RgCreator.CreateSprite(this, _path, _name, _x, _y, _depth, _align, _z);
		}

		public RgLabel CreateText(string _text, float _x, float _y, int _depth = 0, int _fontSize = 25, UIWidget.Pivot _align = UIWidget.Pivot.Center, float _z = 0, uint _color = 0xFAECBBFFu)
		{
			return RgCreator.CreateText(this, _text, _x, _y, _depth, _fontSize, _align, _z, _color);
		}

		public RgInput CreateInput(string _name, float _x, float _y, int _depth = 0, float _w = 25f, float _h = 25f)
		{
			return RgCreator.CreateInput(this, _name, _x, _y, _depth, _w, _h);
		}

		public RgSprite CreateCoverLayer(uint _color = 255u)
		{
			return UtilUI.CreateCoverLayer(this, _color);
		}

		public void SetWinNewEffect2(MDele.MCallback _callback)
		{
			UtilUI.SetWinNewEffect2(this, _callback);
		}

		public void SetWinNewEffect3(MDele.MCallback _callback)
		{
			UtilUI.SetWinNewEffect3(this, _callback);
		}

		// ------------------------------------------------ delays and updates

		// Runs _callback once, _delay seconds of game time from now.
		public void RegisterDelay(MDele.MCallback _callback, float _delay)
		{
			Add(new Entry { callback = _callback, time = _delay });
		}

		// Runs _callback once with the values after _delay (one object[] stands for all of them,
		// as with params); at least one value, so that a parameterless delegate picks the
		// overload above.
		public void RegisterDelay(MDele.MCallbackParams _callback, float _delay, object _first, params object[] _more)
		{
			Add(new Entry { callbackParams = _callback, param = Params(_first, _more), time = _delay });
		}

		// Runs _callback once, _frames frames from now.
		public void RegisterFrameDelay(MDele.MCallback _callback, int _frames)
		{
			Add(new Entry { callback = _callback, frames = Mathf.Max(1, _frames) });
		}

		public void RegisterFrameDelay(MDele.MCallbackParams _callback, int _frames, object _first, params object[] _more)
		{
			Add(new Entry { callbackParams = _callback, param = Params(_first, _more), frames = Mathf.Max(1, _frames) });
		}

		static object[] Params(object _first, object[] _more)
		{
			if (_more.Length == 0 && _first is object[]) return (object[])_first;
			object[] tAll = new object[_more.Length + 1];
			tAll[0] = _first;
			_more.CopyTo(tAll, 1);
			return tAll;
		}

		// Runs _callback every _interval seconds; _now runs it once at once too.
		public void RegisterTimedUpdate(MDele.MCallback _callback, float _interval = 1f, bool _now = false)
		{
			Entry tEntry = new Entry { callback = _callback, time = _interval, repeat = true };
			Add(tEntry);
			if (_now && _callback != null) _callback();
		}

		public void UnRegisterTimedUpdate(MDele.MCallback _callback) { Remove(_callback, true); }

		// Runs _callback every frame.
		public void RegisterUpdate(MDele.MCallback _callback)
		{
			Add(new Entry { callback = _callback, time = 0f, repeat = true });
		}

		public void UnRegisterUpdate(MDele.MCallback _callback) { Remove(_callback, true); }

		// Drops every delay and update registered here.
		public void RemoveMono()
		{
			foreach (Entry e in mEntryList) e.dead = true;
			mEntryList.Clear();
		}

		void Add(Entry _entry)
		{
			if (go == null || (_entry.callback == null && _entry.callbackParams == null)) return;
			mEntryList.Add(_entry);
			SetTicker(Tick);
		}

		void Remove(MDele.MCallback _callback, bool _repeat)
		{
			for (int i = mEntryList.Count - 1; i >= 0; i--)
			{
				Entry e = mEntryList[i];
				if (e.repeat == _repeat && e.callback == _callback)
				{
					e.dead = true;
					mEntryList.RemoveAt(i);
				}
			}
		}

		void Tick()
		{
			if (mEntryList.Count == 0) return;
			float tDelta = Time.deltaTime;
			Entry[] tEntries = mEntryList.ToArray();
			foreach (Entry e in tEntries)
			{
				if (e.dead || go == null) continue;
				if (e.repeat)
				{
					if (e.time <= 0f) { e.callback(); continue; }
					e.elapsed += tDelta;
					while (e.elapsed >= e.time && !e.dead && go != null)
					{
						e.elapsed -= e.time;
						e.callback();
					}
					continue;
				}
				bool tDue;
				if (e.frames >= 0) tDue = --e.frames <= 0;
				else { e.elapsed += tDelta; tDue = e.elapsed >= e.time; }
				if (!tDue) continue;
				e.dead = true;
				mEntryList.Remove(e);
				if (e.callback != null) e.callback(); else e.callbackParams(e.param);
			}
		}

		// ------------------------------------------------ end of life

		public void Dispose()
		{
			OnDestory();
		}

		protected internal override void OnDestory()
		{
			RemoveMono();
			base.OnDestory();
		}
	}
}
