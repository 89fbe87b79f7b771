/*
 * Builds and drives the home scene's bottom button menu, picking one of twelve button lists by
 * `menuIndex` and turning each button click into a window or a network request through `mRt`.
 * `Init` runs `AddContent`, which starts the two resource timers, parses the list strings, chooses
 * a starting menu from `Cf.HOMEMENU_TYPE` or the current guide step, and then animates the buttons
 * in through `ChangeMenu` and `ItemMove`. `PoolTime` and `GemTime` reschedule themselves on delay
 * containers. Each tick raises `Dt.inst.dCsb.g` or `Dt.inst.dCsb.s` and refreshes the building
 * display, the "+N" label and the digit sprites in `numContainer`. `OnGuide` runs after the menu
 * is built and walks a chain of guide steps, setting `Cf.GUIDE_STEP` and `Cf.GUIDE_STEP_IDX` and
 * starting the guide. `DelayGuideStep` later clicks the matching building.
 */
namespace com.rg.VeldeTor {
	
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// The component itself is the root container. `mHomeMenu` hangs under it and holds
	/// `menuListContainer` with one child per button, while the two timer containers are direct
	/// children of this object.
	/// </summary>
	public class UHomeMenu : RgContainer {
		/// <summary>
		/// Set by `Init` before anything else runs; `ClickItem` and `OnGuide` route every window
		/// change through it.
		/// </summary>
		public UMain mRt;

		/// <summary>
		/// Created once in `AddContent` and centred; every rebuilt `menuListContainer` is parented
		/// here.
		/// </summary>
		public RgContainer mHomeMenu;

		/// <summary>
		/// Each list holds one building's buttons as dictionaries with keys "idx", "icon" and
		/// "name". The trailing number on each declaration is the `menuIndex` value that
		/// `ReloadMenu` maps to that list.
		/// </summary>
		private List<Dictionary<string, string>> groundList = new List<Dictionary<string, string>>(); // 0
		private List<Dictionary<string, string>> hospitalList = new List<Dictionary<string, string>>(); // 1
		private List<Dictionary<string, string>> deliveryList = new List<Dictionary<string, string>>(); // 2
		private List<Dictionary<string, string>> summonList = new List<Dictionary<string, string>>(); // 3
		private List<Dictionary<string, string>> shopList = new List<Dictionary<string, string>>(); // 4
		private List<Dictionary<string, string>> poolList = new List<Dictionary<string, string>>(); // 5
		private List<Dictionary<string, string>> synthesisList = new List<Dictionary<string, string>>(); // 6
		private List<Dictionary<string, string>> pubList = new List<Dictionary<string, string>>(); // 7
		private List<Dictionary<string, string>> gemList = new List<Dictionary<string, string>>(); // 8
		private List<Dictionary<string, string>> yushentanList = new List<Dictionary<string, string>>(); // 9
		private List<Dictionary<string, string>> shiliantaList = new List<Dictionary<string, string>>(); // 10
		private List<Dictionary<string, string>> PVPList = new List<Dictionary<string, string>>(); // 11

		/// <summary>
		/// Selects the active list, from 0 to 11. It is set to -1 by `RemoveMenuListContainer`.
		/// `LoadListData` resets it to 0, so callers assign it after loading.
		/// </summary>
		private int menuIndex;
		/// <summary>
		/// Rebuilt on every menu change; each rebuild destroys the previous one first so that only
		/// one set of buttons exists.
		/// </summary>
		private RgContainer menuListContainer;
		/// <summary>
		/// True while `ItemMove` is revealing buttons; `ChangeMenu` ignores requests until it is
		/// cleared.
		/// </summary>
		public bool isMoving = false;
		private List<RgSprite> bglist = new List<RgSprite>();
		/// <summary>
		/// Item containers of the current list in display order. `ItemMove` reveals them by index,
		/// and `AddMenu` clears the list on every rebuild.
		/// </summary>
		private List<RgContainer> menuItemlist = new List<RgContainer>();

		private float moveTime = 0.15f;
		/// <summary>
		/// Delay between revealing consecutive buttons in `ItemMove`.
		/// </summary>
		private float moveLen = 0.1f;

		/// <summary> 加载菜单的列表数据 </summary>
		private void InitList(List<Dictionary<string, string>> list = null, string itemstr = "", int type= 1) {
			// Parses "idx,icon,name" entries separated by ';' into dictionaries appended to
			// `list`. For example, "1,home_btn_zhaohuan,X;2,home_btn_xinxi,Y" gives two entries
			// with idx "1" and "2". Every entry needs at least three comma fields, or indexing
			// `itemArr` throws, and `list` must not be null.
			string[] itemstrArr = itemstr.Split(new char[] { ';' });
			for (int i = 0; i < itemstrArr.Length; i++) {
				bool _add = true;
				string[] itemArr = itemstrArr[i].Split(new char[] { ',' });

				// Only the list loaded with type 2 (the hospital list) is filtered: while the
				// seventeen guide step is present, an entry whose idx parses to 1 is dropped.
				if (type == 2) {
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_seventeen)) {
						if (UtilG.Int(itemArr[0]) == 1) {
							_add = false;
						}
					}
				}
			
				if (_add) {
					Dictionary<string, string> _item = new Dictionary<string, string>();
					_item.Add("idx", itemArr[0]);
					_item.Add("icon", itemArr[1]);
					_item.Add("name", itemArr[2]);
					list.Add(_item);
				}
			}
		}

		/// <summary>
		/// Creates a container at (x, y) and, for a non-empty `num`, lays out a plus sprite
		/// followed by one digit sprite per character, each 13 units apart at 0.8 scale. Short
		/// numbers are pushed right so they end in the same column as a five-digit number. For
		/// example, "42" gives `_staA` = 3, the plus at 39 and the digits at 52 and 65. The
		/// container is returned even when `num` is empty, so the caller always has something to
		/// replace later.
		/// </summary>
		private RgContainer GetNum(string num, RgContainer parent, float x, float y, int depth) {
			RgContainer _numContainer = RgCreator.CreateContainer(parent, "mNum", x, y, depth, 0f);
			if (num != null && num.Length > 0) {
				int _staA = 0;
				// Only lengths below five shift right; a number with five or more digits starts at
				// 0 and grows rightwards.
				if (num.Length < 5) {
					_staA = 5 - num.Length;
				}

				//添加+ 
				 RgSprite _spa = RgCreator.CreateSprite(_numContainer, "externalNGUI/Atlas/Base/Base", "home_plus", 0 + _staA*13, 0f, 1, UIWidget.Pivot.Bottom, 0f);
				_spa.SetWHScale(0.8f);

				for (int i = 0; i < num.Length; i++) {
					// Each character selects a sprite named "num_2_" plus that character, so `num`
					// is expected to hold digits only.
					RgSprite _sp = RgCreator.CreateSprite(_numContainer, "externalNGUI/Atlas/Text/Text", "num_2_" + num[i], (_staA+1) * 13 + (i) * 13, 0f, 1, UIWidget.Pivot.Bottom, 0f);
					_sp.SetWHScale(0.8f);
				}
			}
			return _numContainer;
		}

		private RgContainer numContainer;

		/// <summary>
		/// Redraws the digit row in place for a timer tick. It does nothing when no `numContainer`
		/// exists yet or `num` is empty. It re-shows a container hidden by `ReloadGoldLabel` and
		/// uses a slightly larger 0.85 scale than `GetNum`.
		/// </summary>
		private void updateNum(string num) {
			if (numContainer != null && num != null && num.Length > 0) {
				if (!numContainer.active) { numContainer.active = true; }
				var oldnc = numContainer;
				// A fresh container with the old parent, position and depth replaces the old one,
				// which is destroyed afterwards. This drops all the old digit sprites at once
				// instead of editing them.
				numContainer = RgCreator.CreateContainer(numContainer.parent, "mNum", numContainer.X, numContainer.Y, numContainer.Depth, 0f);
				UtilG.Destory(oldnc);
				int _staA = 0;
				if (num.Length < 5) {
					_staA = 5 - num.Length;
				}
				//添加+ 
				 RgSprite _spa = RgCreator.CreateSprite(numContainer, "externalNGUI/Atlas/Base/Base", "home_plus", 0+ _staA * 13, 0f, 1, UIWidget.Pivot.Bottom, 0f);
				_spa.SetWHScale(0.85f);
				for (int i = 0; i < num.Length; i++) {
					RgSprite _sp = RgCreator.CreateSprite(numContainer, "externalNGUI/Atlas/Text/Text", "num_2_" + num[i], (_staA + 1) * 13 + i * 13, 0f, 1, UIWidget.Pivot.Bottom, 0f);
					_sp.SetWHScale(0.85f);
				}
			}
		}


		/// <summary> 加载菜单的列表数据 </summary>
		private void LoadListData() {
			// Lists are cleared before parsing because `InitList` only appends, and this method
			// runs on every menu change.
			groundList.Clear();
			hospitalList.Clear();
			deliveryList.Clear();
			summonList.Clear();
			shopList.Clear();
			poolList.Clear();
			synthesisList.Clear();
			pubList.Clear();
			gemList.Clear();
			yushentanList.Clear();
			shiliantaList.Clear();
			PVPList.Clear();

			// Side effect relied on by callers: `UpdateMenu` keeps 0 for unmapped buildings, and
			// `ChangeMenu` overwrites it afterwards.
			menuIndex = 0;

			string ground_str = "1,home_btn_zhandou,战斗;2,home_btn_shishen,同伴;3,home_btn_tiaozhanrenwu,挑战任务;4,home_btn_shejiao,社交;5,home_btn_shangdian,商店";
			string hospital_str = "2,home_btn_cangku,仓库;3,home_btn_gouyuqianghua,组合;4,home_btn_tree,巫女祝福;5,home_btn_xinxi,信息";
			string delivery_str = "1,home_btn_zhandou,战斗;2,home_btn_ghost1,魔神;3,home_btn_buchong_1,补充;4,home_btn_xinxi,信息";
			string summon_str = "1,home_btn_zhaohuan,召唤;2,home_btn_xinxi,信息";
			string shop_str = "1,home_btn_goumai,购买;2,home_btn_xinxi,信息";
			string pool_str = string.Empty;
			// When `cbfa` is 1 the pool menu loses its idx 2 entry, so `ClickItem` never receives
			// 2 for `menuIndex` 5 and the pay action is unreachable.
			if (Dt.inst.dCub.cbfa == 1) {
				pool_str = "1,home_btn_baoshi,水晶;3,home_btn_xinxi,信息";
			} else {
				pool_str = "1,home_btn_baoshi,水晶;2,home_btn_buchong_3,补充;3,home_btn_xinxi,信息";
			}
			string synthesis_str = "1,home_btn_shishen,同伴;2,home_btn_shishenqianghua,强化;3,home_btn_shishenjinhua,进化;4,home_btn_xinxi,信息";
			string pub_str = "1,home_btn_xuyuanchi,抽奖;2,home_btn_xinxi,信息";
			string gem_str = "1,home_btn_qianbi,金币;2,home_btn_buchong_2,补充;3,home_btn_xinxi,信息";
			string yushentan_str = "1,home_btn_shishenronghe,式神融合;2,home_btn_shishenhuanxing,式神唤醒;3,home_btn_xinxi,信息";
			string shilianta_str = "1,home_btn_shilianta,试炼塔;2,home_btn_xinxi,信息";
			string pvp_str = "1,home_btn_jianzhong,剑冢;2,home_btn_xinxi,信息";


			// Only the type argument 2 changes parsing; the other type values fall through
			// `InitList` unfiltered.
			InitList(groundList, ground_str, 1);
			InitList(hospitalList, hospital_str, 2);
			InitList(deliveryList, delivery_str, 3);
			InitList(summonList, summon_str, 4);
			InitList(shopList, shop_str, 5);
			InitList(poolList, pool_str, 6);
			InitList(synthesisList, synthesis_str, 7);
			InitList(pubList, pub_str, 8);
			InitList(gemList, gem_str, 9);
			InitList(yushentanList, yushentan_str, 10);
			InitList(shiliantaList, shilianta_str, 11);
			InitList(PVPList, pvp_str, 12);
		}

		/// <summary> 选择菜单 </summary>
		public void UpdateMenu(RDBuild.RDBuildItem _build) {
			// Reparses the lists, then maps the tapped building to a `menuIndex`; for example,
			// Pool becomes 5 and selects `poolList`.
			LoadListData();
			string txt = string.Empty;
			List<Dictionary<string, string>> datalist = new List<Dictionary<string, string>>();

			// A building enum not listed here leaves `menuIndex` at the 0 set by `LoadListData`,
			// which shows the ground menu.
			switch (_build.idEnum) {
				case Cf.BuildEnum.Hospital:
					menuIndex = 1;
					break;
				case Cf.BuildEnum.MagicShop:
					menuIndex = 4;
					break;
				case Cf.BuildEnum.Mined:
					menuIndex = 8;
					break;
				case Cf.BuildEnum.Pool:
					menuIndex = 5;
					break;
				case Cf.BuildEnum.Pubs:
					menuIndex = 7;
					break;
				case Cf.BuildEnum.Strength:
					menuIndex = 6;
					break;
				case Cf.BuildEnum.Summon:
					menuIndex = 3;
					break;
				case Cf.BuildEnum.Transport:
					menuIndex = 2;
					break;
				case Cf.BuildEnum.Undefined:
					menuIndex = 0;
					break;
				case Cf.BuildEnum.JingJiChang:
					menuIndex = 11;
					break;
				case Cf.BuildEnum.YuShenTan:
					menuIndex = 9;
					break;
				case Cf.BuildEnum.ShiLianTa:
					menuIndex = 10;
					break;
				default:
		            break;
			}

			// `ReloadMenu` is called with its default `_active` of false, and no `ItemMove`
			// follows here, so the rebuilt items start inactive.
			if (menuListContainer != null) {
				menuListContainer = menuListContainer.Destory();
			}
			ReloadMenu();
		}
		Boolean isGroudlist = false;
		static MDele.MCallback aln = null;

		/// <summary>
		/// Schedules the next pool tick after `time`. The guard chain returns quietly unless the
		/// scene, its build dictionary, the Pool entry and that entry's data all exist.
		/// </summary>
		private void PoolTime(float time) {
			if (EHomeScene.instance == null) {
				return;
			}
			if (EHomeScene.instance.mBuildDic == null) {
				return;
			}
			if (!EHomeScene.instance.mBuildDic.ContainsKey(Cf.BuildEnum.Pool)) {
				return;
			}
			if (EHomeScene.instance.mBuildDic[Cf.BuildEnum.Pool] == null) {
				return;
			}
			if (EHomeScene.instance.mBuildDic[Cf.BuildEnum.Pool].data == null) {
				return;
			}
			if (EHomeScene.instance.mBuildDic.ContainsKey(Cf.BuildEnum.Pool)) {
				// Timers only run for a Pool building of level 1 or higher.
				if (EHomeScene.instance.mBuildDic[Cf.BuildEnum.Pool].data.lv >= 1) {
					// Each call rebuilds the container that carries the delay, so the delay always
					// sits on a new child of this object.
					mGemTimeCont = mGemTimeCont.Destory();
					mGemTimeCont = RgCreator.CreateContainer(this, "mGemTimeCont", 0, 0, 0, 0);
					mGemTimeCont.RegisterDelay(delegate () {
						// Element 1 of the build value array is the cap: once `g` has reached it,
						// the callback ends without rescheduling, which stops the timer chain
						// until `PoolTime` is called again.
						if (UtilG.Int(RDBuild.GetBuildValue(EHomeScene.instance.mBuildDic[Cf.BuildEnum.Pool].data)[1]) <= Dt.inst.dCsb.g) {
						} else {
							// Below the cap, the shared server value `g` is raised by one and
							// `poolValue` mirrors it. The building display, label and digit row
							// are then updated, with the digits changing only while the pool menu
							// (index 5) is open.
							poolValue = ++Dt.inst.dCsb.g;
							EHomeScene.instance.UpdateGoldInBuild(poolValue);
							if (currentPoolLabel != null && poolValue > 0) {
								currentPoolLabel.Text = "+" + poolValue;
								if (menuIndex == 5) {
									updateNum(poolValue + string.Empty);
								}
							}
							// The next tick waits `addPoolTime` times (1 + `gemAddSpeed`) for the
							// player's VIP level; for example, 3600 with a speed of 0.5 waits
							// 5400.
							PoolTime(addPoolTime * (1f + RDVIP.GetVIPInfo(Dt.inst.dCub.v).gemAddSpeed));
						}

					}, time);
				}
			}
		}
		/// <summary>
		/// Same pattern as `PoolTime` for the Mined building, using silver `s`, `mGoldTimeCont`,
		/// `addGemTime`, `goldAddSpeed` and menu index 8.
		/// </summary>
		private void GemTime(float time) {
			if (EHomeScene.instance == null) {
				return;
			}
			if (EHomeScene.instance.mBuildDic == null) {
				return;
			}
			if (!EHomeScene.instance.mBuildDic.ContainsKey(Cf.BuildEnum.Mined)) {
				return;
			}
			if (EHomeScene.instance.mBuildDic[Cf.BuildEnum.Mined] == null) {
				return;
			}
			if (EHomeScene.instance.mBuildDic[Cf.BuildEnum.Mined].data == null) {
				return;
			}
			if (EHomeScene.instance.mBuildDic.ContainsKey(Cf.BuildEnum.Mined)) {
				if (EHomeScene.instance.mBuildDic[Cf.BuildEnum.Mined].data.lv >= 1) {
					mGoldTimeCont = mGoldTimeCont.Destory();
					mGoldTimeCont = RgCreator.CreateContainer(this, "mGoldTimeCont", 0, 0, 0, 0);
					mGoldTimeCont.RegisterDelay(delegate () {
						// The real work sits in a second, nested delay, so each tick fires 0.2
						// after `time` has elapsed instead of exactly at `time`.
						mGoldTimeCont.RegisterDelay(delegate () {
							// Uses element 1 of the Mined build value as the silver cap; at or
							// above it the chain stops.
							if (UtilG.Int(RDBuild.GetBuildValue(EHomeScene.instance.mBuildDic[Cf.BuildEnum.Mined].data)[1]) <= Dt.inst.dCsb.s) {
							} else {

								gemValue = ++Dt.inst.dCsb.s;
								EHomeScene.instance.UpdateSilverInBuild(gemValue);
								if (currentGemLabel != null && gemValue > 0) {
									currentGemLabel.Text = "+" + gemValue;
									if (menuIndex == 8) {
										updateNum(gemValue + string.Empty);
									}
								}
								// Reschedules with `addGemTime` times (1 + `goldAddSpeed`), so the
								// Mined chain continues while below the cap.
								GemTime(addGemTime * (1f + RDVIP.GetVIPInfo(Dt.inst.dCub.v).goldAddSpeed));
							}
						}, 0.2f);
					}, time);
				}
			}
		}

		/// <summary>
		/// Starts both timer chains with the initial delays `gt` and `st` from `dCsb`, then pushes
		/// the current gold and silver counts to the buildings. Nothing happens while `dCsb` is
		/// null.
		/// </summary>
		public void LoadData() {
			if (Dt.inst.dCsb != null) {
				PoolTime((float)Dt.inst.dCsb.gt);
				GemTime((float)Dt.inst.dCsb.st);
				if (EHomeScene.instance != null) {
					EHomeScene.instance.UpdateGoldInBuild(Dt.inst.dCsb.g);
					EHomeScene.instance.UpdateSilverInBuild(Dt.inst.dCsb.s);
				}
				// These logs print the values held before the two assignments below, not the new
				// server values.
				UtilG.Log("this.poolValue:" + poolValue);
				UtilG.Log("this.gemValue:" + gemValue);
				poolValue = Dt.inst.dCsb.g;
				gemValue = Dt.inst.dCsb.s;
			}
		}

		/// <summary> 点击按钮 </summary>
		private void ClickItem(GameObject _go) {
			// The listener parameter is the "idx" string that `AddMenu` attached; `int.Parse`
			// throws if it is not numeric.
			string idx = (string)RgView.GetListener(_go).parameter;
			int i = int.Parse(idx);

			UtilG.Log("menuIndex========点击响应=======ClickItem==========" + menuIndex);
			UtilG.Log("index============点击响应======ClickItem=======" + i);
			//在 mNative 的状态 0 下是 国家战斗  
			if (menuIndex == 0) {
				if (i == 1) {
					mRt.UpdateUBg();
					mRt.UpdateWorldMap();
					mRt.RemoveWinAd();
					mRt.RemoveInitial();
					mRt.RemoveUBg();
				} else if (i == 2) {
					mRt.UpdateUBg();
					mRt.UpdateWinPet();
					mRt.RemoveInitial();
					//加载同伴界面 
				} else if (i == 3) {
					//加载挑战任务
					mRt.UpdateUBg();
					mRt.UpdateWinTask();
					mRt.RemoveInitial();
				} else if (i == 4) {
					mRt.UpdateUBg();
					mRt.UpdateUWinFriend();
					mRt.RemoveInitial();
					//加载社交界面 
				} else if (i == 5) {
					mRt.UpdateUBg();
					mRt.UpdateShop();
					// Opens the shop and switches it to its index 2 page.
					mRt.uWinShop.ChangeIndex(2);
					mRt.RemoveInitial();
					//加载商店界面 
				} 
				//在 homemenu 的状态 1 下是 武家  
			} else if (menuIndex == 1) {
				//主界面
				if (i == 99999) {
					mRt.UpdateUBg();
					mRt.UpdateWinDefense();
					mRt.RemoveInitial();
					mRt.RemoveUBg();
				} else if (i == 1) {
					mRt.UpdateUBg();
					mRt.UpdateWinPk();
					Sound.instance.Play ("externalSound/Effect/main_building_open_jianzhong");
					mRt.uWinPk.style = 3;
					mRt.RemoveInitial();
					//加载pk界面 
				} else if (i == 2) {
					mRt.UpdateUBg();
					mRt.UpdateWinStorehouse();
					mRt.RemoveInitial();
					//加载仓库界面 
				} else if (i == 3) {
					mRt.UpdateWinCompound();
					mRt.RemoveUBg();
					mRt.RemoveInitial();
				} else if (i == 4) {
					//巫女祝福
					mRt.UpdateWinMikoBlessing();
					mRt.RemoveInitial();
					if (Cam.instance.cameraScene != null) {
						Cam.instance.MoveOutCameraScene(true);
					}

				} else if (i == 5) {
					//加载名神好信息
					mRt.UpdateUBg();
					mRt.UpdateWinMingshenhaoMes();
					Sound.instance.Play("externalSound/Effect/main_building_open_zhucheng");
					mRt.RemoveInitial();

				}
				//=============================================================
				//在 mNative 的状态 2 下是 巫祝  
			} else if (menuIndex == 2) {
				if (i == 1) {
					mRt.UpdateWorldMap();
					mRt.RemoveInitial();
					mRt.RemoveUBg();
					//加载游历 
				}  else if (i == 2) {
					// The ghost request is blocked with a prompt only when open data exists and
					// reports 0. With no open data at all, the request is still sent.
					if (Dt.inst.dGhostOpen != null && Dt.inst.dGhostOpen.isopen == 0) {
						UWinTool.ShowTextPrompt(mRt, Lang.inst().Get(2, 1604), 10);
						return;
					}
					RgNetwork.SendHttp(mRt, "ghost");
				} else if (i == 3) {
					mRt.UpdateShop();
					mRt.uWinShop.ChangeIndex(2);
				} else if (i == 4) {
					mRt.UpdateUBg();
					mRt.UpdateWinWaiyumenMes();
					Sound.instance.Play("externalSound/Effect/main_building_open_zhucheng");
					mRt.RemoveInitial();
				}
				//=============================================================
				//在 mNative 的状态 3 下是 武屋  
			} else if (menuIndex == 3) {
				if (i == 1) {
					mRt.UpdateWinSummon();
					Sound.instance.Play("externalSound/Effect/main_building_open_zhaohuanzhen");
					mRt.RemoveInitial();
				} else if (i == 2) {
					UtilG.Log("召唤阵信息展示.");
					mRt.UpdateUBg();
					mRt.UpdateWinSummonMes();
					Sound.instance.Play("externalSound/Effect/main_building_open_zhaohuanzhen");
					mRt.RemoveInitial();
					//召唤阵信息展示
				} else if (i == 3) {
					//离去
					EHomeScene.instance.mSelectedBuild.UpLeave(mRt);
				}
				//=============================================================
				//在 mNative 的状态 4 下是 贩屋  
			} else if (menuIndex == 4) {
				if (i == 1) {
					mRt.UpdateUBg();
					mRt.UpdateWinMagicShop();
					Sound.instance.Play("externalSound/Effect/main_building_open_jujiuwu");
					mRt.RemoveInitial();
				} else if (i == 2) {
					UtilG.Log("商店信息展示.");
					mRt.UpdateUBg();
					mRt.UpdateWinMagicShopMes();
					Sound.instance.Play("externalSound/Effect/main_building_open_jujiuwu");
					mRt.RemoveInitial();
					//商店信息展示
				} else if (i == 3) {
					//离去
					EHomeScene.instance.mSelectedBuild.UpLeave(mRt);
				}
				//在 mNative 的状态 5 下是 玉溜  
			} else if (menuIndex == 5) {
				if (i == 1) {
					// Collection is only requested when there is pooled gold. The flag is set
					// before the "b1" action is sent so the response can tell it came from this
					// menu; otherwise an alert is shown.
					if (Dt.inst.dCsb.g > 0) {
						Cf.IS_GET_GEM_OR_GOLD_CLICK_MENU = true;
						RgNetwork.SendHttp(mRt, "action", "&key=b1");
					} else {
						UWinTool.ShowSubmitAlert(mRt, Lang.inst().Get(2, 691), 20);
					}
				} else if (i == 2) {
					// Pool button 2 hands off to the SDK payment action instead of opening a
					// window.
					TheSDK.instance.ZalvaliaPayAction();
				} else if (i == 3) {
					mRt.UpdateUBg();
					mRt.UpdateWinZhaocaimaoMes();
					Sound.instance.Play("externalSound/Effect/main_building_open_shuijingkuang");
					mRt.RemoveInitial();
					//水晶矿信息展示
				} else if (i == 4) {
					//离去
					EHomeScene.instance.mSelectedBuild.UpLeave(mRt);
				}
				//在 mNative 的状态 6 下是 玉步  
			} else if (menuIndex == 6) {
				if (i == 1) {
					mRt.UpdateUBg();
					mRt.UpdateWinPet();
					mRt.RemoveInitial();
				} else if (i == 2) {
					mRt.UpdateWinStrength();
					Sound.instance.Play("externalSound/Effect/main_building_open_julingshi");
					mRt.RemoveInitial();
				}  else if (i == 3) {
					mRt.UpdateWinPetEvolution();
					Sound.instance.Play("externalSound/Effect/main_building_open_julingshi");
					mRt.UpdateUBg();
					mRt.RemoveInitial();
				} else if (i == 4) {
					//聚灵塔信息展示
					mRt.UpdateUBg();
					mRt.UpdateWinJulingtaMes();
					Sound.instance.Play("externalSound/Effect/main_building_open_julingshi");
					mRt.RemoveInitial();
				} else if (i == 6) {
				}
				//在 mNative 的状态 7 下是 玉巫  
			} else if (menuIndex == 7) {
				if (i == 1) {
					mRt.UpdateUBg();
					mRt.UpdateWinTavern();
					Sound.instance.Play("externalSound/Effect/main_building_open_xuyuanchi");
					mRt.RemoveInitial();
				} else if (i == 2) {
					mRt.UpdateUBg();
					mRt.UpdateWinTavernMes();
					Sound.instance.Play("externalSound/Effect/main_building_open_xuyuanchi");
					mRt.RemoveInitial();
					//许愿池信息展示
				} else if (i == 3) {
					//离去
					EHomeScene.instance.mSelectedBuild.UpLeave(mRt);
				}
				//在 mNative 的状态 8 下是 貘屋  
			} else if (menuIndex == 8) {
				if (i == 1) {
					// Same collection pattern for silver: only when `s` is above zero, with the
					// "b2" action key.
					if (Dt.inst.dCsb.s > 0) {
						Cf.IS_GET_GEM_OR_GOLD_CLICK_MENU = true;
						RgNetwork.SendHttp(mRt, "action", "&key=b2");
					} else {
						UWinTool.ShowSubmitAlert(mRt, Lang.inst().Get(2, 692), 20);
					}
				} else if (i == 2) {
					mRt.UpdateUBg();
					mRt.UpdateWinZhaocaimao();
					mRt.RemoveInitial();
					//挑战矿界面 
				} else if (i == 3) {
					mRt.UpdateUBg();
					mRt.UpdateWinJubaoxiangMes();
					Sound.instance.Play("externalSound/Effect/main_building_open_jinkuang");
					mRt.RemoveInitial();
					//金矿屋信息展示
				} else if (i == 4) {
					//离去
					EHomeScene.instance.mSelectedBuild.UpLeave(mRt);
				}
				//在 mNative 的状态 9 下是 玉屋  
			} else if (menuIndex == 9) {
				if (i == 1) {

					mRt.UpdateWinPetFuse();
					Sound.instance.Play("externalSound/Effect/main_building_open_yushentan");
					mRt.RemoveUBg();
					mRt.RemoveInitial();
				} 
				if (i == 2) {
					mRt.UpdateWinPetResolve();
					Sound.instance.Play("externalSound/Effect/main_building_open_yushentan");
					mRt.RemoveUBg();
					mRt.RemoveInitial();
				} else if (i == 3) {
					mRt.UpdateUBg();
					mRt.UpdateWinPetFuseAndResolveMes();
					Sound.instance.Play("externalSound/Effect/main_building_open_yushentan");
					mRt.RemoveInitial();
				}
				//在 mNative 的状态 10 下是 试炼塔  
			} else if (menuIndex == 10) {
				if (i == 1) {
					// The tower window is driven by the "tower" HTTP request; only the background
					// is removed locally.
					RgNetwork.SendHttp(mRt, "tower");
					mRt.RemoveUBg();
				} else if (i == 2) {
					mRt.UpdateUBg();
					mRt.UpdateWinShiLianTaMes();
					Sound.instance.Play("externalSound/Effect/main_building_open_shilianta");
					mRt.RemoveInitial();
				}
				//在 mNative 的状态 11 下是 剑冢  
			} else if (menuIndex == 11) {
				if (i == 1) {
					// Unlike the other window buttons here, it opens the PK window without
					// touching the background or the initial view.
					mRt.UpdateWinPk();
				} else if (i == 2) {
					mRt.UpdateUBg();
					mRt.UpdateWinPkMes();
					Sound.instance.Play("externalSound/Effect/main_building_open_zhucheng");
					mRt.RemoveInitial();
				}
			}
		}

		/// <summary> 按压按钮 </summary>
		private void PressItem(GameObject _go, bool _isPress) {
			// Parses the pressed button's idx and takes no further action; `int.Parse` still
			// throws on a non-numeric parameter.
			string idx = (string)RgView.GetListener(_go).parameter;
			int i = int.Parse(idx);

		}

		/// <summary>
		/// Clears the collectable display: it hides the digit row, refreshes both building counts,
		/// and empties the "+N" label of whichever resource menu is open. The next timer tick
		/// re-shows the digits through `updateNum`.
		/// </summary>
		public void ReloadGoldLabel() {
			if (this.numContainer != null && this.numContainer.tf != null) {
				numContainer.active = false;
			}
			if (Dt.inst.dCsb != null) {
				EHomeScene.instance.UpdateGoldInBuild(Dt.inst.dCsb.g);
				EHomeScene.instance.UpdateSilverInBuild(Dt.inst.dCsb.s);
			}
			UtilG.Log("进入处理领取钱的方法！！！！！！！！！！");
			if (menuIndex == 5) {
				UtilG.Log("清空了宝石的数量！！！！！！！！！！");
				// This assumes `AddMenu` already created the pool label, which it does only when
				// building the pool list.
				currentPoolLabel.Text = string.Empty;
			} else if (menuIndex == 8) {
				UtilG.Log("清空了铜钱的数量！！！！！！！！！！");
				currentGemLabel.Text = string.Empty;
			}
		}

		/// <summary> 加载物品 </summary>
		private void AddMenu(RgContainer container, List<Dictionary<string, string>> list, bool _active = false) {

			// A negative `menuIndex` means no menu should show, so the container is destroyed
			// instead of populated.
			if (menuIndex < 0) {
				menuListContainer = menuListContainer.Destory();
				return;
			}

			float pos = 0f;
			float dis = 120;

			float mHeight = -269;
			float _posy = -296f;
			int _sp = 0;
			// Buttons sit 120 apart starting at -(count - 1) × 50. For example, five buttons land
			// at x = -200, -80, 40, 160 and 280, all at y = -269.
			pos = -((list.Count - 1 + _sp) * 50);
			if (list != null) {
				// Both lists are reset so `ItemMove` only sees the buttons of this rebuild.
				bglist.Clear();
				menuItemlist.Clear();

				for (int i = 0; i < list.Count; i++) {
					float _pos = pos + i * dis;
					Dictionary<string, string> _item = list[i];
					int index = UtilG.Int(_item["idx"]);
					RgContainer itemContainer = RgCreator.CreateContainer(container, "menuItem", _pos, mHeight, 0, 0f);

					RgSprite bg = RgCreator.CreateSprite(itemContainer, "externalNGUI/Atlas/Base/Base", _item["icon"], 0, -40, 2, UIWidget.Pivot.Bottom, 0f);

					// In the ground menu, button 3 shows a corner badge with the sum of tip counts
					// 1, 2 and 3, and button 4 shows tip count 9.
					if (index == 3 && menuIndex == 0) {
						int _num = Dt.inst.dCub.GetTipNum(1) + Dt.inst.dCub.GetTipNum(2) + Dt.inst.dCub.GetTipNum(3);
						UtilUI.CornerInfo(itemContainer, _num);
					}

					if (index == 4 && menuIndex == 0) {
						int _num = Dt.inst.dCub.GetTipNum(9);
						UtilUI.CornerInfo(itemContainer, _num);
					}

					// In the delivery menu, the ghost button's state comes from `isopen` (0 when
					// no open data exists). State 1 shows the "opening" text and the
					// `home_btn_ghost1` icon; any other value shows "ready" and `home_btn_ghost2`.
					if (index == 2 && menuIndex == 2) {
						int _st = 0;
						if (Dt.inst.dGhostOpen != null) {
							_st = Dt.inst.dGhostOpen.isopen;
						}
						if (_st == 1 && Dt.inst.dGhost != null) {
							if (Dt.inst.dGhost.etime > 0 || Dt.inst.dGhost.dtime > 0) {
								_st = 1;
							}
						}
						string _se = _st == 1 ? "opening" : "ready";
						RgCreator.CreateSprite(itemContainer, "externalNGUI/Atlas/Text/Text", _se, 0, 66, 2, UIWidget.Pivot.Center, 0f);

						string _mn = _st == 1 ? "home_btn_ghost1" : "home_btn_ghost2";
						bg.mUISprite.spriteName = _mn;
					}
					// The first pool button gets a hidden "+g" label and a fresh digit row. Any
					// older `numContainer` is destroyed first so only one digit row exists across
					// rebuilds.
					if (index == 1 && menuIndex == 5) {
						currentPoolLabel = RgCreator.CreateText(itemContainer, "NGUI/Font/num", string.Empty, _pos + 40, _posy + 30, 3, 20, UIWidget.Pivot.Right, 0f, 0xFAECBBFFu);
						currentPoolLabel.active = false;
						currentPoolLabel.SetMaxWidth(70);
						currentPoolLabel.SetMaxLines(1);
						currentPoolLabel.Text = string.Empty;
						currentPoolLabel.SetOutline();
						if (Dt.inst.dCsb.g > 0) {
							currentPoolLabel.Text = "+" + Dt.inst.dCsb.g;
						}
						if (numContainer != null) { UtilG.Destory(numContainer); }
						string _pStr = string.Empty;
						if (Dt.inst.dCsb.g > 0) {
							_pStr = Dt.inst.dCsb.g + string.Empty;
						}
						// An empty string is passed when `g` is zero, so `GetNum` returns an empty
						// container that `updateNum` can later fill.
						numContainer = GetNum(_pStr, itemContainer, -30, 0, 4);
					} else if (index == 1 && menuIndex == 8) {
						// Mirror of the pool case for the first mine button, using silver `s` and
						// `currentGemLabel`.
						currentGemLabel = RgCreator.CreateText(itemContainer, "NGUI/Font/num", string.Empty, _pos + 40, _posy + 30, 3, 20, UIWidget.Pivot.Right, 0f, 0xFAECBBFFu);
						currentGemLabel.active = false;
						currentGemLabel.SetMaxWidth(70);
						currentGemLabel.SetMaxLines(1);
						currentGemLabel.Text = string.Empty;
						currentGemLabel.SetOutline();
						if (Dt.inst.dCsb.s > 0) {
							currentGemLabel.Text = "+" + Dt.inst.dCsb.s;
						}
						string _sStr = string.Empty;
						if (Dt.inst.dCsb.s > 0) {
							_sStr = Dt.inst.dCsb.s + string.Empty;
						}
						if (numContainer != null) { UtilG.Destory(numContainer); }
						numContainer = GetNum(_sStr, itemContainer, -30, 0, 4);
					}


					// Items start inactive unless `_active` is set; `ItemMove` activates them one
					// by one.
					itemContainer.active = _active;
					menuItemlist.Add(itemContainer);

					UIEventListener _lis = bg.GetEventLis();
					// The idx string travels with the button so that `ClickItem` and `PressItem`
					// can recover which entry was hit.
					_lis.parameter = _item["idx"];
					_lis.onClick += ClickItem;
					_lis.onPress += PressItem;
				}
			}
		}

		/// <summary> 重新加载菜单 </summary>
		private void ReloadMenu( bool _active = false) {
			// Rebuilds the button container under `mHomeMenu` and fills it from the list matching
			// `menuIndex`. An index outside 0–11 leaves an empty container.
			if (menuListContainer != null) {
				menuListContainer = menuListContainer.Destory();
			}
			menuListContainer = RgCreator.CreateContainer(mHomeMenu, "menuListContainer", 0, 0, 0, 0);
			menuListContainer.RegulateAdapter(UIWidget.Pivot.Bottom);
			// The index is saved globally as a `BuildEnum`, and `AddContent` reads it back as the
			// starting menu next time.
			Cf.HOMEMENU_TYPE = (Cf.BuildEnum)menuIndex;
			if (menuIndex == 0) {
				isGroudlist = true;
				AddMenu(menuListContainer, groundList, _active);
			} else if (menuIndex == 1) {
				AddMenu(menuListContainer, hospitalList, _active);
			} else if (menuIndex == 2) {
				AddMenu(menuListContainer, deliveryList, _active);
			} else if (menuIndex == 3) {
				AddMenu(menuListContainer, summonList, _active);
			} else if (menuIndex == 4) {
				AddMenu(menuListContainer, shopList, _active);
			} else if (menuIndex == 5) {
				AddMenu(menuListContainer, poolList, _active);
			} else if (menuIndex == 6) {
				AddMenu(menuListContainer, synthesisList, _active);
			} else if (menuIndex == 7) {
				AddMenu(menuListContainer, pubList, _active);
			} else if (menuIndex == 8) {
				AddMenu(menuListContainer, gemList, _active);
			} else if (menuIndex == 9) {
				AddMenu(menuListContainer, yushentanList, _active);
			} else if (menuIndex == 10) {
				AddMenu(menuListContainer, shiliantaList, _active);
			} else if (menuIndex == 11) {
				AddMenu(menuListContainer, PVPList, _active);
			}
		}
		/// <summary>
		/// Removes the menu list container.
		/// </summary>
		public void RemoveMenuListContainer() {
			// Besides destroying the buttons, setting -1 makes a later `ChangeMenu` with any valid
			// index pass its same-index check.
			if (menuListContainer != null) {
				menuListContainer = menuListContainer.Destory();
			}
			menuIndex = -1;
		}
		/// <summary> 菜单物品移动 </summary>
		private void ItemMove(int index) {

			// Reveals buttons one after another, `moveLen` apart. Each step schedules the next
			// before showing its own item. With five items, item k appears at (k + 1) × 0.1, and
			// `isMoving` clears when step 5 finds no item, at the same moment item 4 appears.
			if (index >= menuItemlist.Count) {
				isMoving = false;
				return;
			}

			RegisterDelay(delegate () {
				// Checked again inside the delay because a rebuild may clear `menuItemlist` while
				// the step is waiting, which would leave `index` out of range.
				if (index >= menuItemlist.Count) {
					isMoving = false;
					return;
				}
				// Scheduling the next step first keeps the reveal chain going even though this
				// item's effect starts afterwards.
				ItemMove(index + 1);
				menuItemlist[index].active = true;

				UtilUI.ContRotXShowEffect(menuItemlist[index], 30);
				//偏转动画
			}, moveLen);
		}
		/// <summary> 切换菜单 </summary>
		public void ChangeMenu(int index) {
			// The first call always rebuilds, even for an unchanged index. Later calls are ignored
			// while a reveal is running or the index is already shown.
			if (isInit) {
				// `LoadListData` resets `menuIndex` to 0, so the requested index must be assigned
				// after it, not before.
				LoadListData();
				menuIndex = index;
				// A negative index only removes the buttons; no reveal starts, so `isMoving` stays
				// unchanged.
				if (index < 0) {
					menuListContainer = menuListContainer.Destory();
					return;
				}
				ReloadMenu(false);
				isMoving = true;
				this.ItemMove(0);
				isInit = false;
			} else {
				if (menuIndex == index || isMoving) {
					return;
				}
				LoadListData();
				menuIndex = index;
				if (index < 0) {
					menuListContainer = menuListContainer.Destory();
					return;
				}
				ReloadMenu(false);
				isMoving = true;
				this.ItemMove(0);
			}

		}

		/// <summary>
		/// Removes the buttons but keeps `menuIndex`, so a later `ChangeMenu` with that same index
		/// is ignored.
		/// </summary>
		public void RemoveMenuList() {
			if (menuListContainer != null) {
				menuListContainer = menuListContainer.Destory();
			}
		}

		/// <summary>
		/// Base pool tick interval, scaled by the VIP gem speed on each reschedule.
		/// </summary>
		private float addPoolTime = 3600f;
		/// <summary>
		/// Base mine tick interval, scaled by the VIP gold speed on each reschedule.
		/// </summary>
		private float addGemTime = Cf.GoldCountDown;

		/// <summary>
		/// True until the first `ChangeMenu`, which lets that call skip the same-index and
		/// `isMoving` checks.
		/// </summary>
		private bool isInit = true;
		/// <summary>
		/// Carries `GemTime`'s delayed silver ticks.
		/// </summary>
		private RgContainer mGoldTimeCont;
		/// <summary>
		/// Carries `PoolTime`'s delayed gold ticks.
		/// </summary>
		private RgContainer mGemTimeCont;
		private RgLabel currentPoolLabel;
		private RgLabel currentGemLabel;
		/// <summary>
		/// Mirrors `Dt.inst.dCsb.g` and `s`, set by `LoadData` and by each timer tick.
		/// </summary>
		public int poolValue = 0;
		public int gemValue = 0;

		/// <summary>
		/// `mRt` is assigned first because `OnGuide` does nothing without it. The guide runs only
		/// after `AddContent` has built the menu it may point at.
		/// </summary>
		public void Init(UMain _uMain) {
			mRt = _uMain;

			AddContent();
			UtilG.Log("mRt.uGuide===========" + mRt.uGuide);
			OnGuide();
		}

		/// <summary>
		/// Picks at most one guide action for entering the home scene and records in `_but` whether
		/// one ran. When none ran, the saved activity notice may be shown instead.
		/// </summary>
		private void OnGuide() {
			UtilG.LogWarning("进入主场景了，新手引导执行了========UHomeMenu================》》》》》》》");
			UtilG.Log("Cf.IS_GUIDE==========OnGuide=====HomeMenu======" + Cf.IS_GUIDE);
			UtilG.Log("Cf.GUIDE_STEP=========OnGuide=====HomeMenu=======" + Cf.GUIDE_STEP);
			UtilG.Log("Cf.GUIDE_STEP_IDX=========OnGuide=====HomeMenu=======" + Cf.GUIDE_STEP_IDX);

			if (mRt != null) {
				bool _but = true;
				// 引导
				if (Cf.IS_GUIDE) {
					// `taskguide` must hold at least two comma fields; the first two are read as a
					// total count and a count checked by the `Step_eleven_one` branch.
					string[] tasks = Dt.inst.dCub.taskguide.Split(',');
					int totalP = UtilG.Int(tasks[0]);
					int julingshiNum = UtilG.Int(tasks[1]);

					// The first two steps act only at a specific `GUIDE_STEP_IDX`: 3 for
					// `one_one`, and 1 or 2 for `one_two`.
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_one_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_one_one) {
						UtilG.Log("Cf.GuideStep.Step_one_one==============================" + Cf.GuideStep.Step_one_one);
						if (Cf.GUIDE_STEP_IDX == 3) {
							GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
							_but = false;
						}

					} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_one_two) && Cf.GUIDE_STEP == Cf.GuideStep.Step_one_two) {
						UtilG.Log("Cf.GuideStep.Step_one_two==============================" + Cf.GuideStep.Step_one_two);
						if (Cf.GUIDE_STEP_IDX == 1) {
							GuideManager.ShelterGuide();
							_but = false;
						} else if (Cf.GUIDE_STEP_IDX == 2) {
							GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
							_but = false;
						}
					} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_two) && !Cf.IsHaveGuide(Cf.GuideStep.Step_one_two)) {
						UtilG.Log("Cf.GuideStep.Step_two==============================" + Cf.GuideStep.Step_two);
						Cf.GUIDE_STEP = Cf.GuideStep.Step_two;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
						_but = false;
					} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_four_one) && !Cf.IsHaveGuide(Cf.GuideStep.Step_two) && Cf.GUIDE_STEP != Cf.GuideStep.Step_four_one) {
						UtilG.Log("Cf.GuideStep.Step_four_one==============================" + Cf.GuideStep.Step_four_one);
						Cf.GUIDE_STEP = Cf.GuideStep.Step_four_one;
						Cf.GUIDE_STEP_IDX = 1;
						GuideManager.ShelterGuide();
						_but = false;
					} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_three) && !Cf.IsHaveGuide(Cf.GuideStep.Step_four_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_three) {
						UtilG.Log("Cf.GuideStep.Step_three==============================" + Cf.GuideStep.Step_three);
						if (Cf.GUIDE_STEP_IDX == 1) {
							GuideManager.ShelterGuide();
						}
						_but = false;
					} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_four) && Cf.GUIDE_STEP != Cf.GuideStep.Step_four && !Cf.IsHaveGuide(Cf.GuideStep.Step_three)) {
						UtilG.Log("Cf.GuideStep.Step_four==============================" + Cf.GuideStep.Step_four);
						Cf.GUIDE_STEP = Cf.GuideStep.Step_four;
						Cf.GUIDE_STEP_IDX = 1;
						UWinTool.ShowElementRestraint(delegate () { UI.instance.uMain.UpdateGuide(); });
						_but = false;
					} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_five_one) && Cf.GUIDE_STEP != Cf.GuideStep.Step_five_one && !Cf.IsHaveGuide(Cf.GuideStep.Step_four)) {
						Cf.GUIDE_STEP = Cf.GuideStep.Step_five_one;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
						_but = false;
					} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_six_one) && !Cf.IsHaveGuide(Cf.GuideStep.Step_five_one)  && Cf.GUIDE_STEP != Cf.GuideStep.Step_six_one) {
						UtilG.Log("Cf.GuideStep.Step_six_one==============================" + Cf.GuideStep.Step_six_one);
						Cf.GUIDE_STEP = Cf.GuideStep.Step_six_one;
						Cf.GUIDE_STEP_IDX = 1;
						GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
						_but = false;
					} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_five) && !Cf.IsHaveGuide(Cf.GuideStep.Step_six_one) && Cf.GUIDE_STEP != Cf.GuideStep.Step_five) {
						UtilG.Log("Cf.GuideStep.Step_five==============================" + Cf.GuideStep.Step_five);
						Cf.GUIDE_STEP = Cf.GuideStep.Step_five;
						Cf.GUIDE_STEP_IDX = 1;
						GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
						_but = false;
					} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_nine) && !Cf.IsHaveGuide(Cf.GuideStep.Step_five)  && Cf.GUIDE_STEP != Cf.GuideStep.Step_nine) {
						UtilG.Log("Cf.GuideStep.Step_nine==============================" + Cf.GuideStep.Step_nine);
						Cf.GUIDE_STEP = Cf.GuideStep.Step_nine;
						Cf.GUIDE_STEP_IDX = 1;
						GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
						_but = false;
					} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_six) && !Cf.IsHaveGuide(Cf.GuideStep.Step_nine)  && Cf.GUIDE_STEP != Cf.GuideStep.Step_six) {
						UtilG.Log("Cf.GuideStep.Step_six==============================" + Cf.GuideStep.Step_six);
						Cf.GUIDE_STEP = Cf.GuideStep.Step_six;
						Cf.GUIDE_STEP_IDX = 1;
						GuideManager.ShelterGuide();
						RegisterDelay(DelayGuideStep, 1f);
						_but = false;
					}  else if (Cf.IsHaveGuide(Cf.GuideStep.Step_eleven) && !Cf.IsHaveGuide(Cf.GuideStep.Step_six) && Cf.GUIDE_STEP != Cf.GuideStep.Step_eleven) {
						UtilG.Log("Cf.GuideStep.Step_eleven==============================" + Cf.GuideStep.Step_eleven);
						Cf.GUIDE_STEP = Cf.GuideStep.Step_eleven;
						// `IDX` is set to 4 here because `DelayGuideStep` only clicks the Strength
						// building for `Step_eleven` at `IDX` 4.
						Cf.GUIDE_STEP_IDX = 4;
						GuideManager.ShelterGuide();
						RegisterDelay(DelayGuideStep, 1f);
						_but = false;
					} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_seven) && !Cf.IsHaveGuide(Cf.GuideStep.Step_eleven) && Cf.GUIDE_STEP != Cf.GuideStep.Step_seven) {
						UtilG.Log("Cf.GuideStep.Step_seven==============================" + Cf.GuideStep.Step_seven);
						Cf.GUIDE_STEP = Cf.GuideStep.Step_seven;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
						_but = false;
					} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_eleven_one) && totalP >= 1 && julingshiNum >= 2) {
						UtilG.Log("Cf.GuideStep.Step_eleven_one==============================" + Cf.GuideStep.Step_eleven_one);
						Cf.GUIDE_STEP = Cf.GuideStep.Step_eleven_one;
						Cf.GUIDE_STEP_IDX = 1;
						GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
						_but = false;
					} else {
						// These three checks are independent ifs, so more than one of them can
						// open a window in the same call.
						if (Cf.IsHaveGuide(Cf.GuideStep.Step_sixteen) && Cf.GUIDE_STEP == Cf.GuideStep.Step_sixteen) {
							UtilG.Log("Cf.GuideStep.Step_sixteen==============================" + Cf.GuideStep.Step_sixteen);
							mRt.UpdateUBg();
							mRt.UpdateWinPet();
							mRt.RemoveInitial();
							_but = false;
						}
						if (Cf.IsHaveGuide(Cf.GuideStep.Step_eight) && Cf.GUIDE_STEP == Cf.GuideStep.Step_eight) {
							UtilG.Log("Cf.GuideStep.Step_eight==============================" + Cf.GuideStep.Step_eight);
							mRt.UpdateWinStrength();
							Sound.instance.Play ("externalSound/Effect/main_building_open_julingshi");
							mRt.RemoveInitial();
							_but = false;
						}
						if (Cf.IsHaveGuide(Cf.GuideStep.Step_eight_two) && Cf.GUIDE_STEP == Cf.GuideStep.Step_eight_two) {
							mRt.UpdateUBg();
							mRt.UpdateWinPet();
							mRt.RemoveInitial();
							_but = false;
						}
						// Unlock guides fire only once the player level reaches the building's
						// unlock level from `RDBuild`; the one-second delay then lets
						// `DelayGuideStep` click that building.
						if (!Cf.IsHaveGuide(Cf.GuideStep.Step_eighty) && Cf.IsHaveGuide(Cf.GuideStep.Step_seventeen) && Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(RDBuild.OpenFuctionState.JingJiChang)
							&& Cf.GUIDE_STEP != Cf.GuideStep.Step_seventeen) {
							UtilG.Log("Cf.GuideStep.Step_seventeen==============================" + Cf.GuideStep.Step_seventeen);
							Cf.GUIDE_STEP = Cf.GuideStep.Step_seventeen;
							Cf.GUIDE_STEP_IDX = 1;
							GuideManager.ShelterGuide();
							RegisterDelay(DelayGuideStep, 1f);
							_but = false;
						} else if (!Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_one) && Cf.IsHaveGuide(Cf.GuideStep.Step_eighteen) && Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(RDBuild.OpenFuctionState.MagicShop)) {
							UtilG.Log("Cf.GuideStep.Step_eighteen==============================" + Cf.GuideStep.Step_eighteen);
							Cf.GUIDE_STEP = Cf.GuideStep.Step_eighteen;
							Cf.GUIDE_STEP_IDX = 1;
							GuideManager.ShelterGuide();
							RegisterDelay(DelayGuideStep, 1f);
							_but = false;
						} else if (!Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_two) && Cf.IsHaveGuide(Cf.GuideStep.Step_twenty) && Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(RDBuild.OpenFuctionState.Pubs)) {
							UtilG.Log("Cf.GuideStep.Step_twenty==============================" + Cf.GuideStep.Step_twenty);
							Cf.GUIDE_STEP = Cf.GuideStep.Step_twenty;
							Cf.GUIDE_STEP_IDX = 1;
							GuideManager.ShelterGuide();
							RegisterDelay(DelayGuideStep, 1f);
							_but = false;
						} else if (!Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_four) && Cf.IsHaveGuide(Cf.GuideStep.Step_seventeen_one) && Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(RDBuild.OpenFuctionState.YuShenTan)) {
							UtilG.Log("Cf.GuideStep.Step_seventeen_one==============================" + Cf.GuideStep.Step_seventeen_one);
							Cf.GUIDE_STEP = Cf.GuideStep.Step_seventeen_one;
							Cf.GUIDE_STEP_IDX = 1;
							RegisterDelay(DelayGuideStep, 1f);
							_but = false;
						} else if (!Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_four) && Cf.IsHaveGuide(Cf.GuideStep.Step_seventeen_two) && Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(RDBuild.OpenFuctionState.YuShenTan)) {
							UtilG.Log("Cf.GuideStep.Step_seventeen_two==============================" + Cf.GuideStep.Step_seventeen_two);
							// If this step is already at `IDX` 2, the compulsory guide resumes
							// without resetting the step.
							if (Cf.GUIDE_STEP_IDX == 2) {
								GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
							} else {
								Cf.GUIDE_STEP = Cf.GuideStep.Step_seventeen_two;
								Cf.GUIDE_STEP_IDX = 1;
								RegisterDelay(DelayGuideStep, 1f);
							}
							_but = false;
						} else if (!Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_five) && Cf.IsHaveGuide(Cf.GuideStep.Step_seventeen_three) && Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv( RDBuild.OpenFuctionState.ShiLianTa)) {
							UtilG.Log("Cf.GuideStep.Step_seventeen_three==============================" + Cf.GuideStep.Step_seventeen_three);
							Cf.GUIDE_STEP = Cf.GuideStep.Step_seventeen_three;
							Cf.GUIDE_STEP_IDX = 1;
							RegisterDelay(DelayGuideStep, 1f);
							_but = false;
						}
					}
				}
				//••••••••••••••••广告••••••••••••••••••••••••••
				if (_but) {
					if (!Cf.IsHaveGuide(Cf.GuideStep.Step_seven)) {
						// Only a non-empty saved "ActivityNotice" opens the notice window, and
						// only while the `Step_seven` guide flag is absent.
						string _str = PlayerPrefs.GetString("ActivityNotice");
						if (!string.IsNullOrEmpty(_str)) {
							mRt.UpdateWinActivityNotice();
						}
					}
				}
				UtilG.Log("Dt.inst.dCub.idfa==================" + Dt.inst.dCub.idfa);
			}
		}

		/// <summary>
		/// Runs about a second after `OnGuide` and clicks the building the current guide step
		/// points at. Both if-chains compare `GUIDE_STEP` against different steps, so at most one
		/// building is clicked per call.
		/// </summary>
		private void DelayGuideStep() {
			if (Cf.IsHaveGuide(Cf.GuideStep.Step_four_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_four_one) {
				if (Cf.GUIDE_STEP_IDX == 1) {
					EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Transport, true);
				}
			} else if (Cf.GUIDE_STEP == Cf.GuideStep.Step_three) {
				if (Cf.GUIDE_STEP_IDX == 1) {
					EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Summon);
				}
			} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_six) && Cf.GUIDE_STEP == Cf.GuideStep.Step_six) {
				if (Cf.GUIDE_STEP_IDX == 1) {
					EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Strength, true);
				}
			} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_eleven) && Cf.GUIDE_STEP == Cf.GuideStep.Step_eleven) {
				if (Cf.GUIDE_STEP_IDX == 4) {
					EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Strength, true);
				}
			} 


			if (Cf.IsHaveGuide(Cf.GuideStep.Step_eight) && Cf.GUIDE_STEP == Cf.GuideStep.Step_eight) {
				if (Cf.GUIDE_STEP_IDX == 2) {
					EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Strength, true);
				}
			} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_seventeen) && Cf.GUIDE_STEP == Cf.GuideStep.Step_seventeen) {
				if (Cf.GUIDE_STEP_IDX == 1) {
					EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.JingJiChang, true, true);
				}
			} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_eighteen) && Cf.GUIDE_STEP == Cf.GuideStep.Step_eighteen) {
				if (Cf.GUIDE_STEP_IDX == 1) {
					EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.MagicShop, true,true);
				}
			} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_twenty) && Cf.GUIDE_STEP == Cf.GuideStep.Step_twenty) {
				if (Cf.GUIDE_STEP_IDX == 1) {
					EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Pubs, true, true);
				}
			} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_seventeen_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_seventeen_one) {
				if (Cf.GUIDE_STEP_IDX == 1) {
					EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.YuShenTan, true,true);
				}
			} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_seventeen_two) && Cf.GUIDE_STEP == Cf.GuideStep.Step_seventeen_two) {
				if (Cf.GUIDE_STEP_IDX == 1) {
					EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.YuShenTan, true,true);
				}
			} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_seventeen_three) && Cf.GUIDE_STEP == Cf.GuideStep.Step_seventeen_three) {
				if (Cf.GUIDE_STEP_IDX == 1) {
					EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.ShiLianTa,true,true);
				}
			}
		}

		/// <summary>
		/// Builds the menu root, starts the timers, and picks the opening menu before the guide
		/// runs.
		/// </summary>
		private void AddContent() {
			mHomeMenu = RgCreator.CreateContainer(this, "mHomeMenu", 0f, 0f, 0, 0f);
			mHomeMenu.RegulateAdapter(UIWidget.Pivot.Center);
			
			LoadData();
			LoadListData();
			// The last menu saved by `ReloadMenu` becomes the default, and active guide steps
			// below override it.
			menuIndex = (int)Cf.HOMEMENU_TYPE;
			if (Cf.IsHaveGuide(Cf.GuideStep.Step_one_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_one_one) {
				menuIndex = (int)RDBuild.NativeStateEnum.Summon;
			}else if (Cf.IsHaveGuide(Cf.GuideStep.Step_one_two) && Cf.GUIDE_STEP == Cf.GuideStep.Step_one_two) {
				menuIndex = (int)RDBuild.NativeStateEnum.Summon;
			} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_four_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_four_one) {
				menuIndex = (int)RDBuild.NativeStateEnum.Delivery;
			} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_three) && Cf.GUIDE_STEP == Cf.GuideStep.Step_three) {
				menuIndex = (int)RDBuild.NativeStateEnum.Summon;
			}  else if (Cf.IsHaveGuide(Cf.GuideStep.Step_five_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_five_one) {
				menuIndex = (int)RDBuild.NativeStateEnum.Ground;
			} else if (Cf.IsHaveGuide(Cf.GuideStep.Step_eleven) && Cf.GUIDE_STEP == Cf.GuideStep.Step_eleven) {
				menuIndex = (int)RDBuild.NativeStateEnum.Synthesis;
			}  else if (Cf.IsHaveGuide(Cf.GuideStep.Step_six) && Cf.GUIDE_STEP == Cf.GuideStep.Step_six) {
				menuIndex = (int)RDBuild.NativeStateEnum.Synthesis;
			}
			// This visible build is replaced at once, because the first `ChangeMenu` always
			// rebuilds with hidden items and animates them in.
			ReloadMenu(true);
			this.ChangeMenu(menuIndex);
		}
	}
}
