/***********************************************
 * 
 * 帮助界面
 * 
 * ********************************************/
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class UWinGFHelp : UWin
    {
        public UMain mRt;
        public RgContainer mWinCont;
        /// <summary>
        /// Holds whichever view is current, either the help list or one entry's detail; each switch
        /// destroys it and builds it again.
        /// </summary>
        RgContainer mInfoCont;
        /// <summary>
        /// Scroll mask inside mInfoCont, rebuilt together with each view.
        /// </summary>
        RgContainer mMask;
        public override void Init(UMain _uMain)
        {
            // Help entries are loaded before AddStatic and HelpWin, so HelpWin can read
            // RDGFHelp.list on its first pass.
            RDGFHelp.InitAll();
            mRt = _uMain;
            AddStatic();
            HelpWin();
        }

        void AddStatic()
        {
            mWinCont = RgCreator.CreateContainer(this, "mWinCont", 0, 0, 0);
            mWinCont.SetPanel(false).depth = 3;
            mWinCont.SetPanel(false).sortingOrder = 3;

            RgSprite bg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1);
            bg.GetCollider();
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetColor(0x00000001);
            // Backdrop 50 units larger than the screen in each direction, given a collider,
            // beneath the 800 by 504 panel.
            bg.SetWH(Cf.screenToAppWidth + 50, Cf.screenToAppHeight + 50);

            RgSprite cent = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 16, 2);
            cent.SetStyle(UIBasicSprite.Type.Sliced);
            cent.SetWH(800, 504);
            UtilUI.WinScaleEffect(mWinCont, cent);

            RgSprite die = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 254, 3);
            RgSprite top = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Text/Text", "bangzhu2", 0, 256, 4);

            RgSprite winClose = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 338, 246, 2);
            UIEventListener btnL = winClose.GetEventLis(false, true, null);
            btnL.onClick += CloseWin;

            RgSprite cent1 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 0, 0, 2);
            cent1.SetStyle(UIBasicSprite.Type.Sliced);
            cent1.SetWH(760, 422);

        }
        /// <summary>
        /// 帮助窗口
        /// </summary>
        void HelpWin()
        {
            // With no entries the list is not drawn. InitAll is called again, but nothing is
            // rebuilt during this call.
            if (RDGFHelp.list != null && RDGFHelp.list.Count > 0)
            {
                List<RDGFHelpItem> ghelp = RDGFHelp.list;
                // The current view is destroyed before the list is built, which also removes any
                // detail view that OneHelpMessage showed.
                mInfoCont = UtilG.Destory(mInfoCont);
                mInfoCont = RgCreator.CreateContainer(mWinCont, "mInfoCont", 0, -5f, 0);
                mMask = UtilG.Destory(mMask);
                mMask = UtilUI.CreateMask(mInfoCont, new Vector3(0f, 5f, 0f), new Vector4(0, 0, 760, 400), 4);

                for (int i = 0; i < ghelp.Count; i++)
                {
                    // Rows sit 90 apart from y = 160 downward: row 0 at 160, row 1 at 70 and row 2
                    // at -20. Rows beyond the 400-high mask are reached by dragging.
                    RgContainer item = RgCreator.CreateContainer(mMask, "mHelpItem", 0f, 160 - i * 90, 0);
                    RgSprite bg = RgCreator.CreateSprite(item, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0, 0);
                    bg.SetStyle(UIBasicSprite.Type.Sliced);
                    bg.SetWH(740, 80);
                    // Dragging a row moves the mask's parent vertically.
                    bg.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100);
                    UIEventListener lis = bg.GetEventLis(false, true, null);
                    // The entry is stored on the listener so that OneHelpMessage can read back
                    // which row was clicked.
                    lis.parameter = ghelp[i];
                    lis.onClick += OneHelpMessage;
                    RgCreator.CreateSprite(item, "externalNGUI/Atlas/Base/Base", "flag_80", -334f, 0, 0);
                    RgLabel name = RgCreator.CreateText(item, ghelp[i].name, -300f, 0, 2, 25, UIWidget.Pivot.Left, 0, 0xfaecbbff);
                    name.SetOutline(0x412612ff);//描边
                }

            }
            else
            {
                Debug.Log("ccccccccccccccccccccccc");
                RDGFHelp.InitAll();
            }


        }
        void OneHelpMessage(GameObject _obj)
        {
            UtilG.Log("显示当前的帮助具体信息");
            RDGFHelpItem helpI = (RDGFHelpItem)RgView.GetListener(_obj).parameter;

            // Replaces the list with the detail view. Its header bar sits where the first row was,
            // at y = 160, and clicking it calls HelpWin to rebuild the list.
            mInfoCont = UtilG.Destory(mInfoCont);
            mInfoCont = RgCreator.CreateContainer(mWinCont, "mInfoCont", 0, -5f, 0);
            RgSprite bg = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 160, 7);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(740, 80);
            bg.GetEventLis(false, false, null).onClick += delegate(GameObject _go)
            {
                UtilG.Log("退到帮助界面");
                HelpWin();
            };
            RgLabel name = RgCreator.CreateText(mInfoCont, helpI.name, 0, 160, 8, 24, UIWidget.Pivot.Center, 0, 0xfaecbbff);
            RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "flag_1", -334f, 160, 9);



            mMask = UtilG.Destory(mMask);
            // Text-area mask, 760 by 300, centred 40 below the container.
            mMask = UtilUI.CreateMask(mInfoCont, new Vector3(0f, -40f, 0), new Vector4(0, 0, 760, 300), 4);

            float yPos = 136f;
            float conetxHeight = 0f;
            RgLabel tMes = null;


            // Descriptions are split on the full-width semicolon '；'. Without one, the whole text
            // becomes a single label and no 30-unit gap is added.
            if (helpI.desc.IndexOf("；") == -1)
            {
                Debug.Log("1111111111111111111111111");
                tMes = RgCreator.CreateText(mMask, string.Empty, -360, yPos, 1, 18, UIWidget.Pivot.TopLeft, 0, 0xfaecbbff);
                tMes.SetMaxWidth(730);
                tMes.CancelOutline();
                tMes.SetSpacling(0, 4);

                tMes.Text = helpI.desc;
                conetxHeight += tMes.Height;
            }
            else
            {
                Debug.Log("2222222222222222222222222222");
                string[] desc = null;
                desc = helpI.desc.Split('；');

                for (int i = 0; i < desc.Length; i++)
                {

                    tMes = RgCreator.CreateText(mMask, string.Empty, -360, yPos, 1, 18, UIWidget.Pivot.TopLeft, 0, 0xfaecbbff);
                    tMes.SetMaxWidth(730);
                    tMes.CancelOutline();
                    tMes.Text = desc[i];
                    tMes.SetSpacling(0, 4);
                    Debug.Log("tMes.Height ===========" + i + "============" + tMes.Height);
                    // Each segment moves the next one down by its own height plus a 30 gap.
                    // Heights 40 and 60 put the labels at y = 136 and 66, for a total of 170. A
                    // trailing '；' produces an empty final segment, which still adds a label and a
                    // gap.
                    yPos -= tMes.Height + 30;
                    conetxHeight += tMes.Height + 30;
                }
            }





            // Content shorter than 280 is raised to 280, so the 170 from the example becomes 280
            // and the drag backing is never shorter than that.
            if (conetxHeight <= 280f)
            {
                conetxHeight = 280f;
            }
            // The backing starts at the same top y (136) as the first label, so its height follows
            // the stacked text. This gives dragging a surface across the whole text, including the
            // gaps between labels.
            RgSprite whiteDi = RgCreator.CreateSprite(mMask, "externalNGUI/Atlas/Base/Base", "bg_white", -370f, 136, 3, UIWidget.Pivot.TopLeft);
            whiteDi.SetStyle(UIBasicSprite.Type.Sliced);
            whiteDi.SetWH(740, conetxHeight);
            whiteDi.SetColor(0x00000001);
            whiteDi.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100);//设置拖动


        }



        public override void CloseWin(GameObject _go)
        {
            // Closing passes removal of this window to UMain's RemoveWinGFHelp.
            mRt.RemoveWinGFHelp();
        }
    }
}
