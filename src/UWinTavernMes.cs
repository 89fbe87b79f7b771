/*
 * Shows the wishing pool's intro panel with gem and gold icons, the pub building's description
 * text and a wish button. The wish button slides the panel out and, once the closing effect ends,
 * asks mRt to replace this window with the tavern window, while the close button instead returns
 * to the initial view.
 */
using System;
using UnityEngine;
using com.rg.VeldeTor;

namespace com.rg.VeldeTor {
    public class UWinTavernMes : UWin {
        public UMain mRt;
        public RgContainer mWinTavernMes;
        private RgContainer mBgCont; //背景容器。

        public UWinTavernMes() {
        }

        public override void Init(UMain _uMain) {
            mRt = _uMain;
            AddStatic();
            // The opening effect only plays when AddStatic produced the panel container.
            if (mWinTavernMes != null && mWinTavernMes.tf != null) {
                UtilUI.SetWinNewEffect2(mWinTavernMes, null);
            }
        }

        private void AddStatic() {
            UtilUI.CreateColorCoverLayer(this);

            // Any earlier panel is destroyed before it is recreated, so repeated builds leave one.
            mWinTavernMes = UtilG.Destory(mWinTavernMes);
            mWinTavernMes = RgCreator.CreateContainer(this, "mWinSummon", 0, 0);
            mWinTavernMes.SetPanel(false).depth = 3;
            RgSprite SummonTop = RgCreator.CreateSprite(mWinTavernMes, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 242, -6, 1);
            SummonTop.SetStyle(UIBasicSprite.Type.Sliced);
            SummonTop.SetWH(458, 626);

            // The pet picture is parented to the panel container, so it is removed along with it.
            mBgCont = UWinTool.CreatPetPainted(mWinTavernMes, -1000f, -86f, 5, 11, 2, true, 2);
            UtilUI.ContLeftShowEffect(mBgCont, -323f, 0.35f, -800f, 35f);

            RgSprite closeBtn = RgCreator.CreateSprite(mWinTavernMes, "externalNGUI/Atlas/Base/Base", "close_btn", 418, 284, 5);
            UIEventListener closeBtnLis = closeBtn.GetEventLis(true, true, null);
            closeBtnLis.onClick += CloseWin;

            RgCreator.CreateSprite(mWinTavernMes, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248, 290, 2);
            //活动提示
            RgCreator.CreateSprite(mWinTavernMes, "externalNGUI/Atlas/Text/Text", "xuyuanchi", 248, 292, 4);

            RgTexture picBg = RgCreator.CreateTexture(mWinTavernMes, "externalNGUI/Textures/panel_tx_7", "panel_tx_7", 242, 113, 2);

            UtilIcon.GetResourceIcon(mWinTavernMes, -57.5f, 233, 3, Cf.ItemKindEnum.Gem, Vector3.zero, false);
            UtilIcon.GetResourceIcon(mWinTavernMes, -57.5f, 273, 3, Cf.ItemKindEnum.Gold, Vector3.zero, false);

            RgSprite TXT1 = RgCreator.CreateSprite(mWinTavernMes, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 242, -131, 2);
            TXT1.SetStyle(UIBasicSprite.Type.Sliced);
            TXT1.SetWH(426, 188); //综合高度长度

            // Text comes from the pub building's description and wraps at 404 units wide.
            RgLabel TXT2 = RgCreator.CreateText(mWinTavernMes,
                RDBuild.GetById(
                    Cf.BuildEnum.Pubs).desc,
                    40,
                    -49,
                    10,
                    18,
                    UIWidget.Pivot.TopLeft,
                    0f,
                    0xFAECBBFF);
            //设置有多宽
            TXT2.SetMaxWidth(404);
            TXT2.SetSpacling(1, 5);
            TXT2.SetShadow(Color.black, 1, 1);

            //下边框
            RgSprite ButAwardBg = RgCreator.CreateSprite(mWinTavernMes, "externalNGUI/Atlas/Base/Base", "bg_3", 242, -266, 9);
            ButAwardBg.SetStyle(UIBasicSprite.Type.Sliced);
            ButAwardBg.SetWH(430, 66); //综合高度长度

            RgSprite txt3 = RgCreator.CreateSprite(mWinTavernMes, "externalNGUI/Atlas/Text/Text", "jinxingxuyuan", 242, -266, 10);

            // The button background is the click target; the text sprite sits on top of it.
            UIEventListener ButAwardBgLis = ButAwardBg.GetEventLis(false, true, null);
            ButAwardBgLis.onClick += GoWin;

            // Press overlay of the same size as the button, visible only while the button is held
            // down.
            RgSprite tPress = UtilUI.AddPressEffect(mWinTavernMes, "bg_3", 242, -266, 9);
            tPress.SetStyle(UIBasicSprite.Type.Sliced);
            tPress.SetWH(430, 66);
            tPress.active = false;

            ButAwardBgLis.onPress += (GameObject _go, bool _press) =>
            {
                if (_press)
                {
                    tPress.active = true;
                }
                else
                {
                    tPress.active = false;
                }
            };
        }

        public void GoWin(GameObject _go) {
            UtilG.Log("打开了哥这个板子");
            UtilUI.ContLeftOutEffect(mBgCont, -1000f, 0.35f, 35f);
            // The tavern window is only opened after this panel has been removed, once the closing
            // effect completes.
            UtilUI.SetWinNewEffect3(mWinTavernMes, () => {
                mRt.RemoveWinTavernMes();
                mRt.UpdateWinTavern();
            });
        }

        public override void CloseWin(GameObject _go) {
            UtilUI.ContLeftOutEffect(mBgCont, -1000f, 0.35f, 35f);
            // Unlike GoWin, this also closes the window itself, removes the background and
            // refreshes the initial view.
            UtilUI.SetWinNewEffect3(mWinTavernMes, () => {
                base.CloseWin(_go);
                mRt.RemoveWinTavernMes();
                mRt.RemoveUBg();
                mRt.UpdateInitial(false);
            });
        }
    }
}
