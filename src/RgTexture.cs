using UnityEngine;

namespace com.rg.VeldeTor
{
	// A view showing a whole texture (NGUI UITexture).
	public class RgTexture : RgView
	{
		public UITexture mUITexture;

		public RgTexture()
		{
			mUITexture = go.AddComponent<UITexture>();
			mWidget = mUITexture;
		}

		// _path is the texture to load, _name names the object.
		public override void Show(string _path, string _name)
		{
			go.name = _name;
			LoadAsset(_path, typeof(Texture2D), AssetType.UITexture, (Object _obj) => {
				Texture2D tTex = _obj as Texture2D;
				if (mUITexture != null && tTex != null) SetTexture(tTex);
			});
		}

		public void Show(Texture2D _tex, string _name)
		{
			go.name = _name;
			if (_tex != null) SetTexture(_tex);
		}

		void SetTexture(Texture2D _tex)
		{
			mUITexture.mainTexture = _tex;
			if (!mSizeSet) mUITexture.MakePixelPerfect();
		}

		public void SetStyle(UIBasicSprite.Type _type, Vector4 _border)
		{
			mUITexture.type = _type;
			mUITexture.border = _border;
		}

		protected internal override void OnDestory()
		{
			mUITexture = null;
			base.OnDestory();
		}
	}
}
