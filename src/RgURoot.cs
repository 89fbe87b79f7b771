/*
 * UIRoot subclass that fixes the active height from a 960x640 design size: when the screen is
 * narrower than that aspect ratio, the height is raised in proportion, and otherwise it stays at
 * mManualHeight.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
    public class RgURoot : UIRoot
    {
        public float mManualHeight = 640;
        public float mManualWidth = 960;
        public float mPhoneRate;
        public float mFlatRate;
        public float mCacheData;

        public RgURoot ()
        {
        }

        protected override void Start ()
        {
            mFlatRate = mManualWidth / mManualHeight;
            mPhoneRate = (float)Screen.width / (float)Screen.height;
            if(mPhoneRate < mFlatRate)
            {
                // Example: on a 4:3 screen, mPhoneRate 1.333 is below 1.5, so the height is 640 /
                // 0.889 = 720.
                mCacheData = mManualHeight / (mPhoneRate /mFlatRate);
            }else{
                mCacheData = mManualHeight;
            }
            base.Start ();
        }

        public override int activeHeight {
            get {
                // Returns 0 until Start has run, and the cached value is truncated toward zero.
                return (int)mCacheData;
            }
        }
    }
}
