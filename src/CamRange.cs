/*
 * Eases the scene camera back after it leaves this trigger. The return runs only while
 * EHomeScene's returnPos flag is set, and re-entering the trigger clears both flags.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
	public class CamRange : MonoBehaviour
	{
		private Camera mCam;
		private bool reset;
		private Vector3 rangePos = Vector3.zero;
		private EHomeScene mEHomeScene;

		// Use this for initialization
		void Start ()
		{
			mCam = Cam.instance.cameraScene;
			mEHomeScene = EHomeScene.instance;
		}

		// Update is called once per frame
		void Update ()
		{
			if (reset && mEHomeScene.returnPos) {
				// Covers 30% of the remaining gap each frame, so the approach slows as it nears.
				mCam.gameObject.transform.position = Vector3.Lerp (mCam.gameObject.transform.position, rangePos, 0.3f);
			}
		}

		void OnTriggerExit (Collider collisionInfo)
		{
			reset = true;
			// The target sits 100 units ahead of the exiting collider's position, along the
			// camera's view direction.
			rangePos = collisionInfo.gameObject.transform.position + mCam.gameObject.transform.forward * 100;
		}

		void OnTriggerEnter (Collider collisionInfo)
		{
			reset = false;
			mEHomeScene.returnPos = false;
		}
	}
}
