/*
 * Lets the player pick two rows of three units from a scrolling roster to fight a guild defense
 * lineup of six, and sends that choice as a fight request. AddStatic builds the frame, then the
 * roster, the player's slot container and the enemy icons read from
 * Dt.inst.dGuildDefense.unitList, and finally restores the last saved picks from PlayerPrefs.
 * Clicks on roster or slotted icons all go through SetData, which keeps mSelectUnitDataDic,
 * mModelDic and the roster highlight frames in mUnitListIcon in step. ClickFightBtn splits both
 * sides into rows, saves the picks and sends the request, while GoToFight copies the rows into
 * shared Dt state and loads the battle scene. Holding an icon for 0.4 s without dragging opens a
 * unit card.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Pivot = UIWidget.Pivot;
using Type = UIBasicSprite.Type;

namespace com.rg.VeldeTor {
	public class UWinGFTeam : UWin {
		private const string TEAMLIST_KEY = "guildTeamListKey";
		public UMain mRt;
		public RgContainer mWinCont;
		private RgContainer mCardCont;
		private RgContainer mMeUnitCont;
		private RgContainer mEnemyUnitCont;
		private RgContainer mMask;
		/// <summary>
		/// Roster highlight frames keyed by unit id; a frame is active while that unit sits in a
		/// slot, and AddUnitList rebuilds the whole map.
		/// </summary>
		private Dictionary<int,RgSprite> mUnitListIcon = new Dictionary<int, RgSprite>();
		/// <summary>
		/// Slot index to the icon container AddDunit made for it; SetData disposes the container
		/// and removes the entry when the unit leaves the slot.
		/// </summary>
		private Dictionary<int, RgContainer> mModelDic = new Dictionary<int, RgContainer>();
		/// <summary>
		/// Slot index 0–5 to the chosen unit. Slots 0–2 form the first row and 3–5 the second, and
		/// a missing key means an empty slot. Slots 0 and 3 drive the two leader skill labels.
		/// </summary>
		private Dictionary<int, RDUnit> mSelectUnitDataDic = new Dictionary<int, RDUnit>();
		/// <summary>
		/// Sorted roster; item positions in the scroll list follow this order.
		/// </summary>
		public List<RDUnit> mCacheUnitList = new List<RDUnit>();
		/// <summary>
		/// Per-row unit lists for both sides, cleared and refilled on each fight click and handed
		/// to Dt by GoToFight.
		/// </summary>
		private List<RDUnit> tEnemyUnitListOne = new List<RDUnit>();
		private List<RDUnit> tEnemyUnitListTwo = new List<RDUnit>();
		private List<RDUnit> tUnitListOne = new List<RDUnit>();
		private List<RDUnit> tUnitListTwo = new List<RDUnit>();
		private RgLabel mLeaderSkillText1;
		private RgLabel mLeaderSkillText2;
		/// <summary>
		/// Long-press state: time held so far, the unit pressed, whether this press already fired,
		/// and whether it turned into a drag.
		/// </summary>
		private float mLongClickDelta;
		private RDUnit mLongClickRDUnit;
		private bool mLongClickInvalid;
		private bool mLongClickDraged;
		/// <summary>
		/// Full-window cover that exists only while a fight request is pending; UpdateShelterCont
		/// toggles it.
		/// </summary>
		private RgContainer tShelterCont;

		public UWinGFTeam () {
		}

		/// <summary>
		/// Clears the guild result list and the list of dead units from the previous fight before
		/// the UI is built.
		/// </summary>
		public override void Init (UMain _uMain) {
			RDGFHelp.InitAll();
			this.mRt = _uMain;
			Cf.GUILD_RESULT_LIST.Clear();
			Cf.weDeathUnitList.Clear();
			this.AddStatic();
		}

		/// <summary>
		/// The calls at the end run in a needed order: AddUnitList must fill mUnitListIcon before
		/// GetTeamListData indexes it by unit id, and AddWeTeam must create mMeUnitCont before
		/// AddDunit parents slot icons to it.
		/// </summary>
		private void AddStatic () {
			this.mWinCont = RgCreator.CreateContainer(this, "mWinCont", 0f, 0f, 0, 0f);
			RgTexture first = RgCreator.CreateTexture(this.mWinCont, "internalNGUI/Textures/panel_0", "panel_0", 0f, -5f, 0, Pivot.Center);
			first.SetStyle(Type.Sliced, new Vector4(53f, 35f, 53f, 125f));
			first.SetWH(955f, 627f);
			first.GetCollider();
			UtilUI.WinScaleEffect(this.mWinCont, first);
			RgSprite tLogo = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0f, 293f, 1, Pivot.Center, 0f);
			RgSprite tTitle = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Text/Text", "gonghuizhan", 0f, 297f, 3, Pivot.Center, 0f);
			RgSprite tBg = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0f, 58f, 1, Pivot.Center, 0f);
			tBg.SetStyle(Type.Sliced);
			tBg.SetWH(910f, 394f);
			RgSprite tBg1 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", 0f, 176f, 2, Pivot.Center, 0f);
			tBg1.SetStyle(Type.Sliced);
			tBg1.SetWH(890f, 142f);
			RgSprite tBg2 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", 0f, 30f, 2, Pivot.Center, 0f);
			tBg2.SetStyle(Type.Sliced);
			tBg2.SetWH(890f, 142f);
			RgLabel tTip1 = RgCreator.CreateText(this.mWinCont, string.Empty, -430.8f, -91f, 11, 25, Pivot.Left, 0f, 4209818623u);
			tTip1.SetSpacling(4, 2);
			tTip1.SetMaxWidth(70);
			tTip1.SetOutline(858993663u, 1.5f, 1.5f);
			tTip1.SetColor(Color.white);
			tTip1.Text = Lang.inst().Get(2, 193, new object[0]);
			RgSprite title = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "flag_22", -344f, -90f, 2, Pivot.Center, 0f);
			RgSprite teamBg1 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", -74f, -230f, 2, Pivot.Center, 0f);
			teamBg1.SetStyle(Type.Sliced);
			teamBg1.SetWH(758f, 137f);
			RgLabel tTip3 = RgCreator.CreateText(this.mWinCont, string.Empty, -415f, -230f, 11, 25, Pivot.Left, 0f, 4209818623u);
			tTip3.SetColor(Color.white);
			tTip3.SetOutline(255u, 1f, 1f);
			tTip3.Text = Lang.inst().Get(2, 184, new object[0]);
			RgLabel leaderTip1 = RgCreator.CreateText(this.mWinCont, Lang.inst().Get(2, 532, new object[0]) + "： ", -340f, 226f, 20, 20, Pivot.Center, 0f, 4209818623u);
			leaderTip1.SetColor(Color.yellow);
			this.mLeaderSkillText1 = RgCreator.CreateText(this.mWinCont, Lang.inst().Get(2, 172, new object[0]) + " ", -268f, 224f, 20, 20, Pivot.Left, 0f, 4209818623u);
			this.mLeaderSkillText1.SetColor(Color.white);
			this.mLeaderSkillText1.SetMaxWidthAndHeight(700, 30);
			RgSprite leaderbg1 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "leader_frame", -327f, 136f, 30, Pivot.Center, 0f);
			RgLabel leaderTip2 = RgCreator.CreateText(this.mWinCont, Lang.inst().Get(2, 532, new object[0]) + "： ", -340f, 77f, 20, 20, Pivot.Center, 0f, 4209818623u);
			leaderTip2.SetColor(Color.yellow);
			this.mLeaderSkillText2 = RgCreator.CreateText(this.mWinCont, Lang.inst().Get(2, 172, new object[0]), -268f, 75f, 20, 20, Pivot.Left, 0f, 4209818623u);
			this.mLeaderSkillText2.SetColor(Color.white);
			this.mLeaderSkillText2.SetMaxWidthAndHeight(700, 30);
			RgSprite leaderbg2 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "leader_frame", -327f, -14f, 30, Pivot.Center, 0f);
			RgLabel tTip2 = RgCreator.CreateText(this.mWinCont, Lang.inst().Get(2, 1141, new object[0]), -386f, 176f, 20, 25, Pivot.Center, 0f, 4209818623u);
			tTip2.SetColor(Color.white);
			RgLabel tTip12 = RgCreator.CreateText(this.mWinCont, Lang.inst().Get(2, 1142, new object[0]), -386f, 30f, 20, 25, Pivot.Center, 0f, 4209818623u);
			tTip12.SetColor(Color.white);
			RgSprite vs = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "vs_2", 36f, 150f, 4, Pivot.Center, 0f);
			RgSprite vs2 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "vs_2", 36f, 10f, 4, Pivot.Center, 0f);
			// Empty player slots. x = -288 + 112*(idx%3) and y = 160 - idx/3*150, where integer
			// division puts 0–2 in the top row and 3–5 in the bottom row; for example idx 4 gives
			// x=-176, y=10. AddDunit uses the same grid.
			for (int idx = 0; idx < 6; idx++) {
				RgContainer posCont = RgCreator.CreateContainer(this.mWinCont, "mItem", (-288 + 112 * (idx % 3)), 160 - idx / 3 * 150, 5, 0f);
				RgSprite slot = RgCreator.CreateSprite(posCont, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 6, Pivot.Center, 0f);
				RgSprite bg = RgCreator.CreateSprite(posCont, "externalNGUI/Atlas/Base/Base", "panel_bg_10", 0f, 0f, 4, Pivot.Center, 0f);
				bg.SetStyle(Type.Sliced);
				bg.SetWH(75f, 75f);
				RgSprite up = RgCreator.CreateSprite(posCont, "externalNGUI/Atlas/Base/Base", "flag_79", 0f, 0f, 5, Pivot.Center, 0f);
			}

			// Empty enemy slots on the same grid shifted right to x=140; idx 5 gives x=364, y=10.
			for (int idx = 0; idx < 6; idx++) {
				RgContainer posCont = RgCreator.CreateContainer(this.mWinCont, "mItem", 140 + 112 * (idx % 3), 160 - idx / 3 * 150, 5, 0f);
				RgSprite slot = RgCreator.CreateSprite(posCont, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 6, Pivot.Center, 0f);
				RgSprite bg = RgCreator.CreateSprite(posCont, "externalNGUI/Atlas/Base/Base", "panel_bg_10", 0f, 0f, 4, Pivot.Center, 0f);
				bg.SetStyle(Type.Sliced);
				bg.SetWH(75f, 75f);
				RgSprite up = RgCreator.CreateSprite(posCont, "externalNGUI/Atlas/Base/Base", "flag_79", 0f, 0f, 5, Pivot.Center, 0f);
			}

			RgSprite bg1 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "bg_5", 383.3f, -229f, 1, Pivot.Center, 0f);
			bg1.SetStyle(Type.Sliced);
			bg1.SetWH(144f, 135f);
			RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Text/Text", "kaishizhandou", 383f, -253.7f, 3, Pivot.Center, 0f);
			// The start-fight button; its click runs ClickFightBtn.
			UIEventListener fightLis1 = bg1.GetEventLis(true, true, null);
			fightLis1.onClick += new UIEventListener.VoidDelegate(this.ClickFightBtn);
			RgSprite tFlag = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "gf_flag_12", 372f, -199.3f, 3, Pivot.Center, 0f);
			RgLabel tLbl = RgCreator.CreateText(this.mWinCont, "NGUI/Font/num", "1", 402.6f, -210.2f, 13, 30, Pivot.Left, 0f, 4209818623u);
			RgSprite bg2 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 419f, 288f, 1, Pivot.Center, 0f);
			UIEventListener closeLis = bg2.GetEventLis(true, true, null);
			closeLis.onClick += new UIEventListener.VoidDelegate(this.CloseWin);
			this.AddUnitList();
			this.AddWeTeam();
			this.AddEnemyTeam();
			this.GetTeamListData();
		}

		private void GetTeamListData () {
			// The saved value is kept per player by prefixing Dt.inst.dCub.i. ClickFightBtn writes
			// it as six ids joined by ';', with 999999 marking an empty slot.
			string tUnits = PlayerPrefs.GetString(Dt.inst.dCub.i + "guildTeamListKey");
			Debug.Log((object)("units===================" + tUnits));
			if (tUnits != null && !string.Empty.Equals(tUnits)) {
				string[] tContents = tUnits.Split(';');
				if (tContents != null && tContents.Length > 0) {
					for (int idx = 0; idx < tContents.Length; ++idx) {
						// The position in the string is the slot index. int.Parse throws
						// FormatException on a non-numeric entry.
						int id = int.Parse(tContents[idx]);
						if (id != 999999) {
							// Dead units and ids that GetUnitInfo no longer returns are skipped,
							// so their slot stays empty. The leader skill labels are not refreshed
							// here.
							if (!this.IsDeathUnit(id)) {
								if (Dt.inst.dPetTest.GetUnitInfo(id) != null) {
									this.mSelectUnitDataDic.Add(idx, Dt.inst.dPetTest.GetUnitInfo(id));
									this.AddDunit(Dt.inst.dPetTest.GetUnitInfo(id), idx);
									this.mUnitListIcon[Dt.inst.dPetTest.GetUnitInfo(id).id].active = true;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Toggle: the first call adds a cover at depth and sorting order 10 above the window, and
		/// the next call destroys it, storing Destory's return value back in the field.
		/// ClickFightBtn calls it on entry and again on the empty-row return, so the cover remains
		/// only while a request is outstanding.
		/// </summary>
		public void UpdateShelterCont () {
			if (this.tShelterCont != null) {
				this.tShelterCont = UtilG.Destory<RgContainer>(this.tShelterCont);
			} else {
				this.tShelterCont = RgCreator.CreateContainer(this.mWinCont, "tShelterCont", 0f, 0f, 0, 0f);
				this.tShelterCont.SetPanel(false).depth = 10;
				this.tShelterCont.SetPanel(false).sortingOrder = 10;
				UtilUI.CreateCoverLayer(this.tShelterCont, 1u);
			}
		}

		/// <summary>
		/// Rebuilds both sides' row lists from scratch. The Dt team dictionaries are cleared here
		/// because GoToFight uses Add, which throws on an existing key.
		/// </summary>
		private void ClickFightBtn (GameObject _go) {
			UpdateShelterCont();
			string posInfo = string.Empty;
			this.tEnemyUnitListOne.Clear();
			this.tEnemyUnitListTwo.Clear();
			Dt.inst.enemyFightGuildTeamer.Clear();
			this.tUnitListOne.Clear();
			this.tUnitListTwo.Clear();
			Dt.inst.chooseFightGuildTeamer.Clear();
			string monsterId = string.Empty;
			// Enemy pass: monsterId becomes the comma-joined ids of the non-empty enemy slots, so
			// slots with ids 11, 999999, 12 give "11,12". Slots below 3 go to row one and the rest
			// to row two.
			for (int idx = 0; idx < 6; idx++) {
				RDUnit rt = Dt.inst.dGuildDefense.unitList[idx];
				if (rt.id != 999999) {
					if (monsterId.Length == 0) {
						monsterId = rt.id.ToString();
					} else {
						monsterId = monsterId + "," + rt.id.ToString();
					}
					if (idx < 3) {
						if (rt != null) {
							// Only the first unit added to a row is checked for a leader skill;
							// units added later are never flagged in this method.
							if (this.tEnemyUnitListOne.Count == 0 && this.IsLeaderSkill(rt)) {
								rt.isUnitLeader = true;
							}
							if (!this.tEnemyUnitListOne.Contains(rt)) {
								this.tEnemyUnitListOne.Add(rt);
							}
						}
					} else if (rt != null) {
						if (this.tEnemyUnitListTwo.Count == 0 && this.IsLeaderSkill(rt)) {
							rt.isUnitLeader = true;
						}
						if (!this.tEnemyUnitListTwo.Contains(rt)) {
							this.tEnemyUnitListTwo.Add(rt);
						}
					}
				}
			}
			string tStrOne = string.Empty;
			string tStrTwo = string.Empty;
			Debug.Log((object)("mSelectUnitDataDic.count=========ClickFightBtn============" + this.mSelectUnitDataDic.Count));
			// Player pass: tStrOne and tStrTwo hold comma-joined ids per row, while posInfo
			// records all six slots. With ids 5 in slot 0 and 8 in slot 4, posInfo is
			// "5;999999;999999;999999;8;999999", tStrOne "5" and tStrTwo "8".
			for (int idx = 0; idx < 6; idx++) {
				if (idx < 3) {
					if (this.mSelectUnitDataDic.ContainsKey(idx)) {
						if (tStrOne.Length == 0) {
							tStrOne += this.mSelectUnitDataDic[idx].id.ToString();
						} else {
							tStrOne = tStrOne + "," + this.mSelectUnitDataDic[idx].id.ToString();
						}
						if (this.mSelectUnitDataDic[idx] != null) {
							if (this.tUnitListOne.Count == 0 && this.IsLeaderSkill(this.mSelectUnitDataDic[idx])) {
								this.mSelectUnitDataDic[idx].isUnitLeader = true;
							}
							if (!this.tUnitListOne.Contains(this.mSelectUnitDataDic[idx])) {
								this.tUnitListOne.Add(this.mSelectUnitDataDic[idx]);
							}
						}
						if (posInfo.Length == 0) {
							posInfo = this.mSelectUnitDataDic[idx].id.ToString();
						} else {
							posInfo = posInfo + ";" + this.mSelectUnitDataDic[idx].id.ToString();
						}
					} else if (posInfo.Length == 0) {
						posInfo = "999999";
					} else {
						posInfo += ";999999";
					}
				} else if (this.mSelectUnitDataDic.ContainsKey(idx)) {
					if (tStrTwo.Length == 0) {
						tStrTwo += this.mSelectUnitDataDic[idx].id.ToString();
					} else {
						tStrTwo = tStrTwo + "," + this.mSelectUnitDataDic[idx].id.ToString();
					}
					if (this.mSelectUnitDataDic[idx] != null) {
						if (this.tUnitListTwo.Count == 0 && this.IsLeaderSkill(this.mSelectUnitDataDic[idx])) {
							this.mSelectUnitDataDic[idx].isUnitLeader = true;
						}
						if (!this.tUnitListTwo.Contains(this.mSelectUnitDataDic[idx])) {
							this.tUnitListTwo.Add(this.mSelectUnitDataDic[idx]);
						}
					}
					if (posInfo.Length == 0) {
						posInfo = this.mSelectUnitDataDic[idx].id.ToString();
					} else {
						posInfo = posInfo + ";" + this.mSelectUnitDataDic[idx].id.ToString();
					}
				} else if (posInfo.Length == 0) {
					posInfo = "999999";
				} else {
					posInfo += ";999999";
				}
			}
			// The picks are saved before validation, so a rejected lineup is still restored the
			// next time the window opens.
			PlayerPrefs.SetString(Dt.inst.dCub.i + "guildTeamListKey", posInfo);
			// Each row needs at least one unit. Otherwise a prompt appears and the cover is
			// removed so the player can edit the lineup.
			if (this.tUnitListOne.Count == 0 || this.tUnitListTwo.Count == 0) {
				UtilG.Log("上阵式神不能为空");
				UWinTool.ShowTextPrompt(this.mWinCont, Lang.inst().Get(2, 1143, new object[0]), 20, 0f);
				this.UpdateShelterCont();
				return;
			}
			Debug.Log((object)("tStrOne + tStrTwo======================" + tStrOne + "," + tStrTwo));
			// b carries both player rows joined by a single comma, so the row boundary does not
			// appear in the string; d carries the enemy ids.
			RgNetwork.SendHttp(this.mRt, "action", "&key=s4&fid=" + Cf.FIGHT_FID + "&b=" + tStrOne + "," + tStrTwo + "&d=" + monsterId, 0);
		}

		/// <summary>
		/// Closes the other guild war windows and builds a level whose monster list holds only the
		/// first enemy row. Both rows of each side are stored under keys 1 and 2, the first player
		/// row becomes chooseFightTeamer, and scene 10 is loaded with two fixed spawn points.
		/// </summary>
		public void GoToFight () {
			this.mRt.RemoveWinGFShop();
			this.mRt.RemoveWinGFSetDefense();
			this.mRt.RemoveWinGFResult();
			this.mRt.RemoveWinGFHelp();
			this.mRt.RemoveUGuildFightMap();
			LSTeam tLS = new LSTeam();
			tLS.monsterList = this.tEnemyUnitListOne;
			List<LSTeam> tList_LS_trup = new List<LSTeam>();
			tList_LS_trup.Add(tLS);
			RDMap.Levels tRD = new RDMap.Levels();
			tRD.monsterList = tList_LS_trup;
			Dt.inst.currentLevel = tRD;
			Dt.inst.enemyFightGuildTeamer.Add(1, this.tEnemyUnitListOne);
			Dt.inst.enemyFightGuildTeamer.Add(2, this.tEnemyUnitListTwo);
			Dt.inst.chooseFightGuildTeamer.Add(1, this.tUnitListOne);
			Dt.inst.chooseFightGuildTeamer.Add(2, this.tUnitListTwo);
			this.mRt.RemoveWinGFTeam();
			Dt.inst.chooseFightTeamer = new List<RDUnit>();
			Dt.inst.mapOrCity = Cf.MapOrCityEnum.GuildWar;
			Dt.inst.chooseFightTeamer = this.tUnitListOne;
			PlayerPrefs.SetInt("BackgroundSound", 0);
			ULoading.destScene = RDScene.GetById(10);
			ULoading.destScene.point0 = "14.77,5.536,36.18";
			ULoading.destScene.point1 = "1.3,6.3,36";
			ULoading.BeginLoadScene(ULoading.destScene);
		}

		/// <summary>
		/// True only when the unit has a leader skill at level 1 or higher.
		/// </summary>
		private bool IsLeaderSkill (RDUnit _unit) {
			if (_unit.leaderSkill == null) {
				return false;
			}
			if (_unit.leaderSkill.lv >= 1) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Clicking an occupied slot passes its unit to SetData, which finds it by id and takes it
		/// out of the slot.
		/// </summary>
		public void ClickOneInTeam (GameObject _go) {
			object[] tParam = (object[])RgView.GetListener(_go).parameter;
			RDUnit tUnit = (RDUnit)tParam[1];
			this.SetData(tUnit);
		}

		/// <summary>
		/// Recreates an empty container for slot icons. It does not clear mSelectUnitDataDic or
		/// mModelDic.
		/// </summary>
		public void AddWeTeam () {
			this.mMeUnitCont = UtilG.Destory<RgContainer>(this.mMeUnitCont);
			this.mMeUnitCont = RgCreator.CreateContainer(this.mWinCont, "mMeUnitCont", 0f, 0f, 0, 0f);
		}

		/// <summary>
		/// Draws one icon per non-empty enemy slot on the enemy grid; slots holding 999999 keep
		/// only the static placeholder. Enemy icons respond only to long presses, not clicks.
		/// </summary>
		public void AddEnemyTeam () {
			this.mEnemyUnitCont = UtilG.Destory<RgContainer>(this.mEnemyUnitCont);
			this.mEnemyUnitCont = RgCreator.CreateContainer(this.mWinCont, "mEnemyUnitCont", 0f, 0f, 0, 0f);
			for (int idx = 0; idx < 6; idx++) {
				if (Dt.inst.dGuildDefense.unitList[idx].id != 999999) {
					RgContainer tUnitCont = RgCreator.CreateContainer(this.mWinCont, "mItem", 140 + 112 * (idx % 3), 160 - idx / 3 * 150, 5, 0f);
					RgSprite bg1 = RgCreator.CreateSprite(tUnitCont, "externalNGUI/Atlas/Base/Base", "panel_bg_10", 0f, 0f, 4, Pivot.Center, 0f);
					bg1.SetStyle(Type.Sliced);
					bg1.SetWH(75f, 75f);
					RgSprite tSelectIcon = RgCreator.CreateSprite(tUnitCont, "externalNGUI/Atlas/Base/Base", "flag_79", 0f, 0f, 5, Pivot.Center, 0f);
					KeyValuePair<string, string> iconInfo = UtilItem.GetUnitIconInfo(Dt.inst.dGuildDefense.unitList[idx]);
					RgSprite tIcon = RgCreator.CreateSprite(tUnitCont, iconInfo.Value, iconInfo.Key, 0f, 0f, 7, Pivot.Center, 0f);
					tIcon.SetWH(79f, 79f);
					RgSprite tIconFrame = RgCreator.CreateSprite(tUnitCont, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 8, Pivot.Center, 0f);
					RgContainer tUnitGradeCont = UWinTool.GetUnitStar(Dt.inst.dGuildDefense.unitList[idx], tUnitCont, -27f, 29f, 9, 0, 22, false);
					RgLabel tLv = RgCreator.CreateText(tUnitCont, "NGUI/Font/num", string.Empty, 32f, -22f, 20, 20, Pivot.Right, 0f, 4209818623u);
					tLv.Overflow = UILabel.Overflow.ResizeFreely;
					tLv.Text = Dt.inst.dGuildDefense.unitList[idx].lv + string.Empty;
					tLv.SetOutline(255u, 1f, 1f);
					string tTypeImg = string.Empty;
					tTypeImg = "pet_type_" + (int)Dt.inst.dGuildDefense.unitList[idx].kindFunc;
					RgSprite tUnitFuncType1 = RgCreator.CreateSprite(tUnitCont, "externalNGUI/Atlas/Base/Base", tTypeImg, 31f, 27.5f, 12, Pivot.Center, 0f);
					tUnitFuncType1.SetScale(0.9f);
					UIEventListener tIconLis = tIcon.GetEventLis(false, false, null);
					// OnLongPressed reads the unit at index 1; this array has no index 3, so no
					// tint is applied.
					object[] tParam = new object[]{
						idx + string.Empty, 
						Dt.inst.dGuildDefense.unitList[idx]
					};
					tIconLis.parameter = tParam;
					tIconLis.onPress += new UIEventListener.BoolDelegate(this.OnLongPressed);
				}
			}
		}

		/// <summary>
		/// Adds, removes or rejects a unit, then refreshes both leader labels. The scan over slots
		/// 0–5 stops at the first slot holding the same id (remove) or the same kindId (reject).
		/// The id test comes first, so a unit's own slot is never treated as a kind clash.
		/// </summary>
		private void SetData (RDUnit _unit) {
			bool tFindUnit = false;
			int findIdx = -1;
			bool tHasKindIdUnits = false;
			for (int idx = 0; idx < 6; idx++) {
				if (this.mSelectUnitDataDic.ContainsKey(idx) && this.mSelectUnitDataDic[idx].id == _unit.id) {
					tFindUnit = true;
					findIdx = idx;
					break;
				}
				if (this.mSelectUnitDataDic.ContainsKey(idx) && this.mSelectUnitDataDic[idx].kindId == _unit.kindId) {
					tHasKindIdUnits = true;
					break;
				}
			}
			// At most one unit of each kindId may be placed; a second one only shows an alert.
			if (tHasKindIdUnits) {
				UWinTool.ShowSubmitAlert(this.mWinCont, Lang.inst().Get(2, 1148, new object[0]), 10, null, null, 1, false, true);
				return;
			}
			// Removal disposes the slot icon, frees the slot and flips the roster frame back off.
			if (tFindUnit) {
				RgContainer tCont = this.mModelDic[findIdx];
				this.mModelDic.Remove(findIdx);
				tCont.Dispose();
				this.mSelectUnitDataDic.Remove(findIdx);
				if (this.mUnitListIcon.ContainsKey(_unit.id)) {
					this.mUnitListIcon[_unit.id].active = !this.mUnitListIcon[_unit.id].active;
				}
			} else {
				// canIn stays true only when all six slots are taken, which leads to the full
				// prompt. Otherwise the unit goes into the lowest free slot; with slots 0, 1 and 3
				// taken it lands in 2, so the first row fills before the second.
				bool canIn = true;
				for (int idx = 0; idx < 6; idx++) {
					if (!this.mSelectUnitDataDic.ContainsKey(idx)) {
						canIn = false;
						this.mSelectUnitDataDic.Add(idx, _unit);
						this.AddDunit(_unit, idx);
						break;
					}
				}
				if (!canIn) {
					if (this.mUnitListIcon.ContainsKey(_unit.id)) {
						this.mUnitListIcon[_unit.id].active = !this.mUnitListIcon[_unit.id].active;
					}
				} else {
					UWinTool.ShowTextPrompt(this.mWinCont, Lang.inst().Get(2, 1144, new object[0]), 20, 0f);
				}
			}
			// Slot 0 leads row one and slot 3 leads row two. A leader skill description is shown
			// only when its level is above 0; otherwise the default text appears.
			if (this.mSelectUnitDataDic.ContainsKey(0) && this.mSelectUnitDataDic[0].leaderSkill != null && this.mSelectUnitDataDic[0].leaderSkill.lv > 0) {
				this.mLeaderSkillText1.Text = this.mSelectUnitDataDic[0].leaderSkill.desc;
			} else {
				this.mLeaderSkillText1.Text = Lang.inst().Get(2, 831, new object[0]);
			}
			if (this.mSelectUnitDataDic.ContainsKey(3) && this.mSelectUnitDataDic[3].leaderSkill != null && this.mSelectUnitDataDic[3].leaderSkill.lv > 0) {
				this.mLeaderSkillText2.Text = this.mSelectUnitDataDic[3].leaderSkill.desc;
			} else {
				this.mLeaderSkillText2.Text = Lang.inst().Get(2, 831, new object[0]);
			}
		}

		/// <summary>
		/// Places the unit's icon on the player grid at depth 19, above the placeholders.
		/// mModelDic.Add throws if the slot already has a container, so callers pass only free
		/// slots.
		/// </summary>
		private void AddDunit (RDUnit _unit, int _idx) {
			RgContainer tCont = RgCreator.CreateContainer(this.mMeUnitCont, "mUnitCont", -288 + 112 * (_idx % 3), 160 - _idx / 3 * 150, 19, 0f);
			KeyValuePair<string, string> iconInfo = UtilItem.GetUnitIconInfo(_unit);
			RgSprite tIcon = RgCreator.CreateSprite(tCont, iconInfo.Value, iconInfo.Key, 0f, 0f, 1, Pivot.Center, 0f);
			tIcon.SetWH(79f, 79f);
			RgSprite tFrame = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 4, Pivot.Center, 0f);
			RgContainer tUnitGradeCont = UWinTool.GetUnitStar(_unit, tCont, -27f, 29f, 4, 0, 22, false);
			RgLabel tLv = RgCreator.CreateText(tCont, "NGUI/Font/num", string.Empty, 32f, -22f, 4, 20, Pivot.Right, 0f, 4209818623u);
			tLv.Overflow = UILabel.Overflow.ResizeFreely;
			tLv.Text = _unit.lv + string.Empty;
			tLv.SetOutline(255u, 1f, 1f);
			string tTypeImg = string.Empty;
			tTypeImg = "pet_type_" + (int)_unit.kindFunc;
			RgSprite tUnitFuncType1 = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", tTypeImg, 31f, 27.5f, 12, Pivot.Center, 0f);
			tUnitFuncType1.SetScale(0.9f);
			UIEventListener tIconLis = tIcon.GetEventLis(false, false, null);
			object[] tParam = new object[]{
				_idx + string.Empty, 
				_unit
			};
			tIconLis.parameter = tParam;
			tIconLis.onClick += new UIEventListener.VoidDelegate(this.ClickOneInTeam);
			tIconLis.onPress += new UIEventListener.BoolDelegate(this.OnLongPressed);
			this.mModelDic.Add(_idx, tCont);
		}

		/// <summary>
		/// Rebuilds the roster inside a 760x110 mask. Items sit 90 apart starting at x=-333, so the
		/// fourth unit (idx 3) is at x=-63. Each highlight frame's initial state comes from
		/// IconSelect, so a rebuild keeps the current selection visible.
		/// </summary>
		public void AddUnitList () {
			this.mCardCont = UtilG.Destory<RgContainer>(this.mCardCont);
			this.mCardCont = RgCreator.CreateContainer(this.mWinCont, "mCardCont", 0f, 0f, 0, 0f);
			this.mUnitListIcon.Clear();
			this.mCacheUnitList.Clear();
			this.mCacheUnitList = UWinTool.SortUnit(Dt.inst.dPetTest.unitList);
			RgContainer tMaskC = UtilUI.CreateMask(this.mCardCont, new Vector3(57f, -87f, 0f), new Vector4(0f, 0f, 760f, 110f), 5, 5, false, default(Vector2));
			for (int idx = 0; idx < this.mCacheUnitList.Count; idx++) {
				RDUnit tUnit = this.mCacheUnitList[idx];
				RgContainer mItem = RgCreator.CreateContainer(tMaskC, "mItem", -333 + 90 * idx, 0f, 1, 0f);
				RgSprite tBg = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "head_bg", 0f, 0f, 0, Pivot.Center, 0f);
				// Dragging an item's background scrolls the roster horizontally, with momentum and
				// spring.
				tBg.SetDragScroll(tMaskC.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
				tBg.SetWH(93f, 93f);
				KeyValuePair<string, string> iconInfo = UtilItem.GetUnitIconInfo(tUnit);
				RgSprite tIcon = RgCreator.CreateSprite(mItem, iconInfo.Value, iconInfo.Key, 0f, 0f, 1, Pivot.Center, 0f);
				tIcon.SetWH(79f, 79f);
				RgSprite tFrame = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 4, Pivot.Center, 0f);
				// Material units get a lock badge, and their click only plays an error sound and
				// shakes the item.
				if (tUnit.kindFunc == Cf.AtkOrDef.Material) {
					RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "lock_1", 16f, -15f, 5, Pivot.Center, 0f);
				}
				RgSprite tIconSelect = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "frame_4", 0f, 0f, 6, Pivot.Center, 0f);
				tIconSelect.SetWH(103f, 103f);
				tIconSelect.active = this.IconSelect(tUnit);
				// Add throws if the roster holds two units with the same id.
				this.mUnitListIcon.Add(tUnit.id, tIconSelect);
				RgContainer tUnitGradeCont = UWinTool.GetUnitStar(tUnit, mItem, -27f, 29f, 4, 0, 22, false);
				RgLabel tLv = RgCreator.CreateText(mItem, "NGUI/Font/num", string.Empty, 32f, -22f, 4, 20, Pivot.Right, 0f, 4209818623u);
				tLv.Overflow = UILabel.Overflow.ResizeFreely;
				tLv.Text = tUnit.lv + string.Empty;
				tLv.SetOutline(255u, 1f, 1f);
				string tTypeImg = string.Empty;
				tTypeImg = "pet_type_" + (int)tUnit.kindFunc;
				RgSprite tUnitFuncType1 = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", tTypeImg, 31f, 27.5f, 12, Pivot.Center, 0f);
				tUnitFuncType1.SetScale(0.9f);
				if (this.IsDeathUnit(tUnit.id)) {
					RgSprite tDlabel = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "gf_flag_36", -20f, -20f, 7, Pivot.Center, 0f);
					tDlabel.SetWH(40f, 40f);
				}
				UIEventListener tIconLis = tBg.GetEventLis(false, true, null);
				// Click and press handlers read the unit from index 1; OnLongPressed tints the
				// icon at index 3 while it is held.
				object[] tParams = new object[]{
					idx + string.Empty, 
					tUnit, 
					mItem,
					tIcon
				};
				if (tUnit.kindFunc == Cf.AtkOrDef.Material) {
					tIconLis.onClick += delegate (GameObject _go) {
						Sound.instance.Play("internalSound/Sound/UIError");
						UtilUI.SetShakeEffectWithAtten(mItem, 20f, 30f, 13f, 16f);
					};
				} else {
					// Dead units shake and show a prompt instead of being selectable;
					// GetTeamListData skips them as well.
					if (this.IsDeathUnit(tUnit.id)) {
						tIconLis.onClick += delegate (GameObject _go) {
							Sound.instance.Play("internalSound/Sound/UIError");
							UtilUI.SetShakeEffectWithAtten(mItem, 20f, 30f, 13f, 16f);
							UWinTool.ShowTextPrompt(this.mWinCont, Lang.inst().Get(2, 1147, new object[0]), 12, 0f);
						};
					} else {
						tIconLis.onClick += new UIEventListener.VoidDelegate(this.ClickOneUnit);
					}
				}
				tIconLis.parameter = tParams;
				tIconLis.onPress += new UIEventListener.BoolDelegate(this.OnLongPressed);
				tIconLis.onDrag += new UIEventListener.VectorDelegate(this.OnDragHandle);
			}
		}

		public void ClickOneUnit (GameObject _go) {
			object[] tParam = (object[])RgView.GetListener(_go).parameter;
			RDUnit tUnit = (RDUnit)tParam[1];
			UtilG.Log("tUnit==============" + tUnit.name);
			this.SetData(tUnit);
		}

		/// <summary>
		/// True when any of the six slots holds a unit with this id.
		/// </summary>
		private bool IconSelect (RDUnit _unit) {
			bool tselect = false;
			for (int idx = 0; idx < 6; idx++) {
				if (this.mSelectUnitDataDic.ContainsKey(idx) && this.mSelectUnitDataDic[idx].id == _unit.id) {
					tselect = true;
					break;
				}
			}
			return tselect;
		}

		/// <summary>
		/// Same test as IsLeaderSkill: a leader skill at level 1 or higher.
		/// </summary>
		private bool IsHaveLeaderSkill (RDUnit _unit) {
			if (_unit.leaderSkill == null) {
				return false;
			}
			if (_unit.leaderSkill.lv >= 1) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Any nonzero drag marks the current press as a drag, so TimedLongPressed will not open
		/// the unit card. Only roster items register this handler.
		/// </summary>
		private void OnDragHandle (GameObject _go, Vector2 _delta) {
			if (_delta != Vector2.zero) {
				this.mLongClickDraged = true;
			}
		}

		/// <summary>
		/// Both press and release reset the long-press state. On press the icon is tinted and the
		/// timer registered, after unregistering first so it never runs twice. On release the tint
		/// is cleared and the timer stopped, so a hold shorter than 0.4 s opens nothing.
		/// </summary>
		private void OnLongPressed (GameObject _go, bool _pressed) {
			object[] tParam = (object[])RgView.GetListener(_go).parameter;
			this.mLongClickRDUnit = (RDUnit)tParam[1];
			RgView tRgView = null;
			if (tParam.Length > 3 && tParam[3] != null && tParam[3] is RgView) {
				tRgView = (RgView)tParam[3];
			}
			this.mLongClickInvalid = false;
			this.mLongClickDraged = false;
			this.mLongClickDelta = 0f;
			if (_pressed) {
				if (tRgView != null) {
					tRgView.SetColor(3435973887u);
				}
				UnRegisterUpdate(new MDele.MCallback(this.TimedLongPressed));
				RegisterUpdate(new MDele.MCallback(this.TimedLongPressed));
			} else {
				if (tRgView != null) {
					tRgView.SetColor(4294967295u);
				}
				UnRegisterUpdate(new MDele.MCallback(this.TimedLongPressed));
			}
		}

		/// <summary>
		/// Adds frame time every update; once 0.4 s is reached (about 24 frames at 60 fps) it fires
		/// once. The invalid flag blocks a repeat, and the unit card is shown only if no drag
		/// happened.
		/// </summary>
		private void TimedLongPressed () {
			this.mLongClickDelta += Time.deltaTime;
			if (this.mLongClickDelta >= 0.4f && !this.mLongClickInvalid) {
				this.mLongClickInvalid = true;
				if (this.mLongClickRDUnit != null && !this.mLongClickDraged) {
					this.ShowPet(this.mLongClickRDUnit);
				}
				this.mLongClickRDUnit = null;
				this.mLongClickDelta = 0f;
				UnRegisterUpdate(new MDele.MCallback(this.TimedLongPressed));
			}
		}

		/// <summary>
		/// Opens the unit detail card over the window, pushed forward to z = -2000.
		/// </summary>
		public void ShowPet (RDUnit _rdUnit) {
			RgContainer unitCont = UWinTool.ShowMonsterCard(this.mWinCont, null, null, 1, 1, 0f, 46f, 10, _rdUnit, false, 0f);
			unitCont.Z = -2000f;
		}

		/// <summary>
		/// deadids is a comma-separated id list. A null or empty string means no unit is dead, and
		/// the scan stops at the first match.
		/// </summary>
		public bool IsDeathUnit (int _id) {
			bool isDeath = false;
			if (!string.IsNullOrEmpty(Dt.inst.dGuildWar.deadids)) {
				string[] delUnits = Dt.inst.dGuildWar.deadids.Split(',');
				for (int idx = 0; idx < delUnits.Length; ++idx) {
					if (UtilG.Int(delUnits[idx]) == _id) {
						isDeath = true;
						break;
					}
				}
			}
			return isDeath;
		}

		/// <summary>
		/// Closing goes through the main object, which removes this window.
		/// </summary>
		public override void CloseWin (GameObject _go) {
			this.mRt.RemoveWinGFTeam();
		}
	}
}
