// Stand-in for the NGUI UI kit: UIBasicSprite, UISprite, UITexture, UIAtlas, UISpriteData and UIFont (they hold what is set).
using System.Collections.Generic;
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
	public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
	public enum Flip { Nothing, Horizontally, Vertically, Both }

	protected float mFillAmount = 1f;
	public Type type = Type.Simple;
	public FillDirection fillDirection = FillDirection.Radial360;
	public bool invert;
	public Flip flip = Flip.Nothing;
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
	public Vector4 border;
}

public class UISpriteData
{
	public string name = "Sprite";
	public int width, height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
	public Material spriteMaterial;
	public Texture texture { get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; } }

	public UISpriteData GetSprite(string _name)
	{
		foreach (UISpriteData s in spriteList) if (s.name == _name) return s;
		return null;
	}
}

public class UIFont : MonoBehaviour { }

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;
	public UISpriteData GetAtlasSprite() { return atlas != null && spriteName != null ? atlas.GetSprite(spriteName) : null; }

	// Takes the size of the sprite in its atlas, as NGUI does for simple and filled sprites.
	public override void MakePixelPerfect()
	{
		UISpriteData s = GetAtlasSprite();
		if (s != null && (type == Type.Simple || type == Type.Filled)) SetDimensions(s.width, s.height);
	}
}

public class UITexture : UIBasicSprite
{
	Texture mTexture;
	public override Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

	public override void MakePixelPerfect()
	{
		if (mTexture != null && (type == Type.Simple || type == Type.Filled)) SetDimensions(mTexture.width, mTexture.height);
	}
}
