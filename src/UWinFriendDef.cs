/*
 * Builds a window showing a friend's defense lineup. Init lays down a panel scaled to 0.6 with a
 * background, a title bar and five empty team slots. LoadData later fills the window with that
 * friend's pets: it replaces petList, rebuilds the slots and the leader-skill label, then places a
 * 3D pre-fight model over each matching slot. Each Load method destroys its previous container
 * before recreating it, so repeated calls replace content rather than stack it. The scene light is
 * zeroed while the window is built, and CloseWin sets it back to (0, 20, 0).
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor {
    /// <summary>
    /// 好友时候的宝宝站位信息
    /// </summary>
    public class UWinFriendDef : UWin {
        public UMain mRt;
        public RgContainer mWinDefense;
        RgContainer titleContainer;
        RgContainer bgContainer;
        RgContainer teamContainer;
        RgLabel leaderLabel;
        /// <summary>
        /// Starts empty, so the LoadTeam call made during Init shows five slots and the no-leader
        /// text. LoadData later replaces it with the caller's list itself, not a copy.
        /// </summary>
        List<RDUnit> petList = new List<RDUnit>();
        /// <summary>
        /// Spawned models keyed by unit id. When an id repeats, only the first model stays in the
        /// dictionary, although a model is still created for every entry.
        /// </summary>
        Dictionary<int, EPreFightUnit> fUnitDict = new Dictionary<int, EPreFightUnit>();
        /// <summary>
        /// Number of slots LoadTeam draws, however many pets petList holds.
        /// </summary>
        int teamCount = 5;
        /// <summary>
        /// 将宝宝添加上去进行展示
        /// </summary>
        /// <param name="index"></param>
        void AddDunit(int index, int loc) {
            // index picks the pet and loc picks the slot column; LoadData passes the same value
            // for both. A null entry is skipped and leaves its slot empty.
            RDUnit runit = petList[index];
            if (runit != null) {
                // x = -340 + loc * 170 lines up with the slot centres LoadTeam draws: loc 0 gives
                // -340, loc 2 gives 0 and loc 4 gives 340. The model is parented to mWinDefense,
                // not teamContainer, so LoadTeam's rebuild does not remove it.
                EPreFightUnit unit = EPreFightUnit.Create(new Vector3(0, 180, 0), this, mWinDefense, runit, true, -340 + loc * (170), -150f, -100, 0.6f);
                unit.SetIdleAnim();
                if (!fUnitDict.ContainsKey(runit.id))
                {
                    fUnitDict.Add(runit.id, unit);
                }
            }
        }
        /// <summary>
        /// 加载背景
        /// </summary>
        void LoadBG() {
            // The light is zeroed for the models in this window; CloseWin restores it to (0, 20,
            // 0).
            World.mLight.transform.localEulerAngles = Vector3.zero;
            if (bgContainer != null) UtilG.Destory(bgContainer);

            bgContainer = RgCreator.CreateContainer(mWinDefense, "bgContainer", 0, 0, 1);
            RgSprite bgWhite = RgCreator.CreateSprite(bgContainer, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1);
            bgWhite.SetStyle(UIBasicSprite.Type.Sliced);
            bgWhite.SetColor(0x00000001);
            // Three times the screen size, which still covers the view after AddStatic scales
            // mWinDefense to 0.6.
            bgWhite.SetWH(Cf.screenToAppWidth * 3, Cf.screenToAppHeight * 3);
            RgTexture bg = RgCreator.CreateTexture(bgContainer, "internalNGUI/Textures/panel_0", "panel_0", 0, -6, 3);
            bg.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53, 35, 53, 125));
            bg.SetWH(952, 627);
            bg.GetCollider();
            RgTexture winBg = RgCreator.CreateTexture(bgContainer, "externalNGUI/Textures/picture_3", "picture_3", 0, 6, 4);
            winBg.GetCollider();
            UtilUI.WinScaleEffect(bgContainer, winBg);
        }
        /// <summary>
        /// 加载头部
        /// </summary>
        void LoadTitle() {
            if (titleContainer != null) UtilG.Destory(titleContainer);
            titleContainer = RgCreator.CreateContainer(mWinDefense, "titleContainer", -42.7f, -20.3f, 6);
            RgSprite title = RgCreator.CreateSprite(titleContainer, "externalNGUI/Atlas/Text/Text", "haoyoufangyu", -296, 276, 1);
            RgSprite winClose = RgCreator.CreateSprite(titleContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 445, 285, 1);
            winClose.SetScale(1.6f);
            // The close button goes to BcakClick, not to CloseWin.
            UIEventListener btnL = winClose.GetEventLis(true, true, null);
            btnL.onClick += BcakClick;
        }
        /// <summary>
        /// 加载队伍
        /// </summary>
        void LoadTeam() {
            if(teamContainer != null) UtilG.Destory(teamContainer);
            teamContainer = RgCreator.CreateContainer(mWinDefense, "teamContainer", 0, 0, 18);
            // Starts with the no-leader text from Lang. It is replaced below only when the first
            // pet has a leader skill whose level is above zero.
            leaderLabel = RgCreator.CreateText(teamContainer, string.Empty, -420, 190, 4, 22, UIWidget.Pivot.Left, 0, 0xfaecbbff);
            leaderLabel.Text = Lang.inst().Get(2, 522);//首领技能：没有首领
            leaderLabel.SetOutline(0x000000ff);
            int leaderLoc = 0;
            if (petList != null && petList.Count > 0)
            {
                // A non-empty list makes the first pet the leader and marks slot 0 as holding one.
                leaderLoc = 1;
                RDUnit runit = petList[0];
                if (null != runit.leaderSkill && runit.leaderSkill.lv > 0)
                {
                    bool show = true;
                    if (show)
                    {
                        leaderLabel.Text = Lang.inst().Get(2, 523) + "：" + runit.leaderSkill.desc;//首领技能：
                    }
                    else
                    {
                        leaderLabel.Text = Lang.inst().Get(2, 522);
                    }
                }
            }
            int key = 170;
            for (int i = 0; i < teamCount; i++) {
                // Only slot 0 receives leaderLoc; every later slot gets 0, so only the leader slot
                // can show the spinning ring.
                if (i != 0) leaderLoc = 0;
                GetTeamShowCard(teamContainer, -340 + key * i, -150, 1, i,leaderLoc);
            }
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="deUnitList"></param>
        public void LoadData(List<RDUnit> deUnitList) {
            // The team is rebuilt before any model is spawned, so the leader label and slot
            // markers match the new list. A null list leaves five empty slots and the no-leader
            // text.
            petList = deUnitList;
            LoadTeam();
            if (petList != null)
            {
                for (int i = 0; i < petList.Count; i++)
                {
                    // There is no cap at teamCount: a sixth pet would be placed at x = -340 + 5 *
                    // 170 = 510, past the last slot.
                    AddDunit(i, i);
                }
            }
        }

        public override void Init(UMain _uMain) {
            base.Init(_uMain);
            mRt = _uMain;
            AddStatic();
        }

        void AddStatic() {
            // Every piece of this window hangs off mWinDefense, which is its own panel with depth
            // and sorting order 20.
            mWinDefense = RgCreator.CreateContainer(this, "mWinDefense", 0, 15f, 1);
            mWinDefense.SetPanel(false).depth = 20;//深度
            mWinDefense.SetPanel(false).sortingOrder = 20;//排序的depth  
            LoadBG();
            LoadTitle();
            LoadTeam();

            // Scaling comes last and shrinks the background, title and slots together. Models
            // added later by LoadData are also children of mWinDefense, so they are scaled too.
            mWinDefense.SetScale(0.6f);
        }
        /// <summary>
        /// 获取当前的队伍的形象
        /// </summary>
        /// <returns></returns>
        RgContainer GetTeamShowCard(RgContainer parent, int x, int y, int depth, int index, int show) {
            RgContainer cachedChilder = RgCreator.CreateContainer(parent, "mItem", x, y, depth);
            RgSprite cellBackpos = RgCreator.CreateSprite(cachedChilder, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 95, 5);
            cellBackpos.SetStyle(UIBasicSprite.Type.Sliced);
            cellBackpos.SetColor(0x00000001);
            cellBackpos.SetWH(195, 255);
            RgContainer tmItem = RgCreator.CreateContainer(cachedChilder, "tmItem", 0, 0, 1);
            // Tilting 70 degrees about X lays the stone sprites back like a floor beneath the
            // model.
            tmItem.tf.eulerAngles = new Vector3(70, 0, 0);
            RgSprite stoneBack = RgCreator.CreateSprite(tmItem, "externalNGUI/Atlas/Base/Base", "effect_4", 0, 0, 1);
            RgSprite stoneBack1 = RgCreator.CreateSprite(tmItem, "externalNGUI/Atlas/Base/Base", "effect_5", 0, 0, 1);
            // Slot 0 is the leader slot. It always gets the red flag and the leader badge, but the
            // effect_6 ring, turned through -360 degrees over 3.6, appears only when show is 1,
            // which means petList was non-empty.
            if (index == 0)
            {
                if (show == 1) {
                    RgTexture stoneBack2 = RgCreator.CreateTexture(tmItem, "internalNGUI/Textures/BaseBig/effect_6", "effect_6", 0, 0, 1);
                    stoneBack2.SetTweenRot(0, 0, -360f, 3.6f);
                }
                RgSprite cellRed = RgCreator.CreateSprite(cachedChilder, "externalNGUI/Atlas/Base/Base", "bg_56", 0.5f, -18, 4);
                RgSprite identity = RgCreator.CreateSprite(cachedChilder, "externalNGUI/Atlas/Base/Base", "skill_flag_leader", 0, -18, 5);
                
            }
            return cachedChilder;
        }

        /// <summary>
        /// 回退按钮
        /// </summary>
        /// <param name="_obj"></param>
        void BcakClick(GameObject _obj) {
            mRt.RemoveWinFriendDef();
        }
        

        /// <summary>
        /// Restores the light angle that LoadBG zeroed and closes through the base class. It then
        /// has UMain run RemoveWinDefense, whereas BcakClick calls RemoveWinFriendDef.
        /// </summary>
        public override void CloseWin(GameObject _go) {
            World.mLight.transform.localEulerAngles = new Vector3(0, 20, 0);
            base.CloseWin(_go);
            mRt.RemoveWinDefense();
        }

        
    }
}
