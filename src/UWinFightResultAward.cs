/*
 * Shows the awards of a fight and the player's PVP points before and after it. AddStatic copies
 * rank and points from Dt.inst.dPVP, sends a pvp request and builds the labels from that copy.
 * UpdateData later reads dPVP again and scrolls the right-hand label from the saved value to the
 * new one. The confirm button closes through CloseWin, which also asks mRt to remove this window.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
    public class UWinFightResultAward : UWin
    {
        public UMain mRt;
        public RgContainer mWinFightResultAward;
        private RgContainer mContentMask;
        private RgLabel tRank;
        private RgLabel tPointLabel;
        private RgLabel tfRank;
        private RgLabel tfPointLabel;
        private RDReceive mReceive;
        private RDPVP pvpData;
        /// <summary>
        /// Values taken before the pvp request. UpdateData uses currentPoint as the start of its
        /// scroll.
        /// </summary>
        private int currentRank;
        private int currentPoint;

        public UWinFightResultAward()
        {
        }
        public override void Init(UMain _uMain)
        {
            mRt = _uMain;
            AddStatic();
            if (mWinFightResultAward != null && mWinFightResultAward.tf != null)
            {
                UtilUI.SetWinScaleEffect(mWinFightResultAward);
            }
        }
        private void AddStatic()
        {
            // Read before SendHttp, so these hold the values from before the request.
            pvpData=Dt.inst.dPVP;
            currentRank = pvpData.rank;
            currentPoint = pvpData.point;

            // The labels below are built from the copied values, not from any response to this
            // request.
            RgNetwork.SendHttp(mRt, "pvp", string.Empty, 1);
            mWinFightResultAward = RgCreator.CreateContainer(this, "mWinFightResultAward", 0, 0, 0);
            mWinFightResultAward.SetPanel(false).depth = 5;
            mWinFightResultAward.SetPanel(false).sortingOrder = 4;
            mWinFightResultAward.RegulateAdapter(UIWidget.Pivot.Bottom);
            //遮罩层
            UtilUI.CreateCoverLayer(mWinFightResultAward, 0xaa);     

            // The title container is a child of the window itself, not of mWinFightResultAward.
            // Its own panel at depth 6 draws it above the content panel at depth 5.
            RgContainer tTitleCont = RgCreator.CreateContainer(this, "tTitleCont", 0, -10, 0);
            tTitleCont.SetPanel(false).depth = 6;
            tTitleCont.SetPanel(false).sortingOrder = 6;
            RgSprite align_center = RgCreator.CreateSprite(tTitleCont, "externalNGUI/Atlas/Text/Text", "shengli_2", 19, 266, 4, UIWidget.Pivot.Center, 0);
            RgSprite bg_name_1 = RgCreator.CreateSprite(tTitleCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 233, 2, UIWidget.Pivot.Center, 0);
            RgSprite bg_name_2 = RgCreator.CreateSprite(tTitleCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg_1", 0, 251, 3, UIWidget.Pivot.Center, 0);
     
            //底框
            RgSprite bg_2 = RgCreator.CreateSprite(mWinFightResultAward, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, -24, 4, UIWidget.Pivot.Center, 0);
            bg_2.SetStyle(UIBasicSprite.Type.Sliced);
            bg_2.SetWH(525, 395);
            //资源框1
            RgSprite bg_3 = RgCreator.CreateSprite(mWinFightResultAward, "externalNGUI/Atlas/Base/Base", "panel_box_3", 0, 97, 4, UIWidget.Pivot.Center, 0);
            bg_3.SetStyle(UIBasicSprite.Type.Sliced);
            bg_3.SetWH(450, 100);
            //钻石
            if (Dt.inst.dReceive.g > 0)
            {
                RgSprite gem_icon = RgCreator.CreateSprite(mWinFightResultAward, "externalNGUI/Atlas/Base/Base", "gem_icon", 56, 97, 6, UIWidget.Pivot.Center, 0);
                gem_icon.SetScale(0.7f);
                RgLabel gLabel = RgCreator.CreateText(mWinFightResultAward, "NGUI/Font/num", Dt.inst.dReceive.g + string.Empty, 91, 98, 6, 25, UIWidget.Pivot.Left);
            }
            //经验石
            RgSprite star = RgCreator.CreateSprite(mWinFightResultAward, "externalNGUI/Atlas/Base/Base", "start_icon", -183, 100, 6, UIWidget.Pivot.Center, 0);
            star.SetScale(0.7f);
            RgLabel hLabel = RgCreator.CreateText(mWinFightResultAward, "NGUI/Font/num", Dt.inst.dReceive.h + string.Empty, -138, 98, 6, 25, UIWidget.Pivot.Left);
         

            RgSprite bg_6 = RgCreator.CreateSprite(mWinFightResultAward, "externalNGUI/Atlas/Base/Base", "panel_box_3", 0, -52, 4, UIWidget.Pivot.Center, 0);
            bg_6.SetStyle(UIBasicSprite.Type.Sliced);
            bg_6.SetWH(450, 160);   
          
            RgSprite icon_fight = RgCreator.CreateSprite(mWinFightResultAward, "externalNGUI/Atlas/Base/Base", "icon_fight", -169, -48, 5, UIWidget.Pivot.Center, 0);

            // The left label keeps the old value. The right label shows the same number at
            // creation, since pvpData was just read, and only UpdateData changes it.
            tPointLabel = RgCreator.CreateText(mWinFightResultAward, "NGUI/Font/num", currentPoint.ToString(), -57, -48, 7, 24, UIWidget.Pivot.Center);
            tPointLabel.SetOutline(0x412612ff, 1, 1);

            RgSprite flag_22 = RgCreator.CreateSprite(mWinFightResultAward, "externalNGUI/Atlas/Base/Base", "flag_22", 80, -48, 5, UIWidget.Pivot.Center, 0);

            tfPointLabel = RgCreator.CreateText(mWinFightResultAward, "NGUI/Font/num", pvpData.point.ToString(), 132, -48, 7, 24, UIWidget.Pivot.Center);
            tfPointLabel.SetOutline(0x412612ff, 1, 1);

            RgSprite bg_4 = RgCreator.CreateSprite(mWinFightResultAward, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -177, 7, UIWidget.Pivot.Center, 0);
            bg_4.SetStyle(UIBasicSprite.Type.Sliced);
            bg_4.SetWH(450, 66);
            RgSprite skip_1 = RgCreator.CreateSprite(mWinFightResultAward, "externalNGUI/Atlas/Text/Text", "queren", 0, -177, 8, UIWidget.Pivot.Center, 0);
            UIEventListener closeWinBtnLis = bg_4.GetEventLis(true, true);
            closeWinBtnLis.onClick += CloseWin;
        }
        /// <summary>
        /// For example, with 1200 saved and 1230 now in dPVP, the label scrolls from 1200 to 1230
        /// and its text is then set to 1230 directly. tfPointLabel is created in AddStatic, so that
        /// must have run first.
        /// </summary>
        public void UpdateData()
        {
            pvpData = Dt.inst.dPVP;
            UtilUI.NumScroll(tfPointLabel, currentPoint, pvpData.point, Cf.ItemKindEnum.PVPPoint);
            tfPointLabel.Text = pvpData.point.ToString();
        }
        /// <summary>
        /// The base close runs before mRt removes this window.
        /// </summary>
        public override void CloseWin(GameObject _go)
        {
            base.CloseWin(_go);
            mRt.RemoveWinFightResultAward();
        }
    }
}
