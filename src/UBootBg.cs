/*
 * Builds the boot background inside a container that is recreated on each UpdateCont. When _bool
 * is true and the saved int TW_FISRT_OPEN is not 2, it shows background1 plus a speech bubble with
 * the text mSayDic[2000 + p_Idx] and sets Cf.IS_CLICKSAYTEXT; otherwise it shows the plain
 * background and leaves that flag false. InitData must run before AddStatic because the bubble
 * reads the dictionary. UpadateSayLable later re-reads p_Idx to swap the line in place.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class UBootBg : RgContainer 
	{
		UMain mRt;
		public int p_Idx = 1;
		RgContainer mCont;
		RgLabel mLab;


		/// <summary>
		/// Keys run from 2001 to 2020, so p_Idx must stay within 1 to 20; any other value makes the
		/// indexer throw KeyNotFoundException.
		/// </summary>
		Dictionary<int, string> mSayDic = new Dictionary<int, string>();

		public UBootBg(){}

		public void Init(UMain _context)
		{
			mRt = _context;
			InitData();
			AddStatic();
		}

		void InitData()
		{
			mSayDic.Clear();
			mSayDic.Add(2001, "姊姊姊姊\n你看這個人在看我們。" );
			mSayDic.Add(2002, "他是不是想知道\n我們會說什麼?" );
			mSayDic.Add(2003, "因為第一次加載遊戲會\n等很久，所以我們在這！" );
			mSayDic.Add(2004, "你是不是很無聊\n一直盯著我們?" );
			mSayDic.Add(2005, "你猜左邊的是姊姊\n還是右邊的呢?" );
			mSayDic.Add(2006, "如果你繼續點擊，\n進遊戲就送你首抽!" );
			mSayDic.Add(2007, "剛剛姊姊騙你的，\n我們比較傲嬌嘛~" );
			mSayDic.Add(2008, "希望你在遊戲裡面\n召喚出厲害的式神!" );
			mSayDic.Add(2009, "看來你很無聊\n一直打擾我們。" );
			mSayDic.Add(2010, "其實我也不知道說什麼\n但你一直點畫面。" );
			mSayDic.Add(2011, "遊戲裡面有元素相剋\n一定要背起來喔!" );
			mSayDic.Add(2012, "你覺得遊戲下載很慢? \n再等等嘛！" );
			mSayDic.Add(2013, "遊戲下載越久，\n就代表它越好玩的~" );
			mSayDic.Add(2014, "我的名字不叫雷姆，\n我叫做玲音！" );
			mSayDic.Add(2015, "你知道中二病嗎? \n它是日本的流行語！" );
			mSayDic.Add(2016, "式神有很多種類，\n連天照都能召喚~" );
			mSayDic.Add(2017, "月讀是日本的神祇，\n可以掌管夜晚喔~" );
			mSayDic.Add(2018, "這遊戲召喚的動畫很棒，\n我們有3D轉移畫面喔!" );
			mSayDic.Add(2019, "你覺得我們講話無聊? \n太難過了!" );
			mSayDic.Add(2020, "如果你沒空，\n可以放著手機去做其他事~" );
		}

		void AddStatic()
		{
			UpdateCont(true);
		}

		public void UpdateCont(bool _bool = true)
		{
			mLab = UtilG.Destory(mLab);
			mCont = UtilG.Destory(mCont);
			mCont = RgCreator.CreateContainer(this, "mStart");
			AddBackground(_bool);
		}

		public void AddBackground(bool _bool = true )
		{
			Cf.IS_CLICKSAYTEXT = false;
			RgTexture tBg = null;
			if(_bool)
			{
				if(PlayerPrefs.GetInt("TW_FISRT_OPEN",0) == 2)
				{
					tBg = RgCreator.CreateTexture(mCont, "internalNGUI/Textures/background", "background", 0f, 0f, 11);
					float s = tBg.Height/tBg.Width;
					tBg.SetWH(Cf.screenToAppWidth, Cf.screenToAppWidth * s);
				}
				else
				{
					tBg = RgCreator.CreateTexture(mCont, "internalNGUI/Textures/background1", "background1", 0f, 0f, 11);
					float s = tBg.Height/tBg.Width;
					tBg.SetWH(Cf.screenToAppWidth, Cf.screenToAppWidth * s);

					//萌娘
					RgContainer tSayCont = RgCreator.CreateContainer(mCont, "tSayCont", -130f, 78f, 12);
					RgCreator.CreateTexture(tSayCont, "internalNGUI/Textures/bubble", "bubble", 0f, 0f, 1);
					int tkeyIdx = 2000 + p_Idx;
					mLab  = RgCreator.CreateText(tSayCont, mSayDic[tkeyIdx], 0f, 10f, 10, 26, UIWidget.Pivot.Center);
					mLab.SetSpacling(0, 10);

					// The bubble keeps its design offset as a fraction of screen size: x is
					// -130/960 of the app width and y is 78/640 of Screen.height, so a
					// 1280-pixel-high screen gives y = 156. Screens under 640 pixels high keep y =
					// 78.
					float tValueLR = -130/960f;
					float tvalueTB = 78/640f;
					int h = UtilG.Int(Screen.height * tvalueTB);

					if(Screen.height < 640)
						h = 78;
					tSayCont.SetPos(new Vector3(Cf.screenToAppWidth * tValueLR, h, 0));
					mLab.Text = mSayDic[tkeyIdx];

					Cf.IS_CLICKSAYTEXT = true;
				}


			}
			else
			{
				tBg = RgCreator.CreateTexture(mCont, "internalNGUI/Textures/background", "background", 0f, 0f, 11);
				float s = tBg.Height/tBg.Width;
				tBg.SetWH(Cf.screenToAppWidth, Cf.screenToAppWidth * s);
			}



			// Sits at depth -1, below the texture at depth 11, and is 20 units larger than the app
			// screen, so any area the scaled texture leaves uncovered stays black.
			RgSprite tBlackBg = RgCreator.CreateSprite(mCont, Cf.mBasePrePr, "bg_white", 0f, 0f, -1);
			tBlackBg.SetColor(Color.black);
			tBlackBg.SetWH(Cf.screenToAppWidth + 20f, Cf.screenToAppHeight + 20f);
		}

		public void UpadateSayLable()
		{
			if(mCont != null && mLab != null)
			{
				// Only the text changes; the bubble is not rebuilt, and the update is skipped when
				// either widget is missing.
				int tK = 2000 + p_Idx;
				mLab.Text = mSayDic[tK];
			}
		}
	}
}
