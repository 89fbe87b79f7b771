// Stand-in for the NGUI UI kit: EventDelegate (callback lists such as onFinished, onSubmit, onChange).
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;
	public bool oneShot;

	public EventDelegate(Callback _call) { mCallback = _call; }

	public bool Execute()
	{
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	// Runs every delegate of the list; one-shot ones are removed after running. The list may change while running.
	public static void Execute(List<EventDelegate> _list)
	{
		if (_list == null) return;
		for (int i = 0; i < _list.Count; )
		{
			EventDelegate d = _list[i];
			if (d != null) d.Execute();
			if (i >= _list.Count) break;
			if (_list[i] != d) continue;
			if (d != null && d.oneShot) { _list.RemoveAt(i); continue; }
			i++;
		}
	}

	public static EventDelegate Set(List<EventDelegate> _list, Callback _call)
	{
		if (_list == null) return null;
		EventDelegate d = new EventDelegate(_call);
		_list.Clear();
		_list.Add(d);
		return d;
	}

	public static EventDelegate Add(List<EventDelegate> _list, Callback _call) { return Add(_list, _call, false); }

	public static EventDelegate Add(List<EventDelegate> _list, Callback _call, bool _oneShot)
	{
		if (_list == null) return null;
		foreach (EventDelegate d in _list)
			if (d != null && d.mCallback == _call) return d;
		EventDelegate tNew = new EventDelegate(_call) { oneShot = _oneShot };
		_list.Add(tNew);
		return tNew;
	}
}
