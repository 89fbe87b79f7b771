using System;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// Base of the game's UI views: holds its GameObject (go/tf), its NGUI widget when it has one,
	// and the position, scale, depth, colour, alpha, event and tween helpers the screens use.
	// Views are made with new (see RgCreator): the GameObject is created here, and one shared
	// Ticker object drives what needs frames.
	public class RgView : MonoBehaviour
	{
		public GameObject go;
		public Transform tf;
		protected RgContainer mParent;
		protected UIWidget mWidget;
		protected int mDepth;
		protected bool mSizeSet;
		bool mLisScale, mLisSound;

		public RgView()
		{
			go = new GameObject(GetType().Name);
			tf = go.transform;
		}

		public RgContainer parent { get { return mParent; } }

		public bool active
		{
			get { return go != null && go.activeSelf; }
			set { if (go != null) go.SetActive(value); }
		}

		public float X { get { return tf.localPosition.x; } set { Vector3 p = tf.localPosition; p.x = value; tf.localPosition = p; } }
		public float Y { get { return tf.localPosition.y; } set { Vector3 p = tf.localPosition; p.y = value; tf.localPosition = p; } }
		public float Z { get { return tf.localPosition.z; } set { Vector3 p = tf.localPosition; p.z = value; tf.localPosition = p; } }
		public float RX { get { return tf.localEulerAngles.x; } set { Vector3 r = tf.localEulerAngles; r.x = value; tf.localEulerAngles = r; } }
		public float RY { get { return tf.localEulerAngles.y; } set { Vector3 r = tf.localEulerAngles; r.y = value; tf.localEulerAngles = r; } }
		public float RZ { get { return tf.localEulerAngles.z; } set { Vector3 r = tf.localEulerAngles; r.z = value; tf.localEulerAngles = r; } }
		public float SX { get { return tf.localScale.x; } set { Vector3 s = tf.localScale; s.x = value; tf.localScale = s; } }

		public virtual int Depth
		{
			get { return mWidget != null ? mWidget.depth : mDepth; }
			set { mDepth = value; if (mWidget != null) mWidget.depth = value; }
		}

		public virtual float Width
		{
			get { return mWidget != null ? mWidget.width : 0f; }
			set { if (mWidget != null) { mWidget.width = Mathf.RoundToInt(value); mSizeSet = true; } }
		}

		public virtual float Height
		{
			get { return mWidget != null ? mWidget.height : 0f; }
			set { if (mWidget != null) { mWidget.height = Mathf.RoundToInt(value); mSizeSet = true; } }
		}

		public virtual void Show(string _path, string _name)
		{
			go.name = string.IsNullOrEmpty(_name) ? GetType().Name : _name;
		}

		public void SetParent(RgContainer _parent)
		{
			if (mParent != null) mParent.mChidrenList.Remove(this);
			mParent = _parent;
			if (_parent == null) return;
			_parent.mChidrenList.Add(this);
			Attach(_parent.tf);
		}

		public void SetParent(Transform _parent)
		{
			if (mParent != null) mParent.mChidrenList.Remove(this);
			mParent = null;
			Attach(_parent);
		}

		void Attach(Transform _parent)
		{
			Vector3 tPos = tf.localPosition, tScale = tf.localScale;
			Quaternion tRot = tf.localRotation;
			tf.parent = _parent;
			tf.localPosition = tPos;
			tf.localRotation = tRot;
			tf.localScale = tScale;
			if (_parent != null) go.layer = _parent.gameObject.layer;
		}

		public void SetAlign(UIWidget.Pivot _pivot)
		{
			if (mWidget != null) mWidget.pivot = _pivot;
		}

		public void SetPos(float _x, float _y) { SetPos(_x, _y, tf.localPosition.z); }
		public void SetPos(float _x, float _y, float _z) { tf.localPosition = new Vector3(_x, _y, _z); }

		public void SetPos(Vector3 _pos, bool _world = false)
		{
			if (_world) tf.position = _pos; else tf.localPosition = _pos;
		}

		public Vector3 GetPos() { return tf.localPosition; }
		public Quaternion GetRot() { return tf.localRotation; }

		public void SetRot(Quaternion _rot, bool _world = false)
		{
			if (_world) tf.rotation = _rot; else tf.localRotation = _rot;
		}

		public void SetScale(float _scale) { tf.localScale = new Vector3(_scale, _scale, _scale); }
		public void SetScale(Vector3 _scale) { tf.localScale = _scale; }

		public void SetWH(float _w, float _h)
		{
			Width = _w;
			Height = _h;
		}

		public virtual void SetWHScale(float _scale)
		{
			SetWH(Width * _scale, Height * _scale);
		}

		public void SetColor(uint _rgba) { SetColor(ToColor(_rgba)); }
		public void SetColor(int _rgba) { SetColor(ToColor((uint)_rgba)); }

		public virtual void SetColor(Color _color)
		{
			if (mWidget != null) mWidget.color = _color;
		}

		public static Color ToColor(uint _rgba)
		{
			return new Color(((_rgba >> 24) & 0xFF) / 255f, ((_rgba >> 16) & 0xFF) / 255f, ((_rgba >> 8) & 0xFF) / 255f, (_rgba & 0xFF) / 255f);
		}

		public void SetAlpha(float _alpha)
		{
			if (mWidget != null) { mWidget.alpha = _alpha; return; }
			UIPanel tPanel = go.GetComponent<UIPanel>();
			if (tPanel != null) { tPanel.alpha = _alpha; return; }
			foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) w.alpha = _alpha;
		}

		// The widget's listener. _scaleEffect shrinks _scaleTarget (or this view) while pressed;
		// _sound plays the click sound.
		public UIEventListener GetEventLis(bool _scaleEffect = true, bool _sound = true, RgContainer _scaleTarget = null)
		{
			GetCollider();
			UIEventListener tLis = UIEventListener.Get(go);
			if (_scaleEffect && !mLisScale)
			{
				mLisScale = true;
				Transform tTarget = _scaleTarget != null ? _scaleTarget.tf : tf;
				Vector3 tScale = Vector3.one;
				bool tDown = false;
				tLis.onPress += (GameObject _go, bool _pressed) => {
					if (tTarget == null || _pressed == tDown) return;
					tDown = _pressed;
					if (_pressed) tScale = tTarget.localScale;
					tTarget.localScale = _pressed ? tScale * 0.9f : tScale;
				};
			}
			if (_sound && !mLisSound)
			{
				mLisSound = true;
				tLis.onClick += (GameObject _go) => {
					if (Sound.instance != null) Sound.instance.Play(Cf.SOUND_SOUND_DIR_INT + "UIPage");
				};
			}
			return tLis;
		}

		// The view that owns _go (made touchable by GetEventLis or GetCollider).
		public static RgView GetListener(GameObject _go)
		{
			UICollider tColl = _go.GetComponent<UICollider>();
			return tColl != null ? tColl.view : null;
		}

		// The value kept on the view's listener for its handlers.
		public object parameter
		{
			get { return UIEventListener.Get(go).parameter; }
			set { UIEventListener.Get(go).parameter = value; }
		}

		public UICollider GetCollider()
		{
			UICollider tColl = go.GetComponent<UICollider>();
			if (tColl == null) tColl = go.AddComponent<UICollider>();
			tColl.view = this;
			tColl.Fit();
			return tColl;
		}

		public void RemoveCollider()
		{
			UICollider tColl = go.GetComponent<UICollider>();
			if (tColl != null) tColl.Remove();
		}

		public UIDragScrollView SetDragScroll(Transform _scrollTf, UIScrollView.Movement _movement = UIScrollView.Movement.Vertical, float _momentum = 35f, UIScrollView.DragEffect _effect = UIScrollView.DragEffect.MomentumAndSpring, UIScrollBar _bar = null)
		{
			UIScrollView tView = _scrollTf.GetComponent<UIScrollView>();
			if (tView == null) tView = _scrollTf.gameObject.AddComponent<UIScrollView>();
			tView.movement = _movement;
			tView.dragEffect = _effect;
			tView.momentumAmount = _momentum;
			if (_bar != null)
			{
				if (_movement == UIScrollView.Movement.Horizontal) tView.horizontalScrollBar = _bar;
				else tView.verticalScrollBar = _bar;
			}
			GetCollider();
			UIDragScrollView tDrag = go.GetComponent<UIDragScrollView>();
			if (tDrag == null) tDrag = go.AddComponent<UIDragScrollView>();
			tDrag.scrollView = tView;
			return tDrag;
		}

		public void SetDragY()
		{
			UIScrollView tView = go.GetComponentInParent<UIScrollView>();
			if (tView != null) SetDragScroll(tView.transform, UIScrollView.Movement.Vertical);
		}

		// Moves the view by the screen's extra width/height towards the given side.
		public void RegulateAdapter(UIWidget.Pivot _side)
		{
			float tW = Cf.screenToAppOffsetWidth, tH = Cf.screenToAppOffsetHeight;
			switch (_side)
			{
				case UIWidget.Pivot.TopLeft: X -= tW; Y += tH; break;
				case UIWidget.Pivot.Top: Y += tH; break;
				case UIWidget.Pivot.TopRight: X += tW; Y += tH; break;
				case UIWidget.Pivot.Left: X -= tW; break;
				case UIWidget.Pivot.Right: X += tW; break;
				case UIWidget.Pivot.BottomLeft: X -= tW; Y -= tH; break;
				case UIWidget.Pivot.Bottom: Y -= tH; break;
				case UIWidget.Pivot.BottomRight: X += tW; Y -= tH; break;
			}
		}

		public void ScalePingPangOnce(float _scale, float _timeStart, float _timeEnd, float _scaleEnd = 1f)
		{
			UtilUI.ScalePingPangOnce(this, _scale, _timeStart, _timeEnd, _scaleEnd);
		}

		// ------------------------------------------------ tweens

		public static void SetTweenMethod(UITweener _tween, UITweener.Method _method = UITweener.Method.EaseInOut)
		{
			if (_tween != null) _tween.method = _method;
		}

		static T Styled<T>(T _tween, UITweener.Style _style) where T : UITweener
		{
			_tween.style = _style;
			return _tween;
		}

		public TweenPosition SetTweenPos(float _x, float _y, float _duration, UITweener.Style _style = UITweener.Style.Once)
		{
			Vector3 tPos = tf.localPosition;
			return Styled(TweenPosition.Begin(go, _duration, new Vector3(tPos.x + _x, tPos.y + _y, tPos.z)), _style);
		}

		public TweenPosition SetTweenTowardPos(float _x, float _y, float _duration, UITweener.Style _style = UITweener.Style.Once)
		{
			return Styled(TweenPosition.Begin(go, _duration, new Vector3(_x, _y, tf.localPosition.z)), _style);
		}

		public TweenScale SetTweenScale(float _factor, float _duration, UITweener.Style _style = UITweener.Style.Once)
		{
			return Styled(TweenScale.Begin(go, _duration, tf.localScale * _factor), _style);
		}

		public TweenScale SetTweenTowardScale(float _scale, float _duration, UITweener.Style _style = UITweener.Style.Once)
		{
			return Styled(TweenScale.Begin(go, _duration, new Vector3(_scale, _scale, _scale)), _style);
		}

		public TweenScale SetTweenTowardScaleXYZ(float _scale, float _duration, UITweener.Style _style = UITweener.Style.Once)
		{
			return SetTweenTowardScale(_scale, _duration, _style);
		}

		public RgTweenRotation SetTweenRot(float _x, float _y, float _z, float _duration, UITweener.Style _style = UITweener.Style.Once, bool _world = false)
		{
			RgTweenRotation tTween = RgTweenRotation.Begin(go, _duration, new Vector3(_x, _y, _z), _world);
			tTween.style = _style;
			return tTween;
		}

		public TweenColor SetTweenTowardAlpha(float _alpha, float _duration, UITweener.Style _style = UITweener.Style.Once)
		{
			Color tColor = mWidget != null ? mWidget.color : Color.white;
			tColor.a = _alpha;
			return Styled(TweenColor.Begin(go, _duration, tColor), _style);
		}

		public TweenColor SetTweenTowardColor(uint _rgba, float _duration, UITweener.Style _style = UITweener.Style.Once)
		{
			return Styled(TweenColor.Begin(go, _duration, ToColor(_rgba)), _style);
		}

		// ------------------------------------------------ asset loading and frames

		// Loads through the game's asset manager (as ESound does), or from Resources before it
		// exists. The callback gets the asset (null if missing).
		protected static void LoadAsset(string _path, Type _type, AssetType _group, Action<UnityEngine.Object> _callback)
		{
			if (RgAsset.instance == null)
			{
				_callback(Resources.Load(_path, _type));
				return;
			}
			RgAsset.Ref tRef = RgAsset.instance.GetRef(_path, _type, _group);
			if (tRef == null) { _callback(null); return; }
			tRef.autoRgDispose = false;
			tRef.autoSysDispose = false;
			tRef.RegisterListener(RgAsset.ListenerType.End, (RgAsset.Ref _ref) => _callback(_ref.GetAsset(true)));
			tRef.BeginLoad();
		}

		// Calls _onUpdate every frame while go lives (hidden or not), from one shared driver
		// object, so that delays also run on hidden views.
		protected void SetTicker(Action _onUpdate)
		{
			if (sDriver == null)
			{
				GameObject tGo = new GameObject("RgViewTicker");
				DontDestroyOnLoad(tGo);
				sDriver = tGo.AddComponent<Ticker>();
			}
			sDriver.views[this] = _onUpdate;
		}

		static Ticker sDriver;

		// Destroys the view's GameObject (callers use x = x.Destory(), see UtilG).
		protected internal virtual void OnDestory()
		{
			if (go != null) UnityEngine.Object.Destroy(go);
			if (mParent != null) mParent.mChidrenList.Remove(this);
		}

		public class Ticker : MonoBehaviour
		{
			public System.Collections.Generic.Dictionary<RgView, Action> views = new System.Collections.Generic.Dictionary<RgView, Action>();

			void Update()
			{
				foreach (var tPair in new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<RgView, Action>>(views))
				{
					if (tPair.Key.go == null) views.Remove(tPair.Key);
					else tPair.Value();
				}
			}
		}
	}
}
