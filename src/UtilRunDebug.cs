/*
 * Builds a modal debug window whose rows show and flip two switches saved in PlayerPrefs. Show
 * destroys any window it made before and rebuilds it from scratch. Clicking a row inverts the
 * stored flag through GetFromCache and SetCache, then calls Show again, so the rebuilt labels read
 * the new value. Each Param re-reads its flag in Init on every build to produce its label text.
 */
using System;
using UnityEngine;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// 调试开关界面(点击切换开关状态)
    /// </summary>
    public class UtilRunDebug
    {
        /// <summary>
        /// Holds the currently open window so that Show and the close button can destroy it before
        /// anything new is built.
        /// </summary>
        private static RgContainer mWinCont = null;
        /// <summary>
        /// Rows are drawn in this array's order, top to bottom.
        /// </summary>
        private static Param[] mParamList = {
            Param.Create(ParamEnum.AdjustMode),
            Param.Create(ParamEnum.Debug)
        };

        public static RgContainer Show()
        {
            if (mWinCont != null)
            {
                mWinCont = UtilG.Destory(mWinCont);
            }
            //创建容器.
            mWinCont = RgCreator.CreateContainer(UI.instance.uMain.uNetwork, "maskContainer");

            UtilUI.WinScaleEffect2(mWinCont, mWinCont);

            //创建遮罩
            RgContainer tmaskCont = UtilUI.CreateMask(mWinCont, new Vector3(0, 0, 0), new Vector4(0, 0, Cf.screenToAppWidth * 2, Cf.screenToAppHeight * 2));

            RgSprite rss_tbg = RgCreator.CreateSprite(tmaskCont, "externalNGUI/Atlas/Base/Base", "bg_white");
            rss_tbg.SetStyle(UIBasicSprite.Type.Sliced);

            rss_tbg.SetColor(1);
            rss_tbg.SetWH(Cf.screenToAppWidth * 2, Cf.screenToAppHeight * 2);
            RgContainer tconCont = RgCreator.CreateContainer(tmaskCont, "contentContainer");


            ////框底
            RgSprite rss_bg = RgCreator.CreateSprite(tconCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 0, 0);
            rss_bg.SetStyle(UIBasicSprite.Type.Sliced);
            rss_bg.SetWH(464, 508);
            UICollider tColl=rss_bg.GetCollider();
            RgSprite rss_quit = RgCreator.CreateSprite(tconCont, "externalNGUI/Atlas/Base/Base", "close_btn", 180, 236, 2);
            UIEventListener tEventLi = rss_quit.GetEventLis(true,true,null);
            tEventLi.onClick += delegate(GameObject _go)
            {
                mWinCont = UtilG.Destory(mWinCont);
            };
            for (int i = 0; i < mParamList.Length; i++)
            {
                float xPos = 0;
                // Rows step down 70 units from y 185: the first row sits at 185, the second at
                // 115.
                float yPos = 185;
                Param tParam = mParamList[i];
                tParam.Init();
                RgSprite rss = RgCreator.CreateSprite(tconCont, "externalNGUI/Atlas/Base/Base", "bg_3", xPos, yPos - 70 * i, 3);
                 
                RgLabel tRal = RgCreator.CreateText(tconCont, tParam.paramEnum.ToString()+":"+"[FF9933]"+tParam.info+"[-]", xPos, yPos - 70 * i, 20, 25);
                UIEventListener tlis = rss.GetEventLis(true,true,null);
                // The row's enum is stored on its listener so the shared click handler knows which
                // flag to flip.
                tlis.parameter = tParam.paramEnum;
                tlis.onClick += delegate(GameObject _go)
                {
                    ParamEnum tEnum=(ParamEnum)(int)RgView.GetListener(_go).parameter;
                    SetCache(tEnum, !GetFromCache(tEnum));
                    // Rebuilding the whole window is how the row label is refreshed after the
                    // toggle.
                    Show();
                };


            }

            return mWinCont;
        }

        public static bool GetFromCache(ParamEnum _enum)
        {
            bool temp=true;
            // Keys are DEBUG_ plus the enum member name, so renaming a member loses its stored
            // value; a missing key reads as 0 and so as false.
            temp = PlayerPrefs.GetInt("DEBUG_" + _enum.ToString(), 0) > 0 ? true : false;
            return temp;
        }

        public static void SetCache(ParamEnum _enum,bool _bol)
        {
            PlayerPrefs.SetInt("DEBUG_" + _enum.ToString(), _bol?1:0);
        }

        public class Param
        {
            public ParamEnum paramEnum;
            public string info = string.Empty;
            /// <summary>
            /// Instances come only from Create, which sets paramEnum.
            /// </summary>
            private Param()
            {

            }
            public static Param Create(ParamEnum _enum)
            {
                return new Param() { paramEnum = _enum };
            }

            public void Init()
            {
                // The info text stays empty for any enum case not listed, such as Undefined.
                bool temp = GetFromCache(paramEnum);
                switch (paramEnum)
                {
                    case ParamEnum.AdjustMode:

                        info = temp ? "Sandbox" : "Production";

                        break;
                    case ParamEnum.Debug:
                        info = temp ?"Open": "Close";
                        break;
                    default:
                        break;
                }
            }
        }


        public enum ParamEnum
        {
            Undefined,
            Debug,
            AdjustMode
        }
    }
}
