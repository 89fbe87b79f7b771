/*
 * Runs one battle scene as a single World component. Init builds the scene object, light and
 * shader bundle; InitScene rebuilds the scene UI and, after a frame delay, creates and pairs the
 * two policy centers, staggers unit entry and schedules card dealing and the fight start through
 * Invoke. StartFightGuideDrama either hands control to a tutorial step or calls StartFight. When a
 * battle ends, SetBattleResult plays the end effects, then DealResult resets speed, finalizes both
 * sides and reports the outcome with a request chosen by Dt.inst.mapOrCity. Several steps are
 * called by method name, so renaming them breaks scheduling silently.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	public class World : MonoBehaviour
	{
		public GameObject go;
		public Transform tf;
		/// <summary>
		/// True only on the component that claimed World.instance in Awake.
		/// </summary>
		private bool mIsUniqueInstance = false;
		public static World instance = null;
		public Vector3 mapPathDirection = Vector3.left;
		/// <summary>
		/// Point the camera centers on; JustCam and SetBattleResult set it before asking Cam to
		/// center.
		/// </summary>
		public Vector3 camWithPointAsCenter = Vector3.zero;
		public RgContainer sceneUIRoot;
		public RgContainer sceneUMain;
		public RgContainer posFlagCont;
		public PolicyCenterWe policyCenterWe;
		public PolicyCenterEnemy policyCenterEnemy;
		public World.Result battleResult = World.Result.Undefined;
		public bool inBattle = false;
		public bool fightingWithBoss = false;
		/// <summary>
		/// References held for the battle; DisposePreLoadRes releases each one and empties the
		/// list.
		/// </summary>
		private List<RgAsset.Ref> mPreRefList = new List<RgAsset.Ref>();
		/// <summary>
		/// Time.timeSinceLevelLoad when unit entry begins; InitData zeroes it and SetBattleResult
		/// subtracts it.
		/// </summary>
		private float mLevelStartTime;
		/// <summary>
		/// Seconds from level start to result, sent as the e parameter of the f9 requests.
		/// </summary>
		private float mLevelElapse;
		private static float mTestSlideValue = 0f;
		public static GameObject mLight = null;
		public static string mProStr = string.Empty;

		private void Awake()
		{
			// A second World removes only its own component, not its GameObject, and leaves the
			// existing instance in place.
			if (World.instance != null)
			{
				UtilG.LogWarning("已经存在一个world!");
				this.mIsUniqueInstance = false;
				UnityEngine.Object.Destroy(this);
				return;
			}
			World.instance = this;
			this.go = base.gameObject;
			this.tf = base.transform;
			this.mIsUniqueInstance = true;
		}

		private void OnDestroy()
		{
			if (this.mIsUniqueInstance)
			{
			}
		}

		public void Reset()
		{
			// Removes both policy centers and the scene UI root; the SLT and MoShen result paths
			// call this before returning home.
			if (this.policyCenterWe != null)
			{
				UnityEngine.Object.Destroy(this.policyCenterWe);
			}
			if (this.policyCenterEnemy != null)
			{
				UnityEngine.Object.Destroy(this.policyCenterEnemy);
			}
			this.sceneUIRoot = UtilG.Destory<RgContainer>(this.sceneUIRoot);
		}

		public void DisposeFight()
		{
			// Clears the fight data held by Dt, then releases the preloaded asset references.
			Dt.inst.DisposeFightData(true);
			this.DisposePreLoadRes();
		}

		public static World Init(VeldeTor _veldeTor)
		{
			// The new object sits under the VeldeTor transform; world.tf, used below to parent the
			// light, is filled by Awake when AddComponent runs.
			GameObject gameObject = new GameObject("Scene");
			gameObject.transform.parent = _veldeTor.tf;
			World world = gameObject.GetComponent<World>();
			if (world == null)
			{
				world = gameObject.AddComponent<World>();
			}
			Cam.instance.InitCameraScene(world);
			UtilG.SetTreeLayer(gameObject.transform, "Layer_Scene");
			GameObject gameObject2 = UnityEngine.Object.Instantiate(Resources.Load("Effect/Light/Directional light", typeof(GameObject))) as GameObject;
			gameObject2.transform.parent = world.tf;
			World.mLight = gameObject2;
			World.mLight.transform.localEulerAngles = new Vector3(0f, 85f, 0f);
			world.LoadShaderBundle();
			return world;
		}

		private void LoadShaderBundle()
		{
			base.StartCoroutine(this.BeginLoadShaderBundle());
		}

		private IEnumerator BeginLoadShaderBundle()
		{
			// Loads ShaderContainer.unity3d through the WWW cache with version 1, instantiates its
			// ShaderContainer prefab under the world, then unloads the bundle with false so the
			// instantiated object keeps its loaded assets. On error it only logs; the WWW is
			// disposed either way.
			string path = Cf.dirStreamingAssetsDirPath + "ShaderContainer.unity3d";
			WWW www = WWW.LoadFromCacheOrDownload(path, 1);
			yield return www;
			if (!string.IsNullOrEmpty(www.error))
			{
				UtilG.LogWarning("加载SHADER资源异常 t.error = " + www.error);
			}
			else
			{
				AssetBundle ta = www.assetBundle;
				UnityEngine.Object tObj = ta.Load("ShaderContainer");
				GameObject tShaderGo = UnityEngine.Object.Instantiate(tObj) as GameObject;
				tShaderGo.transform.parent = this.tf;
				ta.Unload(false);
			}
			www.Dispose();
			yield break;
		}

		public void InitData()
		{
			// Resets fight data, camera state and start time, and sets the stored result back to
			// Undefined so CallGuideDealResult accepts a new result.
			Dt.inst.InitFightData();
			Cf.IsCamIndentation = true;
			this.camWithPointAsCenter = Vector3.zero;
			UtilG.Log("World InitData 重置战斗结果.");
			this.mLevelStartTime = 0f;
			Dt.inst.isWinOrLoser = World.Result.Undefined;
		}

		public void InitPreLoadRes(List<RgAsset.Ref> _list)
		{
			// Keeps the caller's list itself, so DisposePreLoadRes clearing it also empties the
			// caller's list; a null list is tolerated later.
			this.mPreRefList = _list;
		}

		public void DisposePreLoadRes()
		{
			// Null entries are skipped, and clearing makes a second call do nothing.
			if (this.mPreRefList != null && this.mPreRefList.Count > 0)
			{
				foreach (RgAsset.Ref refe in this.mPreRefList)
				{
					if (refe != null)
					{
						refe.Release();
					}
				}
				this.mPreRefList.Clear();
			}
		}

		public void InitScene()
		{
			Cf.IS_SHOWRUNHORSE_FORMAP = false;
			UI.instance.uMain.RemoveRunHorse();
			this.InitSceneUI();
			// Init runs through the new UI root's frame-delay registration rather than at once, so
			// InitSceneUI must have created sceneUIRoot first.
			this.sceneUIRoot.RegisterFrameDelay(new MDele.MCallback(this.Init), 1);
		}

		public void InitSceneUI()
		{
			// Old containers are destroyed before new ones are made, so repeated calls do not
			// stack UI.
			this.sceneUIRoot = UtilG.Destory<RgContainer>(this.sceneUIRoot);
			this.sceneUIRoot = RgCreator.CreateContainer(this.tf, "Scene_In_UI", 0f, 0f, 0);
			this.sceneUIRoot.go.AddComponent<RgURoot>();
			UIPanel uipanel = this.sceneUIRoot.SetPanel(false);
			uipanel.sortingOrder = 1;
			this.sceneUMain = UtilG.Destory<RgContainer>(this.sceneUMain);
			this.sceneUMain = RgCreator.CreateContainer(this.sceneUIRoot, string.Empty, 0f, 0f, 0, 0f);
			this.sceneUMain.SetScale(10.5f);
			// Applied last so the layer covers both new containers.
			UtilG.SetTreeLayer(this.sceneUIRoot.tf, "Layer_Scene");
		}

		private void Init()
		{
			UnitBox.scaleFactor = UnitBox.SCALE_1;
			this.policyCenterWe = PolicyCenter.Create<PolicyCenterWe>(this);
			this.policyCenterEnemy = PolicyCenter.Create<PolicyCenterEnemy>(this);
			// Each center gets its opponent before either Init runs.
			this.policyCenterWe.opponentPolicyCenter = this.policyCenterEnemy;
			this.policyCenterEnemy.opponentPolicyCenter = this.policyCenterWe;
			this.policyCenterWe.Init();
			this.policyCenterEnemy.Init();
			this.EnterScene();
		}

		private void EnterScene()
		{
			List<Unit> list = this.policyCenterWe.unitList;
			// The first unit shows after 0.5 s and each next adds a random 0.3 to 0.5 s; with
			// three units and 0.4 s steps they show at 0.5, 0.9 and 1.3, num ends at 1.7, SendCard
			// runs at 3.2 s and ReadyGo at 4.7 s.
			float num = 0.5f;
			foreach (Unit unit in list)
			{
				unit.mUnit.SetDelayFirstShow(num);
				num += UnityEngine.Random.Range(0.3f, 0.5f);
			}
			this.JustCam();
			this.mLevelStartTime = Time.timeSinceLevelLoad;
			UtilG.Log("Level Start Time = " + this.mLevelStartTime);
			base.Invoke("SendCard", num + 1.5f);
			base.Invoke("ReadyGo", num + 3f);
		}

		private void SendCard()
		{
			this.policyCenterWe.policyCard.SendCardFromLib();
			this.policyCenterEnemy.policyCard.SendCardFromLib();
		}

		private void JustCam()
		{
			Cam instance = Cam.instance;
			// Needs at least one unit in the list, since index 0 is read before any check; the
			// center sits 2 units toward negative x from that unit.
			Unit unit = this.policyCenterWe.unitList[0];
			if (instance != null && this.policyCenterWe.frontUnit != null)
			{
				this.camWithPointAsCenter = new Vector3(unit.tf.position.x - 2f, unit.tf.position.y, unit.tf.position.z);
				instance.SetJustWithPointAsCenter(0.1f);
			}
			UI.instance.uMain.uFight.SenceNameShow(null);
		}

		private void ReadyGo()
		{
			UtilG.Log("新手引导执行到这里了===========人物初始化播放动画后=====================人物准备跑状态==================》》》》》》》》");
			this.StartFightGuideDrama();
		}

		private void StartFightGuideDrama()
		{
			// flag stays true unless a guide step is started; when one starts, StartFight is not
			// called from here.
			bool flag = true;
			if (Cf.IS_GUIDE)
			{
				// The Step_four_one guide only advances when its index is 4, moving it to 5; at
				// any other index the fight starts normally. Otherwise each listed level id, when
				// its guide step is available, sets that step with index 1, for example level
				// 100201 with Step_twenty_four.
				if (Cf.IsHaveGuide(Cf.GuideStep.Step_four_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_four_one)
				{
					if (Cf.GUIDE_STEP_IDX == 4)
					{
						flag = false;
						Cf.GUIDE_STEP_IDX = 5;
						UI.instance.uMain.UpdateGuide();
					}
				}
				else if (Dt.inst.currentLevel.id == 100201)
				{
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_four))
					{
						flag = false;
						Cf.GUIDE_STEP = Cf.GuideStep.Step_twenty_four;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
					}
				}
				else if (Dt.inst.currentLevel.id == 100204)
				{
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_four_one))
					{
						flag = false;
						Cf.GUIDE_STEP = Cf.GuideStep.Step_twenty_four_one;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
					}
				}
				else if (Dt.inst.currentLevel.id == 100301)
				{
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_eight))
					{
						flag = false;
						Cf.GUIDE_STEP = Cf.GuideStep.Step_twenty_eight;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
					}
				}
				else if (Dt.inst.currentLevel.id == 100304)
				{
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_eight_one))
					{
						flag = false;
						Cf.GUIDE_STEP = Cf.GuideStep.Step_twenty_eight_one;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
					}
				}
				else if (Dt.inst.currentLevel.id == 100401)
				{
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_two))
					{
						flag = false;
						Cf.GUIDE_STEP = Cf.GuideStep.Step_thirty_two;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
					}
				}
				else if (Dt.inst.currentLevel.id == 100404)
				{
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_two_one))
					{
						flag = false;
						Cf.GUIDE_STEP = Cf.GuideStep.Step_thirty_two_one;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
					}
				}
				else if (Dt.inst.currentLevel.id == 100501)
				{
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_six))
					{
						flag = false;
						Cf.GUIDE_STEP = Cf.GuideStep.Step_thirty_six;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
					}
				}
				else if (Dt.inst.currentLevel.id == 100504)
				{
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_six_one))
					{
						flag = false;
						Cf.GUIDE_STEP = Cf.GuideStep.Step_thirty_six_one;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
					}
				}
				else if (Dt.inst.currentLevel.id == 100601)
				{
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_forty))
					{
						flag = false;
						Cf.GUIDE_STEP = Cf.GuideStep.Step_forty;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
					}
				}
				else if (Dt.inst.currentLevel.id == 100604)
				{
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_forty_one_one))
					{
						flag = false;
						Cf.GUIDE_STEP = Cf.GuideStep.Step_forty_one_one;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
					}
				}
				else if (Dt.inst.currentLevel.id == 100701)
				{
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_forty_four))
					{
						flag = false;
						Cf.GUIDE_STEP = Cf.GuideStep.Step_forty_four;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
					}
				}
				else if (Dt.inst.currentLevel.id == 100704)
				{
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_forty_four_one))
					{
						flag = false;
						Cf.GUIDE_STEP = Cf.GuideStep.Step_forty_four_one;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
					}
				}
				else if (Dt.inst.currentLevel.id == 100801)
				{
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_forty_eight))
					{
						flag = false;
						Cf.GUIDE_STEP = Cf.GuideStep.Step_forty_eight;
						Cf.GUIDE_STEP_IDX = 1;
						UI.instance.uMain.UpdateGuide();
					}
				}
				else if (Dt.inst.currentLevel.id == 100804 && Cf.IsHaveGuide(Cf.GuideStep.Step_forty_eight_one))
				{
					flag = false;
					Cf.GUIDE_STEP = Cf.GuideStep.Step_forty_eight_one;
					Cf.GUIDE_STEP_IDX = 1;
					UI.instance.uMain.UpdateGuide();
				}
			}
			if (flag)
			{
				this.StartFight();
			}
		}

		public void StartFight()
		{
			// In PVP, quitting the application sends a loss through ExitFightResult; DealResult
			// removes this handler.
			if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVP)
			{
				VeldeTor.instance.EventApplicationQuit += new MDele.MCallback(this.ExitFightResult);
			}
			if (this.policyCenterWe == null || this.policyCenterEnemy == null)
			{
				UtilG.Log("StartFight 决策中心为空. 返回.");
				return;
			}
			PolicyCardUser policyCardUser = this.policyCenterWe.policyCard.policyCardUser;
			if (policyCardUser != null)
			{
				policyCardUser.SetPowerGrowUp(true);
			}
			PolicyCardUser policyCardUser2 = this.policyCenterEnemy.policyCard.policyCardUser;
			if (policyCardUser2 != null)
			{
				policyCardUser2.SetPowerGrowUp(true);
			}
			// Only a side whose team state is IDLE starts its next battle.
			if (this.policyCenterWe.teamState == PolicyCenter.TEAM_STATE.IDLE)
			{
				this.policyCenterWe.StartNextBattle();
			}
			if (this.policyCenterEnemy.teamState == PolicyCenter.TEAM_STATE.IDLE)
			{
				this.policyCenterEnemy.StartNextBattle();
			}
			this.policyCenterWe.CastePassivityAndLeaderCommonSkill();
			this.policyCenterEnemy.CastePassivityAndLeaderCommonSkill();
			this.policyCenterEnemy.franticTicking = true;
			UMain uMain = UI.instance.uMain;
			if (uMain.uMenu != null)
			{
				uMain.uMenu.SetBtnShow(true);
			}
		}

		public void StopFightImmediately()
		{
			this.policyCenterWe.StopFightImmediately();
			this.policyCenterEnemy.StopFightImmediately();
		}

		public void SetBattleResult(Cf.FightResultEnum _result)
		{
			// Win sets only win; Fail desaturates the screen and focuses the camera; Quit only
			// desaturates; any other value does neither and counts as not won.
			this.mLevelElapse = Time.timeSinceLevelLoad - this.mLevelStartTime;
			UtilG.Log("Level Finish Time = " + this.mLevelElapse);
			bool flag = false;
			bool flag2 = false;
			// Read later by the camera tween callback, which captures it.
			bool win = false;
			switch (_result)
			{
			case Cf.FightResultEnum.FightWin:
				win = true;
				break;
			case Cf.FightResultEnum.FightFail:
				flag = true;
				flag2 = true;
				break;
			case Cf.FightResultEnum.FightQuit:
				flag = true;
				break;
			}
			if (!win)
			{
				// The failure sound plays for Fail, Quit and any other non-win value.
				Sound.instance.PlayFightResult(false);
			}
			if (flag)
			{
				Cam.instance.SetScreenDesation(true);
				DesaturateEffect component = Cam.instance.cameraSceneGo.GetComponent<DesaturateEffect>();
				if (component != null)
				{
					// The tween is destroyed when it finishes, and only runs if the scene camera
					// has a DesaturateEffect.
					RgTweenDesaturateEffect tEffectTween = RgTweenDesaturateEffect.Begin(Cam.instance.cameraSceneGo, 1.5f, 1f, 0.13f, 0.13f, 0.13f);
					EventDelegate.Add(tEffectTween.onFinished, delegate()
					{
						UnityEngine.Object.Destroy(tEffectTween);
					}, true);
				}
			}
			if (flag2)
			{
				// flag2 is only set for Fail, where win is false, so this picks the enemy's front
				// unit; DealResult waits for the camera tween to finish, or runs at once if there
				// is no front unit.
				Unit unit = (!win) ? this.policyCenterEnemy.frontUnit : this.policyCenterWe.frontUnit;
				if (unit != null)
				{
					Vector3 position = unit.tf.position;
					World.instance.camWithPointAsCenter = unit.tf.position;
					TweenPosition justWithPointAsCenter = Cam.instance.SetJustWithPointAsCenter(-1f);
					EventDelegate.Add(justWithPointAsCenter.onFinished, delegate()
					{
						this.DealResult(win);
					}, true);
				}
				else
				{
					this.DealResult(win);
				}
			}
			else
			{
				this.DealResult(win);
			}
		}

		private void DealResult(bool _win)
		{
			// Time scale and fight speed go back to 1 before results are shown.
			Time.timeScale = 1f;
			Cf.FIGHT_SPEETUP_NUM = 1f;
			if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVP)
			{
				VeldeTor.instance.EventApplicationQuit -= new MDele.MCallback(this.ExitFightResult);
			}
			this.policyCenterWe.ProcessWhenCompleted();
			this.policyCenterEnemy.ProcessWhenCompleted();
			UMain uMain = UI.instance.uMain;
			// The report is scheduled from the callback passed to NetworkReconnection, then runs 1
			// s later by method name.
			uMain.uNetwork.NetworkReconnection(delegate()
			{
				if (_win)
				{
					base.Invoke("SentFightResultWin", 1f);
				}
				else
				{
					base.Invoke("ShowFightResultFail", 1f);
				}
			}, 3f);
		}

		public void CallGuideDealResult(bool _win)
		{
			// Only the first call records a result; later calls log and return without finalizing
			// the centers again, until InitData resets it.
			if (Dt.inst.isWinOrLoser == World.Result.Undefined)
			{
				Dt.inst.isWinOrLoser = ((!_win) ? World.Result.Lose : World.Result.Win);
			}
			else
			{
				UtilG.LogWarning("已经有战斗结果,不需要重复计算.CallGuideDealResult  _win = " + _win);
				return;
			}
			this.policyCenterWe.ProcessWhenCompleted();
			this.policyCenterEnemy.ProcessWhenCompleted();
		}

		private void SentFightResultWin()
		{
			UtilG.Log("Dt.inst.resultEnum================" + Dt.inst.mapOrCity);
			// Map and City, PVC, PVP and PVPB, SLT, GuildWar and MoShen each have a handler; any
			// other mode sends nothing on a win.
			if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.Map || Dt.inst.mapOrCity == Cf.MapOrCityEnum.City)
			{
				this.GetMapFightResult();
			}
			else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVC)
			{
				this.GetPvpNpcFightResult();
			}
			else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVP || Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVPB)
			{
				this.GetPvpPlayerFightResult();
			}
			else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.SLT)
			{
				this.GetSLTFightResult();
			}
			else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.GuildWar)
			{
				this.GetGuildWarFightResult();
			}
			else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.MoShen)
			{
				this.GetMoShenFightWinResult();
			}
		}

		public void GetGuildWarFightResult()
		{
			// The second AddStatic argument is 1 for the first recorded result and 2 afterwards;
			// the third is 1 here and 2 on the loss path.
			Cf.GUILD_RESULT_LIST.Add(true);
			if (Cf.GUILD_RESULT_LIST.Count == 1)
			{
				if (UI.instance.uMain != null)
				{
					UI.instance.uMain.UpdateWinGFResult();
					UI.instance.uMain.uWinGFResult.AddStatic(1, 1, 1);
				}
			}
			else if (UI.instance.uMain != null)
			{
				UI.instance.uMain.UpdateWinGFResult();
				UI.instance.uMain.uWinGFResult.AddStatic(1, 2, 1);
			}
		}

		public int[] GetFightResult(List<bool> _list)
		{
			// Maps true to 1 and false to 2 in a two-slot array; [true, false] gives [1, 2],
			// [false] gives [2, 0], and more than two entries throw.
			int[] array = new int[2];
			for (int i = 0; i < _list.Count; i++)
			{
				if (_list[i])
				{
					array[i] = 1;
				}
				else
				{
					array[i] = 2;
				}
			}
			return array;
		}

		public void GetMapFightResult()
		{
			if (Cf.IS_GUIDE)
			{
				if (Cf.GUIDE_STEP == Cf.GuideStep.Step_four_one)
				{
					if (Cf.GUIDE_STEP_IDX == 8)
					{
						GuideManager.RemoveGuideCont();
					}
				}
			}
			// f1 is sent for Map, f2 for City.
			string val = (Dt.inst.mapOrCity != Cf.MapOrCityEnum.Map) ? "f2" : "f1";
			Dictionary<int, int> dictionary = Dt.inst.dropInfoMap;
			string text = string.Empty;
			foreach (KeyValuePair<int, int> keyValuePair in dictionary)
			{
				if (string.IsNullOrEmpty(text))
				{
					text = string.Concat(new object[]
					{
						keyValuePair.Key,
						",",
						keyValuePair.Value
					});
				}
				else
				{
					text = string.Concat(new object[]
					{
						text,
						";",
						keyValuePair.Key,
						",",
						keyValuePair.Value
					});
				}
			}
			List<RDUnit> chooseFightTeamer = Dt.inst.chooseFightTeamer;
			bool flag = false;
			RDMap.Block vBlock = UtilValueClass.GetBlockValue().vBlock;
			RDMap.Levels vLevel = UtilValueClass.GetBlockValue().vLevel;
			RDUnit rdunit = null;
			// On Normal map levels whose id ends in 7, the first monster of the support pet team
			// is left out of the team list.
			if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.Map)
			{
				string text2 = vLevel.id.ToString();
				if (vLevel.dregree == RDMap.LevelsDegress.Normal && "7".Equals(text2.Substring(text2.Length - 1, 1)))
				{
					flag = true;
					rdunit = vLevel.supportPetTeam.monsterList[0];
				}
			}
			string text3 = string.Empty;
			// Builds a comma-joined id list; with team ids 11, 22, 33 and support unit 22 on such
			// a level, the result is "11,33".
			for (int i = 0; i < chooseFightTeamer.Count; i++)
			{
				if (string.IsNullOrEmpty(text3))
				{
					if (flag)
					{
						if (rdunit.id == chooseFightTeamer[i].id)
						{
						}
						else
						{
							text3 = chooseFightTeamer[i].id + string.Empty;
						}
					}
					else
					{
						text3 = chooseFightTeamer[i].id + string.Empty;
					}
				}
				else if (flag)
				{
					if (rdunit.id == chooseFightTeamer[i].id)
					{
					}
					else
					{
						text3 = text3 + "," + chooseFightTeamer[i].id;
					}
				}
				else
				{
					text3 = text3 + "," + chooseFightTeamer[i].id;
				}
			}
			if (Cf.IS_DEBUG_LOG)
			{
				UtilG.Log(string.Concat(new object[]
				{
					"&key=",
					val,
					"&a=",
					Dt.inst.currentLevel.id,
					"&b=",
					Dt.inst.dMcid,
					"&d=",
					text3,
					"&c=",
					Dt.inst.currentLevel.doubleNum
				}));
			}
			text = string.Empty;
			// The five-times flag sends f8 with c=5 instead of the normal report; otherwise c is
			// the level's doubleNum on Map and the city id on City.
			if (Cf.IS_CLEANOUTFIVE)
			{
				RgNetwork.SendHttp(UI.instance.uMain, "action", string.Concat(new object[]
				{
					"&key=f8&a=",
					Dt.inst.currentLevel.id,
					"&b=",
					Dt.inst.dMcid,
					"&d=",
					text3,
					"&c=5"
				}), 0);
			}
			else
			{
				RgNetwork.SendHttp(UI.instance.uMain, "action", string.Concat(new object[]
				{
					"&key=",
					val,
					"&a=",
					Dt.inst.currentLevel.id,
					"&b=",
					Dt.inst.dMcid,
					"&d=",
					text3,
					"&c=",
					(Dt.inst.mapOrCity != Cf.MapOrCityEnum.Map) ? UtilValueClass.GetCityValue().vCity.id : Dt.inst.currentLevel.doubleNum
				}), 0);
			}
			// Both branches are followed by the f9 report with c=1 and the elapsed seconds.
			RgNetwork.SendHttp(UI.instance.uMain, "action", string.Concat(new object[]
			{
				"&key=f9&a=",
				Dt.inst.currentLevel.id,
				"&c=1&e=",
				this.mLevelElapse
			}), 0);
		}

		private void GetPvpNpcFightResult()
		{
			List<RDUnit> chooseFightTeamer = Dt.inst.chooseFightTeamer;
			string text = string.Empty;
			for (int i = 0; i < chooseFightTeamer.Count; i++)
			{
				if (string.IsNullOrEmpty(text))
				{
					text = chooseFightTeamer[i].id + string.Empty;
				}
				else
				{
					text = text + "," + chooseFightTeamer[i].id;
				}
			}
			Dictionary<int, int> dictionary = Dt.inst.dropInfoMap;
			string text2 = string.Empty;
			foreach (KeyValuePair<int, int> keyValuePair in dictionary)
			{
				if (string.IsNullOrEmpty(text2))
				{
					text2 = string.Concat(new object[]
					{
						keyValuePair.Key,
						",",
						keyValuePair.Value
					});
				}
				else
				{
					text2 = string.Concat(new object[]
					{
						text2,
						";",
						keyValuePair.Key,
						",",
						keyValuePair.Value
					});
				}
			}
			// The d parameter carries dMcid; fightResultDict must hold a and c keys.
			text2 = Dt.inst.dMcid;
			RgNetwork.SendHttp(UI.instance.uMain, "action", string.Concat(new string[]
			{
				"&key=g1&a=",
				Dt.inst.fightResultDict["a"],
				"&c=",
				Dt.inst.fightResultDict["c"],
				"&b=",
				text,
				"&d=",
				text2
			}), 0);
		}

		private void GetPvpPlayerFightResult()
		{
			List<RDUnit> chooseFightTeamer = Dt.inst.chooseFightTeamer;
			string text = string.Empty;
			for (int i = 0; i < chooseFightTeamer.Count; i++)
			{
				if (string.IsNullOrEmpty(text))
				{
					text = chooseFightTeamer[i].id + string.Empty;
				}
				else
				{
					text = text + "," + chooseFightTeamer[i].id;
				}
			}
			string val = string.Empty;
			// PVP sends g4 and PVPB sends g5 with c, both with a=1; any other mode returns without
			// sending. Losses send a=2 from ShowFightResultFail.
			if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVP)
			{
				val = "g4";
				RgNetwork.SendHttp(UI.instance.uMain, "action", string.Concat(new string[]
				{
					"&key=",
					val,
					"&fid=",
					Dt.inst.fightResultDict["fid"],
					"&a=1"
				}), 0);
			}
			else
			{
				if (Dt.inst.mapOrCity != Cf.MapOrCityEnum.PVPB)
				{
					return;
				}
				val = "g5";
				RgNetwork.SendHttp(UI.instance.uMain, "action", string.Concat(new string[]
				{
					"&key=",
					val,
					"&fid=",
					Dt.inst.fightResultDict["fid"],
					"&a=1&c=",
					Dt.inst.fightResultDict["c"]
				}), 0);
			}
		}

		private void GetSLTFightResult()
		{
			UMain uMain = UI.instance.uMain;
			// Tears down the fight UI, loads Home, resets the world and opens the uWinShiLianTa
			// window.
			uMain.RemoveUFight();
			uMain.RemoveUMenu();
			Cf.HOMEMENU_TYPE = Cf.BuildEnum.Undefined;
			ULoading.BeginLoadScene(RDScene.Home);
			uMain.uLoading.ifError = true;
			World.instance.Reset();
			uMain.UpdateInitial(false);
			uMain.UpdateWinShiLianTa();
			if (uMain.uWinShiLianTa != null)
			{
				uMain.uWinShiLianTa.AddSamllWin(7);
			}
		}

		private void GetMoShenFightWinResult()
		{
			// Clears IS_CANGETGHOST, removes fight and home UI, loads Home, resets the world, then
			// opens the world map and requests the MoShen award.
			Cf.IS_CANGETGHOST = false;
			UI.instance.uMain.RemoveUFight();
			UI.instance.uMain.RemoveUMenu();
			UI.instance.uMain.RemoveHomeMenu();
			UI.instance.uMain.RemoveHomeInfo();
			UI.instance.uMain.RemoveInitial();
			UtilG.Log("返回地图");
			ULoading.BeginLoadScene(RDScene.Home);
			UI.instance.uMain.uLoading.ifError = true;
			World.instance.Reset();
			UI.instance.uMain.UpdateWorldMap();
			UI.instance.uMain.uWorldMap.GetMoShenAward();
		}

		private void ExitFightResult()
		{
			UMain uMain = UI.instance.uMain;
			if (uMain != null && Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVP)
			{
				// Sends the same g4 a=2 request as a PVP loss, with 5 as the last argument instead
				// of 0.
				RgNetwork.SendHttp(UI.instance.uMain, "action", "&key=g4&fid=" + Dt.inst.fightResultDict["fid"] + "&a=2", 5);
			}
		}

		private void ShowFightResultFail()
		{
			UMain uMain = UI.instance.uMain;
			if (uMain != null)
			{
				// Reports the loss per mode (f9 with c=0, g4 or g5 with a=2, or a false entry for
				// GuildWar); the result screen then shows only when uMain exists.
				if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.Map || Dt.inst.mapOrCity == Cf.MapOrCityEnum.City)
				{
					RgNetwork.SendHttp(UI.instance.uMain, "action", string.Concat(new object[]
					{
						"&key=f9&a=",
						Dt.inst.currentLevel.id,
						"&c=0&e=",
						this.mLevelElapse
					}), 0);
				}
				else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVP)
				{
					RgNetwork.SendHttp(UI.instance.uMain, "action", "&key=g4&fid=" + Dt.inst.fightResultDict["fid"] + "&a=2", 5);
				}
				else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVPB)
				{
					RgNetwork.SendHttp(UI.instance.uMain, "action", "&key=g5&fid=" + Dt.inst.fightResultDict["fid"] + "&a=2&c=" + Dt.inst.fightResultDict["c"], 5);
				}
				else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.GuildWar)
				{
					Cf.GUILD_RESULT_LIST.Add(false);
					if (Cf.GUILD_RESULT_LIST.Count == 1)
					{
						if (UI.instance.uMain != null)
						{
							UI.instance.uMain.UpdateWinGFResult();
							UI.instance.uMain.uWinGFResult.AddStatic(1, 1, 2);
						}
					}
					else if (UI.instance.uMain != null)
					{
						UI.instance.uMain.UpdateWinGFResult();
						UI.instance.uMain.uWinGFResult.AddStatic(1, 2, 2);
					}
				}
				this.ShowFightResultCallback();
			}
		}

		public void ShowFightResultCallback()
		{
			bool flag = true;
			if (flag)
			{
				UMain uMain = UI.instance.uMain;
				if (uMain != null)
				{
					// GuildWar shows nothing here beyond hiding fight and menu; MoShenWake sends
					// t6 with "<BOSS_ALLHURT>_<dPksKey>", for example "1234.5_K", passed through
					// UtilG.Base64Encrypt; other modes open the fight result window.
					if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.GuildWar)
					{
					}
					else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.MoShenWake)
					{
						float num = Cf.BOSS_ALLHURT;
						string text = num + "_" + Dt.inst.dPksKey;
						string value = UtilG.Base64Encrypt(text);
						RgNetwork.SendHttp(UI.instance.uMain, "action", "&key=t6&b=" + value, 0);
					}
					else
					{
						uMain.UpdateFightResult();
					}
					if (uMain.uFight != null)
					{
						uMain.uFight.active = false;
					}
					if (uMain.uMenu != null)
					{
						uMain.uMenu.active = false;
					}
				}
			}
		}

		public enum Result
		{
			Undefined,
			Win,
			Lose,
			/// <summary>
			/// No and None are aliases of Undefined, all value 0.
			/// </summary>
			No = Undefined,
			None = Undefined
		}
	}
}
