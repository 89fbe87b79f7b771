/*
 * Builds the online-time reward window: a frame, a progress bar across time tiers, and one reward
 * card per tier with a claim button. Init draws the frame and sends the "online" request.
 * OnlineAwardContent reads Dt.inst.dOnline, so it must run after that data is filled, and each
 * call redraws the content from scratch. A claim button calls GetOnlineAward, which fills
 * mReceiveItemList with the expected rewards and then sends the claim action. ItemShow later
 * displays that list, and CloseWin asks UMain to remove the window and refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	/*
	 * 在线奖励
	 */
    public class UWinOnlineAward : UWin
	{
		public UMain mRt;
		public RgContainer mWinOnlineAward;
		private RgContainer mActContent;

		//接受服务器返回东西
		public List<object> mReceiveItemList = new List<object>();
		
		public override void Init(UMain _uMain)
		{
			this.mRt = _uMain;

			AddStatic();

			//有值才执行
			if (null != mWinOnlineAward && null != mWinOnlineAward.tf)
				UtilUI.SetWinScaleEffect(mWinOnlineAward);
		}
		
		private void AddStatic()
		{
			mWinOnlineAward = RgCreator.CreateContainer(this, "mWinOnlineAward", 0, 0f, 0,0);
			// The window gets its own panel at depth 3 and a full cover layer behind its contents.
			mWinOnlineAward.SetPanel(false).depth = 3;
			UtilUI.CreateCoverLayer(mWinOnlineAward, 0x241F19FF);
			
			// AddBg
			RgTexture bg1 =  RgCreator.CreateTexture(mWinOnlineAward, "externalNGUI/Textures/Bg/Bg_Bleach", "Bg_Bleach",0f,0f,0,UIWidget.Pivot.Center);
			RgTexture bg2 =  RgCreator.CreateTexture(mWinOnlineAward, "externalNGUI/Textures/activity_online_bg", "activity_online_bg",50f,215f,1,UIWidget.Pivot.Center);
			RgTexture sp2 = RgCreator.CreateTexture(mWinOnlineAward, "internalNGUI/Textures/panel_0",  "panel_0", 0, -94f, 2, UIWidget.Pivot.Center);
			sp2.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 125f));
			sp2.SetWH(765f, 453f);

			RgSprite sp3 = RgCreator.CreateSprite(mWinOnlineAward, "externalNGUI/Atlas/Base/Base", "panel_bg_2",  0, -100, 4, UIWidget.Pivot.Center);
			sp3.SetStyle(UIBasicSprite.Type.Sliced);
			sp3.SetWH(720f, 400f);

			RgSprite tLFlag = RgCreator.CreateSprite(mWinOnlineAward, "externalNGUI/Atlas/Base/Base", "flag_130", -375f, -280f, 4, UIWidget.Pivot.Center);
			RgSprite tRFlag = RgCreator.CreateSprite(mWinOnlineAward, "externalNGUI/Atlas/Base/Base", "flag_130", 375f, -280f, 4, UIWidget.Pivot.Center);
			// Turning the sprite 180 degrees around Y mirrors the left flag onto the right side.
			tRFlag.tf.localEulerAngles = new Vector3(0,180,0);
			RgSprite sp6 = RgCreator.CreateSprite(mWinOnlineAward, "externalNGUI/Atlas/Base/Base", "close_btn", 435, 280, 10, UIWidget.Pivot.Center);
			UIEventListener mBgCol5 = sp6.GetEventLis(false, true);
			mBgCol5.onClick += CloseWin;
			

			//在线时间长可领取奖励--服务器活动配置
			RgNetwork.SendHttp(mRt, "online", string.Empty, 0);
			
			
		}
		//在线奖励内容
		public void OnlineAwardContent()
		{
			// Replaces the previous content container, so redrawing after a claim does not
			// duplicate cards.
			mActContent = UtilG.Destory(mActContent);
			mActContent = RgCreator.CreateContainer(
				mWinOnlineAward, "mActCont",
				1 * -14.4f,
				1 * -5,
				5);
			
			RDOnline onlineData = Dt.inst.dOnline;
			//跟随滚动条
			RgContainer tJindutiaoCont = RgCreator.CreateContainer(mActContent, "tJindutiaoCont", -81.1f, -65.2f, 0);
			//进度条
			RgSprite onlineBg2 = RgCreator.CreateSprite(tJindutiaoCont, "externalNGUI/Atlas/Base/Base", "panel_box_3",95.6f, 84, 2, UIWidget.Pivot.Center);
			onlineBg2.SetStyle(UIBasicSprite.Type.Sliced);
			onlineBg2.SetWH(693f,135f);

			//进度条中的小花
			RgSprite tLFlag = RgCreator.CreateSprite(tJindutiaoCont, "externalNGUI/Atlas/Base/Base", "flag_130", -250f, 59f, 3, UIWidget.Pivot.Center);
			RgSprite tRFlag = RgCreator.CreateSprite(tJindutiaoCont, "externalNGUI/Atlas/Base/Base", "flag_130", 440f, 59f, 3, UIWidget.Pivot.Center);
			tRFlag.tf.localEulerAngles = new Vector3(0,180,0);

			RgSprite mJindutiao1 = RgCreator.CreateSprite(
				tJindutiaoCont
				, "externalNGUI/Atlas/Base/Base", "flag_94"
				, -233f
				, 53
				, 3
				, UIWidget.Pivot.Left
				);
			
			mJindutiao1.SetStyle(UIBasicSprite.Type.Sliced);
			mJindutiao1.SetWH(640,25);
			
			//活动结束，后面不继续进行
			if (onlineData.ts.Count <= 0) return;
			
			///长进度蓝条
			float tOnlineTime = onlineData.time;
			
			RgSprite mJindutiao0 = RgCreator.CreateSprite(
				tJindutiaoCont
				, "externalNGUI/Atlas/Base/Base", "flag_129"
				, -233f
				, 53
				, 3
				, UIWidget.Pivot.Left
				);
			mJindutiao0.SetStyle(UIBasicSprite.Type.Sliced);

			//以最大间隔为准
			float width = tOnlineTime / onlineData.ts[onlineData.ts.Count-1].i * 640f;
			if (width > 640) width = 640;

			mJindutiao0.SetWH(width, 25);
			
			///创建描述
			for (int i = 0; i < onlineData.ts.Count; i++)
			{
				float mTimeDotX = 0;
				float mTimeDotY = 53;
				
				// The first marker sits at -150, and later ones at -233 + i × 160; for example, i
				// = 1 gives -73 and i = 3 gives 247.
				if (i == 0)
					mTimeDotX = -150;
				else
					mTimeDotX = -233 + i * 160;
				
				//文本描述
				RgLabel mTimeDotLab = RgCreator.CreateText(
					tJindutiaoCont
					, "" + onlineData.ts[i].i/60 + Lang.inst().Get(2,158)
					, mTimeDotX -2f
					, mTimeDotY + 70
					, 9
					, 20
					);

				// Tiers with f equal to 0 get the flag_91 marker; all other states get flag_90.
				if(onlineData.ts[i].f == 0)
				{
					//加个小图标
					RgSprite tTim = RgCreator.CreateSprite(
						tJindutiaoCont
						, "externalNGUI/Atlas/Base/Base", "flag_91"
						, mTimeDotX
						, mTimeDotY
						, 4
						, UIWidget.Pivot.Center
						);
				}
				else{
					///进度条 - 时间刻点
					RgSprite mTimeDot = RgCreator.CreateSprite(
						tJindutiaoCont
						, "externalNGUI/Atlas/Base/Base", "flag_90"
						, mTimeDotX
						, mTimeDotY
						, 4
						, UIWidget.Pivot.Center
						);
				}
				RgSprite mTimeDotLine = RgCreator.CreateSprite(
					tJindutiaoCont
					, "externalNGUI/Atlas/Base/Base", "flag_1"
					, mTimeDotX
					, mTimeDotY + 40
					, 4
					, UIWidget.Pivot.Center
					);
				// Turning the sprite 90 degrees around Z stands it upright as a tick above the
				// marker.
				mTimeDotLine.tf.localEulerAngles = new Vector3(0f,0f,90f);
				
			}
			
			///具体奖励内容--有几个
			for (int i = 0; i < onlineData.ts.Count; i++)
			{
				// Cards are 140 apart starting at -260, so i = 0 is at -260 and i = 4 at 300.
				RgContainer tItemCont = RgCreator.CreateContainer(mActContent, "tItemCont", -260 + i * 140, -110f, 1);
				
				//padding
				RgSprite itemBG = RgCreator.CreateSprite(tItemCont,"externalNGUI/Atlas/Base/Base" ,"panel_bg_1",-5f , -21, 1, UIWidget.Pivot.Center);
				itemBG.SetStyle(UIBasicSprite.Type.Sliced);
				itemBG.SetWH(130,145);
				itemBG.SetColor(0x646464FF);
				
				//框
				RgSprite itemLine = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "frame_3",  -6, -7, 1, UIWidget.Pivot.Center);
				
				//文本
				RgLabel text = RgCreator.CreateText(tItemCont, ""+onlineData.ts[i].i/60 + Lang.inst().Get(2,158) + Lang.inst().Get(2,61), -6f, -71f, 9, 20);
				text.SetColor(Color.white);
				text.SpacingX = 2;
				
				//奖励内容--金币 钻石
				RgSprite goldIcon = null;
				RgLabel goldNum = null;
				
				RgContainer tCont1 = RgCreator.CreateContainer(tItemCont, "tItemIconCont", -6f, -6.5f, 0);
				// The reward type t picks the icon. Types 2, 3 and 4 show a fixed icon with the
				// amount, and type 1 uses the item id in the sprite name. Type 5 draws a rune from
				// fixed values, not from the tier's id. Any other t shows no icon.
				if (onlineData.ts[i].t == 2) {//金币
					goldIcon = RgCreator.CreateSprite(tCont1, "externalNGUI/Atlas/Base/Base", "gold_icon", 0, 5, 1, UIWidget.Pivot.Center);
					goldIcon.SetScale(0.7f);
					goldNum = RgCreator.CreateText(tCont1, "NGUI/Font/num", "" + onlineData.ts[i].num + "" , 0f, -24f, 9, 20);
				} else if (onlineData.ts[i].t == 4) {//钻石
					goldIcon = RgCreator.CreateSprite(tCont1, "externalNGUI/Atlas/Base/Base", "gem_icon", 0, 5, 1, UIWidget.Pivot.Center);
					goldIcon.SetScale(0.7f);
					goldNum = RgCreator.CreateText(tCont1, "NGUI/Font/num", "" + onlineData.ts[i].num + "" , 0f, -24f, 9, 20);
				} else if(onlineData.ts[i].t == 3) {//精力
					goldIcon = RgCreator.CreateSprite(tCont1, "externalNGUI/Atlas/Base/Base", "physical_icon", 0, 5, 1, UIWidget.Pivot.Center);
					goldIcon.SetScale(0.7f);
					goldNum = RgCreator.CreateText(tCont1, "NGUI/Font/num", "" + onlineData.ts[i].num + "" , 0f, -24f, 9, 20);
				}
				else if(onlineData.ts[i].t == 1) {//道具-- Icon_Award
					goldIcon = RgCreator.CreateSprite(tCont1, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_"+onlineData.ts[i].id, 0, 0, 3, UIWidget.Pivot.Center);
					goldIcon.SetScale(0.92f);
					goldNum = RgCreator.CreateText(tCont1, "NGUI/Font/num", "x"+onlineData.ts[i].num , 32f, -29f, 9, 20, UIWidget.Pivot.Right);
				}
				else if(onlineData.ts[i].t == 5)//符文
				{
					RDRune rdRune = new RDRune();
					rdRune.quality = RDRune.RuneQuality.Good;
					rdRune.runeSet = RDRune.RuneSet.MengXi;
					rdRune.runeIdx = RDRune.RuneIdx.UpRight;
					rdRune.star = 3;
					UtilIcon.GetRuneItem2(tCont1,rdRune,0,0);
				}
				
				///底框
				RgSprite tDescBg = null;
				RgSprite tDescLine = null;
				
				//已经领取
				if (onlineData.ts[i].f == 2)
				{
					tDescBg  = RgCreator.CreateSprite(tCont1, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, -133f, 1, UIWidget.Pivot.Center);
					tDescBg.SetStyle(UIBasicSprite.Type.Sliced);
					tDescBg.SetColor(0x000000C4);
					tDescBg.SetWH(125f,62f);
					
					tDescLine = RgCreator.CreateSprite(tCont1, "externalNGUI/Atlas/Text/Text", "yilingqu", 0f, -133f, 2, UIWidget.Pivot.Center);
				}
					//达到时间可领取
				else if (onlineData.ts[i].f == 1)
				{
					tDescBg  = RgCreator.CreateSprite(tCont1, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, -133f, 1, UIWidget.Pivot.Center);
					tDescBg.SetStyle(UIBasicSprite.Type.Sliced);
					tDescBg.SetWH(125f,62f);
					
					tDescLine = RgCreator.CreateSprite(tCont1, "externalNGUI/Atlas/Text/Text", "lingqu_1", 0f, -133f, 2, UIWidget.Pivot.Center);
					
					UIEventListener btn = tDescBg.GetEventLis(false, true);
					// Stores the tier as a one-based number; GetOnlineAward subtracts 1 to index
					// ts and sends the number unchanged.
					btn.parameter = i + 1;
					btn.onClick += GetOnlineAward;
					
				}
				else//未达到，不可操作
				{
					tDescBg  = RgCreator.CreateSprite(tCont1, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, -133f, 1, UIWidget.Pivot.Center);
					tDescBg.SetStyle(UIBasicSprite.Type.Sliced);
					tDescBg.SetWH(125f,62f);

					tDescLine = RgCreator.CreateSprite(tCont1, "externalNGUI/Atlas/Text/Text", "lingqu_1", 0f, -133f, 2, UIWidget.Pivot.Center);

					RgSprite tDescBg3 = RgCreator.CreateSprite(tCont1, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, -133f, 3, UIWidget.Pivot.Center);
					tDescBg3.SetColor(0x000000FF);
					tDescBg3.SetAlpha(0.5f);
					tDescBg3.SetWH(129f,62f);
				}
			}
		}
		
		//领取
		private void GetOnlineAward(GameObject _obj)
		{
			int i = (int)RgView.GetListener(_obj).parameter;
			// Cleared first so ItemShow shows only this claim's rewards.
			mReceiveItemList.Clear();

			if(Dt.inst.dOnline.ts[i-1].t == 1)
			{
				RDItem rDItem = new RDItem ();
				rDItem.id = Dt.inst.dOnline.ts[i-1].id;
				rDItem.count = Dt.inst.dOnline.ts[i-1].num;
				mReceiveItemList.Add(rDItem);
			}
			else if(Dt.inst.dOnline.ts[i-1].t == 2)
			{
				RDItem rDItem = new RDItem ();
				// Types 2, 3 and 4 become fixed item ids 1002, 1001 and 1003, each with the tier's
				// num as its count.
				rDItem.id = 1002;
				rDItem.count = Dt.inst.dOnline.ts[i-1].num;
				mReceiveItemList.Add(rDItem);
			}
			else if(Dt.inst.dOnline.ts[i-1].t == 3)
			{
				RDItem rDItem = new RDItem ();
				rDItem.id = 1001;
				rDItem.count = Dt.inst.dOnline.ts[i-1].num;
				mReceiveItemList.Add(rDItem);
			}
			else if(Dt.inst.dOnline.ts[i-1].t == 4)
			{
				RDItem rDItem = new RDItem ();
				rDItem.id = 1003;
				rDItem.count = Dt.inst.dOnline.ts[i-1].num;
				mReceiveItemList.Add(rDItem);
			}
			else if(Dt.inst.dOnline.ts[i-1].t == 5)
			{
				RDRune rdRune = new RDRune();
				// The rune index and set come from the decimal digits of id at positions 1–2 and
				// 4–5. For example, id 103912 gives index 3 and set 12; this needs at least six
				// digits.
				rdRune.runeIdx = (RDRune.RuneIdx)int.Parse(Dt.inst.dOnline.ts[i-1].id.ToString().Substring(1,2));
				rdRune.runeSet = (RDRune.RuneSet)int.Parse(Dt.inst.dOnline.ts[i-1].id.ToString().Substring(4,2));
				mReceiveItemList.Add(rdRune);

			}

			// Sends the claim with key o2 and the one-based tier number.
			RgNetwork.SendHttp(mRt, "action", "&key=o2&a=" + i, 9);
		}

		public void ItemShow()
		{
			//显示道具图--需要马上即时执行
			if (null != mReceiveItemList && mReceiveItemList.Count > 0)
				UWinTool.GetSpeacialAward(SpeacialAward.NewItem,mReceiveItemList,mWinOnlineAward);
			else
				UtilG.Log("东西去哪了？？？？？？？");
		}
		
		public override void CloseWin(GameObject _go)
		{
			base.CloseWin(_go);
			
			// Removal and UpdateInitial(false) run right after the base close, with no closing
			// effect.
			mRt.RemoveWinOnlineAward();
			mRt.UpdateInitial(false);
		}
	}
}
