/*
 * Builds a panel window and handles its two ways out. Init stores the UMain and calls AddStatic,
 * which builds everything in one pass: the container, the background and painted image, the close
 * button, resource icons, the description text and a go button with a press highlight. GoWin and
 * CloseWin both slide the painted background out, then hand a callback to SetWinNewEffect3 that
 * tells mRt to remove this window and its background and refresh.
 */
namespace com.rg.VeldeTor {
	public class UWinPkMes : UWin {
		public UMain mRt;
		public RgContainer mWinPkMes;
		
		
		private RgContainer mBgCont;			//界面BG容器
		
		public UWinPkMes() {}
		
		/*
		 *初始化面板
		 */
		public override void Init(UMain _uMain) {
			// mRt must be set before GoWin or CloseWin run, because their callbacks call through
			// it.
			mRt = _uMain;
			AddStatic();
			if (mWinPkMes != null && mWinPkMes.tf != null) {
				UtilUI.SetWinNewEffect2(mWinPkMes, null);
			}
		}
		
		/*
		 *添加静态控件
		 *静态控件只添加一次，后序不重复添加
		 */
		private void AddStatic() {
			UtilUI.CreateColorCoverLayer(this, 1f);
			// Any earlier container is passed to UtilG.Destory, and the field takes the result
			// before a new container is created.
			mWinPkMes = UtilG.Destory(mWinPkMes);
			mWinPkMes = RgCreator.CreateContainer(this, "mWinSummon", 0, 0, 0, 0);
			mWinPkMes.SetPanel(false).depth = 3;
			
			#region BG
			//底MASK=panel_bg_7
			RgSprite tBg0 = RgCreator.CreateSprite(mWinPkMes, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 242f, -6, 1, UIWidget.Pivot.Center);
			tBg0.SetStyle(UIBasicSprite.Type.Sliced);
			tBg0.SetWH(458f, 626f);
			
			// mBgCont is kept in a field because both exit paths slide it out to -1000, the same x
			// it is created at here.
			mBgCont = UWinTool.CreatPetPainted(this, -1000f, -86, 5, 15);
			UtilUI.ContLeftShowEffect(mBgCont, -323f, 0.35f, -800f, 35f, null);
			#endregion
			
			#region head
			RgSprite lBtn = RgCreator.CreateSprite(mWinPkMes, "externalNGUI/Atlas/Base/Base", "close_btn", 418, 284, 5, UIWidget.Pivot.Center);
			UIEventListener tListener0 = lBtn.GetEventLis();
			tListener0.onClick += CloseWin;
			
			RgCreator.CreateSprite(mWinPkMes, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248, 290, 2, UIWidget.Pivot.Center);
			RgCreator.CreateSprite(mWinPkMes, "externalNGUI/Atlas/Text/Text", "jingjichang", 248, 292, 4, UIWidget.Pivot.Center);
			
			RgCreator.CreateTexture(mWinPkMes, "externalNGUI/Textures/panel_tx_13", "panel_tx_13", 242, 113, 2);
			UtilIcon.GetResourceIcon(mWinPkMes, -57.5f, 233f, 3, Cf.ItemKindEnum.Gem);
			UtilIcon.GetResourceIcon(mWinPkMes, -57.5f, 273f, 3, Cf.ItemKindEnum.Gold);
			#endregion
			
			#region 建筑说明
			RgSprite wBuildBg = RgCreator.CreateSprite(mWinPkMes, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 242f, -131, 2);
			wBuildBg.SetStyle(UIBasicSprite.Type.Sliced);
			wBuildBg.SetWH(426f, 188f);

			RgLabel wLab = RgCreator.CreateText(mWinPkMes, RDBuild.GetById(Cf.BuildEnum.JingJiChang).desc, 40, -49, 10, 18, UIWidget.Pivot.TopLeft);
			wLab.SetMaxWidth(404);
			wLab.SetSpacling(1, 4);
			wLab.SetShadow(UnityEngine.Color.black, 1, 1);
			#endregion
			
			#region GO
			RgSprite wGoBtn = RgCreator.CreateSprite(mWinPkMes, "externalNGUI/Atlas/Base/Base", "bg_3", 242, -266, 9);
			wGoBtn.SetStyle(UIBasicSprite.Type.Sliced);
			wGoBtn.SetWH(430f, 66f);
			
			RgCreator.CreateSprite(mWinPkMes, "externalNGUI/Atlas/Text/Text", "jrjz", 242, -266, 10);
			// The listener belongs to wGoBtn, so a click or press anywhere on the 430x66 sprite
			// drives GoWin and tPress.
			UIEventListener wBtnGo = wGoBtn.GetEventLis(false);
			wBtnGo.onClick += GoWin;
			
			RgSprite tPress = UtilUI.AddPressEffect(mWinPkMes, "bg_3", 242, -266, 9);
			tPress.SetStyle(UIBasicSprite.Type.Sliced);
			tPress.SetWH(430f, 66f);
			// tPress starts hidden; the onPress handler shows it while the button is held and
			// hides it on release.
			tPress.active = false;
			wBtnGo.onPress += delegate(UnityEngine.GameObject _go, bool _press) {
				if (_press)
					tPress.active = true;
				else
					tPress.active = false;
			};
			#endregion
		}

		public void GoWin (UnityEngine.GameObject _go) {
			UtilG.Log("打开了哥这个板子");
			UtilG.Log("打开了哥这个板子");
			UtilUI.ContLeftOutEffect(mBgCont, -1000f, 0.35f, 35f, null);
			// Removal and refresh happen only inside this callback, after both exit effects have
			// been started.
			UtilUI.SetWinNewEffect3(mWinPkMes, delegate() {
				mRt.RemoveWinPkMes();
				mRt.UpdateWinPk();
				mRt.RemoveUBg();
				mRt.UpdateInitial(false);		
			});
		}

		
		
		/**
		 *关闭当前界面
		 */
		public override void CloseWin(UnityEngine.GameObject _go)  {		
			UtilUI.ContLeftOutEffect(mBgCont, -1000f, 0.35f, 35f, null);
			UtilUI.SetWinNewEffect3(mWinPkMes, delegate() {
				// Unlike GoWin, this path calls the base close and skips UpdateWinPk.
				base.CloseWin(_go);
				mRt.RemoveWinPkMes();
				mRt.RemoveUBg();
				mRt.UpdateInitial(false);
			});
		}
		
	}
}
