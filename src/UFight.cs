/*
 * Fight-screen overlay effects, all timed through RegisterDelay: close-up callbacks timed to a
 * skill animation, a pulsing warning layer kept alive by a list of endangered units, a directional
 * particle effect in a reusable container, and a banner that shows the current scene name. Init
 * only stores the root; the sprites and containers are created the first time they are needed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor {
	public class UFight : RgContainer{
		public UMain mRt;
		public UCard ucard;
		
		private RgContainer mMotionCont;
		
		private List<Unit> mDeathWarningList = new List<Unit>();
		private RgSprite mDeathWarning;
		private bool mHasNew = false;
		
		private RgSprite mCover;
		
		private RgContainer mReadyCont;
		private RgContainer mGoCont;
		private bool mGoCity = false;
		
		public UFight(){
		}
		public void Init(UMain _rt){
			mRt = _rt;
		}
		/// <summary>
		/// Runs _callback1 0.3 s after the call, then _callback2 95% of the skill animation's
		/// length later. For example, a 2 s animation gives _callback2 at 0.3 + 1.9 = 2.2 s. The
		/// length is read when the first delay fires, not at call time.
		/// </summary>
		public void CamCloseUpUnit(UCard _uCard, float _dist, MDele.MCallback _callback1, MDele.MCallback _callback2){
			RegisterDelay(delegate(){
				if(_callback1 != null)	_callback1();
					
				float lLen = _uCard.dSkill.rdUnitAnim.length*0.95f;
				
				RegisterDelay(delegate(){
					if(_callback2 != null)	_callback2();
				}, lLen);
			}, 0.3f);
		}
		#region ui death warning
		
		/// <summary>
		/// mHasNew is set only when a unit is really added, so a repeated show request does not
		/// restart the pulse. After each change, null or dead units are removed, and the overlay
		/// stays visible while any listed unit remains.
		/// </summary>
		public void SetDeathWarning(Unit _unit, bool _show){
			if(_show){
				if(!mDeathWarningList.Contains(_unit)){
					mDeathWarningList.Add(_unit);
					mHasNew = true;
				}
			}else{
				if(mDeathWarningList.Contains(_unit)){
					mDeathWarningList.Remove(_unit);
				}
			}
			for(int i=0; i<mDeathWarningList.Count; i++){
				Unit lUnit = mDeathWarningList[i];
				if(lUnit == null || !lUnit.aUnit.ChkAlive()){
					mDeathWarningList.RemoveAt(i);
					// Steps back because RemoveAt shifts the next unit into slot i, and that unit
					// must be checked too.
					i--;
				}
			}
			
			if(mDeathWarningList.Count > 0){
				ShowDeathWarning();
			}else{
				ShowDeathWarning(false);
			}
		}
		
		/// <summary>
		/// The sprite is built lazily. The pulse restarts only when the sprite is new, was hidden,
		/// or a new unit was flagged. It runs as a quick PingPong toward alpha 0.3 for 1.5 s, then
		/// one fade toward 0.15, then a slower 0.6 s PingPong toward 0.25.
		/// </summary>
		public void ShowDeathWarning(bool _show = true){
			if(_show){
				
				bool lShowNew = false;
				
				if(mDeathWarning == null){
					mDeathWarning = RgCreator.CreateSprite(this, "externalNGUI/Atlas/Fight/Fight", "death_warning", 0, 0, 0, UIWidget.Pivot.Center);
					mDeathWarning.SetStyle(UIBasicSprite.Type.Sliced);
					mDeathWarning.SetWH(Cf.screenToAppWidth, Cf.screenToAppHeight);
					
					lShowNew = true;
					
				}else if(!mDeathWarning.active){
					lShowNew = true;
					mDeathWarning.active = true;
				}
				
				if(mHasNew){
					lShowNew = true;
					mHasNew = false;
				}
				if(lShowNew){
					TweenColor lTweenColor = mDeathWarning.SetTweenTowardAlpha(0.3f, 0.3f, UITweener.Style.PingPong);
					RegisterDelay(delegate(){
						lTweenColor = mDeathWarning.SetTweenTowardAlpha(0.15f, 0.3f, UITweener.Style.Once);
						// Registered as one-shot, so the slow pulse is started only once for each
						// fade.
						EventDelegate.Add(lTweenColor.onFinished, delegate(){
					        lTweenColor = mDeathWarning.SetTweenTowardAlpha(0.25f, 0.6f, UITweener.Style.PingPong);
					    }, true);
					}, 1.5f);
				}
			}else{
				if(mDeathWarning != null){
					mDeathWarning.active = false;
				}
			}
		}
		#endregion
		#region go
		/// <summary>
		/// The container is destroyed and rebuilt when entering or leaving city mode, so the
		/// correct effect variant plays. Otherwise it is reused and only its active flag changes.
		/// </summary>
		public void GoGoGoMotion(bool _active, bool _city = false){
			if(_city || mGoCity){
				mGoCont = UtilG.Destory<RgContainer>(mGoCont);
			}
			mGoCity = _city;
			
			if(mGoCont == null){
				mGoCont = RgCreator.CreateContainer(this, "mGoCont", 0, 0, 0, 0);
				mGoCont.RegulateAdapter(UIWidget.Pivot.Right);
				
				string lMotionName = "pimuyongzhishijiantou_new";
				Vector3 lVe = new Vector3(430, 0, 0);
				// City mode uses the "_boss" prefab placed above the centre, at (0,460,0), instead
				// of to the right, at (430,0,0).
				if(_city){
					lMotionName += "_boss";
					lVe = new Vector3(0, 460, 0);
				}
				GameObject lMotObj = Util3D.PlayParticleEffect(mGoCont.tf, "Effect/Rg/Prefab/pimuyongzhishijiantou/"+lMotionName, lVe);
				
				// Moves the spawned effect and every child object onto Layer_UI.
				UtilG.SetTreeLayer(lMotObj.transform, "Layer_UI");
			}
			mGoCont.active = _active;
		}
		#endregion
		#region sence name
		/// <summary>
		/// Modes without a case leave the name empty, so the method returns early and _finish is
		/// never called.
		/// </summary>
		public void SenceNameShow(MDele.MCallback _finish = null){
			string lNameStr = string.Empty;
			if(Dt.inst.mapOrCity == Cf.MapOrCityEnum.Map){
				lNameStr = UtilValueClass.GetBlockValue().vLevel.name;
			}else if(Dt.inst.mapOrCity == Cf.MapOrCityEnum.City){
				lNameStr = UtilValueClass.GetCityValue().vLevel.name;
			}else if(Dt.inst.mapOrCity == Cf.MapOrCityEnum.SLT){
				lNameStr = UtilValueClass.GetShiliantaValue().vLevel.name;
				
			}else if(Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVC || Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVP || Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVPB){
				lNameStr = RDBuild.GetById(Cf.BuildEnum.JingJiChang).name;
				
			}
			
			bool lTwoLine = false;
			// "A.B" becomes "A" on the upper line and "B" below it; any parts after the second are
			// dropped.
			string[] lNameSplit = lNameStr.Split('.');
			if(lNameSplit.Length>1){
				lTwoLine = true;
				lNameStr = lNameSplit[0];
			}
			
			if(string.IsNullOrEmpty(lNameStr))	return;
			
			RgContainer lSenceCont = RgCreator.CreateContainer(this, "tSenceCont", 0, 0, 0, 0);
			// Timeline: after 3/FIGHT_SPEETUP_NUM s, the bar grows from 40 to 200 high over 0.5 s,
			// and then the labels appear. 1.5/FIGHT_SPEETUP_NUM s later, everything fades over 1
			// s. 1/FIGHT_SPEETUP_NUM s after that, _finish runs and the container is destroyed
			// together with its children.
			lSenceCont.RegisterDelay(delegate(){
				RgSprite lNameBg = RgCreator.CreateSprite(lSenceCont, "externalNGUI/Atlas/Fight/Fight", "bg_white", 0, 0, 0, UIWidget.Pivot.Center);
				lNameBg.SetColor(0x66);
				lNameBg.SetStyle(UIBasicSprite.Type.Sliced);
				lNameBg.SetWH(Cf.screenToAppWidth+100, 40);
				
				TweenHeight lHeightTw = lNameBg.SetTweenTowardHeight(200, 0.5f, UITweener.Style.Once);
				
				EventDelegate.Add(lHeightTw.onFinished, delegate(){
					RgLabel lName = null;
					
					if(lTwoLine){
						lName = RgCreator.CreateText(lSenceCont, lNameStr, 0, 55, 1, 50, UIWidget.Pivot.Top, 0, 0xfaecbbff);
						lName.SetGradient(0xffff00ff, 0x00ff00ff);
						lName.SetOutline(Color.black, 2, 2);
						
						lName.SpacingY = 5;
					}else{
						lName = RgCreator.CreateText(lSenceCont, lNameStr, 0, 0, 1, 50, UIWidget.Pivot.Center, 0, 0xfaecbbff);
						lName.SetGradient(0xffff00ff, 0x00ff00ff);
						lName.SetOutline(Color.black, 2, 2);
						
						lName.SpacingY = 5;
					}
					
					RgLabel lName2 = null;
					if(lTwoLine){
						lName2 = RgCreator.CreateText(lSenceCont, lNameSplit[1], 0, -55, 1, 50, UIWidget.Pivot.Bottom, 0, 0xfaecbbff);
						lName2.SpacingY = 5;
					}
					
					lSenceCont.RegisterDelay(delegate(){
						lNameBg.SetTweenTowardAlpha(0, 1, UITweener.Style.Once);
						lName.SetTweenTowardAlpha(0, 1, UITweener.Style.Once);
						if(lName2 != null)	lName2.SetTweenTowardAlpha(0, 1, UITweener.Style.Once);
						
						lSenceCont.RegisterDelay(delegate(){
							if(_finish != null)	_finish();
							lSenceCont = UtilG.Destory<RgContainer>(lSenceCont);
						}, 1.0f/Cf.FIGHT_SPEETUP_NUM);
					}, 1.5f/Cf.FIGHT_SPEETUP_NUM);
				});
			}, 3/Cf.FIGHT_SPEETUP_NUM);
		}
		#endregion
	}
}
