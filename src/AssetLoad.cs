namespace com.rg.VeldeTor
{
	// 资源加载的两个阶段: 更新前(基础)与更新后(其它). 本版本的资源都按需通过 RgAsset 取, 两个阶段都没有预载的内容.
	public class AssetLoad
	{
		public static AssetLoad mInstance = null;

		public static AssetLoad inst()
		{
			if (mInstance == null)
			{
				mInstance = new AssetLoad();
			}
			return mInstance;
		}

		public void LoadBaseAsset(MDele.MCallback _callback)
		{
			UtilG.Log("AssetLoad LoadBaseAsset");
			if (_callback != null)
			{
				_callback();
			}
		}

		public void LoadOtherAsset(MDele.MCallback _callback)
		{
			UtilG.Log("AssetLoad LoadOtherAsset");
			if (_callback != null)
			{
				_callback();
			}
		}
	}
}
