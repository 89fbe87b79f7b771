// Stand-in for the NGUI UI kit: UILabel (holds its text and style, measures the printed size plainly) and NGUIText.
using System;
using UnityEngine;

public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }

	// True for an NGUI markup tag body such as "ff0000", "-", "b", "/url" or "url=...".
	public static bool IsTag(string _tag)
	{
		if (_tag.StartsWith("url=")) return true;
		switch (_tag) { case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
			case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url": return true; }
		if (_tag.Length != 2 && _tag.Length != 6 && _tag.Length != 8) return false;
		foreach (char c in _tag) if (!Uri.IsHexDigit(c)) return false;
		return true;
	}
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	string mText = "";
	int mFontSize = 16, mMaxLines, mSpacingX, mSpacingY;
	Overflow mOverflow = Overflow.ShrinkContent;
	Vector2 mPrinted;

	public Font trueTypeFont;
	public UIFont bitmapFont;
	public FontStyle fontStyle = FontStyle.Normal;
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
	public bool supportEncoding = true;
	public bool applyGradient;
	public Color gradientTop = Color.white, gradientBottom = new Color(0.7f, 0.7f, 0.7f);

	public string text { get { return mText; } set { mText = value ?? ""; ProcessText(); } }
	public int fontSize { get { return mFontSize; } set { mFontSize = value; ProcessText(); } }
	public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; ProcessText(); } }
	public int maxLineCount { get { return mMaxLines; } set { mMaxLines = value; ProcessText(); } }
	public bool multiLine { get { return mMaxLines != 1; } set { maxLineCount = value ? 0 : 1; } }
	public int spacingX { get { return mSpacingX; } set { mSpacingX = value; ProcessText(); } }
	public int spacingY { get { return mSpacingY; } set { mSpacingY = value; ProcessText(); } }

	public override void MakePixelPerfect() { ProcessText(); }
	protected override void OnResize() { if (mOverflow == Overflow.ResizeHeight) ProcessText(); base.OnResize(); }

	float CharWidth(char _c) { return _c < 0x2E80 ? (_c == ' ' ? 0.3f : 0.55f) * mFontSize : mFontSize; }

	// Lays the text out plainly (fixed character widths, wrapping at the width unless resizing freely); calls
	// _visit(line, x0, x1, url) for each printed character until it answers true. Returns the line count.
	int Layout(Func<int, float, float, string, bool> _visit, out float _widest)
	{
		float tWrap = mOverflow == Overflow.ResizeFreely || mMaxLines == 1 ? float.MaxValue : mWidth;
		int tLine = 0;
		float x = 0f;
		string tUrl = null;
		_widest = 0f;
		for (int i = 0; i < mText.Length; i++)
		{
			char c = mText[i];
			int end = supportEncoding && c == '[' ? mText.IndexOf(']', i) : -1;
			if (end > i)
			{
				string tTag = mText.Substring(i + 1, end - i - 1);
				if (NGUIText.IsTag(tTag))
				{
					if (tTag.StartsWith("url=")) tUrl = tTag.Substring(4); else if (tTag == "/url") tUrl = null;
					i = end;
					continue;
				}
			}
			if (c == '\n') { tLine++; x = 0f; continue; }
			float w = CharWidth(c);
			if (x > 0f && x + w > tWrap) { tLine++; x = 0f; }
			if (_visit != null && _visit(tLine, x, x + w, tUrl)) break;
			_widest = Mathf.Max(_widest, x + w);
			x += w + mSpacingX;
		}
		return mText.Length == 0 ? 0 : tLine + 1;
	}

	// Measures the printed size; ResizeFreely takes it as the size, ResizeHeight as the height.
	void ProcessText()
	{
		float tWidest;
		int tLines = Layout(null, out tWidest);
		if (mMaxLines > 0) tLines = Mathf.Min(tLines, mMaxLines);
		mPrinted = new Vector2(tWidest, tLines == 0 ? 0f : tLines * (mFontSize + mSpacingY) - mSpacingY);
		if (mOverflow == Overflow.ResizeFreely) mWidth = Mathf.Max(2, Mathf.CeilToInt(mPrinted.x));
		if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight) mHeight = Mathf.Max(2, Mathf.CeilToInt(mPrinted.y));
	}

	// The [url=...] link under a world position, or null.
	public string GetUrlAtPosition(Vector3 _worldPos)
	{
		Vector3 p = transform.InverseTransformPoint(_worldPos);
		Vector2 o = pivotOffset;
		float tx = p.x + o.x * mWidth, ty = (1f - o.y) * mHeight - p.y;
		if (ty < 0f) return null;
		int tLine = (int)(ty / (mFontSize + mSpacingY));
		string tFound = null;
		float tWidest;
		Layout((l, x0, x1, url) => { if (l == tLine && tx >= x0 && tx < x1) { tFound = url; return true; } return l > tLine; }, out tWidest);
		return tFound;
	}
}
