using UnityEngine;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// The tutorial overlay that GuideManager drives: a hand pointing at the button of the step over the
	/// window being guided, either blocking the rest of the screen (SetParentObject) or letting
	/// taps through (SetNoCompulsionGuide); a plain input shelter while a scripted move runs
	/// (ShelterGuide); and the guide list from the server (SetGuides).
	/// </summary>
	public class UWinGuide : RgContainer
	{
		const float SHELTER_TIME = 3f;

		public UMain mRt;
		RgContainer mGuideCont;
		public Transform mPointed; //手指着的按钮

		public void Init(UMain _uMain)
		{
			mRt = _uMain;
			UIPanel tPanel = SetPanel(false);
			tPanel.depth = 900;
			tPanel.sortingOrder = 900;
		}

		/// <summary>强制引导: 只能点引导的地方</summary>
		public void SetParentObject(object _obj, Cf.GuideStep _step)
		{
			ShowGuide(_obj, _step, true);
		}

		/// <summary>非强制引导: 点击穿透</summary>
		public void SetNoCompulsionGuide(object _obj)
		{
			ShowGuide(_obj, Cf.GUIDE_STEP, false);
		}

		/// <summary>
		/// 各小步指向的按钮: "窗口 步骤 小步 图[,图] [next|done]": 窗口里带这张图的按钮 (图本身或它旁边可点的底, 几张图时先找到的那张);
		/// next: 点了它引导进到下一小步 (窗口自己不往下走的地方); done: 点了它这一步完成 (UGuide.Done);
		/// 图写成 "窗口/图" 时在 UMain 下的那个窗口里找 (引导的窗口旁边的另一个窗口)
		/// </summary>
		static readonly string[] TARGETS = {
			"UHomeMenu Step_one_one 3 home_btn_zhaohuan",
			"UWinSummon Step_one_one 4 bg_5",
			"UHomeMenu Step_one_two 2 home_btn_zhaohuan",
			"UWinSummon Step_one_two 3 item_1 next",
			"UWinSummon Step_one_two 4 queren,bg_5",
			"UHomeMenu Step_four_one 2 home_btn_zhandou",
			"UWinTeam Step_four_one 2 head_frame next",
			"UWinTeam Step_four_one 3 bg_5 next",
			"UHomeMenu Step_three 2 home_btn_zhaohuan",
			"UWinSummon Step_three 3 item_1 next",
			"UWinSummon Step_three 4 queren,bg_5",
			"UHomeMenu Step_five_one 2 home_btn_shishen",
			"UWinPet Step_five_one 2 UWinRune/rune_bg_quality_1 next",
			"UWinPet Step_five_one 3 UWinRune/zhuangbei done",
			"UHomeMenu Step_six_one 1 home_btn_shishen",
			"UWinPet Step_six_one 1 UWinRune/rune_bg_quality_1 next",
			"UWinPet Step_six_one 2 UWinRune/qianghua done",
			"UHomeMenu Step_five 1 home_btn_shishen",
			"UWinPet Step_five 1 head_frame done",
			"UHomeMenu Step_nine 1 home_btn_shishen",
			"UWinPet Step_nine 1 tujian done",
			"UHomeMenu Step_six 1 home_btn_shishen done",
			"UHomeMenu Step_eleven 4 home_btn_shishenqianghua done",
			"UHomeMenu Step_eleven_one 1 home_btn_shishen done",
		};

		void ShowGuide(object _obj, Cf.GuideStep _step, bool _block)
		{
			RemoveGuideCont();
			mGuideCont = RgCreator.CreateContainer(this, "mGuideCont", 0, 0, 0);
			if (_block)
			{
				UtilUI.CreateCoverLayer(mGuideCont, 0x0000004Cu).GetCollider();
			}
			RgView tTarget = _obj as RgView;
			if (tTarget != null && tTarget.tf != null)
			{
				RgContainer tCont = mGuideCont;
				string tKey = tTarget.go.name + " " + _step + " " + Cf.GUIDE_STEP_IDX;
				tCont.RegisterFrameDelay(() => PointAt(tCont, tTarget, tKey, _step), 1);
			}
		}

		/// <summary>手指向 _view 里这一小步的按钮 (窗口这一帧做完之后); 窗口的内容还没到时 (等服务器) 下一帧再找</summary>
		void PointAt(RgContainer _cont, RgView _view, string _key, Cf.GuideStep _step)
		{
			if (_cont != mGuideCont || _view == null)
			{
				return;
			}
			string tRow = System.Array.Find(TARGETS, _t => _t.StartsWith(_key + " "));
			Transform tButton = tRow == null ? _view.tf : null;
			string[] tParts = tRow == null ? null : tRow.Split(' ');
			if (tParts != null)
			{
				foreach (string tName in tParts[3].Split(','))
				{
					Transform tRoot = tName.Contains("/") ? mRt.tf.Find(tName.Split('/')[0]) : _view.tf;
					tButton = tButton ?? (tRoot == null ? null : FindButton(tRoot, tName.Substring(tName.IndexOf('/') + 1)));
				}
			}
			if (tButton == null)
			{
				_cont.RegisterFrameDelay(() => PointAt(_cont, _view, _key, _step), 1);
				return;
			}
			Vector3 tPos = tf.InverseTransformPoint(tButton.position);
			RgSprite tHand = RgCreator.CreateSprite(_cont, "externalNGUI/Atlas/Base/Base", "guide_hand", tPos.x, tPos.y - 60, 2);
			tHand.SetTweenTowardScale(0.85f, 0.5f, UITweener.Style.PingPong);
			mPointed = tButton;
			if (tParts != null && tParts.Length > 4)
			{
				int tIdx = Cf.GUIDE_STEP_IDX;
				UIEventListener.Get(tButton.gameObject).onClick += (_go) => {
					if (_cont != mGuideCont)
					{
						return;
					}
					if (tParts[4] == "done")
					{
						// 按钮自己的处理可能已开始下一步: 记录的是指向时的这一步
						UGuide.Done(mRt, _step);
						RemoveGuideCont();
					}
					else if (Cf.GUIDE_STEP_IDX == tIdx)
					{
						Cf.GUIDE_STEP_IDX++;
						ShowGuide(_view, Cf.GUIDE_STEP, false);
					}
				};
			}
			UtilG.Log("UWinGuide step = " + Cf.GUIDE_STEP + ", idx = " + Cf.GUIDE_STEP_IDX + ", target = " + tButton.name + " in " + _view.go.name);
			// 窗口重建了这个按钮 (菜单换了、进场时的那份被换掉): 手去找新的
			MDele.MCallback tWatch = null;
			tWatch = () => {
				if (_cont != mGuideCont)
				{
					return;
				}
				if (tButton == null || !tButton.gameObject.activeInHierarchy)
				{
					tHand.Destory();
					PointAt(_cont, _view, _key, _step);
					return;
				}
				_cont.RegisterFrameDelay(tWatch, 1);
			};
			_cont.RegisterFrameDelay(tWatch, 1);
		}

		/// <summary>带 _sprite 这张图的按钮: 图本身可点就是它, 否则是它旁边可点的底 (同一位置的优先)</summary>
		static Transform FindButton(Transform _root, string _sprite)
		{
			foreach (UISprite tSprite in _root.GetComponentsInChildren<UISprite>())
			{
				if (tSprite.spriteName != _sprite)
				{
					continue;
				}
				if (tSprite.GetComponent<Collider>() != null)
				{
					return tSprite.transform;
				}
				// 先找和图同一位置的 (按钮上的字), 没有时第一个可点的
				Transform tFirst = null;
				foreach (Transform tSibling in tSprite.transform.parent)
				{
					if (tSibling.GetComponent<Collider>() == null)
					{
						continue;
					}
					if ((Vector2)tSibling.localPosition == (Vector2)tSprite.transform.localPosition)
					{
						return tSibling;
					}
					tFirst = tFirst ?? tSibling;
				}
				if (tFirst != null)
				{
					return tFirst;
				}
			}
			return null;
		}

		/// <summary>遮罩: 脚本演出期间屏蔽点击 (之后的引导会替换它)</summary>
		public void ShelterGuide()
		{
			RemoveGuideCont();
			mGuideCont = RgCreator.CreateContainer(this, "mShelterCont", 0, 0, 0);
			RgSprite tCover = UtilUI.CreateCoverLayer(mGuideCont, 0x00000001u);
			tCover.GetCollider();
			RgContainer tCont = mGuideCont;
			tCont.RegisterDelay(() => {
				if (mGuideCont == tCont) RemoveGuideCont();
			}, SHELTER_TIME);
		}

		public void RemoveGuideCont()
		{
			mGuideCont = UtilG.Destory(mGuideCont);
		}

		/// <summary>服务器的引导列表 "id,cond;id,cond"</summary>
		public void SetGuides(string _guides)
		{
			if (Dt.inst.dGuide == null)
			{
				Dt.inst.dGuide = new RDGuide();
			}
			Dt.inst.dGuide.guides = _guides;
			RgDataGet.SetGuideData();
		}
	}
}
