using UnityEngine;

namespace com.rg.VeldeTor
{
	// A view showing one sprite of an atlas (NGUI UISprite).
	public class RgSprite : RgView
	{
		public UISprite mUISprite;

		public RgSprite()
		{
			mUISprite = go.AddComponent<UISprite>();
			mWidget = mUISprite;
		}

		// _path is the atlas prefab, _name the sprite in it.
		public override void Show(string _path, string _name)
		{
			go.name = _name;
			mUISprite.spriteName = _name;
			LoadAsset(_path, typeof(GameObject), AssetType.UIAtlas, (Object _obj) => {
				GameObject tAtlasGo = _obj as GameObject;
				if (mUISprite == null || tAtlasGo == null) return;
				mUISprite.atlas = tAtlasGo.GetComponent<UIAtlas>();
				if (!mSizeSet) mUISprite.MakePixelPerfect();
			});
		}

		public void SetStyle(UIBasicSprite.Type _type)
		{
			mUISprite.type = _type;
		}

		public void SetFillAmount(float _amount)
		{
			mUISprite.fillAmount = _amount;
		}

		public void SetFillAmountDir(UIBasicSprite.FillDirection _dir)
		{
			mUISprite.fillDirection = _dir;
		}

		// Fills from _from to _to over _duration seconds (at once when 0).
		public RgTweenFillAmount SetFillAmount(float _from, UIBasicSprite.FillDirection _dir, float _duration, float _to)
		{
			mUISprite.type = UIBasicSprite.Type.Filled;
			mUISprite.fillDirection = _dir;
			mUISprite.fillAmount = _from;
			return RgTweenFillAmount.Begin(go, _duration, _to);
		}

		// Moves the collider's centre by _offset.
		public void SetOffsetBoxCollider(Vector2 _offset)
		{
			BoxCollider tBox = GetCollider().box;
			tBox.center = tBox.center + new Vector3(_offset.x, _offset.y, 0f);
		}

		public TweenHeight SetTweenTowardHeight(int _height, float _duration, UITweener.Style _style = UITweener.Style.Once)
		{
			TweenHeight tTween = TweenHeight.Begin(mUISprite, _duration, _height);
			tTween.style = _style;
			return tTween;
		}

		public TweenWidth SetTweenTowardWidth(int _width, float _duration, UITweener.Style _style = UITweener.Style.Once)
		{
			TweenWidth tTween = TweenWidth.Begin(mUISprite, _duration, _width);
			tTween.style = _style;
			return tTween;
		}

		protected internal override void OnDestory()
		{
			mUISprite = null;
			base.OnDestory();
		}
	}
}
