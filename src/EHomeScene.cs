using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// The 3D home town: its buildings (mBuildDic, each an EHomeAIHouse), the wandering pets of the
	/// defence team (or of the visited friend), the camera moves to a building and the props of the
	/// scene (camera range trigger, UV-scrolling water and clouds, the drop box).
	/// </summary>
	public class EHomeScene : MonoBehaviour
	{
		public static EHomeScene instance;
		/// <summary>true while the town shows a friend's home</summary>
		public static bool friendHome = false;

		public Transform tf;
		public Dictionary<Cf.BuildEnum, EHomeAIHouse> mBuildDic = new Dictionary<Cf.BuildEnum, EHomeAIHouse>();
		public EHomeAIHouse mSelectedBuild;
		/// <summary>CamRange pulls the camera back while this is set</summary>
		public bool returnPos = false;
		public RgContainer buildHaloEffect;

		UMain mRt;
		RgContainer mHud;
		List<EHomeAIPet> mPetList = new List<EHomeAIPet>();
		Cf.BuildEnum mGuideBuild = Cf.BuildEnum.Undefined;
		// 引导点建筑后到的小步
		Cf.GuideStep mGuideStep = Cf.GuideStep.Step_defined;
		int mGuideIdx;
		int mGoldNum;
		int mSilverNum;

		static readonly string[] BUILD_NAMES = { "", "zhucheng", "waiyumen", "zhaohuanzhen", "jujiuwu", "shuijingkuang",
			"julingshi", "xuyuanchi", "jinkuang", "yushentan", "shilianta", "jianzhong" };
		static readonly Vector3[] BUILD_POS = { Vector3.zero, new Vector3(-60, 0, 60), new Vector3(80, 0, 80), new Vector3(-220, 0, 40),
			new Vector3(-150, 0, -90), new Vector3(40, 0, -60), new Vector3(-100, 0, 120), new Vector3(-260, 0, -40),
			new Vector3(120, 0, -10), new Vector3(-20, 0, 150), new Vector3(150, 0, 150), new Vector3(-200, 0, 160) };

		public static EHomeScene Create(UMain _uMain, MDele.MCallback _finish)
		{
			if (instance == null)
			{
				GameObject tGo = new GameObject("EHomeScene");
				instance = tGo.AddComponent<EHomeScene>();
				instance.mRt = _uMain;
				instance.InitScene();
			}
			instance.mRt = _uMain;
			foreach (EHomeAIHouse tHouse in instance.mBuildDic.Values)
			{
				tHouse.cont.active = !friendHome;
			}
			instance.UpdatePets();
			if (_finish != null)
			{
				instance.mHud.RegisterFrameDelay(_finish, 1);
			}
			return instance;
		}

		void Awake()
		{
			tf = transform;
		}

		void OnDestroy()
		{
			if (instance == this)
			{
				instance = null;
			}
			mHud = UtilG.Destory(mHud);
		}

		void InitScene()
		{
			mHud = RgCreator.CreateContainer(tf, "Home_HUD", 0, 0, 0);
			UtilG.SetTreeLayer(mHud.tf, "Layer_Scene");

			// 地面 / 水面 / 云: 纹理滚动
			GameObject tGround = CreateProp("Ground", Vector3.zero);
			tGround.AddComponent<DropBoxClick>();
			UIEventListener.Get(tGround).onClick += ClickGround;
			CreateProp("Water", new Vector3(-120, -2, -160)).AddComponent<EShadeUVMotion>();
			// 云的美术带 MeshRenderer, uv 每帧滚动它的材质
			GameObject tCloud = CreateProp("Cloud", new Vector3(-100, 180, 0));
			if (tCloud.GetComponent<Renderer>() == null)
			{
				tCloud.AddComponent<MeshRenderer>();
			}
			tCloud.AddComponent<uv>();

			// 镜头范围: 离开后由 CamRange 拉回
			GameObject tRange = CreateProp("CamRange", new Vector3(-100, 0, 40));
			BoxCollider tBox = tRange.AddComponent<BoxCollider>();
			tBox.isTrigger = true;
			tBox.size = new Vector3(1400, 1200, 1400);
			tRange.AddComponent<CamRange>();

			for (int i = 1; i < BUILD_NAMES.Length; i++)
			{
				Cf.BuildEnum tEnum = (Cf.BuildEnum)i;
				mBuildDic[tEnum] = EHomeAIHouse.Create(this, tEnum, BUILD_NAMES[i], BUILD_POS[i], mHud);
			}
			// 回到主城时菜单还是离开前那座建筑的 (Cf.HOMEMENU_TYPE): 它仍是选中的, 点地面或菜单的离开回到广场
			mBuildDic.TryGetValue(Cf.HOMEMENU_TYPE, out mSelectedBuild);
			buildHaloEffect = RgCreator.CreateContainer(mHud, "buildHaloEffect", 0, 0, 0);
		}

		GameObject CreateProp(string _name, Vector3 _pos)
		{
			Object tObj = Resources.Load(Cf.GO_HOME_BUILDING_DIR + _name, typeof(GameObject));
			GameObject tGo = tObj != null ? (GameObject)Object.Instantiate(tObj) : new GameObject(_name);
			tGo.name = _name;
			tGo.transform.parent = tf;
			tGo.transform.localPosition = _pos;
			return tGo;
		}

		/// <summary>点击建筑: 镜头对准, 菜单换成该建筑的</summary>
		public void SelectBuild(EHomeAIHouse _house, bool _moveCam, MDele.MCallback _finish = null)
		{
			mSelectedBuild = _house;
			Cf.HOMEMENU_TYPE = _house.mBuildEnum;
			MDele.MCallback tShow = () => {
				if (mRt != null && mRt.uHomeMenu != null)
				{
					mRt.uHomeMenu.ChangeMenu((int)_house.mBuildEnum);
				}
				if (_finish != null)
				{
					_finish();
				}
			};
			if (_moveCam)
			{
				MoveCam(_house.GetCamPos(), tShow);
			}
			else
			{
				tShow();
			}
		}

		/// <summary>点击地面: 离开选中的建筑</summary>
		void ClickGround(GameObject _go)
		{
			if (mSelectedBuild != null)
			{
				mSelectedBuild.UpLeave(mRt);
			}
		}

		/// <summary>新手引导点击建筑 (_moveCam: 镜头移过去; _guide: 引导进到下一小步); 引导中指向菜单</summary>
		public void ClickGuideHouse(Cf.BuildEnum _enum, bool _moveCam = false, bool _guide = false, MDele.MCallback _finish = null)
		{
			EHomeAIHouse tHouse;
			if (!mBuildDic.TryGetValue(_enum, out tHouse))
			{
				return;
			}
			// 同一小步里再次调用 (进主城的两处都会调) 不再前进
			if (_guide && Cf.IS_GUIDE && !(mGuideStep == Cf.GUIDE_STEP && mGuideIdx == Cf.GUIDE_STEP_IDX))
			{
				Cf.GUIDE_STEP_IDX++;
				mGuideStep = Cf.GUIDE_STEP;
				mGuideIdx = Cf.GUIDE_STEP_IDX;
			}
			SelectBuild(tHouse, _moveCam, () => {
				if (mRt != null && mRt.uHomeMenu != null && Cf.IS_GUIDE)
				{
					GuideManager.DoCompulsionGuide(mRt.uHomeMenu, mRt);
				}
				if (_finish != null)
				{
					_finish();
				}
			});
		}

		/// <summary>镜头移到建筑前</summary>
		public void SetSceneBuildCamPos(Cf.BuildEnum _enum, bool _fast, MDele.MCallback _finish, bool _hideHud = false, bool _hideMenu = false, bool _guide = false)
		{
			EHomeAIHouse tHouse;
			if (!mBuildDic.TryGetValue(_enum, out tHouse))
			{
				if (_finish != null) _finish();
				return;
			}
			mGuideBuild = _enum;
			if (_hideMenu && mRt != null && mRt.uHomeMenu != null)
			{
				mRt.uHomeMenu.RemoveMenuListContainer();
			}
			if (_hideHud)
			{
				foreach (EHomeAIHouse tItem in mBuildDic.Values)
				{
					tItem.cont.active = tItem == tHouse;
				}
			}
			if (_fast)
			{
				Cam.instance.cameraSceneTf.position = tHouse.GetCamPos();
				if (_finish != null) _finish();
			}
			else
			{
				MoveCam(tHouse.GetCamPos(), _finish);
			}
		}

		/// <summary>引导镜头移动结束: 选中建筑并指向菜单</summary>
		public void GuideBuildingTweenEnd()
		{
			foreach (EHomeAIHouse tItem in mBuildDic.Values)
			{
				tItem.cont.active = true;
			}
			ClickGuideHouse(mGuideBuild, false, true);
		}

		void MoveCam(Vector3 _to, MDele.MCallback _finish)
		{
			Transform tCamTf = Cam.instance.cameraSceneTf;
			returnPos = false;
			ESpring.Data tData = ESpring.Data.Create(tCamTf.position, _to);
			ESpring.Begin(tCamTf.gameObject, tData, 8f, () => {
				tCamTf.position = tData.from;
			}, () => {
				tCamTf.position = _to;
				if (_finish != null) _finish();
			});
		}

		public static bool Precision(Vector3 _a, Vector3 _b)
		{
			return (_a - _b).sqrMagnitude < 0.01f;
		}

		/// <summary>生命湖 (Pool) 上显示可收取的水晶</summary>
		public void UpdateGoldInBuild(int _num)
		{
			mGoldNum = _num;
			mBuildDic[Cf.BuildEnum.Pool].ShowNum(_num);
		}

		/// <summary>金矿 (Mined) 上显示可收取的金币</summary>
		public void UpdateSilverInBuild(int _num)
		{
			mSilverNum = _num;
			mBuildDic[Cf.BuildEnum.Mined].ShowNum(_num);
		}

		/// <summary>b1 收取水晶之后</summary>
		public void GetGoldResult()
		{
			mRt.UpdateCollectTween(Cf.ItemKindEnum.Gem, mBuildDic[Cf.BuildEnum.Pool].transform.position, mGoldNum);
			UpdateGoldInBuild(0);
		}

		/// <summary>b2 收取金币之后</summary>
		public void GetSilverResult(int _coin)
		{
			mRt.UpdateCollectTween(Cf.ItemKindEnum.Gold, mBuildDic[Cf.BuildEnum.Mined].transform.position, _coin > 0 ? _coin : mSilverNum);
			UpdateSilverInBuild(0);
		}

		/// <summary>主城里走动的式神: 防守队伍 (拜访好友时是好友的)</summary>
		public void UpdatePets()
		{
			foreach (EHomeAIPet tPet in mPetList)
			{
				if (tPet != null) tPet.Dispose();
			}
			mPetList.Clear();
			List<RDUnit> tList = new List<RDUnit>();
			if (friendHome)
			{
				if (Dt.inst.dFriendHome != null) tList.AddRange(Dt.inst.dFriendHome.ts);
			}
			else if (Dt.inst.dPetTest != null)
			{
				tList = Dt.inst.dPetTest.unitList.FindAll(u => u.defence);
			}
			if (tList.Count == 0)
			{
				return;
			}
			if (World.instance.sceneUMain == null || World.instance.sceneUMain.tf == null)
			{
				World.instance.InitSceneUI();
			}
			for (int i = 0; i < tList.Count && i < 5; i++)
			{
				mPetList.Add(EHomeAIPet.Create(this, tList[i]));
			}
		}

		public void AIPetsActive(bool _active)
		{
			foreach (EHomeAIPet tPet in mPetList)
			{
				if (tPet != null)
				{
					tPet.go.SetActive(_active);
					tPet.SetFootCircle(_active);
				}
			}
		}
	}
}
