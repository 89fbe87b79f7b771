using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// 加载单位模型: 模型预设 (缺失时用空物体), 贴图, 动画控制器, 收集材质与模型特效
	public class ELoadUnit : MonoBehaviour
	{
		public List<Material> modelMatList = new List<Material>();
		public List<Material> weaponMatList = new List<Material>();
		private List<GameObject> mModelEffectList = new List<GameObject>();
		private List<RgAsset.Ref> mRefList = new List<RgAsset.Ref>();

		public static ELoadUnit Get(GameObject _go)
		{
			ELoadUnit tLoad = _go.GetComponent<ELoadUnit>();
			if (tLoad == null) {
				tLoad = _go.AddComponent<ELoadUnit>();
			}
			return tLoad;
		}

		void OnDestroy()
		{
			foreach (RgAsset.Ref tRef in mRefList) {
				tRef.Release();
			}
			mRefList.Clear();
		}

		public List<GameObject> GetModelEffect()
		{
			return mModelEffectList;
		}

		public void Load(RDUnit _rdunit, Transform _parent, MDele.MCallbackGo _callback, bool _small = false, bool _weapon = true, MDele.MCallback _effectCallback = null)
		{
			string tName = _rdunit.model.modelName;
			RgAsset.Ref tRef = GetRef("externalModel/" + tName + "/" + tName, typeof(GameObject), AssetType.ModelGo);
			tRef.RegisterListener(RgAsset.ListenerType.End, delegate (RgAsset.Ref _ref) {
				if (this == null || _parent == null) {
					return;
				}
				Object tAsset = _ref.GetAsset();
				GameObject tGo = tAsset != null ? (GameObject)Instantiate(tAsset) : new GameObject(tName);
				tGo.name = tName;
				tGo.transform.parent = _parent;
				tGo.transform.localPosition = Vector3.zero;
				tGo.transform.localRotation = Quaternion.identity;
				if (_small) {
					tGo.transform.localScale = tGo.transform.localScale * 0.5f;
				}
				InitModel(tGo, _rdunit, _weapon);
				if (_callback != null) {
					_callback(tGo);
				}
				if (_effectCallback != null) {
					_effectCallback();
				}
			});
			tRef.BeginLoad();
		}

		private RgAsset.Ref GetRef(string _path, System.Type _type, AssetType _group)
		{
			RgAsset.Ref tRef = RgAsset.instance.GetRef(_path, _type, _group);
			mRefList.Add(tRef);
			return tRef;
		}

		private void InitModel(GameObject _go, RDUnit _rdunit, bool _weapon)
		{
			modelMatList.Clear();
			weaponMatList.Clear();
			mModelEffectList.Clear();
			foreach (Renderer tRenderer in _go.GetComponentsInChildren<Renderer>()) {
				bool tIsWeapon = tRenderer.gameObject.name.ToLower().Contains("weapon");
				if (tIsWeapon && !_weapon) {
					tRenderer.gameObject.SetActive(false);
					continue;
				}
				Material[] tMats = tRenderer.materials;
				if (tMats != null) {
					(tIsWeapon ? weaponMatList : modelMatList).AddRange(tMats);
				}
			}
			foreach (ParticleSystem tParticle in _go.GetComponentsInChildren<ParticleSystem>()) {
				mModelEffectList.Add(tParticle.gameObject);
			}
			// 换贴图 (模型名前缀 + modelTexId)
			if (!string.IsNullOrEmpty(_rdunit.modelTexId)) {
				string tName = _rdunit.model.modelName;
				string tTexPath = "externalModel/" + tName + "/Textures/" + tName.Split('_')[0] + "_" + _rdunit.modelTexId;
				RgAsset.Ref tTexRef = GetRef(tTexPath, typeof(Texture2D), AssetType.ModelTex);
				tTexRef.RegisterListener(RgAsset.ListenerType.End, delegate (RgAsset.Ref _ref) {
					Texture tTex = _ref.GetAsset() as Texture;
					if (tTex != null) {
						foreach (Material tMat in modelMatList) {
							tMat.SetTexture("_MainTex", tTex);
						}
					}
				});
				tTexRef.BeginLoad();
			}
			// 动画: MUnit 等要求模型根上有 Animator, 控制器为 AnimatorOverrideController
			Animator tAnimator = _go.GetComponent<Animator>();
			if (tAnimator == null) {
				tAnimator = _go.AddComponent<Animator>();
			}
			if (!(tAnimator.runtimeAnimatorController is AnimatorOverrideController)) {
				string tBone = _rdunit.model.boneID;
				RgAsset.Ref tCtrlRef = GetRef("externalModel/Anim/Bone_" + tBone + "/ControlOverride_" + tBone, typeof(RuntimeAnimatorController), AssetType.ModelAnim);
				tCtrlRef.BeginLoad();
				AnimatorOverrideController tCtrl = tCtrlRef.GetAsset() as AnimatorOverrideController;
				tAnimator.runtimeAnimatorController = tCtrl != null ? tCtrl : new AnimatorOverrideController();
			}
		}
	}
}
