using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// The text tables, read by group and number. The tables themselves are filled by the
	// language classes derived from this one (JapanLang for this build).
	public class Lang
	{
		// Group numbers as the screens name them.
		public class Index
		{
			public const int LANG_2 = 2;
		}

		static Lang mInst;

		public Dictionary<int, string> mPublicDic = new Dictionary<int, string>();	// group 1
		public Dictionary<int, string> mViewDic = new Dictionary<int, string>();	// group 2
		public Dictionary<int, string> mOtherDic = new Dictionary<int, string>();	// group 3
		public Dictionary<int, string> mGuideDic = new Dictionary<int, string>();	// group 4
		public Dictionary<int, object[]> mGuideData = new Dictionary<int, object[]>();

		public static Lang inst()
		{
			if (mInst == null)
			{
				mInst = new JapanLang();
				mInst.Init();
			}
			return mInst;
		}

		protected virtual void Init()
		{
		}

		// The text _index of group _group, filled with _args when given.
		public string Get(int _group, int _index, params object[] _args)
		{
			Dictionary<int, string> tDic = null;
			switch (_group)
			{
				case 1: tDic = mPublicDic; break;
				case 2: tDic = mViewDic; break;
				case 3: tDic = mOtherDic; break;
				case 4: tDic = mGuideDic; break;
			}
			string tText;
			if (tDic == null || !tDic.TryGetValue(_index, out tText))
			{
				UtilG.LogWarning("Lang: no text " + _group + "/" + _index);
				return string.Empty;
			}
			return _args == null || _args.Length == 0 ? tText : string.Format(tText, _args);
		}

		// Drops the loaded tables; the next inst() builds them again.
		public void ClearCacheLang()
		{
			mInst = null;
		}
	}
}
