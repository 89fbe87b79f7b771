/*
 * Builds a window with two panes. The left pane lists the cities from the first entry of
 * Dt.inst.dMapTest.cityList. The right pane lists the levels of the selected city, each with a
 * boss portrait, a state badge and a fight button. AddStatic builds the static frame, then fills
 * both panes from UtilValueClass.tCity. After that, city clicks go through SelectClick to
 * ShowCity, which rebuilds the level pane row by row on short delays. mThisCity is the selection
 * shared by the fight button, the drop popup and the award box, and FightClick writes it back to
 * UtilValueClass.tCity before handing over to the team window.
 */
using System.Collections.Generic;
using UnityEngine;

using System;

namespace com.rg.VeldeTor
{
    public partial class UWinUnderCity : UWin
    {
        /// <summary>
        /// Root UI object; it opens and removes the sibling windows and sends network requests.
        /// </summary>
        public UMain mRt;
        /// <summary>
        /// Root container of the whole window, with its own panel at depth 3. The open and close
        /// effects run on it, and the drop popup and prompts attach to it.
        /// </summary>
        public RgContainer mWinUnderCity;
        /// <summary>
        /// Maps each level to its row container on the right pane. FightPress looks rows up here to
        /// place the pressed highlight, so an entry must exist before its row's fight button can be
        /// pressed.
        /// </summary>
        Dictionary<RDMap.Levels, RgContainer> mItemCont = new Dictionary<RDMap.Levels, RgContainer>();
        /// <summary>
        /// Allows the first-level "ready" shortcut only once per rebuild of the level pane.
        /// UpdateCityCont sets it to true, and the first delayed row callback for a city with zero
        /// progress clears it.
        /// </summary>
        bool mPlayed = true;
        /// <summary>
        /// Parent for both scrolling masks and the welcome text, offset 18 units down inside the
        /// window.
        /// </summary>
        RgContainer mDragContainer;
        /// <summary>
        /// Scrolling mask that holds the level rows. It is replaced on every UpdateCityCont.
        /// </summary>
        RgContainer mCityMask;
        /// <summary>
        /// Scrolling mask that holds the city rows on the left pane.
        /// </summary>
        RgContainer mSelectCity = null;
        /// <summary>
        /// City id mapped to the row container built for it. ShowCity uses it to place the
        /// highlight frame, and its first entry is the fallback when the requested city has no row.
        /// </summary>
        Dictionary<int, RgContainer> mRegionDic = new Dictionary<int, RgContainer>();
        /// <summary>
        /// Highlight frame drawn on the selected city row. Only one exists at a time.
        /// </summary>
        RgSprite mLightCity;
        RgLabel mWelcomeCity;
        /// <summary>
        /// Currently selected city, read when this instance is constructed. CreateCityRegion
        /// replaces it with the first listed city when its id is 0 or 1, and SelectClick replaces
        /// it on a click.
        /// </summary>
        RDMap.City mThisCity = UtilValueClass.tCity;
        /// <summary>
        /// Pressed-state sprite on a level's fight button, destroyed on release.
        /// </summary>
        RgSprite mLightFight;
        /// <summary>
        /// Drop information popup; null when closed.
        /// </summary>
        RgContainer mDiaoluo;
        RgContainer mAwardBoxCont;
        /// <summary>
        /// Reset to 1 on every fifth level row and incremented once per row.
        /// </summary>
        int mCounter;
        /// <summary>
        /// Boss voice clip started from a portrait click. It is disposed before a new one starts,
        /// so clips never overlap.
        /// </summary>
        ESound mBossSound;

        public UWinUnderCity()
        {
        }

        /// <summary>
        /// Builds the window, then advances the tutorial only when the guide is active, step
        /// nineteen is both available and current, and its sub-index is 3. Finally it plays the
        /// opening effect if the root container has a transform.
        /// </summary>
        public override void Init(UMain _uMain)
        {
            base.Init(_uMain);
            mRt = _uMain;
            AddStatic();
            if (Cf.IS_GUIDE && Cf.IsHaveGuide(Cf.GuideStep.Step_nineteen) && Cf.GUIDE_STEP == Cf.GuideStep.Step_nineteen && Cf.GUIDE_STEP_IDX == 3)
            {
                UI.instance.uMain.UpdateGuide();
            }
            if (mWinUnderCity != null && mWinUnderCity.tf != null) {
                UtilUI.SetWinNewEffect2(mWinUnderCity);
            }
        }

        /// <summary>
        /// Builds the fixed frame and then the dynamic content. Before that, it turns off the world
        /// map's effect, which CloseWin turns back on.
        /// </summary>
        private void AddStatic()
        {
            if (mRt.uWorldMap != null)
            {
                mRt.uWorldMap.SetEffect(false);
            }
            // The panel's depth and sorting order of 3 keep this window drawn above the layers
            // beneath it. The cover layer added after it sits directly under the window's content.
            mWinUnderCity = RgCreator.CreateContainer(this, "mWinUnderCity", 0f, 0f);
            mWinUnderCity.SetPanel(false).depth = 3;
            mWinUnderCity.SetPanel(false).sortingOrder = 3;
            UtilUI.CreateCoverLayer(this, 0xffffff01);

            //总背景
            RgTexture bgtexture = RgCreator.CreateTexture(mWinUnderCity, "internalNGUI/Textures/panel_0", "panel_0", 0, -5f);
            bgtexture.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53, 35, 53, 125));
            bgtexture.SetWH(950, 627);
            // Requesting the collider makes the background absorb clicks, so they do not fall
            // through to the map behind it.
            bgtexture.GetCollider();

            //说明背景
            RgCreator.CreateSprite(mWinUnderCity, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 293, 1);
            //欢迎使者
            RgCreator.CreateSprite(mWinUnderCity, "externalNGUI/Atlas/Text/Text", "huanzhiyuan", 0f, 296f, 2);
            //关闭按钮
            RgSprite close = RgCreator.CreateSprite(mWinUnderCity, "externalNGUI/Atlas/Base/Base", "close_btn", 417, 288, 1, UIWidget.Pivot.Center);
            // Close button. CloseWin plays the close effect before tearing anything down.
            UIEventListener closeLis = close.GetEventLis(true, true);
            closeLis.onClick += CloseWin;
            //掉落
            RgSprite diaoluo = RgCreator.CreateSprite(mWinUnderCity, "externalNGUI/Atlas/Base/Base", "panel_bg_4", 300, 247, 3);
            diaoluo.SetStyle(UIBasicSprite.Type.Sliced);
            diaoluo.SetWH(148, 42);
            RgSprite diaoluo1 = RgCreator.CreateSprite(mWinUnderCity, "externalNGUI/Atlas/Text/Text", "diaoluoxinxi_1", 300, 247, 6);
            UIEventListener diaoluoLis = diaoluo.GetEventLis();
            diaoluoLis.onClick += DropMes;

            RgSprite bg = RgCreator.CreateSprite(mWinUnderCity, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, -33, 1);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(908, 500);
            RgSprite bg1 = RgCreator.CreateSprite(mWinUnderCity, "externalNGUI/Atlas/Base/Base", "panel_box_2", 162, -33, 2);
            bg1.SetStyle(UIBasicSprite.Type.Sliced);
            bg1.SetWH(564, 480);
            
            // Both panes and the welcome label are children of this container, so removing it
            // clears all dynamic content.
            mDragContainer = RgCreator.CreateContainer(mWinUnderCity, "mDragContainer", 0f, -18f);

            UtilG.Log("UtilValueClass.tCity = " + UtilValueClass.GetCityValue().vCity.id + ", =====" + UtilValueClass.tCity.id + ", mThisCity = " + mThisCity.id);
            // The order matters here. The city rows must exist before ShowCity, because ShowCity
            // looks up mRegionDic to place the highlight. Building the rows can also replace
            // mThisCity, and the award box reads it afterwards.
            UpdateCityMenu(UtilValueClass.tCity);
            ShowCity(UtilValueClass.tCity);
            AddAwardBox();
        }

        /// <summary>
        /// Rebuilds the whole left pane. It destroys the old mask, clears mRegionDic and creates
        /// one row per city in the dictionary's enumeration order, with the row index driving the
        /// vertical position.
        /// </summary>
        private void UpdateCityMenu(RDMap.City _city)
        {
            mSelectCity = UtilG.Destory(mSelectCity);
            mSelectCity = UtilUI.CreateMask(mDragContainer, new Vector3(-288f, -45f), new Vector4(0, 33, 360, 465), 4, 4, false);

            // The city list always comes from the first entry of cityList.
            Dictionary<int, RDMap.City> ServerDataList = Dt.inst.dMapTest.cityList[0].cityDic;
            int num = 0;
            mRegionDic.Clear();
            foreach (var i in ServerDataList.Keys)
            {
                // A row gets _city as its click-city argument only when the ids match. Every other
                // row, and every row when _city is null, gets null.
                int j = num;
                var k = i;
                if (_city != null)
                {
                    if (ServerDataList[k].id == _city.id)
                    {
                        CreateCityRegion(j, ServerDataList[k], _city);
                    }
                    else
                    {
                        CreateCityRegion(j, ServerDataList[k], null);
                    }
                } else
                {
                    CreateCityRegion(j, ServerDataList[k], null);
                }                
                num++;
            }
        }

        /// <summary>
        /// Selects a city in the UI. It rebuilds the level pane, draws the highlight frame on the
        /// city's row and rewrites the welcome line. If the city has no row, it uses the first row
        /// in mRegionDic instead; when the dictionary is empty, nothing beyond destroying the old
        /// highlight happens. The _city argument must not be null, because its id is read first.
        /// </summary>
        public void ShowCity(RDMap.City _city)
        {
            mLightCity = UtilG.Destory(mLightCity);
            if (mRegionDic.ContainsKey(_city.id))
            {
                UpdateCityCont(RDMap.GetCityById(_city.id));
                mLightCity = RgCreator.CreateSprite(mRegionDic[_city.id], "externalNGUI/Atlas/Base/Base", "frame_15", 21f, 3f, 5);
                mWelcomeCity = UtilG.Destory(mWelcomeCity);
                // The welcome text is a Lang string, then the city name, then a full-width period,
                // left-aligned at the top left of the drag container.
                mWelcomeCity = RgCreator.CreateText(mDragContainer, Lang.inst().Get(2, 231) + RDMap.GetCityById(_city.id).name + "。", -439, 263, 1, 20, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
                mWelcomeCity.SpacingX = 1;
            } else
            {
                // The loop breaks after one pass, so it only takes the first entry the dictionary
                // yields.
                foreach (var i in mRegionDic) {
                    UpdateCityCont(RDMap.GetCityById(i.Key));
                    mLightCity = RgCreator.CreateSprite(mRegionDic[i.Key], "externalNGUI/Atlas/Base/Base", "frame_15", 21f, 3f, 5);
                    mWelcomeCity = UtilG.Destory(mWelcomeCity);
                    mWelcomeCity = RgCreator.CreateText(mDragContainer, Lang.inst().Get(2, 231) + RDMap.GetCityById(i.Key).name + "。", -439, 263, 1, 20, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
                    mWelcomeCity.SpacingX = 1;
                    break;
                }
            }
        }

        /// <summary>
        /// Click handler for an open city icon. The city comes from the listener parameter that
        /// CreateCityRegion set. Clicking the city that is already selected does nothing; any other
        /// city becomes mThisCity, is shown, and gets its award box rebuilt.
        /// </summary>
        private void SelectClick(GameObject _obj)
        {
            RDMap.City clickCity = (RDMap.City)RgView.GetListener(_obj).parameter;
            if (mThisCity.id == clickCity.id) return;
            mThisCity = (RDMap.City)RgView.GetListener(_obj).parameter;
            ShowCity(clickCity);
            AddAwardBox();
        }
        /// <summary>
        /// Builds one city row in the left pane at y = 200 − i·110, so i = 0 sits at 200 and i = 2
        /// at −20. The row holds a countdown label, a description, an open-level text, an icon, the
        /// name and an optional timer flag. It registers the row in mRegionDic the first time each
        /// city id appears.
        /// </summary>
        private void CreateCityRegion(int i, RDMap.City _city, RDMap.City _clickCity = null)
        {
            KeyValuePair<string, string> iconAssetId = UtilItem.GetCityHeadInfo(_city.id);
            // While the selection is still an id of 0 or 1, the first listed city takes its place
            // as mThisCity.
            if (i == 0)
            {
                if (mThisCity.id == 0 || mThisCity.id == 1)
                {
                    mThisCity = _city;
                }
            }

            RgContainer c = RgCreator.CreateContainer(mSelectCity, "mCityItem", -17f, 200 + (-i) * 110, 3);
            RgLabel time = RgCreator.CreateText(c, "", 160f, 30f, 7, 18, UIWidget.Pivot.Right, 0f, 0xfaecbbff);
            RgLabel breif = RgCreator.CreateText(c, "" + _city.desc, 160f, -23f, 7, 15, UIWidget.Pivot.Right, 0f, 0xfaecbbff);
            breif.SetColor(0xfa8700ff);
            RgLabel describe=RgCreator.CreateText(c, GetOpenText(_city.d), -125f, 30f, 7, 18, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
            describe.SpacingY = 4;
            describe.SetMaxWidth(170);
            RgSprite icon = null;
            // A city with o == 1 gets the colored icon. Any other value loads the same sprite name
            // with "_gray" appended, and no click handler is attached.
            if (_city.o == 1)
            {
                icon = RgCreator.CreateSprite(c, iconAssetId.Value, iconAssetId.Key, 20f, 3f, 3);
            } else
            {
                icon = RgCreator.CreateSprite(c, iconAssetId.Value, iconAssetId.Key + "_gray", 20f, 3f, 3);
            }            
            RgLabel name = RgCreator.CreateText(c, RDMap.GetCityById(_city.id).name, 160f, 0f, 9, 22, UIWidget.Pivot.Right, 0f, 0xfaecbbff);
            name.SetColor(0xf8e1bfff);
            name.SetOutline(0x41322dff, 1, 1);
            // Forwards drags on the icon to the left pane's scroll view, so rows can be scrolled
            // by dragging anywhere on them.
            icon.SetDragScroll(mSelectCity.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);

            if (_city.o == 1)
            {
                UIEventListener listener = icon.GetEventLis();
                listener.parameter = _city;
                listener.onClick += SelectClick;
            }

            // A positive t starts a countdown on the time label and raises the name to make room
            // for the flag. When the countdown ends, the handler sends a "map" HTTP request.
            if (_city.t > 0)
            {
                name.Y = 7;
                RgSprite countbg= RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", "flag_8", 70f, 32f, 6);
                countbg.SetScale(0.6f);
                UtilUI.CountDown(c, _city.t, time, delegate
                {
                    RgNetwork.SendHttp(mRt, "map");
                });
            }

            // Duplicate city ids keep the first row, so ShowCity highlights that row.
            if (!mRegionDic.ContainsKey(_city.id))
            {
                mRegionDic.Add(_city.id, c);
            }
        }
        /// <summary>
        /// 地图开启怪物等级描述
        /// </summary>
        /// <param name="_str"></param>
        /// <returns></returns>
        string GetOpenText(string _str)
        {
            // An empty or null input gives a single fixed Lang text. Otherwise the comma-separated
            // codes are mapped through GetStr, joined with a full-width comma and followed by a
            // closing Lang text. For example, "0,2" becomes Get(239) + "，" + Get(2393) +
            // Get(2391).
            if (string.IsNullOrEmpty(_str)) return Lang.inst().Get(2, 282);
            string str = string.Empty;
            string[] tArr = _str.Split(',');
            if (tArr.Length > 0)
            {
                for(int i = 0; i < tArr.Length; i++)
                {
                    if (i == 0)
                    {
                        // The first item starts the string, and each later item is prefixed with
                        // the separator, so no leading separator appears.
                        str = GetStr(tArr[i]);
                    } else
                    {
                        str += "，" + GetStr(tArr[i]);
                    }
                }
            }
            str += Lang.inst().Get(2, 2391);
            return str;
        }
        /// <summary>
        /// 地图开启怪物等级描述
        /// </summary>
        /// <param name="_str"></param>
        /// <returns></returns>
        string GetStr(string _str)
        {
            // Maps the single-character codes "0" to "7" to Lang entries in group 2. Any other
            // code, including codes with spaces around them, gives an empty string, which still
            // takes its slot in GetOpenText's list.
            string str = string.Empty;
            switch (_str)
            {
                case "0":
                    str = Lang.inst().Get(2, 239);
                    break;
                case "1":
                    str = Lang.inst().Get(2, 2392);
                    break;
                case "2":
                    str = Lang.inst().Get(2, 2393);
                    break;
                case "3":
                    str = Lang.inst().Get(2, 2394);
                    break;
                case "4":
                    str = Lang.inst().Get(2, 2395);
                    break;
                case "5":
                    str = Lang.inst().Get(2, 2396);
                    break;
                case "6":
                    str = Lang.inst().Get(2, 2397);
                    break;
                case "7":
                    str = Lang.inst().Get(2, 2398);
                    break;
            }
            return str;
        }

        /// <summary>
        /// Destroys the level pane's mask together with its parent, the object whose transform the
        /// rows use as their scroll target. It then stores what UtilG.Destory returns in mCityMask.
        /// </summary>
        private void RemoveCityMask()
        {
            if (mCityMask != null && mCityMask.parent != null)
                UtilG.Destory(mCityMask.parent);
            mCityMask = UtilG.Destory(mCityMask);
        }

        /// <summary>
        /// Rebuilds the level pane for one city. Each level id gets its own delayed callback at
        /// 0.03·(i+1) seconds, so the 1st row waits 0.03 s and the 5th waits 0.15 s. The callback
        /// works out the row's state and calls CreateCityItem.
        /// </summary>
        private void UpdateCityCont(RDMap.City _city)
        {
            // Resetting the flag here lets the zero-progress shortcut below fire once for this
            // rebuild.
            mPlayed = true;
            RemoveCityMask();
            mCityMask = UtilUI.CreateMask(mDragContainer, new Vector3(161, -47), new Vector4(0f, 33, 570, 460), 4, 4, true);
            RDMap map = Dt.inst.dMapTest.cityList[0];
            Dictionary<int, RDMap.City> ServerDataList = map.cityDic;
            for (int i = 0; i < _city.levelsIDList.Count; i++)
            {
                // The index and level id are passed through the params array instead of being
                // captured. A captured for-loop variable would be shared by all the callbacks, and
                // every callback would see its final value.
                mCityMask.RegisterDelay(delegate (object[] _params)
                {
                    int index = (int)_params[0];
                    int levelsid = (int)_params[1];
                    RDMap.Levels level = null;

                    int state = 0;                          //0开启，1通关，2轻装挑战，3未开启
                    if (ServerDataList.ContainsKey(_city.id))
                    {
                        // With progress 0, the first callback to run becomes ready and clears
                        // mPlayed. The rest then fall through to the comparisons below. For
                        // progress 5 and level ids 4, 5, 6 and 7, the states come out as 1, 1, 2
                        // and 3.
                        if (ServerDataList[_city.id].progress == 0 && mPlayed)
                        {
                            state = 2;
                            mPlayed = false;
                        }
                        else if (levelsid <= ServerDataList[_city.id].progress)
                        {
                            state = 1;
                        }
                        else if (levelsid == ServerDataList[_city.id].progress + 1)
                        {
                            state = 2;
                        }
                        else
                        {
                            state = 3;
                        }
                    }
                    else
                    {
                        //第一关开启且角色等级足够
                        if (index == 0 && _city.needLv <= Dt.inst.dCub.l)
                        {
                            state = 2;
                        }
                        else
                        {
                            state = 3;
                        }
                    }

                    level = RDMap.GetLevelById(levelsid);
                    // An unknown level id logs a warning and skips the row. The rows after it keep
                    // their own index-based positions, so a gap is left.
                    if (level == null)
                    {
                        UtilG.LogWarning("此关卡数据有误 levelsId = " + levelsid);
                    }
                    else
                    {
                        CreateCityItem(_city, level, index, state);
                    }

                }, (0.03f * (i + 1)), new object[] { i, _city.levelsIDList[i] });
            }
        }

        /// <summary>
        /// Builds one level row at y = 206 − i·114. It chooses a boss portrait, shows stars, the
        /// boss level and the name, an optional treasure chest, and a badge and fight button that
        /// depend on state (1 cleared, 2 ready, 3 locked). The fight button's behavior depends on
        /// fightNum and on whether the level is in the city's PK list.
        /// </summary>
        private void CreateCityItem(RDMap.City _city, RDMap.Levels _level, int i, int state)
        {
            // Removing a stale entry first keeps the Add further down from throwing on a duplicate
            // key when the pane is rebuilt for the same level.
            if (mItemCont.ContainsKey(_level))
            {
                mItemCont.Remove(_level);
            }

            //获得这个关卡的Boss
            int teamNum = _level.monsterIDList[_level.monsterIDList.Count - 1];
            // The boss is the middle unit of the last team in the level. A list of 3 gives index 1
            // and a list of 4 gives index 2, so both lists must be non-empty.
            LSTeam bossTeam = RDUnit.GetTeamUnitByTeamId(teamNum);
            RDUnit BossUnit = bossTeam.monsterList[bossTeam.monsterList.Count / 2];

            //背景条
            RgContainer c = RgCreator.CreateContainer(mCityMask, "mCityItem", 0f, 206 + (-i) * 114, 0);
            RgSprite sBg = RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0f, 0, UIWidget.Pivot.Center);
            sBg.SetStyle(UIBasicSprite.Type.Sliced);
            sBg.SetWH(536, 104);
            sBg.SetDragScroll(mCityMask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);

            //boss头像
            if (i % 5 == 0)
                mCounter = 1;

            int mstatus = 0;
            // Picks the portrait variant. Cities with id 2 or lower use the element value, plus 5
            // for bosses with more than 5 stars; element 2 with 6 stars gives 7. City 3 always
            // uses 9, and cities above 3 use the element value.
            if (_city.id <= 2)
            {
                if (BossUnit.star > 5)
                {
                    mstatus = (int)BossUnit.element + 5;
                }
                else
                {
                    mstatus = (int)BossUnit.element;
                }
            }
            else if (_city.id == 3)
            {
                mstatus = 9;
            } else if (_city.id > 3)
            {
                mstatus = (int)BossUnit.element;
            }

            KeyValuePair<string, string> iconAssetId = UtilItem.GetCityHeadInfo(_city.id, mstatus);            
            RgSprite header = RgCreator.CreateSprite(c, iconAssetId.Value, iconAssetId.Key, -155, 0, 2, UIWidget.Pivot.Center);
            header.SetDragScroll(mCityMask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
            UIEventListener bossHeaderLis = header.GetEventLis(false, true);
            bossHeaderLis.parameter = BossUnit;
            // Clicking the portrait plays the boss unit's "_01" voice clip from its model folder,
            // stopping any clip that is still playing.
            bossHeaderLis.onClick += delegate (GameObject _go)
            {
                RDUnit famen = (RDUnit)RgView.GetListener(_go).parameter;
                if (mBossSound != null) mBossSound.Dispose();
                mBossSound = Sound.instance.Play("externalSound/UnitSound/" + famen.model.modelName + "_01");
            };
            mCounter += 1;

            //描边
            bool bIsPkMap = false;
            // The level counts as a PK level when its id appears in the city's PK level list. A
            // null or empty list means it does not.
            if (_city.pkLevelsIDList != null && _city.pkLevelsIDList.Count > 0)
            {
                for (int pkNum = 0; pkNum < _city.pkLevelsIDList.Count; pkNum++)
                {
                    if (_city.pkLevelsIDList[pkNum] == _level.id)
                    {
                        bIsPkMap = true;
                        break;
                    }
                }
            }

            mItemCont.Add(_level, c);
            //敌人星级 等级
            for (int j = 0; j < BossUnit.star; j++)
            {
                RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", "star_1", -249 + j * 10, 37, 3);
            }
            RgLabel sLv = RgCreator.CreateText(c, "NGUI/Font/num", "" + BossUnit.lv, -116, -36, 3, 22, UIWidget.Pivot.Right, 0, 0xfaecbbff);
            sLv.SetOutline(0x80796cff, 1, 1);

            //敌人名字
            RgLabel bossName = RgCreator.CreateText(c, _level.name, 160f, 32f, 3, 23, UIWidget.Pivot.Right, 0f, 0xfaecbbff);
            bossName.SpacingX = 3;
            bossName.SetShadow(Color.black,1,1);
            RgSprite levelbg = RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", "bg_4", 214, 0, 3);
            // The city's f field must parse as an integer, or int.Parse throws. A value of 2
            // selects the open chest and any other value the closed chest.
            int status = int.Parse(_city.f);
            int levelTid = _level.id;
            int levelTid2 = levelTid % 10;
            int cityTid = levelTid / 100000;

            // After this loop, levelTid2 holds the last id in levelsIDList, so the chest appears
            // only on the city's final level.
            for (int j = 0; j < _city.levelsIDList.Count; j++)
            {
                levelTid2 = _city.levelsIDList[j];
            }
            //判断当前是否为宝箱关
            if (levelTid2 == levelTid)
            {
                if (status == 2)
                {
                    RgTexture boxStatus = RgCreator.CreateTexture(c, "externalNGUI/Textures/baoxiang_open", "baoxiang_open", -48, -52, 5, UIWidget.Pivot.Bottom);
                    boxStatus.SetScale(0.65f);
                    boxStatus.GetEventLis().onClick += delegate (GameObject _obj)
                    {
                        UWinTool.ShowTextPrompt(mWinUnderCity, Lang.inst().Get(2, 481), 10);
                    };
                }
                else
                {
                    RgTexture boxStatus = RgCreator.CreateTexture(c, "externalNGUI/Textures/baoxiang_close", "baoxiang_close", -48, -52, 5, UIWidget.Pivot.Bottom);
                    boxStatus.SetScale(0.65f);
                    boxStatus.GetEventLis().onClick += delegate (GameObject _obj)
                    {
                        UWinTool.ShowTextPrompt(mWinUnderCity, Lang.inst().Get(2, 482), 10);
                    };
                }
            }

            // States below 3 get a fight button. sillend is false only when fightNum is exactly 0,
            // which shows a red count and makes the button show a prompt instead of fighting. A
            // negative fightNum hides the count but still allows the fight.
            if (state < 3)
            {
                bool sillend = true;
                if (_level.fightNum > 0)
                {
                    sillend = true;
                    RgLabel melvelCont = RgCreator.CreateText(c, Lang.inst().Get(2, 238) + "[00ff00]" + _level.fightNum + "[-]", 160, -34, 3, 20, UIWidget.Pivot.Right, 0, 0xfaecbbff);
                    melvelCont.SetColor(Color.white);
                    melvelCont.CancelOutline();
                }
                else if (_level.fightNum == 0)
                {
                    sillend = false;
                    RgLabel melvelCont = RgCreator.CreateText(c, Lang.inst().Get(2, 238) + "[ff0000]" + _level.fightNum + "[-]", 160, -34, 3, 20, UIWidget.Pivot.Right, 0, 0xfaecbbff);
                    melvelCont.SetColor(Color.white);
                    melvelCont.CancelOutline();
                }
                else if (_level.fightNum < 0)
                {
                    sillend = true;
                }                

                //0开启，1通关，2轻装挑战，3未开启
                if (state == 1)
                {
                    RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", "cleared_1", 160, 0, 3, UIWidget.Pivot.Right);
                    if (bIsPkMap)
                    {
                        RgSprite bg = RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 5);
                        bg.SetWH(536, 104);
                        bg.SetColor(95);
                        RgCreator.CreateSprite(c, "externalNGUI/Atlas/Text/Text", "wancheng_2", 214, 0, 4);
                    }
                    else
                    {
                        if (sillend == false)
                        {
                            RgSprite bg = RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 5);
                            bg.SetWH(536, 104);
                            bg.SetColor(95);
                        }
                        RgSprite gem = RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2003), 199, 16, 4);
                        gem.SetWHScale(0.65f);
                        RgCreator.CreateText(c, "NGUI/Font/num", _level.power + "", 230, 16, 4, 28);
                        RgCreator.CreateSprite(c, "externalNGUI/Atlas/Text/Text", "zhandou", 215, -20, 4);
                    }
                }
                else if (state == 2)
                {
                    RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", "ready_1", 160, 0, 3, UIWidget.Pivot.Right);
                    if (bIsPkMap)
                    {
                        RgSprite bg = RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 5);
                        bg.SetWH(536, 104);
                        bg.SetColor(95);
                        RgCreator.CreateSprite(c, "externalNGUI/Atlas/Text/Text", "wancheng_2", 214, 0, 4);
                    }
                    else
                    {
                        if (sillend == false)
                        {
                            RgSprite bg = RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 5);
                            bg.SetWH(536, 104);
                            bg.SetColor(95);
                        }
                        RgSprite gem = RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2003), 199, 16, 4);
                        gem.SetWHScale(0.65f);
                        RgCreator.CreateText(c, "NGUI/Font/num", _level.power + "", 230, 16, 4, 28);
                        RgCreator.CreateSprite(c, "externalNGUI/Atlas/Text/Text", "zhandou", 215, -20, 4);
                    }
                }

                //战斗按钮事件
                if (bIsPkMap == false)
                {
                    UIEventListener bgLis = levelbg.GetEventLis(false, true);
                    bgLis.parameter = _level;
                    bgLis.onPress += FightPress;
                    if (sillend)
                    {
                        bgLis.onClick += FightClick;
                    }
                    else
                    {
                        bgLis.onClick = (UnityEngine.GameObject _obj) =>
                        {
                            UWinTool.ShowTextPrompt(this, Lang.inst().Get(2, 53), 10);
                        };
                    }
                }
                else
                {
                    // PK levels never start a fight from here; clicking shows prompt 232.
                    UIEventListener bgLis = levelbg.GetEventLis(false, true);
                    bgLis.onClick += (UnityEngine.GameObject _obj) =>
                    {
                        UWinTool.ShowTextPrompt(this, Lang.inst().Get(2, 232), 10);
                    };
                }
            }
            else
            {
                //未开启
                RgSprite bg = RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 5);
                bg.SetWH(536, 104);
                bg.SetColor(95);
                RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", "lock_1", 214, 0, 4);
                RgCreator.CreateSprite(c, "externalNGUI/Atlas/Base/Base", "lock_ed", 160, 0, 3, UIWidget.Pivot.Right);
            }
        }

        /// <summary>
        /// Press highlight for a fight button. On press it replaces any previous highlight with a
        /// "btn_2" sprite in the level's row from mItemCont; on release it only destroys the
        /// highlight.
        /// </summary>
        private void FightPress(GameObject _obj, bool _pressed)
        {
            RDMap.Levels item = (RDMap.Levels)RgView.GetListener(_obj).parameter;

            if (!_pressed)
            {
                mLightFight = UtilG.Destory(mLightFight);
            }
            else
            {
                mLightFight = UtilG.Destory(mLightFight);
                mLightFight = RgCreator.CreateSprite(mItemCont[item], "externalNGUI/Atlas/Base/Base", "btn_2", 214, 0, 3);
            }

        }

        /// <summary>
        /// Starts a fight after the close effect. The level comes from the listener parameter, and
        /// mThisCity becomes the global city. The clean-out flag is cleared, and the team window
        /// opens in City mode.
        /// </summary>
        private void FightClick(GameObject _obj)
        {
            UtilUI.SetWinNewEffect3(mWinUnderCity, delegate
            {
                RDMap.Levels item = (RDMap.Levels)RgView.GetListener(_obj).parameter;

                UtilValueClass.tLevel = item;
                UtilValueClass.tCity = mThisCity;

                Cf.IS_CLEANOUTFIVE = false;
                UtilG.Log("UtilValueClass.tCity = " + UtilValueClass.tCity.id);
                mRt.UpdateWinTeam();
                mRt.uWinTeam.SetLevel(UtilValueClass.ValueEnum.City);
            });
        }

        /// <summary>
        /// Opens the drop popup for mThisCity, replacing any open one. Sections in dropList are
        /// separated by '#' and entries by ';'. An entry "X,T" or "X{N,T" becomes SetOneDropMes
        /// with type T, id X and count N. A list with no '#' shows only the fixed header and gem
        /// entry.
        /// </summary>
        private void DropMes(GameObject _go)
        {
            string dropStr = string.Empty;
            dropStr = mThisCity.dropList;

            mDiaoluo = UtilG.Destory(mDiaoluo);
            mDiaoluo = RgCreator.CreateContainer(mWinUnderCity, "DiaoluoCont", 6f, 0f, 0);
            mDiaoluo.GetCollider();
            // Depth 6 and its own cover layer put the popup above the window, and the collider
            // stops clicks from reaching the rows below.
            mDiaoluo.SetPanel(false).depth = 6;
            mDiaoluo.SetPanel(false).sortingOrder = 5;
            UtilUI.CreateCoverLayer(mDiaoluo, 0x65);

            RgSprite bgdi = RgCreator.CreateSprite(mDiaoluo, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 1f, 0);
            bgdi.SetStyle(UIBasicSprite.Type.Sliced);
            bgdi.SetWH(484, 510);

            RgSprite close = RgCreator.CreateSprite(mDiaoluo, "externalNGUI/Atlas/Base/Base", "close_btn", 190, 235, 2);
            UIEventListener closeLis = close.GetEventLis(true, true);
            closeLis.onClick += CloseDiaoluo;

            // Y is the layout cursor. It starts at 190, drops 20 for each title bar, 60 before
            // each group and 90 for each entry, so the fixed header leaves it at 20.
            float Y = 190;
            float BarX = 0;
            float trueH = 430;
            RgContainer contMask = UtilUI.CreateMask(mDiaoluo, new Vector3(0, -10), new Vector4(0, 0, 450, 430), 7, 6, true);
            

            RgSprite waveicon = RgCreator.CreateSprite(contMask, "externalNGUI/Atlas/Base/Base", "flag_30", BarX - 190, Y, 3);
            RgLabel wavetitle = RgCreator.CreateText(contMask, Lang.inst().Get(2, 233), BarX - 174, Y, 12, 26, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
            wavetitle.SetColor(0xf9e5aaff);
            Y -= 20;
            RgSprite wavebar = RgCreator.CreateSprite(contMask, "externalNGUI/Atlas/Base/Base", "flag_61", BarX, Y, 3);
            wavebar.SetStyle(UIBasicSprite.Type.Sliced);
            wavebar.SetWH(420, 6);
            Y -= 60;
            RgSprite icongem = RgCreator.CreateSprite(contMask, "externalNGUI/Atlas/Base/Base", "gem_icon", -150, Y, 4);
            icongem.SetScale(0.6f);

            RgSprite pinzhikuang1 = RgCreator.CreateSprite(contMask, "externalNGUI/Atlas/Base/Base", "frame_3", -150, Y, 3);
            RgLabel wavenum1 = RgCreator.CreateText(contMask, "NGUI/Font/num", "20" , -150, Y-25, 5, 20, UIWidget.Pivot.Center, 0f, 0xfaecbbff);
            Y -= 90;
           
            if (!string.IsNullOrEmpty(dropStr))
            {
                if (dropStr.Contains("#"))
                {
                    string[] dropArr = dropStr.Split('#');
                    int ii = 0;
                    int id = 1;
                    for (int j = 0; j < dropArr.Length; j++)
                    {
                        string typeName = string.Empty;
                        string imageName = string.Empty;
                        // The first section uses the first title with the values 5 and 4; every
                        // later section uses the second title with 0 and 1. The second value is
                        // the rune quality in SetOneDropMes.
                        if (j == 0)
                        {
                            typeName = Lang.inst().Get(2, 234);
                            ii = 5;
                            id = 4;
                        }
                        else
                        {
                            typeName = Lang.inst().Get(2, 235);
                            ii = 0;
                            id = 1;
                        }
                        RgSprite Sicon = RgCreator.CreateSprite(contMask, "externalNGUI/Atlas/Base/Base", "flag_30", BarX - 190, Y, 3);
                        RgLabel SName = RgCreator.CreateText(contMask, typeName, BarX - 174, Y, 12, 26, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
                        SName.SetColor(0xf9e5aaff);
                        Y -= 20;
                        RgSprite Sbar = RgCreator.CreateSprite(contMask, "externalNGUI/Atlas/Base/Base", "flag_61", BarX, Y, 3);
                        Sbar.SetStyle(UIBasicSprite.Type.Sliced);
                        Sbar.SetWH(420, 6);
                        Y -= 60;

                        if (dropArr[j].Contains(";"))
                        {
                            string[] ids = dropArr[j].Split(';');

                            for (int p = 0; p < ids.Length; p++)
                            {
                                //创建信息
                                RgContainer magg = null;
                                if (ids[p].Contains(","))
                                {

                                    string[] dropArr1 = ids[p].Split(',');
                                    // A '{' splits the id from a count. For example, "501{2,7"
                                    // gives type "7", id "501" and count "2". Without '{', no
                                    // count label is drawn.
                                    if (dropArr1[0].Contains("{"))
                                    {
                                        string[] pinzhiLv = dropArr1[0].Split('{');
                                        magg = SetOneDropMes(contMask, dropArr1[1], pinzhiLv[0], pinzhiLv[1], ii, id);
                                    }
                                    else
                                    {
                                        magg = SetOneDropMes(contMask, dropArr1[1], dropArr1[0], "", ii, id);
                                    }
                                }
                                if (magg != null)
                                {
                                    magg.X = BarX - 150;
                                    magg.Y = Y;
                                }
                                // Entries without a comma get no container but still move the
                                // cursor 90 down, leaving a blank slot.
                                Y -= 90;
                            }
                        }
                        else
                        {
                            //创建信息
                            RgContainer mag = null;
                            if (dropArr[j].Contains(","))
                            {
                                string[] dropArr1 = dropArr[j].Split(',');
                                if (dropArr1[0].Contains("{"))
                                {
                                    string[] pinzhiLv = dropArr1[0].Split('{');
                                    mag = SetOneDropMes(contMask, dropArr1[1], pinzhiLv[0], pinzhiLv[1], ii, id);
                                }
                                else
                                {
                                    mag = SetOneDropMes(contMask, dropArr1[1], dropArr1[0], "", ii, id);
                                }
                            }
                            if (mag != null)
                            {
                                mag.X = BarX - 150;
                                mag.Y = Y;
                            }
                            Y -= 90;
                        }
                    }
                }
            }

            RgSprite mask = RgCreator.CreateSprite(contMask, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 210, 8, UIWidget.Pivot.Top);
            mask.SetStyle(UIBasicSprite.Type.Sliced);
            // Stretches the invisible drag surface when the content runs past the view. Y = −400
            // gives 430 + (−230 + 400) = 600, while any Y of −310 or above keeps 430.
            if (Y < -310)
            {
                trueH = 430 + (-230 - Y);
            }
            mask.SetWH(420, trueH);
            mask.SetAlpha(0.01f);
            mask.SetDragScroll(contMask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
        }

        /// <summary>
        /// Builds one drop entry at the origin of a new container; the caller moves it into place.
        /// _Type must parse as an integer and picks the icon and label. A type not handled below
        /// gets only the frame and count.
        /// </summary>
        private RgContainer SetOneDropMes(RgContainer _cont, string _Type, string _id, string _num = "", int _starNum = 0, int _pinzhi = 1)
        {
            RgContainer mag = RgCreator.CreateContainer(_cont, "tCont", 0, 0);

            if (int.Parse(_Type) != 6)
            {
                RgSprite pinzhikuang1 = RgCreator.CreateSprite(mag, "externalNGUI/Atlas/Base/Base", "frame_3", 0, 0);
            }

            // Types 1–5 center the count below the icon. Any other type draws it right-aligned
            // with an "x" prefix.
            if (_num != "")
            {
                if (int.Parse(_Type) == 1 || int.Parse(_Type) == 2 || int.Parse(_Type) == 3 || int.Parse(_Type) == 4 || int.Parse(_Type) == 5)
                {
                    RgLabel wavenum1 = RgCreator.CreateText(mag, "NGUI/Font/num", "" + _num, 0, -29, 12, 18, UIWidget.Pivot.Center, 0f, 0xfaecbbff);
                    wavenum1.SetMaxWidthAndHeight(70, 22);
                }
                else
                {
                    RgLabel wavenum1 = RgCreator.CreateText(mag, "NGUI/Font/num", "x" + _num, 33, -29, 12, 22, UIWidget.Pivot.Right, 0f, 0xfaecbbff);
                    wavenum1.SetMaxWidthAndHeight(70, 22);
                }
            }
            

            // Rune drops take the set number from the two characters after the first one in _id,
            // so "A07" gives set 7. The quality comes from _pinzhi, and a preview rune is built
            // from these with star 0 and the Up slot.
            if (int.Parse(_Type) == 6)
            {
                RDRune.RuneSet rSet = (RDRune.RuneSet)RDRune.RuneSet.YongSheng;
                rSet = (RDRune.RuneSet)(int.Parse(_id.Substring(1, 2)));
                RDRune rune = new RDRune();
                rune.runeSet = rSet;
                rune.star = 0;
                rune.quality = (RDRune.RuneQuality)_pinzhi;
                rune.runeIdx = RDRune.RuneIdx.Up;
                RgContainer guozi = UtilIcon.GetRuneItem2(mag, rune, 0, 0, 2, null, null, true);
                RgLabel smallName = RgCreator.CreateText(mag, UtilText.RuneSetEnum(rSet), 56, 20, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
                RgLabel smallValue = RgCreator.CreateText(mag, UtilText.RuneSetNum(rSet) + Lang.inst().Get(2, 236) + "：" + UtilText.RuneSetEffect(rSet), 56, -20, 12, 18, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
                smallValue.SetColor(0xf9e5aaff);
            }
            else if (int.Parse(_Type) == 11)
            {
                RDUnit unit = RDUnit.GetBaseByKindId(int.Parse(_id));
                UtilIcon.GetUnitIconImage(unit, mag, 0f, 0f, 1);
                RgLabel servantName = RgCreator.CreateText(mag, unit.name, 56, 0, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
                UWinTool.GetUnitStar(unit, mag, 76 + servantName.Width, 0, 3);
            }
            else if (int.Parse(_Type) == 10)
            {
                RDNEssence nessence = Dt.inst.dEssenceTest;
                string untName = string.Empty;
                string itemName = string.Empty;
                RDEssence item = RDEssence.GetById(int.Parse(_id));
                // The essence icon name is built from its kind and level, e.g. kind 3 and level 2
                // give "icon_ess_3_2".
                untName = "icon_ess_" + (int)item.kind + "_" + item.lv;
                itemName = item.name;
                RgSprite itemQ = RgCreator.CreateSprite(mag, "externalNGUI/Atlas/IconItem/IconItem", untName, 0, 0, 7);

                RgLabel itemNameText = RgCreator.CreateText(mag, itemName, 56, 0, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
            }
            else if (int.Parse(_Type) == 1)
            {
                RgSprite gem1 = RgCreator.CreateSprite(mag, "externalNGUI/Atlas/Base/Base", "physical_icon", 0, 0, 2);
                RgLabel gemValue = RgCreator.CreateText(mag, Lang.inst().Get(1, 11), 56, 0, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
            }
            else if (int.Parse(_Type) == 2)
            {
                RgSprite gem1 = RgCreator.CreateSprite(mag, "externalNGUI/Atlas/Base/Base", "gold_icon", 0, 0, 2);
                gem1.SetScale(0.8f);
                RgLabel gemValue = RgCreator.CreateText(mag, Lang.inst().Get(1, 2), 56, 0, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
            }
            else if (int.Parse(_Type) == 3)
            {
                RgSprite gem1 = RgCreator.CreateSprite(mag, "externalNGUI/Atlas/Base/Base", "gem_icon", 0, 0, 2);
                gem1.SetScale(0.8f);
                RgLabel gemValue = RgCreator.CreateText(mag, Lang.inst().Get(1, 1), 56, 0, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
            }
            else if (int.Parse(_Type) == 4)
            {
                RgSprite gem1 = RgCreator.CreateSprite(mag, "externalNGUI/Atlas/Base/Base", "pk_icon", 0, 0, 2);
                RgLabel gemValue = RgCreator.CreateText(mag, Lang.inst().Get(1, 6), 56, 0, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
            }
            else if (int.Parse(_Type) == 5)
            {
                RgSprite gem1 = RgCreator.CreateSprite(mag, "externalNGUI/Atlas/Base/Base", "item_6", 0, 0, 2);
                RgLabel gemValue = RgCreator.CreateText(mag, Lang.inst().Get(1, 3), 56, 0, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);                
            }
            else if (int.Parse(_Type) == 7)
            {
                // Shop items use "icon_shop_" plus the id for the icon, and the item's own name
                // for the label.
                RgSprite item1 = RgCreator.CreateSprite(mag, "externalNGUI/Atlas/IconItem/IconItem", "icon_shop_"+_id, 0, 0, 2);
                item1.SetScale(0.7f);
                RDItem item = RDItem.GetById(int.Parse(_id));
                RgLabel gemValue = RgCreator.CreateText(mag, item.name, 56, 0, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
            }
            else if (int.Parse(_Type) == 9)
            {
                RgSprite item1 = RgCreator.CreateSprite(mag, "externalNGUI/Atlas/Base/Base", "rune_stone", 0, 0, 2);
                item1.SetScale(1.5f);
                RgLabel gemValue = RgCreator.CreateText(mag, Lang.inst().Get(1, 4), 56, 0, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
            }
            return mag;
        }
        /// <summary>
        /// Closes the drop popup; a later DropMes builds a fresh one.
        /// </summary>
        private void CloseDiaoluo(GameObject _obj)
        {
            mDiaoluo = UtilG.Destory(mDiaoluo);
        }

        private void DiaoluoClick(GameObject _obj)
        {
        }

        /// <summary>
        /// Shows a mail notice. On confirm it clears the home menu type and removes the PK, this
        /// window, the level select and the world map. It then rebuilds the initial view and opens
        /// the mail window.
        /// </summary>
        public void GetAwardOkGoMail()
        {
            UtilUI.CreateLookMail(mWinUnderCity, Lang.inst().Get(2, 237), 0f, 0f, delegate
            {
                Cf.HOMEMENU_TYPE = Cf.BuildEnum.Undefined;
                mRt.RemoveWinPk();
                mRt.RemoveWinUnderCity();
                mRt.RemoveWinSelectLevels();
                mRt.RemoveWorldMap();
                mRt.UpdateInitial(false);
                mRt.UpdateWinMail();
            });
        }

        /// <summary>
        /// Plays the close effect first. Then it runs the base close, removes this window through
        /// the root and turns the world map's effect back on.
        /// </summary>
        public override void CloseWin(GameObject _go)
        {
            UtilUI.SetWinNewEffect3(mWinUnderCity, delegate
            {
                base.CloseWin(_go);
                mRt.RemoveWinUnderCity();
                if (mRt.uWorldMap != null)
                {
                    mRt.uWorldMap.SetEffect(true);
                }
            });
        }

    }
}
