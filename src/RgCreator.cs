/*
 * Static factory helpers that build the framework's view objects (generic views, animations,
 * sprites, textures, containers, labels and input fields) and attach them under a parent. Most
 * methods construct the object with new, call SetParent, call Show with a resource path and name,
 * then apply alignment, position and depth, and return the object for the caller to keep. A parent
 * can be an RgContainer, whose Depth is the base the depth argument is added to. It can also be a
 * raw Transform, where the depth argument is used as-is. A few overloads delegate to another
 * Create<T>, so they share its depth and naming rules.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
    public static class RgCreator
    {
        /// <summary>
        /// Create the specified _parent, _path, _name, _x, _y, _depth and _align.
        /// </summary>
        /// <param name="_parent">Parent.</param>
        /// <param name="_path">Path.</param>
        /// <param name="_name">Name.</param>
        /// <param name="_x">The x coordinate.</param>
        /// <param name="_y">The y coordinate.</param>
        /// <param name="_depth">Depth.</param>
        /// <param name="_align">Align.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T Create<T>(RgContainer _parent, string _path, string _name, float _x, float _y, int _depth = 0, UIWidget.Pivot _align = UIWidget.Pivot.Center) where T : RgView, new()
        {
            T t = new T ();
            t.SetParent (_parent);
            t.SetScale (Vector3.one);
            t.Show (_path,_name);
            t.SetAlign (_align);
            t.SetPos(_x, _y);
            // Depth is relative to the parent: a parent at Depth 10 with _depth 2 gives the new
            // view Depth 12.
            t.Depth = _parent.Depth + _depth;
            return t;
        }

        public static RgAnimation CreateAnimation(RgContainer _parent, string _path, string _prefix, float _x, float _y, int _depth = 0, UIWidget.Pivot _align = UIWidget.Pivot.Center)
        {
            RgAnimation t = new RgAnimation ();
            t.SetParent (_parent);
            // _prefix is passed in the name slot of Show.
            t.Show (_path, _prefix);
            t.SetAlign (_align);
            t.SetPos(_x, _y);
            t.Depth = _parent.Depth + _depth;
            return t;
        }

        public static RgAnimation CreateAnimation(RgContainer _parent, string _path, float _x, float _y, int _depth = 0, UIWidget.Pivot _align = UIWidget.Pivot.Center)
        {
            RgAnimation t = new RgAnimation ();
            t.SetParent (_parent);
            t.SetScale (Vector3.one);
            // With no prefix argument, Show receives string.Empty in the name slot.
            t.Show (_path, string.Empty);
            t.SetAlign (_align);
            t.SetPos(_x, _y);
            t.Depth = _parent.Depth + _depth;
            return t;
        }



        public static RgSprite CreateSprite(RgContainer _parent, string _path, string _name, float _x = 0, float _y = 0, int depth = 0, UIWidget.Pivot _align = UIWidget.Pivot.Center, float _z = 0)
        {
            RgSprite t = new RgSprite ();
            t.SetParent (_parent);
            t.Show (_path, _name);
            t.SetAlign (_align);
            // Position defaults to the parent's origin, and _z is forwarded through the
            // three-argument SetPos.
            t.SetPos(_x, _y, _z);
            t.Depth = _parent.Depth + depth;
            return t;
        }


        public static RgSprite CreateSprite(Transform _tf, string _path, string _name, float _x, float _y, int _depth = 0, UIWidget.Pivot _align = UIWidget.Pivot.Center)
        {
            RgSprite t = new RgSprite ();
            t.SetParent (_tf);
            t.SetScale (Vector3.one);
            t.Show (_path, _name);
            t.SetAlign (_align);
            t.SetPos(_x, _y);
            // A Transform parent has no Depth to add to, so _depth is used as the absolute depth,
            // not as an offset.
            t.Depth = _depth;
            return t;
        }	

        public static RgTexture CreateTexture(RgContainer _parent, string _path, string _name, float _x = 0, float _y = 0, int _depth = 0, UIWidget.Pivot _align = UIWidget.Pivot.Center)
        {
            RgTexture t = new RgTexture ();
            t.SetParent (_parent);
            t.Show (_path,_name);
            t.SetAlign (_align);
            t.SetPos(_x, _y);
            t.Depth = _parent.Depth + _depth;
            return t;
        }

        public static RgTexture CreateTexture(RgContainer _parent, Texture2D _tex, float _x, float _y, int _depth = 0, UIWidget.Pivot _align = UIWidget.Pivot.Center)
        {
            RgTexture t = new RgTexture ();
            t.SetParent (_parent);
            // A null texture is still passed to Show, but under the name "undefined" so that no
            // member is read from null.
            t.Show (_tex, (_tex == null)?"undefined":_tex.name);
            t.SetAlign (_align);
            t.SetPos (_x, _y);
            t.Depth = _parent.Depth + _depth;
            return t;
        }

        public static T Create<T>(RgContainer _parent, string _name, float _x, float _y, int _depth = 0) where T : RgContainer, new()
        {
            T t = new T ();
            t.SetParent (_parent);
            t.SetScale (Vector3.one);
            // Containers have no alignment step, and Show gets an empty path plus the given name.
            t.Show (string.Empty, _name);
            t.SetPos(_x, _y);
            t.Depth = _parent.Depth + _depth;
            return t;
        }

        public static T Create<T>(Transform _parent, string _name, float _x = 0, float _y = 0, int _depth = 0) where T : RgContainer, new()
        {
            T t = new T ();
            t.SetParent (_parent);
            t.SetScale (Vector3.one);
            t.Show (string.Empty, _name);
            t.SetPos(_x, _y);
            t.Depth = _depth;
            return t;
        }

        public static T Create<T>(RgContainer _parent) where T : RgContainer, new()
        {
            // Shorthand for an unnamed container at (0,0) with the parent's own depth, since
            // _depth defaults to 0.
            return Create<T>(_parent, string.Empty, 0, 0);
        }

        public static T Create<T>(RgContainer _parent, int _baseDepth) where T : RgContainer, new()
        {
            T t = Create<T> (_parent, string.Empty, 0, 0);
            // This overwrites the relative depth set inside Create: with a parent at Depth 10 and
            // _baseDepth 3, the result is 3, not 13.
            t.Depth = _baseDepth;
            return t;
        }

        public static RgContainer CreateContainer(RgContainer _parent, string _name = "", float _x = 0, float _y = 0, int _depth = 0, float _z = 0)
        {
            RgContainer t = new RgContainer ();
            t.SetParent (_parent);
            t.SetScale (Vector3.one);
            t.Show (string.Empty, _name);
            t.SetPos(_x, _y, _z);
            // _name defaults to an empty string and _z to 0, so a bare call makes an unnamed
            // container at the parent's origin and depth.
            t.Depth = _parent.Depth + _depth;
            return t;
        }

        public static RgContainer CreateContainer(Transform _parent, string _name = "", float _x = 0, float _y = 0, int _depth = 0)
        {
            RgContainer t = new RgContainer ();
            t.SetParent (_parent);
            t.SetScale (Vector3.one);
            t.Show (string.Empty, _name);
            t.SetPos(_x, _y);
            t.Depth = _depth;
            return t;
        }	

        public static T CreateText<T>(RgContainer _parent, string _name, float _x, float _y, int _depth = 0, UIWidget.Pivot _align = UIWidget.Pivot.Center) where T : RgLabel, new()
        {
            // Delegates to the RgView Create<T> with the fixed font path as the resource path, so
            // this overload sets no font size, outline or color itself.
            return Create<T> (_parent, "NGUI/Font/msyhbdfont", _name, _x, _y, _depth, _align);
        }


        public static RgLabel CreateText(Transform _parent, string _name, float _x, float _y, int _depth = 0, int _fontSize = 25, UIWidget.Pivot _align = UIWidget.Pivot.Center)
        {
            RgLabel t = new RgLabel ();
            t.SetParent (_parent);
            t.Show ("NGUI/Font/msyhbdfont", _name);
            t.SetScale (Vector3.one);
            t.SetAlign (_align);
            t.SetPos(_x, _y);
            // Font size defaults to 25 when the caller gives none.
            t.FontSize = _fontSize;
            t.Depth = _depth;
            // This outline call uses the same arguments as the RgContainer-parented label builders
            // and CreateInput below.
            t.SetOutline (0x333333CCu, 1f, 1f);
            return t;
        }

        public static RgLabel CreateText222(RgContainer _parent, string _name, float _x, float _y, int _depth = 0, int _fontSize = 25, UIWidget.Pivot _align = UIWidget.Pivot.Center, float _z = 0)
        {
            RgLabel t = new RgLabel ();
            t.SetParent (_parent);
            t.Show ("NGUI/Font/msyhbdfont", _name);
            t.SetScale (Vector3.one);
            t.SetAlign (_align);
            t.SetPos(_x, _y, _z);
            t.FontSize = _fontSize;
            t.Depth = _parent.Depth + _depth;
            t.SetOutline (0x333333CCu, 1f, 1f);
            // The color is set after Show, using the same value that the later CreateText
            // overloads take as their _color default.
            t.SetColor (0xFAECBBFFu);
            return t;
        }


        public static RgLabel CreateText(RgContainer _parent, string _name, float _x, float _y = 0, int _depth = 0, int _fontSize = 25, UIWidget.Pivot _align = UIWidget.Pivot.Center, float _z = 0, uint _color = 0xFAECBBFFu)
        {
            RgLabel t = new RgLabel ();
            t.SetParent (_parent);
            t.SetAlign (_align);
            // Font size and color are handed straight to Show here instead of through FontSize and
            // SetColor afterwards.
            t.Show ("NGUI/Font/msyhbdfont", _name,_fontSize, _color);
            t.SetPos(_x, _y, _z);
            t.Depth = _parent.Depth + _depth;
            t.SetScale (Vector3.one);
            t.SetOutline (0x333333CCu, 1f, 1f);
            return t;
        }

        public static RgLabel CreateText(RgContainer _parent, string _fontPath, string _name, float _x, float _y, int _depth = 0, int _fontSize = 25, UIWidget.Pivot _align = UIWidget.Pivot.Center, float _z = 0, uint _color = 0xFAECBBFFu)
        {
            RgLabel t = new RgLabel ();
            t.SetParent (_parent);
            t.SetAlign (_align);
            // Same as the overload above, except that the caller supplies the font resource path.
            t.Show (_fontPath, _name,_fontSize, _color);
            t.SetPos(_x, _y, _z);
            t.Depth = _parent.Depth + _depth;
            t.SetScale (Vector3.one);
            t.SetOutline (0x333333CCu, 1f, 1f);
            return t;
        }



        public static RgInput CreateInput(RgContainer _parent,  string _name, float _x, float _y, int _depth = 0, float _w = 25.0f, float _h = 25.0f, UIWidget.Pivot _align = UIWidget.Pivot.Center, UIInput.KeyboardType _keyboardType = UIInput.KeyboardType.Default)
        {
            RgInput t = new RgInput ();
            t.SetParent (_parent);
            t.Show ("NGUI/Font/msyhbdfont", _name);
            t.SetScale (Vector3.one);
            t.SetAlign (_align);
            // InitInput is called ahead of the mUIInput access on the next line, and that order is
            // kept.
            t.InitInput ();
            t.mUIInput.keyboardType = _keyboardType;
            t.SetPos(_x, _y);
            // Font size is the smaller of _w and _h, truncated to int: _w 200 and _h 30.5 give 30,
            // and both defaults give 25.
            t.FontSize = (int)Mathf.Min (_w, _h);
            t.Depth = _parent.Depth + _depth;
            t.SetOutline (0x333333CCu, 1f, 1f);
            return t;
        } 

    }
}
