using UnityEngine;

namespace com.rg.VeldeTor
{
	// A view showing text (NGUI UILabel).
	public class RgLabel : RgView
	{
		public UILabel mUILabel;

		public RgLabel()
		{
			mUILabel = go.AddComponent<UILabel>();
			mWidget = mUILabel;
			mUILabel.overflowMethod = UILabel.Overflow.ResizeFreely;
		}

		public UILabel uiLabel { get { return mUILabel; } }

		public virtual string Text
		{
			get { return mUILabel.text; }
			set { mUILabel.text = value; }
		}

		public int FontSize { get { return mUILabel.fontSize; } set { mUILabel.fontSize = value; } }
		public FontStyle FontStyle { get { return mUILabel.fontStyle; } set { mUILabel.fontStyle = value; } }
		public int SpacingX { get { return mUILabel.spacingX; } set { mUILabel.spacingX = value; } }
		public int SpacingY { get { return mUILabel.spacingY; } set { mUILabel.spacingY = value; } }
		public UILabel.Overflow Overflow { get { return mUILabel.overflowMethod; } set { mUILabel.overflowMethod = value; } }
		public NGUIText.Alignment Alignment { get { return mUILabel.alignment; } set { mUILabel.alignment = value; } }

		// _path is the font, _text the text shown.
		public override void Show(string _path, string _text)
		{
			go.name = "Label";
			Object tFont = Resources.Load(_path);
			GameObject tFontGo = tFont as GameObject;
			UIFont tUIFont = tFontGo != null ? tFontGo.GetComponent<UIFont>() : null;
			if (tUIFont != null) mUILabel.bitmapFont = tUIFont;
			else if (tFont is Font) mUILabel.trueTypeFont = (Font)tFont;
			Text = _text;
		}

		public void Show(string _path, string _text, int _fontSize, uint _color)
		{
			Show(_path, _text);
			FontSize = _fontSize;
			SetColor(_color);
		}

		public void SetOutline(uint _rgba = 0x000000FFu, float _x = 1f, float _y = 1f) { SetEffect(UILabel.Effect.Outline, ToColor(_rgba), _x, _y); }
		public void SetOutline(int _rgba, float _x = 1f, float _y = 1f) { SetOutline((uint)_rgba, _x, _y); }
		public void SetOutline(Color _color, float _x = 1f, float _y = 1f) { SetEffect(UILabel.Effect.Outline, _color, _x, _y); }
		public void SetShadow(uint _rgba, float _x = 1f, float _y = 1f) { SetEffect(UILabel.Effect.Shadow, ToColor(_rgba), _x, _y); }
		public void SetShadow(int _rgba, float _x = 1f, float _y = 1f) { SetShadow((uint)_rgba, _x, _y); }
		public void SetShadow(Color _color, float _x = 1f, float _y = 1f) { SetEffect(UILabel.Effect.Shadow, _color, _x, _y); }

		void SetEffect(UILabel.Effect _effect, Color _color, float _x, float _y)
		{
			mUILabel.effectStyle = _effect;
			mUILabel.effectColor = _color;
			mUILabel.effectDistance = new Vector2(_x, _y);
		}

		public void CancelOutline()
		{
			mUILabel.effectStyle = UILabel.Effect.None;
		}

		public void SetGradient(uint _top, uint _bottom)
		{
			mUILabel.applyGradient = true;
			mUILabel.gradientTop = ToColor(_top);
			mUILabel.gradientBottom = ToColor(_bottom);
		}

		public void SetGradient(uint _top, int _bottom) { SetGradient(_top, (uint)_bottom); }

		public void SetSpacling(int _x, int _y)
		{
			SpacingX = _x;
			SpacingY = _y;
		}

		public void SetMaxLines(int _lines)
		{
			mUILabel.maxLineCount = _lines;
		}

		// Wraps at _width and grows in height.
		public void SetMaxWidth(int _width)
		{
			mUILabel.overflowMethod = UILabel.Overflow.ResizeHeight;
			Width = _width;
		}

		// Shrinks the text to fit _width x _height.
		public void SetMaxWidthAndHeight(int _width, int _height)
		{
			mUILabel.overflowMethod = UILabel.Overflow.ShrinkContent;
			SetWH(_width, _height);
		}

		public void SetAnchor(UIAnchor.Side _side)
		{
			UIAnchor tAnchor = go.GetComponent<UIAnchor>();
			if (tAnchor == null) tAnchor = go.AddComponent<UIAnchor>();
			tAnchor.side = _side;
		}

		// Counts the shown number from _from to _to.
		public void NumScroll(int _from, int _to, Cf.ItemKindEnum _kind, float _duration = 1f)
		{
			UtilUI.NumScroll(this, _from, _to, _kind, _duration);
		}

		protected internal override void OnDestory()
		{
			mUILabel = null;
			base.OnDestory();
		}
	}
}
