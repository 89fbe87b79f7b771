/*
 * Static helpers for 3D scene objects: merging a model's skinned meshes into one renderer,
 * spawning particle effects from a path either at once or through asynchronous loaders, scaling
 * positions between NGUI and world space, testing viewport visibility, measuring model bounds, and
 * swapping shaders or disabling shadows across whole hierarchies. The asynchronous effect helpers
 * return a placeholder object straight away. When loading ends they instantiate the effect under
 * that placeholder, so callers can move or destroy the placeholder before the asset arrives.
 * Spawned effects go on the Layer_Scene layer, and their lifetime and speed are handed to
 * EParticleCtrl or EParticle.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
namespace com.rg.VeldeTor
{
public static class Util3D
{	
	/// <summary>
	/// Merges every child skinned mesh into one SkinnedMeshRenderer added to _go, then destroys the
	/// source child objects.
	/// </summary>
	public static void CombineMesh(GameObject _go)
	{
		List<CombineInstance> tCommMeshArr = new List<CombineInstance>();
		List<Transform> bones = new List<Transform>();
		List<Material> tMatList = new List<Material>();
		
		SkinnedMeshRenderer[] tSubMeshArr = _go.GetComponentsInChildren<SkinnedMeshRenderer>();
		
		UtilG.Log("tSubMeshArr.Length = " + tSubMeshArr.Length);
		
		for (int index = 0;index < tSubMeshArr.Length;index++)
		{
			SkinnedMeshRenderer tSubSkin = tSubMeshArr[index];
			
			// Adds one entry per sub-mesh index, so a mesh with 3 sub-meshes adds 3 instances that
			// all point at the same sharedMesh.
			for(int sub = 0;sub < tSubSkin.sharedMesh.subMeshCount;sub++)
			{
                var tInstance = new CombineInstance();
				tInstance.mesh = tSubSkin.sharedMesh;
				tInstance.subMeshIndex = sub;
				
				tCommMeshArr.Add(tInstance);
			}
			
			// Appends bones in renderer order without removing repeats, so a bone used by two
			// renderers appears twice.
			bones.AddRange(tSubSkin.bones);
			
			// Only sharedMaterial, the first material slot, is collected, and a material already
			// in the list is skipped.
			if (!tMatList.Contains(tSubSkin.sharedMaterial))
			{
				tMatList.Add(tSubSkin.sharedMaterial);					
			}
			
			// Unity's Destroy takes effect at the end of the frame, so this child still exists
			// while the combine below runs.
			GameObject.Destroy(tSubSkin.gameObject);

		}

        SkinnedMeshRenderer tSmr = _go.AddComponent<SkinnedMeshRenderer>();
		
		tSmr.sharedMesh = new Mesh();
        // mergeSubMeshes true yields a single sub-mesh, and useMatrices false ignores instance
        // transforms, so vertices keep their own mesh-space positions.
        tSmr.sharedMesh.CombineMeshes(tCommMeshArr.ToArray(), true, false);

        tSmr.bones = bones.ToArray();
        tSmr.sharedMaterials = tMatList.ToArray();
	}
	
	/// <summary>
	/// Returns a "Loading..." placeholder at once and loads the effect through RgAsset; a null or
	/// empty path returns null and nothing is created.
	/// </summary>
	public static GameObject PlayParticleEffectRg(Transform _parentTf, string _fullPath, Vector3 _locPos, float _deleteTime = -1, float _speed = -1, bool effectedByTimeScale = true)
    {
        if (string.IsNullOrEmpty(_fullPath))
            return null;

        // The placeholder carries the requested local position, so the effect is later placed at
        // zero offset beneath it.
        GameObject tGo = new GameObject("Loading...");

        if (_parentTf != null)
            tGo.transform.parent = _parentTf;

        tGo.transform.localPosition = _locPos;
        tGo.transform.localRotation = Quaternion.identity;

        UtilG.SetTreeLayer(tGo.transform, "Layer_Scene");

        RgAsset.Ref rgAssetLoadRef;
        rgAssetLoadRef = RgAsset.instance.GetRef(_fullPath, typeof(GameObject), AssetType.Particle);
        rgAssetLoadRef.autoRgDispose = true;
        rgAssetLoadRef.autoSysDispose = true;

        // Runs when loading ends. A null asset only logs warnings. A placeholder destroyed in the
        // meantime compares equal to null through Unity's overloaded check, so the effect is then
        // not created.
        rgAssetLoadRef.RegisterListener(RgAsset.ListenerType.End, (RgAsset.Ref _ref) => 
        {
            UnityEngine.Object niParticle = _ref.GetAsset(true);

            if (niParticle == null)
            {
                UtilG.LogWarning(_ref.path + ", 加载特效文件为空 tCtrlObj, 返回");
                UtilG.LogWarning("播放离子特效失败， _fullpath = " + _fullPath);
            }
            else
            {
                if (tGo != null)
                {
                    GameObject tParticle = (GameObject)UnityEngine.Object.Instantiate(niParticle);
                    tParticle.transform.parent = tGo.transform;
                    tParticle.transform.localPosition = Vector3.zero;
                    tParticle.transform.localRotation = Quaternion.identity;
                    tParticle.transform.localScale = Vector3.one;

                    // Copies the placeholder's current layer to the whole effect tree, so a layer
                    // the caller set before loading ended is kept.
                    UtilG.SetTreeLayer(tParticle.transform, LayerMask.LayerToName(tGo.layer));

                    var tEParticleCtrl = tParticle.GetComponent<EParticleCtrl>();
                    if (tEParticleCtrl != null)
                    {
                        // Both values are divided by Cf.FIGHT_SPEETUP_NUM, even the -1 defaults;
                        // with that constant at 2, for example, a 4 second lifetime becomes 2.
                        tEParticleCtrl.Init(effectedByTimeScale, _deleteTime / Cf.FIGHT_SPEETUP_NUM, _speed / Cf.FIGHT_SPEETUP_NUM);
                        tEParticleCtrl.Play(_parentTf != null ? _parentTf.gameObject : tGo);
                    }
                    else
                    {
                        EParticle tEParticle = EParticle.Create(tParticle, effectedByTimeScale);
                        // Only positive values override what EParticle sets, so the -1 defaults
                        // leave lifetime and speed as they are.
                        if (_deleteTime > 0f)
                        {
                            tEParticle.leftTime = _deleteTime / Cf.FIGHT_SPEETUP_NUM;
                        }
                        if (_speed > 0f)
                        {
                            tEParticle.speed = _speed / Cf.FIGHT_SPEETUP_NUM;
                        }
                    }
                }
                else
                {
                    UtilG.LogWarning("播放离子特效失败， _fullpath = " + _fullPath);
                }
            }
            return;
        });

        // The listener is registered before loading starts, so it is in place whenever the end
        // event fires.
        rgAssetLoadRef.BeginLoad();   

        return tGo;
	}

    /// <summary>
    /// Loads the prefab synchronously from Resources, instantiates it directly at the requested
    /// local position and returns it. Returns null if the path is empty or nothing loads. Lifetime
    /// and speed are not divided by Cf.FIGHT_SPEETUP_NUM here.
    /// </summary>
    public static GameObject PlayParticleEffect(Transform _parentTf, string _fullPath, Vector3 _locPos, float _deleteTime = -1, float _speed = -1, bool effectedByTimeScale = true)
    {
        if (string.IsNullOrEmpty(_fullPath))
            return null;

        GameObject tParticlePrefab = (GameObject)Resources.Load(_fullPath, typeof(GameObject));
        if (tParticlePrefab == null)
        {
            UtilG.LogWarning("播放离子特效失败， _fullpath = " + _fullPath);
            return null;
        }

        GameObject tParticle;
        tParticle = (GameObject)GameObject.Instantiate(tParticlePrefab);
        if (_parentTf != null)
        {
            // Without a parent, the local position set below acts as a world position.
            tParticle.transform.parent = _parentTf;
        }
        tParticle.transform.localPosition = _locPos;
        tParticle.transform.localRotation = Quaternion.identity;

        UtilG.SetTreeLayer(tParticle.transform, "Layer_Scene");

        EParticle tEParticle = EParticle.Create(tParticle, effectedByTimeScale);
        if(_deleteTime > 0f)
        {
            tEParticle.leftTime = _deleteTime;
        }
        if(_speed > 0f)
        {
            tEParticle.speed = _speed;
        }
        
        return tParticle;
    }

    /// <summary>
    /// Uses the same placeholder approach as PlayParticleEffectRg, but loads through an EAsyncLoad
    /// created on the placeholder and passes lifetime and speed unscaled.
    /// </summary>
    public static GameObject PlayParticleEffectAsync(Transform _parentTf, string _fullPath, Vector3 _locPos, float _deleteTime = -1, float _speed = -1, bool effectedByTimeScale = true)
    {
        if (string.IsNullOrEmpty(_fullPath))
            return null;

        GameObject tGo = new GameObject("Loading...");

        if (_parentTf != null)
            tGo.transform.parent = _parentTf;

        tGo.transform.localPosition = _locPos;
        tGo.transform.localRotation = Quaternion.identity;

        UtilG.SetTreeLayer(tGo.transform, "Layer_Scene");

        EAsyncLoad tLoadCtrl = EAsyncLoad.Create(tGo, _fullPath, typeof(GameObject), (object[] _params) => 
        {
            // The callback takes the loaded asset from the first element of _params.
            UnityEngine.Object niParticle = (UnityEngine.Object)_params[0];
            // If the placeholder was destroyed before loading finished, the asset is dropped
            // without a warning; only a null asset is logged.
            if (niParticle != null && tGo != null)
            {
                GameObject tParticle = (GameObject)GameObject.Instantiate(niParticle);
                tParticle.transform.parent = tGo.transform;
                tParticle.transform.localPosition = Vector3.zero;
                tParticle.transform.localRotation = Quaternion.identity;
                tParticle.transform.localScale = Vector3.one;

                UtilG.SetTreeLayer(tParticle.transform, LayerMask.LayerToName(tGo.layer));

                EParticle tEParticle = EParticle.Create(tParticle, effectedByTimeScale);
                if (_deleteTime > 0f)
                {
                    tEParticle.leftTime = _deleteTime;
                }
                if (_speed > 0f)
                {
                    tEParticle.speed = _speed;
                }
            }
            else if (niParticle == null) 
            {
                UtilG.LogWarning("播放离子特效失败， _fullpath = " + _fullPath); 
            }   
        });

        return tGo;
    }
	
	public static void SetParticleEffectUnLoop(GameObject _go)
	{
		Transform tParticleT = _go.transform;
		
		// Called without includeInactive, so ParticleSystems on inactive children keep their loop
		// setting.
		ParticleSystem[] tPaticleSystemArr = tParticleT.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem tOne in tPaticleSystemArr)
		{
			tOne.loop = false;
		}
	}
	
	/// <summary>
	/// Multiplies the position by the product of local scales from _parentTf upward, stopping at
	/// the first UIRoot, or at the scene root if there is none. For example, a UIRoot scale of
	/// 0.0025 and a parent scale of 2 turn x=100 into 0.5.
	/// </summary>
	public static Vector3 NGUIToWorld(Transform _parentTf, Vector3 _pos)
	{
		float tScaleX = 1f;
		float tScaleY = 1f;
		float tScaleZ = 1f;
		
		while(_parentTf != null)
		{
			bool isBreak = false;
			
			// The UIRoot's own scale is still multiplied in before the loop stops.
			if(_parentTf.GetComponent<UIRoot>() != null)
				isBreak = true;
			
			tScaleX = tScaleX * _parentTf.localScale.x;
			tScaleY = tScaleY * _parentTf.localScale.y;
			tScaleZ = tScaleZ * _parentTf.localScale.z;           
			
			if(isBreak)
				break;
			_parentTf = _parentTf.parent;
		}
		
		_pos.x = _pos.x * tScaleX;
		_pos.y = _pos.y * tScaleY;
		_pos.z = _pos.z * tScaleZ;
		
		return _pos;
	}
	
	/// <summary>
	/// Scales only by the local scale of the UI camera's parent, without walking further up; a
	/// parent scale of 0.002 maps x=300 to 0.6.
	/// </summary>
	public static Vector3 NGUIToWorld(Vector3 _rest)
	{		
		Transform tParentTf = Cam.instance.cameraUI.transform.parent;
		
		_rest.x = _rest.x * tParentTf.localScale.x;
		_rest.y = _rest.y * tParentTf.localScale.y;
		_rest.z = _rest.z * tParentTf.localScale.z;
		
		return _rest;
	}

	static public Vector2 WorldToNGUI(Vector3 _from)
	{
        var result = Vector2.zero;
		 
		return result;
	}

	/// <summary>
	/// True when the viewport x and y both lie within 0 to 1, edges included; viewport z, the
	/// depth, is not tested.
	/// </summary>
	static public bool ChkInCamera(Camera _camera, Vector3 _worldPos)
	{
		Vector3 viewPos = _camera.WorldToViewportPoint(_worldPos);

		if (viewPos.x >= 0f && viewPos.x <= 1f 
		    && viewPos.y >= 0f && viewPos.y <= 1f)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Starts from the first skinned renderer's world-space bounds and grows them to cover each
	/// other one, so only the model is inside. For example, one mesh spanning (2,0,0)-(4,1,1) gives
	/// (2,0,0)-(4,1,1).
	/// </summary>
	public static Bounds GetModelLocalBounds(GameObject _go)
	{
		Bounds tBounds = new Bounds();
		
		SkinnedMeshRenderer[] tSubMeshArr = _go.GetComponentsInChildren<SkinnedMeshRenderer>();
		for (int index = 0;index < tSubMeshArr.Length;index++)
		{
			Bounds tSub = tSubMeshArr[index].bounds;
			if (index == 0) tBounds = tSub;
			else tBounds.Encapsulate(tSub);
		}
		
		return tBounds;
	}
	
	
	public static GameObject CreateDebugGameObject()
	{
		return null;

	}
	
	/// <summary>
	/// Looks up the shader by name with Shader.Find and puts it on every material of every renderer
	/// under _modelGo, skipping objects tagged Tag_Particle.
	/// </summary>
	public static void SetShader(GameObject _modelGo, string _shader)
	{
		List<Material> tMatInstanceList = new List<Material>();
		
		if(_modelGo != null)
		{
			Renderer[] tRendererArr = _modelGo.GetComponentsInChildren<Renderer>();
			foreach (Renderer tOne in tRendererArr)
			{
				// particle 系统的 没有材质 而且 不用加 自发光材质 加了会出问题：所有粒子会同时生效
				if (tOne.gameObject.tag != "Tag_Particle")
				{
					// Reading materials makes per-renderer copies, so the shared material assets
					// are not changed.
					Material[] tMatArr = tOne.materials;
					foreach (var it in tMatArr)
					{
                        it.shader = Shader.Find(_shader);
					}
				}
			}
		}
	}

	 
	// 去掉阴影设置 
	public static void RemoveShadowSet(GameObject _go)
	{
		if( _go != null)
		{
			// includeInactive is true, so disabled children are changed too; light probe use is
			// also switched off.
			Renderer[] tRenderArr = _go.GetComponentsInChildren<Renderer>(true);
			for (int index = 0;index < tRenderArr.Length;index++)
			{
				tRenderArr[index].castShadows = false;
				tRenderArr[index].receiveShadows = false;
				tRenderArr[index].useLightProbes = false;
			}
		}
	}
}
}
