/*
 * Minimal window: Init runs base.Init, stores the UMain and builds a container that holds only a
 * close button. CloseWin runs the base close, then asks UMain to remove this window and rebuild
 * the initial screen with false.
 */
using LitJson;
using UnityEngine;

namespace com.rg.VeldeTor
{
    public class UWinYuShenTan : UWin
    {
        public UMain mRt;
        public RgContainer mWinCont;
        private MDele.MCallback mCloseCallback;

        /***** METHOD *****/
        public UWinYuShenTan()
        {
        }

        public override void Init(
            UMain _uMain)
        {
            base.Init(_uMain);
            mRt = _uMain;
            AddStatic();
        }

        /// <summary>
        /// 添加魔族圣域小板子的静态控件
        /// </summary>
        /// <returns>void</returns>
        private void AddStatic()
        {
            // Any earlier container is destroyed and replaced, so rebuilding does not leave a
            // duplicate close button.
            mWinCont = UtilG.Destory(mWinCont);
            mWinCont = RgCreator.CreateContainer(this, "mWinCont", 0f, 0f, 0, 0f);
            RgSprite _close = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 208, 149, 5, UIWidget.Pivot.Center, 0f);
            UIEventListener _closeLis = _close.GetEventLis(true, true, null);
            _closeLis.onClick += CloseWin;
        }
        public override void CloseWin(GameObject _go)
        {
            base.CloseWin(_go);
            mRt.RemoveWinYuShenTan();
            mRt.UpdateInitial(false);
        }
    }
}
