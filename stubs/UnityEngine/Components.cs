// Stand-in for the Unity engine: built-in components (camera, renderers, colliders, audio, animator, navigation) holding what is set.
using System;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
	public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance }
	public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

	public sealed class Camera : Behaviour
	{
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public int cullingMask = -1;
		public float depth, fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f;
		public bool isOrthoGraphic;
		public bool orthographic { get { return isOrthoGraphic; } set { isOrthoGraphic = value; } }
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// Plain projection through the camera's transform onto the fixed screen size.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint(position);
			float hh = isOrthoGraphic ? orthographicSize : (p.z == 0f ? 1f : p.z) * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			if (hh == 0f) hh = 1f;
			return new Vector3(0.5f + p.x / (hh * aspect) * 0.5f, 0.5f + p.y / hh * 0.5f, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float vx = position.x / Screen.width * 2f - 1f, vy = position.y / Screen.height * 2f - 1f;
			float hh = isOrthoGraphic ? orthographicSize : position.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return transform.TransformPoint(new Vector3(vx * hh * aspect, vy * hh, position.z));
		}
		public static Camera[] allCameras
		{
			get
			{
				System.Collections.Generic.List<Camera> l = new System.Collections.Generic.List<Camera>();
				foreach (GameObject go in Engine.sObjects.ToArray())
					if (go.Running) foreach (Component c in go.mComponents) if (c is Camera && !c.mDestroyed && ((Camera)c).enabled) l.Add((Camera)c);
				return l.ToArray();
			}
		}
		public static Camera main { get { foreach (Camera c in allCameras) if (c.tag == "MainCamera") return c; return null; } }
		public Ray ScreenPointToRay(Vector3 position)
		{
			float vx = position.x / Screen.width * 2f - 1f, vy = position.y / Screen.height * 2f - 1f;
			if (isOrthoGraphic)
				return new Ray(transform.TransformPoint(new Vector3(vx * orthographicSize * aspect, vy * orthographicSize, nearClipPlane)), transform.forward);
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Ray(transform.position, transform.TransformDirection(new Vector3(vx * t * aspect, vy * t, 1f)));
		}
	}

	public class Renderer : Component
	{
		Material[] mShared = new Material[0];
		bool mInstanced;
		public bool enabled = true, castShadows = true, receiveShadows = true, useLightProbes;
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public Material sharedMaterial { get { return mShared.Length > 0 ? mShared[0] : null; } set { sharedMaterials = new Material[] { value }; } }
		public Material[] sharedMaterials { get { return (Material[])mShared.Clone(); } set { mShared = value ?? new Material[0]; mInstanced = false; } }
		public Material material { get { Material[] m = materials; return m.Length > 0 ? m[0] : null; } set { sharedMaterial = value; mInstanced = true; } }
		public Material[] materials
		{
			get
			{
				if (!mInstanced)
				{
					for (int i = 0; i < mShared.Length; i++) if (mShared[i] != null) { mShared[i] = new Material(mShared[i]); mShared[i].name += " (Instance)"; }
					mInstanced = true;
				}
				return (Material[])mShared.Clone();
			}
			set { sharedMaterials = value; mInstanced = true; }
		}
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class SkinnedMeshRenderer : Renderer
	{
		public Transform[] bones { get; set; } = new Transform[0];
		public Mesh sharedMesh { get; set; }
		public bool updateWhenOffscreen { get; set; }
		public Bounds localBounds { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
	}

	public sealed class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float height = 2f, radius = 0.5f, stepOffset = 0.3f;
	}

	public sealed class AudioListener : Behaviour { }

	public sealed class AudioSource : Behaviour
	{
		bool mPlaying;
		float mStart;
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying { get { return mPlaying && (loop || Time.time - mStart < (clip ? clip.length : 0f)); } }
		public void Play() { mPlaying = true; mStart = Time.time; }
		public void Pause() { mPlaying = false; }
		public void Stop() { mPlaying = false; }
	}

	public sealed class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		public AnimatorUpdateMode updateMode;
		internal string mState = "";
		public void Play(string stateName) { mState = stateName; }
		public void Play(string stateName, int layer) { mState = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { mState = stateName; }
		public void CrossFade(string stateName, float transitionDuration) { mState = stateName; }
		public void CrossFade(string stateName, float transitionDuration, int layer) { mState = stateName; }
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { mState = stateName; }
		public void Update(float deltaTime) { }
	}

	public sealed class ParticleSystem : Component
	{
		public bool loop = true;
	}

	public sealed class NavMeshAgent : Behaviour
	{
		public float acceleration = 8f, angularSpeed = 120f, height = 2f, radius = 0.5f, speed = 3.5f, stoppingDistance;
		public int avoidancePriority = 50, walkableMask = -1;
		public ObstacleAvoidanceType obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		public NavMeshPath path { get; set; } = new NavMeshPath();
		public float remainingDistance { get { return 0f; } }
		public bool CalculatePath(Vector3 targetPosition, NavMeshPath path) { path.status = NavMeshPathStatus.PathComplete; return true; }
		public void Stop() { }
		public void Stop(bool stopUpdates) { }
		public bool Warp(Vector3 newPosition) { transform.position = newPosition; return true; }
	}

	public sealed class NavMeshPath
	{
		public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
	}

	public struct NavMeshHit
	{
		public Vector3 position { get; set; }
	}

	public sealed class NavMesh
	{
		public static int GetNavMeshLayerFromName(string layerName) { return layerName == "Default" ? 0 : (layerName == "Not Walkable" ? 1 : (layerName == "Jump" ? 2 : -1)); }
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int allowedMask)
		{
			hit = new NavMeshHit { position = sourcePosition };
			return true;
		}
	}
}
