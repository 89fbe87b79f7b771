using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// 其它几个 UWinTool 部分共用的窗口容器、按钮回调和小窗口
	public partial class UWinTool : UnityEngine.Object
	{
		public static RgContainer alertContainer;
		public static RgContainer maskContainer;
		public static RgContainer mBuyPetBoxCont;
		// 扩充式神栏的价格表, 每行 "序号,金币,宝石,栏数"; 数据里没有这张表 (AddBuyPetBox 没有人调用)
		public static string[] mBugPetBoxData = new string[0];
		public static List<RgContainer> mShowTextPromptContList = new List<RgContainer>();
		public static RgContainer mSingleAwardTop;
		public static RgContainer mSingleAwardMiddle;
		public static RgContainer mSingleAwardBottom;
		public static Cf.UnitSort sortStyle = Cf.UnitSort.StrengthSort;
		static RgContainer mSkillDescCont;

		/// <summary>确认按钮: 关掉 maskContainer 的窗口, 再执行按钮上带的回调</summary>
		static void SubToolDelegate(GameObject _go)
		{
			MDele.MCallback tCallback = RgView.GetListener(_go).parameter as MDele.MCallback;
			maskContainer = UtilG.Destory(maskContainer);
			if (tCallback != null)
			{
				tCallback();
			}
		}

		/// <summary>关闭/取消按钮: 同上</summary>
		static void CalToolDelegate(GameObject _go)
		{
			SubToolDelegate(_go);
		}

		/// <summary>按住技能图标显示说明, 松开消失. 参数是 "depth/x/y/名字/说明"</summary>
		static void PressItem(GameObject _go, bool _press)
		{
			mSkillDescCont = UtilG.Destory(mSkillDescCont);
			if (_press && maskContainer != null && maskContainer.tf != null)
			{
				mSkillDescCont = RgCreator.CreateContainer(maskContainer, "mSkillDescCont", 0, 0, 20, -1000f);
				ShowSkillDesc((string)RgView.GetListener(_go).parameter, mSkillDescCont);
			}
		}

		/// <summary>技能说明框, _info 是 "depth/x/y/名字/说明"</summary>
		public static void ShowSkillDesc(string _info, RgContainer _cont)
		{
			string[] tArr = _info.Split(new char[] { '/' }, 5);
			if (tArr.Length < 5)
			{
				return;
			}
			int tDepth = UtilG.Int(tArr[0]);
			_cont.SetPanel(false).depth = tDepth + 10;
			_cont.SetPanel(false).sortingOrder = tDepth + 10;
			RgContainer tCont = RgCreator.CreateContainer(_cont, "tSkillDesc", UtilG.ConvertToFloat(tArr[1]), UtilG.ConvertToFloat(tArr[2]));
			RgSprite tBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_8", 0, 60, 1, UIWidget.Pivot.Top);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			RgLabel tName = RgCreator.CreateText(tCont, tArr[3], 0, 34, 32, 21, UIWidget.Pivot.Center);
			tName.SetMaxLines(1);
			tName.SetMaxWidth(160);
			tName.SetColor(Color.yellow);
			RgLabel tDesc = RgCreator.CreateText(tCont, tArr[4], -130, 0, 22, 16, UIWidget.Pivot.TopLeft);
			tDesc.SetMaxWidth(260);
			tDesc.SpacingY = 10;
			tBg.SetWH(300, (tArr[4].Length * 16 / 260 + 1) * 26 + 60);
		}

		/// <summary>带标题的文字说明框 (按住时显示, 调用者松开时销毁)</summary>
		public static RgContainer ShowTextInfo(string _text, RgContainer _parent, int _x, int _y, int _depth, string _title)
		{
			RgContainer tCont = RgCreator.CreateContainer(_parent, "tTextInfo", _x, _y, _depth, -1000f);
			tCont.SetPanel(false).depth = _depth;
			tCont.SetPanel(false).sortingOrder = _depth;
			RgSprite tBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_8", 0, 60, 1, UIWidget.Pivot.Top);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			RgLabel tTitle = RgCreator.CreateText(tCont, _title, 0, 34, 2, 21, UIWidget.Pivot.Center);
			tTitle.SetColor(Color.yellow);
			RgLabel tText = RgCreator.CreateText(tCont, _text, -130, 0, 2, 16, UIWidget.Pivot.TopLeft);
			tText.SetMaxWidth(260);
			tBg.SetWH(300, tText.Height + 80);
			return tCont;
		}

		/// <summary>精华说明框: 图标、名字、说明</summary>
		public static void ShowEssInfo(RDEssence _ess, RgContainer _parent, float _x, float _y, int _depth)
		{
			if (_ess == null)
			{
				return;
			}
			RgContainer tCont = RgCreator.CreateContainer(_parent, "tEssInfo", _x, _y, _depth);
			tCont.SetPanel(false).depth = _depth;
			tCont.SetPanel(false).sortingOrder = _depth;
			RgSprite tBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_8", 0, 0, 1, UIWidget.Pivot.Top);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			KeyValuePair<string, string> tIcon = EssIcon(_ess);
			RgCreator.CreateSprite(tCont, tIcon.Value, tIcon.Key, -100, -50, 2).SetWH(60, 60);
			RgLabel tName = RgCreator.CreateText(tCont, _ess.name, -60, -50, 2, 21, UIWidget.Pivot.Left);
			tName.SetColor(Color.yellow);
			RgLabel tDesc = RgCreator.CreateText(tCont, _ess.desc, -130, -90, 2, 16, UIWidget.Pivot.TopLeft);
			tDesc.SetMaxWidth(260);
			tBg.SetWH(300, tDesc.Height + 110);
		}

		/// <summary>物品说明框: 图标、名字、说明</summary>
		public static RgContainer ItemDesc(RgContainer _parent, RDItem _item, int _x, int _y, int _depth)
		{
			RgContainer tCont = RgCreator.CreateContainer(_parent, "tItemDesc", _x, _y, _depth);
			RgSprite tBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_8", 0, 0, 1, UIWidget.Pivot.Top);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			if (_item == null)
			{
				return tCont;
			}
			UtilIcon.GetItemIcon(tCont, _item, -100, -50, 2).SetScale(0.6f);
			RgLabel tName = RgCreator.CreateText(tCont, _item.name, -60, -50, 2, 21, UIWidget.Pivot.Left);
			tName.SetColor(Color.yellow);
			RgLabel tDesc = RgCreator.CreateText(tCont, _item.desc, -130, -90, 2, 16, UIWidget.Pivot.TopLeft);
			tDesc.SetMaxWidth(260);
			tBg.SetWH(300, tDesc.Height + 110);
			return tCont;
		}

		/// <summary>式神评价 (config_base_desc 的 evaluate1-5). _close: 弹窗, 点一下关闭</summary>
		public static RgSprite UnitEvaluate(RgContainer _parent, RDUnit _unit, float _x, float _y, int _depth, float _z = 0, bool _close = false)
		{
			RgContainer tCont = RgCreator.CreateContainer(_parent, "tUnitEvaluate", 0, 0, _depth, _z);
			tCont.SetPanel(false).depth = _depth;
			tCont.SetPanel(false).sortingOrder = _depth;
			if (_close)
			{
				UtilUI.CreateCoverLayer(tCont, 153u).GetEventLis().onClick += (GameObject _go) => { tCont = UtilG.Destory(tCont); };
			}
			RDUnitDescItem tDesc = RDUnitDesc.GetUnitDesc(_unit.kindId);
			string tText = string.Empty;
			if (tDesc != null)
			{
				foreach (string tLine in new string[] { tDesc.evaluate1, tDesc.evaluate2, tDesc.evaluate3, tDesc.evaluate4, tDesc.evaluate5 })
				{
					if (!string.IsNullOrEmpty(tLine))
					{
						tText += (tText.Length > 0 ? "\n" : string.Empty) + tLine;
					}
				}
			}
			RgSprite tBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_8", _x, _y + 60, 1, UIWidget.Pivot.Top);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			RgLabel tName = RgCreator.CreateText(tCont, _unit.name, _x, _y + 34, 2, 21, UIWidget.Pivot.Center);
			tName.SetColor(Color.yellow);
			RgLabel tLabel = RgCreator.CreateText(tCont, tText, _x - 130, _y, 2, 16, UIWidget.Pivot.TopLeft);
			tLabel.SetMaxWidth(260);
			tLabel.SpacingY = 10;
			tBg.SetWH(300, tLabel.Height + 80);
			return tBg;
		}

		/// <summary>窗口左边的立绘 (lihui_编号), 可带名牌, 可左右翻转</summary>
		public static RgContainer CreatPetPainted(RgContainer _parent, float _x, float _y, int _depth = 0, int _id = 1, int _nameId = 1, bool _name = false, int _nameDepth = 2, bool _flip = false)
		{
			RgContainer tCont = RgCreator.CreateContainer(_parent, "tPetPainted", _x, _y, _depth);
			RgCreator.CreateTexture(tCont, "externalNGUI/Textures/lihui_" + _id, "lihui_" + _id, 80, 70, 0);
			if (_name)
			{
				RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_54", 261.7f, -78f, _nameDepth);
				RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Text/Text", "lihui_name_" + _nameId, 261.7f, -78f, _nameDepth + 3);
			}
			if (_flip)
			{
				tCont.tf.localEulerAngles = new Vector3(0f, 180f, 0f);
			}
			return tCont;
		}

		/// <summary>元素克制图, 点一下关闭后执行 _callback</summary>
		public static void ShowElementRestraint(MDele.MCallback _callback)
		{
			RgContainer tCont = RgCreator.CreateContainer(UI.instance.uMain, "tElementRestraint", 0, 0, 30, -1000f);
			tCont.SetPanel(false).depth = 30;
			tCont.SetPanel(false).sortingOrder = 30;
			UtilUI.CreateCoverLayer(tCont, 153u).GetCollider();
			RgTexture tChart = RgCreator.CreateTexture(tCont, "externalNGUI/Textures/element_restraint", "element_restraint", 0, 0, 2);
			tChart.GetEventLis().onClick += (GameObject _go) =>
			{
				tCont = UtilG.Destory(tCont);
				if (_callback != null)
				{
					_callback();
				}
			};
		}

		/// <summary>新手引导用: {_type, 要指向的式神, (_type 3) 它身上的符文}; 没有合适的返回 null</summary>
		public static object[] LoserGuideCondition(int _type)
		{
			foreach (RDUnit tUnit in Dt.inst.dPetTest.unitList)
			{
				if (_type != 3)
				{
					return new object[] { _type, tUnit, null };
				}
				if (tUnit.runeList.Count > 0)
				{
					return new object[] { _type, tUnit, tUnit.runeList[0] };
				}
			}
			return null;
		}

		public static void ShowTextPromptContListClear()
		{
			foreach (RgContainer tCont in mShowTextPromptContList)
			{
				UtilG.Destory(tCont);
			}
			mShowTextPromptContList.Clear();
		}

		public static RgContainer ShowMonsterCard(RgContainer parent, MDele.MCallback sulDelegate, MDele.MCallback calDelegate, int cType, int cDepth, float cX, float cY, int cView, RDUnit cUnit)
		{
			return ShowMonsterCard(parent, sulDelegate, calDelegate, cType, cDepth, cX, cY, cView, cUnit, false, 0);
		}
	}
}
