/*
 * Builds and runs a summon message window. Init stores the root UMain and builds the layout: a
 * colour cover, a panel with a close button, a title, gem and gold resource icons, the Summon
 * building's description and a "go" button. Init then plays an entry effect. GoWin and CloseWin
 * both slide the painted background out and play an exit effect. Their callbacks ask the root to
 * remove this window and refresh its views, and GoWin also updates the summon window.
 */
namespace com.rg.VeldeTor {
    using System;
    using UnityEngine;

    public class UWinSummonMes : UWin
    {
        public UMain mRt;

        private RgContainer mBgCont;

        public RgContainer mWinSummonMes;

        public UWinSummonMes()
        {
        }

        /// <summary>
        /// The root must be stored before anything else, because the GoWin and CloseWin callbacks
        /// call back into mRt; the entry effect runs only when the container and its tf exist.
        /// </summary>
        public override void	Init(UMain _uMain)
        {
            this.mRt = _uMain;
            this.AddStatic();
            if (this.mWinSummonMes != null && this.mWinSummonMes.tf != null)
            {
                UtilUI.SetWinNewEffect2(this.mWinSummonMes, null);
            }
            return;
        }

        private void AddStatic()
        {
            UtilUI.CreateColorCoverLayer(this, 1f);
            // Any previous container is passed through UtilG.Destory before the field is pointed
            // at a freshly created one.
            this.mWinSummonMes = UtilG.Destory<RgContainer>(this.mWinSummonMes);
            this.mWinSummonMes = RgCreator.CreateContainer(this, "mWinSummon", 0f, 0f, 0, 0f);
            this.mWinSummonMes.SetPanel(false).depth = 3;
            RgSprite rgSprite = RgCreator.CreateSprite(this.mWinSummonMes, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 242f, -6f, 1, UIWidget.Pivot.Center, 0f);
            rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
            rgSprite.SetWH(458, 626);
            // Kept in a field because GoWin and CloseWin both slide it back out to x -1000, the
            // same place it starts before the next line moves it in to -323 over 0.35.
            this.mBgCont = UWinTool.CreatPetPainted(this, -1000f, -86f, 5, 3, 4, true, 2, false);
            UtilUI.ContLeftShowEffect(this.mBgCont, -323f, 0.35f, -800f, 35f, null);
            RgSprite rgSprite2 = RgCreator.CreateSprite(this.mWinSummonMes, "externalNGUI/Atlas/Base/Base", "close_btn", 418f, 284f, 5, UIWidget.Pivot.Center, 0f);
            UIEventListener _regedit_0 = rgSprite2.GetEventLis(true, true, null);
            // Delegate.Combine appends CloseWin to any existing onClick handlers instead of
            // replacing them.
            _regedit_0.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(_regedit_0.onClick, new UIEventListener.VoidDelegate(this.CloseWin));

            RgCreator.CreateSprite(this.mWinSummonMes, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248f, 290f, 2, UIWidget.Pivot.Center, 0f);
            RgCreator.CreateSprite(this.mWinSummonMes, "externalNGUI/Atlas/Text/Text", "shishenzhaohuan", 248f, 292f, 4, UIWidget.Pivot.Center, 0f);
            RgCreator.CreateTexture(this.mWinSummonMes, "externalNGUI/Textures/panel_tx_2", "panel_tx_2", 242f, 113f, 2, UIWidget.Pivot.Center);
            UtilIcon.GetResourceIcon(this.mWinSummonMes, -57.5f, 233f, 3, Cf.ItemKindEnum.Gem, Vector3.zero, false);
            UtilIcon.GetResourceIcon(this.mWinSummonMes, -57.5f, 273f, 3, Cf.ItemKindEnum.Gold, Vector3.zero, false);
            RgSprite rgSprite3 = RgCreator.CreateSprite(this.mWinSummonMes, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 242f, -131f, 2, UIWidget.Pivot.Center, 0f);
            rgSprite3.SetStyle(UIBasicSprite.Type.Sliced);
            rgSprite3.SetWH(426, 188);
            // Text comes from the Summon building record, anchored top-left at (40, -49); max
            // width 0x194 is 404, which keeps it inside the 426-wide panel behind it.
            RgLabel rgLabel = RgCreator.CreateText(this.mWinSummonMes, RDBuild.GetById(Cf.BuildEnum.Summon).desc, 40f, -49f, 10, 18, UIWidget.Pivot.TopLeft, 0f, 0xfaecbbff);
            rgLabel.SetMaxWidth(0x194);
            rgLabel.SetSpacling(1, 5);
            rgLabel.SetShadow(Color.black, 1f, 1f);
            // Press highlight with the same position, size (430x66) and depth 9 as the button
            // background below; it starts hidden and is shown only while the button is held.
            RgSprite tPress = UtilUI.AddPressEffect(this.mWinSummonMes, "bg_3", 242f, -266f, 9);
            tPress.SetStyle(UIBasicSprite.Type.Sliced);
            tPress.SetWH(430, 66);
            tPress.active = false;
            RgSprite rgSprite4 = RgCreator.CreateSprite(this.mWinSummonMes, "externalNGUI/Atlas/Base/Base", "bg_3", 242f, -266f, 9, UIWidget.Pivot.Center, 0f);
            rgSprite4.SetStyle(UIBasicSprite.Type.Sliced);
            rgSprite4.SetWH(430, 66);
            RgCreator.CreateSprite(this.mWinSummonMes, "externalNGUI/Atlas/Text/Text", "qianwangzhaohuan", 242f, -266f, 10, UIWidget.Pivot.Center, 0f);
            // Click and press are registered on the visible background sprite, not on the
            // highlight.
            UIEventListener _regedit_1 = rgSprite4.GetEventLis(false, true, null);
            _regedit_1.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(_regedit_1.onClick,
                new UIEventListener.VoidDelegate(this.GoWin));
            _regedit_1.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(_regedit_1.onPress,
                new UIEventListener.BoolDelegate((GameObject _go, bool _press) =>
                {
                    // The lambda captures the local tPress, so the highlight follows the press
                    // state: pressing shows it and releasing hides it.
                    if (_press)
                    {
                        tPress.active = true;
                    }
                    else
                    {
                        tPress.active = false;
                    }
                }));

            return;
        }

        public void GoWin(GameObject _go)
        {
            // While guide step five is pending, pressing go only shows a localized alert, and the
            // window stays open.
            if (Cf.IsHaveGuide(Cf.GuideStep.Step_five))
            {
                UWinTool.ShowSubmitAlert(this, Lang.inst().Get(0x2, 156), 20, null, null, 1, true, true);
            }
            else
            {
                UtilG.Log("打开了哥这个板子");
                UtilUI.ContLeftOutEffect(this.mBgCont, -1000f, 0.35f, 35f, null);
                // The root calls run only after the exit effect finishes: remove this window,
                // update the summon window, remove the background, then refresh the initial view.
                UtilUI.SetWinNewEffect3(this.mWinSummonMes, () =>
                {
                    this.mRt.RemoveWinSummonMes();
                    this.mRt.UpdateWinSummon();
                    this.mRt.RemoveUBg();
                    this.mRt.UpdateInitial(false);
                });
            }
        }

        public override void CloseWin(GameObject _go)
        {
            UtilUI.ContLeftOutEffect(this.mBgCont, -1000f, 0.35f, 35f, null);
            // Same exit path as GoWin, except base.CloseWin runs first and the summon window is
            // not updated.
            UtilUI.SetWinNewEffect3(this.mWinSummonMes, () =>
            {
                base.CloseWin(_go);
                this.mRt.RemoveWinSummonMes();
                this.mRt.RemoveUBg();
                this.mRt.UpdateInitial(false);
            });
            
            return;
        }
    }
}
