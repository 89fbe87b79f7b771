using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.rg.VeldeTor{
	public class UWinActivityNotice : UWin {

		public UMain mRt;
		public RgContainer mWinActivityNotice;				// 活动公告界面

        /// <summary>
        /// Single highlight texture; ClickTag destroys it and recreates it under the selected tab,
        /// so only one tab is lit at a time.
        /// </summary>
        private RgTexture   mTagLight;
        /// <summary>
        /// Clipped scroll area that holds the tabs; it is rebuilt on each ActicityNoticeTag call.
        /// </summary>
        private RgContainer mTagMask;
        /// <summary>
        /// Clipped area for the selected item's content; it is replaced on each NoticeContent call,
        /// and image downloads check it before adding a texture.
        /// </summary>
        private RgContainer mContentMask;

        /// <summary>
        /// Index of the selected item in both tData.ts and currChoosed; tab clicks set it and
        /// OnClickNext advances it.
        /// </summary>
        private int currIndex;
        private UIScrollView mListScroll;
        /// <summary>
        /// Tab containers in the same order as tData.ts, so currIndex indexes both;
        /// ActicityNoticeTag clears and refills it.
        /// </summary>
        private List<RgContainer> currChoosed = new List<RgContainer>();
        private RgContainer mUrlButton;
        /// <summary>
        /// Address opened by the link button; it is cleared at the start of NoticeContent and set
        /// only when the item asks for a button and has a url.
        /// </summary>
        private string mWebUrl;

        /// <summary>
        /// 活动公告界面
        /// </summary>
        public UWinActivityNotice() { }

        public override void Init(UMain _uMain){

			mRt = _uMain;

			AddStatic();

            // Must follow AddStatic: the tabs attach to mWinActivityNotice, and selecting the
            // first tab sets mUrlButton.active.
            ActicityNoticeTag();
            
            // The scale effect runs only when the window container and its transform exist.
            if (mWinActivityNotice != null && mWinActivityNotice.tf != null)
            {
                UtilUI.SetWinScaleEffect(mWinActivityNotice, null);
            }
		}


		/**突出基础图片**/
		private void AddStatic() {

            mWinActivityNotice = RgCreator.CreateContainer(this, "mWinActivityNotice");
            mWinActivityNotice.SetPanel().depth = 4;
            mWinActivityNotice.RegulateAdapter(UIWidget.Pivot.Bottom);

			UtilUI.CreateCoverLayer(mWinActivityNotice, 0xAA );

			RgTexture tTextureBg = RgCreator.CreateTexture(mWinActivityNotice, "internalNGUI/Textures/panel_0", "panel_0", 0f, -14f, 3, UIWidget.Pivot.Center);
            tTextureBg.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 125f));
            tTextureBg.SetWH(890f, 544f);


			// 背景
			RgSprite tSpriteBg = RgCreator.CreateSprite (mWinActivityNotice, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, -7, 4, UIWidget.Pivot.Center, 0f);
            tSpriteBg.SetStyle(UIBasicSprite.Type.Sliced);
            tSpriteBg.SetWH( 845, 395 );

            RgSprite tSpriteArticleBg = RgCreator.CreateSprite(mWinActivityNotice, "externalNGUI/Atlas/Base/Base", "panel_bg_12", 112.3f, -8, 5, UIWidget.Pivot.Center, 0f);
            tSpriteArticleBg.SetStyle(UIBasicSprite.Type.Sliced);
            tSpriteArticleBg.SetWH(590, 368);

            RgSprite flagL = RgCreator.CreateSprite(mWinActivityNotice, "externalNGUI/Atlas/Base/Base", "flag_130", -440f, -185, 4, UIWidget.Pivot.Center, 0f);
            RgSprite flagR = RgCreator.CreateSprite(mWinActivityNotice, "externalNGUI/Atlas/Base/Base", "flag_130", 440, -185, 4, UIWidget.Pivot.Center, 0f);
            // Rotating 180 degrees about Y mirrors the right flag against the left one.
            flagR.tf.localEulerAngles = new Vector3(0, 180f, 0);

            RgSprite tSpriteTitle = RgCreator.CreateSprite(mWinActivityNotice, "externalNGUI/Atlas/Base/Base", "award_title_bg", 0f, 235f, 5, UIWidget.Pivot.Center, 0f);
            RgSprite tSpriteIcon = RgCreator.CreateSprite(mWinActivityNotice, "externalNGUI/Atlas/Text/Text", "huodonggonggao", 0f, 243f, 6, UIWidget.Pivot.Center, 0f);

            RgContainer nextBtCont = RgCreator.CreateContainer(mWinActivityNotice, "tNextBtCont", 0f, -237f);
            RgSprite tSpriteTip = RgCreator.CreateSprite(nextBtCont, "externalNGUI/Atlas/Base/Base", "bg_5", 0f, 0f, 4, UIWidget.Pivot.Center, 0f);
            tSpriteTip.SetStyle(UIBasicSprite.Type.Sliced);
            tSpriteTip.SetWH(144, 68);
            RgSprite tNextButtonSp = RgCreator.CreateSprite(nextBtCont, "externalNGUI/Atlas/Text/Text", "xiayiguan_1", 0f, 0f, 5, UIWidget.Pivot.Center, 0f);

            // The click target is the background sprite of the next button, not the text sprite on
            // top of it.
            UIEventListener next = tSpriteTip.GetEventLis(false, true, null);
            next.onClick = OnClickNext;

            mUrlButton = RgCreator.CreateContainer(mWinActivityNotice, "mUrlButton", 200f, -237f);
            RgSprite urlButton = RgCreator.CreateSprite(mUrlButton, "externalNGUI/Atlas/Base/Base", "bg_5", 0f, 0f, 4, UIWidget.Pivot.Center, 0f);
            urlButton.SetStyle(UIBasicSprite.Type.Sliced);
            urlButton.SetWH(150, 68);
            UIEventListener urlListener = urlButton.GetEventLis(false, true, null);
            urlListener.onClick = OnClickUrl;
            RgCreator.CreateSprite(mUrlButton, "externalNGUI/Atlas/Text/Text", "jumpurl", 0f, 0f, 5, UIWidget.Pivot.Center, 0f);
            // Hidden until NoticeContent finds an item with button == 1 and a non-empty url.
            mUrlButton.active = false;

            RgSprite tSpriteClose = RgCreator.CreateSprite(mWinActivityNotice, "externalNGUI/Atlas/Base/Base", "close_btn", 383f, 233f, 10, UIWidget.Pivot.Center, 0f);
            UIEventListener tListener = tSpriteClose.GetEventLis(false, true, null);
            // The close button routes to the overridden CloseWin, which also removes the window
            // through UMain.
            tListener.onClick += CloseWin;
		}

        /**点击查看网址**/
        private void OnClickUrl(GameObject _go)
        {
            // Does nothing when the current item supplied no address, which is the state
            // NoticeContent leaves after clearing mWebUrl.
            if (string.IsNullOrEmpty(mWebUrl))
            {
                return;
            }

            // Whitespace is trimmed before opening, so an address padded with spaces in the data
            // still opens.
            string url = mWebUrl.Trim();
            Application.OpenURL(url);
        }

        /**查看下一个**/
        private void OnClickNext(GameObject _go) {
            // Advances first; the wrap below sends it back to 0 after the last item, e.g. with 5
            // items index 4 becomes 5 and then 0.
            currIndex++;

            RDActivityNews tData = Dt.inst.dActivityNews;
            if (tData == null || tData.ts.Count == 0){
                return;
            }

            if (currIndex > tData.ts.Count - 1){
                currIndex = 0;
                mListScroll.SetDragAmount(0, 0, false);
            }

            // For indexes past 3 the list is scrolled in proportion, e.g. index 6 of 10 items
            // gives a drag amount of 0.6; for indexes 0 to 3 the list position is left as it is.
            if (currIndex > 3 && mListScroll != null){
                float ratio = currIndex / (float)tData.ts.Count;
                mListScroll.SetDragAmount(0, ratio, false);
            }
            // currChoosed and tData.ts are filled in the same order, so the same index gives both
            // the tab and its item.
            RgContainer cSelected = currChoosed[currIndex];
            DNetActivityNews.NewsItem i = tData.ts[currIndex];
            ClickTag(cSelected, i);
        }

        /// <summary>
        /// Rebuilds the tab list from Dt.inst.dActivityNews. It destroys the previous tab mask,
        /// makes a new vertically draggable clipped area, and adds one tab per item with its title
        /// text, a click handler and an image download. It returns without building anything when
        /// the data is null. With an empty list the mask is built but no tab is selected and the
        /// content pane is not filled.
        /// </summary>
        public void ActicityNoticeTag(){
            RDActivityNews tData = Dt.inst.dActivityNews;
            if (tData == null){
                return ;
            }

            mTagMask = UtilG.Destory(mTagMask);
            mTagMask = UtilUI.CreateMask(mWinActivityNotice, new Vector3(-300, -7, 0), new Vector4(0, 0, 235, 370), 
                5, 0, false, Vector2.zero);
            // Drag scrolling is set on the mask's parent, which is also where the UIScrollView
            // used by OnClickNext is fetched.
            SetDragScroll(mTagMask.parent.tf,
                UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);

            mListScroll = mTagMask.parent.go.GetComponent<UIScrollView>();

            // Cleared so that indexes stay aligned with tData.ts when the list is rebuilt.
            currChoosed.Clear();
            for (int i = 0; i < tData.ts.Count; i++){
                DNetActivityNews.NewsItem tDataItem = tData.ts[i];
                // Tabs stack downward 86 units apart from y 140: item 0 sits at 140, item 1 at 54
                // and item 2 at -32.
                RgContainer tTagCont = RgCreator.CreateContainer(mTagMask, "tTagCont", 0, 140 - (i*86));                

                RgTexture tTextureBg = RgCreator.CreateTexture(tTagCont, "externalNGUI/Textures/panel_53", "panel_53", 0f, 0f, 3, UIWidget.Pivot.Center);
                // Each tab background forwards drags to the list, so the list can be dragged from
                // the surface of a tab.
                tTextureBg.SetDragScroll(mTagMask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
                UIEventListener tEvent = tTextureBg.GetEventLis(false, false, null);
                // The item index travels in the listener parameter and is read back on click to
                // set currIndex.
                tEvent.parameter = i;
                tEvent.onClick += (GameObject go)=> {
                    int index = (int)RgView.GetListener(go).parameter;
                    currIndex = index;
                    // tTagCont and tDataItem are declared inside the loop, so each handler
                    // captures its own tab and item.
                    ClickTag(tTagCont, tDataItem);
                };
                currChoosed.Add(tTagCont);

                string s = tDataItem.title;
                string title = string.IsNullOrEmpty(s) ? string.Empty : s.Substring(0, Mathf.Max(0, s.IndexOf("http://")));
                if (string.IsNullOrEmpty(s) || s.IndexOf("http://") < 0){
                    title = s;
                }
                string url = string.IsNullOrEmpty(s) ? string.Empty : s.Substring(title.Length);

                RgLabel con = RgCreator.CreateText(tTagCont, title, 0f, 0f, 20, 25, UIWidget.Pivot.Center, 0f, 0xFAECBBFF);
                con.SetColor(Color.white);
                // The first tab is selected as it is built, which also fills the content pane.
                if (i == 0){
                    ClickTag(tTagCont, tDataItem);
                }

                // When the download succeeds and the tab still exists, the returned Texture2D is
                // placed over the tab at depth 10.
                EWWW.Create(this.go, url, false, delegate(bool _bool, System.Object _obj){
                    if (_bool && tTagCont != null && tTagCont.tf != null && _obj != null){
                        RgTexture title1 = RgCreator.CreateTexture(tTagCont, (Texture2D)_obj, 0f, 0f, 10, UIWidget.Pivot.Center);
                    }
                });
            }
        }

        /**点击活动Tag**/
        private void ClickTag(RgContainer _parent, DNetActivityNews.NewsItem _data) {
            // The old highlight is destroyed before the new one is made on the chosen tab, so at
            // most one highlight exists.
            mTagLight = UtilG.Destory(mTagLight);
            mTagLight = RgCreator.CreateTexture(_parent, "externalNGUI/Textures/panel_54", "panel_54", 0f, 0f, 5, UIWidget.Pivot.Center);
            mTagLight.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(30, 45, 30, 45));
            mTagLight.SetWH(223, 86);

            NoticeContent(_data);
        }

        /**显示公告Content**/
        private void NoticeContent(DNetActivityNews.NewsItem _data) {
            // Cleared first so that a previous item's address never carries over to an item
            // without a button.
            mWebUrl = string.Empty;
            DNetActivityNews.NewsItem Info = _data;

            // Content is rebuilt from scratch in a fresh clipped area at the position of the
            // article background sprite (112.3, -8).
            mContentMask = UtilG.Destory(mContentMask);
            mContentMask = UtilUI.CreateMask(mWinActivityNotice, new Vector3(112.3f, -8, 0), new Vector4(0, 0, 570, 350),
                5, 0, false, Vector2.zero);

            if (!string.IsNullOrEmpty(_data.des) && _data.des.StartsWith("http://", StringComparison.CurrentCultureIgnoreCase))
            {
                string url = _data.des;
                EWWW.Create(go, url, false, delegate (bool _bool, System.Object _obj){
                    // The callback runs later, so it checks that a content mask is present and
                    // that the download returned an object before adding the image.
                    if (_bool && mContentMask != null && mContentMask.tf != null && _obj != null) {
                        RgTexture title1 = RgCreator.CreateTexture(mContentMask, (Texture2D)_obj, 0f, 0f, 10, UIWidget.Pivot.Center);
                        title1.SetDragY();
                        // The image is shifted down by a quarter of its height, e.g. a height of
                        // 800 gives Y = -200.
                        title1.Y = -(title1.Height / 4f);
                    }
                });
            }else{
                // Text layout: three headed sections placed top-left from (-280, 166), with each
                // label moving the cursor down by its height plus 8.
                int tFontSize = 20;
                Vector2 baseOffset = new Vector2(-280, 166);
                Vector2 baseMaskOffset = new Vector2(-2, 6);
                float lineSpace = -8f;

                // 标题
                RgLabel tLabelGP1 = RgCreator.CreateText(mContentMask, Lang.inst().Get(2, 620), baseOffset.x, baseOffset.y,
                    2, tFontSize, UIWidget.Pivot.TopLeft, 0f, 0xFAECBBFF);
                tLabelGP1.SetColor(0xFFF799FF);
                tLabelGP1.SpacingY = 4;
                tLabelGP1.SetMaxWidth(560);

                // 添加遮罩
                RgSprite tSpriteMask1 = RgCreator.CreateSprite(mContentMask, "externalNGUI/Atlas/Base/Base", "panel_bg_9",
                    baseOffset.x + baseMaskOffset.x, baseOffset.y + baseMaskOffset.y, 2, UIWidget.Pivot.TopLeft, 0f);
                tSpriteMask1.SetStyle(UIBasicSprite.Type.Sliced);
                // The heading strip takes the label's measured width, so it depends on the label
                // being created first.
                tSpriteMask1.SetWH(tLabelGP1.Width, 30);

                // E.g. a heading 25 high moves y from 166 to 166 - 25 - 8 = 133.
                baseOffset.y = baseOffset.y - tLabelGP1.Height + lineSpace;

                // 内容
                RgLabel tLabelGP1Item = RgCreator.CreateText(mContentMask, "" + Info.time, baseOffset.x, baseOffset.y,
                    2, tFontSize, UIWidget.Pivot.TopLeft, 0f, 0xFAECBBFF);
                tLabelGP1Item.SetColor(0xEFE8DAFF);
                tLabelGP1Item.SpacingY = 4;
                tLabelGP1Item.SetMaxWidth(560);
                tLabelGP1Item.Text = Info.time + " ";

                baseOffset.y = baseOffset.y - tLabelGP1Item.Height + lineSpace;

                // 标题2
                RgLabel tLabelGP2 = RgCreator.CreateText(mContentMask, Lang.inst().Get(2, 621), baseOffset.x, baseOffset.y,
                    2, tFontSize, UIWidget.Pivot.TopLeft, 0f, 0xFAECBBFF);
                tLabelGP2.SetColor(0x84FD84FF);
                tLabelGP2.SpacingY = 4;
                tLabelGP2.SetMaxWidth(560);

                // 添加遮罩
                RgSprite tSpriteMask2 = RgCreator.CreateSprite(mContentMask, "externalNGUI/Atlas/Base/Base", "panel_bg_9",
                    baseOffset.x + baseMaskOffset.x, baseOffset.y + baseMaskOffset.y, 2, UIWidget.Pivot.TopLeft, 0f);
                tSpriteMask2.SetStyle(UIBasicSprite.Type.Sliced);
                tSpriteMask2.SetWH(tLabelGP2.Width, 30);

                baseOffset.y = baseOffset.y - tLabelGP2.Height + lineSpace;

                // 内容
                RgLabel tLabelGP2Item = RgCreator.CreateText(mContentMask, "" + Info.id, baseOffset.x, baseOffset.y,
                    2, tFontSize, UIWidget.Pivot.TopLeft, 0f, 0xFAECBBFF);
                tLabelGP2Item.SetColor(0xEFE8DAFF);
                tLabelGP2Item.SpacingY = 4;
                tLabelGP2Item.SetMaxWidth(560);
                tLabelGP2Item.Text = Info.id + " ";

                baseOffset.y = baseOffset.y - tLabelGP2Item.Height + lineSpace;


                // 标题3
                RgLabel tLabelGP3 = RgCreator.CreateText(mContentMask, Lang.inst().Get(2, 622), baseOffset.x, baseOffset.y,
                    2, tFontSize, UIWidget.Pivot.TopLeft, 0f, 0xFAECBBFF);
                tLabelGP3.SetColor(0xF39800FF);
                tLabelGP3.SpacingY = 4;
                tLabelGP3.SetMaxWidth(560);

                // 添加遮罩
                RgSprite tSpriteMask3 = RgCreator.CreateSprite(mContentMask, "externalNGUI/Atlas/Base/Base", "panel_bg_9",
                    baseOffset.x + baseMaskOffset.x, baseOffset.y + baseMaskOffset.y, 2, UIWidget.Pivot.TopLeft, 0f);
                tSpriteMask3.SetStyle(UIBasicSprite.Type.Sliced);
                tSpriteMask3.SetWH(tLabelGP3.Width, 30);

                baseOffset.y = baseOffset.y - tLabelGP3.Height + lineSpace;

                RgLabel tLabelGP3Item = RgCreator.CreateText(mContentMask, "", baseOffset.x, baseOffset.y,
                    2, tFontSize, UIWidget.Pivot.TopLeft, 0f, 0xFAECBBFF);
                tLabelGP3Item.SetColor(0xEFE8DAFF);
                tLabelGP3Item.SpacingY = 4;
                tLabelGP3Item.SetMaxWidth(560);
                tLabelGP3Item.Text = Info.des + "";

                // Total content height is the distance from the top at 170 down to the last
                // label's top, plus that label's height; e.g. a cursor at 40 and a label 300 high
                // give 430.
                float boardPosY = 170 - baseOffset.y + tLabelGP3Item.Height;

                // 制作背景
                RgSprite tBgSprite = RgCreator.CreateSprite(mContentMask, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 170f, 3, UIWidget.Pivot.Top, 0f);
                // The background is at least 340 high and grows with the content.
                tBgSprite.SetWH(550f, boardPosY < 340f ? 340f : boardPosY);
                tBgSprite.SetColor(0x00000001);

                // Dragging is enabled only when the content is taller than 340, so short notices
                // do not scroll.
                if (boardPosY > 340f){
                    tBgSprite.SetDragScroll(mContentMask.parent.tf, UIScrollView.Movement.Vertical, 100f,
                        UIScrollView.DragEffect.MomentumAndSpring, null);
                }
            }

            // Runs after either content branch; the link button shows only when button is 1 and a
            // url exists.
            if (_data.button == 1 && !string.IsNullOrEmpty(_data.url)){
                mUrlButton.active = true;
                mWebUrl = _data.url;
            }else{
                mUrlButton.active = false;
            }
		}


        /**关闭公告**/
        public override void CloseWin(GameObject _go) {
            base.CloseWin (_go);

            mRt.RemoveWinActivityNotice ();
            // After the window is removed through UMain, the ActivityNotice preference key is
            // deleted and the camera is moved out of its scene.
            PlayerPrefs.DeleteKey("ActivityNotice");
            Cam.instance.MoveOutCameraScene(true);
        }


	}
	
}
