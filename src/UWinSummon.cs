/*
 * Builds and runs the summon window: a scrollable list of summon entries (activity gachas, a timed
 * free entry, book scrolls, a gem summon and a friend-point summon), a detail panel for the
 * selected entry, and the reveal sequence for one or many summoned units. Init builds the fixed
 * frame and asks the server for "summon" data. UpdateData rebuilds every list row from
 * Dt.inst.dSummon and reselects selectStyle, and it runs again each time a reveal is confirmed.
 * SummonClick checks books and currency and sends the "action" request. SummonSuccess takes the
 * returned units, switches the home scene to a 3D summon scene through Change3DSence, and for a
 * multi pull lays out icons that ClickHead lets the player browse by tapping or swiping. The steps
 * share itemDic, mBookDic, tenContDic, mTenUnitDic, mCurIndex and the countdown mSecond.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// Summon window built on UWin. Its list rows, detail panel and reveal overlay are all
    /// RgContainer trees that are destroyed and rebuilt instead of being updated in place.
    /// </summary>
    public class UWinSummon : UWin
    {

        /// <summary>
        /// Kinds of list entry. The int values matter: book styles equal the scroll ids sent by the
        /// server (BookSummon casts book.id directly), Jiushizhu's 11 is the action id sent for the
        /// free summon, and every value is appended to SUMMON_TEXTURE to name the detail-panel
        /// texture.
        /// </summary>
        public enum SummonStyle
        {
            Undefined = 0,

            Jiushizhu = 11,
            /// <summary>
            /// SelectSummon looks this scroll up by the literal 20001, so this value and that
            /// literal must stay equal.
            /// </summary>
            Weizhi = 20001,
            Shenmi = 20002,
            Water = 20003,
            Fire = 20004,
            Wind = 20005,
            Light = 20006,
            Dark = 20007,
            LightOrDark = 20008,


            /// <summary>
            /// Gem and Friend rows are built from fields of the summon data itself, not from a
            /// scroll entry.
            /// </summary>
            Gem = 2,
            Friend = 3,

            /// <summary>
            /// Activity styles are keys for rows only. Clicking those rows calls SelectActivity,
            /// which opens the activity through a network request and does not call SelectSummon.
            /// </summary>
            RankGacha = 1001,
            FeverGacha = 1002,
            StageGacha = 1003,
            PlusGacha = 1004,

        }

        /// <summary>
        /// Root UI. It gives access to the sibling activity windows, the scrolling banner
        /// (uRunHorse), the home panels and the network sender.
        /// </summary>
        public UMain mRt;
        /// <summary>
        /// Container for the whole list window. AddStatic recreates it, and it is hidden while the
        /// 3D reveal is shown.
        /// </summary>
        public RgContainer mWinSummon;
        /// <summary>
        /// Copy of Dt.inst.dSummon taken at the start of each UpdateData. Costs, level ranges and
        /// scrolls are read from it.
        /// </summary>
        RDSummon mRDSummon;
        /// <summary>
        /// Overlay container for the reveal at panel depth 6. SummonSuccess creates it, and
        /// confirming the result destroys it.
        /// </summary>
        RgContainer mSummonScene;
        /// <summary>
        /// Style of the selected row. It keeps its value across UpdateData, so the same entry is
        /// still selected after a reveal. SelectSummon falls back to Jiushizhu when the row does
        /// not exist.
        /// </summary>
        public SummonStyle selectStyle = SummonStyle.Jiushizhu;
        /// <summary>
        /// 进入页面的容器的父级.
        /// </summary>
        RgContainer mUpdateCont;
        /// <summary>
        /// Row container per style, filled while UpdateData rebuilds the list. Dictionary.Add
        /// throws on a duplicate key, so each style may get only one row per rebuild.
        /// </summary>
        Dictionary<SummonStyle, RgContainer> itemDic = new Dictionary<SummonStyle, RgContainer>();
        /// <summary>
        /// Maps a gacha type from the server to the list style used as its itemDic key. Gacha types
        /// missing from this map still get a row but cannot be highlighted.
        /// </summary>
        Dictionary<int, SummonStyle> mActivityItem = new Dictionary<int, SummonStyle>()
        {
            {(int)ActivityType.RankGacha,SummonStyle.RankGacha},{(int)ActivityType.FeverGacha,SummonStyle.FeverGacha},
            {(int)ActivityType.StageGacha,SummonStyle.StageGacha},{(int)ActivityType.PlusGacha,SummonStyle.PlusGacha}
        };
        /// <summary>
        /// Number of rows created in the current rebuild. Each new row is placed at y = 162 -
        /// itemCount * 110, so the third row (itemCount 2) sits at y = -58.
        /// </summary>
        int itemCount;
        /// <summary>
        /// Clipped scroll panel that holds every row. Destroying it removes the rows together with
        /// their timers, including the one that counts mSecond down.
        /// </summary>
        RgContainer mMask;
        /// <summary>
        /// Pulsing frame drawn on the selected row. Only one exists at a time.
        /// </summary>
        RgSprite mLightItem;
        /// <summary>
        /// Books used per pull. A ten pull therefore needs mNeedBookCount * 10 books.
        /// </summary>
        int mNeedBookCount = 1;
        /// <summary>
        /// Scroll data per book style. SelectSummon reads cost from it, and SummonClick reads num,
        /// count and cost. When two scrolls share an id, only the first one is kept.
        /// </summary>
        Dictionary<SummonStyle, SummonBookScroll> mBookDic = new Dictionary<SummonStyle, SummonBookScroll>();
        // 十连抽的位置
        Vector2[] mTenForPosArray = new Vector2[10] 
            { new Vector2(0f,55f),new Vector2(-100f,25f),new Vector2(-200f,-15f),new Vector2(-225f,-100f),new Vector2(-120f,-185f),
            new Vector2(0f,-200f),new Vector2(125f,-185f),new Vector2(225f,-100f),new Vector2(200f,-15f),new Vector2(100f,25f)};

        // 十连抽的位置
        Vector2[] mTenBackPosArray = new Vector2[10] 
            { new Vector2(-415f,-277f),new Vector2(-340f,-277f),new Vector2(-265f,-277f),new Vector2(-190f,-277f),new Vector2(-115f,-277f),
            new Vector2(115f,-277f),new Vector2(190f,-277f),new Vector2(265f,-277f),new Vector2(340f,-277f),new Vector2(415f,-277f)};
        /// <summary>
        /// Icon container per reveal slot (0 to 9). ClickHead attaches the glow frame to it. The
        /// dictionary is cleared in UpdateData.
        /// </summary>
        Dictionary<int, RgContainer> tenContDic = new Dictionary<int, RgContainer>();

        // ui 缓存列表.
        RgContainer mPetCont;

        private List<int> mTempList = new List<int>();

        /// <summary>
        /// Unit per reveal slot in a multi pull. Swipe navigation, the auto-focus lookup and the
        /// go-to-market check read it. It is cleared at the start of SummonClick and SummonSuccess.
        /// </summary>
        Dictionary<int, RDUnit> mTenUnitDic = new Dictionary<int, RDUnit>();
        /// <summary>
        /// Slot currently shown by ClickHead. Swipes move it, and it is kept inside 0 to 9.
        /// </summary>
        int mCurIndex;
        /// <summary>
        /// Glow frame on the focused slot icon. ClickHead fades its alpha up and down.
        /// </summary>
        RgSprite mSelectUnitLight;
        /// <summary> 保留打开Panel的相对偏移坐标 </summary>
        Vector3 tPanelPos = new Vector3(0, 0, 0);

        /// <summary>
        /// 召唤前的3D场景相机的位置和旋转角度.用来回归.
        /// </summary>
        Vector3 mCurCamPos = Vector3.zero, mCurCamRot = Vector3.zero;

        /// <summary>
        /// 召唤中的3D播放物体;
        /// </summary>
        ESummon mESummon;

        /// <summary>
        /// Full-screen sprite that is almost transparent but has a collider. It exists only while
        /// the 3D scene is active and blocks input to the UI underneath.
        /// </summary>
        RgSprite mMaskCollider;

        /// <summary>
        /// Lets ClickHead swap the 3D model. It is false at the start of a multi reveal and set
        /// true only after the automatic first focus, so that first focus keeps the model ESummon
        /// was created with.
        /// </summary>
        private bool isShowModel;

        /// <summary>
        /// Colour cover behind the window. It is hidden and shown together with mWinSummon.
        /// </summary>
        RgTexture mBg;
        /// <summary>
        /// Full-screen texture that fades in at the start of a reveal. About 2 seconds later it
        /// fades to tAlphaTwo and is destroyed.
        /// </summary>
        public RgTexture mSummonBg1;

        /// <summary>召唤显示的标识ccp名字</summary>
        private const string SUMMON_TEXTURE = "summon_texture_";

        /// <summary>
        /// Scroll panel position and clip offset saved in SummonClick. UpdateData recreates mMask
        /// with these values, so the list keeps its scroll position after a reveal. The position
        /// starts at 22 and the offset at 0.
        /// </summary>
        private float mMaskPos = 22, mMaskOffsetPos;

        //Jishizhu
        private int mSecond;
        /// <summary>
        /// Makes sure the go-to-market prompt appears at most once per reveal. SummonSuccess resets
        /// it.
        /// </summary>
        private bool mTipGoToMarket;

        /// <summary>
        /// Award tip containers currently stacked on screen. Each new tip pushes all of them
        /// upward.
        /// </summary>
        private List<RgContainer> mTipConts = new List<RgContainer>();

        /// <summary>
        /// Activity titles indexed by gacha type. Index 0 is an empty string. CreateActivityScroll
        /// allows only types 0 to 4, which keeps the index inside this five-element array.
        /// </summary>
        private string[] mGachaWords = new string[] { string.Empty, Lang.inst().Get(2, 1500), Lang.inst().Get(2, 1501), Lang.inst().Get(2, 1502), Lang.inst().Get(2, 1503) };

        /// <summary>
        /// Summon buttons and their labels, created once in AddStatic. SelectSummon moves and
        /// resizes them between a single wide button (Jiushizhu) and the two-button layout for one
        /// pull and ten pulls.
        /// </summary>
        private RgSprite tZhaohuanName;
        private RgSprite tZhaohuanNameTen;
        private RgSprite tSummonBtnTen;
        private RgSprite tSummonBtn;
        private RgSprite tNineBg;
        private RgLabel tNine;
        private RgSprite tPress;

        /// <summary>
        /// Builds the fixed frame, plays the window-open effect, then moves the tutorial forward if
        /// the player reaches this window at a tutorial step that expects it.
        /// </summary>
        public override void Init(UMain _uMain)
        {
            this.mRt = _uMain;
            // AddStatic must run first because it creates mWinSummon, which the open effect below
            // animates.
            AddStatic();
            if (mWinSummon != null && mWinSummon.tf != null)
            {
                UtilUI.SetWinNewEffect2(mWinSummon, null);
            }

            #region 剧情
            // Each tutorial branch acts only at one step index and then raises that index, so
            // opening the window again at the same step does not start the forced guide a second
            // time.
            if (Cf.IS_GUIDE)
            {
                UtilG.Log("Cf.GUIDE_STEP=============================" + Cf.GUIDE_STEP);
                UtilG.Log("Cf.GUIDE_STEP_IDX=============================" + Cf.GUIDE_STEP_IDX);
                if (Cf.IsHaveGuide(Cf.GuideStep.Step_one_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_one_one)
                {
                    //初级召唤
                    if (Cf.GUIDE_STEP_IDX == 3)
                    {
                        Cf.GUIDE_STEP_IDX = 4;
                        GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
                    }
                }
                else if (Cf.IsHaveGuide(Cf.GuideStep.Step_one_two) && Cf.GUIDE_STEP == Cf.GuideStep.Step_one_two)
                {
                    //中级召唤
                    if (Cf.GUIDE_STEP_IDX == 2)
                    {
                        Cf.GUIDE_STEP_IDX = 3;
                        GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
                    }
                }
                else if (Cf.IsHaveGuide(Cf.GuideStep.Step_three) && Cf.GUIDE_STEP == Cf.GuideStep.Step_three)
                {
                    //高级召唤
                    if (Cf.GUIDE_STEP_IDX == 2)
                    {
                        Cf.GUIDE_STEP_IDX = 3;
                        GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
                    }
                }
            }
            #endregion
        }

        /**不会变的容器**/
        void AddStatic()
        {
            // 设置背景摄影机震动效果.
            Cam.instance.SetShakeEffectPanel(Cam.instance.cameraSceneParentGo);
            // Creates the colour cover layer and resets the world light angle. CloseWin turns the
            // light back to (0, 20, 0).
            mBg = UtilUI.CreateColorCoverLayer(this);
            World.mLight.transform.localEulerAngles = new Vector3(0, 0, 0);

            // The pattern x = UtilG.Destory(x) followed by a fresh create is used throughout to
            // replace a single owned view instead of stacking copies.
            mWinSummon = UtilG.Destory(mWinSummon);
            mWinSummon = RgCreator.CreateContainer(this, "mWinSummon");
            mWinSummon.SetPanel(false).depth = 3;
            // Window frame, title plate and inner box. These are positioned by hand and never
            // change after creation.
            RgSprite tBg = RgCreator.CreateSprite(mWinSummon, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 242, -6, 1);
            tBg.SetStyle(UIBasicSprite.Type.Sliced);
            tBg.SetWH(458, 626);
            RgSprite tCloseBtn = RgCreator.CreateSprite(mWinSummon, "externalNGUI/Atlas/Base/Base", "close_btn", 418, 284, 2);
            UIEventListener lCloseListener = tCloseBtn.GetEventLis();
            lCloseListener.onClick = CloseWin;

            RgSprite tBg1 = RgCreator.CreateSprite(mWinSummon, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248, 290, 2);

            RgSprite tBg3 = RgCreator.CreateSprite(mWinSummon, "externalNGUI/Atlas/Text/Text", "shishenzhaohuan", 248, 292, 3);

            #region 召唤点击按钮和点击表现形式
            RgSprite tBg2 = RgCreator.CreateSprite(mWinSummon, "externalNGUI/Atlas/Base/Base", "panel_box_2", 241, 21, 2);
            tBg2.SetStyle(UIBasicSprite.Type.Sliced);
            tBg2.SetWH(424, 454);

            // Single-pull button. Its listener parameter 1 is read by SummonClick as the number of
            // pulls.
            tSummonBtn = RgCreator.CreateSprite(mWinSummon, "externalNGUI/Atlas/Base/Base", "bg_5", 106, -255, 3);
            tSummonBtn.SetStyle(UIBasicSprite.Type.Sliced);
            tSummonBtn.SetWH(142, 92);
            tZhaohuanName = RgCreator.CreateSprite(mWinSummon, "externalNGUI/Atlas/Text/Text", "zhaohuan", 105f, -240, 5);

            // Pressed-state overlay. The onPress handler toggles it, and SelectSummon also moves
            // and resizes it to match the current button layout.
            tPress = RgCreator.CreateSprite(mWinSummon, "externalNGUI/Atlas/Base/Base", "btn_3", 107, -255, 4);
            tPress.SetStyle(UIBasicSprite.Type.Sliced);
            tPress.SetWH(142, 89);
            tPress.active = false;
            UIEventListener lSummonPressEvent = tSummonBtn.GetEventLis();
            lSummonPressEvent.parameter = 1;
            lSummonPressEvent.onClick = SummonClick;
            lSummonPressEvent.onPress = (_obj, _press) =>
            {
                tPress.active = _press;
            };

            // Ten-pull button. Its listener parameter 10 makes SummonClick apply the ten-pull
            // count and the 0.9 price factor.
            tSummonBtnTen = RgCreator.CreateSprite(mWinSummon, "externalNGUI/Atlas/Base/Base", "bg_5", 317, -255, 3);
            tSummonBtnTen.SetStyle(UIBasicSprite.Type.Sliced);
            tSummonBtnTen.SetWH(270, 85);
            tZhaohuanNameTen = RgCreator.CreateSprite(mWinSummon, "externalNGUI/Atlas/Text/Text", "shilianzhaohuan", 323f, -240, 5);
            // Discount badge next to the ten-pull button. It matches the 0.9 multiplier used in
            // the cost checks and is hidden for Jiushizhu.
            tNineBg = RgCreator.CreateSprite(mWinSummon, "externalNGUI/Atlas/Base/Base", "jiuzhe", 215.8f, -237.8f, 10);
            tNine = RgCreator.CreateText(mWinSummon, "九折", 204, -241f, 6, 14, UIWidget.Pivot.Center, 0, 0xfaecbbff);
            tNine.SetColor(0x00ffffff);
            tNine.SetOutline(Color.black, 1, 1);
            // Rotated 45 degrees so the label sits diagonally on the badge.
            tNine.tf.localEulerAngles = new Vector3(0, 0, 45);

            RgSprite tSummonBtnPressTen = RgCreator.CreateSprite(mWinSummon, "externalNGUI/Atlas/Base/Base", "btn_3", 317, -255, 4);
            tSummonBtnPressTen.SetStyle(UIBasicSprite.Type.Sliced);
            tSummonBtnPressTen.SetWH(270, 90);
            tSummonBtnPressTen.active = false;
            UIEventListener lSummonPressEventTen = tSummonBtnTen.GetEventLis();
            lSummonPressEventTen.parameter = 10;
            lSummonPressEventTen.onClick = SummonClick;
            lSummonPressEventTen.onPress = (_obj, _press) =>
            {
                tSummonBtnPressTen.active = _press;
            };
            #endregion

            //获取召唤信息
            RgNetwork.SendHttp(mRt, "summon");
        }

        /// <summary>更新召唤列表数据</summary>
        public void UpdateData()
        {
            // Rebuilds the whole list. Destroying the old mask removes all rows and their timers.
            // The new mask is placed at the saved scroll position, so a rebuild after a reveal
            // keeps the list where the player left it.
            mRDSummon = Dt.inst.dSummon;
            mMask = UtilG.Destory(this.mMask);
            mMask = UtilUI.CreateMask(mWinSummon, new Vector3(242, this.mMaskPos, 0), new Vector4(0, 0, 420, 436), 4, 0, true, new Vector2(0, this.mMaskOffsetPos));
            // 设置活动图片(如果召唤界面只开一次优化要取消这里的刷新数据)
            UpdateGachaShow();
            // The old rows were destroyed with the mask, so the lookups and the row counter start
            // again. Row positions begin at y = 162.
            itemDic.Clear();
            mBookDic.Clear();
            tenContDic.Clear();
            itemCount = 0;

            // Countdown in seconds from the server. The timer on mMask subtracts 1 from it every
            // second, and both countdown displays (the list row and the detail panel) only read
            // it.
            this.mSecond = Dt.inst.dSummon.timejesu;
            MDele.MCallback updateSecond = () => { this.mSecond--; };
            this.mMask.RegisterTimedUpdate(updateSecond, 1f);

            // Activity rows are left out while any of the three first summon tutorials is still
            // pending.
            bool _normal = !(Cf.IsHaveGuide(Cf.GuideStep.Step_one_one) || Cf.IsHaveGuide(Cf.GuideStep.Step_one_two) || Cf.IsHaveGuide(Cf.GuideStep.Step_three));

            //活动
            if (_normal)
            {
                // Activity rows are created first so they appear at the top of the list.
                ActiveSummon();
            }

            // The Jiushizhu row is always created, so itemDic always contains Jiushizhu and the
            // fallback in SelectSummon always finds a row.
            JiuShiZhuSummon();

            // Without summon data, no book, gem or friend rows are built. ActiveSummon has already
            // skipped activity rows in that case.
            if (mRDSummon != null)
            {
                if (mRDSummon.scroll != null && mRDSummon.scroll.Count > 0)
                {
                    for (int i = 0, len = mRDSummon.scroll.Count; i < len; i++)
                    {
                        SummonBookScroll book = mRDSummon.scroll[i];

                        // A repeated scroll id keeps the first entry in mBookDic, yet BookSummon
                        // still runs for it. The itemDic.Add inside BookSummon means scroll ids
                        // must be unique.
                        if (mBookDic.ContainsKey((SummonStyle)book.id) == false)
                        {
                            mBookDic.Add((SummonStyle)book.id, book);
                        }
                        BookSummon(book);
                    }
                }

                // Gem and friend rows always come after the book rows.
                GemSummon();
                FriendSummon();
            }

            // Reselecting rebuilds the highlight and the detail panel for the rows that were just
            // created.
            SelectSummon(this.selectStyle);

            #region 剧情
            // If the tutorial reaches step index 8 of Step_nine or Step_eight while the list is
            // rebuilt, it moves to the next step at index 1 and starts the forced guide.
            if (Cf.IS_GUIDE)
            {
                if (Cf.GUIDE_STEP == Cf.GuideStep.Step_nine)
                {
                    //将灵魂召唤走遍
                    if (Cf.GUIDE_STEP_IDX == 8)
                    {
                        Cf.GUIDE_STEP = Cf.GuideStep.Step_nine_one;
                        Cf.GUIDE_STEP_IDX = 1;
                        GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
                    }
                }
                else if (Cf.GUIDE_STEP == Cf.GuideStep.Step_eight)
                {
                    //将灵魂召唤走遍
                    if (Cf.GUIDE_STEP_IDX == 8)
                    {
                        Cf.GUIDE_STEP = Cf.GuideStep.Step_fifty_two;
                        Cf.GUIDE_STEP_IDX = 1;
                        GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Adds one activity row per gacha entry, in server order. Nothing is added when the data
        /// or the list is missing or empty.
        /// </summary>
        private void ActiveSummon()
        {
            if (mRDSummon != null && mRDSummon.gacha != null && mRDSummon.gacha.Count > 0)
            {

                // Here i holds the count and index is the loop counter.
                for (int i = mRDSummon.gacha.Count, index = 0; index < i; index++)
                {
                    SummonGacha data = mRDSummon.gacha[index];
                    //活动类型(1小池2高池3进阶4宝藏)
                    CreateActivityScroll(data);
                }
            }
        }

        private void CreateActivityScroll(SummonGacha _gacha)
        {

            // Types outside 0 to 4 are only logged and get no row. This keeps
            // mGachaWords[_gacha.type] inside the array. Type 0 passes and gets an empty title.
            if (_gacha.type < 0 || _gacha.type > 4)
            {
                UtilG.LogWarning("Gacha Type is Error = " + _gacha.type);
                return;
            }

            // Row position uses the same rule as every other row: y = 162 - itemCount * 110.
            RgContainer tmp_container = RgCreator.CreateContainer(mMask, "item", 0, 162 - itemCount * 110);

            RgSprite tmp_bg1 = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "panel_bg_10", 0, 0, 0);
            tmp_bg1.SetStyle(UIBasicSprite.Type.Sliced);
            tmp_bg1.SetWH(400f, 100f);
            // Dragging the row's background drags the parent scroll view vertically, so the rows
            // do not absorb scroll gestures.
            tmp_bg1.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100);
            UIEventListener tmpScrollItem = tmp_bg1.GetEventLis(true, true, tmp_container);

            // The icon name is built from the type. For example, type 3 gives "icon_gacha_03".
            RgSprite tmp_icon = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/IconItem/IconItem", "icon_gacha_0" + _gacha.type, -151, 0, 1);
            RgSprite tmp_icon_bg = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "head_frame", -151, 0, 2);

            #region 按钮.
            UIEventListener tmpLis = tmp_bg1.GetEventLis();

            // The type is stored in the GameObject name because SelectActivity receives only the
            // GameObject and reads the type back with int.Parse.
            tmp_bg1.go.name = _gacha.type.ToString();
            tmpLis.onClick = SelectActivity;
            #endregion

            // Title text comes from mGachaWords. Each known type then adjusts font size, spacing
            // and position for its own text.
            RgLabel tmp_title = RgCreator.CreateText(tmp_container, mGachaWords[_gacha.type], -100f, 18.6f, 2, 28);
            tmp_title.SetColor(0xffeb04ff); tmp_title.SetOutline(0x754a36ff, 1, 1);

            if (_gacha.type == (int)ActivityType.RankGacha)//排行召唤
            {
                tmp_title.SpacingY = 6;
                tmp_title.SetPos(new Vector3(-100f, 3, 0));
            }
            else if (_gacha.type == (int)ActivityType.FeverGacha)//FEVER覚醒
            {
                tmp_title.FontSize = 27;
                tmp_title.SpacingY = 6;
                tmp_title.SetPos(new Vector3(-100f, 2, 0));
            }
            else if (_gacha.type == (int)ActivityType.StageGacha)//步步高升
            {
                tmp_title.Overflow = UILabel.Overflow.ShrinkContent;
                tmp_title.FontSize = 23;
                tmp_title.SpacingY = 6;
                tmp_title.SetWH(364, 84);
                tmp_title.SetPos(new Vector3(-100f, 7, 0));
            }
            else if (_gacha.type == (int)ActivityType.PlusGacha)//宝藏抽卡
            {
                tmp_title.FontSize = 24;
                tmp_title.SpacingY = 6;
                tmp_title.SetPos(new Vector3(-100f, 7, 0));
            }

            // The counter rises even when the type has no style mapping, so row spacing stays
            // even.
            itemCount++;

            SummonStyle tStyle;
            // Only mapped types get an itemDic entry. Unmapped rows are shown but can never carry
            // the selection highlight.
            if (mActivityItem.TryGetValue(_gacha.type, out tStyle))
            {
                itemDic.Add(tStyle, tmp_container);
            }
        }



        /// <summary>选择活动的召唤图标点击事件</summary>
        private void SelectActivity(GameObject _go)
        {
            // Reads back the type stored in the row name. The first three known types each send
            // their own request. Every other value, type 0 included, falls through to the
            // "plusgacha" request.
            int _type = int.Parse(_go.name);
            if (_type == (int)ActivityType.RankGacha)//排行召唤
            {
                /** 点击灵魂图标 **/
                UtilG.Log("进入 召唤的活动页面 RANK GACHA---------------");
                RgNetwork.SendHttp(mRt, "rankgacha");
            }
            else if (_type == (int)ActivityType.FeverGacha)//FEVER覚醒
            {
                /** 召唤的活动界面_点击我来发现幸运灵魂图标 **/
                UtilG.Log("进入 召唤的活动页面 Fever GACHA---------------");
                RgNetwork.SendHttp(mRt, "fevergacha");
            }
            else if (_type == (int)ActivityType.StageGacha)//步步高升
            {
                /** 召唤的活动界面_点击我来发现幸运灵魂图标 **/
                UtilG.Log("进入 召唤的活动页面 连抽步步高------------");
                RgNetwork.SendHttp(mRt, "stagegacha");

            }
            else// 4宝藏召唤
            {
                /** 召唤的活动界面_点击我来发现幸运灵魂图标 **/
                UtilG.Log("进入 召唤的活动页面 宝藏抽卡---------------");
                RgNetwork.SendHttp(mRt, "plusgacha");
            }
        }

        /// <summary>九世逐 召唤_抽中本书时节点</summary>
        private void JiuShiZhuSummon()
        {
            // Builds the free-summon row. It has a dark overlay and an H:M:S countdown that stay
            // visible while mSecond is above 0.
            RgContainer tmp_container = RgCreator.CreateContainer(mMask, "item", 0, 162 - itemCount * 110);

            RgSprite tmp_bg1 = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "panel_bg_10", 0, 0, 0);
            tmp_bg1.SetStyle(UIBasicSprite.Type.Sliced);
            tmp_bg1.SetWH(400f, 100f);
            tmp_bg1.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100);

            // 添加列控制.
            UIEventListener tmpScrollItem = tmp_bg1.GetEventLis(true, true, tmp_container);

            RgSprite tmp_icon = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/IconItem/IconItem", "icon_pub_lottery", -151, 0, 1);
            RgSprite tmp_icon_bg = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "head_frame", -151f, 0, 2);

            RgLabel tmp_title = RgCreator.CreateText(tmp_container, Lang.inst().Get(2, 142), -100f, 18.6f, 2, 28);
            tmp_title.SetOutline(0x877456ff, 1, 1);

            RgLabel tmp_title2 = RgCreator.CreateText(tmp_container, Lang.inst().Get(2, 143), -100f, -20f, 2, 22);
            tmp_title2.SetColor(Color.yellow); tmp_title2.SetOutline(0x754a36ff, 1, 1);

            // 计时器容器底图.
            RgSprite _timeBg = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "panel_bg_10", 0, 0, 3);
            _timeBg.SetStyle(UIBasicSprite.Type.Sliced);
            _timeBg.SetWH(400f, 100f);
            _timeBg.SetColor(Color.black); _timeBg.SetAlpha(0.4f);
            _timeBg.active = false;

            if (this.mSecond > 0) _timeBg.active = true;

            RgLabel _timeText = RgCreator.CreateText(tmp_container, "", 194f, 20f, 6, 25, UIWidget.Pivot.Right);

            RgSprite _timeImg = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "flag_46", 64, 20f, 6);

            // The delegate is declared as null first so the lambda can refer to itself and
            // unregister once the countdown ends.
            MDele.MCallback dUpdate = null;
            dUpdate = () =>
            {
                // Redraws the remaining time every second. At 0 or below it stops its own timer
                // and hides the overlay, the time text and the clock icon.
                _timeText.Text = SecondToHMS(this.mSecond);
                if (this.mSecond <= 0)
                {
                    tmp_container.UnRegisterTimedUpdate(dUpdate);
                    _timeBg.active = false;
                    _timeText.active = false;
                    _timeImg.active = false;
                }
            };
            tmp_container.RegisterTimedUpdate(dUpdate, 1);

            // Handles a countdown that is already over when the row is built, without waiting a
            // tick, so the overlay never appears.
            if (this.mSecond <= 0)
            {
                tmp_container.UnRegisterTimedUpdate(dUpdate);
                _timeBg.active = false;
                _timeText.active = false;
                _timeImg.active = false;
            }

            itemCount++;

            // Jiushizhu is added once per rebuild. The itemDic.Clear in UpdateData makes this Add
            // valid on every rebuild.
            itemDic.Add(SummonStyle.Jiushizhu, tmp_container);

            #region 按钮.
            UIEventListener _onClick = tmp_bg1.GetEventLis();
            // Clicking reselects only when the style changes, so clicking the selected row again
            // does not rebuild the detail panel.
            _onClick.onClick += (__obj) =>
            {
                if (selectStyle != SummonStyle.Jiushizhu) { SelectSummon(SummonStyle.Jiushizhu); }
            };
            #endregion
        }


        /// <summary>
        /// Splits seconds into hours, minutes and seconds with two-digit fields. Example: 3725
        /// gives s = 5, m = (3720 / 60) % 60 = 2, h = (3725 - 120 - 5) / 3600 = 1, so "01:02:05".
        /// Hours are not wrapped, so 90000 shows "25:00:00".
        /// </summary>
        public string SecondToHMS(int nTime)
        {
            int _s = nTime % 60;
            int _m = ((nTime - _s) / 60) % 60;
            int _h = (nTime - (_m * 60) - _s) / 3600;
            return string.Format("{0:00}:{1:00}:{2:00}", _h, _m, _s);
        }

        /// <summary>
        /// Uses the same split as SecondToHMS, but puts localized unit words (Lang entries 157, 158
        /// and 159) after the hour, minute and second numbers instead of colons.
        /// </summary>
        public string ScondToTimeWord(int nTime)
        {
            int _s = nTime % 60;
            int _m = ((nTime - _s) / 60) % 60;
            int _h = (nTime - (_m * 60) - _s) / 3600;

            string _msg = "{0}" + Lang.inst().Get(2, 157) + "{1}" + Lang.inst().Get(2, 158) + "{2}" + Lang.inst().Get(2, 159);
            return string.Format(_msg, _h, _m, _s);
        }

        /// <summary>书本的基本召唤领域</summary>
        private void BookSummon(SummonBookScroll _book)
        {
            // The scroll id is cast straight to a style. Ids that match the book values get their
            // tint from BookColor and their cost handling from the book cases in SelectSummon and
            // SummonClick.
            SummonStyle _style = (SummonStyle)_book.id;
            RgContainer tmp_container = RgCreator.CreateContainer(mMask, "item", 0, 162 - itemCount * 110);

            RgSprite tmp_bg1 = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "panel_bg_17", 0, 0, 0);
            tmp_bg1.SetStyle(UIBasicSprite.Type.Sliced);
            tmp_bg1.SetWH(400f, 100f);
            // Tints the shared background with the book's colour.
            tmp_bg1.SetColor(BookColor(_style));
            tmp_bg1.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100);

            // 添加列控制.
            UIEventListener tmpScrollItem = tmp_bg1.GetEventLis(true, true, tmp_container);

            // Icon name uses the scroll id. The same icon appears again at small scale beside the
            // book count.
            RgSprite tmp_icon = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_" + _book.id, -151, 0, 1);
            RgSprite tmp_icon_bg = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "head_frame", -151, 0, 2);

            RgLabel tmp_title = RgCreator.CreateText(tmp_container, RDItem.GetNameById(_book.id) + string.Empty, -100f, 18.6f, 2, 28);
            tmp_title.SetOutline(0x877456ff, 1, 1);

            // lv must be a "min,max" string with at least one comma, or lvs[1] is out of range.
            // For example, "10,20" shows "(…10~20)".
            string[] lvs = _book.lv.Split(new char[] { ',' });
            // Placed at -94 + the title width, so the level range sits just right of the title
            // whatever the title's length.
            RgLabel tmp_title2 = RgCreator.CreateText(tmp_container, "(" + Lang.inst().Get(2, 144) + lvs[0] + "~" + lvs[1] + ")", -94 + tmp_title.Width, 16, 2, 20, UIWidget.Pivot.Left, 0, 0x2b1b15ff);
            tmp_title2.CancelOutline();

            RgLabel tmp_title3 = RgCreator.CreateText(tmp_container, Lang.inst().Get(2, 145) + ":", -100f, -15, 2, 18, UIWidget.Pivot.Left, 0, 0x2b1b15ff);
            tmp_title3.CancelOutline();

            RgSprite tmp_icon2 = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_" + _book.id, -34f, -15, 1);
            tmp_icon2.SetWHScale(0.45f);
            // Number of this book the player owns. SummonClick compares it with mNeedBookCount
            // times the pull count.
            RgLabel tmp_title4 = RgCreator.CreateText(tmp_container, "" + _book.count, -14f, -15f, 2, 20, UIWidget.Pivot.Left, 0, 0x2b1b15ff);
            tmp_title4.CancelOutline();

            itemCount++;

            // Adding a second row with the same id would throw here, so scroll ids must be unique.
            itemDic.Add(_style, tmp_container);

            #region 按钮.
            UIEventListener tmpLis = tmp_bg1.GetEventLis();
            tmpLis.onClick += (__obj) =>
            {
                if (selectStyle != _style) { SelectSummon(_style); }
            };
            #endregion
        }

        /// <summary>灵魂召唤_抽出灵魂数据及消费的显示</summary>
        private void GemSummon()
        {
            // Gem summon row. It shows the level range from lvgold and "owned gems / cost per
            // pull".
            RgContainer tmp_container = RgCreator.CreateContainer(mMask, "item", 0, 162 - itemCount * 110);

            RgSprite tmp_bg1 = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "panel_bg_10", 0, 0, 0);
            tmp_bg1.SetStyle(UIBasicSprite.Type.Sliced);
            tmp_bg1.SetWH(400f, 100f);
            tmp_bg1.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100);

            // 添加列控制.
            UIEventListener tmpScrollItem = tmp_bg1.GetEventLis(true, true, tmp_container);

            RgSprite tmp_icon = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "item_1", -151, 0, 1);
            RgSprite tmp_icon_bg = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "head_frame", -151, 0, 2);

            RgLabel tmp_title = RgCreator.CreateText(tmp_container, Lang.inst().Get(2, 146), -100f, 18.6f, 2, 28);
            tmp_title.SetOutline(0x877456ff, 1, 1);

            // lvgold has the same "min,max" format as a scroll's lv.
            string[] lvs = mRDSummon.lvgold.Split(new char[] { ',' });
            RgLabel tmp_title2 = RgCreator.CreateText(tmp_container, "(" + Lang.inst().Get(2, 144) + lvs[0] + "~" + lvs[1] + ")", -94 + tmp_title.Width, 16, 2, 20); tmp_title2.SetColor(0x2b1b15ff); tmp_title2.CancelOutline();
            RgLabel tmp_title3 = RgCreator.CreateText(tmp_container, Lang.inst().Get(2, 145) + ":", -100f, -15, 2, 18); tmp_title3.SetColor(0x2b1b15ff); tmp_title3.CancelOutline();

            RgSprite tmp_icon2 = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "gem_icon", -34f, -15, 1);
            tmp_icon2.SetWHScale(0.45f);
            // Shows gems owned against the single-pull cost, for example "120/50". The ten-pull
            // price is shown only in the detail panel.
            RgLabel tmp_title4 = RgCreator.CreateText(tmp_container, "" + Dt.inst.dCub.g + "/" + mRDSummon.costgold + "", -14f, -15f, 2, 20); tmp_title4.SetColor(0x2b1b15ff); tmp_title4.CancelOutline();

            itemCount++;

            itemDic.Add(SummonStyle.Gem, tmp_container);

            #region 按钮.
            UIEventListener tmpLis = tmp_bg1.GetEventLis();
            tmpLis.onClick += (__obj) =>
            {
                if (selectStyle != SummonStyle.Gem) { SelectSummon(SummonStyle.Gem); }
            };
            #endregion

        }

        ///<summary>传统库_抽出友情点数据及消耗的实时显示</summary>
        private void FriendSummon()
        {
            // Friend-point summon row. It is built like the gem row but reads lvfrd, frd and
            // costfrd.
            RgContainer tmp_container = RgCreator.CreateContainer(mMask, "item", 0, 162 - itemCount * 110);

            RgSprite tmp_bg1 = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "panel_bg_10", 0, 0, 0);
            tmp_bg1.SetStyle(UIBasicSprite.Type.Sliced);
            tmp_bg1.SetWH(400f, 100f);
            tmp_bg1.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100);

            // 添加列控制.
            UIEventListener tmpScrollItem = tmp_bg1.GetEventLis(true, true, tmp_container);

            RgSprite tmp_icon = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "item_6", -151, 0, 1);
            RgSprite tmp_icon_bg = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "head_frame", -151, 0, 2);

            RgLabel tmp_title = RgCreator.CreateText(tmp_container, Lang.inst().Get(2, 147), -100f, 18.6f, 2, 28);
            tmp_title.SetOutline(0x877456ff, 1, 1);

            string[] lvs = mRDSummon.lvfrd.Split(new char[] { ',' });
            RgLabel tmp_title2 = RgCreator.CreateText(tmp_container, "(" + Lang.inst().Get(2, 144) + lvs[0] + "~" + lvs[1] + ")", -94 + tmp_title.Width, 16, 2, 20); tmp_title2.SetColor(0x2b1b15ff); tmp_title2.CancelOutline();
            RgLabel tmp_title3 = RgCreator.CreateText(tmp_container, Lang.inst().Get(2, 145) + ":", -100f, -15, 2, 18); tmp_title3.SetColor(0x2b1b15ff); tmp_title3.CancelOutline();

            RgSprite tmp_icon2 = RgCreator.CreateSprite(tmp_container, "externalNGUI/Atlas/Base/Base", "flag_21", -34f, -15, 1);
            tmp_icon2.SetWHScale(0.45f);
            // Shows friend points owned against the single-pull cost.
            RgLabel tmp_title4 = RgCreator.CreateText(tmp_container, "" + Dt.inst.dCub.frd + "/" + mRDSummon.costfrd, -14f, -15f, 2, 20); tmp_title4.SetColor(0x2b1b15ff); tmp_title4.CancelOutline();

            itemCount++;

            itemDic.Add(SummonStyle.Friend, tmp_container);

            #region 按钮.
            UIEventListener tmpLis = tmp_bg1.GetEventLis();
            tmpLis.onClick += (__obj) =>
            {
                if (selectStyle != SummonStyle.Friend) { SelectSummon(SummonStyle.Friend); }
            };
            #endregion

        }

        /// <summary>页面更新按钮</summary>
        public void SelectSummon(SummonStyle _style)
        {
            // Makes _style the selection and falls back to Jiushizhu when that style has no row.
            // This happens, for example, when a remembered book style is missing from the new
            // scroll list.
            selectStyle = _style;
            if (!itemDic.ContainsKey(selectStyle)) { selectStyle = SummonStyle.Jiushizhu; _style = SummonStyle.Jiushizhu; }
            // Moves the pulsing highlight onto the selected row.
            mLightItem = UtilG.Destory(mLightItem);

            // 创建选择光效.
            mLightItem = RgCreator.CreateSprite(itemDic[_style], "externalNGUI/Atlas/Base/Base", "frame_15", 0, 0, 8);
            mLightItem.SetStyle(UIBasicSprite.Type.Sliced);
            mLightItem.SetWH(420, 120);

            // Scales between 1.02 and 1 back and forth without stopping.
            mLightItem.SetTweenTowardScale(1.02f, 1f, UITweener.Style.PingPong);

            // 创建详细容器显示.
            mUpdateCont = UtilG.Destory(mUpdateCont);
            // Detail panel for the selection. It is rebuilt on every selection, which also removes
            // the previous panel's countdown timer.
            mUpdateCont = RgCreator.CreateContainer(mWinSummon, "mUpdateCont");
            // Jiushizhu uses one wide button with no ten-pull option and no discount badge. A dark
            // overlay with a collider covers the button while the countdown runs, so it cannot be
            // pressed.
            if (_style == SummonStyle.Jiushizhu)
            {
                RgLabel mTimeTitle = RgCreator.CreateText(mUpdateCont, Lang.inst().Get(2, 148), 227, -276, 6, 25, UIWidget.Pivot.Left, 0, 0xfaecbbff);
                mTimeTitle.SetShadow(Color.black);

                RgSprite _bg9 = RgCreator.CreateSprite(mUpdateCont, "externalNGUI/Atlas/Base/Base", "bg_5", 245, -255, 8);
                _bg9.SetColor(Color.black); _bg9.SetAlpha(0.6f); _bg9.GetCollider();
                _bg9.SetWH(420, 92);

                // Uses the server's timejesu at selection time. The timer below hides the overlay
                // once mSecond reaches 0.
                if (Dt.inst.dSummon.timejesu > 0) { _bg9.active = true; }
                else { _bg9.active = false; }

                tZhaohuanName.tf.localPosition = new Vector3(246f, -240, 0);
                tZhaohuanNameTen.active = false;
                tSummonBtnTen.active = false;
                tSummonBtn.tf.localPosition = new Vector3(244f, -253, 0);
                tSummonBtn.SetWH(418, 88);
                tNineBg.active = false;
                tNine.active = false;

                // tPress is the same overlay used by the single button, so it is moved and resized
                // here to match the widened button.
                RgSprite tSummonBtnPress = tPress;
                tSummonBtnPress.tf.localPosition = new Vector3(245f, -255, 0);
                tSummonBtnPress.SetStyle(UIBasicSprite.Type.Sliced);
                tSummonBtnPress.SetWH(417, 89);

                RgSprite _bg7 = RgCreator.CreateSprite(mUpdateCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", -235, -258, 2);
                _bg7.SetStyle(UIBasicSprite.Type.Sliced);
                _bg7.SetWH(450, 80);
                _bg7.SetAlpha(0.8f);

                // The progress bar has three layers: a base, a frame, and a fill (_time_1_add)
                // pinned on its left edge so that changing its width grows it to the right.
                RgSprite _time_1 = RgCreator.CreateSprite(mUpdateCont, "externalNGUI/Atlas/Base/Base", "flag_94", -235, -276, 3);
                _time_1.SetStyle(UIBasicSprite.Type.Sliced);
                _time_1.SetWH(426, 26);

                RgSprite _time_2 = RgCreator.CreateSprite(mUpdateCont, "externalNGUI/Atlas/Base/Base", "flag_92", -235, -276, 5);
                _time_2.SetStyle(UIBasicSprite.Type.Sliced);
                _time_2.SetWH(426, 26);

                RgSprite _time_1_add = RgCreator.CreateSprite(mUpdateCont, "externalNGUI/Atlas/Base/Base", "flag_93", -448, -276, 4, UIWidget.Pivot.Left);
                _time_1_add.SetStyle(UIBasicSprite.Type.Sliced);
                _time_1_add.SetWH(426, 26);

                RgLabel _time_text = RgCreator.CreateText(mUpdateCont, Lang.inst().Get(2, 149), -447, -245, 3, 25, UIWidget.Pivot.Left, 0, 0xfaecbbff);
                _time_text.SetColor(Color.yellow);

                RgLabel timeText = RgCreator.CreateText(mUpdateCont, string.Empty, -235, -276, 6, 25, UIWidget.Pivot.Center);

                MDele.MCallback dUpdate = null;
                dUpdate = () =>
                {
                    timeText.Text = ScondToTimeWord(this.mSecond);
                    // The fill width rises as the countdown falls. With mSecond = 39600 the width
                    // is 426 * 39600 / 79200 = 213, half the bar. At 0 it is full width.
                    _time_1_add.Width = 426f * (79200 - this.mSecond) / 79200f;
                    if (this.mSecond <= 0)
                    {
                        // When the countdown ends, the timer stops, the text becomes Lang entry
                        // 151 and the button overlay is removed.
                        mUpdateCont.UnRegisterTimedUpdate(dUpdate); timeText.Text = Lang.inst().Get(2, 151);
                        _bg9.active = false;
                    }
                };

                mUpdateCont.RegisterTimedUpdate(dUpdate, 1);

                // Handles a countdown that is already over when the panel is built, before the
                // first timed tick.
                if (this.mSecond <= 0)
                {
                    mUpdateCont.UnRegisterTimedUpdate(dUpdate); timeText.Text = Lang.inst().Get(2, 151);
                    _bg9.active = false;
                }
            }
            else
            {
                // Restores the two-button layout that the Jiushizhu branch changed: a small single
                // button, the ten-pull button and the discount badge.
                tZhaohuanName.tf.localPosition = new Vector3(105f, -240, 0);
                tZhaohuanNameTen.active = true;
                tSummonBtnTen.active = true;
                tSummonBtn.tf.localPosition = new Vector3(106f, -255, 0);
                tSummonBtn.SetWH(142, 92);
                tNineBg.active = true;
                tNine.active = true;

                RgSprite tSummonBtnPress = tPress;
                tSummonBtnPress.tf.localPosition = new Vector3(107f, -255, 0);
                tSummonBtnPress.SetStyle(UIBasicSprite.Type.Sliced);
                tSummonBtnPress.SetWH(142, 89);

                #region 召唤消耗的数据显示.
                // Picks the currency icon and the single-pull price. Book styles use gold and
                // their scroll's cost. A book style has a row only if BookSummon made one, and
                // mBookDic was filled for that id just before, so the lookup finds it.
                string _spiritIconName = string.Empty;
                float _spiritMoney = 0;
                switch (_style)
                {
                    case SummonStyle.Weizhi:
                    case SummonStyle.Shenmi:
                    case SummonStyle.Water:
                    case SummonStyle.Fire:
                    case SummonStyle.Wind:
                    case SummonStyle.Light:
                    case SummonStyle.Dark:
                    case SummonStyle.LightOrDark:
                        _spiritIconName = "gold_icon";
                        _spiritMoney = mBookDic[_style].cost;
                        break;
                    case SummonStyle.Gem:
                        _spiritIconName = "gem_icon";
                        _spiritMoney = mRDSummon.costgold;
                        break;
                    case SummonStyle.Friend:
                        _spiritIconName = "flag_21";
                        _spiritMoney = mRDSummon.costfrd;
                        break;
                    default:
                        break;
                }
                // Single-pull price, with its currency icon placed right of it.
                RgLabel tPrice = RgCreator.CreateText(mUpdateCont, "NGUI/Font/num", "" + _spiritMoney, 80f, -276, 6, 25, UIWidget.Pivot.Left, 0, 0xfaecbbff);
                RgSprite tIcon = RgCreator.CreateSprite(mUpdateCont, "externalNGUI/Atlas/Base/Base", _spiritIconName, 80f, -276, 5, UIWidget.Pivot.Right);
                tIcon.SetScale(0.45f);
                // The ten-pull price is the single price times 10 with the 0.9 discount. For
                // example, 300 becomes 2700.
                RgLabel tPrice2 = RgCreator.CreateText(mUpdateCont, "NGUI/Font/num", "" + _spiritMoney * 10f * 0.9f, 294f, -276, 6, 25, UIWidget.Pivot.Left, 0, 0xfaecbbff);
                RgSprite tIcon2 = RgCreator.CreateSprite(mUpdateCont, "externalNGUI/Atlas/Base/Base", _spiritIconName, 289f, -276, 5, UIWidget.Pivot.Right);
                tIcon2.SetScale(0.45f);
                #endregion
            }

            // Picture for the selected style, loaded by its enum value. For example, Gem loads
            // "summon_texture_2".
            RgTexture info_tex = RgCreator.CreateTexture(mUpdateCont, "externalNGUI/Textures/" + SUMMON_TEXTURE + (int)_style, SUMMON_TEXTURE + (int)_style, -235, 0, 1);
            info_tex.SetWH(472, 622);

            #region 点击人物头像出详细字卡

            // The Weizhi picture also shows that scroll's level range with a dash, so "10,20" is
            // drawn as "10-20". Nothing is drawn if that scroll is missing.
            if (_style == SummonStyle.Weizhi)
            {
                SummonBookScroll _book = null;
                for (int i = 0, j = mRDSummon.scroll.Count; i < j; i++)
                {
                    if (mRDSummon.scroll[i].id == 20001)
                    {
                        _book = mRDSummon.scroll[i];
                        break;
                    }
                }
                if (_book != null)
                {
                    RgLabel tLvText = RgCreator.CreateText(mUpdateCont, "NGUI/Font/num", _book.lv.Replace(',', '-'), -310, -197, 10, 48); tLvText.CancelOutline();
                    tLvText.SetColor(0x1d1df6ffu);
                }

            }
            else if (_style == SummonStyle.Jiushizhu)
            {
                // The Jiushizhu picture uses the fixed level label "3-5".
                RgLabel tSummonLv = RgCreator.CreateText(mUpdateCont, "NGUI/Font/num", "3-5", -350, -122, 10, 50);
                tSummonLv.SetOutline(0x58200b80, 3, 3);
                tSummonLv.SetGradient(0xffffffff, 0x68ff00ff);
            }

            #endregion
        }

        #region 召唤

        public void SummonClick(GameObject _obj)
        {
            // Clears the banner flag and hides the banner while a summon is confirmed and played.
            // Each cancel path and the final confirm button turn it back on.
            Cf.IS_SHOWRUNHORSE_FORSUMMON = false;
            if (mRt.uRunHorse != null && mRt.uRunHorse.mCont != null)
            {
                mRt.uRunHorse.mCont.active = false;
            }

            // Number of pulls from the button that was clicked: 1 or 10.
            int oneOrTen = (int)RgView.GetListener(_obj).parameter;
            // Saves the scroll panel position and clip offset so that UpdateData, after the
            // reveal, rebuilds the list at the same scroll position.
            tPanelPos = mMask.tf.parent.localPosition;
            this.mMaskPos = tPanelPos.y;
            this.mMaskOffsetPos = mMask.parent.tf.GetComponent<UIPanel>().clipOffset.y;

            mTempList.Clear();
            mTenUnitDic.Clear();
            if (Cf.IS_GUIDE)
            {
                if (Cf.GUIDE_STEP == Cf.GuideStep.Step_one_two && Cf.GUIDE_STEP_IDX == 4)
                {
                    GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
                }
            }

            // The free summon sends action id 11 directly, with no cost check. Its layout hides
            // the ten-pull button, so only the single pull reaches this branch.
            if (selectStyle == SummonStyle.Jiushizhu)
            {
                RgNetwork.SendHttp(mRt, "action", "&key=c1&a=" + 11);
            }
            else
            {
                // Defaults: action id 0, the currency label for entry (1,2), and both checks
                // passing. A style the switch does not handle goes straight to the request.
                int _style = 0;
                string _way = Lang.inst().Get(1, 2);
                bool _haveBook = true;
                bool _haveMoney = true;
                switch (selectStyle)
                {
                    case SummonStyle.Gem:
                        _style = 1;
                        _way = Lang.inst().Get(1, 1);
                        // Gem check: one pull needs costgold, ten pulls need costgold * 10 * 0.9.
                        // With costgold 50, ten pulls need 450.
                        _haveMoney = (Dt.inst.dCub.g >= ((oneOrTen == 1) ? mRDSummon.costgold : mRDSummon.costgold * oneOrTen * 0.9f));
                        break;
                    case SummonStyle.Friend:
                        _style = 2;
                        _way = Lang.inst().Get(1, 3);
                        // Friend-point check with the same formula: multiplying by oneOrTen is 1
                        // for a single pull, and ten pulls get the 0.9 factor.
                        _haveMoney = (Dt.inst.dCub.frd >= ((oneOrTen == 1) ? mRDSummon.costfrd * oneOrTen : mRDSummon.costfrd * oneOrTen * 0.9f));
                        break;
                    case SummonStyle.Weizhi:
                    case SummonStyle.Shenmi:
                    case SummonStyle.Water:
                    case SummonStyle.Fire:
                    case SummonStyle.Wind:
                    case SummonStyle.Light:
                    case SummonStyle.Dark:
                    case SummonStyle.LightOrDark:
                        // A book summon sends the scroll's num as the action id. It needs 1 or 10
                        // books and enough gold (dCub.s) for the cost or the discounted ten-pull
                        // cost.
                        _style = mBookDic[selectStyle].num;
                        _haveBook = (mBookDic[selectStyle].count >= mNeedBookCount * oneOrTen);
                        _haveMoney = (Dt.inst.dCub.s >= ((oneOrTen == 1) ? mBookDic[selectStyle].cost : mBookDic[selectStyle].cost * oneOrTen * 0.9f));
                        break;
                    default:
                        break;
                }


                // Books are checked before currency, so a player short of both sees the "not
                // enough books" alert (Lang entry 155).
                if (_haveBook)
                {
                    if (_haveMoney)
                    {
                        // Sends the summon request. A ten pull adds "&c=1". The banner is hidden
                        // again because this can run after a confirmation dialog.
                        MDele.MCallback _finish = () =>
                        {
                            if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_one_two)
                            {
                                GuideManager.ShelterGuide();
                            }
                            if (oneOrTen == 1)
                            {
                                RgNetwork.SendHttp(mRt, "action", "&key=c1&a=" + _style);
                            }
                            else if (oneOrTen == 10)
                            {
                                RgNetwork.SendHttp(mRt, "action", "&key=c1&a=" + _style + "&c=1");
                            }
                            //跑马灯消失时要暂时不出现
                            if (mRt.uRunHorse != null && mRt.uRunHorse.mCont != null)
                            {
                                mRt.uRunHorse.mCont.active = false;
                            }
                        };

                        // Only the gem summon asks for confirmation, showing the price, the
                        // currency label and the level range. Cancelling turns the banner back on.
                        // Other styles send the request at once.
                        if (selectStyle == SummonStyle.Gem)
                        {
                            string[] _lvs = mRDSummon.lvgold.Split(new char[] { ',' });
                            UWinTool.ShowSubmitAlert(mWinSummon, Lang.inst().Get(2, 153, oneOrTen == 1 ? Dt.inst.dSummon.costgold : Dt.inst.dSummon.costgold * oneOrTen * 0.9f, _way, _lvs[0], _lvs[1]),
                                10, _finish, () => { Cf.IS_SHOWRUNHORSE_FORSUMMON = true; if (mRt.uRunHorse != null && mRt.uRunHorse.mCont != null) { mRt.uRunHorse.mCont.active = true; } },
                                2);
                        }
                        else
                        {
                            _finish.Invoke();
                        }
                    }
                    else
                    {
                        // When currency is short, the gem label (Lang entry (1,1)) leads to an
                        // offer to pay through the SDK. Any other currency gets a plain alert
                        // naming that currency.
                        if (_way.Equals(Lang.inst().Get(1, 1)))
                        {
                            UWinTool.ShowSubmitAlert(mWinSummon, Lang.inst().Get(2, 103),
                                10, () => { TheSDK.instance.ZalvaliaPayAction(); }, () => { Cf.IS_SHOWRUNHORSE_FORSUMMON = true; if (mRt.uRunHorse != null && mRt.uRunHorse.mCont != null) { mRt.uRunHorse.mCont.active = true; } },
                                5);
                        }
                        else
                        {
                            UWinTool.ShowSubmitAlert(mWinSummon, Lang.inst().Get(2, 154, _way),
                                10, () => { Cf.IS_SHOWRUNHORSE_FORSUMMON = true; if (mRt.uRunHorse != null && mRt.uRunHorse.mCont != null) { mRt.uRunHorse.mCont.active = true; } });
                        }
                    }
                }
                else
                {
                    UWinTool.ShowSubmitAlert(mWinSummon, Lang.inst().Get(2, 155),
                        10, () => { return; });
                }
            }
        }

        /// <summary>
        /// Returns the base units of the open activity window's candidate list. It checks the rank,
        /// fever and stage windows in that order and returns an empty list when none is open or its
        /// data is missing.
        /// </summary>
        private List<RDUnit> CreateRDList()
        {
            List<PetId> _Ids = new List<PetId>();
            if (mRt.uWinSummonRankGacha != null)
            {
                if (Dt.inst.dRankGacha != null)
                {
                    _Ids = Dt.inst.dRankGacha.cts;
                }
            }
            else if (mRt.uWinSummonFevreGacha != null)
            {
                if (Dt.inst.dFevergacha != null)
                {
                    _Ids = Dt.inst.dFevergacha.cts;
                }
            }
            else if (mRt.uWinSummonStepRiser != null)
            {
                if (Dt.inst.dStageGacha != null)
                {
                    _Ids = Dt.inst.dStageGacha.cts;
                }
            }

            // Looks up each candidate's base unit by kind id, keeping the candidate order.
            List<RDUnit> _pets = _Ids.Select(_petId => RDUnit.GetBaseByKindId(_petId.cid)).ToList();

            return _pets;
        }

        /// <summary>
        /// Picks the featured unit to spotlight: among the pulled kind ids that are also in the
        /// open activity window's candidate list, the one with the highest star. Returns its
        /// kindId, or 0 when no rank, fever or stage window is open or no pulled unit is a
        /// candidate.
        /// </summary>
        private int GetSpecialUnit(List<int> unitIds)
        {
            List<int> createdIds = new List<int>();
            List<PetId> _Ids = new List<PetId>();
            if (mRt.uWinSummonRankGacha != null)
            {
                if (Dt.inst.dRankGacha != null)
                {
                    _Ids = Dt.inst.dRankGacha.cts;
                }
            }
            else if (mRt.uWinSummonFevreGacha != null)
            {
                if (Dt.inst.dFevergacha != null)
                {
                    _Ids = Dt.inst.dFevergacha.cts;
                }
            }
            else if (mRt.uWinSummonStepRiser != null)
            {
                if (Dt.inst.dStageGacha != null)
                {
                    _Ids = Dt.inst.dStageGacha.cts;
                }
            }

            //拿出所有可能解出的兵团ids(复制)
            List<int> _showIds = _Ids.Select(_petId => _petId.cid).ToList();
            RDUnit maxUnit = null;

            if (_showIds.Count > 0)
            {
                // Intersect keeps candidates that were pulled, without duplicates and in candidate
                // order. For example, candidates [101, 205, 330] and pulls [205, 205, 999] give
                // [205].
                createdIds = _showIds.Intersect(unitIds).ToList();

                List<RDUnit> Pets = new List<RDUnit>();

                for (int i = 0; i < createdIds.Count; i++)
                {
                    RDUnit uTemp = RDUnit.GetBaseByKindId(createdIds[i]);
                    Pets.Add(uTemp);
                }

                if (Pets.Count > 0)
                {
                    // Sorts by star, highest first. Units with the same star have no defined order
                    // here.
                    Pets.Sort((RDUnit a, RDUnit b) => { return b.star.CompareTo(a.star); });
                    maxUnit = Pets[0];
                    Debug.LogWarning("Unit kindId = " + maxUnit.kindId + " Unit modelId = " + maxUnit.modelId);
                }
            }

            // 0 means "no featured unit". Callers then fall back to the highest-star unit among
            // the pulls.
            int _returnId = 0;
            if (maxUnit != null)
            {
                _returnId = maxUnit.kindId;
            }

            return _returnId;
        }

        /// <summary>
        /// 召唤兵团成功后的调用方法.
        /// </summary>
        /// 
        public void SummonSuccess(List<RDUnit> _list, string _mcid)
        {
            // Resets the per-reveal state. mCurIndex starts at slot 0 and the go-to-market prompt
            // may show again.
            mTempList.Clear();
            mTenUnitDic.Clear();
            // 召唤的位置
            mCurIndex = 0;
            mTipGoToMarket = false;
            #region  召唤成功后做三步操作:生成额外兵团ids,离开3D相机,生成召唤借3D模型
            //是否在网络 form action中 一并返回 需要注意 剧情中的独立样式处理.

            //生成额外兵团ids
            if (_list == null && string.IsNullOrEmpty(_mcid))
            {
                return;
            }


            // Leaves the camera scene. For the free summon, the summon building's
            // FreeSummon(false) is also called.
            Cam.instance.MoveOutCameraScene();
            if (selectStyle == SummonStyle.Jiushizhu)
            {
                EHomeScene.instance.mBuildDic[Cf.BuildEnum.Summon].FreeSummon(false);
            }

            //召唤出的兵团数据(ids,额外显示数据)
            List<RDUnit> tList = new List<RDUnit>();
            List<int> petIds = new List<int>();
            // Units from _list come first and their kind ids go to petIds for the featured-unit
            // lookup.
            if (_list != null)
            {
                for (int i = 0; i < _list.Count; i++)
                {
                    tList.Add(_list[i]);
                    petIds.Add(_list[i].kindId);
                }
            }

            // _mcid is a comma-separated list of kind ids. With several ids, each one is added to
            // both lists. A single id is added to tList only.
            if (string.IsNullOrEmpty(_mcid) == false)
            {
                string[] _Ids = _mcid.Split(new char[] { ',' });

                if (_Ids.Length > 1)
                {
                    for (int i = 0; i < _Ids.Length; i++)
                    {
                        int tId = UtilG.ConvertToInt32(_Ids[i]);
                        RDUnit tUnit = RDUnit.GetBaseByKindId(tId);
                        tList.Add(tUnit);
                        petIds.Add(tId);
                    }
                }
                else
                {
                    RDUnit tUnit = RDUnit.GetBaseByKindId(UtilG.ConvertToInt32(_mcid));

                    tList.Add(tUnit);
                }
            }

            // One unit plays the single reveal. More than one plays the multi-slot reveal.
            bool isOne = true;//是否一次脚本

            int tLength = tList.Count;
            if (tLength > 1) { isOne = false; }

            // Hides the activity windows so they do not draw over the reveal scene.
            HideGachaShow();

            //离开面板召唤3D场景
            mSummonScene = UtilG.Destory(mSummonScene);
            // Fresh reveal container at panel depth 6. Slot icons are raised to depth 7 above it.
            mSummonScene = RgCreator.CreateContainer(this, "mSummonScene");
            mSummonScene.SetPanel(false).depth = 6;

            // delayTime is captured by the closures below. loadModel sets it before it is used:
            // 0.01 seconds for one unit, 4 seconds for several.
            float delayTime = 0.01f;
            #endregion
            #region 
            mSummonBg1 = UtilG.Destory(mSummonBg1);
            // Full-screen background with a collider that starts fully transparent. The fade
            // further down brings it in.
            mSummonBg1 = RgCreator.CreateTexture(mSummonScene, "externalNGUI/Textures/summon_bg_1",
                "summon_bg_1", 0, 0, 0);
            mSummonBg1.GetCollider();
            mSummonBg1.SetAlpha(0);

            RgContainer tShowCont = RgCreator.CreateContainer(mSummonScene, "tShowCont");

            tShowCont.RegisterDelay(() =>
            {
                Sound.instance.Play("externalSound/Effect/music_shishenzhaohuan");
            }, 0.5f);

            // Starts the results display. For one unit ESummon calls it when its own sequence
            // finishes, through the finish callback passed to Change3DSence. For several units it
            // is called right after Change3DSence. Both paths create mESummon before this runs, so
            // the callbacks can read mESummon.isSkip.
            MDele.MCallback loadModel = () =>
            {
                if (isOne)
                {
                    delayTime = 0.01f;
                }
                else
                {
                    delayTime = 4f;
                }
                // Fades a black full-screen cover from 0 to 0.1 over 0.5 seconds, then builds the
                // single-unit panel or lays out all slots.
                MDele.MCallback tShowCall = () =>
                {
                    //Act
                    RgSprite tBlackCover = RgCreator.CreateSprite(tShowCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1);
                    tBlackCover.SetStyle(UIBasicSprite.Type.Sliced);
                    tBlackCover.SetColor(Color.black);
                    tBlackCover.SetWH(1280f, 800f);
                    tBlackCover.SetAlpha(0); tBlackCover.GetCollider();
                    TweenColor tTween = tBlackCover.SetTweenTowardAlpha(0.1F, 0.5f, UITweener.Style.Once);
                    EventDelegate.Add(tTween.onFinished, () =>
                    {
                        // Single-unit panel: shadow base, name with element icon, star row,
                        // evaluation, award tips and a confirm button.
                        if (isOne)
                        {
                            //底座
                            RgSprite tEffectYuan = RgCreator.CreateSprite(tShowCont, "externalNGUI/Atlas/Base/Base", "ShadowPlanTex", 0, -182, 5);
                            tEffectYuan.SetWH(180, 64);

                            //兵团的详细信息
                            RgSprite tmpInfo_bg = RgCreator.CreateSprite(tShowCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 10);
                            tmpInfo_bg.SetWH(400, 400); tmpInfo_bg.SetAlpha(0.01f);

                            RgLabel rName = RgCreator.CreateText(tShowCont, tList[0].name, 9.7f, -215, 2, 25, UIWidget.Pivot.Center);

                            RgSprite _typeSprite = RgCreator.CreateSprite(tShowCont, "externalNGUI/Atlas/Base/Base", "element_" + Cf.GetTexSuffixByElement(tList[0].element), 9.7f - rName.Width / 2, -215, 2, UIWidget.Pivot.Right);

                            // Horizontal offset of the star row for each star count. Stars 6 and 7
                            // reuse the offsets for 1 and 2 because UnitStar draws them as 1 and 2
                            // diamonds.
                            float _range = 0;
                            switch (tList[0].star)
                            {
                                case 1: _range = 0; break;
                                case 2: _range = -22.5f; break;
                                case 3: _range = -36.25f; break;
                                case 4: _range = -63.75f; break;
                                case 5: _range = -77.5f; break;
                                case 6: _range = 0; break;
                                case 7: _range = -22.5f; break;
                            }
                            RgContainer tCont = UnitStar(tShowCont, tList[0], _range, 198, 12);
                            tCont.SetScale(0.4f);

                            #region 剧情
                            // During the first three summon tutorials, the guide overlay is
                            // removed, and at step index 4 the main guide is refreshed.
                            if (Cf.IS_GUIDE)
                            {
                                if (Cf.IsHaveGuide(Cf.GuideStep.Step_one_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_one_one)
                                {
                                    GuideManager.RemoveGuideCont();
                                    //初级召唤
                                    if (Cf.GUIDE_STEP_IDX == 4)
                                    {
                                        UI.instance.uMain.UpdateGuide();
                                    }
                                }
                                else if (Cf.IsHaveGuide(Cf.GuideStep.Step_one_two) && Cf.GUIDE_STEP == Cf.GuideStep.Step_one_two)
                                {
                                    GuideManager.RemoveGuideCont();
                                    //初级召唤
                                    if (Cf.GUIDE_STEP_IDX == 4)
                                    {
                                        UI.instance.uMain.UpdateGuide();
                                    }
                                }
                                else if (Cf.IsHaveGuide(Cf.GuideStep.Step_three) && Cf.GUIDE_STEP == Cf.GuideStep.Step_three)
                                {
                                    GuideManager.RemoveGuideCont();
                                    //高级召唤
                                    if (Cf.GUIDE_STEP_IDX == 4)
                                    {
                                        UI.instance.uMain.UpdateGuide();
                                    }
                                }
                            }
                            #endregion
                            RgSprite tEValute = UWinTool.UnitEvaluate(tShowCont, tList[0], 315, 80, 7);

                            ShowAwardsTips(Dt.inst.dGrList);

                            RgSprite tmpBtn_bg = RgCreator.CreateSprite(tShowCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -277, 2);
                            RgSprite tmpBtn_word = RgCreator.CreateSprite(tShowCont, "externalNGUI/Atlas/Text/Text", "shouqu", 0, -277, 4);


                            RgSprite tBtnPress = RgCreator.CreateSprite(tShowCont, "externalNGUI/Atlas/Base/Base", "btn_3", 0, -277.0f, 3);
                            tBtnPress.active = false;

                            UIEventListener tCardLis = tmpBtn_bg.GetEventLis();

                            tCardLis.onPress = (_obj, _press) =>
                            {
                                tBtnPress.active = _press;
                            };
                            // Confirm. The first press, if any unit in _list is 5-star and dYn is
                            // 1, shows the go-to-market prompt and stops there. A later press goes
                            // back to the home view.
                            tCardLis.onClick = (_obj) =>
                            {
                                if (_list != null && _list.Count > 0)
                                {
                                    bool _showGo = false;
                                    for (int i = 0; i < _list.Count; i++)
                                    {
                                        RDUnit _unit = _list[i];
                                        if (_unit.star == 5)
                                        {
                                            _showGo = true;
                                            break;
                                        }
                                    }
                                    if (!mTipGoToMarket && _showGo && Dt.inst.dYn == 1)
                                    {
                                        mTipGoToMarket = true;
                                        UWinTool.ShowGoToMarket(tShowCont);
                                        return;
                                    }
                                }
                                // Teardown order: banner back on, camera out, 3D scene left (which
                                // shows the window again), list rebuilt with the saved scroll
                                // position, then the reveal container destroyed.
                                Cf.IS_SHOWRUNHORSE_FORSUMMON = true;
                                if (mRt.uRunHorse != null && mRt.uRunHorse.mCont != null)
                                {
                                    mRt.uRunHorse.mCont.active = true;
                                }

                                Cam.instance.MoveOutCameraScene(false);
                                Change3DSence(false);
                                UpdateData();
                                mSummonScene = UtilG.Destory(mSummonScene);
                                UtilG.Log("Cf.GUIDE_STEP========召唤后点击确定========="+Cf .GUIDE_STEP );
                                UtilG.Log("Cf.GUIDE_STEP_IDX=====召唤后点击确定============" + Cf .GUIDE_STEP_IDX );

                                #region
                                // When a first summon tutorial is at step index 5, its completion
                                // is reported to the server, its guide info is removed and the
                                // tutorial moves on. Step_one_one goes to Step_one_two index 2.
                                // Step_one_two goes to Step_two index 1 and notifies the SDK.
                                // Step_three goes to Step_four index 1 after the element chart is
                                // shown.
                                if (Cf.IsHaveGuide(Cf.GuideStep.Step_one_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_one_one)
                                {
                                    //初级召唤
                                    if (Cf.GUIDE_STEP_IDX == 5)
                                    {
                                        RgNetwork.SendHttp(mRt, "guide", "&a=" + UtilG.Int(Cf.GuideStep.Step_one_one));
                                        Cf.RemoveGuideInfo(Cf.GuideStep.Step_one_one);
                                        Cf.GUIDE_STEP = Cf.GuideStep.Step_one_two;
                                        Cf.GUIDE_STEP_IDX = 2;
                                        UI.instance.uMain.UpdateInitial(true);
                                        UI.instance.uMain.RemoveWinSummon();
                                    }
                                }
                                else if (Cf.IsHaveGuide(Cf.GuideStep.Step_one_two) && Cf.GUIDE_STEP == Cf.GuideStep.Step_one_two)
                                {
                                    //中级召唤
                                    if (Cf.GUIDE_STEP_IDX == 5)
                                    {
                                        RgNetwork.SendHttp(mRt, "guide", "&a=" + UtilG.Int(Cf.GuideStep.Step_one_two));
                                        Cf.RemoveGuideInfo(Cf.GuideStep.Step_one_two);
                                        Cf.GUIDE_STEP = Cf.GuideStep.Step_two;
                                        Cf.GUIDE_STEP_IDX = 1;
                                        UI.instance.uMain.RemoveInitial();
                                        Cam.instance.MoveOutCameraScene();
                                        UI.instance.uMain.RemoveWinSummon();
                                        UI.instance.uMain.UpdateGuide();
                                        #region  召唤初／中级结束_剧情样式SDK
                                        VeldeTor.instance.theSDK.SummonLiuLiEnd(Dt.inst.dServerName, Dt.inst.dServerID, Dt.inst.dCub.i, Dt.inst.dCub.n);
                                        #endregion
                                    }
                                }
                                else if (Cf.IsHaveGuide(Cf.GuideStep.Step_three) && Cf.GUIDE_STEP == Cf.GuideStep.Step_three)
                                {
                                    //高级召唤
                                    if (Cf.GUIDE_STEP_IDX == 5)
                                    {
                                        RgNetwork.SendHttp(mRt, "guide", "&a=" + UtilG.Int(Cf.GuideStep.Step_three));
                                        Cf.RemoveGuideInfo(Cf.GuideStep.Step_three);
                                        Cam.instance.MoveOutCameraScene();
                                        UI.instance.uMain.RemoveWinSummon();
                                        Cf.GUIDE_STEP = Cf.GuideStep.Step_four;
                                        Cf.GUIDE_STEP_IDX = 1;
                                        UWinTool.ShowElementRestraint(() =>
                                        {
                                            UI.instance.uMain.UpdateGuide();
                                        });
                                        return;
                                    }
                                }
                                #endregion

                            };

                            UIEventListener tCardLis3 = tmpInfo_bg.GetEventLis(false, false, null);

                            // Tapping the unit area opens the full monster card for the unit.
                            tCardLis3.onClick = (_obj) => { UWinTool.ShowMonsterCard(mSummonScene, null, null, 1, 1, 0, 65, 10, tList[0]); };
                        }
                        else
                        {
                            // Multi reveal. The skip button is removed, then each unit gets a
                            // slot. Slots fly in with an effect unless the sequence was skipped,
                            // in which case they are placed directly in the bottom row.
                            // TenSummonOneUnit rejects indexes above 9, so only the first ten
                            // units get a slot.
                            if (mESummon != null)
                            {
                                mESummon.RemoveSkipCont();
                            }
                            for (int i = 0; i < tList.Count; i++)
                            {
                                RDUnit _unit = tList[i];
                                int _index = i;
                                bool _tween = (mESummon != null && !mESummon.isSkip);
                                TenSummonOneUnit(_unit, mSummonScene, _index,_tween);
                            }

                            //专属特效表演
                            float tDouble = (mESummon != null && mESummon.isSkip) ? 0.001f : 1f;

                            mSummonScene.RegisterDelay(() =>
                            {
                                // Auto-focus choice: the featured unit from GetSpecialUnit if one
                                // was pulled (the last match wins), otherwise the first unit with
                                // the highest star. This is the same rule used for tShowUnit.
                                RDUnit maxUnit = tList[0];
                                int _kindId = GetSpecialUnit(petIds);

                                if (_kindId != 0)
                                {
                                    for (int i = 0; i < tList.Count; i++)
                                    {
                                        if (tList[i].kindId == _kindId)
                                        {
                                            maxUnit = tList[i];
                                        }
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < tList.Count; i++)
                                    {
                                        if (tList[i].star > maxUnit.star)
                                        {
                                            maxUnit = tList[i];
                                        }
                                    }
                                }

                                // Plays the highlight effect at the confirm button position on the
                                // UI layer.
                                GameObject maxEffect = Util3D.PlayParticleEffect(mSummonScene.tf, "Effect/Rg/Prefab/zhaohuanshishen_UI_biankaung/Anniupeng001", new Vector3(0, -277, 0), -1, -1, true);
                                UtilG.SetTreeLayer(maxEffect.transform, "Layer_UI");

                                mSummonScene.RegisterDelay(() =>
                                {
                                    // Finds the slot of the chosen unit by reference. If it has no
                                    // slot, mCurIndex keeps its earlier value.
                                    foreach (var item in mTenUnitDic)
                                    {
                                        if (item.Value == maxUnit)
                                        {
                                            mCurIndex = item.Key;
                                            break;
                                        }
                                    }
                                    // ClickHead runs before isShowModel is set to true, so the
                                    // automatic focus keeps the model ESummon was built with.
                                    // Later taps and swipes swap the model.
                                    ClickHead(maxUnit, mSummonScene, mCurIndex);
                                    ShowAwardsTips(Dt.inst.dGrList);
                                    isShowModel = true;
                                }, 0.5f * tDouble);
                            }, 2f * tDouble);
                        }
                    });
                };

                // Shows the results after delayTime unless the player skipped. A skip is handled
                // by the per-frame check below instead.
                tShowCont.RegisterDelay(() =>
                {
                    if (!mESummon.isSkip)
                    {
                        tShowCall.Invoke();
                    }
                }, delayTime);

                // Checked every frame: once ESummon reports a skip, the results container is
                // rebuilt from scratch and the results are shown at once.
                tShowCont.RegisterUpdate(() =>
                {
                    if (mESummon.isSkip)
                    {
                        tShowCont = UtilG.Destory(tShowCont);
                        tShowCont = RgCreator.CreateContainer(mSummonScene, "tShowCont");
                        tShowCall.Invoke();
                    }
                    else
                    {

                    }
                });
            };

            #endregion
            #region Effect Sence

            // Unit the 3D scene shows first: the only unit, or for several units the featured one
            // or the first unit with the highest star.
            RDUnit tShowUnit = tList[0];
            if (isOne)
            {

            }
            else
            {
                isShowModel = false;
                // Model swapping stays off until the automatic focus has run.
                int _kindId = GetSpecialUnit(petIds);

                if (_kindId != 0)
                {
                    for (int i = 0; i < tList.Count; i++)
                    {
                        if (tList[i].kindId == _kindId)
                        {
                            tShowUnit = tList[i];
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < tList.Count; i++)
                    {
                        if (tList[i].star > tShowUnit.star)
                        {
                            tShowUnit = tList[i];
                        }
                    }
                }
            }

            if (mSummonBg1 != null)
            {
                // The background fades in to tAlphaOne, then to tAlphaTwo. During the first two
                // summon tutorials both are 0, so it stays invisible and the "c013" voice is not
                // played.
                float tAlphaOne = 1;
                float tAlphaTwo = 0.1f;
                if (Cf.IS_GUIDE)
                {
                    if (Cf.IsHaveGuide(Cf.GuideStep.Step_one_one) || Cf.IsHaveGuide(Cf.GuideStep.Step_one_two))
                    {
                        tAlphaOne = 0;
                        tAlphaTwo = 0;
                    }
                    else
                    {
                        Sound.instance.PlayGuide("c013");
                    }
                }
                else
                {
                    Sound.instance.PlayGuide("c013");
                }

                // After the 0.5-second fade-in, the tween is removed and the 3D scene, the home UI
                // and the window are switched.
                TweenColor tween = mSummonBg1.SetTweenTowardAlpha(tAlphaOne, 0.5f, UITweener.Style.Once);
                EventDelegate.Add(tween.onFinished, () =>
                {
                    UnityEngine.Object.Destroy(tween);

                    // For one unit, ESummon gets loadModel as its finish callback. For several
                    // units, ESummon gets none and loadModel starts immediately.
                    if (isOne)
                    {
                        Change3DSence(true, loadModel, tShowUnit,1);
                    }
                    else
                    {
                        Change3DSence(true, null, tShowUnit,2);
                        loadModel();
                    }

                    // Hides the home info, home menu, window and cover layer while the reveal
                    // runs. Change3DSence(false) shows them again.
                    if (mRt.uHomeInfo != null) { mRt.uHomeInfo.active = false; }
                    if (mRt.uHomeMenu != null) { mRt.uHomeMenu.active = false; }

                    if (mWinSummon != null) { mBg.active = false; mWinSummon.active = false; }

                    // 光圈.

                    GameObject tEffect = Util3D.PlayParticleEffect(mSummonScene.tf, "Effect/Rg/Prefab/2015-02-12/zhaohuanjiemian", new Vector3(0, 0, 0), 2.5f, -1, true);
                    UtilG.SetTreeLayer(tEffect.transform, "Layer_UI");

                    // Two seconds later the background fades to tAlphaTwo and is destroyed. The
                    // null check covers a background that is already gone.
                    mSummonScene.RegisterDelay(() =>
                    {
                        if (mSummonBg1 != null)
                        {
                            TweenColor tween2 = mSummonBg1.SetTweenTowardAlpha(tAlphaTwo, 0.5f, UITweener.Style.Once);
                            EventDelegate.Add(tween2.onFinished, () =>
                            {
                                UnityEngine.Object.Destroy(tween2);
                                mSummonBg1 = UtilG.Destory(mSummonBg1);
                            });
                        }
                    }, 2f);

                });
            }
            #endregion
        }

        /// <summary>召唤或者召唤后退出</summary>
        /// <param name="_change">召唤true返回false</param>
        private void Change3DSence(bool _change, MDele.MCallback _finish = null, RDUnit _unit = null, int style = 1)
        {
            // true enters the summon scene, false leaves it. Entering adds an input-blocking
            // collider, saves the camera transform, recreates ESummon for _unit and puts the
            // summon building model on Layer_Unit. Leaving shows the UI again, destroys ESummon
            // and restores the saved camera transform. Both directions switch pets, the halo,
            // building containers and brightness to match.
            if (_change)
            {
                mMaskCollider = UtilG.Destory(mMaskCollider);
                mMaskCollider = RgCreator.CreateSprite(this, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1);
                mMaskCollider.SetColor(Color.black); mMaskCollider.SetAlpha(0.01f);
                mMaskCollider.GetCollider(); mMaskCollider.SetWH(1280, 800);
            }
            else
            {
                mMaskCollider = UtilG.Destory(mMaskCollider);
            }

            string _layer = "Default";
            if (_change)
            {
                // The saved camera values start as zero vectors, so leaving without first entering
                // moves the camera to the origin.
                mCurCamPos = Cam.instance.cameraSceneTf.position;
                mCurCamRot = Cam.instance.cameraSceneTf.eulerAngles;
                // Any existing ESummon is destroyed first, so only one summon sequence exists at a
                // time.
                if (mESummon != null) { mESummon.Destory(); }
                mESummon = ESummon.Create(mSummonScene, mRt, _unit, _finish, Cf.BuildEnum.Summon, style);
                _layer = "Layer_Unit";
            }
            else
            {
                if (mRt.uHomeInfo != null) { mRt.uHomeInfo.active = true; }
                if (mRt.uHomeMenu != null) { mRt.uHomeMenu.active = true; }

                if (mWinSummon != null) { mBg.active = true; mWinSummon.active = true; }
                if (mESummon != null) { mESummon.Destory(); }
                Cam.instance.cameraSceneTf.position = mCurCamPos;
                Cam.instance.cameraSceneTf.eulerAngles = mCurCamRot;
                _layer = "Default";
            }
            // AI pets, the halo effect and every building container are hidden in the summon scene
            // and shown again when leaving.
            EHomeScene.instance.AIPetsActive(!_change);
            if (EHomeScene.instance.buildHaloEffect != null) { EHomeScene.instance.buildHaloEffect.active = !_change; }

            // The summon building's model is moved to Layer_Unit while in the scene and back to
            // Default when leaving.
            UtilG.SetTreeLayer(EHomeScene.instance.mBuildDic[Cf.BuildEnum.Summon].mModelGo.transform, _layer);

            #region 城建场景下的

            foreach (KeyValuePair<Cf.BuildEnum, EHomeAIHouse> _house in EHomeScene.instance.mBuildDic)
            {
                _house.Value.cont.active = !_change;
            }

            Cam.instance.SetBrightnessTweenBySkill(_change);


            #endregion
        }

        /// <summary>透传唯一ID容器,生成士兵信息容器</summary>
        private void TenSummonOneUnit(RDUnit _unit, RgContainer _parent, int _index, bool _tween = true)
        {
            // 越界警示.
            if (_index < 0 || _index > 9) { UtilG.LogWarning("Gacha Activity got error number, the index = " + _index); return; }

            // Slot container. It starts at its circle x position with y = 800 and is scaled to
            // 0.8.
            RgContainer oneUnitCont = RgCreator.CreateContainer(_parent, "oneUnitCont", mTenForPosArray[_index].x, 800);
            oneUnitCont.SetScale(0.8f);
            // Random.Range with int arguments excludes the upper bound, so tDelay is 1 to 4 and
            // tCount is 5 to 9. The fly-in start delay tDelay / tCount therefore falls between
            // about 0.11 and 0.8 seconds.
            float tDelay = UnityEngine.Random.Range(1, 5);
            float tCount = UnityEngine.Random.Range(5, 10);

            int posIndex = _index;

            // Both dictionaries reject a repeated slot index. mTenUnitDic is cleared in
            // SummonSuccess and tenContDic in UpdateData. Tapping the icon focuses this slot.
            mTenUnitDic.Add(posIndex, _unit);
            tenContDic.Add(posIndex, UtilIcon.GetUnitIcon(_unit, oneUnitCont, 0, 0, 10, 1, 0, () => { ClickHead(_unit, mSummonScene, posIndex); }));

            // Depth and sorting order 7 keep the icons above the reveal container at depth 6.
            tenContDic[posIndex].SetPanel(false).depth = 7;
            tenContDic[posIndex].SetPanel(false).sortingOrder = 7;
            if (_tween)
            {
                GameObject tEffect = Util3D.PlayParticleEffect(oneUnitCont.tf, "Effect/Rg/Prefab/zhaohuanshishen_UI_biankaung/zhaohuanshishen_choukapai_gensuixiaoguo", new Vector3(0, 0, 0), -1, -1, true);
                UtilG.SetTreeLayer(tEffect.transform, "Layer_UI");
                oneUnitCont.RegisterDelay(() =>
                {
                    // Flies to its circle position (mTenForPosArray) in 1 second. After another
                    // 1.5 seconds it snaps in 0.1 seconds to its bottom-row position
                    // (mTenBackPosArray) and removes the trailing effect. For example, slot 0 goes
                    // to (0, 55) and then to (-415, -277).
                    TweenPosition tween = oneUnitCont.SetTweenTowardPos(mTenForPosArray[_index].x, mTenForPosArray[_index].y, 1, UITweener.Style.Once);
                    oneUnitCont.RegisterDelay(() =>
                    {
                        TweenPosition tween2 = oneUnitCont.SetTweenTowardPos(mTenBackPosArray[posIndex].x, mTenBackPosArray[posIndex].y, 0.1f, UITweener.Style.Once);
                        EventDelegate.Add(tween2.onFinished, () => { UnityEngine.Object.Destroy(tEffect); });
                    }, 1.5f);
                }, (tDelay / tCount));
            }
            else
            {
                // When skipped, the icon is placed straight in the bottom row with no fly-in.
                oneUnitCont.SetPos(new Vector3(mTenBackPosArray[posIndex].x, mTenBackPosArray[posIndex].y, 0));
            }
        }

        /// <summary>点击头像增加光效并显示该兵团的部分信息</summary>
        private void ClickHead(RDUnit _unit, RgContainer _parent, int _index)
        {
            // Rebuilds the info panel for the focused unit. Any earlier panel, with its pulse
            // timer and handlers, is destroyed first.
            mPetCont = UtilG.Destory(mPetCont);
            mPetCont = RgCreator.CreateContainer(_parent, "tPetCont");
            UtilUI.CreateCoverLayer(mPetCont);

            // 光圈.
            mSelectUnitLight = UtilG.Destory(mSelectUnitLight);
            // Glow frame on the focused slot's icon. tenContDic must hold _index, so this is only
            // called in the multi reveal.
            mSelectUnitLight = RgCreator.CreateSprite(tenContDic[_index], "externalNGUI/Atlas/Base/Base", "frame_4", 0, 0, 12);

            // Pulses the glow. Alpha moves by 0.08 per tick and reverses at the bounds, so it
            // bounces between about 0.2 and 1.0 (1.0, 0.92 … 0.2, 0.28 …).
            float lightTimer = 1F, timeChangeSpeed = 0.08f;
            int lightDirection = 1;

            mPetCont.RegisterTimedUpdate(() =>
            {
                if (lightTimer <= 0.2F)
                {
                    lightDirection = 1;
                }
                else if (lightTimer >= 1F)
                {
                    lightDirection = -1;
                }
                lightTimer = lightTimer + lightDirection * timeChangeSpeed;

                mSelectUnitLight.SetAlpha(lightTimer);
            }, 0.01f, false);

            //绘制3D中的头像
            if (mESummon != null && isShowModel)
            {
                // Swaps the 3D model only once the automatic first focus has happened.
                mESummon.ChangeModel(_unit);
            }

            //兵团的详细信息
            RgSprite _info_bg = RgCreator.CreateSprite(mPetCont, "externalNGUI/Atlas/Base/Base", "ShadowPlanTex", 0, -182, 5);
            _info_bg.SetWH(180, 64);
            RgSprite _bg = RgCreator.CreateSprite(mPetCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 10);
            _bg.SetWH(400, 400); _bg.SetAlpha(0.01f);
            RgLabel tNameText = RgCreator.CreateText(mPetCont, _unit.name, 22.6f, -215, 2, 25, UIWidget.Pivot.Center);
            RgSprite _typeSprite = RgCreator.CreateSprite(mPetCont, "externalNGUI/Atlas/Base/Base", "element_" + Cf.GetTexSuffixByElement(_unit.element), 22.6f - tNameText.Width / 2, -215, 2, UIWidget.Pivot.Right);

            // Same star-row offsets as the single-unit panel, except that 4 stars use -55 here.
            float _range = 0;
            switch (_unit.star)
            {
                case 1: _range = 0; break;
                case 2: _range = -22.5f; break;
                case 3: _range = -36.25f; break;
                case 4: _range = -55f; break;
                case 5: _range = -77.5f; break;
                case 6: _range = 0; break;
                case 7: _range = -22.5f; break;
            }
            RgContainer tmpstar = UnitStar(mPetCont, _unit, _range, 198, 12);
            tmpstar.SetScale(0.4f);

            RgSprite tEValute = UWinTool.UnitEvaluate(mPetCont, _unit, 315, 80, 7);

            //底图
            RgSprite tmpBtn_bg = RgCreator.CreateSprite(mPetCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -277, 2);
            RgSprite tmpBtn_word = RgCreator.CreateSprite(mPetCont, "externalNGUI/Atlas/Text/Text", "shouqu", 0, -277, 4);


            RgSprite tBtnPress = RgCreator.CreateSprite(mPetCont, "externalNGUI/Atlas/Base/Base", "btn_3", 0, -277.0f, 3);
            tBtnPress.active = false;

            UIEventListener tCardLis = tmpBtn_bg.GetEventLis();

            tCardLis.onPress = (_obj, _press) => { tBtnPress.active = _press; };

            // Confirm for the multi reveal. It checks mTenUnitDic for a 5-star unit and shows the
            // go-to-market prompt once. Otherwise it refreshes the banner and tears down the scene
            // in the same order as the single reveal.
            tCardLis.onClick = (_obj) =>
            {
                UtilG.Log("-------------Click the btn");
                if (mTenUnitDic != null && mTenUnitDic.Count > 0)
                {
                    bool _showGo = false;

                    foreach (KeyValuePair<int, RDUnit> item in mTenUnitDic)
                    {
                        RDUnit _unit2 = item.Value;

                        if (_unit2.star == 5)
                        {
                            _showGo = true;
                            break;
                        }
                    }
                    if (!mTipGoToMarket && _showGo && Dt.inst.dYn == 1)
                    {
                        mTipGoToMarket = true;
                        UWinTool.ShowGoToMarket(mPetCont);
                        return;
                    }
                    
                } Cf.IS_SHOWRUNHORSE_FORSUMMON = true;
                if (mRt.uRunHorse != null && mRt.uRunHorse.mCont != null)
                {
                    mRt.uRunHorse.AddRunHorse();
                    mRt.uRunHorse.UpdateRunMess();
                }
                Cam.instance.MoveOutCameraScene(false);
                Change3DSence(false);
                UpdateData();
                mSummonScene = UtilG.Destory(mSummonScene);
            };

            #region 左右滑动
            // Tapping the info area opens the full monster card. Dragging over it switches units.
            UIEventListener tCardLis4 = _bg.GetEventLis(false, false, null);
            tCardLis4.onClick = (_obj) =>
            {
                UWinTool.ShowMonsterCard(mSummonScene, null, null, 1, 1, 0, 65, 10, _unit);
            };

            // tDeltaX holds the x of the last drag step. On release, a positive value moves to the
            // next slot (up to 9) and a negative one to the previous slot (down to 0). Navigation
            // assumes every slot from 0 to 9 is filled in mTenUnitDic.
            float tDeltaX = 0;
            // mCurIndex follows every focus change, whether from a tap, a swipe or the automatic
            // focus, so swipes start from the slot on screen.
            mCurIndex = _index;
            tCardLis4.onDrag = (_obj, delta) => { tDeltaX = delta.x; };
            tCardLis4.onPress = (_obj, _press) =>
            {
                if (_press)
                {

                }
                else
                {
                    if (tDeltaX > 0)
                    {
                        if (mCurIndex < 9)
                        {
                            mCurIndex = mCurIndex + 1;
                            // ClickHead calls itself to focus the neighbour slot, which destroys
                            // and rebuilds this panel.
                            ClickHead(mTenUnitDic[mCurIndex], mSummonScene, mCurIndex);
                        }
                    }
                    else if (tDeltaX < 0)
                    {
                        if (mCurIndex > 0)
                        {
                            mCurIndex = mCurIndex - 1;
                            ClickHead(mTenUnitDic[mCurIndex], mSummonScene, mCurIndex);
                        }
                    }
                }
            };
            // Large transparent sprite under the panel (depth 1) that catches swipes anywhere on
            // screen. It shares tDeltaX and the same release logic as the info area.
            RgSprite tSprite = RgCreator.CreateSprite(mPetCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1);
            tSprite.SetWH(960, 640);
            tSprite.SetAlpha(0.01f);
            tSprite.GetEventLis(false, false, null).onDrag = (_obj, delta) =>
             {
                 tDeltaX = delta.x;

             };

            tSprite.GetEventLis(false, false, null).onPress = (_obj, _press) =>
            {
                if (_press)
                {

                }
                else
                {
                    if (tDeltaX > 0)
                    {
                        if (mCurIndex < 9)
                        {
                            mCurIndex = mCurIndex + 1;
                            ClickHead(mTenUnitDic[mCurIndex], mSummonScene, mCurIndex);
                        }
                    }
                    else if (tDeltaX < 0)
                    {
                        if (mCurIndex > 0)
                        {
                            mCurIndex = mCurIndex - 1;
                            ClickHead(mTenUnitDic[mCurIndex], mSummonScene, mCurIndex);
                        }
                    }
                }
            };
            #endregion
        }

        /// <summary>根据兵团生成星级头像</summary>
        private RgContainer UnitStar(RgContainer _parent, RDUnit _unit, float _x, float _y, int _detpth)
        {
                        // Builds a star row for the unit. Star counts above 5 are drawn as
                        // diamonds, star - 5 of them, so 7 stars give 2 diamonds. A null unit
                        // gives an empty container.
                        RgContainer tCont = RgCreator.CreateContainer(_parent, "mStar", _x, _y, _detpth);

            int starRank = 0; Color _starColor = Color.white;
            string _type = "star";
            if (_unit != null)
            {
                if (_unit.star > 5)
                {
                    starRank = _unit.star - 5; _type = "diamond";
                }
                else { starRank = _unit.star; }

                // Tint rule: a wakeable unit with wake result data is yellow, a unit with
                // wake-from data uses the Color(255, 0, 255) value, and any other unit is grey.
                if (_unit.wakeable && _unit.wakeResultData != null)
                {
                    if (_unit.star > 5)// 女神橙色.
                    {
                        _starColor = Color.yellow;
                    }
                    else
                    {
                        _starColor = Color.yellow;
                    }
                }
                else if (_unit.wakeFromData != null)
                {
                    _starColor = new Color(255f, 0f, 255f);
                }
                else
                {
                    _starColor = Color.grey;
                }
            }

            // Each star is a tinted white sprite with an untinted mask sprite above it. Stars are
            // 110 apart and later stars get higher depths.
            for (int i = 0; i < starRank; i++)
            {
                RgSprite spStar1 = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", _type + "_white_big", -3 + 110 * i, 0, 0 + i, UIWidget.Pivot.Center);
                spStar1.SetColor(_starColor);
                RgSprite spStar2 = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", _type + "_mask_big", -3 + 110 * i, 0, 1 + i, UIWidget.Pivot.Center);
            }

            return tCont;
        }

        #endregion

        /// <summary>
        /// Hides all four activity windows so none shows during the reveal. UpdateGachaShow
        /// refreshes them when the list is rebuilt.
        /// </summary>
        private void HideGachaShow()
        {
            if (mRt.uWinSummonRankGacha != null)
            {
                mRt.uWinSummonRankGacha.active = false;
            }
            if (mRt.uWinSummonFevreGacha != null)
            {
                mRt.uWinSummonFevreGacha.active = false;
            }
            if (mRt.uWinSummonStepRiser != null)
            {
                mRt.uWinSummonStepRiser.active = false;
            }
            if (mRt.uWinSummonTreasure != null)
            {
                mRt.uWinSummonTreasure.active = false;
            }
        }

        /// <summary>
        /// Refreshes each open activity window through the root and then updates its contents.
        /// Windows that are not open are skipped.
        /// </summary>
        private void UpdateGachaShow()
        {
            if (mRt.uWinSummonRankGacha != null)
            {
                mRt.UpdateWinSummonRankGacha();
                mRt.uWinSummonRankGacha.UpdateContents();
            }
            if (mRt.uWinSummonFevreGacha != null)
            {
                mRt.UpdateWinSummonFevergacha();
                mRt.uWinSummonFevreGacha.UpdateContents();
            }
            if (mRt.uWinSummonStepRiser != null)
            {
                mRt.UpdateWinSummonStepRiser();
                mRt.uWinSummonStepRiser.UpdateContents();
            }
            if (mRt.uWinSummonTreasure != null)
            {
                mRt.UpdateWinSummonTreasure();
                mRt.uWinSummonTreasure.UpdateContents();
            }
        }

        #region  召唤展示的颜色.
        /// <summary>书本颜色</summary>
        private Color BookColor(SummonStyle _style)
        {
            // Tint for a book row. Water, Fire, Wind, Light, Dark and LightOrDark get their own
            // colours. Every other style keeps the default beige.
            Color color = new Color(0.80f, 0.72f, 0.54f);
            switch (_style)
            {
                case SummonStyle.Water: color = new Color(0.36F, 0.63f, 1f); break;
                case SummonStyle.Fire: color = new Color(1f, 0.34f, 0.34f); break;
                case SummonStyle.Wind: color = new Color(0.36f, 0.64f, 0.63f); break;
                case SummonStyle.Light: color = new Color(0.98f, 1f, 0.2f); break;
                case SummonStyle.Dark: color = new Color(0.92f, 0.28f, 1f); break;
                case SummonStyle.LightOrDark: color = new Color(1f, 0.64f, 0f); break;
                default:
                    break;
            }
            return color;
        }
        #endregion

        public override void CloseWin(GameObject _go)
        {
            // Plays the window-close effect first. When it finishes, the light is turned to (0,
            // 20, 0), the base close runs, the root removes this window and updates the initial
            // view.
            UtilUI.SetWinNewEffect3(mWinSummon, () =>
            {
                World.mLight.transform.localEulerAngles = new Vector3(0, 20f, 0);
                base.CloseWin(_go);
                mRt.RemoveWinSummon();
                mRt.UpdateInitial(false);
            });
        }

        /// <summary>
        /// 以 展示的形式 显示召唤奖励物品.
        /// </summary>
        /// 
        private void ShowAwardsTips(DNetgrlist _grlist)
        {
            // Turns the reward list into award entries and shows them one after another as popping
            // tips. Nothing happens when there is no list.
            if (_grlist == null) { return; }
            // Clearing only forgets earlier tips for the push-up step. Tips still on screen remove
            // themselves on their own delay.
            mTipConts.Clear();
            List<RDMail.Award> tAwardList = new List<RDMail.Award>();

            #region 把各种奖励生成一个集合.
            // Each currency field is a comma-separated list of amounts, and every amount becomes
            // one award. For example, h = "100,50" gives two Stone awards of 100 and 50. int.Parse
            // throws on any part that is not a number.
            string _all = _grlist.h;
            if (string.IsNullOrEmpty(_all) == false)
            {
                string[] _tmp = _all.Split(',');
                foreach (string _data in _tmp)
                {
                    RDMail.Award tAward = new RDMail.Award();
                    tAwardList.Add(tAward);

                    tAward.flag = (int)Cf.HomeAwardsTipsType.Stone; tAward.num = int.Parse(_data);
                }
            }

            _all = _grlist.pvp;
            if (string.IsNullOrEmpty(_all) == false)
            {
                string[] _tmp = _all.Split(',');
                foreach (string _data in _tmp)
                {
                    RDMail.Award tAward = new RDMail.Award();
                    tAwardList.Add(tAward);

                    tAward.flag = (int)Cf.HomeAwardsTipsType.Wurd; tAward.num = int.Parse(_data);
                }
            }

            _all = _grlist.frd;
            if (string.IsNullOrEmpty(_all) == false)
            {
                string[] _tmp = _all.Split(',');
                foreach (string _data in _tmp)
                {
                    RDMail.Award tAward = new RDMail.Award();
                    tAwardList.Add(tAward);

                    tAward.flag = (int)Cf.HomeAwardsTipsType.Friend; tAward.num = int.Parse(_data);
                }
            }

            _all = _grlist.p;
            if (string.IsNullOrEmpty(_all) == false)
            {
                string[] _tmp = _all.Split(',');
                foreach (string _data in _tmp)
                {
                    RDMail.Award tAward = new RDMail.Award();
                    tAwardList.Add(tAward);

                    tAward.flag = (int)Cf.HomeAwardsTipsType.Prestige; tAward.num = int.Parse(_data);
                }
            }

            _all = _grlist.s;
            if (string.IsNullOrEmpty(_all) == false)
            {
                string[] _tmp = _all.Split(',');
                foreach (string _data in _tmp)
                {
                    RDMail.Award tAward = new RDMail.Award();
                    tAwardList.Add(tAward);

                    tAward.flag = (int)Cf.HomeAwardsTipsType.Glod; tAward.num = int.Parse(_data);
                }
            }

            _all = _grlist.g;
            if (string.IsNullOrEmpty(_all) == false)
            {
                string[] _tmp = _all.Split(',');
                foreach (string _data in _tmp)
                {
                    RDMail.Award tAward = new RDMail.Award();
                    tAwardList.Add(tAward);

                    tAward.flag = (int)Cf.HomeAwardsTipsType.Gem; tAward.num = int.Parse(_data);
                }
            }

            // Items, runes and pets each become one award with their id in cid and their count in
            // num. They come after the currency awards in this fixed order.
            if (_grlist.item != null && _grlist.item.Count > 0)
            {
                for (int j = 0; j < _grlist.item.Count; j++)
                {
                    RDMail.Award rAward = new RDMail.Award();
                    rAward.flag = (int)Cf.HomeAwardsTipsType.Item; rAward.cid = _grlist.item[j].iid; rAward.num = _grlist.item[j].count;
                    tAwardList.Add(rAward);
                }
            }
            if (_grlist.rune != null && _grlist.rune.Count > 0)
            {
                for (int j = 0; j < _grlist.rune.Count; j++)
                {
                    RDMail.Award rAward = new RDMail.Award();
                    rAward.flag = (int)Cf.HomeAwardsTipsType.Rune; rAward.cid = _grlist.rune[j].rid; rAward.num = _grlist.rune[j].count;
                    tAwardList.Add(rAward);
                }
            }

            if (_grlist.pet != null && _grlist.pet.Count > 0)
            {
                for (int j = 0; j < _grlist.pet.Count; j++)
                {
                    RDMail.Award rAward = new RDMail.Award();
                    rAward.flag = (int)Cf.HomeAwardsTipsType.Unit; rAward.cid = _grlist.pet[j].cid; rAward.num = _grlist.pet[j].count;
                    tAwardList.Add(rAward);
                }
            }
            #endregion
            // Tips are shown only while the reveal container exists. They start 0.36 seconds
            // apart, so the fifth tip starts at 1.44 seconds.
            if (mSummonScene != null)
            {
                RgContainer tTipsCont = RgCreator.CreateContainer(mSummonScene, "tTipsContParent");
                for (int i = 0; i < tAwardList.Count; i++)
                {
                    // The index travels as a delay parameter so each callback gets its own award.
                    // The delay is registered on the window, so it still runs after the reveal
                    // container is gone, and the go check skips it in that case.
                    RegisterDelay((_params) =>
                    {
                        int _index = (int)_params[0];

                        if (tTipsCont.go != null)
                        {
                            CreateAwardsTip(tTipsCont, -308, tAwardList[_index]);
                        }

                    }, (i * 0.36f), i);
                }
            }
        }

        /// <summary>奖励提示生成</summary>
        private void CreateAwardsTip(RgContainer _parent, float _x, RDMail.Award _award)
        {
            // Creates one award tip at (_x, -170) and pushes existing tips up by 111 so the newest
            // is always at the bottom.
            if (_parent.go == null)
            {
                return;
            }
            RgContainer tTipCont = RgCreator.CreateContainer(_parent, "tTipCont", _x, -170);

            #region 把已有的提示上移

            foreach (RgContainer tCont in mTipConts)
            {
                if (tCont.go != null)
                {
                    tCont.SetTweenPos(0, 111, 0.1f, UITweener.Style.Once);
                }
            }
            #endregion

            mTipConts.Add(tTipCont);
            ESound.Create(tTipCont.go, "externalSound/Effect/click_shouqu");

            RgSprite tBg = RgCreator.CreateSprite(tTipCont, "externalNGUI/Atlas/Base/Base", "award_single_bg", 0, 0, 1);
            tBg.SetStyle(UIBasicSprite.Type.Sliced);
            tBg.SetWH(400, 140);

            RgLabel tHeadLine = RgCreator.CreateText(tTipCont, Lang.inst().Get(2, 237), 14, 21f, 2, 22, UIWidget.Pivot.Center);
            tHeadLine.Overflow = UILabel.Overflow.ShrinkContent; tHeadLine.SetWH(310, 50);

            RgContainer tTipItemCont = RgCreator.CreateContainer(tTipCont, "ItemCont", -120, -14);

            RgSprite tIconSprite = RgCreator.CreateSprite(tTipItemCont, "externalNGUI/Atlas/Base/Base", "flag_21", 0, 0, 4);
            string _prefixNum = "+";
            // Chooses the icon from the award flag. Currency flags set a sprite name. Flags 8, 9
            // and 10 hide that sprite and build an item, rune or unit icon instead.
            switch (_award.flag)
            {
                case 1: tIconSprite.mUISprite.spriteName = "start_icon"; break;
                case 2: tIconSprite.mUISprite.spriteName = UtilUI.GetPngByIdSmall(2004); break;
                case 3: tIconSprite.mUISprite.spriteName = "flag_21"; break;
                case 4: tIconSprite.mUISprite.spriteName = UtilUI.GetPngByIdSmall(2003); break;
                case 5: tIconSprite.mUISprite.spriteName = "gold_icon"; break;
                case 6: tIconSprite.mUISprite.spriteName = "gem_icon"; break;
                case 8: tIconSprite.active = false; UtilIcon.GetItemIcon(tTipItemCont, RDItem.GetById(_award.cid), 0, 0, 4).SetScale(0.9f); break;
                case 9: tIconSprite.active = false;
                    // The rune id holds two parts: set = cid / 100 % 100 and index = cid % 100, so
                    // 10203 gives set 2 and index 3. The award amount is used as the quality.
                    int _num = _award.cid;
                    RDRune.RuneSet tmpRuneSet = (RDRune.RuneSet)(_num / 100 % 100);
                    RDRune.RuneIdx tmpRuneIdx = (RDRune.RuneIdx)(_num % 100);
                    RDRune tmpRune = new RDRune();
                    tmpRune.runeSet = tmpRuneSet;
                    tmpRune.runeIdx = tmpRuneIdx;
                    tmpRune.quality = (RDRune.RuneQuality)_award.num;
                    UtilIcon.GetRuneItem2(tTipItemCont, tmpRune, 0, 0, 4).SetScale(0.8f);
                    _prefixNum = "X";
                    break;
                case 10: tIconSprite.active = false;
                    RDUnit tUnit = RDUnit.GetBaseByKindId(_award.cid);
                    UtilIcon.GetUnitIcon(tUnit, tTipItemCont, 0, 0, 2);
                    break;
            }
            // A rune's num held its quality, so it is reset to 1 and shown as "X1". All other
            // awards show "+amount".
            if (_award.flag == 9)
            {
                _award.num = 1;
            }
            RgLabel tPrice = RgCreator.CreateText(tTipCont, "NGUI/Font/num", _prefixNum + _award.num, -30, -10, 2, 30);
            tPrice.SetAlign(UIWidget.Pivot.Left);
            tPrice.SetColor(0xffffffff);

            tPrice.SetPos(new Vector3(-80, -20f, 0));

            // Pop animation: the scale goes from 0.1 to 1.2 in 0.2 seconds, then settles to 0.8 in
            // 0.15 seconds. The tip is destroyed 4.5 seconds after the first tween ends.
            tTipCont.SetScale(0.1f);
            TweenScale tScale = tTipCont.SetTweenTowardScale(1.2f, 0.2f, UITweener.Style.Once);
            RgView.SetTweenMethod(tScale, UITweener.Method.EaseIn);

            EventDelegate.Add(tScale.onFinished, () =>
            {
                tScale = tTipCont.SetTweenTowardScale(0.8f, 0.15f, UITweener.Style.Once);

                RegisterDelay(() =>
                    {
                        UtilG.Destory(tTipCont);
                    }, 4.5f);
            });
        }

    }
}
