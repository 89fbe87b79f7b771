/*
 * Springs a stored vector toward its target each frame, calling onUpdate every frame and
 * onFinished once the remaining squared distance falls within a threshold, then disabling itself.
 * Begin reuses or adds the component, installs data and callbacks, and resets the threshold only
 * when the component was disabled.
 */
using UnityEngine;

namespace com.rg.VeldeTor {
public class ESpring : MonoBehaviour {
    public class Data {
        public Vector3 from = Vector3.zero;
        public Vector3 to = Vector3.zero;
        Data() {
        }

        public static Data Create(Vector3 _from, Vector3 _to) {
            return new Data() {
                from = _from,
                to = _to
            };
        }
    }
    static public ESpring current;
    public float strength = 10f;
    public bool ignoreTimeScale = false;
    public bool updateScrollView = false;
    public MDele.MCallback onFinished;
    public MDele.MCallback onUpdate;
    public Data data;
    Transform mTrans;
    float mThreshold;
    void Start () {
		mTrans = transform;
    }
    void Update () {
		float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;

        // The threshold is fixed on the first frame at 0.001 of the starting squared gap, e.g. a
        // 10-unit gap gives 100 * 0.001 = 0.1, so the tween ends within about 0.32 units.
        if (mThreshold == 0f)
            mThreshold = (data.to - data.from).sqrMagnitude * 0.001f;
        data.from = NGUIMath.SpringLerp(data.from, data.to, strength, delta);
        if (onUpdate != null) {
            onUpdate();
        }
        if (mThreshold >= (data.to - data.from).sqrMagnitude)
		{
            data.from = data.to;
			NotifyListeners();
			enabled = false;
		}
	}

	void NotifyListeners ()
	{
		// current refers to this component only while onFinished runs, so listeners can read it.
		current = this;
        if (onFinished != null) onFinished();
		current = null;
	}
    static public ESpring Begin(GameObject _go, Data _data, float _strength, MDele.MCallback _update, MDele.MCallback _callback) {
        ESpring sp = _go.GetComponent<ESpring>();
        if (sp == null) sp = _go.AddComponent<ESpring>();
        sp.data = _data;
        sp.strength = _strength;
        sp.onFinished = _callback;
        sp.onUpdate = _update;
        if (!sp.enabled) {
            sp.mThreshold = 0f;
            sp.enabled = true;
        }
        return sp;
    }
}
}
