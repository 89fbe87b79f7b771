/*
 * Central static configuration and shared runtime state for the game client: enums give stable
 * integer codes for game concepts, constants hold scene, layer and tag names and resource path
 * prefixes, and public static fields carry mutable flags that any part of the program reads and
 * writes. The dynamic section lazily fits the 960x640 design size to the device's aspect ratio and
 * caches the result. Tutorial helpers scan the shared GUIDE_ARR list by integer id to find, update
 * or remove entries. Further helpers map elements to texture suffixes, colours and an advantage
 * sign, and map attachment-point enums to node names through a dictionary filled on first use.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// Every member is static, so all values here live for the whole process and are shared by
	/// every caller. Nothing in this class resets them, so a flag set once stays set until some
	/// code assigns it again.
	/// </summary>
	public static class Cf
	{
		/* ******************************************************
		 * Enum
		 * *******************************************************/ 
		public enum BooleanEnum
		{
			/// <summary>
			/// Explicit values make an int cast give 1 for Yes and 0 for No.
			/// </summary>
			Yes = 1,
			No = 0,
		}

		/// <summary>
		/// HOMEMENU_TYPE below starts at Undefined (0) until a building is chosen.
		/// </summary>
		public enum BuildEnum
		{
			Undefined = 0,
			Hospital = 1,
			Transport = 2,
			Summon = 3,
			MagicShop = 4,
			Pool = 5,
			Strength = 6,
			Pubs = 7,
			Mined = 8,
			YuShenTan = 9,
			ShiLianTa = 10,
			JingJiChang = 11,
		}

		public enum FigthTypeEnum
		{
			CleanOut = 0,
			Fight = 1,
			CleanOutFive = 2,
		}

		/// <summary>
		/// ElementEnum drives GetTexSuffixByElement, GetColorByElement and CheckAdditiveEffect.
		/// Common falls to the default branch in all three and yields an empty suffix, colour 0 and
		/// advantage 0.
		/// </summary>
		public enum ElementEnum
		{
			Common = 0,
			Water = 1, 
			Fire = 2,     
			Wind = 3,     
			Light = 4,     
			Dark = 5,
		}

		//元素符文类型
		public enum EssenceEnum
		{
			/// <summary>
			/// Values 0 to 5 match ElementEnum one for one, so casting through int turns an essence
			/// into the same element. Magic (9) has no ElementEnum counterpart.
			/// </summary>
			Common = 0,
			Water = 1, 
			Fire = 2,     
			Wind = 3,     
			Light = 4,     
			Dark = 5,
			Magic = 9,//魔核
		}

		//技能作用方式
		public enum SkillTargetCast
		{
			Undefined = 0,
			Self = 1,
			WeSingle = 2,
			WeMulti = 3,
			EnemySingle = 4,
			EnemyMulti = 5,
		}

		//技能排序方式
		public enum SkillTargetSort
		{
			Undefined = 0,
			Boss = 1,
			CurrentTarget = 2,
			LowHp = 3,
			Random = 4,
		}

		public enum AtkOrDef
		{
			Attack = 1,
			Power = 2,
			Aid = 3,
			Defence = 4,
			Doctor = 5,
			Material = 6,
		}

		//宠物种类
		public enum PetKindEnum
		{
			Common = 1,//普通
			Angel = 2,//天使
			Devil = 3,//恶魔
			Rainbow = 4,//彩虹
			AwakeAngle = 5,//觉悟天使
		}

		//物品种类
		public enum ItemKindEnum
		{
			/// <summary>
			/// Meaning comes from the numeric value, not from the order of declaration: PVPPower
			/// (16) is declared before EvolveMaterial (12), and the numbers run 1 to 18 with no
			/// gaps.
			/// </summary>
			Power = 1,//体力
			Gold = 2,//金币
			Gem = 3,//宝石
			PVPPoint = 4,//PVP积分
			FriendPoint = 5,//友情点
			Rune = 6,//符文
			Book = 7,//弑神书
			BookPart = 8,//弑神书碎页
			StrengthStone = 9,//武器强化石
			Essence = 10,//元素晶石
			Honor = 11,//荣誉点
			PVPPower = 16,//PVP体力
			EvolveMaterial = 12,//进化碎片
			PropMaterial = 13,//升级材料
			WakeMaterial = 14,//觉醒材料
			Psychic = 15,//神的力量
			GuildAwardPoint = 17,//守护者联赛奖牌
			GuildWarPower = 18,//守护者联赛体力		
		}

		//战斗的结果
		public enum FightResultEnum
		{
			FightWin = 0,
			FightFail = 1,
			FightQuit = 2,
		}

		public enum DropInfoTypeEnum
		{
			power = 1001,
			gold = 1002,
			crystal = 1003,
			/// <summary>
			/// box is 0, so it is what a default or zeroed DropInfoTypeEnum value reads as.
			/// </summary>
			box = 0,
		}

		public enum MapOrCityEnum
		{
			Undefined = 0,
			Map = 1,
			City = 2,
			PVC = 3,//在线学院
			PVP = 4,//无间神殿
			PVPB = 5,
			JJC = 6,//竞技场
			SLT = 7,//试炼塔
			GuildWar = 8,//公会战
			MoShen = 9,//魔神的苏醒
			MoShenWake = 10,//魔神的苏醒（觉醒）
		}

		/* 属性类型
		 * 
		 * 1攻击力(力量)
		 * 2防御力(体质)
		 * 3战力(位置5)(战斗力)
		 * 4攻击力倍数
		 * 5防御力倍数
		 * 6战力倍数
		 * 7命中
		 * 8闪避
		 * 9速度
		 * 10暴击
		 * 11暴击伤害
		 * 12破击命中
		 * 
		 * 
		 * 
		 * 
		 * 1力量(攻击力)
		 * 2体质(防御力,体力)
		 * 3战力(位置5)(战斗力)
		 * 
		 *
		 * 
		 */ 
		/// <summary>
		/// 属性类型
		/// </summary>
		public enum PropEnum
		{
			/// <summary>
			/// 战力(位置5)(战斗力)
			/// </summary>
			Power = 3,//战力
			/// <summary>
			/// Declaration order differs from numeric order; the values follow the numbered list in
			/// the block comment above, such as 9 for speed and 12 for penetration hit.
			/// </summary>
			PowerPer = 6,//战力倍数
			/// <summary>
			/// 力量(攻击力)
			/// </summary>
			Atk = 1,//物理攻击
			AtkPer = 4,//物理攻击倍数
			/// <summary>
			/// 体质(防御力,体力)
			/// </summary>
			Def = 2,//物理防御
			DefPer = 5,//物理防御倍数
			Sped = 9,//速度
			Crt = 10,//暴击
			CrtHurt = 11,//暴击伤害
			Hit = 7,//命中
			HitOffset = 12,//破击命中
			Dodge = 8,//闪避
		}

		public enum BuffTypeEnum
		{
			Buff = 1,//有利
			Debuff = 2,//有害
		}

		public enum Anim
		{
			/// <summary>
			/// Undefined has no entry in AnimCfg, so GetAnim(Anim.Undefined) throws
			/// KeyNotFoundException.
			/// </summary>
			Undefined = 0,
			IDLE = 1,//站立
			WALK = 2,//行走
			RUN = 3,//跑
			ATTACK = 4,//攻击
			ATTACK_IDLE = 5,//后摇
			BEENATTACKED = 6,//被攻击
			DEATH = 7,//死亡
			WIN = 8,//胜利
			RECEIVERCARD = 9,//接受卡片
			DIZZ = 10,//昏迷
			SHOWTIME = 11,//出场
		}

		public enum TeamIndex
		{
			/// <summary>
			/// Fifteen slots are numbered 1 to 15 in groups of three, A to E.
			/// </summary>
			A1 = 1,
			A2 = 2,
			A3 = 3,
			B1 = 4,
			B2 = 5,
			B3 = 6,
			C1 = 7,
			C2 = 8,
			C3 = 9,
			D1 = 10,
			D2 = 11,
			D3 = 12,
			E1 = 13,
			E2 = 14,
			E3 = 15,
		}
		/// <summary>
		/// 调整后的队伍顺序
		/// </summary>
		public enum BetterTeamIndex
		{
			/// <summary>
			/// Each value equals a TeamIndex value: 2 is A2, 4 is B1, 9 is C3, 11 is D2 and 13 is
			/// E1. Casting through int therefore turns one enum into the other.
			/// </summary>
			T1 = 2,
			T2 = 4,
			T3 = 9,
			T4 = 11,
			T5 = 13,
		}
		
		public enum SkillTypeEnum
		{
			cure = 1,
			damage = 2,
			buff = 3,
			debuff = 4,
			passivity = 5,//被动
			leader = 6,//队长
			common = 7,//普通攻击
		}

		public enum UnitSort
		{
			StrengthSort = 0,
			EvolveSort = 1,
			ElementSort = 2,
			RecentUseSort = 3,
		}

		public enum ReturnEntranceType
		{
			WinFriend = 0,
			WinChart = 1,
		}																																				

		public enum BlindingPosition
		{
			/// <summary>
			/// GetBlindingNameByPos has no entry for Undefined or TopPointLR, so looking up either
			/// throws KeyNotFoundException.
			/// </summary>
			Undefined =0,
			NamePoint = 1,
			BloodPoint = 2,
			HeadPoint = 3,
			HandPoint_R = 4,
			HandPoint_L = 5,
			FootPoint_R = 6,
			FootPoint_L = 7,
			Shoulder_R = 8,
			Shoulder_L = 9,
			Back_R = 10,
			Back_L = 11,
			ChestPoint = 12,
			TopPoint_R = 13,
			MiddlePoint_R = 14,
			ConnectPoint_R = 15,
			BottomPoint_R = 16,
			TopPoint_L = 17,
			MiddlePoint_L = 18,
			ConnectPoint_L = 19,
			BottomPoint_L = 20,
			FootBetweenLR = 21,
			Mouth = 22,
			FloatPoint = 23,
			TopPointLR = 24,
		}
		
		public enum GuideStep
		{
			/// <summary>
			/// Names do not follow numeric order. The values fall into separate ranges: 0 to 24, 51
			/// to 55, 60 to 67, 70 to 77, 80 to 86, 101 to 135, 201 to 223 and 10000 to 10004.
			/// IsHaveGuide and RemoveGuideInfo compare these numeric values with GuideInfo.id, so
			/// changing a value changes which list entry matches.
			/// </summary>
			Step_defined = 0,
			Step_one = 1,
			Step_one_one = 2,
			Step_one_two = 3,
			Step_two = 4,
			Step_four_one = 5,
			Step_three = 6,
			Step_four = 7,
			Step_five_one = 8,
			Step_six_one = 9,
			Step_five = 10,
			Step_nine = 11,
			Step_six = 12,
			Step_eleven = 13,
			Step_seven = 14,
			Step_ten = 15,
			Step_twelve = 16,
			Step_twelve_one = 17,
			Step_eleven_one = 18,
			Step_fourteen = 19,
			Step_fifteen = 20,
			Step_sixteen = 21,
			Step_eight = 22,
			Step_eight_one = 23,
			Step_eight_two = 24,
			Step_seventeen = 70,
			Step_eighteen = 71,
			Step_twenty = 72,
			Step_nineteen = 73,
			Step_seventeen_one = 74,
			Step_seventeen_two = 75,
			Step_seventeen_three = 76,
			Step_seventeen_four = 77,
			Step_twenty_one = 10000,
			Step_twenty_two = 10001,
			Step_twenty_three = 10002,
			Step_three_two = 10003,
			Step_three_three = 10004,
			Step_eighty = 80,//80迷失异界新手引导
			Step_eighty_one = 81,
			Step_eighty_two = 82,
			Step_eighty_three = 83,
			Step_eighty_four = 84,
			Step_eighty_five = 85,
			Step_eighty_six = 86,
			Step_fifty_one = 51,
			Step_fifty_two = 52,
			Step_nine_one = 53,
			Step_fifty_three = 54,
			Step_fifty_four = 55,
			Step_sixty = 60,//60 秘宝引导
			Step_sixty_one = 61,
			Step_sixty_two = 62,
			Step_sixty_three = 63,
			Step_sixty_four = 64,
			Step_sixty_five = 65,
			Step_sixty_six = 66,
			Step_sixty_seven = 67,
			Step_thirteen = 101,
			Step_twenty_four = 102,
			Step_twenty_four_one = 103,
			Step_twenty_five = 104,
			Step_twenty_six = 105,
			Step_twenty_seven = 106,
			Step_twenty_eight = 107,
			Step_twenty_eight_one = 108,
			Step_twenty_nine = 109,
			Step_thirty = 110,
			Step_thirty_one = 111,
			Step_thirty_two = 112,
			Step_thirty_two_one = 113,
			Step_thirty_three = 114,
			Step_thirty_four = 115,
			Step_thirty_five = 116,
			Step_thirty_six = 117,
			Step_thirty_six_one = 118,
			Step_thirty_seven = 119,
			Step_thirty_eight = 120,
			Step_thirty_nine = 121,
			Step_forty = 122,
			Step_forty_one_one = 123,
			Step_forty_one = 124,
			Step_forty_two = 125,
			Step_forty_three = 126,
			Step_forty_four = 127,
			Step_forty_four_one = 128,
			Step_forty_five = 129,
			Step_forty_six = 130,
			Step_forty_seven = 131,
			Step_forty_eight = 132,
			Step_forty_eight_one = 133,
			Step_forty_nine = 134,
			Step_fifty = 135,
			Step_Pet_one = 201,
			Step_Pet_two = 202,
			Step_Pet_three = 203,
			Step_Pet_four = 204,
			Step_Pet_five = 205,
			Step_Pet_six = 206,
			/// <summary>
			/// It keeps the value 207 that FreeGuideStep gives to Step_Pet_seven, so casts through
			/// int between the two enums still line up.
			/// </summary>
			Step_Strength_seven = 207,
			Step_Pet_eight = 208,
			Step_Pet_nine = 209,
			Step_Pet_ten = 210,
			Step_Pet_eleven = 211,
			Step_Pet_twelve = 212,
			Step_Pet_thirteen = 213,
			Step_Pet_fourteen = 214,
			Step_Pet_fifteen = 215,
			Step_Pet_sixteen = 216,
			Step_Pet_seventeen = 217,
			Step_Pet_eighteen = 218,
			Step_Pet_nineteen = 219,
			Step_Pet_twenty = 220,
			Step_Pet_twenty_one = 221,
			Step_Pet_twenty_two = 222,
			Step_Pet_twenty_three = 223,
		}

		public enum FreeGuideStep
		{
			/// <summary>
			/// Repeats GuideStep's 201 to 223 range value for value, so a FreeGuideStep cast to int
			/// finds the same GuideInfo ids.
			/// </summary>
			Step_Pet_one = 201,
			Step_Pet_two = 202,
			Step_Pet_three = 203,
			Step_Pet_four = 204,
			Step_Pet_five = 205,
			Step_Pet_six = 206,
			Step_Pet_seven = 207,
			Step_Pet_eight = 208,
			Step_Pet_nine = 209,
			Step_Pet_ten = 210,
			Step_Pet_eleven = 211,
			Step_Pet_twelve = 212,
			Step_Pet_thirteen = 213,
			Step_Pet_fourteen = 214,
			Step_Pet_fifteen = 215,
			Step_Pet_sixteen = 216,
			Step_Pet_seventeen = 217,
			Step_Pet_eighteen = 218,
			Step_Pet_nineteen = 219,
			Step_Pet_twenty = 220,
			Step_Pet_twenty_one = 221,
			Step_Pet_twenty_two = 222,
			Step_Pet_twenty_three = 223,
		}

		//召唤奖励提示的种类
		public enum HomeAwardsTipsType
		{
			Stone = 1,
			Wurd = 2,
			Friend = 3,
			Prestige = 4,
			Glod = 5,
			Gem = 6,
			Item = 8,
			Rune = 9,
			Unit = 10,
		}

		public enum EssenceLvEnum
		{
			Lv1 = 1,
			Lv2 = 2,
		}

		//符文喜好属性, None为没有
		public static class RunePropEnum
		{
			public const PropEnum None = 0;
		}

		//小红点(GetTipNum)的编号
		public static class RedTipEnum
		{
			public const int FreeDrawes = 14;
		}

		//飘字颜色
		public static class Colors
		{
			public struct Hex { public uint hex; }
			public static Hex generalFontColor = new Hex { hex = 0xFDD000FF };
			public static Hex generalFontBorderColor = new Hex { hex = 0xDADE00FF };
			public static Hex fightAccessColor = new Hex { hex = 0x3F3416FF };
		}
		/* ******************************************************
		 * Const
		 * *******************************************************/ 
		//Layer
		public const string NAME_ROOT = "Root";
		/// <summary>
		/// Object names are matched as exact strings, so renaming a scene object requires changing
		/// the constant here as well.
		/// </summary>
		public const string NAME_SCENE = "Scene";
		public const string NAME_UI = "UI";
		public const string NAME_CAMERA_SCENE = "Camera_Scene";
		public const string NAME_CAMERA_UI = "Camera_UI";	
		public const string ANAME_CAMERA_PARTICLE = "Camera_Particle";

		public const string NAME_UI_MAIN = "UMain";

		public const string NAME_SCENE_UI = "Scene_In_UI";

		/// <summary>
		/// 测试公告
		/// </summary>
		public static bool TEST_CONN = true;

		public const string LAYER_SCENE = "Layer_Scene";
		public const string LAYER_DEFAULT = "Default";
		public const string LAYER_UI = "Layer_UI";
		public const string LAYER_SCENE_2 = "Layer_Scene_2";
		public const string LAYER_PARTICLE = "Layer_Particle";
		public const string LAYER_INVISIBLE = "Layer_invisible";
		public const string LAYER_UNIT = "Layer_Unit";

		//Tag
		public const string TAG_UNIT_BODY = "Tag_Unit_Body";
		public const string TAG_UNIT_HEAD = "Tag_Unit_Head";
		public const string TAG_UNIT_WEAPON = "Tag_Unit_Weapon";
		public const string TAG_TREE = "Tag_Tree";
		
		// Map
		public static Vector3 JJC_WE_BITRH_POS = new Vector3(16,4,39);
		public static Vector3 VECTOR3_UNREACHABLE = new Vector3(-10000,-10000,-10000);
		public static int MAP_ID_DEFAULT = 1000;
		
		public const string CACHE_FIGHT_AUTO_STATE = "fight_auto_state";

		public const string ATUO_FIGHT = "atuo_fight";
		
		/// <summary>
		/// The enemy position is kept as a comma-separated string, unlike the Vector3 used for our
		/// side.
		/// </summary>
		public const string JJC_ENEMY_BIRTH_POS = "-4,4,33";		

		/*
		* 封装字体
		* face类型的字体,就不要封装了
		*/
		public const string FONT_WEI_RUAN_YA_HEI = "NGUI/Font/msyhbdfont";
		public const string FONT_NUM = "NGUI/Font/num";
		
		//Prefix Name
		public const string ATLAS_DIR = "internalNGUI/Atlas/";
		public const string ATLAS_DIR_EXT = "externalNGUI/Atlas/";
		public const string ATLAS_BASE = ATLAS_DIR_EXT + "Base/Base";
		public const string ATLAS_BASEEXP = ATLAS_DIR_EXT + "BaseExp/BaseExp";
		public const string ATLAS_BASE_PRE = ATLAS_DIR + "BasePre/BasePre";
		public const string ATLAS_TIME = ATLAS_DIR_EXT + "Time/Time";	
		public const string ATLAS_GUIDE = ATLAS_DIR_EXT + "Guide/Guide";
		public const string ATLAS_FIGHT = ATLAS_DIR_EXT + "Fight/Fight";
		public const string ATLAS_ANIM_DIR = ATLAS_DIR_EXT + "Anim/"; 
		public const string ATLAS_ANIM_DIR_INT = ATLAS_DIR + "Anim/"; 
		public const string ATLAS_ICON_ITEM = ATLAS_DIR_EXT + "IconItem/IconItem";
		public const string ATLAS_ICON_RUNE = ATLAS_DIR_EXT + "IconRune/IconRune";
		public const string ATLAS_MAP_1 = ATLAS_DIR_EXT + "Map_1/Map_1";	
		public const string ATLAS_MAP_3 = ATLAS_DIR_EXT + "Map_3/Map_3";
		public const string ATLAS_ICON_HEAD_SMALL = ATLAS_DIR_EXT + "IconHeadSmall/IconHeadSmall";		
		public const string ATLAS_ICON_SMALL_SKILL = ATLAS_DIR_EXT + "IconSmallSkill/IconSmallSkill";
		public const string ATLAS_ICON_HEAD_CITY = ATLAS_DIR_EXT + "IconHeadCity/IconHeadCity";
		public const string ATLAS_ICON_HEAD_MAIL = ATLAS_DIR + "IconHeadMail/IconHeadMail";
		public const string ATLAS_TEXT = ATLAS_DIR_EXT + "Text/Text";
		public const string ATLAS_RUNE = ATLAS_DIR_EXT + "Rune/Rune";
		public const string ATLAS_BRAND = ATLAS_DIR_EXT + "Brand/Brand";		
		public const string ATLAS_FACE = ATLAS_DIR_EXT + "Face/Face";		
		public const string ATLAS_TECH = ATLAS_DIR_EXT + "Tech/Tech";
		public const string ATLAS_BUFF = ATLAS_DIR_EXT + "Buff/Buff";		
		public const string ATLAS_URL = ATLAS_DIR_EXT + "Url/Url";
		public const string eBase = ATLAS_BASE;
		public const string eFight = ATLAS_FIGHT;
		public const string eText = ATLAS_TEXT;
		public const string mBasePr = ATLAS_BASE_PRE;
		public const string mBasePrePr = ATLAS_BASE_PRE;
		public const string mTextPr = ATLAS_BASE_PRE;
		public const string mFeitingPr = ATLAS_ANIM_DIR_INT + "Feiting";
		public const string mHoutaiAniPr = ATLAS_ANIM_DIR_INT + "Houtai/Houtai";
		public const string EMPTY = "";
		
		public const string TEXTURES_DIR = "internalNGUI/Textures/";
		/// <summary>
		/// The async_ forms differ from their plain counterparts only by that prefix.
		/// </summary>
		public const string TEXTURES_DIR_ASYNC = "async_internalNGUI/Textures/";
		public const string TEXTURES_DIR_EXT = "externalNGUI/Textures/";
		public const string TEXTURES_ICON_HEAD_SMALL_CIRCLE = TEXTURES_DIR_EXT + "Unit/IconHeadSmallCircle/";
		public const string TEXTURES_BASE_DIR = "internalNGUI/Textures/BaseBig/";		
		public const string TEXTURES_BASE_DIR_ASYNC = "async_internalNGUI/Textures/BaseBig/";		
		public const string TEXTURES_BASE_BIG_EXT = "externalNGUI/Textures/BaseBig/";
		
		public const string TEXTURES_GUIDE_DIR = "internalNGUI/Textures/Guide/";
		public const string TEXTURES_GUIDE_DIR_EXT = "externalNGUI/Textures/Guide/";
		
		public const string SOUND_DIR_EXT = "Sound/";		//资源加载里的相对路径
		public const string SOUND_DIR = "internalSound/";	
		public const string SOUND_SOUND_DIR_INT = "internalSound/Sound/";

		/// <summary>
		/// Sound paths come in two sets: the ones above are relative to resource loading and these
		/// are relative to the stream location, as the inline comments note.
		/// </summary>
		public const string SOUND_DIR_RES_EXT = "externalSound/";	//stream里的相对路径
		public const string SOUND_STREAM_DIR = "internalSound/";	

		public const string LANG_DIR_INT = "internalLanguage/";
		public const string LANG_DIR_EXT = "externalLanguage/";
		
		//Shader Name
		public const string SHADER_UNIT = "Rg/Toon/Base";
		public const string SHADER_UNIT_OUTLINE = "Rg/Toon/Outline";
		public const string SHADER_DIFFUSE = "Rg/Diffuse";
		
		// Particle
		public const string PARTICLE_DIR = "Effect/Rg/Prefab/";		
		
		//动画资源地址
		public const string ANIM_DIR_ELMERO_TEST = "externalModel/Anim/";//加载模型动画的目录
		
		public const string ELMERO_TEST_TMP_PATH = "external";

		public const string GO_HOME_BUILDING_DIR = "externalBuilding/HomeBuilding/";

		/// <summary>
		/// Several prefixes have the same text. RES_EXT, RES_EXT_CONST and ELMERO_TEST_TMP_PATH
		/// are all "external", and RES_STREAM_ASSET and RES_FIGHT_PARTICLE equal RES_INT.
		/// </summary>
		public const string RES_INT = "internal";
		public const string RES_INT_ASYNC = "async_internal";
		public const string RES_INT_OTHER_CONST = "otherInter";
		public const string RES_EXT_CONST = "external";
		public const string RES_INT_TEST_APP = "appInter";
		public const string RES_STREAM = "Stream";		
		
		public const string VERSION_KEY = "gameVersionKey";
		public const string DES_KEY = "CHANGEME";
		
		public const bool DesEncrypt = false;
		public const bool BOOL_ASSETBUNDLE_TEST = false;	
		
		public const string RES_EXT = "external";
		public const string RES_STREAM_ASSET = "internal";
		public const string RES_FIGHT_PARTICLE = "internal";	
		
		/// <summary>
		/// The two text colours differ only in the last byte (FF and CC), and COLOR_FOR_COVER has
		/// the same last byte as COLOR_FOR_TEXT_ALPHA. This fits the RRGGBBAA layout used by
		/// GetColorByElement.
		/// </summary>
		public const uint COLOR_FOR_TEXT = (uint)0x333333FF;
		public const uint COLOR_FOR_TEXT_ALPHA = (uint)0x333333CC;
		public const uint COLOR_FOR_COVER = (uint)0x000000CC;
		public const int MAX_FRAME = 24;
		public const int STAR_DIS = 22;
		public const float DELAY_DELTA = 0.03f;	
		
		// App Size For Width
		public const int APP_WIDHT = 960;
		public const int APP_HEIGHT = 640;
		/// <summary>
		/// Evaluated once, when the class is initialised, from Application.persistentDataPath.
		/// clientAssetDirPath uses APP_PERSIST instead, which stays empty until some code assigns
		/// it.
		/// </summary>
		public static string CLIENT_ASSET_DIR = Application.persistentDataPath + "/RgAssets/";		
		public static string APP_PERSIST = string.Empty;
		public static string APP_DATAPath = string.Empty;
		public static string APP_STREAMING = string.Empty;
		/// <summary>
		/// 从升级跳到抽卡界面
		/// </summary>
		public static ReturnEntranceType RETURN_TYPE = ReturnEntranceType.WinFriend;
		/// <summary>
		/// 游戏快结束直接设成true,让程序一直提示兑换宝石
		/// </summary>
		public static bool IS_GET_GEM_OR_GOLD_CLICK_MENU = false;
		public static BuildEnum HOMEMENU_TYPE = BuildEnum.Undefined;
		/// <summary>
		/// 查防标识
		/// </summary>
		public static bool IS_CLEANOUT = false;
		public static bool IS_CLEANOUTFIVE = false;
		/// <summary>
		/// 重新开始游戏
		/// </summary>
		public static bool IS_AGAIN_GAME = false;
		/// <summary>
		/// 试炼塔标识
		/// </summary>
		public static bool IS_SHILIANTA = false;
		/// <summary>
		/// 召唤界面，是否显示每日送符文跑马灯
		/// </summary>
		public static bool IS_SHOWRUNHORSE_FORSUMMON = true;
		/// <summary>
		/// 大地图界面，是否显示每日送符文跑马灯
		/// </summary>
		public static bool IS_SHOWRUNHORSE_FORMAP = true;
		public static bool IS_OPEN_GUILD = false;
		
		/// <summary>
		/// Stored as the int of an AtkOrDef value rather than the enum itself, so readers must cast
		/// it back.
		/// </summary>
		public static int GF_SETDEF_TYPE = (int)AtkOrDef.Attack;
		public static bool IS_CANGETGHOST = true;
		//boss伤害
		public static int BOSS_ALLHURT = 0;
		//战斗加速
		public static float FIGHT_SPEETUP_NUM = 1.0f;
		//战斗的时间
		public static string FIGHT_FID = string.Empty;
		//是否是指引界面
		public static bool IS_GUIDE = true;
		public static bool IS_GUIDE_BOOL = true;
		//引导当前的step
		public static Cf.GuideStep GUIDE_STEP = Cf.GuideStep.Step_defined;
		public static int GUIDE_STEP_IDX = 0; // GUIDE_STEP 当前值为 Step_defined 的时候，GUIDE_STEP_IDX才有意义
		//引导条件是否达成
		public static int GUIDE_CONDITION = -1;//用于点击条件的判定
		public static bool IS_CLICKANIM = false;//用于点击动画后，动画消失
		public static bool IS_CLICKSAYTEXT = false;
		public static bool IS_SHOW_TASKBAR = false;
		
		//引导的条件
		public static List<int> RuneTaskListData = new List<int>();
		public static List<int> SummonTaskListData = new List<int>();
		//是否引导
		public static string RUNE_TASK_PASSWORD = "RUNE_TASK_PASSWORD";
		/// <summary>
		/// Shared list scanned linearly by IsHaveGuide, GetGuidInfo, RemoveGuideInfo and
		/// SetGuidInfo. Ids are compared with GuideStep values cast to int.
		/// </summary>
		public static List<GuideInfo> GUIDE_ARR = new List<GuideInfo>();//控制新手引导的单元
		//行会战pve保存结果
		public static List<bool> GUILD_RESULT_LIST = new List<bool>();
		//保存每把战斗，死掉的我方人物数组
		public static List<RDUnit> weDeathUnitList = new List<RDUnit>();
		/// <summary>
		/// 调试专用
		/// </summary>
		public static bool IS_DEBUG_LOG = false;
		
		//快速掷骰子，显示“点此领取”的时间，15s
		public static float GoldCountDown = 15;
		
		
		public static bool IsSwitchAccount = false;
		
		/// <summary>
		/// The initializer runs once during type initialisation. If TheSDK.instance is null at that
		/// moment, this field is set to empty and keeps that value until something assigns it.
		/// </summary>
		public static string URL_RES_BASE = URL_RES_BASE_CONST;
		
		/// <summary>
		/// Each read asks the SDK again instead of caching. The setter discards the value, so
		/// assigning to this property has no effect.
		/// </summary>
		public static string URL_RES_BASE_CONST
		{
			get{
				string ret = string.Empty;				
				// Without an SDK instance the result is empty. An empty URL from either path is
				// logged and still returned.
				if (TheSDK.instance != null)
				{	
					ret = TheSDK.instance.getBaseResUrl();
				}
				else
				{
					ret = string.Empty;
				}

				if (string.IsNullOrEmpty(ret) == true)
				{
					UtilG.Log("SDK 还不存在 URL_RES_BASE_CONST 为空");
				}
				return ret;
			}

			set{ 
			}
		}

		public static string URL_RES_BASE_STREAM_ASSET_DIR
		{
			get{
				// Unlike URL_RES_BASE_CONST, this getter does not check TheSDK.instance, so it
				// must only be read once the SDK instance exists.
				return TheSDK.instance.getBaseResUrl() +"Stream/";
			}
		}
		public static bool needUseFirst = false;//根据手机安装空间来判断是否需要执行资源拷是的逻辑
		
		public static bool IsCamIndentation = true;
		
		public static bool isShowTalkPanel = false;//是请神还能说话，选择技能时，不显示
		
		public static bool isGuildUri = false;//判断是否是从公告界面的uri跳转到守护者联赛界面
		
		//上次进入的地图ID
		public static int mapBlockId = 0;
		
		public static string roleName = string.Empty;//用来记录在创建角色之前输入的名字		
		
		#region logicData functon
		/* ******************************************************
		 * Dynamic Config
		 * *******************************************************/
		private static float mScreenToAppWidth = 0;
		
		/// <summary>
		/// 设备宽度/应用宽度,视口宽度
		/// </summary>
		/// <value>The width of the screen to app.</value>
		public static float screenToAppWidth
		{
			get{
				// Both getters share this lazy calculation, and whichever is read first fills both
				// fields. The short side is pinned to the design size and the other side grows.
				// For 1920x1080, orW is about 1.778, which is above 1.5, so height is 640 and
				// width is (int)(640*1.778) = 1137. For 1024x768, orW is about 1.333, so width is
				// 960 and height is 720. The values are cached, so later screen changes are not
				// picked up.
				if(mScreenToAppWidth == 0 || mScreenToAppHeight == 0)
				{
					float orW = ((float)Screen.width / (float)Screen.height);
					float rate = 1.5f;//3.0f/2.0f
					if(orW > rate)
					{
						// A ratio of exactly 1.5 takes the else branch and gives 960x640.
						mScreenToAppHeight = Cf.APP_HEIGHT;
						mScreenToAppWidth = (int)(mScreenToAppHeight * orW);
					}
					else
					{
						mScreenToAppWidth = Cf.APP_WIDHT;
						mScreenToAppHeight = (int)(mScreenToAppWidth / orW);
					}
				}

				return mScreenToAppWidth;
			}
		}
		
		private static float mScreenToAppHeight = 0;

		/// <summary>
		/// 视口的高度
		/// </summary>
		/// <value>The height of the screen to app.</value>
		public static float screenToAppHeight
		{
			get{
				// This is the same calculation as in screenToAppWidth, so both sizes always come
				// from one aspect-ratio reading.
				if(mScreenToAppWidth == 0 || mScreenToAppHeight == 0)
				{
					float orW = ((float)Screen.width / (float)Screen.height);
					float rate = 1.5f;//3.0f/2.0f
					if(orW > rate)
					{
						mScreenToAppHeight = Cf.APP_HEIGHT;
						mScreenToAppWidth = (int)(mScreenToAppHeight * orW);
					}
					else
					{
						mScreenToAppWidth = Cf.APP_WIDHT;
						mScreenToAppHeight = (int)(mScreenToAppWidth / orW);
					}
				}
				return mScreenToAppHeight;
			}
		}
		
		private static float mScreenToAppOffsetWidth = 0;
		
		/// <summary>
		/// 设备宽度/应用宽度的偏移，300*480的屏幕  =20
		/// </summary>
		/// <value>The width of the screen to app offset.</value>
		public static float screenToAppOffsetWidth
		{
			get{ 
				if(mScreenToAppOffsetWidth == 0)
				{
					// This is half the extra width beyond 960. With 1137 it is 88.5, and on
					// screens no wider than 1.5 it is 0. A zero result is also the "not computed"
					// marker, so it is simply recomputed, with the same answer, on every read.
					mScreenToAppOffsetWidth = (screenToAppWidth - Cf.APP_WIDHT) / 2;
				}
				return mScreenToAppOffsetWidth;
			}		
		}
		
		private static float mScreenToAppOffsetHeight = 0;
		
		/// <summary>
		/// The height of the screen to app offset.
		/// </summary>
		public static float screenToAppOffsetHeight{
			get{ 
				if(mScreenToAppOffsetHeight == 0)
				{
					// This is half the extra height beyond 640. With the 1024x768 example it is
					// (720 - 640) / 2 = 40, and on wide screens it is 0.
					mScreenToAppOffsetHeight = (screenToAppHeight - Cf.APP_HEIGHT) / 2;
				}
				return mScreenToAppOffsetHeight;
			}		
		}

		public static void SetOrient()
		{
			// Auto-rotation is allowed only between the two landscape orientations, which keeps
			// the landscape design size valid.
			Screen.orientation = ScreenOrientation.AutoRotation;
			
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
		}
		#endregion
		
		/* ******************************************************
		 * Static Config
		 * *******************************************************/
		public static bool IsHaveGuide(Cf.GuideStep id)
		{
			// Returns true as soon as one GUIDE_ARR entry has the step's numeric id. An empty list
			// returns false without scanning.
			int intID = UtilG.Int(id);
			if(Cf.GUIDE_ARR.Count <= 0)
			{
				return false;
			}
			int cnt = Cf.GUIDE_ARR.Count;
			bool ret = false;
			GuideInfo info = new GuideInfo();
			for(int i = 0; i < cnt; i++)
			{
				info = Cf.GUIDE_ARR[i];
				if(intID == info.id)
				{
					ret = true;
					break;
				}
			}
			return ret;
		}
		
		public static GuideInfo GetGuidInfo(int id)
		{
			// Returns the first entry whose id matches, or null when the list is empty or nothing
			// matches. The id is a raw int, so callers may pass values outside GuideStep.
			GuideInfo ret = null;
			if(Cf.GUIDE_ARR.Count <= 0)
			{
				return ret;
			}
			for(int i = 0, cnt = Cf.GUIDE_ARR.Count; i < cnt; i++)
			{
				GuideInfo info = Cf.GUIDE_ARR[i];
				if(id == info.id)
				{
					ret = info;
					break;
				}
			}
			return ret;
		}
		
		public static void RemoveGuideInfo(Cf.GuideStep id)
		{
			// Only the first matching entry is removed.
			int intID = UtilG.Int(id);
			if(Cf.GUIDE_ARR.Count <= 0)
			{
				return;
			}
			for(int i = 0, cnt = Cf.GUIDE_ARR.Count; i < cnt; i++)
			{
				if(intID == Cf.GUIDE_ARR[i].id)
				{
					// The loop bound cnt was taken before the removal and later indexes shift
					// down, so the break right after RemoveAt is what keeps the loop from reading
					// past the shortened list.
					Cf.GUIDE_ARR.RemoveAt(i);
					break;
				}
			}
		}
		
		/// <summary>
		/// Updates the first matching entry in place. GuideInfo is a reference type (GetGuidInfo
		/// returns null), so anyone holding that entry sees the new condition. When no id matches,
		/// nothing changes.
		/// </summary>
		public static void SetGuidInfo(int id, int condition)
		{
			if(Cf.GUIDE_ARR.Count <= 0)
			{
				return;
			}
			for(int i = 0, cnt = Cf.GUIDE_ARR.Count; i < cnt; i++)
			{
				if(id == Cf.GUIDE_ARR[i].id)
				{
					Cf.GUIDE_ARR[i].condition = condition;
					break;
				}
			}
		}
		
		/// <summary>
		/// Maps each animation enum to its clip name. Appending "" leaves each string as it is.
		/// Undefined has no entry.
		/// </summary>
		private static Dictionary<Cf.Anim, string> AnimCfg = new Dictionary<Cf.Anim, string>()
		{
			{Cf.Anim.IDLE,"Idle"+""},
			{Cf.Anim.RUN,"Run"+""},
			{Cf.Anim.ATTACK,"Attack"+""},
			{Cf.Anim.BEENATTACKED,"BeenAttacked"+""},//2.0版本被打角色手摆的动作变成了Stand
			{Cf.Anim.DEATH,"Death"+""},
			{Cf.Anim.WALK,"Walk"+""},
			{Cf.Anim.ATTACK_IDLE,"AttackIdle"+""},
			{Cf.Anim.WIN,"Win"+""},
			{Cf.Anim.RECEIVERCARD,"ReceiveCard"+""},
			{Cf.Anim.DIZZ,"Yun"+""},
			{Cf.Anim.SHOWTIME,"Chuchang"+""},
		};				
		
		/// <summary>
		/// Cofing材料
		/// </summary>
		/// <returns>The anim.</returns>
		/// <param name="_enum">_enum.</param>
		public static string GetAnim(Cf.Anim _enum)
		{
			// A missing key throws KeyNotFoundException instead of returning a default.
			return AnimCfg[_enum];
		}
		
		#region logicData functon
		/// <summary>
		/// 平台前缀
		/// </summary>
		public static string GetPlatPrefix()
		{
			string platPrefix = string.Empty;				
			platPrefix = "file://";				
			return platPrefix;
		}
		
		/// <summary>
		/// 平台标识
		/// </summary>
		public static string GetPlatFlag()
		{
			// Returns "AD" on every call. It forms the platform folder inside both RgAssets paths
			// below.
			string platFlag = string.Empty;					
			platFlag = "AD";				
			return platFlag;
		}
		
		/// <summary>
		/// 资源增量路径,用来读取
		/// </summary>
		public static string clientAssetDirPath
		{
			get{
				// For example, if APP_PERSIST is "/data/x", the result is "/data/x/RgAssets/AD/".
				// While APP_PERSIST is still empty, the result is "/RgAssets/AD/".
				string ret = Cf.APP_PERSIST + "/RgAssets/" + GetPlatFlag()+"/";
				return ret;
			}
		}
		
		/// <summary>
		/// 较小文件,打包在安装包的地方
		/// </summary>
		public static string dirStreamingAssetsDirPath
		{
			get{
				string ret = dirStreamingAssets;
				ret += "/RgAssets/"+ GetPlatFlag() +"/";
				return ret;
			}
		}
		
		/// <summary>
		/// 较小文件,打包在安装包的地方
		/// <returns>The dirStreamingAssets.</returns>
		/// </summary>
		public static string dirStreamingAssets
		{
			get{ 
				string ret = string.Empty;					
				ret = "jar:file://" + Application.dataPath + "!/assets";				
				return ret;
			}
		}
		
		/// <summary>
		/// 获取元素后缀
		/// </summary>
		/// <returns>The tex suffix by element.</returns>
		/// <param name="_enum">_enum.</param>
		public static string GetTexSuffixByElement(Cf.ElementEnum _enum)
		{
			// Common, or any value outside the five elements, returns an empty string, so callers
			// that append it get the bare name.
			string ret = string.Empty;
			switch (_enum) {
			case Cf.ElementEnum.Wind:
				ret = "wind";
				break;
			case Cf.ElementEnum.Light:
				ret = "light";
				break;
			case Cf.ElementEnum.Water:
				ret = "water";
				break;
			case Cf.ElementEnum.Fire:
				ret = "fire";
				break;
			case Cf.ElementEnum.Dark:
				ret = "dark";
				break;
			default:
				break;
			}	
			
			return ret;
		}
		
		/// <summary>
		/// 元素克制颜色
		/// </summary>
		public static uint GetColorByElement(Cf.ElementEnum _enum)
		{
			// The values follow the RRGGBBAA layout; for example, Fire is 0xff0000ff. Common and
			// unknown values return 0.
			uint ret = 0;
			switch (_enum) {
			case Cf.ElementEnum.Wind:
					ret = 0x00ff00ff;
				break;
			case Cf.ElementEnum.Light:
					ret = 0xffff00ff;
				break;
			case Cf.ElementEnum.Water:
					ret = 0x0000ffff;
				break;
			case Cf.ElementEnum.Fire:
					ret = 0xff0000ff;
				break;
			case Cf.ElementEnum.Dark:
					ret = 0x601986ff;
				break;
			default:
				break;
			}	
			
			return ret;
		}
		
		/// <summary>
		/// 绑定点对应名称
		/// </summary>
		public static Dictionary<BlindingPosition, string> mBlindingDic = new Dictionary<BlindingPosition, string>();
		
		public static string GetBlindingNameByPos(BlindingPosition _pos)
		{

			// The count check fills the table only once; a second Add with the same key would
			// throw ArgumentException.
			if(mBlindingDic.Count==0)
			{
				mBlindingDic.Add(BlindingPosition.NamePoint, "Namepoint" + "");
				mBlindingDic.Add(BlindingPosition.BloodPoint, "Bloodpoint" + "");
				mBlindingDic.Add(BlindingPosition.HeadPoint, "Headpoint" + "");
				mBlindingDic.Add(BlindingPosition.HandPoint_R , "Handpoint_R" + "");
				mBlindingDic.Add(BlindingPosition.HandPoint_L, "Handpoint_L" + "");
				mBlindingDic.Add(BlindingPosition.FootPoint_R, "Footpoint_R" + "");
				mBlindingDic.Add(BlindingPosition.FootPoint_L, "Footpoint_L" + "");
				mBlindingDic.Add(BlindingPosition.Shoulder_R, "Shoulder_R" + "");
				mBlindingDic.Add(BlindingPosition.Shoulder_L, "Shoulder_L" + "");
				mBlindingDic.Add(BlindingPosition.Back_R, "Back_R" + "");
				mBlindingDic.Add(BlindingPosition.Back_L, "Back_L" + "");
				mBlindingDic.Add(BlindingPosition.ChestPoint, "Chestpoint" + "");
				mBlindingDic.Add(BlindingPosition.TopPoint_R, "Toppoint_R" + "");
				mBlindingDic.Add(BlindingPosition.MiddlePoint_R, "Middlepoint_R" + "");
				mBlindingDic.Add(BlindingPosition.ConnectPoint_R, "Connetpoint_R" + "");
				mBlindingDic.Add(BlindingPosition.BottomPoint_R, "Bottompoint_R" + "");
				mBlindingDic.Add(BlindingPosition.TopPoint_L, "Toppoint_L" + "");
				mBlindingDic.Add(BlindingPosition.MiddlePoint_L, "Middlepoint_L" + "");
				mBlindingDic.Add(BlindingPosition.ConnectPoint_L, "Connetpoint_L" + "");
				mBlindingDic.Add(BlindingPosition.BottomPoint_L, "Bottompoint_L" + "");
				mBlindingDic.Add(BlindingPosition.FootBetweenLR, "Footpoint_LR" + "");
				mBlindingDic.Add(BlindingPosition.Mouth, "zuipoint" + "");
				mBlindingDic.Add(BlindingPosition.FloatPoint, "piaozipoint" + "");
			}
			// Undefined, TopPointLR and any value not added above throw KeyNotFoundException here.
			return mBlindingDic[_pos];
		}
		
		
		/// <summary>
		/// 判断是否有加减免伤
		/// </summary>
		public static int CheckAdditiveEffect(ElementEnum _ele1, ElementEnum _ele2)
		{
			// _ele1 is our element and _ele2 is the target's element. The result is 1 when the
			// target's element beats ours and -1 when ours beats the target's, as the inline
			// comments say. Water, Fire and Wind form a cycle: Water against Fire gives 1, and
			// Fire against Water gives -1. Light and Dark give 1 against each other in both
			// directions and never -1. The same element, Common, or any unmatched pair gives 0.
			int ret = 0;
			switch (_ele1) {
				case Cf.ElementEnum.Water:
				if(_ele2==Cf.ElementEnum.Fire)
				{
					ret = 1;//被攻方元素克制我方元素
				}
				else if(_ele2==Cf.ElementEnum.Wind)
				{
					ret = -1;//我方元素克制被攻方元素
				}
					break;
				case Cf.ElementEnum.Fire:
				if(_ele2==Cf.ElementEnum.Wind)
				{
					ret = 1;
				}
				else if(_ele2==Cf.ElementEnum.Water)
				{
					ret = -1;
				}
					break;
				case Cf.ElementEnum.Wind:
				if(_ele2==Cf.ElementEnum.Water)
				{
					ret = 1;
				}
				else if(_ele2==Cf.ElementEnum.Fire)
				{
					ret = -1;
				}
					break;
				case Cf.ElementEnum.Light:
				if(_ele2==Cf.ElementEnum.Dark)
				{
					ret = 1;//被攻方元素克制我方元素
				}
					break;
				case Cf.ElementEnum.Dark:
				if(_ele2==Cf.ElementEnum.Light)
				{
					ret = 1;
				}
					break;
				default:
					break;
			}
			return ret;
		}
		#endregion
	}
}
