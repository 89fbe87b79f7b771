using UnityEngine;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// One building of the home town: its model (mModelGo), its level data, the HUD above it (cont:
	/// name, level, free/new icons, collected amount). A tap on its collider selects it: the town
	/// focuses the camera and UHomeMenu.ChangeMenu shows the building's menu (index = Cf.BuildEnum).
	/// </summary>
	public class EHomeAIHouse : MonoBehaviour
	{
		public Cf.BuildEnum mBuildEnum;
		public RDBuild.RDBuildItem data;
		public GameObject mModelGo;
		public Transform mModelTf;
		public RgContainer cont;

		EHomeScene mScene;
		RgLabel mNameLabel;
		RgLabel mNumLabel;
		RgSprite mIcon;

		public static EHomeAIHouse Create(EHomeScene _scene, Cf.BuildEnum _enum, string _name, Vector3 _pos, RgContainer _hud)
		{
			GameObject tGo = new GameObject("Build_" + _name);
			tGo.transform.parent = _scene.tf;
			tGo.transform.localPosition = _pos;
			EHomeAIHouse tHouse = tGo.AddComponent<EHomeAIHouse>();
			tHouse.mScene = _scene;
			tHouse.mBuildEnum = _enum;
			tHouse.Init(_name, _hud);
			return tHouse;
		}

		void Init(string _name, RgContainer _hud)
		{
			// 模型: 主城建筑资源 (externalBuilding/HomeBuilding/<name>)
			Object tObj = Resources.Load(Cf.GO_HOME_BUILDING_DIR + _name, typeof(GameObject));
			mModelGo = tObj != null ? (GameObject)Object.Instantiate(tObj) : new GameObject(_name);
			mModelTf = mModelGo.transform;
			mModelTf.parent = transform;
			mModelTf.localPosition = Vector3.zero;
			UtilG.SetTreeLayer(transform, "Default");

			BoxCollider tBox = gameObject.AddComponent<BoxCollider>();
			tBox.center = new Vector3(0, 40f, 0);
			tBox.size = new Vector3(80f, 80f, 80f);
			UIEventListener.Get(gameObject).onClick += ClickHouse;

			// 头顶信息
			cont = RgCreator.CreateContainer(_hud, "cont_" + _name, transform.position.x, transform.position.y + 90f, 0, transform.position.z);
			RDBuild.Info tInfo = RDBuild.GetById(mBuildEnum);
			mNameLabel = RgCreator.CreateText(cont, tInfo != null ? tInfo.name : _name, 0, 0, 2, 20);
			mNumLabel = RgCreator.CreateText(cont, string.Empty, 0, 28, 2, 18);
			mNumLabel.active = false;
			ChangeBuildModel(FindData(), false);
		}

		RDBuild.RDBuildItem FindData()
		{
			if (Dt.inst.dBuild != null)
			{
				foreach (RDBuild.RDBuildItem tItem in Dt.inst.dBuild.buildList)
				{
					if (tItem.idEnum == mBuildEnum)
					{
						return tItem;
					}
				}
			}
			return new RDBuild.RDBuildItem() { id = (int)mBuildEnum, lv = 0 };
		}

		/// <summary>建筑数据更新 (等级变化时换名字上的等级)</summary>
		public void ChangeBuildModel(RDBuild.RDBuildItem _item, bool _effect)
		{
			data = _item;
			RDBuild.Info tInfo = RDBuild.GetById(mBuildEnum);
			string tName = tInfo != null ? tInfo.name : mBuildEnum.ToString();
			mNameLabel.Text = data.lv > 0 ? tName + " Lv." + data.lv : tName;
			if (_effect)
			{
				cont.SetTweenTowardScale(1.2f, 0.2f, UITweener.Style.Once);
				cont.RegisterDelay(() => { cont.SetTweenTowardScale(1f, 0.2f, UITweener.Style.Once); }, 0.2f);
			}
		}

		void ClickHouse(GameObject _go)
		{
			if (EHomeScene.friendHome || !cont.active)
			{
				return;
			}
			mScene.SelectBuild(this, true);
		}

		/// <summary>离开建筑: 镜头回到主城, 菜单回到广场</summary>
		public void UpLeave(UMain _uMain)
		{
			mScene.mSelectedBuild = null;
			Cam.instance.InitSenceCamPos();
			if (_uMain != null && _uMain.uHomeMenu != null)
			{
				_uMain.uHomeMenu.ChangeMenu((int)Cf.BuildEnum.Undefined);
			}
		}

		/// <summary>升级结果</summary>
		public void ProcessLvUpResult(bool _flag, UMain _uMain)
		{
			if (!_flag)
			{
				return;
			}
			ChangeBuildModel(FindData(), true);
			if (_uMain != null && _uMain.uHomeMenu != null)
			{
				_uMain.uHomeMenu.ChangeMenu((int)mBuildEnum);
			}
		}

		/// <summary>头顶显示可收取的数量 (水晶 / 金币)</summary>
		public void ShowNum(int _num)
		{
			mNumLabel.Text = "+" + _num;
			mNumLabel.active = _num > 0 && !EHomeScene.friendHome;
		}

		void ShowIcon(bool _show, string _spriteName)
		{
			if (_show && mIcon == null)
			{
				mIcon = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", _spriteName, 0, 55, 3);
			}
			else if (!_show)
			{
				mIcon = UtilG.Destory(mIcon);
			}
		}

		public void FreeSummon(bool _show) { ShowIcon(_show, "home_icon_free"); }

		public void FreePub(bool _show) { ShowIcon(_show, "home_icon_free"); }

		public void JJCUpdateIcon(bool _show) { ShowIcon(_show, "home_icon_new"); }

		public void MagicShopUpdateIcon(bool _show) { ShowIcon(_show, "home_icon_new"); }

		public Vector3 GetCamPos()
		{
			return transform.position + new Vector3(-230f, 260f, -100f);
		}
	}
}
