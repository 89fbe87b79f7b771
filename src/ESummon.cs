using UnityEngine;

namespace com.rg.VeldeTor
{
	// 召唤/进化表演: 相机前出现单位模型和特效, 点击屏幕跳过, 表演结束调用 _finish
	// 强化 (style 1) 结束后点击屏幕关闭并刷新强化窗口; 召唤由 UWinSummon 销毁, 进化由 EvoloveFinish 销毁
	public class ESummon : MonoBehaviour
	{
		public const float SHOW_TIME = 3f;
		public static ESummon instance;
		public bool isSkip;

		private RgContainer mParent;
		private UMain mRt;
		private MDele.MCallback mFinish;
		private Cf.BuildEnum mBuild;
		private int mStyle;
		private RgContainer mSkipCont;
		private GameObject mModelGo;
		private bool mFinished;

		public static ESummon Create(RgContainer _parent, UMain _uMain, RDUnit _unit, MDele.MCallback _finish, Cf.BuildEnum _build, int _style)
		{
			if (instance != null) {
				instance.Destory();
			}
			GameObject tGo = new GameObject("ESummon");
			Transform tCamTf = Cam.instance != null ? Cam.instance.cameraSceneTf : null;
			if (tCamTf != null) {
				tGo.transform.position = tCamTf.position + tCamTf.forward * 8f;
			}
			ESummon tSummon = tGo.AddComponent<ESummon>();
			tSummon.mParent = _parent;
			tSummon.mRt = _uMain;
			tSummon.mFinish = _finish;
			tSummon.mBuild = _build;
			tSummon.mStyle = _style;
			instance = tSummon;
			tSummon.Init(_unit);
			return tSummon;
		}

		private void Init(RDUnit _unit)
		{
			Util3D.PlayParticleEffect(transform, "Effect/Rg/Prefab/zhaohuanshihun_20150205/zhaohuanshihun_chuxianxiaoguo_scene", Vector3.zero, SHOW_TIME);
			ChangeModel(_unit);
			mSkipCont = RgCreator.CreateContainer(mParent, "SkipCont", 0f, 0f, 50, 0f);
			RgSprite tCover = UtilUI.CreateCoverLayer(mSkipCont, 0x00000001u);
			tCover.GetEventLis(false, false, null).onClick += delegate (GameObject _go) {
				isSkip = true;
				Finish();
			};
			Invoke("Finish", SHOW_TIME);
		}

		private void Finish()
		{
			if (mFinished) {
				return;
			}
			mFinished = true;
			RemoveSkipCont();
			if (mFinish != null) {
				mFinish();
			}
			if (instance == this && mBuild == Cf.BuildEnum.Strength && mStyle == 1) {
				mSkipCont = RgCreator.CreateContainer(mParent, "CloseCont", 0f, 0f, 50, 0f);
				RgSprite tCover = UtilUI.CreateCoverLayer(mSkipCont, 0x00000001u);
				tCover.GetEventLis(false, false, null).onClick += delegate (GameObject _go) {
					Destory();
					mRt.UpdateWinStrength();
				};
			}
		}

		public void ChangeModel(RDUnit _unit)
		{
			ELoadUnit.Get(gameObject).Load(_unit, transform, delegate (GameObject _go) {
				if (mModelGo != null) {
					Destroy(mModelGo);
				}
				mModelGo = _go;
				UtilG.SetTreeLayer(_go.transform, "Layer_Unit");
			});
		}

		public void RemoveSkipCont()
		{
			mSkipCont = UtilG.Destory(mSkipCont);
		}

		public void EvoloveFinish()
		{
			Destory();
		}

		public void Destory()
		{
			RemoveSkipCont();
			if (instance == this) {
				instance = null;
			}
			Destroy(gameObject);
		}
	}
}
