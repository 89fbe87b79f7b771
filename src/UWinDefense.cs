/*
 * Lets the player choose up to five units from the trial unit list as a defense team and sends the
 * chosen ids to the server. AddStatic loads the data first and then builds each panel. Every later
 * change to the team goes through ShowCard or RemoveCard. These edit teamList, add or remove the
 * 3D preview and selection ring, and then rebuild the card strip and the team row from scratch.
 * teamList is the shared state: each entry is a petList index as a string, or an empty string for
 * an empty slot, and its position is the slot number. FinishJob submits the filled slots, and
 * DataFinish and CloseWin tear the window down.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
    public class UWinDefense : UWin
    {
        public UMain mRt;
        public RgContainer mWinDefense;

        private RgContainer titleContainer;
        private RgContainer bgContainer;
        private RgContainer footContainer;
        private RgContainer teamContainer;
        private RgContainer cardListContainer;
        
        private int selectIndex;

        /// <summary>
        /// After LoadData this holds exactly teamCount entries. A slot is cleared to an empty
        /// string rather than removed, so the other units keep their slot positions.
        /// </summary>
        private List<string> teamList = new List<string>();
        /// <summary>
        /// Order comes from UWinTool.SortUnit. teamList entries, card indexes and listener
        /// parameters all refer to positions in this list, so it must keep its order while the
        /// window is open.
        /// </summary>
        private List<RDUnit> petList = new List<RDUnit>();
        /// <summary>
        /// Keyed by RDUnit.id, this holds the 3D preview of each unit standing in a slot. ShowCard
        /// reads its values to find the units already placed.
        /// </summary>
        private Dictionary<int, EPreFightUnit> fUnitDict = new Dictionary<int, EPreFightUnit>();
        /// <summary>
        /// Keyed by RDUnit.id, this holds the selection-ring particle under each placed preview.
        /// </summary>
        private Dictionary<int, GameObject> circleDict = new Dictionary<int, GameObject>();
        /// <summary>
        /// Number of slots. It also caps how many saved defence units LoadData takes.
        /// </summary>
        private int teamCount = 5;
        private RgLabel leaderLabel;
        private RgContainer cardMask;
        /// <summary>
        /// World position of the card mask, saved across rebuilds. Vector3.zero means nothing has
        /// been saved yet.
        /// </summary>
        private Vector3 pos1 = Vector3.zero;

        #region 基础组件
        /// <summary>
        /// Resets the scene light rotation to zero while the window is open; CloseWin sets it back
        /// to (0, 20, 0). Any earlier background panel is destroyed before the new one is built.
        /// </summary>
        private void LoadBG()
        {
            World.mLight.transform.localEulerAngles = Vector3.zero;
            if (bgContainer != null)
            {
                UtilG.Destory(bgContainer);
            }
            bgContainer = RgCreator.CreateContainer(mWinDefense, "bgContainer", 0, 0);
            bgContainer.SetPanel(false).depth = 4;
            bgContainer.SetPanel(false).sortingOrder = 4;
            //基础底色 
            RgTexture bg_basecolor = RgCreator.CreateTexture(bgContainer, "internalNGUI/Textures/panel_0", "panel_0", 0, -5, 2, UIWidget.Pivot.Center);
            bg_basecolor.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53, 35, 53, 125));
            bg_basecolor.SetWH(954, 628);
            bg_basecolor.GetCollider();
            UtilUI.WinScaleEffect(bgContainer, bg_basecolor);

            RgCreator.CreateSprite(bgContainer, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 293, 3);

            RgSprite bg_color = RgCreator.CreateSprite(bgContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, 23, 4, UIWidget.Pivot.Center, 0);
            bg_color.SetStyle(UIBasicSprite.Type.Sliced);
            bg_color.SetWH(910, 465);

            RgTexture picture = RgCreator.CreateTexture(bgContainer,  "externalNGUI/Textures/picture_3", "picture_3", 0, 23, 4, UIWidget.Pivot.Center);
            picture.GetCollider();

            RgTexture defense_bg = RgCreator.CreateTexture(bgContainer, "externalNGUI/Textures/defense_bg", "defense_bg", 0, -135, 5, UIWidget.Pivot.Center);
        }

        /// <summary>
        /// Rebuilds the title panel; its close button routes to CloseWin.
        /// </summary>
        private void LoadTitle()
        {
            if (titleContainer != null)
            {
                UtilG.Destory(titleContainer);
            }
            titleContainer = RgCreator.CreateContainer(mWinDefense, "titleContainer", 0, 0, 6);
            titleContainer.SetPanel(false).depth = 5;
            titleContainer.SetPanel(false).sortingOrder = 5;

            RgCreator.CreateSprite(titleContainer, "externalNGUI/Atlas/Text/Text", "buzhifangyu", 0, 298);
            RgSprite close_btn = RgCreator.CreateSprite(titleContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 420, 285);
            UIEventListener clickButtonListener = close_btn.GetEventLis(true, true);
            clickButtonListener.onClick += CloseWin;
        }

        /// <summary>
        /// Builds a comma-separated list of unit ids from the filled slots, in slot order, and
        /// sends it with key g6. For example, teamList ["3", "", "0", "", ""] with petList[3].id 12
        /// and petList[0].id 7 gives "12,7". With no filled slot it shows an alert instead and
        /// sends nothing.
        /// </summary>
        public void FinishJob(GameObject _go)
        {
            //编队
            string ids = string.Empty;
            for (int i = 0; i < teamList.Count; i++)
            {
                if (!string.Empty.Equals(teamList[i]))
                {
                    // Only the first id goes in without a leading comma.
                    if (ids.Equals(string.Empty))
                        ids += petList[int.Parse(teamList[i])].id;
                    else
                        ids += "," + petList[int.Parse(teamList[i])].id;
                }
            }
            if (ids.Equals(string.Empty))
            {
                UWinTool.ShowSubmitAlert(mWinDefense, Lang.inst().Get(2, 521), 100, null, null, 1);
            }
            else
            {
                RgNetwork.SendHttp(mRt, "action", "&key=g6&b=" + ids, 0);
            }
        }
        /// <summary>
        /// Plays the closing effect and, once it ends, removes this window and the background. With
        /// a world map open, it restores the light and shows the map again. During the guide at
        /// step seventeen nothing more happens; otherwise UpdateInitial runs.
        /// </summary>
        public void DataFinish()
        {
            UtilUI.SetWinNewEffect3(mWinDefense, () =>
            {
                mRt.RemoveWinDefense();
                mRt.RemoveUBg();
                //进入地图首次加载需判断是否有Guide
                if (mRt.uWorldMap != null)
                {
                    World.mLight.transform.localEulerAngles = new Vector3(0, 20f, 0);
                    mRt.uWorldMap.SetEffect(true);
                    mRt.uWorldMap.HidePanel(true);
                }
                else if (Cf.IS_GUIDE)
                {
                    if (Cf.GUIDE_STEP == Cf.GuideStep.Step_seventeen)
                    {
                    }
                    else
                    {
                        mRt.UpdateInitial();
                    }
                }
                else
                {
                    mRt.UpdateInitial();
                }
            });
        }
        /// <summary>
        /// Shows btn_1, which LoadFoot stored as the listener parameter, only while the finish
        /// button is held down.
        /// </summary>
        private void FightPress(GameObject _obj, bool _pressed)
        {
            RgSprite btn = (RgSprite)RgView.GetListener(_obj).parameter;
            if (btn != null)
            {
                if (!_pressed)
                {
                    btn.active = false;
                }
                else
                {
                    btn.active = true;
                }
            }
        }

        /// <summary>
        /// bg_5 takes the clicks, while btn_1 on top of it stays hidden until pressed; the text
        /// sprite sits above both.
        /// </summary>
        private void LoadFoot()
        {
            if (footContainer != null)
            {
                UtilG.Destory(footContainer);
            }
            footContainer = RgCreator.CreateContainer(mWinDefense, "footContainer", -6, 0, 10, 0);
            footContainer.SetPanel(false).depth = 5;
            footContainer.SetPanel(false).sortingOrder = 5;

            //完成按钮
            RgSprite bg_5 = RgCreator.CreateSprite(footContainer, "externalNGUI/Atlas/Base/Base", "bg_5", 389, -256);
            RgSprite btn_1 = RgCreator.CreateSprite(footContainer, "externalNGUI/Atlas/Base/Base", "btn_1", 389, -256, 2);
            btn_1.active = false;
            RgSprite sf_finishteam = RgCreator.CreateSprite(footContainer, "externalNGUI/Atlas/Text/Text", "buzhiwancheng", 389, -256, 3);
            UIEventListener fightBtnLis = bg_5.GetEventLis(false, true);
            fightBtnLis.onClick += FinishJob;
            // FightPress reads this parameter to know which sprite to toggle.
            fightBtnLis.parameter = btn_1;
            fightBtnLis.onPress += FightPress;
        }

        #endregion
        #region 获取布阵容
        /// <summary>
        /// Toggles a unit in or out of the team. The listener parameter is the unit's petList index
        /// as a string, set in GetTeamCard.
        /// </summary>
        public void ShowCard(GameObject _go)
        {
            string index = (string)RgView.GetListener(_go).parameter;
            int cIndex = teamList.IndexOf(index);
            bool isRepeat = false;
            List<RDUnit> tempU = new List<RDUnit>();
            foreach (var unit in fUnitDict)
            {
                tempU.Add(unit.Value.mRDUnit);
            }

            // Rejects a unit whose kindId matches another placed unit. The same unit is skipped by
            // the id check, so tapping a placed unit still removes it.
            for (int i = 0; i < tempU.Count; i++)
            {
                if (tempU[i].kindId == petList[int.Parse(index)].kindId && tempU[i].id != petList[int.Parse(index)].id)
                {

                    isRepeat = true;
                    break;
                }
            }
            if (isRepeat)
            {
                UWinTool.ShowSubmitAlert(this, Lang.inst().Get(2, 1148), 10);
                return;
            }
            // For a unit already placed, its preview is removed and its slot emptied in place.
            if (cIndex >= 0)
            {
                RemoveDunit(int.Parse(teamList[cIndex]), cIndex);
                teamList[cIndex] = string.Empty;
            }
            else
            {
                // Once all slots exist, the unit goes into the first empty one. For example,
                // teamList ["3", "", "0", "", ""] and tapping index 5 puts "5" into slot 1. When
                // all five slots are filled, only a log line results and the team is unchanged.
                if (teamList.Count >= teamCount)
                {
                    int lIndex = teamList.IndexOf(string.Empty);
                    if (lIndex >= 0)
                    {
                        teamList[lIndex] = index;
                        AddDunit(int.Parse(index), lIndex);
                    }
                    else
                    {
                            UtilG.Log("cIndex:" + lIndex);
                    }
                }
                else
                {
                    // Reached only while teamList is shorter than teamCount; the new slot is the
                    // last position.
                    teamList.Add(index);
                    AddDunit(int.Parse(index), teamList.Count - 1);
                }
            }
            // Both views are rebuilt so the selected frames and the slots reflect the new
            // teamList.
            LoadCardList();
            LoadTeam();
        }




        /// <summary>
        /// Disposes the preview and destroys the selection ring of the unit at petList[index]. If
        /// either is missing, that step is skipped.
        /// </summary>
        private void RemoveDunit(int index, int loc)
        {
            RDUnit unit = petList[index];
            if (fUnitDict.ContainsKey(unit.id))
            {
                EPreFightUnit preFtU = fUnitDict[unit.id];
                fUnitDict.Remove(unit.id);
                preFtU.Dispose();
            }
            GameObject circle;
            if (circleDict.TryGetValue(unit.id, out circle))
            {
                circleDict.Remove(unit.id);
                if (circle != null)
                {
                    GameObject.Destroy(circle);
                }
            }
        }
        /// <summary>
        /// Creates the preview and ring for petList[index] in slot loc. The x position is -340 +
        /// loc * 170, so slot 0 sits at -340 and slot 4 at 340. This matches the slot tap areas
        /// that LoadTeam lays out with the same formula.
        /// </summary>
        private void AddDunit(int index, int loc)
        {
            RDUnit unit = petList[index];
            EPreFightUnit preFtU = EPreFightUnit.Create(new Vector3(0, 175, 0), this, mWinDefense, unit, true, -340 + loc * 170, -150f, -250f, 1f, true, false, true);
            preFtU.SetIdleAnim();


            GameObject circle = Util3D.PlayParticleEffect(mWinDefense.tf, "Effect/Rg/Prefab/renwu_selected_effects", new Vector3(-340 + loc * 170, -165.7f, -600), -1, -1, true);
            UtilG.SetTreeLayer(circle.transform, "Layer_UI");
            // circleDict uses the indexer, but fUnitDict.Add throws if the id is already present.
            // A unit must therefore be removed before it is added again; ShowCard takes the
            // removal path for a placed unit.
            circleDict[unit.id] = circle;

            fUnitDict.Add(unit.id, preFtU);
        }
        #endregion
        #region 位置展示页面
        /// <summary>
        /// Builds one card in the unit strip: icon, level, stars and type badge. index is the
        /// unit's petList position and is matched against teamList to draw the selected frame.
        /// </summary>
        private RgContainer GetTeamCard(RDUnit unit, RgContainer parent, float x = 0, float y = 0, int depth = 1, int index = 0)
        {
            RgContainer mItem = RgCreator.CreateContainer(parent, "mItem", x, y, depth, 0);
            RgSprite bg = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "head_bg", 0, 0, 0);
            // Dragging a card scrolls the strip horizontally, so taps and drags share this sprite.
            bg.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Horizontal);
            bg.SetWH(93, 93);
            if (unit != null)
            {
                KeyValuePair<string, string> info = UtilItem.GetUnitIconInfo(unit);
                RgSprite im = RgCreator.CreateSprite(mItem, info.Value, info.Key, 0, 0, 1);
                im.SetWH(79, 79);
                RgSprite frame = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "head_frame", 0, 0, 4, UIWidget.Pivot.Center);
                // Material units get a lock and can't be selected. Clicking them plays an error
                // sound and shakes the card instead of calling ShowCard.
                if (unit.kindFunc == Cf.AtkOrDef.Material)
                {
                    RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "lock_1", 16f, -15f, 5, UIWidget.Pivot.Center);

                }
                else if (teamList.Contains(index + string.Empty))
                {
                    RgSprite frame_btn3 = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "frame_4", 0, 0, 6, UIWidget.Pivot.Center);
                    frame_btn3.SetWH(103, 103);
                }
                RgContainer star = UWinTool.GetUnitStar(unit, mItem, -27, 29);
                RgLabel lvLabel = RgCreator.CreateText(mItem, "NGUI/Font/num", string.Empty, 32, -22, 4, 20, UIWidget.Pivot.Right);
                lvLabel.Overflow = UILabel.Overflow.ResizeFreely;
                lvLabel.Text = unit.lv + string.Empty;
                lvLabel.SetOutline(255, 1, 1);

                string type = string.Empty;
                // The badge sprite name comes from the numeric kindFunc value; for example, value
                // 2 gives "pet_type_2".
                type = "pet_type_" + (int)unit.kindFunc;
                RgSprite type2 = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", type, 31, 27.5f, 12);
                type2.SetScale(0.9f);
            }

            UIEventListener txBtnLis = bg.GetEventLis(false, true);
            if (unit.kindFunc == Cf.AtkOrDef.Material)
            {
                txBtnLis.onClick += (go) =>
                {
                    Sound.instance.Play("internalSound/Sound/UIError");
                    UtilUI.SetShakeEffectWithAtten(mItem, 20, 30, 13, 16);
                };
            }
            else
            {
                // ShowCard parses this string back into the petList index.
                txBtnLis.parameter = index + string.Empty;
                txBtnLis.onClick += ShowCard;
            }
            return mItem;
        }
        /// <summary>
        /// Rebuilds the whole strip. The old mask's world position is read before the new mask
        /// replaces it and is then applied to the new mask, so the scroll position survives
        /// rebuilds.
        /// </summary>
        private void LoadCardList()
        {
            if (cardListContainer != null)
            {
                UtilG.Destory(cardListContainer);
            }
            if (cardMask!=null)
            {
                pos1 = cardMask.tf.position;
            }
            cardListContainer = RgCreator.CreateContainer(mWinDefense, "cardListContainer", 0, 0, 18);
            cardMask = UtilUI.CreateMask(cardListContainer, new Vector3(-76, -255, 0), new Vector4(0, 0, 755, 123), 5, 5, false);
            if (!pos1.Equals(Vector3.zero))
            {
                cardMask.tf.position = pos1;
            }
            // Cards are placed 90 apart starting at -335; for example, card 3 sits at -65.
            float fx = -335;
            for (int i = 0; i < petList.Count; i++)
            {
                RDUnit unit = petList[i];
                RgContainer item = GetTeamCard(unit, cardMask, fx + 90 * i, 0, 1, i);
            }
        }

        /// <summary>
        /// The parameter is a slot number. The slot is cleared only if it exists and holds a unit;
        /// tapping an empty slot just rebuilds both views.
        /// </summary>
        private void RemoveCard(GameObject _go)
        {
            string index = (string)RgView.GetListener(_go).parameter;
            int i = int.Parse(index);
            if (teamList.Count >= i + 1 && !string.Empty.Equals(teamList[i]))
            {
                RemoveDunit(int.Parse(teamList[i]), i);
                teamList[i] = string.Empty;
            }
            LoadCardList();
            LoadTeam();
        }
        private RgContainer GetTeamShowCard(RgContainer parent, int x, int y, int depth, int index, int show)
        {
            RgContainer mItem = RgCreator.CreateContainer(parent, "mItem", x, y, depth, 0);
            // A nearly transparent sprite (alpha 1 of 255), sized 195 by 255, serves as the tap
            // area over the slot's preview.
            RgSprite bg = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 95, 5, UIWidget.Pivot.Center, 0);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetColor(0x00000001);
            bg.SetWH(195, 255);
            UIEventListener e = bg.GetEventLis(false, false);
            e.parameter = index + string.Empty;
            e.onClick += RemoveCard;
            RgContainer tmItem = RgCreator.CreateContainer(mItem, "tmItem", 0, 0); ;
            tmItem.SetScale(0.9f);
            tmItem.tf.eulerAngles = new Vector3(75, 0, 0);
            // Slot 0 is the leader slot and gets the leader flag.
            if (index == 0)
            {
                RgSprite bg_16 = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "bg_16", 2.2f, -19.7f, 4, UIWidget.Pivot.Center, 0);
                bg_16.SetWH(100, 30);
                RgSprite skill_flag_leader = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "skill_flag_leader", 0, -18, 5, UIWidget.Pivot.Center, 0);
            }
            return mItem;
        }
        /// <summary>
        /// Rebuilds the slot row and the leader text. It reads teamList[0], so LoadData must
        /// already have padded teamList.
        /// </summary>
        private void LoadTeam()
        {
            if (teamContainer != null)
            {
                UtilG.Destory(teamContainer);
            }
            teamContainer = RgCreator.CreateContainer(mWinDefense, "teamContainer", 0, 0, 18, 0);
            teamContainer.SetPanel(false).depth = 5;
            teamContainer.SetPanel(false).sortingOrder = 5;
            leaderLabel = RgCreator.CreateText(teamContainer, string.Empty, -425, 220);
            leaderLabel.SetMaxWidth(800);
            leaderLabel.Text = Lang.inst().Get(2,522);
            leaderLabel.SetOutline(255,1,1);
            int showLeaderCardSkill = 0;
            // The description is shown only when slot 0 holds a unit with a leader skill above
            // level zero; otherwise the default text stays.
            if (!string.Empty.Equals(teamList[0]))
            {
                showLeaderCardSkill = 1;
                RDUnit unit = petList[int.Parse(teamList[0])];
                if (unit.leaderSkill != null && unit.leaderSkill.lv > 0)
                {
                    bool ca = true;
                    if (ca)
                    {
                        leaderLabel.Text = Lang.inst().Get(2,523)+ "：" + unit.leaderSkill.desc;
                    }
                    else
                    {
                        leaderLabel.Text = Lang.inst().Get(2, 522);
                    }
                }
            }

            float fx = 170;
            for (int i = 0; i < teamCount; i++)
            {
                if (i != 0)
                {
                    showLeaderCardSkill = 0;
                }
                // Slot i is placed at -340 + 170 * i, the same x that AddDunit uses for that
                // slot's preview.
                GetTeamShowCard(teamContainer, (int)-340 + (int)fx * i, -150, 1, i, showLeaderCardSkill);
            }
        }
        #endregion

        /// <summary>
        /// Fills petList and the starting team from the saved defence flags. Units flagged defence
        /// go through UWinTool.SortDefenceUnit, and only the first teamCount are kept. Their
        /// petList indexes fill slots 0 upward, each gets a preview, and the remaining slots are
        /// padded with empty strings. Without trial data, petList stays empty and all slots start
        /// empty.
        /// </summary>
        private void LoadData()
        {
            //试炼列表
            if (Dt.inst.dPetTest != null && Dt.inst.dPetTest.unitList != null)
            {
                petList = UWinTool.SortUnit(Dt.inst.dPetTest.unitList);
            }
            List<RDUnit> defUnit = new List<RDUnit>(); //已布阵的出战精灵
            for (int i = 0; i < petList.Count; i++)
            {
                RDUnit unit = petList[i];
                if (unit.defence)
                {
                    defUnit.Add(unit);
                }
            }
            UWinTool.SortDefenceUnit(defUnit);

            for (int i = 0; i < defUnit.Count; i++)
            {
                if (i >= teamCount)
                    break;
                else
                {
                    // IndexOf finds the unit because defUnit holds the same objects taken from
                    // petList.
                    int index = petList.IndexOf(defUnit[i]);
                    teamList.Add(index + string.Empty);
                }
            }
            for (int i = 0; i < teamList.Count; i++)
            {
                AddDunit(int.Parse(teamList[i]), i);
            }
            while (teamList.Count < teamCount)
            {
                teamList.Add(string.Empty);
            }
        }
        /// <summary>
        /// mRt is set before AddStatic runs. The opening effect plays only if the container was
        /// built.
        /// </summary>
        public override void Init(UMain _uMain)
        {
            mRt = _uMain;
            AddStatic();

            if (mWinDefense != null && mWinDefense.tf != null)
            {
                UtilUI.SetWinNewEffect2(mWinDefense);
            }
        }
        /// <summary>
        /// LoadData must run after mWinDefense exists, because AddDunit places previews under it.
        /// It must also run before LoadTeam, which reads teamList[0].
        /// </summary>
        private void AddStatic()
        {
            UtilUI.CreateColorCoverLayer(this);
            mWinDefense = RgCreator.CreateContainer(this, "mWinDefense", 0, 0);
            LoadData();
            LoadBG();
            LoadTitle();
            LoadFoot();
            LoadCardList();
            LoadTeam();
        }
        /// <summary>
        /// After the closing effect, base.CloseWin runs first. While guide step seventeen is still
        /// pending, an alert is shown and the method returns without removing the window and
        /// background or restoring the light and map.
        /// </summary>
        public override void CloseWin(GameObject _go)
        {
            UtilUI.SetWinNewEffect3(mWinDefense, () =>
            {
                base.CloseWin(_go);
                if (Cf.IS_GUIDE && Cf.IsHaveGuide(Cf.GuideStep.Step_seventeen))//布防引导没有通过
                {
                    UWinTool.ShowSubmitAlert(this, Lang.inst().Get(2, 524), 100, null, null, 1, true);
                    return;
                }
                mRt.RemoveWinDefense();
                mRt.RemoveUBg();
                World.mLight.transform.localEulerAngles = new Vector3(0, 20f, 0);
                if (mRt.uWorldMap != null)
                {
                    mRt.uWorldMap.SetEffect(true);
                    mRt.uWorldMap.HidePanel(true);
                }
                else
                {
                    mRt.UpdateInitial();
                }
            });

        }

    }
}
