/*
 * Builds and drives the pre-battle team window. SetLevel reads the chosen stage (map block, city,
 * trial tower, two MoShen modes or three PvP kinds) and records its fight type, enemy team, cost
 * and slot count. One frame later, LoadFightType builds the title, the enemy row, the player slot
 * row and the scrolling pick lists, then restores the last saved team from PlayerPrefs. Clicks on
 * pick-list icons and slot cards edit fightlist, and every edit reruns TeamAn, both foot lists,
 * the leader label and the near/far numbering. FightClick packs the team into Dt.inst, saves it,
 * passes the SendHttp gate and sends the matching request; PreDataFinish then plays the VS
 * animation and loads the battle scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	public class UWinTeam : UWin
	{
		/// <summary>
		/// Root UI object, used to send network requests and to open or remove the windows around
		/// this one.
		/// </summary>
		public UMain mRt;
		/// <summary>
		/// Parent of the title, head and foot containers, and of the monster cards, alerts and info
		/// boxes this window shows.
		/// </summary>
		private RgContainer mTeamMain;
		private RgContainer mTitleContainer;
		private RgLabel bigTitleLabel;
		private RgLabel smallTitleLabel;
		private RgLabel bigLeaderLabel;
		private RgLabel smallLeaderLabel;
		/// <summary>
		/// Outer container built in AddStatic; the open and close window effects run on it.
		/// </summary>
		private RgContainer bgContainer;
		private RgContainer mHeadContainer;
		private RgContainer mHeadMaskTeam;
		/// <summary>
		/// Holds the fight button, the own-unit pick list and the friend/info area; LoadFoot
		/// destroys and rebuilds it.
		/// </summary>
		private RgContainer mFootContainer;
		private RgContainer mFootMaskTeam;
		/// <summary>
		/// Mask for the lower area; LoadFootMaskFriend destroys its parent and makes a new one on
		/// every call.
		/// </summary>
		private RgContainer mFootMaskFriend;
		private RgContainer mFootScrollCont;
		private UIScrollBar mFootScrollBar;
		/// <summary>
		/// VS emblem that vsAn scales up and fades out.
		/// </summary>
		private RgSprite vsSp;
		/// <summary>
		/// Full-screen backdrop, hidden until vsAn fades it in.
		/// </summary>
		private RgSprite mVsBg;
		/// <summary>
		/// One entry per team slot, in slot order. An entry is string.Empty for a vacated slot, or
		/// a decimal index. Below teamlist.Count it points into teamlist; otherwise into
		/// friendpetList at index minus teamlist.Count. Example with 10 own units: "3" is
		/// teamlist[3] and "11" is friendpetList[1]. Slots are emptied rather than removed, so
		/// later members keep their positions, and the list never grows past maxFight.
		/// </summary>
		private List<string> fightlist = new List<string>();
		/// <summary>
		/// Number of team slots. SetLevel overwrites it with the level's teamMax, or with 5 for
		/// player duels and revenge fights.
		/// </summary>
		private int maxFight = 3;
		private string titleName = string.Empty;
		private string smallName = string.Empty;
		/// <summary>
		/// Cost shown on the fight button; for Block and City, LoadFootBtn multiplies it by
		/// level.doubleNum.
		/// </summary>
		private int power = 1;
		/// <summary>
		/// Enemy team drawn by MonsterAn; for stage levels it is the last entry of the level's
		/// monsterList.
		/// </summary>
		private LSTeam monsterTeam;
		/// <summary>
		/// Own units that may join the team, sorted by UWinTool.SortUnit with Material units left
		/// out; fightlist stores indices into this list.
		/// </summary>
		public List<RDUnit> teamlist = new List<RDUnit>();
		private Vector3 teamPos = Vector3.zero;
		/// <summary>
		/// World position of the friend mask, carried over when LoadFootMaskFriend rebuilds it;
		/// Vector3.zero means no position was saved.
		/// </summary>
		private Vector3 friendPos = Vector3.zero;
		private RDMap.Levels level;
		private UtilValueClass.ValueEnum mLevelType;
		/// <summary>
		/// Built from the fight type, the parent id and the level id joined by '_', for example
		/// "2_3_100305" for a level in block 3; the PvP kinds use only the type and the opponent
		/// id.
		/// </summary>
		private string fightSid = string.Empty;
		private string playerID = string.Empty;
		/// <summary>
		/// Slot index just changed by AddRole or RemoveRole; GetTeamTexture resets it to -1 once
		/// that slot's card is built.
		/// </summary>
		private int anIndex = -1;
		private const string kDataTeamList = "kDataTeamList";
		/// <summary>
		/// Numeric mode set in SetLevel: 1 City, 2 Block, 3 PVPSys, 4 PVPUser, 5 PVPRevenge, 6
		/// ShiLianTa, 7 MoShenZhan, 8 MoShenZhanWake. It selects the button icon, the friend area
		/// content, the PlayerPrefs suffix, the request key and the scene-load branch.
		/// </summary>
		private int fightType;

		/// <summary>
		/// Tracks which unit a head slot currently shows, so TeamAn rebuilds only the slots whose
		/// unit changed.
		/// </summary>
		public class UnitShow
		{
			public int index;

			public RDUnit rdUnit;

			private RgContainer mCont;

			/// <summary>
			/// Assigning a new container first destroys the old one through UtilG.Destory, so each
			/// holder owns at most one live container.
			/// </summary>
			public RgContainer cont
			{
				get
				{
					return this.mCont;
				}
				set
				{
					this.mCont = UtilG.Destory<RgContainer>(this.mCont);
					this.mCont = value;
				}
			}

			public static UWinTeam.UnitShow Create(int _index)
			{
				UWinTeam.UnitShow unitShow = new UWinTeam.UnitShow();
				return unitShow;
			}

			private UnitShow()
			{
			}
		}

		/// <summary>
		/// State for one entry of the own-unit pick list: the unit, its list index and whether its
		/// icon currently carries the selection hook. LoadFootMaskTeam uses it to redraw only
		/// entries whose selection changed.
		/// </summary>
		public class UnitCtrl
		{
			public RDUnit rdUnit;

			public int index;

			public DCamp.CampEnum campEnum;

			public bool selected;

			private RgContainer mCont;

			/// <summary>
			/// Same replace-and-destroy rule as UnitShow.cont.
			/// </summary>
			public RgContainer cont
			{
				get
				{
					return this.mCont;
				}
				set
				{
					this.mCont = UtilG.Destory<RgContainer>(this.mCont);
					this.mCont = value;
				}
			}

			private UnitCtrl()
			{
			}

			public static UWinTeam.UnitCtrl Create(RDUnit _rdUnit, int _idx)
			{
				UWinTeam.UnitCtrl unitCtrl = new UWinTeam.UnitCtrl
				{
					rdUnit = _rdUnit,
					index = _idx
				};
				return unitCtrl;
			}
		}

		/// <summary>
		/// Maps head slot index to UnitShow; TeamAn fills it lazily.
		/// </summary>
		private Dictionary<int, UWinTeam.UnitShow> mShowUnitShowDic = new Dictionary<int, UWinTeam.UnitShow>();

		/// <summary>
		/// Maps teamlist index to UnitCtrl; LoadFootMaskTeam fills it lazily.
		/// </summary>
		private Dictionary<int, UWinTeam.UnitCtrl> mShowUnitCtrlDic = new Dictionary<int, UWinTeam.UnitCtrl>();

		/// <summary>
		/// Parameters of the last fight request (keys such as "a", "d" and "fid"), handed to
		/// Dt.inst.fightResultDict before the battle scene loads.
		/// </summary>
		private Dictionary<string, string> fightResultDict = new Dictionary<string, string>();

		/// <summary>
		/// Win count copied from Dt.inst.dPVP.pvpuser.cnt for player duels; it decides which buff
		/// lines the friend area shows.
		/// </summary>
		private int successCount;

		private UWinTeam.UnitCtrl mCurUnitCtrl;

		private UWinTeam.UnitCtrl mPreUnitCtrl;

		private RDPVPSys.RDPVPSysItem pvpsysitem;

		private RDPVPUser.RDPVPUserItem pvpuseritem;

		private RDPVPRecord.RDPVPRecordItem pvprecorditem;

		/// <summary>
		/// Unit whose leader skill is active. It is paired with mIsLeader and set to null whenever
		/// that unit leaves the team.
		/// </summary>
		private RDUnit mLeaderUnit = new RDUnit();

		/// <summary>
		/// Maps unit id to {was leader when built, unit, leader_frame sprite, leader_frame_2
		/// sprite}. ExchangeLeader and TeamAn use it to toggle the two frames of a card already on
		/// screen. An entry is written once per id and removed when the unit leaves.
		/// </summary>
		private Dictionary<int, object[]> mRecordLeader = new Dictionary<int, object[]>();

		/// <summary>
		/// Units whose slot card exists, keyed by id. GetTeamTexture adds them; AddRole and
		/// RemoveRole remove them. Used by the duplicate-kind check and the summon prompt count.
		/// </summary>
		public Dictionary<int, RDUnit> mCurrTeamList = new Dictionary<int, RDUnit>();

		/// <summary>
		/// Debounce for the fight button: FightClick clears it, and a 1.5 second delay sets it
		/// again.
		/// </summary>
		private bool mIsFightClick = true;

		/// <summary>
		/// Alert text looked up once when the window is constructed; SendHttp shows it before
		/// offering the summon screen.
		/// </summary>
		private string mFightPromptTxt = Lang.inst().Get(2, 194, new object[0]);

		/// <summary>
		/// First empty slot found by the last TeamAn pass, or -1 when every slot is filled.
		/// </summary>
		private int currentIndex;

		private List<RDFriend.RDFriendpet> friendpetList = new List<RDFriend.RDFriendpet>();

		/// <summary>
		/// Maps unit id to {id, unit, card container, range label}; UpdateAllWeTeamFormation
		/// rewrites the label of each entry.
		/// </summary>
		private Dictionary<int, object[]> mWeUnitFormationData = new Dictionary<int, object[]>();

		/// <summary>
		/// Own members with castRange of 1 or less, rebuilt from fightlist on each formation
		/// update.
		/// </summary>
		public Dictionary<int, RDUnit> mWeNearUnitData = new Dictionary<int, RDUnit>();

		public Dictionary<int, RDUnit> mWeFarUnitData = new Dictionary<int, RDUnit>();

		/// <summary>
		/// Enemy units with castRange of 1 or less, collected while MonsterAn draws cards; their
		/// count at draw time numbers each new label.
		/// </summary>
		public Dictionary<int, RDUnit> mEnemyNearUnitData = new Dictionary<int, RDUnit>();

		public Dictionary<int, RDUnit> mEnemyFarUnitData = new Dictionary<int, RDUnit>();

		/// <summary>
		/// Seconds the current press has lasted, accumulated by TimedLongPressed.
		/// </summary>
		private float mLongClickDelta;

		private RDUnit mLongClickRDUnit;

		/// <summary>
		/// Set once a press passes 0.3 seconds; AddRole and RemoveRole return at once while it is
		/// set.
		/// </summary>
		private bool mLongClickInvalid;

		/// <summary>
		/// Set by OnDragHandle when the pressed element moves, so a press that was really a drag
		/// opens no card.
		/// </summary>
		private bool mLongClickDraged;

		private bool mIsLeader;

		private bool mIsFriendGuide;

		/// <summary>
		/// Order matters here. AddStatic creates bgContainer and mTeamMain, which the open effect
		/// and every later Load method build on. The world map effect is switched off while this
		/// window is open, and the guide steps run last.
		/// </summary>
		public override void Init(UMain _uMain)
		{
			this.mRt = _uMain;
			this.mIsFightClick = true;
			this.AddStatic();
			if (this.bgContainer != null && this.bgContainer.tf != null)
			{
				UtilUI.SetWinNewEffect2(this.bgContainer, null);
			}
			if (this.mRt.uWorldMap != null)
			{
				this.mRt.uWorldMap.SetEffect(false);
			}
			this.InitGuide();
		}

		/// <summary>
		/// Acts only while Cf.IS_GUIDE is set. At step four_one, sub-step 2, it stays at 2 when
		/// GuideManager.IsChoosePet(1) is empty, or moves to 3 for one entry and 4 for more, then
		/// runs the compulsory guide. Step eight_one is entered when that step is pending and the
		/// selected city level has id 100107.
		/// </summary>
		private void InitGuide()
		{
			if (Cf.IS_GUIDE)
			{
				// Logs the IsChoosePet counts for indices 0 through 7, for tracing only.
				for (int i = 0; i <= 7; i++)
				{
					UtilG.Log("GuideManager.IsChoosePet(" + i + ").Count=======" + GuideManager.IsChoosePet(i).Count);
				}
				UtilG.Log("Cf.GUIDE_STEP=======Init======小步骤=========" + Cf.GUIDE_STEP);
				UtilG.Log("Cf.GUIDE_STEP_IDX=======Init==小步骤=========" + Cf.GUIDE_STEP_IDX);
				RDMap.Levels levelsValue = UtilValueClass.GetCityValue().vLevel;
				if (Cf.IsHaveGuide(Cf.GuideStep.Step_four_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_four_one)
				{
					if (Cf.GUIDE_STEP_IDX == 2)
					{
						if (GuideManager.IsChoosePet(1).Count == 0)
						{
							GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
						}
						else if (GuideManager.IsChoosePet(1).Count == 1)
						{
							Cf.GUIDE_STEP_IDX = 3;
							GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
						}
						else
						{
							Cf.GUIDE_STEP_IDX = 4;
							GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
						}
					}
				}
				else if (Cf.IsHaveGuide(Cf.GuideStep.Step_eight_one) && levelsValue != null && levelsValue.id == 100107)
				{
					Cf.GUIDE_STEP = Cf.GuideStep.Step_eight_one;
					Cf.GUIDE_STEP_IDX = 1;
					UI.instance.uMain.UpdateGuide();
				}
			}
		}

		/// <summary>
		/// SetLevel must run before the one-frame-delayed LoadFightType it schedules, because that
		/// method builds the UI from the title, cost, slot count and enemy team set here. Each case
		/// also writes Dt.inst.mapOrCity and Dt.inst.fightTeamSid, which SendHttp and CloseWin
		/// later branch on. PVPUser and PVPRevenge do not schedule LoadFightType; they request the
		/// opponent's team, and PvpTeamDataFinish builds the window.
		/// </summary>
		public void SetLevel(UtilValueClass.ValueEnum vEnum)
		{
			if (Dt.inst.dPetTest != null && Dt.inst.dPetTest.unitList != null)
			{
				List<RDUnit> list = UWinTool.SortUnit(Dt.inst.dPetTest.unitList);
				this.teamlist.Clear();
				int i = 0;
				int count = list.Count;
				// Copies the sorted list without Material units; teamlist is cleared first, so a
				// repeated call does not duplicate entries.
				while (i < count)
				{
					if (list[i].kindFunc != Cf.AtkOrDef.Material)
					{
						this.teamlist.Add(list[i]);
					}
					i++;
				}
				if (Cf.IS_GUIDE && this.IsGuideStore(Cf.GUIDE_STEP))
				{
					this.GuideStore();
				}
			}
			else
			{
				UtilG.Log("error team");
			}
			this.mLevelType = vEnum;
			switch (vEnum)
			{
			case UtilValueClass.ValueEnum.Block:
			{
				Dt.inst.mapOrCity = Cf.MapOrCityEnum.Map;
				RDMap.Block blockValue = UtilValueClass.GetBlockValue().vBlock;
				RDMap.Levels vLevel = UtilValueClass.GetBlockValue().vLevel;
				// Block uses fight type 2. Its fightTeamSid joins Cf.MAP_ID_DEFAULT, the block id
				// and the level id with commas.
				int num = 2;
				this.fightSid = string.Concat(new object[]
				{
					num,
					"_",
					blockValue.id,
					"_",
					vLevel.id
				});
				this.fightType = num;
				this.titleName = blockValue.name + " - ";
				Dt.inst.fightTeamSid = string.Concat(new object[]
				{
					Cf.MAP_ID_DEFAULT,
					",",
					blockValue.id,
					",",
					vLevel.id
				});
				if (vLevel != null)
				{
					this.level = vLevel;
					this.power = vLevel.power;
					this.smallName = vLevel.name;
					this.maxFight = vLevel.teamMax;
					if (vLevel.monsterList != null && vLevel.monsterList.Count > 0)
					{
						// The level's last enemy team is the one shown in the head row.
						this.monsterTeam = vLevel.monsterList[vLevel.monsterList.Count - 1];
					}
				}
				// Deferred one frame; LoadFightType then builds the whole window from the values
				// set above.
				base.RegisterFrameDelay(new MDele.MCallback(this.LoadFightType), 1);
				UtilG.Log("UtilValueClass.ValueEnum.Block");
				break;
			}
			case UtilValueClass.ValueEnum.City:
			{
				Dt.inst.mapOrCity = Cf.MapOrCityEnum.City;
				RDMap.City city = UtilValueClass.GetCityValue().vCity;
				RDMap.Levels vLevel2 = UtilValueClass.GetCityValue().vLevel;
				int num2 = 1;
				// City's fightTeamSid has no map prefix: only the city id and the level id.
				Dt.inst.fightTeamSid = city.id + "," + vLevel2.id;
				this.fightSid = string.Concat(new object[]
				{
					num2,
					"_",
					city.id,
					"_",
					vLevel2.id
				});
				this.fightType = num2;
				this.titleName = city.name + "-";
				if (vLevel2 != null)
				{
					this.level = vLevel2;
					this.power = vLevel2.power;
					this.smallName = vLevel2.name;
					this.maxFight = vLevel2.teamMax;
					if (vLevel2.monsterList != null && vLevel2.monsterList.Count > 0)
					{
						this.monsterTeam = vLevel2.monsterList[vLevel2.monsterList.Count - 1];
					}
				}
				base.RegisterFrameDelay(new MDele.MCallback(this.LoadFightType), 1);
				break;
			}
			case UtilValueClass.ValueEnum.ShiLianTa:
			{
				Dt.inst.mapOrCity = Cf.MapOrCityEnum.SLT;
				RDMap.Shilianta shiliantaValue = UtilValueClass.GetShiliantaValue().vShilianta;
				RDMap.Levels vLevel3 = UtilValueClass.GetShiliantaValue().vLevel;
				int num3 = 6;
				Dt.inst.fightTeamSid = shiliantaValue.id + "," + vLevel3.id;
				this.fightSid = string.Concat(new object[]
				{
					num3,
					"_",
					shiliantaValue.id,
					"_",
					vLevel3.id
				});
				this.fightType = num3;
				this.titleName = shiliantaValue.name + "-";
				if (vLevel3 != null)
				{
					this.level = vLevel3;
					this.power = vLevel3.power;
					this.smallName = vLevel3.name;
					this.maxFight = vLevel3.teamMax;
					if (vLevel3.monsterList != null && vLevel3.monsterList.Count > 0)
					{
						this.monsterTeam = vLevel3.monsterList[vLevel3.monsterList.Count - 1];
					}
				}
				base.RegisterFrameDelay(new MDele.MCallback(this.LoadFightType), 1);
				break;
			}
			case UtilValueClass.ValueEnum.MoShenZhan:
			{
				Dt.inst.mapOrCity = Cf.MapOrCityEnum.MoShen;
				RDMap.MoShen moShenValue = UtilValueClass.GetMoShenValue().vMoShen;
				RDMap.Levels vLevel4 = UtilValueClass.GetBlockValue().vLevel;
				int num4 = 7;
				this.fightSid = string.Concat(new object[]
				{
					num4,
					"_",
					moShenValue.id,
					"_",
					vLevel4.id
				});
				this.fightType = num4;
				this.titleName = moShenValue.name + " - ";
				Dt.inst.fightTeamSid = string.Concat(new object[]
				{
					Cf.MAP_ID_DEFAULT,
					",",
					moShenValue.id,
					",",
					vLevel4.id
				});
				if (vLevel4 != null)
				{
					this.level = vLevel4;
					this.power = vLevel4.power;
					this.smallName = vLevel4.name;
					this.maxFight = vLevel4.teamMax;
					if (vLevel4.monsterList != null && vLevel4.monsterList.Count > 0)
					{
						this.monsterTeam = vLevel4.monsterList[vLevel4.monsterList.Count - 1];
					}
				}
				base.RegisterFrameDelay(new MDele.MCallback(this.LoadFightType), 1);
				break;
			}
			case UtilValueClass.ValueEnum.MoShenZhanWake:
			{
				Dt.inst.mapOrCity = Cf.MapOrCityEnum.MoShenWake;
				RDMap.MoShenWake moShenWakeValue = UtilValueClass.GetMoShenWakeValue().vMoShenWake;
				RDMap.Levels vLevel5 = UtilValueClass.GetBlockValue().vLevel;
				int num5 = 8;
				this.fightSid = string.Concat(new object[]
				{
					num5,
					"_",
					moShenWakeValue.id,
					"_",
					vLevel5.id
				});
				this.fightType = num5;
				this.titleName = moShenWakeValue.name + " - ";
				Dt.inst.fightTeamSid = string.Concat(new object[]
				{
					Cf.MAP_ID_DEFAULT,
					",",
					moShenWakeValue.id,
					",",
					vLevel5.id
				});
				if (vLevel5 != null)
				{
					this.level = vLevel5;
					this.power = vLevel5.power;
					this.smallName = vLevel5.name;
					this.maxFight = vLevel5.teamMax;
					if (vLevel5.monsterList != null && vLevel5.monsterList.Count > 0)
					{
						this.monsterTeam = vLevel5.monsterList[vLevel5.monsterList.Count - 1];
					}
				}
				base.RegisterFrameDelay(new MDele.MCallback(this.LoadFightType), 1);
				break;
			}
			case UtilValueClass.ValueEnum.PVPSys:
			{
				Dt.inst.mapOrCity = Cf.MapOrCityEnum.PVC;
				int num6 = 3;
				RDPVPSys.RDPVPSysItem pVPSys = UtilValueClass.GetPVPSys();
				this.pvpsysitem = pVPSys;
				// System PvP: fightTeamSid is the item's pid, the cost is curLevel.consumpPVP, and
				// curLevel's first team is the enemy.
				Dt.inst.fightTeamSid = pVPSys.pid + string.Empty;
				this.fightSid = string.Concat(new object[]
				{
					num6,
					"_",
					pVPSys.id
				});
				this.fightType = num6;
				this.titleName = Lang.inst().Get(2, 171, new object[0]);
				if (pVPSys.curLevel != null)
				{
					this.power = this.pvpsysitem.curLevel.consumpPVP;
					this.maxFight = this.pvpsysitem.curLevel.teamMax;
					this.monsterTeam = pVPSys.curLevel.monsterList[0];
				}
				base.RegisterFrameDelay(new MDele.MCallback(this.LoadFightType), 1);
				UtilG.Log("UtilValueClass.ValueEnum.PVPSys");
				break;
			}
			case UtilValueClass.ValueEnum.PVPUser:
			{
				Dt.inst.mapOrCity = Cf.MapOrCityEnum.PVP;
				int num7 = 4;
				RDPVPUser.RDPVPUserItem pVPUser = UtilValueClass.GetPVPUser();
				this.playerID = pVPUser.id;
				Dt.inst.fightTeamSid = pVPUser.id;
				this.fightSid = string.Concat(new object[]
				{
					num7,
					"_",
					pVPUser.id
				});
				this.fightType = num7;
				this.pvpuseritem = pVPUser;
				this.titleName = Lang.inst().Get(2, 171, new object[0]);
				this.power = 1;
				// Player duels use five slots and a cost of 1. The enemy team arrives later
				// through PvpTeamDataFinish, after this g7 request.
				this.maxFight = 5;
				this.successCount = Dt.inst.dPVP.pvpuser.cnt;
				RgNetwork.SendHttp(this.mRt, "action", "&key=g7&fid=" + this.pvpuseritem.id, 0);
				UtilG.Log("UtilValueClass.ValueEnum.PVPUser");
				break;
			}
			case UtilValueClass.ValueEnum.PVPRevenge:
			{
				Dt.inst.mapOrCity = Cf.MapOrCityEnum.PVPB;
				int num8 = 5;
				RDPVPRecord.RDPVPRecordItem pVPRevenge = UtilValueClass.GetPVPRevenge();
				this.playerID = pVPRevenge.id;
				Dt.inst.fightTeamSid = pVPRevenge.rid + string.Empty;
				this.fightSid = string.Concat(new object[]
				{
					num8,
					"_",
					pVPRevenge.id
				});
				this.fightType = num8;
				this.pvprecorditem = pVPRevenge;
				this.titleName = Lang.inst().Get(2, 171, new object[0]);
				this.power = 1;
				// Revenge fights use the same five slots and cost of 1, with the record's rid as
				// fightTeamSid.
				this.maxFight = 5;
				RgNetwork.SendHttp(this.mRt, "action", "&key=g7&fid=" + this.pvprecorditem.id, 0);
				UtilG.Log("UtilValueClass.ValueEnum.PVPRevenge");
				break;
			}
			}
			// The title is stored globally; for the PvP kinds it is a localized text rather than a
			// stage name.
			Dt.inst.currentMapName = this.titleName;
		}

		/// <summary>
		/// Receives the opponent's defence units. It sorts them with UWinTool.SortDefenceUnit,
		/// wraps them in a new LSTeam as the enemy team and builds the window. Null input or a null
		/// unit list leaves everything untouched, so the window stays unbuilt.
		/// </summary>
		public void PvpTeamDataFinish(RDPvpPet pet)
		{
			if (pet != null)
			{
				UtilG.Log("pet.unitList:" + pet.unitList);
				if (pet.unitList != null)
				{
					UWinTool.SortDefenceUnit(pet.unitList);
					this.monsterTeam = new LSTeam();
					this.monsterTeam.monsterList = pet.unitList;
					this.LoadFightType();
				}
			}
		}

		/// <summary>
		/// Monster card click. The listener parameter is the enemy list index as text, set by
		/// GetMonsterTexture. The card gets Z -2000 so it sits in front of the window.
		/// </summary>
		public void ShowMonster(GameObject _go)
		{
			string s = (string)RgView.GetListener(_go).parameter;
			int index = int.Parse(s);
			RDUnit rdUnit = this.monsterTeam.monsterList[index];
			RgContainer rgContainer = UWinTool.ShowMonsterCard(this.mTeamMain, null, null, 1, 1, 0f, 0f, 10, rdUnit, false, 0f);
			rgContainer.Z = -2000f;
		}

		/// <summary>
		/// Opened by a long press; shows the same card as ShowMonster, drawn 46 units higher.
		/// </summary>
		public void ShowPet(RDUnit _rdUnit)
		{
			RgContainer rgContainer = UWinTool.ShowMonsterCard(this.mTeamMain, null, null, 1, 1, 0f, 46f, 10, _rdUnit, false, 0f);
			rgContainer.Z = -2000f;
		}

		/// <summary>
		/// Shows the leader's skill description. It falls back to text 172 when there is no leader,
		/// the leader lacks a usable leader skill, or the description is empty.
		/// </summary>
		public void LoadLeaderLabel()
		{
			if (this.mIsLeader && this.mLeaderUnit != null)
			{
				if (this.IsHaveLeaderSkill(this.mLeaderUnit))
				{
					if (!string.IsNullOrEmpty(this.mLeaderUnit.leaderSkill.desc))
					{
						this.smallLeaderLabel.Text = this.mLeaderUnit.leaderSkill.desc;
					}
					else
					{
						this.smallLeaderLabel.Text = Lang.inst().Get(2, 172, new object[0]);
					}
				}
				else
				{
					this.smallLeaderLabel.Text = Lang.inst().Get(2, 172, new object[0]);
				}
			}
			else
			{
				this.smallLeaderLabel.Text = Lang.inst().Get(2, 172, new object[0]);
			}
		}

		/// <summary>
		/// Click on a filled head slot card. The parameter is {slot index as text, unit, container,
		/// texture}, set by GetTeamTexture. The unit leaves the current team, the formation data
		/// and the leader record, and its fightlist entry becomes string.Empty so the slot keeps
		/// its place. The slots, both pick lists, the leader label and the near/far numbering are
		/// then redrawn.
		/// </summary>
		public void RemoveRole(GameObject _go)
		{
			if (this.mLongClickInvalid)
			{
				return;
			}
			object[] array = (object[])RgView.GetListener(_go).parameter;
			string s = (string)array[0];
			int num = int.Parse(s);
			RDUnit rDUnit = (RDUnit)array[1];
			if (this.mCurrTeamList.ContainsKey(rDUnit.id))
			{
				this.mCurrTeamList.Remove(rDUnit.id);
			}
			if (this.mWeUnitFormationData.ContainsKey(rDUnit.id))
			{
				this.mWeUnitFormationData.Remove(rDUnit.id);
			}
			if (this.mIsLeader && this.mLeaderUnit.id == rDUnit.id)
			{
				this.mLeaderUnit = null;
				this.mIsLeader = false;
			}
			// Dropping the record lets a fresh card for this unit register new frame sprites when
			// it returns.
			if (this.mRecordLeader != null && this.mRecordLeader.Count != 0 && this.mRecordLeader.ContainsKey(rDUnit.id))
			{
				this.mRecordLeader.Remove(rDUnit.id);
			}
			// The length check guards against a slot index past the list's current end.
			if (this.fightlist.Count >= num + 1)
			{
				if (!(string.Empty == this.fightlist[num]))
				{
					this.fightlist[num] = string.Empty;
					this.anIndex = num;
				}
			}
			// TeamAn rebuilds only the changed slot; the pick list then updates its hook marks,
			// and the labels follow.
			this.TeamAn(false);
			this.LoadFootMaskTeam();
			this.LoadFootMaskFriend();
			this.LoadLeaderLabel();
			this.UpdateAllWeTeamFormation();
		}

		/// <summary>
		/// Click on a slot card's name plate. The parameter is {unit id, unit, container,
		/// leader_frame, leader_frame_2}. Units without a leader skill are ignored, so their null
		/// frame sprites are never touched. When a leader exists, that leader's card switches to
		/// leader_frame_2 and this card to leader_frame. When no leader exists, only the label is
		/// refreshed.
		/// </summary>
		private void ExchangeLeader(GameObject _go)
		{
			object[] array = (object[])RgView.GetListener(_go).parameter;
			int index = (int)array[0];
			RDUnit rDUnit = (RDUnit)array[1];
			if (!this.IsHaveLeaderSkill(rDUnit))
			{
				return;
			}
			if (this.mLeaderUnit != null)
			{
				if (index == this.mLeaderUnit.id)
				{
					return;
				}
				if (this.mRecordLeader.ContainsKey(this.mLeaderUnit.id))
				{
					object[] array2 = this.mRecordLeader[this.mLeaderUnit.id];
					RgSprite rgSprite = (RgSprite)array2[2];
					rgSprite.active = false;
					RgSprite rgSprite2 = (RgSprite)array2[3];
					rgSprite2.active = true;
				}
				RgSprite rgSprite3 = (RgSprite)array[3];
				rgSprite3.active = true;
				RgSprite rgSprite4 = (RgSprite)array[4];
				rgSprite4.active = false;
				this.mLeaderUnit = rDUnit;
				this.mIsLeader = true;
			}
			this.LoadLeaderLabel();
		}

		/// <summary>
		/// Click on a pick-list icon; the parameter is {list index as text, unit, container, icon}.
		/// Clicking an icon already in fightlist empties its slot. Otherwise the index goes into
		/// the first empty slot, or is appended while the list is shorter than maxFight. Refusals
		/// play the error sound, show a prompt and shake the icon.
		/// </summary>
		public void AddRole(GameObject _go)
		{
			if (this.mLongClickInvalid)
			{
				return;
			}
			object[] array = (object[])RgView.GetListener(_go).parameter;
			string s = (string)array[0];
			RgContainer rgContainer = null;
			if (array[2] != null)
			{
				rgContainer = (RgContainer)array[2];
			}
			RDUnit rDUnit = (RDUnit)array[1];
			// Material units can never join; prompt 173 explains the refusal.
			if (rDUnit.kindFunc == Cf.AtkOrDef.Material)
			{
				Sound.instance.Play("internalSound/Sound/UIError");
				UWinTool.ShowTextPrompt(this, Lang.inst().Get(2, 173, new object[0]), 10, 0f);
				UtilUI.SetShakeEffectWithAtten(rgContainer, 20f, 30f, 13f, 16f);
				return;
			}
			// Two own units with the same kindId but different ids may not fight together; friend
			// units skip this check.
			bool flag = false;
			List<RDUnit> list = new List<RDUnit>();
			foreach (KeyValuePair<int, RDUnit> current in this.mCurrTeamList)
			{
				list.Add(current.Value);
			}
			for (int i = 0; i < list.Count; i++)
			{
				if (!rDUnit.isFrd && !list[i].isFrd && list[i].kindId == rDUnit.kindId && list[i].id != rDUnit.id)
				{
					flag = true;
					break;
				}
			}
			if (flag)
			{
				UWinTool.ShowSubmitAlert(this, Lang.inst().Get(2, 1148, new object[0]), 10, null, null, 1, false, true);
				return;
			}
			int num = this.fightlist.IndexOf(s);
			if (num != -1)
			{
				this.fightlist[num] = string.Empty;
				this.anIndex = num;
			}
			else
			{
				// An index at or past teamlist.Count is a friend pet. Only one friend may be in
				// the team at a time, so a second one is refused with prompt 174.
				if (int.Parse(s) >= this.teamlist.Count)
				{
					for (int j = 0; j < this.fightlist.Count; j++)
					{
						if (!(string.Empty == this.fightlist[j]))
						{
							int num2 = int.Parse(this.fightlist[j]);
							if (num2 >= this.teamlist.Count)
							{
								Sound.instance.Play("internalSound/Sound/UIError");
								UWinTool.ShowTextPrompt(this, Lang.inst().Get(2, 174, new object[0]), 10, 0f);
								UtilUI.SetShakeEffectWithAtten(rgContainer, 20f, 30f, 13f, 16f);
								return;
							}
						}
					}
				}
				// The first vacated slot is filled before anything is appended, so removed slots
				// are reused from the left. Example: fightlist ["0", "", "4"] plus index 7 gives
				// ["0", "7", "4"] and sets anIndex to 1.
				num = this.fightlist.IndexOf(string.Empty);
				if (num != -1)
				{
					this.fightlist[num] = s;
					this.anIndex = num;
				}
				else if (this.fightlist.Count < this.maxFight)
				{
					this.anIndex = this.fightlist.Count;
					this.fightlist.Add(s);
				}
				else
				{
					Sound.instance.Play("internalSound/Sound/UIError");
					UWinTool.ShowTextPrompt(this, Lang.inst().Get(2, 174, new object[0]), 10, 0f);
					UtilUI.SetShakeEffectWithAtten(rgContainer, 20f, 30f, 13f, 16f);
					return;
				}
			}
			// Stale formation data is always dropped, so GetTeamTexture registers the new card's
			// range label.
			if (this.mWeUnitFormationData.ContainsKey(rDUnit.id))
			{
				this.mWeUnitFormationData.Remove(rDUnit.id);
			}
			// If the unit is in the current team, this click removed it; otherwise it was just
			// added and its voice line plays.
			if (this.mCurrTeamList.ContainsKey(rDUnit.id))
			{
				this.mCurrTeamList.Remove(rDUnit.id);
				if (this.mLeaderUnit != null && this.mLeaderUnit.id == rDUnit.id)
				{
					this.mLeaderUnit = null;
					this.mIsLeader = false;
				}
				if (this.mRecordLeader != null && this.mRecordLeader.Count != 0 && this.mRecordLeader.ContainsKey(rDUnit.id))
				{
					this.mRecordLeader.Remove(rDUnit.id);
				}
			}
			else
			{
				// The sound path is the unit's model name plus "_01"; a null result only skips the
				// volume change.
				ESound eSound = Sound.instance.Play("externalSound/UnitSound/" + rDUnit.model.modelName + "_01");
				if (eSound != null)
				{
					eSound.audioSource.volume = 0.8f;
				}
			}
			this.TeamAn(false);
			this.LoadFootMaskTeam();
			this.LoadFootMaskFriend();
			this.LoadLeaderLabel();
			this.UpdateAllWeTeamFormation();
		}

		/// <summary>
		/// Builds one enemy card at (x, y) in the head row: a slot background, a portrait whose
		/// click opens ShowMonster with index, a marker for boss units, and a range label. The
		/// label number is the count of enemies of that range already recorded plus one, so the
		/// first far enemy gets 1 and the second 2. The unit is then recorded by id.
		/// </summary>
		private void GetMonsterTexture(RDUnit _unit, RgContainer parent, float x = 0f, float y = 0f, int depth = 1, int index = 0)
		{
			RgContainer rgContainer = RgCreator.CreateContainer(parent, "mItem", x, y, depth, 0f);
			// The card starts at y 300 and is moved to y after its parts are added.
			rgContainer.SetPos(x, 300f);
			RgCreator.CreateTexture(parent, "async_internalNGUI/Textures/BaseBig/card_cao", "card_cao", x - 2f, y - 15.5f, 1, UIWidget.Pivot.Center);
			KeyValuePair<string, string> unitTeamImgInfo = UtilItem.GetUnitTeamImgInfo(_unit);
			UIEventListener eventLis = RgCreator.CreateTexture(rgContainer, unitTeamImgInfo.Value, unitTeamImgInfo.Key, 0f, -131f, 2, UIWidget.Pivot.Bottom).GetEventLis(false, true, null);
			eventLis.parameter = index + string.Empty;
			eventLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(eventLis.onClick, new UIEventListener.VoidDelegate(this.ShowMonster));
			if (_unit != null && _unit.boss)
			{
				RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "kulou", 0f, -107f, 4, UIWidget.Pivot.Center, 0f);
			}
			rgContainer.SetPos(x, y);
			RgSprite rgSprite = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "head_bg_2", 0f, -74f, 4, UIWidget.Pivot.Center, 0f);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite.SetWH(54f, 30f);
			RgSprite rgSprite2 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, -74f, 5, UIWidget.Pivot.Center, 0f);
			rgSprite2.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite2.SetWH(70f, 46f);
			string text = string.Empty;
			// castRange above 1 counts as far; anything else counts as near.
			if (_unit.castRange > 1)
			{
				if (this.mEnemyFarUnitData != null)
				{
					text = Lang.inst().Get(2, 175, new object[0]) + (this.mEnemyFarUnitData.Count + 1);
				}
			}
			else if (this.mEnemyNearUnitData != null)
			{
				text = Lang.inst().Get(2, 176, new object[0]) + (this.mEnemyNearUnitData.Count + 1);
			}
			RgCreator.CreateText(rgContainer, text, 0f, -74f, 20, 20, UIWidget.Pivot.Center, 0f, uint.MaxValue);
			if (_unit.castRange > 1)
			{
				if (!this.mEnemyFarUnitData.ContainsKey(_unit.id))
				{
					this.mEnemyFarUnitData.Add(_unit.id, _unit);
				}
			}
			else if (!this.mEnemyNearUnitData.ContainsKey(_unit.id))
			{
				this.mEnemyNearUnitData.Add(_unit.id, _unit);
			}
		}

		/// <summary>
		/// Builds one head slot card and registers the unit in mCurrTeamList, mWeUnitFormationData
		/// and, when it has a usable leader skill, mRecordLeader. With _isbool false the card is
		/// fixed: no click-to-remove, no drag, no leader frames, and a text in place of the leader
		/// switch. A null unit yields an empty container, which TeamAn uses to clear a slot. The
		/// first leader-capable unit built while no leader is set becomes the leader.
		/// </summary>
		private RgContainer GetTeamTexture(RDUnit _unit, RgContainer parent, float x = 0f, float y = 0f, int depth = 1, int index = 0, bool an = false, bool _isbool = true)
		{
			RgContainer result = RgCreator.CreateContainer(parent, "mItem", x, y, depth, 0f);
			result.SetPos(x, 300f);
			if (_unit != null)
			{
				KeyValuePair<string, string> unitTeamImgInfo = UtilItem.GetUnitTeamImgInfo(_unit);
				RgTexture rgTexture = RgCreator.CreateTexture(result, unitTeamImgInfo.Value, unitTeamImgInfo.Key, 0f, -131f, 2, UIWidget.Pivot.Bottom);
				UIEventListener eventLis = rgTexture.GetEventLis(false, true, null);
				// Same layout that RemoveRole and OnLongPressed read: index text at 0, unit at 1,
				// and the texture at 3 for the press tint.
				eventLis.parameter = new object[]
				{
					index + string.Empty,
					_unit,
					result,
					rgTexture
				};
				if (_isbool)
				{
					eventLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(eventLis.onClick, new UIEventListener.VoidDelegate(this.RemoveRole));
					eventLis.onDrag = (UIEventListener.VectorDelegate)Delegate.Combine(eventLis.onDrag, new UIEventListener.VectorDelegate(this.OnDragHandle));
				}
				eventLis.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(eventLis.onPress, new UIEventListener.BoolDelegate(this.OnLongPressed));
				RgSprite rgSprite = RgCreator.CreateSprite(result, "externalNGUI/Atlas/Base/Base", "panel_bg_19", 0f, -107f, 3, UIWidget.Pivot.Center, 0f);
				rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
				rgSprite.SetWH(83f, 49f);
				RgSprite rgSprite2 = null;
				RgSprite rgSprite3 = null;
				// leader_frame marks the active leader and leader_frame_2 any other leader-capable
				// member; exactly one of the pair is active.
				if (this.IsHaveLeaderSkill(_unit) && _isbool)
				{
					bool flag = false;
					rgSprite2 = RgCreator.CreateSprite(result, "externalNGUI/Atlas/Base/Base", "leader_frame", 0f, -107f, 5, UIWidget.Pivot.Center, 0f);
					rgSprite2.active = false;
					rgSprite3 = RgCreator.CreateSprite(result, "externalNGUI/Atlas/Base/Base", "leader_frame_2", 0f, -107f, 4, UIWidget.Pivot.Center, 0f);
					rgSprite3.active = false;
					if (!this.mIsLeader)
					{
						rgSprite2.active = true;
						rgSprite3.active = false;
						this.mLeaderUnit = _unit;
						this.mIsLeader = true;
						flag = true;
					}
					else if (this.mLeaderUnit != null && this.mLeaderUnit.id == _unit.id)
					{
						rgSprite2.active = true;
						rgSprite3.active = false;
						this.mLeaderUnit = _unit;
						this.mIsLeader = true;
						flag = true;
					}
					else
					{
						rgSprite3.active = true;
						rgSprite2.active = false;
						flag = false;
					}
					// Only the first card built for an id is recorded, and the entry stays until
					// the unit leaves the team.
					if (!this.mRecordLeader.ContainsKey(_unit.id))
					{
						object[] value = new object[]
						{
							flag,
							_unit,
							rgSprite2,
							rgSprite3
						};
						this.mRecordLeader.Add(_unit.id, value);
					}
				}
				RgSprite rgSprite4 = RgCreator.CreateSprite(result, "externalNGUI/Atlas/Base/Base", "head_bg_2", 0f, -74f, 4, UIWidget.Pivot.Center, 0f);
				rgSprite4.SetStyle(UIBasicSprite.Type.Sliced);
				rgSprite4.SetWH(54f, 30f);
				RgSprite rgSprite5 = RgCreator.CreateSprite(result, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, -74f, 5, UIWidget.Pivot.Center, 0f);
				rgSprite5.SetStyle(UIBasicSprite.Type.Sliced);
				rgSprite5.SetWH(70f, 46f);
				// The first text is "遠" when castRange is not 1 and "近" when it is;
				// UpdateAllWeTeamFormation replaces it with a numbered label.
				string s = (_unit.castRange != 1) ? "遠" : "近";
				RgLabel rgLabel = RgCreator.CreateText(result, s, 0f, -74f, 20, 20, UIWidget.Pivot.Center, 0f, uint.MaxValue);
				if (!this.mWeUnitFormationData.ContainsKey(_unit.id))
				{
					object[] value2 = new object[]
					{
						_unit.id,
						_unit,
						result,
						rgLabel
					};
					this.mWeUnitFormationData.Add(_unit.id, value2);
				}
				UIEventListener eventLis2 = rgSprite.GetEventLis(false, false, null);
				object[] array = new object[5];
				array[0] = _unit.id;
				array[1] = _unit;
				array[2] = result;
				array[3] = rgSprite2;
				array[4] = rgSprite3;
				eventLis2.parameter = array;
				if (_isbool)
				{
					eventLis2.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(eventLis2.onClick, new UIEventListener.VoidDelegate(this.ExchangeLeader));
				}
				else
				{
					RgCreator.CreateText(result, Lang.inst().Get(2, 177, new object[0]), 0f, -107f, 14, 18, UIWidget.Pivot.Center, 0f, 4209818623u);
				}
				// A unit is counted once by id, even when its card is rebuilt.
				if (!this.mCurrTeamList.ContainsKey(_unit.id))
				{
					this.mCurrTeamList.Add(_unit.id, _unit);
					this.SetLeaderSkillGuide();
				}
			}
			// Both branches move the card to its final position; anIndex is cleared once the
			// changed slot has been built.
			if (this.anIndex == index || an)
			{
				result.SetPos(x, y);
				this.anIndex = -1;
			}
			else
			{
				result.SetPos(x, y);
			}
			UtilUI.ContRotYShowEffect(result, 30f, null);
			return result;
		}

		private void SetLeaderSkillGuide()
		{
			if (this.mCurrTeamList == null || this.mCurrTeamList.Count <= 1)
			{
				return;
			}
		}

		/// <summary>
		/// Draws the enemy row on the right, one card per frame. Cards are 81 units apart, starting
		/// at -162, or at -182 for City and the two MoShen kinds. With fewer than five enemies, the
		/// row shifts right by 81 for each missing card. Example: three enemies starting from -162
		/// begin at -162 + 162 = 0, so they sit at x 0, 81 and 162 and end where a five-card row
		/// ends.
		/// </summary>
		private void MonsterAn()
		{
			RgContainer tHeadMaskMonster = RgCreator.CreateContainer(this.mHeadContainer, "tHeadMaskMonster", 252f, 87f, 7, 0f);
			tHeadMaskMonster.SetScale(0.9f);
			float startFloat = -162f;
			if (this.mLevelType == UtilValueClass.ValueEnum.City || this.mLevelType == UtilValueClass.ValueEnum.MoShenZhan || this.mLevelType == UtilValueClass.ValueEnum.MoShenZhanWake)
			{
				startFloat = -182f;
			}
			if (this.monsterTeam != null && this.monsterTeam.monsterList != null)
			{
				List<RDUnit> tMonsList = this.monsterTeam.monsterList;
				int count = tMonsList.Count;
				if (count < 5)
				{
					startFloat += (float)(81 * (5 - count));
				}
				for (int i = 0; i < count; i++)
				{
					// The index travels through the delay parameters instead of being captured
					// from i, so each delayed call builds its own card.
					tHeadMaskMonster.RegisterFrameDelay(delegate(object[] _params)
					{
						int num = (int)_params[0];
						RDUnit rdUnit = tMonsList[num];
						this.GetMonsterTexture(rdUnit, tHeadMaskMonster, startFloat + (float)(81 * num), 0f, 1, num);
					}, i, new object[]
					{
						i
					});
				}
			}
		}

		/// <summary>
		/// Redraws the player slot row. Slot i sits at x = -162 + 81*i, and its empty background
		/// texture is made only once, when the slot's UnitShow is first created. A slot is rebuilt
		/// only when it changes: an emptied slot gets an empty container, a new or different unit
		/// gets a new card, and the same unit is left as is. currentIndex ends as the first empty
		/// slot.
		/// </summary>
		private void TeamAn(bool an = false)
		{
			this.currentIndex = -1;
			if (this.mHeadMaskTeam == null)
			{
				this.mHeadMaskTeam = RgCreator.CreateContainer(this.mHeadContainer, "mHeadMaskTeam", -252f, 87f, 7, 0f);
				this.mHeadMaskTeam.SetScale(0.9f);
			}
			float num = -162f;
			for (int i = 0; i < this.maxFight; i++)
			{
				RDUnit rdUnit = null;
				if (this.fightlist.Count > i && !(string.Empty == this.fightlist[i]))
				{
					int num2 = int.Parse(this.fightlist[i]);
					if (this.teamlist.Count > num2)
					{
						rdUnit = this.teamlist[num2];
					}
					else
					{
						// Friend pets are found at index minus teamlist.Count and flagged isFrd.
						rdUnit = this.friendpetList[num2 - this.teamlist.Count].unit;
						rdUnit.isFrd = true;
					}
				}
				else if (this.currentIndex == -1)
				{
					this.currentIndex = i;
				}
				UWinTeam.UnitShow unitShow = null;
				float num3 = num + (float)(81 * i);
				float num4 = 0f;
				if (!this.mShowUnitShowDic.ContainsKey(i))
				{
					unitShow = UWinTeam.UnitShow.Create(i);
					this.mShowUnitShowDic.Add(i, unitShow);
					RgCreator.CreateTexture(this.mHeadMaskTeam, "async_internalNGUI/Textures/BaseBig/card_cao", "card_cao", num3 - 2f, num4 - 15.5f, 1, UIWidget.Pivot.Center);
				}
				else
				{
					unitShow = this.mShowUnitShowDic[i];
				}
				if (rdUnit == null)
				{
					if (unitShow.rdUnit != null)
					{
						RgContainer cont = this.GetTeamTexture(null, this.mHeadMaskTeam, num3, num4, 1, i, false, true);
						unitShow.cont = cont;
						unitShow.rdUnit = null;
					}
				}
				else if (unitShow.rdUnit == null)
				{
					RgContainer cont2 = this.GetTeamTexture(rdUnit, this.mHeadMaskTeam, num3, num4, 1, i, an, true);
					unitShow.cont = cont2;
					unitShow.rdUnit = rdUnit;
				}
				else if (unitShow.rdUnit.id == rdUnit.id)
				{
					if (this.IsHaveLeaderSkill(rdUnit) && !this.mIsLeader && this.mRecordLeader != null && this.mRecordLeader.Count != 0 && this.mRecordLeader.ContainsKey(rdUnit.id))
					{
						object[] array = this.mRecordLeader[rdUnit.id];
						RgSprite rgSprite = (RgSprite)array[2];
						if (rgSprite != null && rgSprite.go != null)
						{
							rgSprite.active = true;
						}
						RgSprite rgSprite2 = (RgSprite)array[3];
						if (rgSprite2 != null && rgSprite2.go != null)
						{
							rgSprite2.active = false;
						}
						this.mLeaderUnit = rdUnit;
						this.mIsLeader = true;
					}
				}
				else
				{
					RgContainer cont3 = this.GetTeamTexture(rdUnit, this.mHeadMaskTeam, num3, num4, 1, i, an, true);
					unitShow.cont = cont3;
					unitShow.rdUnit = rdUnit;
				}
			}
		}

		/// <summary>
		/// Builds one pick-list icon: portrait, stars, level or a max badge, type badge, a lock for
		/// Material units, and the selection hook when type is 1. A click adds or removes the unit
		/// through AddRole, a press feeds the long-press preview, and dragging scrolls the list.
		/// The content is built now when _offset is 0 or less, otherwise that many frames later;
		/// the delayed build stops if the item was destroyed in the meantime.
		/// </summary>
		private RgContainer GetTeamRole(RDUnit _unit, RgContainer parent, float x = 0f, float y = 0f, int depth = 1, int index = 0, int type = 0, int _offset = 0)
		{
			RgContainer mItem = RgCreator.CreateContainer(parent, "mItem", x, y, depth, 0f);
			MDele.MCallback method = null;
			method = delegate
			{
				if (mItem == null || mItem.tf == null)
				{
					return;
				}
				KeyValuePair<string, string> unitIconInfo = UtilItem.GetUnitIconInfo(_unit);
				RgSprite rgSprite = RgCreator.CreateSprite(mItem, unitIconInfo.Value, unitIconInfo.Key, 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
				rgSprite.SetWH(79f, 79f);
				RgSprite rgSprite2 = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 3, UIWidget.Pivot.Center, 0f);
				UWinTool.GetUnitStarWhole(_unit, mItem, -27f, 29f, 4, 0, 22, false);
				if (_unit.lv != _unit.lvMax)
				{
					RgLabel rgLabel = RgCreator.CreateText(mItem, "NGUI/Font/num", _unit.lv + string.Empty, 32f, -22f, 4, 25, UIWidget.Pivot.Right, 0f, 4209818623u);
					rgLabel.SetOutline(255u, 1f, 1f);
				}
				else
				{
					RgSprite maxSprite = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "max", 37.3f, -22f, 12, UIWidget.Pivot.Right, 0f);
					maxSprite.Width = (int)((float)maxSprite.Width * 0.8f);
				}
				string str = string.Empty;
				// The badge sprite name is "pet_type_" plus the numeric kindFunc value.
				str = "pet_type_" + (int)_unit.kindFunc;
				RgSprite rgSprite3 = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", str, 31f, 27.5f, 12, UIWidget.Pivot.Center, 0f);
				rgSprite3.SetScale(0.9f);
				if (_unit.kindFunc == Cf.AtkOrDef.Material)
				{
					RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "lock_1", 17f, -17f, 15, UIWidget.Pivot.Center, 0f);
				}
				if (type == 1)
				{
					RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "hook_1", -18f, 22f, 11, UIWidget.Pivot.Center, 0f);
				}
				UIEventListener eventLis = rgSprite2.GetEventLis(false, false, null);
				object[] array = new object[4];
				array[0] = index + string.Empty;
				array[1] = _unit;
				array[2] = mItem;
				array[3] = rgSprite;
				eventLis.parameter = array;
				eventLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(eventLis.onClick, new UIEventListener.VoidDelegate(this.AddRole));
				eventLis.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(eventLis.onPress, new UIEventListener.BoolDelegate(this.OnLongPressed));
				eventLis.onDrag = (UIEventListener.VectorDelegate)Delegate.Combine(eventLis.onDrag, new UIEventListener.VectorDelegate(this.OnDragHandle));
				// parent.parent is the scroll view that holds the mask, so dragging an icon
				// scrolls the list.
				UIDragScrollView uIDragScrollView = rgSprite2.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring, this.mFootScrollBar);
				if (uIDragScrollView != null && uIDragScrollView.scrollView != null)
				{
					uIDragScrollView.scrollView.showScrollBars = UIScrollView.ShowCondition.WhenDragging;
				}
			};
			if (_offset <= 0)
			{
				method();
			}
			else
			{
				mItem.RegisterFrameDelay(method, _offset);
			}
			return mItem;
		}

		/// <summary>
		/// Builds one friend pet icon like GetTeamRole, adding the friend's name and a fixed number
		/// label: "15" when flag is 0, otherwise "10". index is teamlist.Count plus the friend's
		/// position, matching how fightlist stores friends. The unit is marked isFrd.
		/// </summary>
		private RgContainer GetFriendRole(RDFriend.RDFriendpet _fp, RgContainer parent, float x = 0f, float y = 0f, int depth = 1, int index = 0, int type = 0)
		{
			RgContainer result = RgCreator.CreateContainer(parent, "mItem", x, y, depth, 0f);
			RgSprite rgSprite = RgCreator.CreateSprite(result, "externalNGUI/Atlas/Base/Base", "head_bg", 0f, 0f, 0, UIWidget.Pivot.Center, 0f);
			rgSprite.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
			rgSprite.SetWH(93f, 93f);
			RDUnit unit = _fp.unit;
			unit.isFrd = true;
			KeyValuePair<string, string> unitIconInfo = UtilItem.GetUnitIconInfo(unit);
			RgSprite rgSprite2 = RgCreator.CreateSprite(result, unitIconInfo.Value, unitIconInfo.Key, 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
			rgSprite2.SetWH(79f, 79f);
			RgSprite rgSprite3 = RgCreator.CreateSprite(result, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 3, UIWidget.Pivot.Center, 0f);
			UWinTool.GetUnitStar(unit, result, -27f, 29f, 4, 0, 22, false);
			RgLabel rgLabel = RgCreator.CreateText(result, "NGUI/Font/num", string.Empty, 32f, -22f, 14, 20, UIWidget.Pivot.Right, 0f, 4209818623u);
			rgLabel.Overflow = UILabel.Overflow.ResizeFreely;
			rgLabel.Text = unit.lv + string.Empty;
			rgLabel.SetOutline(255u, 1f, 1f);
			RgLabel rgLabel2 = RgCreator.CreateText(result, string.Empty, 0f, -52f, 15, 18, UIWidget.Pivot.Center, 0f, 4209818623u);
			rgLabel2.Text = _fp.name;
			// A name wider than 89 is cut to its first three characters plus "...".
			if (rgLabel2.Width > 89)
			{
				rgLabel2.Text = rgLabel2.Text.Substring(0, 3) + "...";
			}
			rgLabel2.SetMaxLines(1);
			rgLabel2.SetMaxWidth(89);
			RgSprite rgSprite4 = RgCreator.CreateSprite(result, "externalNGUI/Atlas/Base/Base", "flag_21", -21f, -71f, 11, UIWidget.Pivot.Center, 0f);
			rgSprite4.SetScale(0.3f);
			RgLabel rgLabel3 = RgCreator.CreateText(result, "NGUI/Font/num", string.Empty, -7f, -74f, 15, 18, UIWidget.Pivot.Left, 0f, 4209818623u);
			if (_fp.flag == 0)
			{
				rgLabel3.Text = "15";
			}
			else
			{
				rgLabel3.Text = "10";
			}
			rgLabel3.SetMaxLines(1);
			string str = string.Empty;
			str = "pet_type_" + (int)unit.kindFunc;
			RgSprite typeSprite = RgCreator.CreateSprite(result, "externalNGUI/Atlas/Base/Base", str, 31f, 27.5f, 12, UIWidget.Pivot.Center, 0f);
			typeSprite.SetScale(0.9f);
			if (type == 1)
			{
				RgCreator.CreateSprite(result, "externalNGUI/Atlas/Base/Base", "hook_1", -18f, 22f, 11, UIWidget.Pivot.Center, 0f);
			}
			UIEventListener eventLis = rgSprite.GetEventLis(false, false, null);
			object[] array = new object[4];
			array[0] = index + string.Empty;
			array[1] = unit;
			array[2] = result;
			array[3] = rgSprite2;
			eventLis.parameter = array;
			eventLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(eventLis.onClick, new UIEventListener.VoidDelegate(this.AddRole));
			eventLis.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(eventLis.onPress, new UIEventListener.BoolDelegate(this.OnLongPressed));
			eventLis.onDrag = (UIEventListener.VectorDelegate)Delegate.Combine(eventLis.onDrag, new UIEventListener.VectorDelegate(this.OnDragHandle));
			return result;
		}

		/// <summary>
		/// A leader skill counts only when it exists and its level is 1 or more.
		/// </summary>
		private bool IsHaveLeaderSkill(RDUnit _unit)
		{
			return _unit.leaderSkill != null && _unit.leaderSkill.lv >= 1;
		}

		/// <summary>
		/// Creates the leader caption, the leader description label reset to text 172, the VS
		/// sprite, and a full-screen backdrop twice the app size that stays hidden until vsAn fades
		/// it in. Its own panel at depth 8 keeps it above the rows.
		/// </summary>
		private void LoadHeadVS()
		{
			RgContainer rgContainer = RgCreator.CreateContainer(this.mHeadContainer, "tHeadVSContainer", 0f, 0f, 1, 0f);
			rgContainer.SetPanel(false).depth = 8;
			rgContainer.SetPanel(false).sortingOrder = 8;
			this.bigLeaderLabel = RgCreator.CreateText(rgContainer, string.Empty, -435f, 226f, 11, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
			this.bigLeaderLabel.Text = Lang.inst().Get(2, 178, new object[0]);
			this.bigLeaderLabel.SetColor(Color.yellow);
			this.bigLeaderLabel.SetOutline(255u, 2f, 2f);
			this.smallLeaderLabel = RgCreator.CreateText(rgContainer, string.Empty, -253f, 226f, 11, 20, UIWidget.Pivot.Left, 0f, 4209818623u);
			this.smallLeaderLabel.Text = Lang.inst().Get(2, 172, new object[0]);
			this.smallLeaderLabel.SetMaxWidth(550);
			this.smallLeaderLabel.SetColor(Color.yellow);
			this.smallLeaderLabel.SetOutline(255u, 2f, 2f);
			this.vsSp = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "vs_1", 0f, 100f, 20, UIWidget.Pivot.Center, 0f);
			this.mVsBg = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 18, UIWidget.Pivot.Center, 0f);
			this.mVsBg.SetStyle(UIBasicSprite.Type.Sliced);
			this.mVsBg.SetColor(1u);
			this.mVsBg.SetWH(Cf.screenToAppWidth * 2f, Cf.screenToAppHeight * 2f);
			this.mVsBg.active = false;
		}

		/// <summary>
		/// Rebuilds the title bar. The stage name is capped at width 500; the level name starts
		/// right after it and is capped so both fit within 330. Example: a title 200 wide puts the
		/// level name at x -248, and a level name 180 wide would reach 380, so it is limited to
		/// 130. The close button calls CloseWin.
		/// </summary>
		private void LoadTitle()
		{
			if (this.mTitleContainer != null)
			{
				this.mTitleContainer = UtilG.Destory<RgContainer>(this.mTitleContainer);
			}
			this.mTitleContainer = RgCreator.CreateContainer(this.mTeamMain, "mTitleContainer", 0f, 0f, 3, 0f);
			if (Cf.IS_CLEANOUT)
			{
				RgSprite rgSprite = RgCreator.CreateSprite(this.mTitleContainer, "externalNGUI/Atlas/Text/Text", "saodangzhunbei", 0f, 297f, 1, UIWidget.Pivot.Center, 0f);
			}
			else if (Cf.IS_CLEANOUTFIVE)
			{
				RgSprite rgSprite2 = RgCreator.CreateSprite(this.mTitleContainer, "externalNGUI/Atlas/Text/Text", "saodangzhunbei", 0f, 297f, 1, UIWidget.Pivot.Center, 0f);
			}
			else
			{
				RgSprite rgSprite3 = RgCreator.CreateSprite(this.mTitleContainer, "externalNGUI/Atlas/Text/Text", "zhandouzhunbei", 0f, 297f, 1, UIWidget.Pivot.Center, 0f);
			}
			this.bigTitleLabel = RgCreator.CreateText(this.mTitleContainer, string.Empty, -448f, 274f, 11, 29, UIWidget.Pivot.Left, 0f, 4209818623u);
			this.bigTitleLabel.SetMaxLines(1);
			this.bigTitleLabel.Overflow = UILabel.Overflow.ResizeFreely;
			this.bigTitleLabel.Text = this.titleName;
			this.bigTitleLabel.SetColor(4226001407u);
			this.bigTitleLabel.SetOutline(255u, 1f, 1f);
			float num = this.bigTitleLabel.Width;
			if (num > 500f)
			{
				num = 500f;
				this.bigTitleLabel.SetMaxWidth(500);
			}
			if (this.smallName != null)
			{
				this.smallTitleLabel = RgCreator.CreateText(this.mTitleContainer, string.Empty, -448f + num, 274f, 11, 21, UIWidget.Pivot.Left, 0f, 4209818623u);
				this.smallTitleLabel.SetMaxLines(1);
				this.smallTitleLabel.Overflow = UILabel.Overflow.ResizeFreely;
				this.smallTitleLabel.Text = this.smallName;
				this.smallTitleLabel.SetColor(uint.MaxValue);
				this.smallTitleLabel.SetOutline(255u, 1f, 1f);
				float num2 = this.smallTitleLabel.Width;
				if (num + this.smallTitleLabel.Width > 330f)
				{
					num2 = 330f - num;
					this.smallTitleLabel.SetMaxWidth((int)num2);
				}
			}
			RgSprite rgSprite4 = RgCreator.CreateSprite(this.mTitleContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 419f, 288f, 1, UIWidget.Pivot.Center, 0f);
			UIEventListener eventLis = rgSprite4.GetEventLis(true, true, null);
			eventLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(eventLis.onClick, new UIEventListener.VoidDelegate(this.CloseWin));
		}

		/// <summary>
		/// Builds the static frame, once per Init: root panel at depth 4, a colour cover layer,
		/// bgContainer in its own panel at depth 6 and Z -601, mTeamMain inside it for the parts
		/// that get rebuilt, then the backgrounds, captions and formation button. The large panel
		/// texture gets a collider.
		/// </summary>
		private void AddStatic()
		{
			base.SetPanel(false).depth = 4;
			base.SetPanel(false).sortingOrder = 4;
			UtilUI.CreateColorCoverLayer(this, 1f);
			this.bgContainer = RgCreator.CreateContainer(this, "mTeamMain", 0f, 0f, 0, 0f);
			this.bgContainer.SetPanel(false).depth = 6;
			this.bgContainer.SetPanel(false).sortingOrder = 6;
			this.bgContainer.Z = -601f;
			this.mTeamMain = RgCreator.CreateContainer(this.bgContainer, "mTeamMain", 0f, 0f, 0, 0f);
			RgTexture rgTexture = RgCreator.CreateTexture(this.bgContainer, "internalNGUI/Textures/panel_0", "panel_0", 0f, -5f, 0, UIWidget.Pivot.Center);
			rgTexture.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 125f));
			rgTexture.SetWH(955f, 627f);
			rgTexture.GetCollider();
			UtilUI.WinScaleEffect(this.bgContainer, rgTexture);
			RgCreator.CreateSprite(this.bgContainer, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0f, 293f, 1, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite = RgCreator.CreateSprite(this.bgContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0f, 58f, 1, UIWidget.Pivot.Center, 0f);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite.SetWH(910f, 394f);
			RgSprite rgSprite2 = RgCreator.CreateSprite(this.bgContainer, "externalNGUI/Atlas/Base/Base", "panel_box_3", 0f, 104f, 2, UIWidget.Pivot.Center, 0f);
			rgSprite2.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite2.SetWH(890f, 287f);
			RgSprite rgSprite3 = RgCreator.CreateSprite(this.bgContainer, "externalNGUI/Atlas/Base/Base", "panel_box_2", -74f, -230f, 2, UIWidget.Pivot.Center, 0f);
			rgSprite3.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite3.SetWH(758f, 137f);
			RgLabel rgLabel = RgCreator.CreateText(this.bgContainer, string.Empty, -430.8f, -91f, 11, 25, UIWidget.Pivot.Left, 0f, 4209818623u);
			rgLabel.SetSpacling(2, 2);
			rgLabel.SetMaxWidth(70);
			rgLabel.SetOutline(858993663u, 1.5f, 1.5f);
			rgLabel.Text = Lang.inst().Get(2, 193, new object[0]);
			RgCreator.CreateSprite(this.bgContainer, "externalNGUI/Atlas/Base/Base", "flag_22", -344f, -90f, 2, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite4 = RgCreator.CreateSprite(this.bgContainer, "externalNGUI/Atlas/Base/Base", "flag_22", -434f, -150f, 1, UIWidget.Pivot.Center, 0f);
			rgSprite4.tf.localEulerAngles = new Vector3(0f, 0f, -90f);
			rgSprite4.SetScale(0.5f);
			RgLabel rgLabel2 = RgCreator.CreateText(this.bgContainer, string.Empty, -415f, -150f, 11, 18, UIWidget.Pivot.Left, 0f, 4209818623u);
			rgLabel2.SetOutline(255u, 1f, 1f);
			rgLabel2.Text = Lang.inst().Get(2, 179, new object[0]);
			RgSprite rgSprite5 = RgCreator.CreateSprite(this.bgContainer, "externalNGUI/Atlas/Base/Base", "flag_21", -130f, -150f, 11, UIWidget.Pivot.Center, 0f);
			rgSprite5.SetScale(0.3f);
			RgSprite rgSprite6 = RgCreator.CreateSprite(this.bgContainer, "externalNGUI/Atlas/Base/Base", "bg_76", 0f, 5f, 2, UIWidget.Pivot.Center, 0f);
			rgSprite6.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite6.SetWH(68f, 68f);
			UIEventListener eventLis = rgSprite6.GetEventLis(true, true, null);
			// The formation button asks the root UI to open the formation window.
			eventLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(eventLis.onClick, new UIEventListener.VoidDelegate(this.ClickFormation));
			RgCreator.CreateSprite(this.bgContainer, "externalNGUI/Atlas/Text/Text", "zhenxing_2", 0f, 5f, 5, UIWidget.Pivot.Center, 0f);
		}

		private void ClickFormation(GameObject _go)
		{
			UtilG.Log("阵型按钮点击=========================>>>>>>>>");
			this.mRt.UpdateWinFormation();
		}

		/// <summary>
		/// Destroys and recreates the head container, then its VS layer; TeamAn and MonsterAn add
		/// the slot and enemy rows later.
		/// </summary>
		private void LoadHead()
		{
			if (this.mHeadContainer != null)
			{
				this.mHeadContainer = UtilG.Destory<RgContainer>(this.mHeadContainer);
			}
			this.mHeadContainer = RgCreator.CreateContainer(this.mTeamMain, "mHeadContainer", 0f, 0f, 3, 0f);
			this.LoadHeadVS();
		}

		private void FightPress(GameObject _obj, bool _pressed)
		{
		}

		/// <summary>
		/// Builds the start button. The cost icon depends on fightType (icon 2004 for types 3 to 5,
		/// otherwise 2003). The cost number is power times level.doubleNum for Block and City, so
		/// power 6 with doubleNum 2 shows 12. The caption depends on the cleanout flags. A click
		/// calls FightClick, with the hidden btn_1 sprite passed as the click parameter.
		/// </summary>
		private void LoadFootBtn()
		{
			RgContainer rgContainer = RgCreator.CreateContainer(this.mFootContainer, "mFootBtnContainer", 0f, 0f, 1, 0f);
			RgContainer rgContainer2 = RgCreator.CreateContainer(rgContainer, "startContainer", 0f, 0f, 1, 0f);
			RgSprite rgSprite = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "bg_5", 383.3f, -229f, 1, UIWidget.Pivot.Center, 0f);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite.SetWH(144f, 135f);
			RgSprite rgSprite2 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "btn_1", 383.3f, -229f, 2, UIWidget.Pivot.Center, 0f);
			rgSprite2.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite2.SetWH(144f, 135f);
			rgSprite2.active = false;
			string s = UtilUI.GetPngByIdSmall(2003);
			if (this.fightType == 1)
			{
				s = UtilUI.GetPngByIdSmall(2003);
			}
			else if (this.fightType == 2)
			{
				s = UtilUI.GetPngByIdSmall(2003);
			}
			else if (this.fightType == 3)
			{
				s = UtilUI.GetPngByIdSmall(2004);
			}
			else if (this.fightType == 4)
			{
				s = UtilUI.GetPngByIdSmall(2004);
			}
			else if (this.fightType == 5)
			{
				s = UtilUI.GetPngByIdSmall(2004);
			}
			RgSprite rgSprite3 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", s, 372f, -199.3f, 3, UIWidget.Pivot.Center, 0f);
			rgSprite3.SetWHScale(0.8f);
			RgLabel rgLabel = RgCreator.CreateText(rgContainer2, "NGUI/Font/num", string.Empty, 402.6f, -210.2f, 13, 30, UIWidget.Pivot.Left, 0f, 4209818623u);
			if (this.mLevelType == UtilValueClass.ValueEnum.Block || this.mLevelType == UtilValueClass.ValueEnum.City)
			{
				rgLabel.Text = this.power * this.level.doubleNum + string.Empty;
			}
			else
			{
				rgLabel.Text = this.power + string.Empty;
			}
			rgLabel.SetOutline(858993612u, 1.3f, 1.3f);
			if (Cf.IS_CLEANOUT)
			{
				RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Text/Text", "kaishisaodang", 383f, -253.7f, 3, UIWidget.Pivot.Center, 0f);
			}
			else if (Cf.IS_CLEANOUTFIVE)
			{
				RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Text/Text", "kaishisaodang", 383f, -253.7f, 3, UIWidget.Pivot.Center, 0f);
			}
			else
			{
				RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Text/Text", "kaishizhandou", 383f, -253.7f, 3, UIWidget.Pivot.Center, 0f);
			}
			UIEventListener eventLis = rgSprite.GetEventLis(false, true, null);
			eventLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(eventLis.onClick, new UIEventListener.VoidDelegate(this.FightClick));
			eventLis.parameter = rgSprite2;
			eventLis.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(eventLis.onPress, new UIEventListener.BoolDelegate(this.FightPress));
		}

		/// <summary>
		/// Builds or updates the own-unit pick list. The mask and scroll bar are made once. Each
		/// teamlist index gets a UnitCtrl on its first pass and is redrawn only when its selection
		/// (its index appears in fightlist) differs from what the icon shows. Icons sit at x =
		/// -333.5 + 89*i.
		/// </summary>
		private void LoadFootMaskTeam()
		{
			if (this.mFootMaskTeam == null)
			{
				this.mFootMaskTeam = UtilUI.CreateMask(this.mFootContainer, new Vector3(64f, -87f, 0f), new Vector4(0f, 0f, 760f, 102f), 7, 7, false, default(Vector2));
			}
			if (this.mFootScrollCont == null)
			{
				this.mFootScrollCont = UtilUI.SetScrollBar(this.mFootContainer, 730f, 10);
				this.mFootScrollCont.X = 70f;
				this.mFootScrollCont.Y = -134f;
				this.mFootScrollCont.RZ = 90f;
				this.mFootScrollCont.SX = 0.5f;
				this.mFootScrollBar = this.mFootScrollCont.go.GetComponent<UIScrollBar>();
			}
			int num = 0;
			int num2 = 5;
			float num3 = -333.5f;
			int count = this.teamlist.Count;
			if (Cf.IS_GUIDE && this.IsGuideStore(Cf.GUIDE_STEP))
			{
				this.GuideStore();
			}
			for (int i = 0; i < count; i++)
			{
				RDUnit rDUnit = this.teamlist[i];
				bool isSelected = false;
				if (this.fightlist.Contains(i + string.Empty))
				{
					isSelected = true;
				}
				UWinTeam.UnitCtrl unitCtrl = null;
				if (!this.mShowUnitCtrlDic.ContainsKey(i))
				{
					unitCtrl = UWinTeam.UnitCtrl.Create(rDUnit, i);
					this.mShowUnitCtrlDic.Add(i, unitCtrl);
					unitCtrl.rdUnit = rDUnit;
					// Staggers the work: the first six icons built in one call appear at once, and
					// each later one waits one frame more, since the delay is max(0, built - 5).
					int num4 = num - num2;
					unitCtrl.cont = this.GetTeamRole(rDUnit, this.mFootMaskTeam, num3 + 89f * (float)i, 0f, 1, i, 0, Mathf.Max(0, num4));
					unitCtrl.selected = false;
					num++;
				}
				else
				{
					unitCtrl = this.mShowUnitCtrlDic[i];
				}
				// Only a changed selection triggers a rebuild, and setting cont destroys the old
				// icon.
				if (isSelected != unitCtrl.selected)
				{
					int num4 = num - num2;
					unitCtrl.cont = this.GetTeamRole(rDUnit, this.mFootMaskTeam, num3 + 89f * (float)i, 0f, 1, i, (!isSelected) ? 0 : 1, Mathf.Max(0, num4));
					unitCtrl.selected = isSelected;
					num++;
				}
			}
		}

		private bool IsGuideStore(Cf.GuideStep _step)
		{
			return false;
		}

		/// <summary>
		/// Reorders teamlist in place. The double loop swaps any pair where the later-checked unit
		/// has a lower lv, which leaves the units ordered from highest lv to lowest; the first unit
		/// with kindId 500049 is then swapped to the front.
		/// </summary>
		private void GuideStore()
		{
			int count = this.teamlist.Count;
			for (int i = 0; i < count; i++)
			{
				for (int j = 0; j < count; j++)
				{
					if (this.teamlist[j].lv < this.teamlist[i].lv)
					{
						RDUnit value = this.teamlist[i];
						this.teamlist[i] = this.teamlist[j];
						this.teamlist[j] = value;
					}
				}
			}
			for (int i = 0; i < count; i++)
			{
				RDUnit rDUnit = this.teamlist[i];
				if (rDUnit.kindId == 500049)
				{
					RDUnit value = this.teamlist[0];
					this.teamlist[0] = rDUnit;
					this.teamlist[i] = value;
					break;
				}
			}
		}

		/// <summary>
		/// Rebuilds the lower area on every call: the old mask's parent is destroyed and a new mask
		/// is made, restoring the previous position unless it was zero. In the allowed modes, types
		/// 1 and 2 list friend pets with an add hint after the last one (or on its own when there
		/// are none), types 3 and 5 show text 184, and type 4 shows PvP buff lines. Every other
		/// mode shows only text 184.
		/// </summary>
		private void LoadFootMaskFriend()
		{
			bool flag = true;
			if (flag)
			{
				// Friend pets are offered only when no cleanout or trial tower flag is set and the
				// mode is not City, SLT or MoShen.
				if (!Cf.IS_CLEANOUT && !Cf.IS_CLEANOUTFIVE && !Cf.IS_SHILIANTA && Dt.inst.mapOrCity != Cf.MapOrCityEnum.City && Dt.inst.mapOrCity != Cf.MapOrCityEnum.SLT && Dt.inst.mapOrCity != Cf.MapOrCityEnum.MoShen)
				{
					if (this.mFootMaskFriend != null)
					{
						this.friendPos = this.mFootMaskFriend.tf.position;
						UtilG.Destory<RgContainer>(this.mFootMaskFriend.parent);
					}
					this.mFootMaskFriend = UtilUI.CreateMask(this.mFootContainer, new Vector3(-74f, -230f, 0f), new Vector4(0f, 0f, 747f, 131f), 7, 7, false, default(Vector2));
					if (!this.friendPos.Equals(Vector3.zero))
					{
						this.mFootMaskFriend.tf.position = this.friendPos;
					}
					if (this.fightType == 1 || this.fightType == 2)
					{
						float num = -333.5f;
						int count = this.friendpetList.Count;
						int count2 = this.teamlist.Count;
						for (int i = 0; i < count; i++)
						{
							RDFriend.RDFriendpet fp = this.friendpetList[i];
							int type = 0;
							// Friend indices follow the own units, so friend i is stored as i +
							// teamlist.Count.
							if (this.fightlist.Contains(i + count2 + string.Empty))
							{
								type = 1;
							}
							RgContainer rgContainer = this.GetFriendRole(fp, this.mFootMaskFriend, num + 89f * (float)i, 20f, 1, i + count2, type);
							if (i == count - 1)
							{
								RgContainer rgContainer2 = RgCreator.CreateContainer(this.mFootMaskFriend, "mAddItem", num + 89f * (float)(i + 1), 20f, 1, 0f);
								RgSprite rgSprite = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "flag_1", -15f, 0f, 1, UIWidget.Pivot.Center, 0f);
								rgSprite.SetDragScroll(this.mFootMaskFriend.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
								rgSprite.SetWH(28f, 32f);
								RgLabel rgLabel = RgCreator.CreateText(rgContainer2, string.Empty, 10f, 0f, 11, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
								rgLabel.Overflow = UILabel.Overflow.ResizeFreely;
								rgLabel.Text = Lang.inst().Get(2, 183, new object[0]);
							}
						}
						if (count == 0)
						{
							RgContainer rgContainer3 = RgCreator.CreateContainer(this.mFootMaskFriend, "mAddItem", num, 0f, 1, 0f);
							RgSprite rgSprite2 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "flag_1", -15f, 0f, 1, UIWidget.Pivot.Center, 0f);
							rgSprite2.SetDragScroll(this.mFootMaskFriend.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
							rgSprite2.SetWH(28f, 32f);
							RgLabel rgLabel2 = RgCreator.CreateText(rgContainer3, string.Empty, 10f, 0f, 11, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
							rgLabel2.Overflow = UILabel.Overflow.ResizeFreely;
							rgLabel2.Text = Lang.inst().Get(2, 183, new object[0]);
						}
					}
					else if (this.fightType == 3)
					{
						RgLabel rgLabel3 = RgCreator.CreateText(this.mFootMaskFriend, string.Empty, -370f, 0f, 11, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
						rgLabel3.Overflow = UILabel.Overflow.ResizeFreely;
						rgLabel3.Text = Lang.inst().Get(2, 184, new object[0]);
					}
					else if (this.fightType == 4)
					{
						// With at most one win, the generic text and the buff for level 2 are
						// shown. Otherwise the current buff for the win count is shown and, while
						// the next count is 10 or less, the next buff appears in green.
						if (this.successCount <= 1)
						{
							RgLabel rgLabel4 = RgCreator.CreateText(this.mFootMaskFriend, Lang.inst().Get(2, 172, new object[0]), -370f, 20f, 15, 20, UIWidget.Pivot.Left, 0f, 4209818623u);
							rgLabel4.SetOutline(Color.black, 1f, 1f);
							rgLabel4.SetMaxWidthAndHeight(740, 24);
							rgLabel4.SetMaxLines(1);
							RgLabel rgLabel5 = RgCreator.CreateText(this.mFootMaskFriend, FightBuff.BuffStyle(2), -370f, -20f, 15, 20, UIWidget.Pivot.Left, 0f, 4209818623u);
							rgLabel5.SetMaxWidthAndHeight(740, 24);
							rgLabel5.SetMaxLines(1);
							rgLabel5.SetColor(Color.green);
						}
						else
						{
							RgLabel rgLabel6 = RgCreator.CreateText(this.mFootMaskFriend, FightBuff.BuffStyle(Dt.inst.dPVP.pvpuser.cnt), -370f, 20f, 15, 20, UIWidget.Pivot.TopLeft, 0f, 4209818623u);
							rgLabel6.SetOutline(Color.black, 1f, 1f);
							rgLabel6.SetMaxWidthAndHeight(740, 60);
							rgLabel6.SpacingY = 2;
							rgLabel6.Overflow = UILabel.Overflow.ShrinkContent;
							rgLabel6.SetPos(new Vector3(-370f, 42f, 0f), false);
							if (this.successCount + 1 <= 10)
							{
								RgLabel rgLabel7 = RgCreator.CreateText(this.mFootMaskFriend, FightBuff.BuffNext(Dt.inst.dPVP.pvpuser.cnt + 1), -370f, -20f, 15, 20, UIWidget.Pivot.TopLeft, 0f, 4209818623u);
								rgLabel7.SetMaxWidthAndHeight(740, 60);
								rgLabel7.SetColor(Color.green);
								rgLabel7.SpacingY = 2;
								rgLabel7.Overflow = UILabel.Overflow.ShrinkContent;
								rgLabel7.SetPos(new Vector3(-370f, -15f, 0f), false);
							}
						}
					}
					else if (this.fightType == 5)
					{
						RgLabel rgLabel8 = RgCreator.CreateText(this.mFootMaskFriend, string.Empty, -370f, 0f, 11, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
						rgLabel8.Overflow = UILabel.Overflow.ResizeFreely;
						rgLabel8.Text = Lang.inst().Get(2, 184, new object[0]);
					}
				}
				else
				{
					if (this.mFootMaskFriend != null)
					{
						this.friendPos = this.mFootMaskFriend.tf.position;
						if (this.mFootMaskFriend.parent != null)
						{
							UtilG.Destory<RgContainer>(this.mFootMaskFriend.parent);
						}
					}
					this.mFootMaskFriend = UtilUI.CreateMask(this.mFootContainer, new Vector3(-74f, -230f, 0f), new Vector4(0f, 0f, 747f, 131f), 7, 7, false, default(Vector2));
					if (!this.friendPos.Equals(Vector3.zero))
					{
						this.mFootMaskFriend.tf.position = this.friendPos;
					}
					RgLabel rgLabel9 = RgCreator.CreateText(this.mFootMaskFriend, string.Empty, -370f, 0f, 11, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
					rgLabel9.Overflow = UILabel.Overflow.ResizeFreely;
					rgLabel9.Text = Lang.inst().Get(2, 184, new object[0]);
				}
			}
		}

		/// <summary>
		/// Destroys and rebuilds the lower part in order: the button, the own-unit list, then the
		/// friend area.
		/// </summary>
		private void LoadFoot()
		{
			if (this.mFootContainer != null)
			{
				this.mFootContainer = UtilG.Destory<RgContainer>(this.mFootContainer);
			}
			this.mFootContainer = RgCreator.CreateContainer(this.mTeamMain, "mFootContainer", 0f, 0f, 3, 0f);
			this.LoadFootBtn();
			this.LoadFootMaskTeam();
			this.LoadFootMaskFriend();
		}

		/// <summary>
		/// Only for Block levels. A supporting unit is shown when the level is Normal difficulty,
		/// its id ends in the digit 7, UnlockLevel accepts it, and either CurrentLevelLock rejects
		/// it or the block's progress is 0. The first unit of supportPetTeam is then drawn as a
		/// fixed card at slot index 4, which cannot be removed. FightClick repeats the same test to
		/// add that unit to the fighters.
		/// </summary>
		private void AddSupportPet()
		{
			if (this.mLevelType != UtilValueClass.ValueEnum.Block)
			{
				return;
			}
			bool flag = true;
			RDMap.Block blockValue = UtilValueClass.GetBlockValue().vBlock;
			// Example: level id 100107 ends in "7" and qualifies; 100106 does not.
			string text = this.level.id.ToString();
			if (this.level.dregree == RDMap.LevelsDegress.Normal && "7" == text.Substring(text.Length - 1, 1) && this.UnlockLevel(blockValue, this.level, this.level.dregree))
			{
				bool flag2 = this.CurrentLevelLock(blockValue, this.level, this.level.dregree);
				if (!flag2 || Dt.inst.dMapTest.mapList[0].blockDic[blockValue.id].progress == 0)
				{
					flag = false;
				}
			}
			if (!flag)
			{
				// -162 + 324 = 162, the x position of the fifth head slot.
				float num = -162f;
				float num2 = num + 324f;
				float num3 = 0f;
				if (this.level.supportPetTeam.monsterList.Count == 0)
				{
					return;
				}
				RDUnit rDUnit = this.level.supportPetTeam.monsterList[0];
				this.GetTeamTexture(rDUnit, this.mHeadMaskTeam, num2, num3, 1, 4, false, false);
			}
		}

		/// <summary>
		/// Builds the window in order: title, head with its VS layer, foot, enemy row, player
		/// slots, support unit and range labels. It then restores the team that FightClick saved
		/// under Dt.inst.dCub.i plus "kDataTeamList_" and a suffix chosen by type: city for 1, pvp
		/// for 3 to 5, slt for 6, and block for all others. Map and city fights also request the
		/// friend pet list.
		/// </summary>
		private void LoadFightType()
		{
			if (this.IsGuideStore(Cf.GUIDE_STEP))
			{
				this.GuideStore();
			}
			this.LoadTitle();
			this.LoadHead();
			this.LoadFoot();
			this.MonsterAn();
			this.TeamAn(false);
			this.AddSupportPet();
			this.UpdateAllWeTeamFormation();
			string text = PlayerPrefs.GetString(Dt.inst.dCub.i + "kDataTeamList_block");
			if (this.fightType == 1)
			{
				text = PlayerPrefs.GetString(Dt.inst.dCub.i + "kDataTeamList_city");
			}
			else if (this.fightType == 3 || this.fightType == 4 || this.fightType == 5)
			{
				text = PlayerPrefs.GetString(Dt.inst.dCub.i + "kDataTeamList_pvp");
			}
			else if (this.fightType == 6)
			{
				text = PlayerPrefs.GetString(Dt.inst.dCub.i + "kDataTeamList_slt");
			}
			if (text != null && !(string.Empty == text))
			{
				// The saved form is "id,flag;id,flag", where flag 1 marks the leader. Example:
				// "101,1;205,0" looks up each id's teamlist index, appends both while fightlist is
				// shorter than maxFight, and makes unit 101 the leader. Ids no longer in teamlist
				// are skipped.
				string[] array = text.Split(new char[]
				{
					';'
				});
				int num = -1;
				if (array != null && array.Length > 0)
				{
					for (int i = 0; i < array.Length; i++)
					{
						string[] array2 = array[i].Split(new char[]
						{
							','
						});
						int num2 = int.Parse(array2[0]);
						int num3 = int.Parse(array2[1]);
						for (int j = 0; j < this.teamlist.Count; j++)
						{
							if (num2 == this.teamlist[j].id)
							{
								if (num3 == 1)
								{
									num = j;
								}
								if (this.fightlist.Count < this.maxFight)
								{
									this.fightlist.Add(j + string.Empty);
								}
							}
						}
					}
					if (num != -1)
					{
						this.mLeaderUnit = this.teamlist[num];
						this.mIsLeader = true;
					}
					// TeamAn(true) places the restored cards directly; everything else is redrawn
					// as after a click.
					this.TeamAn(true);
					this.LoadFootMaskTeam();
					this.LoadFootMaskFriend();
					this.LoadLeaderLabel();
					this.UpdateAllWeTeamFormation();
				}
			}
			if (this.fightType == 1 || this.fightType == 2)
			{
				RgNetwork.SendHttp(this.mRt, "friendpet", string.Empty, 0);
			}
		}

		/// <summary>
		/// Searches backward for a saved block team of the given difficulty. It starts at the
		/// current block and level, or at the last block and its last level when _bool is set, and
		/// moves toward the first. It takes the first level that passes CurrentLevelLock and whose
		/// key, Dt.inst.dCub.i + "kDataTeamList" + "2_block_level", holds text. It returns that
		/// text, or string.Empty when the world map has no blocks, the current level is 100101, or
		/// nothing is found.
		/// </summary>
		private string GetStoreTeamStr(RDMap.LevelsDegress _degress, bool _bool = false)
		{
			RDMap.Block blockValue = UtilValueClass.GetBlockValue().vBlock;
			RDMap.Levels vLevel = UtilValueClass.GetBlockValue().vLevel;
			string str = string.Empty;
			int num = 0;
			int num2 = 2;
			string text = string.Empty;
			bool flag = false;
			if (UI.instance.uMain.uWorldMap == null || UI.instance.uMain.uWorldMap.blockList == null || UI.instance.uMain.uWorldMap.blockList.Count == 0)
			{
				return string.Empty;
			}
			int num3 = 0;
			if (_bool)
			{
				num3 = UI.instance.uMain.uWorldMap.blockList.Count - 1;
			}
			else
			{
				num3 = blockValue.id - 1;
			}
			if (vLevel.id == 100101)
			{
				return string.Empty;
			}
			for (int i = num3; i >= 0; i--)
			{
				RDMap.Block block = UI.instance.uMain.uWorldMap.blockList[i];
				if (_degress == RDMap.LevelsDegress.Normal)
				{
					if (flag)
					{
						break;
					}
					int num4 = 0;
					if (i == num3 && !_bool)
					{
						for (int j = 0; j < block.levelsNorDic.Count; j++)
						{
							if (vLevel.id == RDMap.GetLevelById(block.levelsNorDic[j]).id)
							{
								num4 = j;
								break;
							}
						}
					}
					else
					{
						num4 = block.levelsNorDic.Count - 1;
					}
					for (int k = num4; k >= 0; k--)
					{
						RDMap.Levels levelById = RDMap.GetLevelById(block.levelsNorDic[k]);
						if (this.CurrentLevelLock(block, levelById, RDMap.LevelsDegress.Normal))
						{
							num = levelById.id;
							text = string.Concat(new object[]
							{
								num2,
								"_",
								block.id,
								"_",
								num
							});
							str = PlayerPrefs.GetString(Dt.inst.dCub.i + "kDataTeamList" + text);
							if (!string.IsNullOrEmpty(str))
							{
								flag = true;
								break;
							}
						}
					}
				}
				else if (_degress == RDMap.LevelsDegress.Hard)
				{
					if (flag)
					{
						break;
					}
					int num5 = 0;
					if (i == num3 && !_bool)
					{
						for (int l = 0; l < block.levelsHardDic.Count; l++)
						{
							if (vLevel.id == RDMap.GetLevelById(block.levelsHardDic[l]).id)
							{
								num5 = l;
								break;
							}
						}
					}
					else
					{
						num5 = block.levelsNorDic.Count - 1;
					}
					for (int m = num5; m >= 0; m--)
					{
						RDMap.Levels levelById2 = RDMap.GetLevelById(block.levelsHardDic[m]);
						if (this.CurrentLevelLock(block, levelById2, RDMap.LevelsDegress.Hard))
						{
							num = levelById2.id;
							text = string.Concat(new object[]
							{
								num2,
								"_",
								block.id,
								"_",
								num
							});
							str = PlayerPrefs.GetString(Dt.inst.dCub.i + "kDataTeamList" + text);
							if (!string.IsNullOrEmpty(str))
							{
								flag = true;
								break;
							}
						}
					}
				}
				else if (_degress == RDMap.LevelsDegress.Hell)
				{
					if (flag)
					{
						break;
					}
					int num6 = 0;
					if (i == num3 && !_bool)
					{
						for (int n = 0; n < block.levelsHellDic.Count; n++)
						{
							if (vLevel.id == RDMap.GetLevelById(block.levelsHellDic[n]).id)
							{
								num6 = n;
								break;
							}
						}
					}
					else
					{
						num6 = block.levelsNorDic.Count - 1;
					}
					for (int num7 = num6; num7 >= 0; num7--)
					{
						RDMap.Levels levelById3 = RDMap.GetLevelById(block.levelsHellDic[num7]);
						if (this.CurrentLevelLock(block, levelById3, RDMap.LevelsDegress.Hell))
						{
							num = levelById3.id;
							text = string.Concat(new object[]
							{
								num2,
								"_",
								block.id,
								"_",
								num
							});
							str = PlayerPrefs.GetString(Dt.inst.dCub.i + "kDataTeamList" + text);
							if (!string.IsNullOrEmpty(str))
							{
								flag = true;
								break;
							}
						}
					}
				}
			}
			return str;
		}

		/// <summary>
		/// Tells whether a level may be entered by comparing level ids with the block's progress.
		/// The first Normal id is always open. The first Hard id opens when progress equals the
		/// last Normal id, and the first Hell id when it equals the last Hard id. Any other level
		/// in the matching list opens when its id is at most progress + 1. Example: progress 100103
		/// opens 100104 but not 100105. An empty list leaves its first and last ids at 0.
		/// </summary>
		private bool UnlockLevel(RDMap.Block _block, RDMap.Levels _level, RDMap.LevelsDegress _nandu)
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			for (int i = 0; i < _block.levelsNorDic.Count; i++)
			{
				num = _block.levelsNorDic[i];
			}
			for (int i = 0; i < _block.levelsHardDic.Count; i++)
			{
				num2 = _block.levelsHardDic[i];
			}
			for (int i = 0; i < _block.levelsHellDic.Count; i++)
			{
				num3 = _block.levelsHellDic[i];
			}
			int num4 = 0;
			int num5 = 0;
			int num6 = 0;
			for (int i = 0; i < _block.levelsNorDic.Count; i++)
			{
				num4 = _block.levelsNorDic[i];
				break;
			}
			for (int i = 0; i < _block.levelsHardDic.Count; i++)
			{
				num5 = _block.levelsHardDic[i];
				break;
			}
			for (int i = 0; i < _block.levelsHellDic.Count; i++)
			{
				num6 = _block.levelsHellDic[i];
				break;
			}
			switch (_nandu)
			{
			case RDMap.LevelsDegress.Normal:
				if (_level.id == num4)
				{
					return true;
				}
				if (_level.id == num5)
				{
					if (num == Dt.inst.dMapTest.mapList[0].blockDic[_block.id].progress)
					{
						return true;
					}
				}
				else if (_level.id == num6 && num2 == Dt.inst.dMapTest.mapList[0].blockDic[_block.id].progress)
				{
					return true;
				}
				for (int j = 0; j < _block.levelsNorDic.Count; j++)
				{
					if (_level.id == _block.levelsNorDic[j])
					{
						if (_block.levelsNorDic[j] <= Dt.inst.dMapTest.mapList[0].blockDic[_block.id].progress + 1)
						{
							return true;
						}
						return false;
					}
				}
				break;
			case RDMap.LevelsDegress.Hard:
				if (_level.id == num5)
				{
					if (num == Dt.inst.dMapTest.mapList[0].blockDic[_block.id].progress)
					{
						return true;
					}
				}
				else if (_level.id == num6 && num2 == Dt.inst.dMapTest.mapList[0].blockDic[_block.id].progress)
				{
					return true;
				}
				for (int j = 0; j < _block.levelsHardDic.Count; j++)
				{
					if (_level.id == _block.levelsHardDic[j])
					{
						if (_block.levelsHardDic[j] <= Dt.inst.dMapTest.mapList[0].blockDic[_block.id].progress + 1)
						{
							return true;
						}
						return false;
					}
				}
				break;
			case RDMap.LevelsDegress.Hell:
				if (_level.id == num5)
				{
					if (num == Dt.inst.dMapTest.mapList[0].blockDic[_block.id].progress)
					{
						return true;
					}
				}
				else if (_level.id == num6 && num2 == Dt.inst.dMapTest.mapList[0].blockDic[_block.id].progress)
				{
					return true;
				}
				for (int j = 0; j < _block.levelsHellDic.Count; j++)
				{
					if (_level.id == _block.levelsHellDic[j])
					{
						if (_block.levelsHellDic[j] <= Dt.inst.dMapTest.mapList[0].blockDic[_block.id].progress + 1)
						{
							return true;
						}
						return false;
					}
				}
				break;
			}
			return false;
		}

		/// <summary>
		/// Same layout as UnlockLevel but stricter: a listed level passes only when its id is at
		/// most progress itself, so with progress 100103 level 100103 passes and 100104 does not.
		/// The first-id rules apply only for Normal; Hard and Hell use the list test alone.
		/// </summary>
		private bool CurrentLevelLock(RDMap.Block _block, RDMap.Levels _level, RDMap.LevelsDegress _nandu)
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			for (int i = 0; i < _block.levelsNorDic.Count; i++)
			{
				num = _block.levelsNorDic[i];
			}
			for (int i = 0; i < _block.levelsHardDic.Count; i++)
			{
				num2 = _block.levelsHardDic[i];
			}
			for (int i = 0; i < _block.levelsHellDic.Count; i++)
			{
				num3 = _block.levelsHellDic[i];
			}
			int num4 = 0;
			int num5 = 0;
			int num6 = 0;
			for (int i = 0; i < _block.levelsNorDic.Count; i++)
			{
				num4 = _block.levelsNorDic[i];
				break;
			}
			for (int i = 0; i < _block.levelsHardDic.Count; i++)
			{
				num5 = _block.levelsHardDic[i];
				break;
			}
			for (int i = 0; i < _block.levelsHellDic.Count; i++)
			{
				num6 = _block.levelsHellDic[i];
				break;
			}
			switch (_nandu)
			{
			case RDMap.LevelsDegress.Normal:
				if (_level.id == num4)
				{
					return true;
				}
				if (_level.id == num5)
				{
					if (num == Dt.inst.dMapTest.mapList[0].blockDic[_block.id].progress)
					{
						return true;
					}
				}
				else if (_level.id == num6 && num2 == Dt.inst.dMapTest.mapList[0].blockDic[_block.id].progress)
				{
					return true;
				}
				for (int j = 0; j < _block.levelsNorDic.Count; j++)
				{
					if (_level.id == _block.levelsNorDic[j])
					{
						if (_block.levelsNorDic[j] <= Dt.inst.dMapTest.mapList[0].blockDic[_block.id].progress)
						{
							return true;
						}
						return false;
					}
				}
				break;
			case RDMap.LevelsDegress.Hard:
				for (int j = 0; j < _block.levelsHardDic.Count; j++)
				{
					if (_level.id == _block.levelsHardDic[j])
					{
						if (_block.levelsHardDic[j] <= Dt.inst.dMapTest.mapList[0].blockDic[_block.id].progress)
						{
							return true;
						}
						return false;
					}
				}
				break;
			case RDMap.LevelsDegress.Hell:
				for (int j = 0; j < _block.levelsHellDic.Count; j++)
				{
					if (_level.id == _block.levelsHellDic[j])
					{
						if (_block.levelsHellDic[j] <= Dt.inst.dMapTest.mapList[0].blockDic[_block.id].progress)
						{
							return true;
						}
						return false;
					}
				}
				break;
			}
			return false;
		}

		/// <summary>
		/// Takes the friend pet list, ignoring null, and rebuilds the friend area; fightlist
		/// indices past teamlist.Count point into this list.
		/// </summary>
		public void ReloadFriend(List<RDFriend.RDFriendpet> list)
		{
			bool flag = true;
			if (flag && list != null)
			{
				this.friendpetList = list;
				this.LoadFootMaskFriend();
			}
		}

		/// <summary>
		/// Plays the start-of-battle transition, then calls _call. After 0.3 s the VS sprite grows
		/// to scale 5 over 0.7 s with ease-in. 0.1 s later it fades out while the backdrop appears
		/// and fades in over 0.7 s. The callback runs 0.7 s after that, about 1.1 s after the call.
		/// </summary>
		public void vsAn(MDele.MCallback _call)
		{
			base.RegisterDelay(delegate
			{
				float tweenTime = 0.7f;
				TweenScale rgTween = this.vsSp.SetTweenTowardScale(5f, tweenTime, UITweener.Style.Once);
				RgView.SetTweenMethod(rgTween, UITweener.Method.EaseIn);
				this.RegisterDelay(delegate
				{
					this.vsSp.SetTweenTowardAlpha(0.01f, tweenTime, UITweener.Style.Once);
					this.mVsBg.active = true;
					this.mVsBg.SetTweenTowardAlpha(1f, tweenTime, UITweener.Style.Once);
					this.RegisterDelay(delegate
					{
						_call.Invoke();
					}, tweenTime);
				}, 0.1f);
			}, 0.3f);
		}

		/// <summary>
		/// Handles the reply to the fight request. When _rs is "1", each fight type checks that it
		/// has an enemy team, plays vsAn, closes the surrounding windows, stores the level, mode
		/// and fightResultDict in Dt.inst, removes this window and loads the scene; a missing team
		/// shows an alert instead. Any other _rs shows _stat, and the MoShen types also ask for
		/// "gmap".
		/// </summary>
		public void PreDataFinish(string _rs, string _stat)
		{
			if ("1".Equals(_rs))
			{
				UtilG.Log("PreDataFinish _rs:" + _rs);
				if (this.fightType == 1)
				{
					if (this.level != null && this.level.monsterList != null && this.level.monsterList.Count > 0)
					{
						this.vsAn(delegate
						{
							this.RemoveBeforeFight();
							Dt.inst.currentLevel = this.level;
							Dt.inst.mapOrCity = Cf.MapOrCityEnum.City;
							Dt.inst.fightResultDict = this.fightResultDict;
							this.mRt.RemoveWinTeam();
							ULoading.BeginLoadScene(this.level.scene);
							UtilG.Log("PreDataFinish:" + this.fightType);
						});
					}
					else
					{
						UWinTool.ShowSubmitAlert(this.mTeamMain, Lang.inst().Get(2, 187, new object[0]), 10, null, null, 1, false, true);
					}
				}
				else if (this.fightType == 2)
				{
					if (this.level != null && this.level.monsterList != null && this.level.monsterList.Count > 0)
					{
						this.vsAn(delegate
						{
							this.RemoveBeforeFight();
							Dt.inst.currentLevel = this.level;
							Dt.inst.mapOrCity = Cf.MapOrCityEnum.Map;
							Dt.inst.fightResultDict = this.fightResultDict;
							this.mRt.RemoveWinTeam();
							ULoading.BeginLoadScene(this.level.scene);
							UtilG.Log("PreDataFinish:" + this.fightType);
						});
					}
					else
					{
						UWinTool.ShowSubmitAlert(this.mTeamMain, Lang.inst().Get(2, 187, new object[0]), 10, null, null, 1, false, true);
					}
				}
				else if (this.fightType == 3)
				{
					if (this.pvpsysitem != null && this.pvpsysitem.curLevel != null)
					{
						this.vsAn(delegate
						{
							this.RemoveBeforeFight();
							// For system PvP, the level becomes curLevel and the enemy becomes its
							// first team before the scene loads.
							List<LSTeam> fightTeamList = this.pvpsysitem.fightTeamList;
							RDMap.Levels levels = new RDMap.Levels();
							levels.monsterList = fightTeamList;
							this.level = this.pvpsysitem.curLevel;
							this.monsterTeam = this.level.monsterList[0];
							Dt.inst.currentLevel = this.pvpsysitem.curLevel;
							Dt.inst.mapOrCity = Cf.MapOrCityEnum.PVC;
							Dt.inst.fightResultDict = this.fightResultDict;
							Dt.inst.pvpsysitem = this.pvpsysitem;
							this.mRt.RemoveWinTeam();
							ULoading.BeginLoadScene(this.pvpsysitem.scene);
							UtilG.Log("PreDataFinish:" + this.fightType);
						});
					}
					else
					{
						UWinTool.ShowSubmitAlert(this.mTeamMain, Lang.inst().Get(2, 188, new object[0]), 10, null, null, 1, false, true);
					}
				}
				else if (this.fightType == 4)
				{
					if (this.pvpuseritem != null && this.monsterTeam != null && this.monsterTeam.monsterList != null && this.monsterTeam.monsterList.Count > 0)
					{
						this.vsAn(delegate
						{
							this.RemoveBeforeFight();
							List<LSTeam> list = new List<LSTeam>();
							// Marks the opponent's first unit as team leader when it has a usable
							// leader skill, then wraps the team in a one-team level for the
							// battle.
							if (this.monsterTeam != null && this.monsterTeam.monsterList != null && this.monsterTeam.monsterList.Count != 0 && this.IsHaveLeaderSkill(this.monsterTeam.monsterList[0]))
							{
								this.monsterTeam.monsterList[0].isUnitLeader = true;
							}
							list.Add(this.monsterTeam);
							RDMap.Levels levels = new RDMap.Levels();
							levels.monsterList = list;
							Dt.inst.currentLevel = levels;
							Dt.inst.mapOrCity = Cf.MapOrCityEnum.PVP;
							Dt.inst.fightResultDict = this.fightResultDict;
							this.mRt.RemoveWinTeam();
							ULoading.BeginLoadScene(this.pvpuseritem.scene);
							UtilG.Log("PreDataFinish:" + this.fightType);
						});
					}
					else
					{
						UWinTool.ShowSubmitAlert(this.mTeamMain, Lang.inst().Get(2, 187, new object[0]), 10, null, null, 1, false, true);
					}
				}
				else if (this.fightType == 5)
				{
					if (this.pvprecorditem != null && this.monsterTeam != null && this.monsterTeam.monsterList != null && this.monsterTeam.monsterList.Count > 0)
					{
						this.vsAn(delegate
						{
							this.RemoveBeforeFight();
							List<LSTeam> list = new List<LSTeam>();
							if (this.monsterTeam != null && this.monsterTeam.monsterList != null && this.monsterTeam.monsterList.Count != 0 && this.IsHaveLeaderSkill(this.monsterTeam.monsterList[0]))
							{
								this.monsterTeam.monsterList[0].isUnitLeader = true;
							}
							list.Add(this.monsterTeam);
							RDMap.Levels levels = new RDMap.Levels();
							levels.monsterList = list;
							Dt.inst.currentLevel = levels;
							Dt.inst.mapOrCity = Cf.MapOrCityEnum.PVPB;
							Dt.inst.fightResultDict = this.fightResultDict;
							this.mRt.RemoveWinTeam();
							ULoading.BeginLoadScene(this.pvprecorditem.scene);
							UtilG.Log("PreDataFinish:" + this.fightType);
						});
					}
					else
					{
						UWinTool.ShowSubmitAlert(this.mTeamMain, Lang.inst().Get(2, 187, new object[0]), 10, null, null, 1, false, true);
					}
				}
				else if (this.fightType == 6)
				{
					if (this.level != null && this.monsterTeam.monsterList != null && this.monsterTeam.monsterList.Count > 0)
					{
						this.vsAn(delegate
						{
							this.RemoveBeforeFight();
							List<LSTeam> list = new List<LSTeam>();
							list.Add(this.monsterTeam);
							Dt.inst.currentLevel = this.level;
							Dt.inst.mapOrCity = Cf.MapOrCityEnum.SLT;
							Dt.inst.fightResultDict = this.fightResultDict;
							this.mRt.RemoveWinTeam();
							UtilG.Log("this.level.name=========" + this.level.name);
							UtilG.Log("this.level.scene=========" + this.level.sceneID);
							UtilG.Log("this.level.scene=========" + this.level.scene);
							// Scene id 18 sets World.instance.fightingWithBoss; every other scene
							// clears it.
							if (this.level.scene.id == 18)
							{
								World.instance.fightingWithBoss = true;
							}
							else
							{
								World.instance.fightingWithBoss = false;
							}
							ULoading.BeginLoadScene(this.level.scene);
							UtilG.Log("PreDataFinish:" + this.fightType);
						});
					}
					else
					{
						UWinTool.ShowSubmitAlert(this.mTeamMain, Lang.inst().Get(2, 189, new object[0]), 10, null, null, 1, false, true);
					}
				}
				else if (this.fightType == 7)
				{
					UtilG.Log("------------------------可以去打魔神战了！");
					if (this.level != null && this.level.monsterList != null && this.level.monsterList.Count > 0)
					{
						this.vsAn(delegate
						{
							this.RemoveBeforeFight();
							Dt.inst.currentLevel = this.level;
							Dt.inst.mapOrCity = Cf.MapOrCityEnum.MoShen;
							Dt.inst.fightResultDict = this.fightResultDict;
							this.mRt.RemoveWinTeam();
							ULoading.BeginLoadScene(this.level.scene);
							UtilG.Log("PreDataFinish:" + this.fightType);
						});
					}
					else
					{
						UWinTool.ShowSubmitAlert(this.mTeamMain, Lang.inst().Get(2, 187, new object[0]), 10, null, null, 1, false, true);
					}
				}
				else if (this.fightType == 8)
				{
					if (this.level != null && this.level.monsterList != null && this.level.monsterList.Count > 0)
					{
						this.vsAn(delegate
						{
							this.RemoveBeforeFight();
							Dt.inst.currentLevel = this.level;
							Dt.inst.mapOrCity = Cf.MapOrCityEnum.MoShenWake;
							Dt.inst.fightResultDict = this.fightResultDict;
							this.mRt.RemoveWinTeam();
							ULoading.BeginLoadScene(this.level.scene);
							UtilG.Log("PreDataFinish:" + this.fightType);
						});
					}
					else
					{
						UWinTool.ShowSubmitAlert(this.mTeamMain, Lang.inst().Get(2, 187, new object[0]), 10, null, null, 1, false, true);
					}
				}
			}
			else
			{
				UWinTool.ShowSubmitAlert(this.mTeamMain, string.Empty + _stat, 10, null, null, 1, false, true);
				// After a refused fight, the MoShen modes request map data again.
				if (this.fightType == 8 || this.fightType == 7)
				{
					RgNetwork.SendHttp(this.mRt, "gmap", string.Empty, 0);
				}
			}
		}

		/// <summary>
		/// Builds the team for battle and sends the request. It walks fightlist, resolving own and
		/// friend units into Dt.inst.chooseFightTeamer and chooseFightResultTeamer. It also builds
		/// unitids (all members, comma joined) and saveunitids (own units only, "id,flag" entries
		/// joined by ';'). A team with no own unit is refused. Otherwise saveunitids is saved under
		/// the type's key and a request for that type goes through SendHttp. The button is then
		/// locked for 1.5 s.
		/// </summary>
		public void FightClick(GameObject _obj)
		{
			if (!this.mIsFightClick)
			{
				return;
			}
			if (Cf.IS_GUIDE && this.IsGuideStore(Cf.GUIDE_STEP))
			{
				this.GuideStore();
			}
			Dt.inst.chooseFightTeamer = new List<RDUnit>();
			Dt.inst.chooseFightResultTeamer = new List<RDUnit>();
			string unitids = string.Empty;
			string saveunitids = string.Empty;
			string fid = string.Empty;
			int friendFlag = 0;
			// Example: teamlist[2] with id 101 as leader plus friendpetList[1] with unit id 900
			// give unitids "101,900" and saveunitids "101,1".
			for (int i = 0; i < this.fightlist.Count; i++)
			{
				if (!(string.Empty == this.fightlist[i]))
				{
					RDUnit rDUnit = null;
					int num = int.Parse(this.fightlist[i]);
					if (num >= this.teamlist.Count)
					{
						// For a friend entry, its uid and flag are kept for the request's fid and
						// e parameters; AddRole admits only one friend, so one uid is kept.
						rDUnit = this.friendpetList[num - this.teamlist.Count].unit;
						rDUnit.isFrd = true;
						fid = this.friendpetList[num - this.teamlist.Count].uid;
						friendFlag = this.friendpetList[num - this.teamlist.Count].flag;
					}
					else
					{
						rDUnit = this.teamlist[num];
						if (this.mLeaderUnit != null)
						{
							if (string.Empty == saveunitids)
							{
								if (rDUnit.id == this.mLeaderUnit.id)
								{
									saveunitids = saveunitids + rDUnit.id + ",1";
								}
								else
								{
									saveunitids = saveunitids + rDUnit.id + ",0";
								}
							}
							else if (rDUnit.id == this.mLeaderUnit.id)
							{
								saveunitids = saveunitids + ";" + rDUnit.id + ",1";
							}
							else
							{
								saveunitids = saveunitids + ";" + rDUnit.id + ",0";
							}
						}
						else if (string.Empty == saveunitids)
						{
							saveunitids = saveunitids + rDUnit.id + ",0";
						}
						else
						{
							saveunitids = saveunitids + ";" + rDUnit.id + ",0";
						}
					}
					if (string.Empty == unitids)
					{
						unitids += rDUnit.id;
					}
					else
					{
						unitids = unitids + "," + rDUnit.id;
					}
					if (i == 0)
					{
						Dt.inst.leaderUnit = rDUnit;
					}
					else
					{
						Dt.inst.leaderUnit = null;
					}
					if (this.mLeaderUnit != null)
					{
						if (rDUnit.id == this.mLeaderUnit.id)
						{
							rDUnit.isUnitLeader = true;
						}
						else
						{
							rDUnit.isUnitLeader = false;
						}
					}
					Dt.inst.chooseFightTeamer.Add(rDUnit);
					Dt.inst.chooseFightResultTeamer.Add(rDUnit);
				}
			}
			// Same support-unit test as AddSupportPet. The unit joins chooseFightTeamer only, not
			// the result list or the saved ids.
			RDMap.Block blockValue = UtilValueClass.GetBlockValue().vBlock;
			if (this.level != null)
			{
				string text = this.level.id.ToString();
				if (this.level.dregree == RDMap.LevelsDegress.Normal && "7" == text.Substring(text.Length - 1, 1) && this.UnlockLevel(blockValue, this.level, this.level.dregree))
				{
					bool flag = this.CurrentLevelLock(blockValue, this.level, this.level.dregree);
					if (!flag || Dt.inst.dMapTest.mapList[0].blockDic[blockValue.id].progress == 0)
					{
						if (this.level.supportPetTeam.monsterList.Count != 0)
						{
							RDUnit rDUnit2 = this.level.supportPetTeam.monsterList[0];
							Dt.inst.chooseFightTeamer.Add(rDUnit2);
						}
					}
				}
			}
			if (!string.IsNullOrEmpty(unitids))
			{
				// "UnitTeam" holds every member id, friends included, separately from the per-mode
				// saved team.
				PlayerPrefs.DeleteKey("UnitTeam");
				PlayerPrefs.SetString("UnitTeam", unitids);
			}
			// Both checks show text 191: one when there is no member at all, the other when the
			// only member is a friend.
			if (Dt.inst.chooseFightTeamer.Count == 0)
			{
				RgContainer rgContainer2 = UtilUI.CreateInfo(this.mTeamMain, Lang.inst().Get(2, 191, new object[0]), 0f, 0f, null);
				rgContainer2.Z = -2000f;
			}
			else if (string.Empty == saveunitids)
			{
				RgContainer rgContainer3 = UtilUI.CreateInfo(this.mTeamMain, Lang.inst().Get(2, 191, new object[0]), 0f, 0f, null);
				rgContainer3.Z = -2000f;
			}
			else
			{
				// The key suffix matches what LoadFightType reads, so types 2, 7 and 8 share the
				// block key.
				if (this.fightType == 1)
				{
					PlayerPrefs.SetString(Dt.inst.dCub.i + "kDataTeamList_city", saveunitids);
				}
				else if (this.fightType == 3 || this.fightType == 4 || this.fightType == 5)
				{
					PlayerPrefs.SetString(Dt.inst.dCub.i + "kDataTeamList_pvp", saveunitids);
				}
				else if (this.fightType == 6)
				{
					PlayerPrefs.SetString(Dt.inst.dCub.i + "kDataTeamList_slt", saveunitids);
				}
				else
				{
					PlayerPrefs.SetString(Dt.inst.dCub.i + "kDataTeamList_block", saveunitids);
				}
				UtilG.Log("fightSid===============开始战斗======FightClick======================" + this.fightSid);
				UtilG.Log("saveunitids===============开始战斗======FightClick======================" + saveunitids);
				UtilG.Log("unitids===============开始战斗======FightClick======================" + unitids);
				if (this.fightType == 1)
				{
					int lid = 0;
					if (this.level != null)
					{
						lid = this.level.id;
					}
					string param = string.Concat(new object[]
					{
						"&key=f4&a=",
						lid,
						"&b=",
						unitids,
						"&c=",
						UtilValueClass.GetCityValue().vCity.id
					});
					if (!(string.Empty == fid))
					{
						param = param + "&fid=" + fid;
					}
					// The request and the fightResultDict fill run only if SendHttp's checks pass
					// or the summon prompt is declined.
					this.SendHttp(delegate
					{
						Cf.IS_SHILIANTA = false;
						Cf.IS_CLEANOUTFIVE = false;
						Dt.inst.mapOrCity = Cf.MapOrCityEnum.City;
						RgNetwork.SendHttp(this.mRt, "action", param, 0);
						this.fightResultDict.Clear();
						this.fightResultDict.Add("a", lid + string.Empty);
						this.fightResultDict.Add("d", saveunitids);
						if (!string.IsNullOrEmpty(fid))
						{
							this.fightResultDict.Add("firenduid", fid);
						}
					});
				}
				else if (this.fightType == 2)
				{
					// Cleanout skips the fight itself: level and result data go to Dt.inst at
					// once, the outcome is set to Win, and the f6 request carries doubleNum.
					if (Cf.IS_CLEANOUT)
					{
						Dt.inst.currentLevel = this.level;
						this.fightResultDict.Clear();
						this.fightResultDict.Add("a", this.level.id + string.Empty);
						this.fightResultDict.Add("d", saveunitids);
						Dt.inst.fightResultDict = this.fightResultDict;
						this.SendHttp(delegate
						{
							Cf.IS_SHILIANTA = false;
							Dt.inst.mapOrCity = Cf.MapOrCityEnum.Map;
							Dt.inst.isWinOrLoser = World.Result.Win;
							RgNetwork.SendHttp(this.mRt, "action", string.Concat(new object[]
							{
								"&key=f6&a=",
								this.level.id,
								"&b=",
								unitids,
								"&c=",
								this.level.doubleNum
							}), 7);
						});
					}
					else if (Cf.IS_CLEANOUTFIVE)
					{
						// Five-times cleanout asks for confirmation first; its f7 request passes 5
						// as c.
						UWinTool.ShowSubmitAlert(this.mTeamMain, Lang.inst().Get(2, 195, new object[0]), 10, delegate
						{
							Cf.IS_SHILIANTA = false;
							int lid = 0;
							int num = 5;
							if (this.level != null)
							{
								lid = this.level.id;
							}
							string param = string.Concat(new object[]
							{
								"&key=f7&a=",
								lid,
								"&b=",
								unitids,
								"&c=",
								num
							});
							this.SendHttp(delegate
							{
								Cf.IS_SHILIANTA = false;
								Dt.inst.mapOrCity = Cf.MapOrCityEnum.Map;
								RgNetwork.SendHttp(this.mRt, "action", param, 0);
								this.fightResultDict.Clear();
								this.fightResultDict.Add("a", lid + string.Empty);
								this.fightResultDict.Add("d", saveunitids);
								if (!string.IsNullOrEmpty(fid))
								{
									this.fightResultDict.Add("firenduid", fid);
								}
							});
						}, null, 2, false, true);
					}
					else
					{
						// Normal map fight: f3 with doubleNum as c for Block and City (otherwise
						// 1), plus fid and e when a friend joined.
						int lid = 0;
						int num = 1;
						if (this.level != null)
						{
							lid = this.level.id;
							if (this.mLevelType == UtilValueClass.ValueEnum.Block || this.mLevelType == UtilValueClass.ValueEnum.City)
							{
								num = this.level.doubleNum;
							}
						}
						string param = string.Concat(new object[]
						{
							"&key=f3&a=",
							lid,
							"&b=",
							unitids,
							"&c=",
							num
						});
						if (!(string.Empty == fid))
						{
							param = param + "&fid=" + fid + "&e=" + friendFlag;
						}
						this.SendHttp(delegate
						{
							Cf.IS_SHILIANTA = false;
							Dt.inst.mapOrCity = Cf.MapOrCityEnum.Map;
							RgNetwork.SendHttp(this.mRt, "action", param, 0);
							this.fightResultDict.Clear();
							this.fightResultDict.Add("a", lid + string.Empty);
							this.fightResultDict.Add("d", saveunitids);
							if (!string.IsNullOrEmpty(fid))
							{
								this.fightResultDict.Add("firenduid", fid);
							}
						});
					}
				}
				else if (this.fightType == 3)
				{
					Cf.IS_SHILIANTA = false;
					Cf.IS_CLEANOUT = false;
					Cf.IS_CLEANOUTFIVE = false;
					Dt.inst.mapOrCity = Cf.MapOrCityEnum.PVC;
					// System PvP sends g8 with the boss id and pid, both read before the deferred
					// call.
					int pid = 0;
					if (this.pvpsysitem != null)
					{
						pid = this.pvpsysitem.pid;
					}
					int bossId = 0;
					if (this.pvpsysitem != null)
					{
						bossId = this.pvpsysitem.bossId;
					}
					this.SendHttp(delegate
					{
						RgNetwork.SendHttp(this.mRt, "action", string.Concat(new object[]
						{
							"&key=g8&a=",
							bossId,
							"&c=",
							pid,
							"&b=",
							unitids
						}), 0);
						this.fightResultDict.Clear();
						this.fightResultDict.Add("a", bossId + string.Empty);
						this.fightResultDict.Add("c", pid + string.Empty);
						this.fightResultDict.Add("b", unitids);
						this.fightResultDict.Add("id", this.pvpsysitem.id + string.Empty);
					});
				}
				else if (this.fightType == 4)
				{
					// Player and revenge fights send g9 or g10 with the opponent's id;
					// fightResultDict keeps the opponent as fid.
					this.SendHttp(delegate
					{
						Cf.IS_SHILIANTA = false;
						Cf.IS_CLEANOUT = false;
						Cf.IS_CLEANOUTFIVE = false;
						Dt.inst.mapOrCity = Cf.MapOrCityEnum.PVP;
						UtilG.Log("dasdasdasdada");
						this.fightResultDict.Clear();
						this.fightResultDict.Add("fid", this.playerID);
						RgNetwork.SendHttp(this.mRt, "action", "&key=g9&fid=" + UtilValueClass.GetPVPUser().id, 0);
					});
				}
				else if (this.fightType == 5)
				{
					this.SendHttp(delegate
					{
						Cf.IS_SHILIANTA = false;
						Cf.IS_CLEANOUT = false;
						Cf.IS_CLEANOUTFIVE = false;
						Dt.inst.mapOrCity = Cf.MapOrCityEnum.PVPB;
						this.fightResultDict.Clear();
						this.fightResultDict.Add("fid", this.playerID);
						if (this.pvprecorditem != null)
						{
							this.fightResultDict.Add("c", this.pvprecorditem.rid + string.Empty);
							UtilG.Log(" this.pvprecorditem.rid:" + this.pvprecorditem.rid);
						}
						else
						{
							this.fightResultDict.Add("c", "0");
						}
						RgNetwork.SendHttp(this.mRt, "action", "&key=g10&fid=" + UtilValueClass.GetPVPRevenge().id + "&a=" + UtilValueClass.GetPVPRevenge().rid, 0);
					});
				}
				else if (this.fightType == 6)
				{
					// Trial tower: the number before '/' in Dt.inst.dCub.p ("30/100" gives 30)
					// must reach level.power. Then no request is sent, and PreDataFinish runs
					// directly with "1". Otherwise an alert offers the shop and closes the open
					// windows.
					int num2 = int.Parse(Dt.inst.dCub.p.Split(new char[]
					{
						'/'
					})[0]);
					if (num2 >= this.level.power)
					{
						this.SendHttp(delegate
						{
							Cf.IS_SHILIANTA = true;
							Cf.IS_CLEANOUT = false;
							Cf.IS_CLEANOUTFIVE = false;
							Dt.inst.mapOrCity = Cf.MapOrCityEnum.SLT;
							this.PreDataFinish("1", string.Empty);
							this.fightResultDict.Clear();
						});
					}
					else
					{
						UWinTool.ShowSubmitAlert(this, Lang.inst().Get(2, 192, new object[0]), 10, delegate
						{
							this.mRt.UpdateShop();
							this.mRt.RemoveWinTeam();
							this.mRt.RemoveWorldMap();
							this.mRt.RemoveWinSelectLevels();
							this.mRt.RemoveWinUnderCity();
							this.mRt.RemoveWinPk();
							this.mRt.RemoveWinShiLianTa();
							this.mRt.RemoveHomeInfo();
							this.mRt.RemoveHomeMenu();
						}, null, 2, true, true);
					}
				}
				else if (this.fightType == 7)
				{
					// MoShen uses the same check as the trial tower and then sends t4 with the
					// ghost task id.
					int num3 = int.Parse(Dt.inst.dCub.p.Split(new char[]
					{
						'/'
					})[0]);
					if (num3 >= this.level.power)
					{
						this.SendHttp(delegate
						{
							Cf.IS_SHILIANTA = false;
							Cf.IS_CLEANOUT = false;
							Cf.IS_CLEANOUTFIVE = false;
							Dt.inst.mapOrCity = Cf.MapOrCityEnum.MoShen;
							this.fightResultDict.Clear();
							RgNetwork.SendHttp(this.mRt, "action", "&key=t4&a=" + Dt.inst.dGhostMap.ghosttaskid, 0);
						});
					}
					else
					{
						UWinTool.ShowSubmitAlert(this, Lang.inst().Get(2, 192, new object[0]), 10, delegate
						{
							this.mRt.UpdateShop();
							this.mRt.RemoveWinTeam();
							this.mRt.RemoveWorldMap();
							this.mRt.RemoveHomeInfo();
							this.mRt.RemoveHomeMenu();
						}, null, 2, true, true);
					}
				}
				else if (this.fightType == 8)
				{
					RgNetwork.SendHttp(this.mRt, "action", "&key=t5", 0);
				}
			}
			// The lock is set on every path, refusals included, and released 1.5 s later.
			this.mIsFightClick = false;
			base.RegisterDelay(delegate
			{
				this.mIsFightClick = true;
			}, 1.5f);
		}

		/// <summary>
		/// Plays a looping animation with sound over a cover layer at panel depth 10; after one
		/// second it calls _finish when given and destroys the layer.
		/// </summary>
		public void SaodangAnim(MDele.MCallback _finish = null)
		{
			RgContainer tAnimCont = RgCreator.CreateContainer(this, "tAnim", 0f, 0f, 0, 0f);
			UtilUI.CreateCoverLayer(tAnimCont, 1u);
			tAnimCont.SetPanel(false).depth = 10;
			tAnimCont.SetPanel(false).sortingOrder = 10;
			RgAnimation rgAnimation = RgCreator.CreateAnimation(tAnimCont, "externalNGUI/Atlas/Anim/Saodang/Saodang", 0f, 0f, 10, UIWidget.Pivot.Center);
			rgAnimation.Play(RgAnimation.WrapMode.Loop, 30);
			Sound.instance.Play("externalSound/Effect/saodang");
			tAnimCont.RegisterDelay(delegate()
			{
				if (_finish != null)
				{
					_finish.Invoke();
				}
				tAnimCont = UtilG.Destory<RgContainer>(tAnimCont);
			}, 1f);
		}

		/// <summary>
		/// Packs the team the same way as FightClick, without leaders or saving by mode. For a
		/// non-cleanout Block fight it sends f3 with a fixed level id, 999991 when the parameter is
		/// 10 and 999990 otherwise, and passes that id as the last SendHttp argument.
		/// </summary>
		private void FightTestClick(GameObject _obj)
		{
			int testId = (int)RgView.GetListener(_obj).parameter;
			Dt.inst.chooseFightTeamer = new List<RDUnit>();
			Dt.inst.chooseFightResultTeamer = new List<RDUnit>();
			string text = string.Empty;
			string text2 = string.Empty;
			string fid = string.Empty;
			for (int i = 0; i < this.fightlist.Count; i++)
			{
				if (!(string.Empty == this.fightlist[i]))
				{
					RDUnit rDUnit = null;
					int num = int.Parse(this.fightlist[i]);
					if (num >= this.teamlist.Count)
					{
						rDUnit = this.friendpetList[num - this.teamlist.Count].unit;
						rDUnit.isFrd = true;
						fid = this.friendpetList[num - this.teamlist.Count].uid;
					}
					else
					{
						rDUnit = this.teamlist[num];
						if (string.Empty == text2)
						{
							text2 += rDUnit.id;
						}
						else
						{
							text2 = text2 + "," + rDUnit.id;
						}
					}
					if (string.Empty == text)
					{
						text += rDUnit.id;
					}
					else
					{
						text = text + "," + rDUnit.id;
					}
					if (i == 0)
					{
						Dt.inst.leaderUnit = rDUnit;
					}
					else
					{
						Dt.inst.leaderUnit = null;
					}
					Dt.inst.chooseFightTeamer.Add(rDUnit);
					Dt.inst.chooseFightResultTeamer.Add(rDUnit);
				}
			}
			if (!string.IsNullOrEmpty(text))
			{
				PlayerPrefs.DeleteKey("UnitTeam");
				PlayerPrefs.SetString("UnitTeam", text);
			}
			if (Dt.inst.chooseFightTeamer.Count == 0)
			{
				RgContainer rgContainer2 = UtilUI.CreateInfo(this.mTeamMain, "至少选择一个式神", 0f, 0f, null);
				rgContainer2.Z = -2000f;
			}
			else if (string.Empty == text2)
			{
				RgContainer rgContainer3 = UtilUI.CreateInfo(this.mTeamMain, "至少选择一个式神", 0f, 0f, null);
				rgContainer3.Z = -2000f;
			}
			else if (this.fightType == 2 && !Cf.IS_CLEANOUT)
			{
				int lid = 0;
				int num2 = 1;
				if (this.level != null)
				{
					lid = ((testId != 10) ? 999990 : 999991);
					if (this.mLevelType == UtilValueClass.ValueEnum.Block || this.mLevelType == UtilValueClass.ValueEnum.City)
					{
						num2 = this.level.doubleNum;
					}
				}
				string param = "&key=f3&a=" + lid + "&b=" + text2 + "&c=" + num2;
				this.SendHttp(delegate
				{
					RgNetwork.SendHttp(this.mRt, "action", param, lid);
				});
			}
		}

		/// <summary>
		/// Gate run before each fight request; _finish is the request itself. Map, City, SLT and
		/// MoShen need the number before '/' in Dt.inst.dCub.p to reach the level's power,
		/// otherwise the shop alert closes the windows. The PvP modes compare Dt.inst.dCub.pp
		/// against the item's power. Finally, if any bag item 20001 to 20008 is held and both owned
		/// units and current team are below maxFight, a prompt offers the summon screen; declining
		/// it runs _finish.
		/// </summary>
		private void SendHttp(MDele.MCallback _finish = null)
		{
			bool flag = false;
			if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.Map || Dt.inst.mapOrCity == Cf.MapOrCityEnum.City || Dt.inst.mapOrCity == Cf.MapOrCityEnum.SLT || Dt.inst.mapOrCity == Cf.MapOrCityEnum.MoShen)
			{
				string[] array = Dt.inst.dCub.p.Split(new char[]
				{
					'/'
				});
				int num = UtilG.Int(array[0]);
				int num2 = 0;
				int num3 = 0;
				RDMap.Levels levels = null;
				if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.Map)
				{
					levels = UtilValueClass.GetBlockValue().vLevel;
					num2 = levels.power;
					num3 = levels.fightNum;
				}
				else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.City)
				{
					levels = UtilValueClass.GetCityValue().vLevel;
					num2 = levels.power;
					num3 = levels.fightNum;
				}
				else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.SLT)
				{
					levels = UtilValueClass.GetShiliantaValue().vLevel;
					num2 = levels.power;
					num3 = levels.fightNum;
				}
				else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.MoShen)
				{
					levels = UtilValueClass.GetMoShenValue().vLevel;
					num2 = levels.power;
					num3 = levels.fightNum;
				}
				if (num >= num2)
				{
					if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.Map)
					{
						// The nested tests reduce to one rule: a fightNum of exactly 0 stops here
						// with text 53, and any other value goes on.
						if (num3 <= 0)
						{
							if (num3 <= 0)
							{
								if (num3 >= 0)
								{
									UWinTool.ShowTextPrompt(this.mTeamMain, Lang.inst().Get(2, 53, new object[0]), 10, 0f);
									return;
								}
								flag = false;
							}
							else
							{
								flag = false;
							}
						}
						else
						{
							flag = false;
						}
					}
					else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.City)
					{
						if (num3 <= 0)
						{
							if (num3 >= 0)
							{
								UWinTool.ShowTextPrompt(this.mTeamMain, Lang.inst().Get(2, 53, new object[0]), 10, 0f);
								return;
							}
							flag = false;
						}
						else
						{
							flag = false;
						}
					}
					else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.SLT)
					{
						flag = false;
					}
				}
				else
				{
					UWinTool.ShowSubmitAlert(this, Lang.inst().Get(2, 192, new object[0]), 10, delegate
					{
						this.mRt.UpdateShop();
						this.mRt.RemoveWinTeam();
						this.mRt.RemoveWorldMap();
						this.mRt.RemoveWinSelectLevels();
						this.mRt.RemoveWinUnderCity();
						this.mRt.RemoveWinPk();
						this.mRt.RemoveWinShiLianTa();
						this.mRt.RemoveHomeInfo();
						this.mRt.RemoveHomeMenu();
					}, null, 2, true, true);
					return;
				}
			}
			else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.JJC || Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVC || Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVP || Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVPB)
			{
				string[] array2 = Dt.inst.dCub.pp.Split(new char[]
				{
					'/'
				});
				int num4 = UtilG.Int(array2[0]);
				int num5 = 0;
				if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVC)
				{
					num5 = UtilValueClass.GetPVPSys().power;
				}
				else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVP)
				{
					num5 = UtilValueClass.GetPVPUser().power;
				}
				else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVPB)
				{
					num5 = UtilValueClass.GetPVPRevenge().power;
				}
				if (num4 >= num5)
				{
					flag = false;
				}
				else
				{
					UWinTool.ShowTextPrompt(this.mTeamMain, "挑战券不足", 10, 0f);
					return;
				}
			}
			if (!flag)
			{
				bool flag2 = false;
				// Item ids 20001 + 0 through 7 are checked; holding one of them with a count of 1
				// or more is enough.
				for (int i = 0; i < 8; i++)
				{
					int itemId = 20001 + i;
					if (RDBag.GetBagItem(itemId).count >= 1)
					{
						flag2 = true;
						break;
					}
				}
				UtilG.Log("tIsboolSum-======SendHttp====检测条件是否满足===========" + flag2);
				int num6 = this.maxFight;
				if (flag2 && Dt.inst.dPetTest.unitList.Count < num6 && this.mCurrTeamList.Count < num6)
				{
					flag = true;
					UWinTool.ShowSubmitAlert(this.bgContainer, this.mFightPromptTxt, 20, delegate
					{
						Cf.HOMEMENU_TYPE = Cf.BuildEnum.Summon;
						this.mRt.RemoveWinPk();
						this.mRt.RemoveWinTeam();
						this.mRt.RemoveWinUnderCity();
						this.mRt.RemoveWinShiLianTa();
						this.mRt.RemoveWinSelectLevels();
						this.mRt.RemoveWorldMap();
						this.mRt.UpdateInitial(false);
						this.mRt.UpdateWinSummon();
						if (EHomeScene.instance != null)
						{
							EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Summon, false, true, null);
						}
					}, delegate
					{
						_finish();
					}, 4, false, true);
				}
			}
			if (!flag)
			{
				_finish();
			}
		}

		/// <summary>
		/// Closes the windows behind the team window before the battle scene loads; the caller
		/// removes the team window itself.
		/// </summary>
		private void RemoveBeforeFight()
		{
			this.mRt.RemoveWorldMap();
			this.mRt.RemoveWinSelectLevels();
			this.mRt.RemoveWinUnderCity();
			this.mRt.RemoveInitial();
			this.mRt.RemoveWinPk();
		}

		/// <summary>
		/// Removes this window. It reopens level selection when neither the PvP nor the city window
		/// exists and the trial tower flag is off. When those windows are gone and the flag is on,
		/// it resets to the home screen and opens the trial tower window.
		/// </summary>
		private void BcakClick(GameObject _obj)
		{
			this.mRt.RemoveWinTeam();
			if (UI.instance.uMain.uWinPk == null && UI.instance.uMain.uWinUnderCity == null && !Cf.IS_SHILIANTA)
			{
				this.mRt.UpdateWinSelectLevels();
			}
			else if (UI.instance.uMain.uWinUnderCity == null && UI.instance.uMain.uWinPk == null)
			{
				Cf.IS_SHILIANTA = false;
				Cf.HOMEMENU_TYPE = Cf.BuildEnum.Undefined;
				this.mRt.RemoveWinPk();
				this.mRt.RemoveWinUnderCity();
				this.mRt.RemoveWinSelectLevels();
				this.mRt.RemoveWorldMap();
				this.mRt.UpdateInitial(false);
				this.mRt.UpdateWinShiLianTa();
			}
		}

		/// <summary>
		/// Plays the closing effect first. Its callback closes the base window, removes this one
		/// and, depending on Dt.inst.mapOrCity, reopens the trial tower home, the level selection
		/// or the city window, hiding the world map panel for map, city and MoShen.
		/// </summary>
		public override void CloseWin(GameObject _go)
		{
			UtilUI.SetWinNewEffect3(this.bgContainer, delegate
			{
				base.CloseWin(_go);
				this.mRt.RemoveWinTeam();
				UtilG.Log("Cf.IS_SHILIANTA======================" + Cf.IS_SHILIANTA);
				if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.SLT)
				{
					Cf.HOMEMENU_TYPE = Cf.BuildEnum.Undefined;
					this.mRt.RemoveWinPk();
					this.mRt.RemoveWinUnderCity();
					this.mRt.RemoveWinSelectLevels();
					this.mRt.RemoveWorldMap();
					this.mRt.UpdateInitial(false);
					this.mRt.UpdateWinShiLianTa();
				}
				else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.Map)
				{
					this.mRt.UpdateWinSelectLevels();
					if (this.mRt.uWorldMap != null)
					{
						this.mRt.uWorldMap.HidePanel(true);
					}
				}
				else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.City)
				{
					this.mRt.UpdateWinUnderCity();
					if (this.mRt.uWorldMap != null)
					{
						this.mRt.uWorldMap.HidePanel(true);
					}
				}
				else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.MoShen && this.mRt.uWorldMap != null)
				{
					this.mRt.uWorldMap.HidePanel(true);
				}
			});
		}

		/// <summary>
		/// Any non-zero drag marks the current press as a drag, so TimedLongPressed opens no card.
		/// </summary>
		private void OnDragHandle(GameObject _go, Vector2 _delta)
		{
			if (_delta != Vector2.zero)
			{
				this.mLongClickDraged = true;
			}
		}

		/// <summary>
		/// Press handler shared by slot cards and pick-list icons; it resets the long-press state
		/// on both press and release. On press it tints the element at parameter index 3 when that
		/// is an RgView, and registers TimedLongPressed once (unregistering first prevents a double
		/// registration). On release it restores white and stops the timer.
		/// </summary>
		private void OnLongPressed(GameObject _go, bool _pressed)
		{
			object[] array = (object[])RgView.GetListener(_go).parameter;
			this.mLongClickRDUnit = (RDUnit)array[1];
			RgView rgView = null;
			if (array.Length > 3 && array[3] != null && array[3] is RgView)
			{
				rgView = (RgView)array[3];
			}
			this.mLongClickInvalid = false;
			this.mLongClickDraged = false;
			this.mLongClickDelta = 0f;
			if (_pressed)
			{
				if (rgView != null)
				{
					rgView.SetColor(3435973887u);
				}
				base.UnRegisterUpdate(new MDele.MCallback(this.TimedLongPressed));
				base.RegisterUpdate(new MDele.MCallback(this.TimedLongPressed));
			}
			else
			{
				if (rgView != null)
				{
					rgView.SetColor(uint.MaxValue);
				}
				base.UnRegisterUpdate(new MDele.MCallback(this.TimedLongPressed));
			}
		}

		/// <summary>
		/// Runs every frame during a press. After 0.3 s it sets mLongClickInvalid, opens ShowPet
		/// unless the press was a drag, clears the unit and timer, and unregisters itself, so it
		/// fires once per press.
		/// </summary>
		private void TimedLongPressed()
		{
			this.mLongClickDelta += Time.deltaTime;
			if (this.mLongClickDelta >= 0.3f && !this.mLongClickInvalid)
			{
				this.mLongClickInvalid = true;
				if (this.mLongClickRDUnit != null && !this.mLongClickDraged)
				{
					this.ShowPet(this.mLongClickRDUnit);
				}
				this.mLongClickRDUnit = null;
				this.mLongClickDelta = 0f;
				base.UnRegisterUpdate(new MDele.MCallback(this.TimedLongPressed));
			}
		}

		/// <summary>
		/// Recomputes own near and far members from fightlist in slot order, counting castRange
		/// above 1 as far. It then renumbers the range label of each card found in
		/// mWeUnitFormationData as "近" or "遠" plus a running count for that range. Example: slots
		/// holding near A, far B and near C give A 近1, C 近2 and B 遠1 when the dictionaries yield
		/// them in insertion order.
		/// </summary>
		private void UpdateAllWeTeamFormation()
		{
			this.mWeNearUnitData.Clear();
			this.mWeFarUnitData.Clear();
			for (int i = this.fightlist.Count, j = 0; j < i; j++)
			{
				if (!string.IsNullOrEmpty(this.fightlist[j]))
				{
					int num = UtilG.Int(this.fightlist[j]);
					RDUnit rDUnit = null;
					if (this.teamlist.Count > num)
					{
						rDUnit = this.teamlist[num];
					}
					else
					{
						// Friend indices are found in friendpetList at index minus teamlist.Count.
						rDUnit = this.friendpetList[num - this.teamlist.Count].unit;
					}
					if (rDUnit.castRange > 1)
					{
						if (!this.mWeFarUnitData.ContainsKey(rDUnit.id))
						{
							this.mWeFarUnitData.Add(rDUnit.id, rDUnit);
						}
					}
					else if (!this.mWeNearUnitData.ContainsKey(rDUnit.id))
					{
						this.mWeNearUnitData.Add(rDUnit.id, rDUnit);
					}
				}
			}
			if (this.mWeNearUnitData != null && this.mWeNearUnitData.Count != 0)
			{
				int num2 = 1;
				foreach (KeyValuePair<int, RDUnit> current in this.mWeNearUnitData)
				{
					RDUnit value = current.Value;
					if (this.mWeUnitFormationData.ContainsKey(value.id))
					{
						object[] array = this.mWeUnitFormationData[value.id];
						RgLabel rgLabel = (RgLabel)array[3];
						rgLabel.Text = "近" + num2;
						num2++;
					}
				}
			}
			if (this.mWeFarUnitData != null && this.mWeFarUnitData.Count != 0)
			{
				int num3 = 1;
				foreach (KeyValuePair<int, RDUnit> current2 in this.mWeFarUnitData)
				{
					RDUnit value2 = current2.Value;
					if (this.mWeUnitFormationData.ContainsKey(value2.id))
					{
						object[] array2 = this.mWeUnitFormationData[value2.id];
						RgLabel rgLabel2 = (RgLabel)array2[3];
						rgLabel2.Text = "遠" + num3;
						num3++;
					}
				}
			}
		}
	}
}
