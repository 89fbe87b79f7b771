/*
 * Holds a main font, a number font and a flag in one shared instance, made on first use; callers
 * set and read the fonts.
 */
using UnityEngine;

namespace com.rg.VeldeTor {
	public class RgFont {
		private Object mMainFont;
		public Object mainFont {
			get { return mMainFont; }
			set { mMainFont = value; }
		}

		private Object mNumFont;
		public Object numFont {
			get { return mNumFont; }
			set { mNumFont = value; }
		}

		public bool firstCompleted = false;

		private RgFont ()	{}

		private static RgFont mInstance = null;
		/// <summary>
		/// The instance is created on first read, with no lock around the null check.
		/// </summary>
		public static RgFont instance {
			get {
				if (mInstance == null) {
					mInstance = new RgFont ();
				}

				return mInstance;
			}
		}

	}
}
