/*
 * Creates the single UI object under the VeldeTor transform, attaches the UI, RgURoot and UIPanel
 * components, hands it to the camera for UI setup and puts the whole tree on the UI layer. Awake
 * keeps the first UI as UI.instance and destroys any later copy, and Init rebuilds the UMain child
 * under tf.
 */
using UnityEngine;
namespace com.rg.VeldeTor{
	public class UI : MonoBehaviour {
		public static UI instance = null;
		public GameObject go;
		public Transform tf;
		private bool mIsUniqueInstance = false;
		public UMain uMain;
		public static UI Init(VeldeTor _veldeTor){
			GameObject tGo = new GameObject( "UI" );
			tGo.transform.parent = _veldeTor.tf;
			UI tUI = tGo.GetComponent<UI>();
			if( tUI == null ){
				UtilG.Log( "UI.Init.");
				// AddComponent runs Awake at once, so instance, go and tf are already set when
				// Init builds UMain under tf.
				tUI = tGo.AddComponent<UI>();
				tUI.Init();
			}else{
				UtilG.Log( "UI.Init已经存在了.咋的.");
			}
			RgURoot tURoot = tGo.AddComponent<RgURoot>();
			UIPanel tUIPanel = tGo.AddComponent<UIPanel>();
			Cam.instance.InitCameraUI( tUI );
			UtilG.SetTreeLayer( tGo.transform, "Layer_UI" );
			return tUI;
		}
		void Awake(){
			if( UI.instance != null ){
				UtilG.LogWarning("已经存在一个Res!");
				mIsUniqueInstance = false;
				Destroy( this );
				return;
			}
			UI.instance = this;
			this.go = gameObject;
			this.tf = transform;
			mIsUniqueInstance = true;
		}
		void Start(){
		}
		void OnDestroy(){
			if( mIsUniqueInstance ){
				UtilG.Log("UI OnDestroy");
			}
		}
		public void Init(){
			uMain = UtilG.Destory( uMain );
			uMain = RgCreator.Create<UMain>( tf , "UMain" );
			uMain.Init();
		}
	}
}
