/*
 * Builds a summon window driven by Dt.inst.dFevergacha. The static layout is laid out once, then a
 * scrolling unit list, a point-reward list sorted by required points, and the player's point total
 * are filled in. Clicking a unit opens a layered detail panel with a rotatable 3D model, stats,
 * skills and a hold-to-show wake hint. The two summon buttons send an HTTP action carrying count 1
 * or 10 plus the gacha id. UpdateContents rebuilds the countdown bar, which ticks each second once
 * a day or less remains. The scene light is zeroed while the window is open and turned back to 20
 * degrees on close, before UMain is told to remove the window.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// Panel layering follows container depth and sorting order: the window sits at 7, the unit
    /// detail panel at 9, the wake hint at 10 and the skill tooltip at 12, so each pop-up draws
    /// above the one that opened it.
    /// </summary>
    public class UWinSummonFevreGacha : UWin {
		/// <summary>
		/// Owner UI root, kept for sending network requests, opening the rules board and removing
		/// this window on close.
		/// </summary>
		public UMain mRt; 

		/// <summary>
		/// Root container for the whole window; every other container here is built beneath it.
		/// </summary>
		public RgContainer mWinCont;

		private RgTexture mBg;

		private RgContainer mUnitListCont;
        private RgContainer mInfoCont;
		private RgContainer mAwardListCont;

		private RgContainer mPetPanelCont;
		private RgContainer mSkillPanel;
		/// <summary>
		/// Wake hint container, alive only while its icon is held down.
		/// </summary>
		private RgContainer tWakePanel;
		/// <summary>
		/// 3D model shown in the detail panel; disposed before a new one is created, and rotated by
		/// drag events.
		/// </summary>
		private EPreFightUnit mUnitGo;

		private RgContainer mExtraAwardCont;
		private RgContainer mAwardCont;

		private RgLabel mSummonBtnWord;

		private RgSprite mSummonBtnMask;

		private RgContainer mTimeCountCont;

		/// <summary>
		/// Remaining seconds, shared by the two timer callbacks: one decrements it and the other
		/// reads it to redraw the text and bar.
		/// </summary>
		private int mSecond;

		
		public UWinSummonFevreGacha() { 

		}

		public override void Init (UMain _uMain) { 
			// Stored before the layout is built so that click handlers created during AddStatic
			// can reach the root.
			mRt=_uMain;
            AddStatic();
            // The opening effect is applied only when the window container and its transform
            // exist.
            if (mWinCont!=null && mWinCont.tf!=null) {
				UtilUI.SetWinNewEffect2(mWinCont);
			}
		}
            
        private void AddStatic() { 
            // The light is set to zero angles for as long as the window is open; CloseWin turns it
            // back.
            World.mLight.transform.localEulerAngles=new Vector3 (0f,0f,0f);                

            // The existing window container is handed to UtilG.Destory and the field takes its
            // result before a fresh container is made, so a rebuild does not stack a second copy.
            mWinCont=UtilG.Destory(mWinCont);
            mWinCont=RgCreator.CreateContainer(this,"mWinCont",0f,0f,0);                
            // Depth and sorting order 7 form the base layer that the pop-up panels stack above.
            mWinCont.SetPanel().depth=7;
            mWinCont.SetPanel().sortingOrder=7;
            mBg=UtilUI.CreateColorCoverLayer(mWinCont,1f);            
            RgSprite mLogo=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","panel_bg_7",242f,-6,1);
            mLogo.SetStyle(UIBasicSprite.Type.Sliced);
            mLogo.SetWH(458,626);
			RgSprite _close=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","back_btn_1",418.0f,284.0f,2);	
            var evClose = _close.GetEventLis();
            evClose.onClick += CloseWin;
            RgSprite mTitleGround=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","panel_name_bg",248f,290,2);                    
            RgSprite mTitle=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Text/Text","fevertitle",248f,292,3);  
            mTitle.SetScale(0.75f);
            //date        
            RgLabel mDate=RgCreator.CreateText(mWinCont,Lang.inst().Get(2,1504),240.0f,245f,12,21);                
            mDate.SetColor(Color.white);
			//info
			RgSprite mNtice=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","panel_box_2",237.0f,189,1);                    
            mNtice.SetStyle(UIBasicSprite.Type.Sliced);
            mNtice.SetWH(424,118);                    
            RgLabel mNoticeLabel=RgCreator.CreateText(mWinCont,Lang.inst().Get(2,1521),241.0f,107f,12,21);                        
            mNoticeLabel.SetColor(Color.white);
            //award panel
            RgSprite mAwardUp=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","panel_box_2",238.0f,-39,2);                    
            mAwardUp.SetStyle(UIBasicSprite.Type.Sliced);
            mAwardUp.SetWH(424,288);                    
            RgLabel mAwardUpLabel=RgCreator.CreateText(mWinCont,Lang.inst().Get(2,1527),238.0f,-48f,12,21);                        
            mAwardUpLabel.SetColor(Color.white);
			//summon
			RgSprite mSummon=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","panel_box_2",237.0f,-114,2);                    
            mSummon.SetStyle(UIBasicSprite.Type.Sliced);
            mSummon.SetWH(424,135);

			RgSprite mNoticeUpBg=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","panel_bg_1",240.0f,244.5f,2);
            mNoticeUpBg.SetStyle(UIBasicSprite.Type.Sliced);
            mNoticeUpBg.SetWH(182.0f,34f);
            RgSprite mNoticeDownBg=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","panel_bg_1",238.0f,107.0f,2);
            mNoticeDownBg.SetStyle(UIBasicSprite.Type.Sliced);
            mNoticeDownBg.SetWH(163.0f,34f);
            RgSprite mAwardBg=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","panel_bg_1",238.0f,-49.0f,2);
            mAwardBg.SetStyle(UIBasicSprite.Type.Sliced);
            mAwardBg.SetWH(163.0f,34f);
            
            //single
            RgSprite siglePlane=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","bg_5",104f,-255f,3);            
            RgSprite singleWord=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Text/Text","zhaohuan",104f,-235f,5);            
            RgSprite mSingleGem=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","gem_icon",82.0f,-272f,5);
            mSingleGem.SetStyle(UIBasicSprite.Type.Sliced);
            mSingleGem.SetWH(45f,45f);

            // Price and point labels are fixed text here rather than read from the gacha data.
            RgLabel mSingle=RgCreator.CreateText(mWinCont,"200",130.0f,-272f,12,27);                
            mSingle.SetColor (Color.white);

            RgLabel mSingleScore=RgCreator.CreateText(mWinCont,"[ffff00]+2[-]PT",60.7f,-200.8f,12,16);                            
            mSingleScore.SetColor (Color.white);
            // Pressed-state overlay, hidden until the single-summon plate is held.
            RgSprite tPress = RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","bg_1",104.0f,-255.0f,4);
            tPress.active = false;
            var singleEvent = siglePlane.GetEventLis();
            // The listener parameter carries the summon count read by SummonClick; this plate uses
            // 1.
            singleEvent.parameter = 1;
            singleEvent.onClick += SummonClick;
            // The overlay stays visible exactly while the press lasts: true on press, false on
            // release.
            singleEvent.onPress += ((_obj,_press)=> { tPress.active = _press;});
            //activity            
            RgSprite mSinglePrice=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","flag_123",-443.0f,286.0f,2);
            var singlePriceEvent = mSinglePrice.GetEventLis();
            // The flag sprite and the question icon above it both open the same rules board.
            singlePriceEvent.onClick += OnClickQuestion;

            RgSprite mSingleQuestion=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","flag_118",-444.0f,287.0f,3);
            mSingleQuestion.SetScale(0.6f);
            var singleQuestionEvent = mSingleQuestion.GetEventLis();
            singleQuestionEvent.onClick += OnClickQuestion;
            //ten
            RgSprite tenPlane=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","bg_5",317f,-255f,3);
            tenPlane.SetStyle(UIBasicSprite.Type.Sliced);
            tenPlane.SetWH(270f,85f);
            RgSprite tenWord=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Text/Text","shilianzhaohuan",323f,-239f,5);                        
            RgSprite mTenGem=RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","gem_icon",272.0f,-272f,5);
            mTenGem.SetStyle(UIBasicSprite.Type.Sliced);
            mTenGem.SetWH(45f,45f);

            RgLabel mTen=RgCreator.CreateText(mWinCont,"1800",333.0f,-275f,12,27);                
            mTen.SetColor(Color.white);

            RgLabel mTenScore=RgCreator.CreateText(mWinCont,"[ffff00]+20[-]PT",423.0f,-200f,12,16);                            
            mTenScore.SetColor (Color.white);
            RgSprite tPressTen = RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base","btn_3",317f,-255f,4);
            tPressTen.SetStyle(UIBasicSprite.Type.Sliced);
            tPressTen.SetWH(270f,90f);
            tPressTen.active = false;
            var tenEvent = tenPlane.GetEventLis();
            // A count of 10 makes SummonClick send the ten-summon request.
            tenEvent.parameter = 10;
            tenEvent.onClick += SummonClick;
            tenEvent.onPress += ((_obj,_press)=> { tPressTen.active = _press;});
            // Feature art fills the left half of the window, opposite the right-hand panels.
            RgTexture demo_down=RgCreator.CreateTexture(mWinCont,"externalNGUI/Textures/summon_texture_200010","summon_texture_200010",-235.0f,0.0f,1);
            demo_down.SetWH(472,622);
            // The unit list, award list and info text each replace their own container, so any of
            // them can be rebuilt on its own.
            AddUnitList ();
			AddAwardList ();
			AddInfo ();
		}	

        /// <summary>
        /// Only two requests are possible: parameter 1 sends a=1, and any other value, including
        /// the 10 set on the ten plate, sends a=10. Both append the current gachaid as c.
        /// </summary>
        public void SummonClick(GameObject _obj) {
            int num = (int)_obj.GetListener().parameter;
            if (num == 1) { 
                RgNetwork.SendHttp(mRt,"action","&key=u2&a=1&c=" + Dt.inst.dFevergacha.gachaid);
            } else { 
                RgNetwork.SendHttp(mRt,"action","&key=u2&a=10&c=" + Dt.inst.dFevergacha.gachaid);
            }            
        }

		/// <summary>
		/// One icon per entry in dFevergacha.cts, laid out 90 units apart inside a 400x130 mask
		/// starting at x = -152, so entry 0 sits at -152 and entry 4 at 208.
		/// </summary>
		private void AddUnitList() {
            mUnitListCont=UtilG.Destory(mUnitListCont);
            mUnitListCont=RgCreator.CreateContainer(mWinCont,"mUnitListCont",0,0,0);
            RgContainer mMaskCont =UtilUI.CreateMask(mWinCont,new Vector3(240,179,0),new Vector4(0f,0f,400f,130f),8,8);
            for (int i=0; i < Dt.inst.dFevergacha.cts.Count; i++) { 
                RgContainer mCont=RgCreator.CreateContainer(mMaskCont,"tCont",-152 + i*90,0,1);
                // Each entry is resolved to a base unit through its cid, and that base unit is
                // what the detail panel shows.
                RDUnit tUnit=RDUnit.GetBaseByKindId(Dt.inst.dFevergacha.cts[i].cid);
                UtilIcon.GetUnitIcon(tUnit,mCont,0,0,1,1f,0);
                RgSprite mFrame=RgCreator.CreateSprite(mCont,"externalNGUI/Atlas/Base/Base","head_frame",0,0,3);
                // The frame is almost fully transparent but still receives clicks, and its drag is
                // forwarded to the mask's parent so dragging scrolls the list horizontally.
                mFrame.SetAlpha(0.02f);
                mFrame.SetDragScroll(mMaskCont.parent.tf,UIScrollView.Movement.Horizontal);
                var mEvent=mFrame.GetEventLis();
                // tUnit is declared inside the loop, so each lambda captures its own unit rather
                // than the last one.
                mEvent.onClick += (_obj)=> {
                    ShowPet(tUnit);
                };
            }        
		}	

		/// <summary>
		/// The detail panel rebuilds fully on every call: the old container is released, the model
		/// is recreated and stats, skills, effects and the hold-to-show wake icon are added.
		/// </summary>
		private void PetPanel(RDUnit _unit){ 
			World.mLight.transform.localEulerAngles=Vector3.zero;
			mPetPanelCont=UtilG.Destory(mPetPanelCont);
			mPetPanelCont=RgCreator.CreateContainer(mWinCont,"mPetPanelCont",0f,0f,0);
			// Depth and sorting order 9 place the panel above the window's 7.
			mPetPanelCont.SetPanel().depth=9;
			mPetPanelCont.SetPanel().sortingOrder=9;
			UtilUI.CreateCoverLayer(mPetPanelCont);
			RgSprite mPetPanelBg=RgCreator.CreateSprite(mPetPanelCont,"externalNGUI/Atlas/Base/Base","panel_bg_7",0f,-14f,0);
			mPetPanelBg.SetStyle(UIBasicSprite.Type.Sliced);
			mPetPanelBg.SetWH(620,515);

			// The collider fetched here is not used further in this method.
			var coll=mPetPanelBg.GetCollider();			

			RgSprite mPetPanelLineUp=RgCreator.CreateSprite(mPetPanelCont,"externalNGUI/Atlas/Base/Base","panel_bg_bar_1",0,150f,1);
			mPetPanelLineUp.SetStyle(UIBasicSprite.Type.Sliced);
			mPetPanelLineUp.SetWH(550,6);

			RgLabel mPetPanelName=RgCreator.CreateText(mPetPanelCont,_unit.name,0f,185f,1,28);

			// The element icon's right edge sits 10 units left of the centred name, worked out
			// from half the name width, so it stays beside names of any length.
			RgSprite mPetPanelElement=RgCreator.CreateSprite(mPetPanelCont,"externalNGUI/Atlas/Base/Base","element_" + Cf.GetTexSuffixByElement(_unit.element),-10-mPetPanelName.Width/2f,185f,1,UIWidget.Pivot.Right);
			UWinTool.GetUnitStar(_unit,mPetPanelCont,mPetPanelName.Width/2f+20,185,1,0,20,false);

			// The previous model is disposed first, so opening another unit leaves only one model
			// in the scene.
			if (mUnitGo!=null) { 
				mUnitGo.Dispose();
			}
			mUnitGo=EPreFightUnit.Create(new Vector3(0,-180,0),this,mPetPanelCont,_unit,true,0f,-165f,-500);
			mUnitGo.SetIdleAnim();
			// A small downward tilt is applied once; later drags only turn the model about its
			// vertical axis.
			mUnitGo.tf.localEulerAngles=new Vector3(-10f,0f,0f);  

            RgSprite mUnitShadow=RgCreator.CreateSprite(mPetPanelCont,"externalNGUI/Atlas/Base/Base","ShadowPlanTex",0,-170,5);
			mUnitShadow.SetWH(180,64);
			AddPetEffect(mPetPanelCont,_unit);

			// A 300x300 sprite at alpha 0.005 on depth 20 lies over the model as an invisible drag
			// surface feeding UnitRoation.
			RgSprite mUnitRoation=RgCreator.CreateSprite(mPetPanelCont,"externalNGUI/Atlas/Base/Base","bg_white",0f,-33f,20);
			mUnitRoation.SetWH(300f,300f);
            mUnitRoation.SetAlpha (0.005f);
            var rotEvent = mUnitRoation.GetEventLis(false,false);
            rotEvent.onDrag += UnitRoation;
			UnitProperty(_unit,mPetPanelCont);
			UnitSkill(_unit,mPetPanelCont);

			RgContainer mItem=RgCreator.CreateContainer(mPetPanelCont,"tItem",232f,92.5f,0);
			UtilIcon.GetUnitIconImage(_unit,mItem,0f,0f);

			RgSprite mPress=RgCreator.CreateSprite (mItem,"externalNGUI/Atlas/Base/Base","bg_white",0f,0f,5);

			mPress.SetWH(80f,80f);
			mPress.SetAlpha(0.005f);

            var mPressEvent = mPress.GetEventLis(false,false);
            // Holding the portrait builds the wake hint and releasing it releases that hint, so
            // the hint lives only as long as the press.
            mPressEvent.onPress += ((_obj,_press)=> { 
                if (_press) { 
                    WakePanel(_unit,mPetPanelCont);
                } else { 
                    tWakePanel=UtilG.Destory(tWakePanel);
                }             
            });
            
			RgSprite mPetPanelClose=RgCreator.CreateSprite(mPetPanelCont,"externalNGUI/Atlas/Base/Base","back_btn_1",260.0f,224.0f);
			var mPetPanelCloseEvent=mPetPanelClose.GetEventLis();
			mPetPanelCloseEvent.onClick += ((_obj)=> {
				// Only the detail panel is released; the gacha window underneath stays open.
				mPetPanelCont=UtilG.Destory(mPetPanelCont);
			});


			RgContainer mEvaluateBtnCont=RgCreator.CreateContainer(mPetPanelCont,"tEvaluateBtnCont",-255f,110,5);
			RgSprite mEvaluateBtn=RgCreator.CreateSprite(mEvaluateBtnCont,"externalNGUI/Atlas/Base/Base","bg_76",0,0f);
			RgSprite mEvaluateWord=RgCreator.CreateSprite(mEvaluateBtnCont,"externalNGUI/Atlas/Text/Text","pingjia",0,0f,2);
             var evBtn = mEvaluateBtn.GetEventLis(true);
             // The evaluate view is created under the detail panel, so closing that panel removes
             // it too.
             evBtn.onClick += ((_obj)=> {
				UWinTool.UnitEvaluate(mPetPanelCont,_unit,0f,0f,12,-1000,true);
			});
		}

		/// <summary>
		/// Up to two particle effects are added beneath the model, chosen by star count and wake
		/// data.
		/// </summary>
		private void AddPetEffect (RgContainer _parent,RDUnit _unit)
		{
			GameObject tBounceEffect=null;
			string tBouncePath = string.Empty;
			string tSuf = Cf.GetTexSuffixByElement(_unit.element);
			// The level part of the path is capped at 6: a star of 7 still builds "_LV06", while a
			// star of 4 builds "_LV04".
			tBouncePath="juexingxiaoguo_" + tSuf + "/juexingxiaoguo_" + tSuf + "_LV0" + (_unit.star<=6?_unit.star:6) + "_jiaoxiaguang";
			UtilG.Log("tEffectPath = " + tBouncePath);
			// The first effect plays from 4 stars up; below that no effect is created and the path
			// built above is only logged.
			if(_unit.star >= 4)
			{
				tBounceEffect=Util3D.PlayParticleEffect(_parent.tf,"Effect/Rg/Prefab/juexingxiaoguo_20150406/" + tBouncePath,new Vector3(0f,-167f,-350f));
				tBounceEffect.transform.localScale=new Vector3(57f,57f,57f);
				// Scale 57 and the UI layer make the particle effect render among the UI widgets
				// at panel scale.
				tBounceEffect.transform.SetTreeLayer("Layer_UI");
			}

			GameObject tFlameEffect=null;
			string tFlamePath = string.Empty;
			tFlamePath="juexingxiaoguo_" + tSuf + "/juexingxiaoguo_" + tSuf + "_LV0" + (_unit.star<=6?_unit.star:6) + "_beihouyan";
			// The second effect needs both a non-null wakeFromData and more than 4 stars, so a
			// 4-star unit gets the first effect only.
			if(_unit.wakeFromData != null && _unit.star > 4)
			{
				tFlameEffect=Util3D.PlayParticleEffect(_parent.tf,"Effect/Rg/Prefab/juexingxiaoguo_20150406/" + tFlamePath,new Vector3(0F,-175f,-350f));
				tFlameEffect.transform.localScale=new Vector3(57f,57f,57f);
				tFlameEffect.transform.SetTreeLayer("Layer_UI");
			}
		}

        /// <summary>
        /// Labels sit in a left column and values in a right column, with stats computed at the
        /// maximum level for the unit's star count.
        /// </summary>
        private void UnitProperty(RDUnit _unit,RgContainer _parent) {
            RgContainer mCont = RgCreator.CreateContainer(_parent,"tPropertyCont",0,0,0);
            RgLabel mLevelLabel = RgCreator.CreateText(mCont,"Max Lv.",-285f,-107.0f,1,22,UIWidget.Pivot.Left);
            RgLabel mHpLabel =RgCreator.CreateText(mCont,Lang.inst().Get(1,11),-285f,-139.0f,1,22,UIWidget.Pivot.Left);
            RgLabel mAtkLabel =RgCreator.CreateText(mCont,Lang.inst().Get(1,12),-285f,-170.0f,1,22,UIWidget.Pivot.Left);
            RgLabel mDefLabel =RgCreator.CreateText(mCont,Lang.inst().Get(1,13),-285,-203.0f,1,22,UIWidget.Pivot.Left);
            RgLabel mAatkSpeedLabel =RgCreator.CreateText(mCont,Lang.inst().Get(1,14),-285,-234.0f,1,22,UIWidget.Pivot.Left); 
            mLevelLabel.SetColor(0xfff799ff);
            mHpLabel.SetColor(0xfff799ff);
            mAtkLabel.SetColor(0xfff799ff);
            mDefLabel.SetColor(0xfff799ff);
            mAatkSpeedLabel.SetColor(0xfff799ff);

            // Star to maximum level: 1 maps to 15 and each further star adds 5, up to 40 at 6. A
            // star outside 1 to 6 makes the lookup throw KeyNotFoundException.
            Dictionary<int,int> _tDic = new Dictionary<int,int>(){
                {1,15},
                {2,20},
                {3,25},
                {4,30},
                {5,35},
                {6,40}
            };

            
            RgLabel mLevel =RgCreator.CreateText(mCont,"NGUI/Font/num",""+_tDic[_unit.star],-123f,-107.0f,1,22,UIWidget.Pivot.Right);
            // Each stat calls UWinStrength.CurrentProperty with the max level from the table, so a
            // 3-star unit shows its values at level 25.
            RgLabel mHp =RgCreator.CreateText(mCont,"NGUI/Font/num",""+(int)UWinStrength.CurrentProperty(_unit,_tDic[_unit.star]).hp,-123f,-139.0f,1,22,UIWidget.Pivot.Right);
            RgLabel mAttack= RgCreator.CreateText(mCont,"NGUI/Font/num",""+(int)UWinStrength.CurrentProperty(_unit,_tDic[_unit.star]).atk,-123f,-170.0f,1,22,UIWidget.Pivot.Right);
            RgLabel mDef = RgCreator.CreateText(mCont,"NGUI/Font/num",""+(int)UWinStrength.CurrentProperty(_unit,_tDic[_unit.star]).def,-123,-203.0f,1,22,UIWidget.Pivot.Right);
            // The initial text of this label is replaced below by the seconds-per-attack value.
            RgLabel mSpeed = RgCreator.CreateText(mCont,""+(int)UWinStrength.CurrentProperty(_unit,_tDic[_unit.star]).atkSpeed,-70,-234.0f,1,22,UIWidget.Pivot.Right);
            
			// atkSpeedBase is in thousandths of a second; when it is zero the plain atkSpeed field
			// is used instead.
			float tAtkSpeed = _unit.atkSpeedBase/1000f;
			if(_unit.atkSpeedBase == 0f)
				tAtkSpeed=_unit.atkSpeed/1000f;
			
			// atkSpeedExt is a percentage bonus that divides the interval: base 1500 with ext 25
			// gives 1.5 / 1.25 = 1.2, rounded to two decimals.
			float tAtkSpeedRate = 1 + _unit.atkSpeedExt/100f;
            mSpeed.Text=Math.Round(tAtkSpeed/tAtkSpeedRate,2) + "秒/次";

            string strPath = string.Empty;
            // A kindFunc that no case matches leaves the path empty.
            switch(_unit.kindFunc)
            {
            case Cf.AtkOrDef.Aid:
                strPath = "fuzhuxing";
                break;
            case Cf.AtkOrDef.Attack:
                strPath = "gongjixing";
                break;
            case Cf.AtkOrDef.Defence:
                strPath = "fangyuxing";
                break;
            case Cf.AtkOrDef.Power:
                strPath = "tilixing";
                break;
            case Cf.AtkOrDef.Doctor:
                strPath = "zhiliaoxing";
                break;
            case Cf.AtkOrDef.Material:
                strPath = "cailiaoxing";
                break;
            default:
                break;
            }
            // Material units show only their type sprite; every other type shows a range sprite
            // and then the type sprite further right.
            if(_unit.kindFunc==Cf.AtkOrDef.Material)
            {
                RgSprite mJob=RgCreator.CreateSprite(mCont,"externalNGUI/Atlas/Text/Text",strPath,-248f,-73.0f,1);
            }
            else
            {
                string strCampPath = string.Empty;
                // castRange greater than 1 picks one range sprite; 1 or less picks the other.
                if(_unit.castRange>1)
                {
                    strCampPath = "yuancheng";
                }
                else
                {
                    strCampPath = "jinzhan";
                }
                RgSprite mAtkCamp =RgCreator.CreateSprite(mCont,"externalNGUI/Atlas/Text/Text",strCampPath,-247f,-73.0f,1);
                RgSprite mJob=RgCreator.CreateSprite(mCont,"externalNGUI/Atlas/Text/Text",strPath,-154f,-73.0f,1);
            }
        }

        /// <summary>
        /// Skills are taken from the base unit for this kindId, not from the unit passed in.
        /// </summary>
        private void UnitSkill(RDUnit _unit,RgContainer _parent) {
            RgContainer mCont = RgCreator.CreateContainer(_parent,"tSkillCont",171.7f,-205.6f,2);

            RDUnit tUnit = RDUnit.GetBaseByKindId(_unit.kindId);
            List<RDSkill> tSkills = new List<RDSkill>();
            for(int i=0;i<tUnit.skillList.Count;i++)
            {
                // openCondition 99 marks skills listed only when wakeFromData is set; any other
                // value is a minimum star count.
                if(tUnit.skillList[i].openCondition==99)
                {
                    if(tUnit.wakeFromData!=null)
                    {
                        tSkills.Add(tUnit.skillList[i]);
                    }
                }
                else if(tUnit.star>=tUnit.skillList[i].openCondition)
                {
                    tSkills.Add(tUnit.skillList[i]);
                }
            }
            // The leader skill is appended last, under the same star rule as normal skills.
            if(tUnit.leaderSkill!=null && tUnit.star >= tUnit.leaderSkill.openCondition)
            {
                tSkills.Add(tUnit.leaderSkill);
            }
            if(tSkills != null)
            {
                int tCount = 0;
                int tLine = 0;
                // Icons are placed in rows of two: i=0 at (85,0), i=1 at (0,0), then the column
                // resets and the row moves up 93, so i=2 lands at (85,93) and i=3 at (0,93).
                for(int i=0;i<tSkills.Count;i++)
                {
                    // SkillPress is attached as the press handler and the skill itself as the
                    // listener parameter that SkillPress reads back.
                    RgContainer mSkillCont=UtilIcon.SkillFightCont2(tSkills[i],mCont,85-tCount*85,tLine*93,2,SkillPress,tSkills[i],true);
                    mSkillCont.SetScale(0.75f);
                    tCount++;
                    if(i%2==1 && i!=0)
                    {
                        tCount = 0;
                        tLine++;
                    }
                }
            }
        }

		/// <summary>
		/// The panel compares the awakened form's skill list with the unawakened form's to find the
		/// skill that waking adds.
		/// </summary>
		private void WakePanel(RDUnit rdunit,RgContainer _parent)
		{
			tWakePanel=UtilG.Destory(tWakePanel);
			// The wake hint is pulled toward the camera on the z axis and layered at 10 so it
			// shows above the detail panel.
			tWakePanel=RgCreator.CreateContainer(_parent,"tWakePanel",26f,80,0,-800);
			tWakePanel.SetPanel().depth=10;
			tWakePanel.SetPanel().sortingOrder=10;
			
			RDUnit tUnit=null;
			
			// A unit that has wakeResultData is the unawakened form itself; otherwise wakeFromData
			// points back to that unawakened form. With neither, tUnit stays null and nothing is
			// drawn.
			if (rdunit.wakeResultData!=null) {
				tUnit=rdunit;
			}
			else if (rdunit.wakeFromData!=null)
			{
				tUnit=rdunit.wakeFromData;
			}
			
			
			// The panel is built only when waking adds skills, meaning the awakened list is longer
			// than the current one.
			if(tUnit != null && tUnit.wakeResultData.skillList.Count > tUnit.skillList.Count)
			{
				RDSkill tSkill=null;
				for(int i=0;i<tUnit.wakeResultData.skillList.Count;i++)
				{
					// Any id found in the unawakened list is set to 0, so the first id that stays
					// positive marks the added skill. Ids of zero or less never match.
					int tId=tUnit.wakeResultData.skillList[i].id;
					for(int j=0;j<tUnit.skillList.Count;j++)
					{
						if(tId == tUnit.skillList[j].id)
						{
							tId = 0;
							break;
						}
					}
					if(tId>0)
					{
						tSkill=tUnit.wakeResultData.skillList[i];
						break;
					}
				}
				RgSprite mPanel=RgCreator.CreateSprite(tWakePanel,"externalNGUI/Atlas/Base/Base","panel_bg_8",0,5,1);
				mPanel.SetStyle(UIBasicSprite.Type.Sliced);
				mPanel.SetWH(300f,100f);
				
				RgSprite mLine=RgCreator.CreateSprite(tWakePanel,"externalNGUI/Atlas/Base/Base","panel_bg_bar_1",0,20f,1);
				mLine.SetStyle(UIBasicSprite.Type.Sliced);
				mLine.SetWH(270f,6f);
				
				RgSprite mFlag1=RgCreator.CreateSprite(tWakePanel,"externalNGUI/Atlas/Base/Base","flag_30",-130f,34,1);
				
				RgSprite mFlag2=RgCreator.CreateSprite(tWakePanel,"externalNGUI/Atlas/Base/Base","flag_30",130f,34,1);
				
				// With a new skill found, its name is shown, and the title depends on which side
				// of the wake relation the viewed unit is on; without one, a fixed text is shown
				// instead.
				if(tSkill != null)
				{
					RgLabel mText1=RgCreator.CreateText(tWakePanel,Lang.inst().Get(2,359) + "：[" + tSkill.name + "]",0f,-2f,2,16);
					mText1.SetMaxWidth(258);
					if(rdunit.wakeFromData!=null)
					{
                        RgLabel mWakeTitle=RgCreator.CreateText(tWakePanel,Lang.inst().Get(2,362),0,34,2,21); 	
                        mWakeTitle.SetColor(Color.yellow);
					}
					else if(rdunit.wakeResultData!=null)
					{
                        RgLabel mWakeTitle=RgCreator.CreateText(tWakePanel,Lang.inst().Get(2,381),0,34,2,21);
                        mWakeTitle.SetColor(Color.yellow);
					}
				}
				else
				{
					RgLabel mText1=RgCreator.CreateText(tWakePanel,Lang.inst().Get(2,382),0f,-2f,2,16);
					mText1.SetMaxWidth(258);
				}
				
				RgLabel mText2=RgCreator.CreateText(tWakePanel,Lang.inst().Get(2,383),0f,-24f,2,16);
				mText2.SetMaxWidth(258);
			}
		}

        /// <summary>
        /// Holding a skill icon builds a tooltip from the RDSkill stored as the listener parameter;
        /// releasing it releases the tooltip.
        /// </summary>
        private void SkillPress(GameObject _obj,bool _press)
        {
            RDSkill tSkill = (RDSkill)_obj.GetListener().parameter;
            if(_press)
            {
                mSkillPanel=UtilG.Destory(mSkillPanel);
                // The tooltip belongs to the detail panel and is layered at 12, above the wake
                // hint.
                mSkillPanel=RgCreator.CreateContainer(mPetPanelCont,"mSkillPanel",0f,-100,0,-800);
                mSkillPanel.SetPanel().depth=12;
                mSkillPanel.SetPanel().sortingOrder=12;

                RgSprite mPointBg=RgCreator.CreateSprite(mSkillPanel,"externalNGUI/Atlas/Base/Base","panel_bg_8",0f,60,1,UIWidget.Pivot.Top);
                mPointBg.SetStyle(UIBasicSprite.Type.Sliced);

                RgSprite mFlag1=RgCreator.CreateSprite(mSkillPanel,"externalNGUI/Atlas/Base/Base","flag_30",-130f,33,1);

                RgSprite mFlag2=RgCreator.CreateSprite(mSkillPanel,"externalNGUI/Atlas/Base/Base","flag_30",130f,33,1);

                RgSprite mLine=RgCreator.CreateSprite(mSkillPanel,"externalNGUI/Atlas/Base/Base","panel_bg_bar_1",0f,15,1);
                mLine.SetStyle(UIBasicSprite.Type.Sliced);
                mLine.SetWH(270f,6f);
                
                RgLabel mSkillName=RgCreator.CreateText(mSkillPanel,tSkill.name,0f,34.0f,32,21);
                mSkillName.SetMaxLines(1);
                mSkillName.SetMaxWidth(160);
                mSkillName.SetColor(Color.yellow);

                RgLabel mSkillInfo=RgCreator.CreateText(mSkillPanel,tSkill.desc,-130,0.0f,22,16,UIWidget.Pivot.TopLeft);
                mSkillInfo.SetMaxWidth(260);
                mSkillInfo.SpacingY=10;
                UtilG.Log("_skill.desc.Length / 260 + 1======" + tSkill.desc.Length + "======" + (tSkill.desc.Length * 16 /260 + 1));
                // Height is estimated with integer maths, treating each character as 16 units on a
                // 260-unit line: a 40-character description gives 640/260 = 2, plus 1 makes 3
                // lines, so 3*26 + 60 = 138.
                mPointBg.SetWH(300,(tSkill.desc.Length * 16 /260 + 1) * 26 + 60);
            }
            else
            {
                mSkillPanel=UtilG.Destory(mSkillPanel);
            }
        }
		
		/// <summary>
		/// Horizontal drag turns the model about the world up axis with the sign reversed: a drag
		/// of +5 turns it -5 degrees. Nothing happens when no model exists.
		/// </summary>
		private void UnitRoation(GameObject _obj,Vector2 delta)
		{
			if (mUnitGo!=null) { 
				mUnitGo.tf.Rotate(Vector3.up,-delta.x);
			}
		}

		public void ShowPet(RDUnit _rdUnit)
		{
			PetPanel(_rdUnit);
		}

		/// <summary>
		/// Shows the player's point total, inserted into the {0} slot of the localized template,
		/// along with a shrink-to-fit message.
		/// </summary>
		private void AddInfo() { 
            mInfoCont=UtilG.Destory(mInfoCont);
            mInfoCont=RgCreator.CreateContainer(mWinCont,"mInfoCont",0.0f,0.0f,0);
            String tInfo=Lang.inst().Get(2,1532) + "\t[ffff00]{0}[-] \tPT";
            RgLabel mPoint =RgCreator.CreateText(mInfoCont,string.Format(tInfo,Dt.inst.dFevergacha.userpt),131f,66f,12,21);
            mPoint.SetColor(Color.white);
            RgLabel mMessage =RgCreator.CreateText(mInfoCont,Lang.inst().Get(2,1533),244f,12f,12,24);
            mMessage.Overflow = UILabel.Overflow.ShrinkContent;
			mMessage.Alignment = NGUIText.Alignment.Left;
            mMessage.SetSpacling(0,4);
			mMessage.SetGradient(0xe57046ff,0xd5a82aff);
            mMessage.SetWH(420,50);
		}

        /// <summary>
        /// The shared dFevergacha.rts list is sorted in place by ascending pt, so every later
        /// reader of that list also sees the sorted order.
        /// </summary>
        private void AddAwardList() {   
            List<StageAward> tList=Dt.inst.dFevergacha.rts;
            tList.Sort(delegate(StageAward a,StageAward b) {
                return a.pt.CompareTo(b.pt);
            });
            mAwardListCont=UtilG.Destory(mAwardListCont);
            mAwardListCont=RgCreator.CreateContainer(mWinCont,"mAwardListCont",0,0,0);
            RgContainer mMaskCont =UtilUI.CreateMask(mWinCont,new Vector3(240f,-108f,0f),new Vector4(0f,0f,400f,130f),8,8);
            for (int i=0; i < Dt.inst.dFevergacha.rts.Count; i++) { 
                // Slots use the same 90-unit spacing from -152 as the unit list, inside their own
                // mask lower in the window.
                RgContainer mCont=RgCreator.CreateContainer(mMaskCont,"tCont",-152 + i*90,0,1);
                RgSprite mFrame=RgCreator.CreateSprite(mCont,"externalNGUI/Atlas/Base/Base","head_frame",0,0,3);
                // Both the slot container and the item icon forward drags to the scroll view, so
                // dragging on either scrolls the list.
                mCont.SetDragScroll(mMaskCont.parent.tf,UIScrollView.Movement.Horizontal);
                int type=Dt.inst.dFevergacha.rts[i].type;
                int iid = Dt.inst.dFevergacha.rts[i].iid;
                int num = Dt.inst.dFevergacha.rts[i].num;
                RgSprite mItemIcon=UWinTool.CreateGachaItemIcon(mCont,type,iid,num,num,0,0);                
                mItemIcon.SetDragScroll(mMaskCont.parent.tf,UIScrollView.Movement.Horizontal);
                // Long press details are attached under mAwardListCont with the item id, type and
                // count.
                UWinLongPress.Instance.SetLongPress(mAwardListCont,mItemIcon,240,34,iid,type,num,num);
                RgLabel mText=RgCreator.CreateText(mCont,string.Format(Lang.inst().Get(2,1522),Dt.inst.dFevergacha.rts[i].pt),2f,-57f,10,15);
                mText.SetColor(Color.white);
                RgSprite mSelected=RgCreator.CreateSprite(mCont,"externalNGUI/Atlas/Base/Base","hook_1",38f,-30f,10);
                // The tick appears once userpt reaches the tier's pt: 30 points marks tiers at 20
                // and 30 but not 40.
                mSelected.active=Dt.inst.dFevergacha.userpt >= Dt.inst.dFevergacha.rts[i].pt;                
            }    
		}	

        /// <summary>
        /// The countdown exists only after this is called; the initial layout does not draw it.
        /// </summary>
        public void UpdateContents() {
            UpdateTimeCount();        
        }

		/// <summary>
		/// Rebuilds the time panel from dFevergacha: etime is the seconds left and end minus start
		/// is the whole span.
		/// </summary>
		private void UpdateTimeCount ()
		{
			if (mTimeCountCont!=null) { 
				UtilG.Destory(mTimeCountCont);
			}
			mTimeCountCont=RgCreator.CreateContainer(mWinCont,"mTimeCountCont",0,0);
			mSecond = Dt.inst.dFevergacha.etime;
			// The bar is 426 wide at full span, so its width per second is 426 divided by the
			// span. For a 10-day span (864000 s) with 432000 s left the bar is 213 wide. A span of
			// zero or less keeps the rate at 0, giving an empty bar.
			int tAll = Dt.inst.dFevergacha.end - Dt.inst.dFevergacha.start;
			float tRate = 0f;
			if(tAll > 0)
			{
				tRate = 426f / tAll;
			}
			float tDays = mSecond / 86400f;
			RgSprite mTimePanel=RgCreator.CreateSprite(mTimeCountCont,"externalNGUI/Atlas/Base/Base","panel_box_3",-235,-258,2);
			mTimePanel.SetStyle(UIBasicSprite.Type.Sliced);
			mTimePanel.SetWH(450f,80f);
			mTimePanel.SetAlpha(0.8f);
			
			RgSprite mTimeBg=RgCreator.CreateSprite(mTimeCountCont,"externalNGUI/Atlas/Base/Base","flag_94",-235,-276,3);
			mTimeBg.SetStyle(UIBasicSprite.Type.Sliced);
			mTimeBg.SetWH(426f,26f);
			RgSprite mTime=RgCreator.CreateSprite(mTimeCountCont,"externalNGUI/Atlas/Base/Base","flag_92",-235,-276,5);
			mTime.SetStyle(UIBasicSprite.Type.Sliced);
			mTime.SetWH(426f,26f);
			RgSprite mTimeBar=RgCreator.CreateSprite(mTimeCountCont,"externalNGUI/Atlas/Base/Base","flag_93",-448,-276,4,UIWidget.Pivot.Left);
			mTimeBar.SetStyle(UIBasicSprite.Type.Sliced);
			mTimeBar.SetWH(426f,26f);
			RgLabel mTimeTittle=RgCreator.CreateText(mTimeCountCont,Lang.inst().Get(2,1509),-447,-245,3,25,UIWidget.Pivot.Left);
			mTimeTittle.SetColor(Color.yellow);
			RgLabel mTimeText=RgCreator.CreateText(mTimeCountCont,string.Empty,-235,-276,6,25);

			// Over one day left, days and hours are drawn once with no timer, so the text and bar
			// stay as they are until this method runs again.
			if(tDays>1)
			{
				// TimeSpan splits raw seconds: 93600 seconds gives 1 day and 2 hours.
				TimeSpan tTime = new TimeSpan( 0, 0, mSecond );
				mTimeText.Text=tTime.Days + Lang.inst().Get(2,87) + tTime.Hours + Lang.inst().Get(2,157);
                mTimeBar.Width=tRate*mSecond;
			}
			else
			{
                // The first callback only counts the shared seconds down; the second redraws from
                // that value.
                MDele.MCallback tCallback1 = delegate() {
                    mSecond--;
                };
                // Both callbacks are registered on the timer container with a 1-second interval,
                // so they go away when that container is released.
                mTimeCountCont.RegisterTimedUpdate(tCallback1,1f,true);

                // tCallback2 is declared before it is assigned so the delegate can refer to itself
                // when unregistering.
                MDele.MCallback tCallback2 = null;
                tCallback2 = delegate() { 
                    // At zero or below, both callbacks are removed and the end text replaces the
                    // countdown, which stops further ticks.
                    if (mSecond <= 0) {
                        mTimeCountCont.UnRegisterTimedUpdate(tCallback1);
                        mTimeCountCont.UnRegisterTimedUpdate(tCallback2);
                        mTimeText.Text="活动结束了";
                        return;
                    }
                    TimeSpan tTime = new TimeSpan( 0, 0, mSecond );
                    // Under a day, hours, minutes and seconds are shown: 3725 seconds reads as 1,
                    // 2 and 5.
                    mTimeText.Text=tTime.Hours + Lang.inst().Get(2,157) + tTime.Minutes + Lang.inst().Get(2,158) + tTime.Seconds + Lang.inst().Get(2,159);
                    mTimeBar.Width=tRate*mSecond;
                };
                mTimeCountCont.RegisterTimedUpdate(tCallback2,1f,true);

                // When no time is left at the start, the end text is shown at once instead of
                // after the first tick.
                if (mSecond <= 0) { 
                    mTimeCountCont.UnRegisterTimedUpdate(tCallback2);
                    mTimeText.Text="活动结束了";
                }
			}
		}

		/// <summary>
		/// Has UMain refresh its rules window before opening board 1, so the board exists when it
		/// is shown.
		/// </summary>
		void OnClickQuestion(GameObject _go)
		{
			mRt.UpdateWinAWardRule();
			mRt.uWinAwardRule.ShowRuleBoard(1);
		}

		/// <summary>
		/// The light reset, base close and UMain removal all run inside the closing effect's
		/// callback, after the effect ends.
		/// </summary>
		public override void CloseWin (GameObject _go)
		{ 
            UtilUI.SetWinNewEffect3(mWinCont,()=>{           
                World.mLight.transform.localEulerAngles=new Vector3 (0f,20f,0f);
				base.CloseWin(_go);
				mRt.RemoveWinSummonFevergacha();
			});
		}

        /// <summary>
        /// Orders reward tiers by ascending pt, the same ordering as the inline sort in
        /// AddAwardList.
        /// </summary>
        private class AwardCompare : IComparer<StageAward> {
            public int Compare(StageAward a,StageAward b) {
                return a.pt.CompareTo(b.pt);
            }
        }
	}
}
