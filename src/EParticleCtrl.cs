/*
 * Plays a set of child effect objects (Sub entries) on a model after per-entry delays. Start hides
 * every sub. Init wraps each sub in an EParticle with time-scale, lifetime and speed settings.
 * Play stores the model and copies subList into cachedSubList. While playing, Update activates
 * each waiting sub once its delay has passed and parents it under the model transform whose name
 * matches its BlindingPosition. When maxTime runs out, Dispose stops playback and may destroy
 * everything. The position-to-name table is static, so all instances share it.
 */
using UnityEngine;
using System.Collections.Generic;
using com.rg.VeldeTor;

public class EParticleCtrl : MonoBehaviour
{
	/// <summary>
	/// 挂点
	/// </summary>
	public enum BlindingPosition
	{
		/// <summary>
		/// Undefined makes GetBlinding skip the name search, so a sub with this anchor keeps its
		/// existing parent when activated.
		/// </summary>
		Undefined                   = 0,
		/// <summary>
		/// 名称
		/// </summary>
		NamePoint					= 1,
		/// <summary>
		/// 血条
		/// </summary>
        BloodPoint					= 2,
		/// <summary>
		/// 头部
		/// </summary>
		HeadPoint					= 3,
		/// <summary>
		/// 右手
		/// </summary>
		HandPoint_R					= 4,
		/// <summary>
		/// 左手
		/// </summary>
		HandPoint_L					= 5,
		/// <summary>
		/// 右脚
		/// </summary>
		FootPoint_R					= 6,
		/// <summary>
		/// 左脚
		/// </summary>
		FootPoint_L					= 7,
		/// <summary>
		/// 右肩膀
		/// </summary>
		Shoulder_R					= 8,
		/// <summary>
		/// 左肩膀
		/// </summary>
		Shoulder_L					= 9,
		/// <summary>
		/// 右背部
		/// </summary>
		Back_R						= 10,
		/// <summary>
		/// 左背部
		/// </summary>
		Back_L						= 11,
		/// <summary>
		/// 胸部
		/// </summary>
		ChestPoint					= 12,
        /// <summary>
        /// 右打点_上
        /// </summary>
        TopPoint_R                  = 13,
        /// <summary>
        /// 右打点_中
        /// </summary>
        MiddlePoint_R               = 14,
        /// <summary>
        /// 右打点_连
        /// </summary>
        ConnectPoint_R              = 15,
        /// <summary>
        /// 右打点_下
        /// </summary>
        BottomPoint_R               = 16,
        /// <summary>
        /// 左打点_上
        /// </summary>
        TopPoint_L                  = 17,
        /// <summary>
        /// 左打点_中
        /// </summary>
        MiddlePoint_L               = 18,
        /// <summary>
        /// 左打点_连
        /// </summary>
        ConnectPoint_L              = 19,
        /// <summary>
        /// 左打点_下
        /// </summary>
        BottomPoint_L               = 20,
        /// <summary>
        /// 左右脚连线中心
        /// </summary>
        FootBetweenLR               = 21,
        /// <summary>
        /// 嘴巴
        /// </summary>
        Mouth                       = 22,
		/// <summary>
		/// 飘字
		/// </summary>
		FloatPoint					= 23,
        /// <summary>
        /// MultTopPoint
        /// </summary>
        TopPointLR                  = 24,
	}

	/// <summary>
	/// One delayed effect entry; the Serializable attribute lets Unity serialize it inside the
	/// public subList.
	/// </summary>
	[System.Serializable]
	public class Sub
	{
		public GameObject gameObject;
		public float delay;
		/// <summary>
		/// Position and rotation below are applied as local values after reparenting, so they are
		/// relative to the anchor when one is found and to the existing parent otherwise.
		/// </summary>
		public BlindingPosition blindingPosition = BlindingPosition.ChestPoint;
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localRotation = Vector3.zero;
		Vector3 localScale = Vector3.one;

		public Sub() { }
	}

	public bool isRemoveOnFinished = false;

	GameObject mModel = null;
    /// <summary>
    /// Set only by Init; when true Update advances with Time.deltaTime and so follows
    /// Time.timeScale, otherwise with unscaled time.
    /// </summary>
    bool mEffectedByTimeScale = false;
    public float aoeTime;
	/// <summary>
	/// Lifetime in seconds, copied into mCachedMaxTime at Start and at every Play; Dispose runs
	/// when that copy counts down to zero or below.
	/// </summary>
	public float maxTime = 3.0f;
	public List<Sub> subList = new List<Sub>();
	/// <summary>
	/// Subs still waiting for their delay in the current play; Update removes each one as it
	/// activates it.
	/// </summary>
	List<Sub> cachedSubList = new List<Sub>();
    
	/// <summary>
	/// mLeftTime and mSpeed are only forwarded to the EParticle instances in Init, and only when
	/// positive.
	/// </summary>
	float mLeftTime = 3.0f;
	float mPlayedTime = 0f;
    float mSpeed = 1.0f;
    float mCachedMaxTime = 3.0f;
	bool isPlaying = false;

    public List<string> aoeValidPoint = new List<string>();

    /// <summary>
    /// Filled lazily by the first GetBlindingNameByPos call and shared by every instance.
    /// </summary>
    static Dictionary<BlindingPosition, string> mBlindingDic = new Dictionary<BlindingPosition, string>();

    public BlindingPosition blindPosition = BlindingPosition.ChestPoint;

    public float barrangeSpeed = 1.0f;

	#region MonoBehaviour functions

	void Start()
	{
		// Hides subs up front so each one first appears when Update activates it after its delay.
		for( int i = 0; i < subList.Count; ++i )
		{	
			if( subList[i].gameObject != null)
			{
				subList[i].gameObject.SetActive(false);
			}
		}
        
		mCachedMaxTime = maxTime;
	}

	void Update()
	{
		if( !isPlaying )
		{
			return;
		}

		float deltaTime = mEffectedByTimeScale ? Time.deltaTime : Time.unscaledDeltaTime;
		mPlayedTime += deltaTime;

		for( int i = 0; i < cachedSubList.Count; ++i )
		{
			Sub sub = cachedSubList[i];
			if( sub.gameObject == null )
			{
				continue;
			}
            // Delay is measured from Play against total played time, e.g. delay 0.5 activates on
            // the first frame where mPlayedTime reaches 0.5.
            if (sub.delay <= mPlayedTime)
			{
				// Removing shifts later entries down by one; decrementing i makes the loop revisit
				// the same index instead of skipping the next sub.
				cachedSubList.Remove( sub );
				--i;

				Transform tf = sub.gameObject.transform;
				Transform blinding = GetBlinding( sub );
                
				if( blinding != null )
				{
                    tf.parent = blinding;
				}
				Vector3 pos = sub.localPosition;
				Quaternion rot = Quaternion.Euler( sub.localRotation );

				tf.localPosition = pos;
				tf.localRotation = rot;

				if( sub.gameObject != null )
				{
					sub.gameObject.SetActive( true );
				}
			}
		}
		// The countdown runs whether or not every sub has appeared, so a sub whose delay exceeds
		// maxTime is never activated.
		mCachedMaxTime -= deltaTime;
		if( mCachedMaxTime <= 0 )
		{
			Dispose();
		}
	}

	#endregion

	/// <summary>
	/// Scans the active transforms under the model, including the model itself, and returns the
	/// first whose trimmed name equals the mapped name. Positions missing from the table map to an
	/// empty string and so match only a transform with an empty trimmed name.
	/// </summary>
	Transform GetBlinding( Sub _sub )
	{
        if (mModel == null)
		{
			return null;
		}
		Transform[] tfAry = mModel.GetComponentsInChildren<Transform>();
		if( tfAry == null )
		{
			return null;
		}
		for( int i = 0; i < tfAry.Length; ++i )
		{
			if( _sub.blindingPosition != BlindingPosition.Undefined && tfAry[i].name.Trim() == GetBlindingNameByPos( _sub.blindingPosition ).Trim() )
			{
				return tfAry[i];
			}
		}
		return null;
	}

	void Dispose()
	{
		// Clearing isPlaying halts Update work even when isRemoveOnFinished is false and the
		// objects stay alive.
		isPlaying = false;
		if( isRemoveOnFinished )
		{
			// Subs may have been reparented under the model, so they are destroyed explicitly;
			// destroying this object alone would not reach them.
			for( int i = 0; i < subList.Count; ++i )
			{
				if( subList[i].gameObject != null )
				{
					Destroy( subList[i].gameObject );
				}
			}
			Destroy( gameObject );
		}
	}

	/// <summary>
	/// Wraps every non-null sub in an EParticle; a lifetime or speed of zero or less leaves that
	/// EParticle setting as EParticle.Create made it.
	/// </summary>
	public void Init( bool _effected, float _leftTime, float _speed )
	{
		mEffectedByTimeScale = _effected;
        mLeftTime = _leftTime;
        mSpeed = _speed;

		for( int i = 0; i < subList.Count; ++i )
		{			
			if( subList[i].gameObject != null)
			{
				EParticle newEP = EParticle.Create( subList[i].gameObject, mEffectedByTimeScale );
                if (mLeftTime > 0)
                {
                    newEP.leftTime = mLeftTime;
                }
                if (mSpeed > 0)
                {
                    newEP.speed = mSpeed;
                }
			}
		}
	}

	/// <summary>
	/// Restarts playback: the fresh copy keeps Update's removals away from subList. Subs activated
	/// in an earlier play are not hidden again.
	/// </summary>
	public void Play( GameObject _model )
	{
		mModel = _model;
		cachedSubList.Clear();
		cachedSubList = new List<Sub>( subList );
		mPlayedTime = 0f;
		mCachedMaxTime = maxTime;
		isPlaying = true;
	}

	/// <summary>
	/// Builds the table on first use; 13 positions are mapped, and any other position, including
	/// Undefined, yields string.Empty.
	/// </summary>
	public static string GetBlindingNameByPos( BlindingPosition _pos )
	{
		if( mBlindingDic.Count == 0 )
		{
			mBlindingDic.Add( BlindingPosition.NamePoint, "Namepoint" );
            mBlindingDic.Add(BlindingPosition.BloodPoint, "Bloodpoint");
			mBlindingDic.Add( BlindingPosition.HeadPoint, "Headpoint" );
			mBlindingDic.Add( BlindingPosition.HandPoint_R, "Handpoint_R" );
			mBlindingDic.Add( BlindingPosition.HandPoint_L, "Handpoint_L" );
			mBlindingDic.Add( BlindingPosition.FootPoint_R, "Footpoint_R" );
			mBlindingDic.Add( BlindingPosition.FootPoint_L, "Footpoint_L" );
			mBlindingDic.Add( BlindingPosition.Shoulder_R, "Shoulder_R" );
			mBlindingDic.Add( BlindingPosition.Shoulder_L, "Shoulder_L" );
			mBlindingDic.Add( BlindingPosition.Back_R, "Back_R" );
			mBlindingDic.Add( BlindingPosition.Back_L, "Back_L" );
			mBlindingDic.Add( BlindingPosition.ChestPoint, "Chestpoint" );
			mBlindingDic.Add( BlindingPosition.FloatPoint, "Piaozipoint" );
		}
		string name;
		return mBlindingDic.TryGetValue( _pos, out name ) ? name : string.Empty;
	}
}
