/*
 * Builds a side panel: a background, a painted container that slides in from the left, a close
 * button, a title, resource icons, a description read from the Transport build record, and a
 * depart button that lights up while pressed. Init stores the UMain, builds every control through
 * AddStatic and then plays the entrance effect on the window container. GoWin and CloseWin both
 * slide the painted container back out and play the exit effect. Only inside that effect's
 * callback do they ask UMain to remove this window and rebuild the next screen: GoWin goes to the
 * world map and CloseWin goes back to the initial screen.
 */
using System;
using LitJson;
using UnityEngine;

namespace com.rg.VeldeTor
{
    public class UWinWaiyumenMes : UWin
    {
        /// <summary>
        /// Set in Init; the callbacks in GoWin and CloseWin call through it, so Init must run
        /// before any button can be clicked.
        /// </summary>
        public UMain mRt;
        public RgContainer mWinWaiyumenMes;
        private RgContainer mBgCont;

        /***** METHOD *****/
        public UWinWaiyumenMes()
        {
        }

        public override void Init(
            UMain _uMain)
        {
            mRt = _uMain;
            AddStatic();
            // The tf check skips the entrance effect when the container has no transform to
            // animate.
            if (mWinWaiyumenMes != null && mWinWaiyumenMes.tf != null)
            {
                UtilUI.SetWinNewEffect2(mWinWaiyumenMes);
            }
        }

        /// <summary>
        /// 添加外城小板子的静态控件
        /// </summary>
        /// <returns>void</returns>
        private void AddStatic()
        {
            UtilUI.CreateColorCoverLayer(this, 1f);
            // Any container left from an earlier build is destroyed first, and the call's result
            // replaces the field, so a repeat build does not stack two windows.
            mWinWaiyumenMes = UtilG.Destory(mWinWaiyumenMes);
            mWinWaiyumenMes = RgCreator.CreateContainer(this, "mWinSummon", 0f, 0f, 0, 0f);
            mWinWaiyumenMes.SetPanel(false).depth = 3;
            RgSprite _bg = RgCreator.CreateSprite(mWinWaiyumenMes, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 242f, -6f, 1, UIWidget.Pivot.Center, 0f);
            _bg.SetStyle(UIBasicSprite.Type.Sliced);
            _bg.SetWH(458, 626);
            // Created off-screen at x = -1000; the next line slides it in to x = -323 over 0.35 s,
            // and GoWin and CloseWin send it back to -1000.
            mBgCont = UWinTool.CreatPetPainted(this, -1000, -86, 5, 3, 4, true, 2, false);
            
            UtilUI.ContLeftShowEffect(mBgCont, -323, 0.35f, -800f, 35f, null);

            // 设置关闭小板子按钮
            RgSprite _close = RgCreator.CreateSprite(mWinWaiyumenMes, "externalNGUI/Atlas/Base/Base", "close_btn", 418, 284, 2, UIWidget.Pivot.Center, 0f);
            UIEventListener _cllis = _close.GetEventLis(true, true, null);
            _cllis.onClick += CloseWin;

            // 设置小板子标头
            RgCreator.CreateSprite(mWinWaiyumenMes, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248, 290, 2, UIWidget.Pivot.Center, 0f);
            RgCreator.CreateSprite(mWinWaiyumenMes, "externalNGUI/Atlas/Text/Text", "yijiezhimen", 248, 292, 3, UIWidget.Pivot.Center, 0f);
            // 设置标头线
            RgCreator.CreateTexture(mWinWaiyumenMes, "externalNGUI/Textures/panel_tx_6", "panel_tx_6", 242f, 113, 2, UIWidget.Pivot.Center);

            UtilIcon.GetResourceIcon(mWinWaiyumenMes, -57.5f, 233, 2, Cf.ItemKindEnum.Gem);
            UtilIcon.GetResourceIcon(mWinWaiyumenMes, -57.5f, 273, 2, Cf.ItemKindEnum.Gold);
            
            // 设置描述背景
            RgSprite _bg3 = RgCreator.CreateSprite(mWinWaiyumenMes, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 242f, -131, 2, UIWidget.Pivot.Center, 0f);
            _bg3.SetStyle(UIBasicSprite.Type.Sliced);
            _bg3.SetWH(426, 188);
            // 设置描述信息
            RgLabel des = RgCreator.CreateText(mWinWaiyumenMes, RDBuild.GetById(Cf.BuildEnum.Transport).desc, 40, -49, 10, 18, UIWidget.Pivot.TopLeft, 0f, 4209818623);
            des.SetMaxWidth(404);
            des.SetSpacling(1, 5);
            des.SetShadow(Color.black, 1, 1);
            // The press highlight has the same position, size (430 x 66) and depth as the depart
            // button built below, and starts hidden; the onPress handler is the only thing that
            // shows it.
            RgSprite tPress = UtilUI.AddPressEffect(mWinWaiyumenMes, "bg_3", 242, -266, 9);
            tPress.SetStyle(UIBasicSprite.Type.Sliced);
            tPress.SetWH(430, 66);
            tPress.active = false;
            // 设置出发按钮
            RgSprite _tra = RgCreator.CreateSprite(mWinWaiyumenMes, "externalNGUI/Atlas/Base/Base", "bg_3", 242, -266, 9, UIWidget.Pivot.Center, 0f);
            _tra.SetStyle(UIBasicSprite.Type.Sliced);
            _tra.SetWH(430, 66);
            RgCreator.CreateSprite(mWinWaiyumenMes, "externalNGUI/Atlas/Text/Text", "chufa", 242, -266, 10, UIWidget.Pivot.Center, 0f);
            UIEventListener _tralis = _tra.GetEventLis(false, true, null);
            _tralis.onClick += GoWin;
            // The handler captures tPress: pressing down shows the highlight and releasing hides
            // it, so the highlight does not stay lit after the finger lifts.
            _tralis.onPress += delegate (GameObject _go, bool _press)
            {
                if (_press) { tPress.active = true; }
                else { tPress.active = false; }
            };
        }

        public void GoWin(GameObject _go)
        {
            UtilG.Log("打开了哥这个板子");
            UtilUI.ContLeftOutEffect(mBgCont, -1000, 0.35f, 35f, null);
            // The teardown runs in the exit-effect callback, so the window stays visible until the
            // animation ends. This window and the background are removed, the world map is
            // refreshed, and the home menu, home info and initial screen are cleared.
            UtilUI.SetWinNewEffect3(mWinWaiyumenMes, delegate()
            {
                    mRt.RemoveWinWaiyumenMes();
                    mRt.UpdateUBg();
		            mRt.UpdateWorldMap();
		            mRt.RemoveHomeMenu();
		            mRt.RemoveHomeInfo();
		            mRt.RemoveInitial();
                    mRt.RemoveUBg();
            });
        }

        public override void CloseWin(GameObject _go)
        {
            // The same slide-out as GoWin, but the callback runs base.CloseWin first, then removes
            // this window and the background and rebuilds the initial screen with false.
            UtilUI.ContLeftOutEffect(mBgCont, -1000, 0.35f, 35f, null);
            UtilUI.SetWinNewEffect3(mWinWaiyumenMes, delegate()
            {
                base.CloseWin(_go);
                mRt.RemoveWinWaiyumenMes();
                mRt.RemoveUBg();
                mRt.UpdateInitial(false);
            });
        }
    }
}
