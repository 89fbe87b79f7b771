/*
 * Builds and runs a modal window: a colour cover layer, a sliced panel with title, resource icons,
 * a text description, a close button and a go button, plus a portrait that slides in from the
 * left. Init stores the root UMain and builds everything through AddStatic before playing the
 * opening effect. GoWin and CloseWin both slide the portrait out and play the exit effect, and
 * only inside its callback do they act through mRt, so Init must run before either handler.
 */
using UnityEngine;
namespace com.rg.VeldeTor
{
    public class UWinShiLianTaMes : UWin
    {
        /// <summary>
        /// Root set in Init; the exit callbacks use it to remove this window and the background, so
        /// it is null until Init runs.
        /// </summary>
        public UMain mRt;
        public RgContainer mWinShiLianTaMes;
        /// <summary>
        /// Portrait container that AddStatic slides in and both GoWin and CloseWin slide back out
        /// to x = -1000.
        /// </summary>
        RgContainer mBgCont;
        public UWinShiLianTaMes()
        {

        }

        public override void Init(UMain _uMain)
        {
            mRt = _uMain;
            AddStatic();

            // The opening effect runs only when the container and its transform exist.
            if (mWinShiLianTaMes != null && mWinShiLianTaMes.tf != null)
            {
                UtilUI.SetWinNewEffect2(mWinShiLianTaMes, null);
            }
        }

        void AddStatic()
        {
            UtilUI.CreateColorCoverLayer(this, 1.0f);
            // UtilG.Destory gets any earlier container, and its return value replaces the field
            // before a new one is made.
            mWinShiLianTaMes = UtilG.Destory<RgContainer>(mWinShiLianTaMes);
            mWinShiLianTaMes = RgCreator.CreateContainer(this, "UWinShiLianTaMes", 0, 0, 0, 0);
            mWinShiLianTaMes.SetPanel(false).depth = 3;

            RgSprite bgSprite = RgCreator.CreateSprite(mWinShiLianTaMes, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 242 , -6, 1, UIWidget.Pivot.Center);
            bgSprite.SetStyle(UIBasicSprite.Type.Sliced);
            bgSprite.SetWH(458, 626);

            //人物
            mBgCont = UWinTool.CreatPetPainted(this, -1000, -86, 5, 8, 3, true, 2, false);
            // The portrait is created at x = -1000 and animated toward x = -323 over 0.35 seconds.
            UtilUI.ContLeftShowEffect(mBgCont, -323, 0.35f, -800, 35);

            RgSprite closeBtn = RgCreator.CreateSprite(mWinShiLianTaMes, "externalNGUI/Atlas/Base/Base", "close_btn", 418, 284, 5, UIWidget.Pivot.Center);
            UIEventListener mCloseBtnLis = closeBtn.GetEventLis(true, true, null);
            mCloseBtnLis.onClick += CloseWin;

            RgSprite titleBg = RgCreator.CreateSprite(mWinShiLianTaMes, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248, 290, 2, UIWidget.Pivot.Center);
            RgSprite winName = RgCreator.CreateSprite(mWinShiLianTaMes, "externalNGUI/Atlas/Text/Text", "shilianta", 248, 292, 4, UIWidget.Pivot.Center);

            RgTexture bgTexture = RgCreator.CreateTexture(mWinShiLianTaMes, "externalNGUI/Textures/panel_tx_12", "panel_tx_12", 242, 113, 2, UIWidget.Pivot.Center);

            //宝物和金币
            UtilIcon.GetResourceIcon(mWinShiLianTaMes, -57.5f, 233, 3, Cf.ItemKindEnum.Gem, Vector3.zero);
            // The gold icon sits 40 units above the gem icon, at y = 273 against 233.
            UtilIcon.GetResourceIcon(mWinShiLianTaMes, -57.5f, 233 + 40, 3, Cf.ItemKindEnum.Gold, Vector3.zero);

            RgSprite descBg = RgCreator.CreateSprite(mWinShiLianTaMes, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 242, -131, 2, UIWidget.Pivot.Center);
            descBg.SetStyle(UIBasicSprite.Type.Sliced);
            descBg.SetWH(426, 188);

            // The text comes from the build record; its top-left corner is at (40, -49), kept
            // inside descBg with a 404-wide limit.
            RgLabel desc = RgCreator.CreateText(mWinShiLianTaMes, RDBuild.GetById(Cf.BuildEnum.ShiLianTa).desc, 26 + 14, -35 - 14, 10, 18, UIWidget.Pivot.TopLeft, 0, 0xFAECBBFF);
            desc.SetMaxWidth(404);
            desc.SetSpacling(1, 5);
            desc.SetShadow(Color.black, 1, 1);

            RgSprite goWinBg = RgCreator.CreateSprite(mWinShiLianTaMes, "externalNGUI/Atlas/Base/Base", "bg_3", 242, -266, 9, UIWidget.Pivot.Center);
            goWinBg.SetStyle(UIBasicSprite.Type.Sliced);
            goWinBg.SetWH(430, 66);
            RgSprite goWin = RgCreator.CreateSprite(mWinShiLianTaMes, "externalNGUI/Atlas/Text/Text", "qianwangtiaozhan", 242, -266, 10, UIWidget.Pivot.Center);
            // Clicks are hooked to the button background, not to the text sprite drawn above it at
            // depth 10.
            UIEventListener goWinLis = goWinBg.GetEventLis(false, true, null);
            goWinLis.onClick += GoWin;

            // Highlight with the same sprite, position and size as the button background, hidden
            // until the lambda below shows it on press and hides it on release.
            RgSprite tPress = UtilUI.AddPressEffect(mWinShiLianTaMes, "bg_3", 242, -266, 9);
            tPress.SetStyle(UIBasicSprite.Type.Sliced);
            tPress.SetWH(430, 66);
            tPress.active = false;
            goWinLis.onPress += (GameObject _go, bool _press) =>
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

        /// <summary>
        /// The "tower" request is sent only after the exit effect finishes; unlike CloseWin, this
        /// skips base.CloseWin and UpdateInitial.
        /// </summary>
        public void GoWin(GameObject _go)
        {
            UtilUI.ContLeftOutEffect(mBgCont, -1000, 0.35f, 35);
            UtilUI.SetWinNewEffect3(mWinShiLianTaMes, delegate ()
            {
                RgNetwork.SendHttp(mRt, "tower", string.Empty, 0);

                mRt.RemoveWinShiLianTaMes();
                mRt.RemoveUBg();
            });
        }

        /// <summary>
        /// Same exit animation as GoWin; afterwards it runs the base close, removes the window and
        /// background, and calls UpdateInitial(false).
        /// </summary>
        public override void CloseWin(GameObject _go)
        {
            UtilUI.ContLeftOutEffect(mBgCont, -1000, 0.35f, 35);
            UtilUI.SetWinNewEffect3(mWinShiLianTaMes, delegate ()
            {
                base.CloseWin(_go);
                mRt.RemoveWinShiLianTaMes();
                mRt.RemoveUBg();
                mRt.UpdateInitial(false);
            });
        }
    }
}
