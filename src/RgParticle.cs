using UnityEngine;

namespace com.rg.VeldeTor {
	/// <summary>
	/// Rg particle.
	/// </summary>
	public class RgParticle {
		/// <summary>
		/// The m main asset bundle.
		/// </summary>
		private AssetBundle mMainAssetBundle;
		/// <summary>
		/// Gets or sets the main asset bundle.
		/// </summary>
		/// <value>The main asset bundle.</value>
		public AssetBundle mainAssetBundle {
			get { return mMainAssetBundle; }
			set { mMainAssetBundle = value; }
		}

		private RgParticle ()	{}

		private static RgParticle mInstance = null;
		public static RgParticle instance {
			get {
				if (mInstance == null) {
					mInstance = new RgParticle ();
				}

				return mInstance;
			}
		}
	}
}
