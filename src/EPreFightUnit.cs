/*
 * Builds and animates a unit model for display. Get and Create make a GameObject under a container
 * and store placement, scale and flags. Create initializes at once, because the delay fields are
 * still at their defaults. Get leaves loading to Load, which can defer Init by time or by frames
 * through the container. Init creates a timer container, and InitModel has ELoadUnit load the
 * model. It then sets layer, shader and placement and loads the idle and win clips into the
 * override controller, playing idle and calling initCallBack once both are handled. Movement runs
 * through eventUpdate each frame. ERot rotates and shifts a transform, then removes itself.
 */
using System.Collections.Generic;
using UnityEngine;
using com.rg.VeldeTor;

namespace com.rg.VeldeTor
{
	public class EPreFightUnit : MonoBehaviour
	{
		/// <summary>
		/// Invoked once from InitModel after both the idle and win animation loads have finished or
		/// been skipped.
		/// </summary>
		public MDele.MCallback initCallBack;
		/// <summary>
		/// Every animation reference requested in InitModel is kept here so OnDestroy can release
		/// it.
		/// </summary>
		private List<RgAsset.Ref> mAnimRefList = new List<RgAsset.Ref>();

		//==角色trans,方便获取位置;
		public RDUnit mRDUnit;
		UWin mEDragScene;
		public GameObject go;
		public Transform tf;
		public MDele.MCallback finishDelegate;

		RgAsset.Ref mAssetRef = null;
		RgAsset.Ref mCtrlRef = null;

		public GameObject mModelGo;
		Transform mPetTf;

		Animator mAnimator;

		private bool faceRightFlag;
		/// <summary>
		/// Both default to true; Get never assigns isUI, so units made through Get use the UI
		/// layer.
		/// </summary>
		bool  weapon = true,isUI=true;
		///是否展示界面
		public bool showFlag = false;
		///是否显示为小模型
		private bool small = false;
		private Vector3 destPos = Vector3.zero;
		/// <summary>
		/// Stored placement is applied when the model loads, but only if currentRot is non-zero.
		/// </summary>
		private float  currentx = 0f;
		private float  currenty = 0f;
		private float  currentz = 0f;
		private Vector3 currentRot = Vector3.zero;
		private AnimatorOverrideController mAnimatorCtrl;

		/// <summary>
		/// Invoked every Update; BeginMove is subscribed while a move is in progress.
		/// </summary>
		private event MDele.MCallback eventUpdate;
		List<RDUnitAnim> mAnimList = new List<RDUnitAnim>();
		//动画;
		RDUnitAnim mIdleAnim;
		RDUnitAnim mWinAnim;
		RgContainer mDelay;
		List<GameObject> mModelEffectList;
		RgContainer mCont;
		/// <summary>
		/// Unsubscribes BeginMove so the unit stops where it is, without calling finishDelegate or
		/// disposing.
		/// </summary>
		public void stopAn()
		{
			if( eventUpdate != null )
			{
				eventUpdate -= BeginMove;
			}

		}
		/// <summary>
		/// Only the stored flag survives if the model has not loaded yet; InitModel sets the same
		/// rotation for either facing.
		/// </summary>
		public void turnHead( bool _faceRightFlag )
		{
			faceRightFlag = _faceRightFlag;

			if( faceRightFlag )
			{
				if( mPetTf != null )
				{
					mPetTf.localEulerAngles = new Vector3( 0, 180, 0 );
				}

			}
			else
			{
				if( mPetTf != null )
				{
					mPetTf.localEulerAngles = new Vector3( 0, 0, 0 );
				}

			}
		}
		public	void turnHeadTo()
		{
			if( mPetTf != null )
			{
				mPetTf.localEulerAngles = new Vector3( 0, -90, 0 );
			}

		}


		/// <summary>
		/// _rdUnit is dereferenced for the object name, so it must not be null despite the default.
		/// tf is already set because AddComponent runs Awake on the new active object. Scale is
		/// multiplied by 100, e.g. scale 0.5 gives local scale 50.
		/// </summary>
		public static EPreFightUnit Get(Vector3 _rot,UWin _team = null, RgContainer _container = null, RDUnit _rdUnit = null, bool _faceRightFlag = true,float x =0f,float y =0f,float z =0f,float scale = 1f,bool _small = false ,bool _weapon = true)
		{
			GameObject go = new GameObject("宠物:" + _rdUnit.id + ", ki = " + _rdUnit.kindId);
			if (_container != null)
			{
				go.transform.parent = _container.tf;
			}
			EPreFightUnit ePetUnit = go.AddComponent<EPreFightUnit>();
			ePetUnit.currentRot =_rot;
			ePetUnit.currentx =x;
			ePetUnit.currenty =y;
			ePetUnit.currentz =z;
			ePetUnit.tf.localScale = new Vector3(1f, 1f, 1f)*100f*scale;
			ePetUnit.small = _small;
			ePetUnit.weapon = _weapon;
			ePetUnit.mCont = _container;
			ePetUnit.faceRightFlag = _faceRightFlag;
			ePetUnit.mEDragScene = _team;
			ePetUnit.mRDUnit = _rdUnit;
			
			return ePetUnit;
		}



		public bool loadCompleted = false;
		public float delayTimeLoad;
		public int delayFrameLoad;
		/// <summary>
		/// A time delay takes precedence over a frame delay; either path needs mCont to be
		/// non-null.
		/// </summary>
		public void Load()
		{
			if (delayTimeLoad > 0f)
			{
				mCont.RegisterDelay(Init, delayTimeLoad);
			}
			else if (delayFrameLoad > 0)
			{
				mCont.RegisterFrameDelay(Init, delayFrameLoad);
			}
			else
			{
				Init();
			}
		}


		/// <summary>
		/// Same as Get but also sets isUI. The delay fields are still at their defaults here, so
		/// the check always passes and Init runs immediately.
		/// </summary>
		public static EPreFightUnit Create(Vector3 _rot,UWin _team = null, RgContainer _container = null, RDUnit _rdUnit = null, bool _faceRightFlag = true,float x =0f,float y =0f,float z =0f,float scale = 1f,bool _small = false ,bool _weapon = true,bool _isUI=true)
		{
			GameObject go = new GameObject("宠物:" + _rdUnit.id + ", ki = " + _rdUnit.kindId);
			if (_container != null)
			{
				go.transform.parent = _container.tf;
			}
			EPreFightUnit ePetUnit = go.AddComponent<EPreFightUnit>();
			ePetUnit.currentRot =_rot;
			ePetUnit.currentx =x;
			ePetUnit.currenty =y;
			ePetUnit.currentz =z;
			ePetUnit.tf.localScale = new Vector3(1f, 1f, 1f)*100f*scale;
			ePetUnit.small = _small;
			ePetUnit.weapon = _weapon;
			ePetUnit.isUI =_isUI;
			ePetUnit.mCont = _container;
			ePetUnit.faceRightFlag = _faceRightFlag;
			ePetUnit.mEDragScene = _team;
			ePetUnit.mRDUnit = _rdUnit;


			if (ePetUnit.delayTimeLoad <= 0f && ePetUnit.delayFrameLoad <= 0)
			{
				ePetUnit.Init();
			}
			return ePetUnit;
		}




		/// <summary>
		/// Renames the object from the unit data and creates the timer container only once.
		/// </summary>
		private void Init()
		{
			go.name = mRDUnit.name;
			go = gameObject;
			tf = transform;

			if (mDelay == null)
			{
				mDelay = RgCreator.CreateContainer(tf, "mDelay");
			}

			InitModel();
		}
		private void unitClick(GameObject _go)
		{
			UtilG.Log("_go:" + _go);
		}
		/// <summary>
		/// Centers the collider on the model's local z, so it needs mPetTf, which is only set after
		/// the model loads.
		/// </summary>
		private void InitEvent()
		{
			BoxCollider bc = go.AddComponent<BoxCollider>();
			bc.center = new Vector3(0f, 0.18f, this.mPetTf.localPosition.z);
			bc.size = new Vector3(0.6f, 0.83f, 0.6f);
			UIEventListener mListener = UIEventListener.Get(go);
			mListener.onClick += this.unitClick;
			UtilG.Log("lis = " + mListener);
		}
		/// <summary>
		/// Takes element 0 of each animation list, so both lists must be non-empty.
		/// </summary>
		private void InitModel()
		{
			mIdleAnim = mRDUnit.model.idleAnim[0];
            mAnimList.Add(mIdleAnim);
			mWinAnim = mRDUnit.model.winAnim[0];
            mAnimList.Add(mWinAnim);

			ELoadUnit tEloadUnit = ELoadUnit.Get(go);
            tEloadUnit.Load(mRDUnit, tf, (_go) =>
			{
				mAnimator = _go.GetComponent<Animator>();
				mModelGo = _go;

				// The cast throws unless the loaded controller is an AnimatorOverrideController.
				mAnimatorCtrl = (AnimatorOverrideController)mAnimator.runtimeAnimatorController;

				mPetTf = _go.transform;
				mPetTf.localScale = new Vector3(1f,1f, 1f);
				mPetTf.localPosition = new Vector3(0f, 0f, 0f);

				if (faceRightFlag)
				{
					mPetTf.localEulerAngles = new Vector3(0, 0, 0);
				}
				else
				{
					mPetTf.localEulerAngles = new Vector3(0, 0, 0);
				}
				if ( isUI)
				{
					UtilG.SetTreeLayer(tf, "Layer_UI");
				}
				else
				{
					UtilG.SetTreeLayer(tf, "Layer_Scene");
				}
				Util3D.SetShader(_go, "Rg/Toon/Base");
				// A zero currentRot keeps the default placement. Otherwise rotation and position
				// are both applied, e.g. rot (0,30,0) with x = 100 turns the model and moves the
				// unit to x 100.
				if (currentRot != Vector3.zero)
				{
					
					mPetTf.localEulerAngles = currentRot;
					tf.localPosition = new Vector3(currentx, currenty,currentz);
					
				}
                

				// Starts at the number of queued animations (2), so idle plays only after both
				// have been handled.
				int tCnt = mAnimList.Count;
				// Counts one animation as done, loaded or not; the last one starts the idle animation.
				MDele.MCallback tAnimDone = () =>
				{
					--tCnt;
					if (tCnt == 0)
					{
						PlayAnim(mIdleAnim);
						if (initCallBack != null)
						{
							initCallBack();
						}
					}
				};
				foreach (RDUnitAnim t in mAnimList)
				{
					// A null animation counts as done at once so the counter can still reach zero.
					if (t == null)
					{
						tAnimDone();
						continue;
					}
					string tPath = "externalModel/Anim/Bone_" + mRDUnit.model.boneID + "/" + t.name;
					RgAsset.Ref tAnimRef = RgAsset.instance.GetRef( tPath, typeof( AnimationClip ), AssetType.ModelAnim );
					mAnimRefList.Add(tAnimRef);
					// The animation travels with the reference so the listener knows which
					// controller slot to fill.
					tAnimRef.param = new object[1];
					tAnimRef.param[0] = t;
					tAnimRef.RegisterListener(RgAsset.ListenerType.End, (_ref) =>
					{
						Object tCtrlObj = _ref.GetAsset(true);
						if (tCtrlObj == null)
						{
							UtilG.LogWarning(name + ", , id = " + mRDUnit.id + ", " + t + ", 控制器赋值 加载动画文件为空 tCtrlObj, 返回 tPath = " + tPath);
							tAnimDone();
							return;
						}
						AnimationClip tClipObj = (AnimationClip)tCtrlObj;
						if (tClipObj == null)
						{
							UtilG.LogWarning(name + ", , id = " + mRDUnit.id + ", " + t + ", 控制器赋值 222 加载动画文件为空 tClipObj, 返回 tPath = " + tPath);
							tAnimDone();
							return;
						}
						RDUnitAnim tTmpAnim = (RDUnitAnim)_ref.param[0];
						// Replaces the clip in the override controller slot named after the
						// animation.
						mAnimatorCtrl[tTmpAnim.name] = tClipObj;
						tAnimDone();
					});
					tAnimRef.BeginLoad();

				}
				// Set once the clip loads have been started; their listeners may still be pending.
				loadCompleted = true;
			}, small, weapon, () =>
			{
				mModelEffectList = tEloadUnit.GetModelEffect();
			});

		}
		/// <summary>
		/// Does nothing until the model's effect list has been fetched.
		/// </summary>
		public void SetModelEffect(bool _active)
		{
			if( mModelEffectList != null && mModelEffectList.Count > 0 )
			{
				for( int i = 0; i < mModelEffectList.Count; ++i )
				{
					if( mModelEffectList[i] != null )
					{
						mModelEffectList[i].active = _active;
					}
				}
			}
		}

		/// <summary>
		/// 播放动画
		/// </summary>
		/// <param name="_unitAnim"></param>
		/// <returns>动画播放时间长度</returns>
		public float PlayAnim(RDUnitAnim _unitAnim)
		{
			if (_unitAnim == null)
			{
				UtilG.LogWarning("EPreFightUnit PlayAnim _unitAnim 为空");
				return 0.5f;
			}
			if (mAnimator == null || mAnimatorCtrl == null || _unitAnim == null)
			{
				UtilG.LogWarning("mAnimator mAnimatorCtrl _unitAnim 至少有个不存在.不能播放动画");
				return 0.5f;
			}
			else if( mAnimatorCtrl[_unitAnim.name] == null )
            {
				UtilG.LogWarning("动画文件在CTRL里面未找到  mAnimator _unitAnim.name = " + _unitAnim.name + ", unitName = " + mRDUnit.name + ", mAnimatorCtrl = " + mAnimatorCtrl );
                return 0.5f;
            }
            float duration = mAnimatorCtrl[_unitAnim.name].length;
            duration = duration / 1f;
			mAnimator.Update(Time.deltaTime);
			mAnimator.CrossFade(_unitAnim.name, Mathf.Max(0.1f, duration / 8));
			return duration;
		}

		/// <summary>
		/// 角色特效
		/// </summary>
		/// <param name="_from"></param>
		/// <param name="_to"></param>
		/// <param name="__duration"></param>
		/// <param name="_finish"></param>
		private void UnitEffect(float _from, float _to, float __duration, MDele.MCallback _finish = null)
		{
			if ( mModelGo == null )
			{
				return;
			}

			List<Material> tMatList = new List<Material>();
			Renderer[] tRendAry = mModelGo.GetComponentsInChildren<Renderer>();

			List<string> tTagExceptionList = new List<string>();
			tTagExceptionList.Add("Tag_WakeAfter_Water");
			tTagExceptionList.Add("Tag_WakeAfter_Fire");
			tTagExceptionList.Add("Tag_WakeAfter_Wind");
			tTagExceptionList.Add("Tag_WakeAfter_Light");
			tTagExceptionList.Add("Tag_WakeAfter_Dark");
			
			
			for( int i = 0; i < tRendAry.Length; ++i )
			{
				if ( ! tTagExceptionList.Contains( tRendAry[i].gameObject.tag ) )
				{
					Material[] matAry = tRendAry[i].materials;
					foreach (var mat in matAry)
					{
						tMatList.Add(mat);
					}
				}
			}

			foreach (var mat in tMatList)
			{
				mat.SetFloat("_AlphaTweenFactor", _from);
			}

			///===播放shader动画
			RgTweenShader tTweenShader = RgTweenShader.Begin(mModelGo, __duration, tMatList, "_AlphaTweenFactor", _to, UITweener.Style.Once);
			EventDelegate.Add(tTweenShader.onFinished, () =>
			{
				if (_finish != null)
				{
					_finish();
				}
				Destroy(tTweenShader);
			});

		}

		/// <summary>
		/// 设置为待机动画
		/// </summary>
		public void SetIdleAnim()
		{
			if (mIdleAnim != null)
				PlayAnim(mIdleAnim);
		}

		/// <summary>
		/// Replaces the timer container, plays win, then plays idle after the win clip's length and
		/// calls _finish after idle's length, e.g. win 1.5 s and idle 2 s finish at 3.5 s.
		/// </summary>
		public void SetWinAnim(MDele.MCallback _finish = null)
		{
			if (mWinAnim != null)
			{
				RemoveDelayCont();
				float tAnimTime = PlayAnim(mWinAnim);

				mDelay.RegisterDelay(() =>
				{
					float tAnimTimeM = PlayAnim(mIdleAnim);
					mDelay.RegisterDelay(() =>
					{
						if (_finish != null)
						{
							_finish();
						}
					}, tAnimTimeM);

				}, tAnimTime);
			}
			else
			{
				UtilG.LogWarning("动画数据不存在 name = " + name);
			}
			
		}


		/// <summary>
		/// Destroys the timer container and builds a new one under tf, so SetWinAnim starts from an
		/// empty container.
		/// </summary>
		public void RemoveDelayCont()
		{
			mDelay = UtilG.Destory <RgContainer> (mDelay);
			mDelay = RgCreator.CreateContainer(tf, "mDelay");
		}


		public void Dispose()
		{
			Destroy(gameObject);
		}

		public void SetShader(string _shader)
		{
			Util3D.SetShader(mModelGo, _shader);
		}

		/// <summary>
		/// Releases every animation reference taken in InitModel, along with the other two
		/// references when set.
		/// </summary>
		void OnDestroy()
		{
			if (mAssetRef != null)
			{
				mAssetRef.Release();
				mAssetRef = null;
			}

			if (mCtrlRef != null)
			{
				mCtrlRef.Release();
				mCtrlRef = null;
			}

			foreach (var animRef in mAnimRefList)
			{
				if (animRef != null)
				{
					animRef.Release();
				}
			}
		}

        /// <summary>
        /// Runs during AddComponent, so Get and Create can use tf right away.
        /// </summary>
        void Awake()
        {
			go = gameObject;
			tf = transform;
        }

        void Update()
        {
            if(eventUpdate != null)
				eventUpdate();
        }

		void OnClick()
		{
			UtilG.Log("Button is Click!!!");
		}


		/// <summary>
		/// Removing before adding keeps BeginMove subscribed once even after repeated calls.
		/// </summary>
		public void MoveToForwrad(Vector3 _dest)
		{
			destPos = _dest;
			eventUpdate -= BeginMove;
			eventUpdate += BeginMove;
		}
		/// <summary>
		/// Moves along local x relative to the current position, e.g. offset -200 from x 50 targets
		/// x -150.
		/// </summary>
		public void MoveOffset(float _offset)
		{
			this.destPos = this.tf.localPosition + new Vector3(_offset, 0, 0);
			MoveToForwrad(destPos);
		}
		/// <summary>
		/// Steps up to 15 local units per frame, so speed depends on frame rate; e.g. 0 to 40 takes
		/// three frames (15, 30, 40). Within 1 unit it unsubscribes, calls finishDelegate, then
		/// disposes unless showFlag is set, in which case destPos resets to zero.
		/// </summary>
		public void BeginMove()
		{


			tf.localPosition = Vector3.MoveTowards(tf.localPosition, destPos, 15.0f);

			if ((this.destPos - tf.localPosition).magnitude < 1f)
			{
				eventUpdate -= BeginMove;

				if (finishDelegate != null)
					finishDelegate();

				if (!showFlag)
				{
					Dispose();
				}
				else destPos = Vector3.zero;
			}

		}
		/// <summary>
		/// Sets x and y while keeping the current local z.
		/// </summary>
		public void setPostion(float x,float y)
		{
			this.tf.localPosition = new Vector3(x,y,tf.localPosition.z);
			}
		public Vector3 getPostion()
		{
			return tf.localPosition;
			}
	}
	/// <summary>
	/// 绕原点旋转
	/// </summary>
	public class ERot : MonoBehaviour
	{
		private Transform mTf;
		private GameObject mGo;
		private Vector3 mRotCenter = Vector3.zero;
		private bool mEnabledRot = false;
		private MDele.MCallback mCallbackWhenFinished;
		private float mRot = 0f;
		private float mOffsetX = 0f;
		private float mOffsetY = 0f;
		private float mSpeed = 120f;
		void Start()
		{
			mTf = transform;
			mGo = gameObject;
		}
		/// <summary>
		/// Each frame, using unscaled time at mSpeed 120: a negative mOffsetX tilts x euler toward
		/// zero at 12 degrees a second. A positive mRot turns around mRotCenter about world up at
		/// 120 degrees a second. A positive mOffsetY raises the object 60 units a second. Once all
		/// three limits are reached it stops, and it destroys itself only when a callback was
		/// given.
		/// </summary>
		void Update()
		{
			if (mEnabledRot)
			{
				if (mOffsetX < 0)
				{
					float _x = mSpeed * Time.unscaledDeltaTime / 10;
					mOffsetX += _x;
					Vector3 tV3 = mTf.eulerAngles;
					tV3.x -= _x;
					mTf.eulerAngles = tV3;
				}
				if (mRot > 0)
				{
					float _rot = mSpeed * Time.unscaledDeltaTime;
					mRot -= _rot;
					mTf.RotateAround(mRotCenter, Vector3.up, mSpeed * Time.unscaledDeltaTime);
				}
				if (mOffsetY > 0)
				{
					float _y = mSpeed * Time.unscaledDeltaTime / 2;
					mOffsetY -= _y;
					Vector3 tV3 = mTf.position;
					tV3.y += _y;
					mTf.position = tV3;
				}

				UtilG.LogWarning("mRot = " + mRot + ", mOffsetX = " + mOffsetX + ", mOffsetY = " + mOffsetY);
				if (mRot <= 0 && mOffsetX >= 0 && mOffsetY <= 0)
				{
					mEnabledRot = false;
					if (mCallbackWhenFinished != null)
					{
						mCallbackWhenFinished();
						UtilG.LogWarning("旋转完毕...");
						Destroy(this);
					}
				}
			}
		}
		/// <summary>
		/// Adds the component to the transform's object and enables it immediately; Start assigns
		/// mTf before the first Update uses it.
		/// </summary>
		public static ERot Create(Transform _tf, Vector3 _rotCenter, float _rot,float _offsetX,float _offsetY, MDele.MCallback _callback)
		{
			ERot tERot = _tf.gameObject.AddComponent<ERot>();
			tERot.mRotCenter = _rotCenter;
			tERot.mRot = _rot;
			tERot.mCallbackWhenFinished = _callback;
			tERot.mOffsetX = _offsetX;
			tERot.mOffsetY = _offsetY;
			tERot.Init();
			return tERot;
		}
		private void Init()
		{
            mEnabledRot = true;
		}
	}
}
