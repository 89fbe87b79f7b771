/*
 * Builds recurring NGUI pieces on RgContainer parents: a pet-slot purchase dialog, star or diamond
 * rank badges, square unit icons, leader-skill icons, window frames and a standard button. It also
 * holds helpers that map element and kind enums to sprite names or localized text, and helpers
 * that order unit lists. Every widget is made through RgCreator with an explicit depth, so later
 * layers draw above earlier ones inside the same container. The purchase dialog keeps its root in
 * the shared static mBuyPetBoxCont, and its price rows open confirmation alerts that either show a
 * warning or send an HTTP action. SortUnit copies its input and passes it to ListSort, choosing
 * the order from friend-home state or the shared sortStyle, and the frame helpers hand their close
 * button to ButtonCont.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace com.rg.VeldeTor
{
	// 常用的窗口创建
	public partial class UWinTool : UnityEngine.Object
	{
		public static void AddBuyPetBox( RgContainer _parent ,UMain _mRt ,bool _isWinPet =false )
		{
			// A slot value of 100 returns before anything is built, so no dialog appears at that
			// value.
			if ( Dt.inst.dPetTest.slot == 100 ) {
				return;
			}
			// Any previous dialog is destroyed and the result of Destory is stored back, so
			// repeated calls leave a single dialog under mBuyPetBoxCont.
			mBuyPetBoxCont = UtilG.Destory<RgContainer>(mBuyPetBoxCont);
			mBuyPetBoxCont = RgCreator.CreateContainer( _parent, "mBuyPetBoxCont", 0 , 0 , 190);
			// Z of -900 plus panel depth and sortingOrder 7 set how the dialog's panel is placed
			// relative to other panels.
			mBuyPetBoxCont.Z = -900;
			mBuyPetBoxCont.SetPanel(false).depth = 7;
			mBuyPetBoxCont.SetPanel(false).sortingOrder = 7;

			RgContainer mSonWinCont = RgCreator.CreateContainer( mBuyPetBoxCont, "mSonWinCont", 0 , 0 , 0);
			// The cover layer is added to mSonWinCont before the frame sprites, so it sits under
			// all of the dialog's own widgets.
			UtilUI.CreateCoverLayer( mSonWinCont,204);

			RgSprite tBgOut = RgCreator.CreateSprite( mSonWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 0 , 0);
			tBgOut.SetStyle( UIBasicSprite.Type.Sliced );//设置为拉伸类型
			tBgOut.SetWH( 520 , 380);

			RgSprite tTitleBg= RgCreator.CreateSprite( mSonWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 180 , 1);
			tTitleBg.SetScale(1.3f);
			RgCreator.CreateSprite( mSonWinCont, "externalNGUI/Atlas/Text/Text", "kuodashishenlan", 0, 182 , 2);

			RgSprite oBtnSprite= RgCreator.CreateSprite( mSonWinCont, "externalNGUI/Atlas/Base/Base", "close_btn",205 , 174 , 5);
			// Closing destroys the whole root mBuyPetBoxCont, not just mSonWinCont, and the
			// assignment updates the shared static field.
			oBtnSprite.GetEventLis().onClick += (GameObject _go)=>{
				mBuyPetBoxCont = UtilG.Destory<RgContainer>(mBuyPetBoxCont);
			};

			// The title shows current unit count over slot count, for example 12 units with a slot
			// of 30 reads as the localized text followed by 12/30 in brackets.
			RgLabel tTitleLb= RgCreator.CreateText ( mSonWinCont, "["+ Lang.inst().Get(2, 207) + Dt.inst.dPetTest.unitList.Count +"/"+Dt.inst.dPetTest.slot+"]" , 0, 84 , 10, 28);

			RgLabel tTitle2Lb= RgCreator.CreateText ( mSonWinCont,  Lang.inst().Get(2 ,208 ), 0 ,42  , 10, 28);
			// mBugPetBoxData holds comma-separated records; when a record's fourth field equals
			// the current slot, the record right after it is split as the price record. A later
			// match overwrites an earlier one.
			string[] tDataArr = null;
			for (int i = 0; i < mBugPetBoxData.Length; i++) {	
				string[] tArr = (mBugPetBoxData[i]).Split (',');	
				UtilG.Log ("Dt.inst.dPetTest.slot================" + Dt.inst.dPetTest.slot);
				if (int.Parse (tArr [3]) == Dt.inst.dPetTest.slot) {

					UtilG.Log ("int.Parse(tArr[3])================" + int.Parse (tArr [3]));
					tDataArr = mBugPetBoxData [i + 1].Split (',');
				}
			}
			RgSprite bg1= RgCreator.CreateSprite( mSonWinCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, -50 , 8);
			bg1.SetStyle( UIBasicSprite.Type.Sliced );//设置为拉伸类型
			bg1.SetWH(370 ,66);

			RgLabel oNumLb1= RgCreator.CreateText ( mSonWinCont, "5栏：" , -120f, -50 , 10, 28);
			RgSprite moneyIcon1= RgCreator.CreateSprite( mSonWinCont, "externalNGUI/Atlas/Base/Base", "gold_icon", -40, -50 , 9);
			moneyIcon1.SetScale (0.7f);
			// Field 1 of the price record is shown as the first row's price and is used again by
			// the click handler.
			RgLabel oNumGoldLb1= RgCreator.CreateText ( mSonWinCont, tDataArr[1] , 0f, -50 , 10, 28, UIWidget.Pivot.Left);

			// The price string is parsed when the confirm callback runs; for example a price of
			// 200 with dCub.s at 150 shows alert 212, while s at 250 sends the action with a=2.
			bg1.GetEventLis().onClick += (GameObject _go) => {
				// The price is formatted into text 211 for the confirmation; the trailing
				// positional arguments go to ShowSubmitAlert as they stand.
				ShowSubmitAlert( mBuyPetBoxCont,Lang.inst().Get(2, 211 ,new object []{tDataArr[1]}) ,20 ,()=>{
					if(int.Parse(tDataArr[1]) > Dt.inst.dCub.s){
						ShowSubmitAlert( mBuyPetBoxCont ,Lang.inst().Get(2, 212) ,21 ,null ,null ,1 ,false ,true);
					}else{
						RgNetwork.SendHttp( _mRt,"action" , "&key=b4&a=2" ,9);
					}
				} ,null, 2, true, true );
			};

			RgSprite bg2= RgCreator.CreateSprite( mSonWinCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, -130 , 8);
			bg2.SetStyle( UIBasicSprite.Type.Sliced );//设置为拉伸类型
			bg2.SetWH(370 ,66);

			RgLabel oNumLb2= RgCreator.CreateText ( mSonWinCont, "5栏：" , -120f, -130 , 10, 28);
			RgSprite moneyIcon2= RgCreator.CreateSprite( mSonWinCont, "externalNGUI/Atlas/Base/Base", "gem_icon", -40, -130 , 9);
			moneyIcon2.SetScale (0.7f);
			RgLabel oNumGoldLb2= RgCreator.CreateText ( mSonWinCont, tDataArr[2] , 0f, -130 , 10, 28, UIWidget.Pivot.Left);
			// Same flow as the first row, but it reads field 2 of the price record, compares it
			// with dCub.g, warns with text 95, and sends a=1.
			bg2.GetEventLis().onClick += (GameObject _go) => {
			
				ShowSubmitAlert( mBuyPetBoxCont,Lang.inst().Get(2, 213 ,new object []{tDataArr[2]}) ,20 ,()=>{
					if(int.Parse(tDataArr[2]) > Dt.inst.dCub.g){
						ShowSubmitAlert( mBuyPetBoxCont, Lang.inst().Get(2, 95), 21 ,null ,null ,1 ,false ,true);
					}else{
						RgNetwork.SendHttp( _mRt,"action" , "&key=b4&a=1" ,9);
					}
				} ,null, 2, true, true );
			};
		}

		//获取星级
		public static RgSprite GetUnitStarWhole( RDUnit unit ,RgContainer parent , float x ,float y ,int depth ,int type=0 ,int starW=22 , bool _big = false ){
			// Returns one sprite whose name encodes kind, color, size and count. Ranks above 5
			// switch to diamond and subtract 5, so star 7 with a wake result and _big gives
			// diamond_yellow_big_2. Color comes from wake result, then wake source, else gray, and
			// type 1 to 3 overrides it. A null unit with type 0 leaves color empty and count 0,
			// giving star__0.
			float targetX = x; // 目标的x位置
			float targetY = y; // 目标的y位置
			int self_depth = depth;

			int starNum = 0;
			string colorStr = string.Empty;
			string typename = "star";
			if (unit != null) {
				if (unit.star > 5) {
					starNum = unit.star-5;
					typename="diamond";
				} else {
					starNum = unit.star;
				}
				if(unit.wakeResultData != null || unit.wakeResultID != 0 ){
					colorStr="yellow";
				}
				else if( unit.wakeFromData != null || unit.wakeFromID != 0 ){
					colorStr="purple";
				}
				else{
					colorStr="gray";
				}
			}
			if( type == 1 )
				colorStr="yellow";
			else if( type == 2 )
				colorStr="purple";
			else if( type == 3 )
				colorStr="gray";
			string _bigStr =string.Empty;
			if( _big == true ){
				_bigStr ="_big";
			}
			// The sprite is left-pivoted at targetX minus 11; the starW term is multiplied by 0,
			// so starW has no effect on position here.
			RgSprite tItemSprite = RgCreator.CreateSprite( parent,
				"externalNGUI/Atlas/Base/Base"
				, typename + "_" + colorStr + _bigStr+ "_" + starNum
				,targetX -11 + starW *  0
				,targetY,
				self_depth ,UIWidget.Pivot.Left ,0);
			return tItemSprite;
		}
		//获取星级
		public static RgContainer GetUnitStar( RDUnit unit ,RgContainer parent , float x ,float y ,int depth=4 ,int type=0 ,int starW=22 , bool _big = false ){
			// Unlike GetUnitStarWhole, this wraps the badge in a container placed at x,y and picks
			// the color from wakeResultID and wakeFromID only, ignoring the data objects.
			RgContainer container = RgCreator.CreateContainer (parent, "mStar", x, y, depth);
			int starNum = 0;
			string colorStr = string.Empty;
			string typename = "star";
			if (unit != null) {
				if (unit.star > 5) {
					starNum = unit.star-5;
					typename="diamond";
				} else {
					starNum = unit.star;
				}
				if(unit.wakeResultID!=0){
					colorStr="yellow";
				}else if(unit.wakeFromID!=0){
					colorStr="purple";
				}else{
					colorStr="gray";
				}
			}
			if( type == 1 )
				colorStr="yellow";
			else if( type == 2 )
				colorStr="purple";
			else if( type == 3 )
				colorStr="gray";
			
			string _bigStr =string.Empty;
			if( _big == true ){
				_bigStr ="_big";
			}
			// With the default width of 22, one combined sprite carries the count in its name. Any
			// other width draws starNum single sprites ending in _1 at -3 plus starW times i, for
			// example width 18 with 3 stars puts them at -3, 15 and 33 with depths 0, 1 and 2.
			if( starW==22 ){
				RgSprite tItemSprite = RgCreator.CreateSprite(container, "externalNGUI/Atlas/Base/Base"
					, typename + "_" + colorStr + _bigStr + "_" + starNum
					,-11 + starW *  0
					,0
					,0 ,UIWidget.Pivot.Left ,0);
			}else{
				for (int i = 0; i < starNum; i++) {
					RgSprite tItemSprite = RgCreator.CreateSprite(container, "externalNGUI/Atlas/Base/Base"
						, typename + "_" + colorStr + _bigStr + "_" + 1
						,-3 + starW * i
						,0
						,0 +i ,UIWidget.Pivot.Center ,0);
				}
			}
			return container;
		}
		/********* 生成方块状怪兽icon ***********/
		public static RgContainer CreatIconItem(RDUnit _unit , RgContainer _parent, float _x, float _y, int _depth){		
			// Composes a square unit icon: a 93x93 frame tinted by element, a 79x79 portrait, a
			// level number, a kind badge and a row of rank marks, all inside one returned
			// container.
			RgContainer _itemContainer = RgCreator.CreateContainer (_parent, "mItemCont", _x, _y, _depth);//怪兽coner
			//绘制属性框颜色
			Color _boardColor = Color.white;
			// Common keeps the white frame tint, as does any element value not listed here.
			switch ( _unit.element) {
			case Cf.ElementEnum.Common:
				break;
			case Cf.ElementEnum.Dark:_boardColor = new Color32 (220,0,255,255);break;
			case Cf.ElementEnum.Fire:_boardColor = new Color32 (255,0,0,255);break;
			case Cf.ElementEnum.Light:_boardColor = new Color32 (241,255,0,255);break;
			case Cf.ElementEnum.Water:_boardColor = new Color32 (0,181,255,255);break;
			case Cf.ElementEnum.Wind:_boardColor = new Color32 (0,255,2,255);break;
			}
			//绘制icon==================================================
			var _iconData = UtilItem.GetUnitIconInfo (_unit);
			// The pair from GetUnitIconInfo is used as Value for atlas path and Key for sprite
			// name, the same layout EssIcon builds.
			RgSprite _mUnitIconSprite = RgCreator.CreateSprite (_itemContainer , _iconData.Value , _iconData.Key, 0 , 0 ,2);
			_mUnitIconSprite.SetWH(79,79);
			//绘制属性颜色框
			RgSprite _boardSprite = RgCreator.CreateSprite (_itemContainer , "externalNGUI/Atlas/Base/Base" , "head_frame", 0 , 0 , 1 );
			_boardSprite.SetWH(93,93);
			_boardSprite.SetColor (_boardColor);//相当于该icon的border属性颜色
			//绘制等级
			RgLabel _levelLabel = RgCreator.CreateText (_itemContainer, "NGUI/Font/num", string.Empty , 32, -26.7f , 14 , 20 , UIWidget.Pivot.Right);
			_levelLabel.Overflow = UILabel.Overflow.ResizeFreely;
			_levelLabel.Text = _unit.lv + string.Empty;
			_levelLabel.SetOutline(0x333333ff, 1.5f, 1.5f);
			//绘制类型
			string _typeShow = string.Empty;
			// The badge sprite name uses the enum's integer value, for example a kindFunc of 3
			// gives pet_type_3.
			_typeShow = "pet_type_" + (int)_unit.kindFunc;
			RgSprite _typeSprite = RgCreator.CreateSprite ( _itemContainer , "externalNGUI/Atlas/Base/Base" , _typeShow , 31 , 27.5f ,12 );
			_typeSprite.SetScale(0.9f);
			//绘制星级
			int _starNum = 0;
			Color _takColor = Color.white;
			string typename = "star";
			if (_unit != null) {
				if (_unit.star > 5) {
					_starNum = _unit.star - 5;
					typename = "diamond";
				} else {
					_starNum = _unit.star;
				}
				//确定成长背景颜色
				if(_unit.wakeable && _unit.wakeResultData != null){
					_takColor = Color.yellow;
				} else if( _unit.wakeFromData != null ){
					_takColor = new Color(255,0,255);
				}else{
					_takColor = Color.grey;
				}
			}
			//绘制星级
			string _bigStr ="_big";
			int starW = 12;
			// Each rank mark is a tinted white base plus a mask sprite one depth higher, stepped
			// 12 px from -30. Four marks land at -30, -18, -6 and 6, with base depths 3 to 6 and
			// mask depths 4 to 7.
			for (int i = 0; i < _starNum; i++) {
				RgSprite tItemSprite1 = RgCreator.CreateSprite(_itemContainer, "externalNGUI/Atlas/Base/Base"
					, typename + "_white" + _bigStr
					,-30 + starW *  i ,29
					,3 + i ,UIWidget.Pivot.Center ,0);
				tItemSprite1.SetColor(_takColor);
				RgSprite tItemSprite = RgCreator.CreateSprite(_itemContainer, "externalNGUI/Atlas/Base/Base"
					, typename + "_mask" + _bigStr
					,-30 + starW *  i ,29
					,4 + i ,UIWidget.Pivot.Center ,0);
			}
			return _itemContainer;
		}
		//获取对应属性的icon显示
		public static RgContainer GetLeaderSkill( RDSkill skill  , RgContainer parent , int x, int y, int depth ){
			// A container is always returned; a null skill gives an empty one. Otherwise the
			// layers are background 1, skill icon 2, frame 3 and an element badge at depth 4
			// offset to 10,10.
			RgContainer mLeaderItem = RgCreator.CreateContainer(parent , "leaderItem", x, y, depth );
			if (skill != null) {
				string iconStr = ElementIconName(skill.element);
				var tIconData = UtilItem.GetSkillBigIconInfo( skill );

				RgSprite tBg1 = RgCreator.CreateSprite (mLeaderItem, "externalNGUI/Atlas/Base/Base" , "head_bg", 0, 0, 1);
				tBg1.SetWH(40,40);
				RgSprite tIcon = RgCreator.CreateSprite (mLeaderItem, tIconData.Value, tIconData.Key, 0, 0, 2);
				tIcon.SetWH(35,35);
				RgSprite tBg2 = RgCreator.CreateSprite (mLeaderItem, "externalNGUI/Atlas/Base/Base" , "head_frame", 0, 0, 3);
				tBg2.SetWH(40,40);
				RgSprite tEleIcon = RgCreator.CreateSprite (mLeaderItem, "externalNGUI/Atlas/Base/Base" , iconStr, 10 , 10 ,4 );
				tEleIcon.SetWH(20,20);
			}
			return mLeaderItem;
		}
		//转换属性字符
		public static string ElementIconName( Cf.ElementEnum ele ){
			// Common and any unlisted element return an empty string, which GetLeaderSkill then
			// uses as the badge sprite name.
			string tStr = string.Empty;
			switch ( ele) {
			case Cf.ElementEnum.Common:
				break;
			case Cf.ElementEnum.Dark:
				tStr = "element_dark";
				break;
			case Cf.ElementEnum.Fire:
				tStr = "element_fire";
				break;
			case Cf.ElementEnum.Light:
				tStr = "element_light";
				break;
			case Cf.ElementEnum.Water:
				tStr = "element_water";
				break;
			case Cf.ElementEnum.Wind:
				tStr = "element_wind";
				break;
			}
			return tStr;
		}
		//获取品种的显示属性
		public static string FunType( Cf.AtkOrDef kindFunc){
			// Returns localized text from group 2 for each listed kind; any other value returns an
			// empty string.
			string tStr = string.Empty;
			switch ( kindFunc ) {
			case Cf.AtkOrDef.Attack:
				tStr = Lang.inst().Get(2, 215);
				break;
			case Cf.AtkOrDef.Power:
				tStr = Lang.inst().Get(2, 216);
				break;
			case Cf.AtkOrDef.Aid:
				tStr = Lang.inst().Get(2, 217);
				break;
			case Cf.AtkOrDef.Defence:
				tStr = Lang.inst().Get(2, 218);
				break;
			case Cf.AtkOrDef.Doctor:
				tStr = Lang.inst().Get(2, 222);
				break;
			case Cf.AtkOrDef.Material:
				tStr = Lang.inst().Get(2, 214);
				break;
			}
			return tStr;
		}

		public static KeyValuePair<string , string> EssIcon( RDEssence ess){
			// The key is the sprite name built from kind and level, for example kind 2 level 3
			// gives icon_ess_2_3, and the value is the atlas path.
			string _eleStr = "icon_ess_" + (int)ess.kind + "_" + ess.lv;
			string _spr = "externalNGUI/Atlas/IconItem/IconItem";//决定使用的图片集
			KeyValuePair<string , string > temp = new KeyValuePair<string, string>(_eleStr, _spr);
			return temp;
		}
		/*** 查看防守队伍里面按品种排序sortListDefenceList***/
		public static void SortDefenceUnit( List<RDUnit> rdList ){
			// Sorts in place by ascending defenceSort. For each position i it finds the smallest
			// value from i to the end, removes it and reinserts it at i; the strict comparison
			// keeps the earliest of equal values. For example values 3,1,2 become 1,3,2 and then
			// 1,2,3.
			RDUnit _pressUnit = null;
			for( int i = 0 ; i< rdList.Count;i++ ){
				_pressUnit = rdList[i];
				for( int z = i ;z<rdList.Count;z++){
					if( _pressUnit.defenceSort > rdList[z].defenceSort ){
						_pressUnit = rdList[z];
					}
				}
				rdList.Remove(_pressUnit);
				rdList.Insert(i , _pressUnit);
			}
		}
		public static List<RDUnit> SortUnit( List<RDUnit> rdList){
			// Null input returns null; otherwise the caller's list is copied and never reordered.
			if (rdList == null) {
				return null;
			}
			List<RDUnit> tRdList = new List<RDUnit>(rdList);
			// In a friend's home the order is always EvolveSort, whatever sortStyle holds.
			if (EHomeScene.friendHome) {
				tRdList = ListSort (tRdList, Cf.UnitSort.EvolveSort);
			} else {
				tRdList = ListSort (tRdList, sortStyle);
			}
			//新手引对列表怪物进行处理
			if (Cf.IS_GUIDE) {	
				var cuont = tRdList.Count;
				var isChang = false;
				if (Cf.IsHaveGuide (Cf.GuideStep.Step_seven)) {
					RDUnit u = null;
					for (int i = 0; i < cuont; i++) {
						RDUnit attackUnit = tRdList [i];
						if (attackUnit.kindId == 500049) {
							u = tRdList [0];
							tRdList [0] = attackUnit;
							tRdList [i] = u;
							break;
						}
					}
					isChang = true;
				}
			}
			return tRdList;
		}
		//排序
		private static List<RDUnit> ListSort(List<RDUnit> _list , Cf.UnitSort _sort ){
			// The copy leaves _list in its incoming order; the RecentUseSort branch scans _list
			// again to find team members.
			List<RDUnit> tList = new List<RDUnit>();
			for (int i = 0; i < _list.Count; i++) {
				tList.Add(_list [i ]);
			}
			//遵循召唤界面的排序方式
			switch (_sort) {
			// A comparer result of -1 puts a first. Order is higher star, then higher level, then
			// a wake rank (2 for wakeFromData, 1 for wakeable with a result ID, 0 otherwise,
			// higher first), then lower element value. For example, at equal star and level a
			// derived unit comes before a wakeable one.
			case Cf.UnitSort.EvolveSort:
				//星级>等级>成长(可以)>成长(结果)>属性
				tList.Sort( (RDUnit a, RDUnit b) => {
					int flag = 0;
					if( a.star>b.star ){
						flag = -1;
					}else if(a.star==b.star){
						if(a.lv>b.lv){
							flag = -1;
						}else if(a.lv==b.lv){
							int _tempAStar = 0;
							if(a.wakeable && a.wakeResultID!=0){
								_tempAStar = 1;							
							}else if(a.wakeFromData!=null){
								_tempAStar = 2;
							}else{
								_tempAStar = 0;
							}
							int _tempBStar = 0;
							if(b.wakeable && b.wakeResultID!=0){
								_tempBStar = 1;							
							}else if(b.wakeFromData!=null){
								_tempBStar = 2;
							}else{
								_tempBStar = 0;
							}
							if(_tempAStar>_tempBStar){
								flag = -1;
							}else if(_tempAStar==_tempBStar){
									if(a.element<b.element){
										flag = -1;
									}else if(a.element==b.element){
										flag = 0;
									}else if(a.element>b.element){
										flag = 1;
									}
							}else{
								flag = 1;
							}
						}else{
							flag = 1;
						}
					} else {
						flag = 1;
					}
					return flag;
				} );
				break;
			// Same wake rank and element steps as EvolveSort, but level is compared before star.
			case Cf.UnitSort.StrengthSort:
				//强化度>稀有度>成长(可以)>成长(结果)>属性
				tList.Sort( (RDUnit a, RDUnit b) => {
					int flag = 0;
					if(a.lv>b.lv){
						flag=-1;
					}else if(a.lv==b.lv){
						if( a.star > b.star ){
							flag = -1;
						}else if(a.star==b.star){
							int _tempAStar = 0;
							if(a.wakeable && a.wakeResultID!=0){
								_tempAStar = 1;							
							}else if(a.wakeFromData!=null){
								_tempAStar = 2;
							}else{
								_tempAStar = 0;
							}
							int _tempBStar = 0;
							if(b.wakeable && b.wakeResultID!=0){
								_tempBStar = 1;							
							}else if(b.wakeFromData!=null){
								_tempBStar = 2;
							}else{
								_tempBStar = 0;
							}
							if(_tempAStar>_tempBStar){
								flag = -1;
							}else if(_tempAStar==_tempBStar){
								if(a.element<b.element){
									flag = -1;
								}else if(a.element==b.element){
									flag = 0;
								}else if(a.element>b.element){
									flag = 1;
								}
							}else{
								flag = 1;
							}
						}else if(a.star < b.star){
							flag = 1;
						}
					} else if(a.lv < b.lv){
						flag = 1;
					}
					return flag;
				} );
				break;
			// Element ascends first, then star and wake rank descend, and higher level breaks the
			// last tie.
			case Cf.UnitSort.ElementSort:
				//属性>稀有度>成长(可以)>成长(结果)>强化度
				tList.Sort( (RDUnit a, RDUnit b) => {
					int flag = 0;
					if(a.element<b.element){
						flag = -1;								
					}else if(a.element==b.element){
						if( a.star > b.star ){
							flag = -1;
						}else if(a.star==b.star){
							int _tempAStar = 0;
							if(a.wakeable && a.wakeResultID!=0){
								_tempAStar = 1;							
							}else if(a.wakeFromData!=null){
								_tempAStar = 2;
							}else{
								_tempAStar = 0;
							}
							int _tempBStar = 0;
							if(b.wakeable && b.wakeResultID!=0){
								_tempBStar = 1;							
							}else if(b.wakeFromData!=null){
								_tempBStar = 2;
							}else{
								_tempBStar = 0;
							}
							if(_tempAStar>_tempBStar){
								flag = -1;
							}else if(_tempAStar==_tempBStar){
								if(a.lv>b.lv){
									flag=-1;
								}else if(a.lv==b.lv){
									flag=0;
									}else if(a.lv<b.lv){flag=1;
									}
							}else{
								flag = 1;
							}
						}else if(a.star < b.star){
							flag = 1;
						}
					} else if(a.element > b.element){
						flag = 1;
					}
					return flag;
				} );
				break;
			// The base order matches EvolveSort; team members are then moved to the front.
			case Cf.UnitSort.RecentUseSort:
				//稀有度>等级>成长(可以)>成长(结果)>属性
				tList.Sort( (RDUnit a, RDUnit b) => {
					int flag = 0;
					if( a.star > b.star ){
						flag = -1;
					}else if(a.star==b.star){
						if(a.lv>b.lv){
							flag = -1;
						}else if(a.lv==b.lv){
							int _tempAStar = 0;
							if(a.wakeable && a.wakeResultID!=0){
								_tempAStar = 1;							
							}else if(a.wakeFromData!=null){
								_tempAStar = 2;
							}else{
								_tempAStar = 0;
							}
							int _tempBStar = 0;
							if(b.wakeable && b.wakeResultID!=0){
								_tempBStar = 1;							
							}else if(b.wakeFromData!=null){
								_tempBStar = 2;
							}else{
								_tempBStar = 0;
							}
							if(_tempAStar>_tempBStar){
								flag = -1;
							}else if(_tempAStar==_tempBStar){
									if(a.element<b.element){
										flag = -1;
									}else if(a.element==b.element){
										flag = 0;
									}else if(a.element>b.element){
										flag = 1;
									}
							}else{
								flag = 1;
							}
						}else{
							flag = 1;
						}
					} else {
						flag = 1;
					}
					return flag;
				} );
				//把最近使用的队伍放到排序的列表开头
				if( Dt.inst.chooseFightTeamer != null && Dt.inst.chooseFightTeamer.Count != 0 ){
					for (int i = 0; i < _list.Count; i++) {
						for (int j = 0; j < Dt.inst.chooseFightTeamer.Count; j++) {
							if (Dt.inst.chooseFightTeamer [j].id == _list [i].id) {
								tList.Remove (_list [i]);
							}
						}
					}
					for (int i = 0; i < Dt.inst.chooseFightTeamer.Count; i++) {
						for (int j = 0; j < _list.Count; j++) {
							if (_list [j].id == Dt.inst.chooseFightTeamer [i].id) {
								tList.Insert (0, _list [j]);
							}
						}
					}
				} else {
					UtilG.Log (UnityEngine.PlayerPrefs.GetString ("UnitTeam"));
					// Without a chosen team, the saved UnitTeam preference is read as
					// comma-separated ids and the same remove-then-insert-at-front steps apply, so
					// the last saved id ends up first.
					if (UnityEngine.PlayerPrefs.HasKey ("UnitTeam") && !string.IsNullOrEmpty (UnityEngine.PlayerPrefs.GetString ("UnitTeam"))) {
						string[] tArr = UnityEngine.PlayerPrefs.GetString ("UnitTeam").Split (',');	
						for (int i = 0; i < _list.Count; i++) {
							for (int j = 0; j < tArr.Length; j++) {
								if (_list [i].id == int.Parse (tArr [j])) {
									tList.Remove (_list [i]);
								}
							}
						}
						for (int i = 0; i < tArr.Length; i++) {
							for (int j = 0; j < _list.Count; j++) {
								if (_list [j].id == int.Parse (tArr [i])) {
									tList.Insert (0, _list [j]);
								}
							}
						}
					}
				}
				break;
			}			
			return tList;
		}
		//窗口背景
		public static void AddWinBg( RgContainer _parent, string _spriteName, UIEventListener.VoidDelegate _func = null ){
			// Full-window frame: a background texture with a collider from GetCollider, a 960x52
			// title bar at y 290, flag sprites, the title text sprite, and a close button at
			// 440,290. With _text false the button takes close_btn_2 from the Base atlas and runs
			// _func on click.
			RgTexture tBackT = RgCreator.CreateTexture( _parent, "internalNGUI/Textures/panel_26","panel_26");
			tBackT.GetCollider();

			RgSprite tTitleBg = RgCreator.CreateSprite( _parent, "externalNGUI/Atlas/Base/Base", "bg_82", 0, 290 , 1);
			tTitleBg.SetStyle( UIBasicSprite.Type.Sliced );//设置为拉伸类型
			tTitleBg.SetWH(960,52);

			RgSprite oTitleV1= RgCreator.CreateSprite( _parent, "externalNGUI/Atlas/Base/Base" ,"flag_112" ,-436.6f, 290 , 2);
			RgSprite oTitleV2= RgCreator.CreateSprite( _parent, "externalNGUI/Atlas/Base/Base" ,"flag_112" ,-254.5f, 290 , 2 );
			RgSprite oTitleV3= RgCreator.CreateSprite( _parent, "externalNGUI/Atlas/Base/Base" ,"flag_113" ,376f , 290 , 2);

			RgSprite tTilteName = RgCreator.CreateSprite( _parent, "externalNGUI/Atlas/Text/Text", _spriteName , -347 , 290 , 2);

			ButtonCont( _parent ,440 ,290 , 1 ,1 ,1 ,"close_btn_2" ,false , _func);
		}

		public static void AddWinBg2( RgContainer _parent, UIEventListener.VoidDelegate _func = null ){
			// A smaller frame built in its own container with a 452x52 title bar; the container is
			// not returned.
			RgContainer oWinCont= RgCreator.CreateContainer( _parent, "tWinCont" ,0,0);

			RgTexture tBgOut = RgCreator.CreateTexture( oWinCont, "internalNGUI/Textures/panel_27" , "panel_27");

			RgSprite tTitleBg = RgCreator.CreateSprite( oWinCont, "externalNGUI/Atlas/Base/Base", "bg_82", 0, 215 , 1);
			tTitleBg.SetStyle( UIBasicSprite.Type.Sliced );//设置为拉伸类型
			tTitleBg.SetWH(452,52);

			RgSprite tTitle= RgCreator.CreateSprite( oWinCont, "externalNGUI/Atlas/Base/Base" ,"flag_113" ,107, 215 , 2);

			ButtonCont( oWinCont ,180,216.5f , 1 ,1 ,1 ,"close_btn_2" ,false , _func );
		}

		public static RgContainer AddWinBg3( RgContainer _parent, string _spriteName, UIEventListener.VoidDelegate _func = null ){
			// Some flags and the title name are parented to _parent, not oWinCont, so they stay
			// outside the returned container.
			RgContainer oWinCont= RgCreator.CreateContainer( _parent, "tWinCont" ,0,0);

			RgTexture tBgOut = RgCreator.CreateTexture( oWinCont, "internalNGUI/Textures/panel_29" , "panel_29");

			RgSprite tTitleBg = RgCreator.CreateSprite( oWinCont, "externalNGUI/Atlas/Base/Base", "bg_82", 0, 225 , 1);
			tTitleBg.SetStyle( UIBasicSprite.Type.Sliced );//设置为拉伸类型
			tTitleBg.SetWH(700,52);

			RgSprite oTitleV1= RgCreator.CreateSprite( _parent, "externalNGUI/Atlas/Base/Base" ,"flag_112" ,-40f, 195 , 2);
			RgSprite oTitleV2= RgCreator.CreateSprite( _parent, "externalNGUI/Atlas/Base/Base" ,"flag_112" ,-255f, 195 , 2 );

			RgSprite oTitleV3= RgCreator.CreateSprite( oWinCont, "externalNGUI/Atlas/Base/Base" ,"flag_113" ,230f, 225 , 2);

			RgSprite tTilteName = RgCreator.CreateSprite( _parent, "externalNGUI/Atlas/Text/Text", _spriteName , -145 , 195 , 2);

			ButtonCont( oWinCont ,307.4f ,225 , 1 ,1 ,1 ,"close_btn_2" ,false , _func );

			return oWinCont;
		}
		//统一按钮
		public static RgContainer ButtonCont( RgContainer _parent, float _x , float _y , int _depth = 0, int _btnColor = 1, int _btnStyle = 1, string _btnName = null, bool _text = true, UIEventListener.VoidDelegate _func = null, object _para = null, int _drag = 0,UnityEngine.Transform _dragParent = null ){
			// Builds a button in its own container. Color 1 picks btn_normal_ plus style and 2
			// picks btn_disabled_ plus style; other values leave the name empty. Drag modes 1 and
			// 2 both attach vertical drag scrolling to the parent of _dragParent.
			RgContainer tBtnCont = RgCreator.CreateContainer (_parent , "tBtnCont" , _x , _y , _depth);
			string tBtnColor = string.Empty;
			if (_btnColor == 1) {
				tBtnColor = "btn_normal_" + _btnStyle;
			} else if ( _btnColor == 2 ) {
				tBtnColor = "btn_disabled_" + _btnStyle;
			}
			RgSprite tBtn = RgCreator.CreateSprite( tBtnCont, "externalNGUI/Atlas/Base/Base", tBtnColor , 0 , 0 ,0);
			if( _drag == 0 ){

			}else if( _drag == 1 ){
				if (_dragParent != null) {
					tBtn.SetDragScroll( _dragParent.parent,UIScrollView.Movement.Vertical, 100 );
				}
			}else if( _drag == 2){
				if (_dragParent != null) {
					tBtn.SetDragScroll( _dragParent.parent,UIScrollView.Movement.Vertical, 100 );
				}
			}
			RgSprite tBtnPress = RgCreator.CreateSprite( tBtnCont, "externalNGUI/Atlas/Base/Base","btn_select_1" , 0 , 0 , 1);
			tBtnPress.SetStyle( UIBasicSprite.Type.Sliced );//设置为拉伸类型
			// The press highlight is 8 px wider and 6 px taller than the background, for example
			// 120x50 becomes 128x56, and stays hidden until pressed.
			tBtnPress.SetWH(tBtn.Width + 8, tBtn.Height + 6);
			tBtnPress.active = false;
			string tBtnNameAtlas = string.Empty;
			if (_text) {
				tBtnNameAtlas = "externalNGUI/Atlas/Text/Text";//决定使用的图片集
			} else {
				tBtnNameAtlas = "externalNGUI/Atlas/Base/Base";
			}
			RgSprite tBtnName = RgCreator.CreateSprite( tBtnCont, tBtnNameAtlas, _btnName , 0 , 0 ,2);
			UIEventListener tBtnLis = tBtn.GetEventLis(true);
			// The listener's parameter is set only when _para is not null; adding a null _func to
			// onClick adds no handler.
			if (_para != null) {
				tBtnLis.parameter = _para;
			}
			tBtnLis.onClick += _func;
			// The highlight follows the press state, shown while held and hidden on release.
			tBtnLis.onPress += ( GameObject _obj , bool _press)=>{
				tBtnPress.active = _press;
			};
			return tBtnCont;
		}
	}
}
