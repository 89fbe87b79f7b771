/*
 * Static helpers for an NGUI-based interface: they build clipped panels with optional scroll
 * views, full-screen cover sprites, modal dialogs, tween-chain animations, a countdown label and a
 * rolling number label. Each dialog builder creates one container, fills it with a backdrop, a
 * background sprite, text and buttons, and hooks click handlers that destroy that container and
 * then run or skip the caller's callbacks. Each animation starts one tween and adds a one-shot
 * onFinished handler that starts the next, so a sequence runs step by step without any coroutine.
 * The countdown and number scroll tick through RegisterTimedUpdate and unregister themselves once
 * they reach their end. The only state shared between calls is three static containers used by
 * NumScroll, one per item kind, so a new scroll of a kind replaces the one already running for
 * that kind.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
namespace com.rg.VeldeTor
{
	public class UtilUI
	{
		public const string Anchor_Base = Cf.ATLAS_BASE;

		/// <summary>
		/// Holds the container whose timed update drives the gold number scroll; NumScroll destroys
		/// and recreates it on every gold call, and the gem and honor fields below work the same
		/// way for their kinds.
		/// </summary>
		private static RgContainer mGoldNumScrollCont;

		private static RgContainer mGemNumScrollCont;

		private static RgContainer mHonorNumScrollCont;

		/// <summary>
		/// Builds a soft-clipped UIPanel on a new "tPanelCont" child of _parent, placed at
		/// _panelTfPos with identity rotation, and returns a further "tSubCont" child of it.
		/// Widgets added to the returned container are clipped to _region. A depth of -1 asks NGUI
		/// for the next unused depth; any other value is used as given. _offset becomes the panel's
		/// clip offset.
		/// </summary>
		public static RgContainer CreateMask(RgContainer _parent, Vector3 _panelTfPos, Vector4 _region, int _defaultDepth = -1, int _sortOrder = 0, bool _static = false, Vector2 _offset = default(Vector2))
		{
			RgContainer panelCont = RgCreator.CreateContainer(_parent, "tPanelCont", 0f, 0f, 0, 0f);
			panelCont.SetPos(_panelTfPos, false);
			panelCont.SetRot(Quaternion.identity, false);
			UIPanel panel = panelCont.SetPanel(false);
			panel.clipping = UIDrawCall.Clipping.SoftClip;
			// -1 is the sentinel for automatic depth, so an explicit depth of -1 cannot be
			// requested.
			if (_defaultDepth == -1)
			{
				panel.depth = UIPanel.nextUnusedDepth;
			}
			else
			{
				panel.depth = _defaultDepth;
			}
			// NGUI reads baseClipRegion as centre x, centre y, width and height. Clip softness is
			// set to zero, so edges cut hard despite SoftClip mode.
			panel.baseClipRegion = _region;
			panel.clipSoftness = new Vector2(0f, 0f);
			panel.sortingOrder = _sortOrder;
			panel.widgetsAreStatic = false;
			panel.clipOffset = _offset;
			// The returned content container is the panel's only child made here; the overload
			// below reaches the panel again through result.parent.
			RgContainer result = RgCreator.CreateContainer(panelCont, "tSubCont", 0f, 0f, 0, 0f);
			return result;
		}

		/// <summary>
		/// Convenience overload: sort order 0, clip offset (0, offsetY), and an optional
		/// UIScrollView added to the panel object.
		/// </summary>
		public static RgContainer CreateMask(RgContainer _parent, Vector3 _panelTfPos, Vector4 _region, int depth, float offsetY, bool useScroll)
		{
			RgContainer result = CreateMask(_parent, _panelTfPos, _region, depth, 0, false, new Vector2(0f, offsetY));
			if (useScroll)
			{
				// result.parent is the "tPanelCont" created inside CreateMask; the scroll view
				// must sit on the object that carries the UIPanel.
				result.parent.tf.gameObject.AddComponent<UIScrollView>();
			}
			return result;
		}

		/// <summary>
		/// Same panel setup as CreateMask, with no clip offset, plus a UIScrollView that is always
		/// added and given _movement. The Optional/DefaultParameterValue attributes act as default
		/// values: depth -1 (automatic), sort order 0, vertical movement.
		/// </summary>
		public static RgContainer CreateDragMaskTwo(RgContainer _parent, Vector3 _panelTfPos, Vector4 _region, [Optional, DefaultParameterValue(-1)] int _defaultDepth, [Optional, DefaultParameterValue(0)] int _sortOrder, [Optional, DefaultParameterValue(UIScrollView.Movement.Vertical)] UIScrollView.Movement _movement)
		{
			RgContainer panelCont = RgCreator.CreateContainer(_parent, "tPanelCont", 0f, 0f, 0, 0f);
			panelCont.SetPos(_panelTfPos, false);
			panelCont.SetRot(Quaternion.identity, false);
			UIPanel panel = panelCont.SetPanel(false);
			panel.clipping = UIDrawCall.Clipping.SoftClip;
			if (_defaultDepth == -1)
			{
				panel.depth = UIPanel.nextUnusedDepth;
			}
			else
			{
				panel.depth = _defaultDepth;
			}
			panel.baseClipRegion = _region;
			panel.clipSoftness = new Vector2(0f, 0f);
			panel.sortingOrder = _sortOrder;
			panel.widgetsAreStatic = false;
			// The scroll view goes on the panel container, not on the returned content container,
			// so dragging moves the content inside the clip region.
			UIScrollView scrollView = panelCont.tf.gameObject.AddComponent<UIScrollView>();
			if (scrollView != null)
			{
				scrollView.movement = _movement;
			}
			RgContainer result = RgCreator.CreateContainer(panelCont, "tSubCont", 0f, 0f, 0, 0f);
			return result;
		}

		/// <summary>
		/// Like CreateDragMaskTwo, but it leaves widgetsAreStatic at the panel's setting and keeps
		/// the scroll view's default movement.
		/// </summary>
		public static RgContainer CreateDragMask(RgContainer _parent, Vector3 _pos, Vector4 _region, int _defDepth = -1, int _sortOrder = 0)
		{
			RgContainer panelCont = RgCreator.CreateContainer(_parent, "tPanelCont", 0f, 0f, 0, 0f);
			panelCont.SetPos(_pos, false);
			panelCont.SetRot(Quaternion.identity, false);
			UIPanel panel = panelCont.SetPanel(false);
			panel.clipping = UIDrawCall.Clipping.SoftClip;
			if (_defDepth == -1)
			{
				panel.depth = UIPanel.nextUnusedDepth;
			}
			else
			{
				panel.depth = _defDepth;
			}
			panel.baseClipRegion = _region;
			panel.clipSoftness = new Vector2(0f, 0f);
			panel.sortingOrder = _sortOrder;
			panelCont.tf.gameObject.AddComponent<UIScrollView>();
			RgContainer result = RgCreator.CreateContainer(panelCont, "tSubCont", 0f, 0f, 0, 0f);
			return result;
		}

		/// <summary>
		/// Creates a sliced, tinted "bg_white" sprite centred in _parent, used as a backdrop behind
		/// dialogs. _color is passed straight to SetColor as a packed uint.
		/// </summary>
		public static RgSprite CreateCoverLayer(RgContainer _parent, uint _color = 255u)
		{
			RgSprite cover = RgCreator.CreateSprite(_parent, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 0, UIWidget.Pivot.Center, 0f);
			cover.SetStyle(UIBasicSprite.Type.Sliced);
			// Adding 300 to each screen dimension leaves a margin, so the backdrop still covers
			// the screen if the parent is a little off-centre.
			cover.SetWH(Cf.screenToAppWidth + 300f, Cf.screenToAppHeight + 300f);
			cover.SetColor(_color);
			// The return value is discarded; the call is made for its effect on the sprite's
			// collider, which lets the backdrop receive clicks, as CreateInfo relies on.
			cover.GetCollider();
			return cover;
		}

		/// <summary>
		/// Same backdrop as CreateCoverLayer, but taken from the BasePre atlas; CreateConfirm uses
		/// this one together with BasePre button sprites.
		/// </summary>
		public static RgSprite CreateCoverLayerForPre(RgContainer _parent, uint _color = 255u)
		{
			RgSprite cover = RgCreator.CreateSprite(_parent, "internalNGUI/Atlas/BasePre/BasePre", "bg_white", 0f, 0f, 0, UIWidget.Pivot.Center, 0f);
			cover.SetStyle(UIBasicSprite.Type.Sliced);
			cover.SetWH(Cf.screenToAppWidth + 300f, Cf.screenToAppHeight + 300f);
			cover.SetColor(_color);
			cover.GetCollider();
			return cover;
		}

		private static RgTexture mSrcColorCoverLayer = null;

		/// <summary>
		/// Creates the home background texture as a backdrop, scaled uniformly to just exceed the
		/// app screen width.
		/// </summary>
		public static RgTexture CreateColorCoverLayer(RgContainer _parent, float _alpha = 1f)
		{
			RgTexture cover = RgCreator.CreateTexture(_parent, "externalNGUI/Textures/Bg/Bg_Home", "Bg_Home", 0f, 0f, 0, UIWidget.Pivot.Center);
			// Uniform scale keeps the aspect ratio: for a 1000-wide texture and a 1290 screen
			// width, scale = 1300 / 1000 = 1.3, and height is multiplied by the same 1.3.
			float scale = (Cf.screenToAppWidth + 10f) / cover.Width;
			cover.SetWH(cover.Width * scale, cover.Height * scale);
			cover.SetAlpha(_alpha);
			cover.GetCollider();
			return cover;
		}

		/// <summary>
		/// Creates the arena background texture at its own size, with the given alpha and a
		/// collider like the other backdrops.
		/// </summary>
		public static RgTexture CreateCoverLayerBg(RgContainer _parent, float _alpha = 1f)
		{
			RgTexture cover = RgCreator.CreateTexture(_parent, "externalNGUI/Textures/Bg/Bg_Arena01", "Bg_Arena01", 0f, 0f, 0, UIWidget.Pivot.Center);
			cover.SetAlpha(_alpha);
			cover.GetCollider();
			return cover;
		}

		/// <summary>
		/// Plays a one-off wobble about Z: +tRot/2, then -tRot, then +tRot/2, each step starting
		/// from the previous one's onFinished. The steps sum to zero, and a final step removes
		/// whatever angle remains. The amplitude is 3 to 6 degrees with a random sign; the last two
		/// swings last _minTime to _maxTime, and the first always lasts 0.1s.
		/// </summary>
		public static void SetShakeEffect(GameObject _targGo, float _minTime = 0.03f, float _maxTime = 0.1f)
		{
			float tRot = UnityEngine.Random.Range(3f, 6f);
			// The int overload of Random.Range excludes its maximum, so this draws 1..100 and ">
			// 50" flips the sign exactly half the time.
			if (UnityEngine.Random.Range(1, 101) > 50)
			{
				tRot *= -1f;
			}
			float tTime = UnityEngine.Random.Range(_minTime, _maxTime);
			// Every handler is added with oneShot true, so each fires once and the chain cannot
			// loop.
			RgTweenRotation _tweenRot = RgTweenRotation.Begin(_targGo, 0.1f, new Vector3(0f, 0f, tRot / 2f), false);
			_tweenRot.style = UITweener.Style.Once;
			EventDelegate.Add(_tweenRot.onFinished, delegate
			{
				_tweenRot = RgTweenRotation.Begin(_targGo, tTime, new Vector3(0f, 0f, -tRot), false);
				EventDelegate.Add(_tweenRot.onFinished, delegate
				{
					_tweenRot = RgTweenRotation.Begin(_targGo, tTime, new Vector3(0f, 0f, tRot / 2f), false);
					EventDelegate.Add(_tweenRot.onFinished, delegate
					{
						// Converts the remaining euler Z into a signed correction back to zero:
						// 357 becomes +3 and 2 becomes -2, so the last tween rotates by that
						// amount.
						float angleZ = _targGo.transform.rotation.eulerAngles.z;
						if (angleZ > 180f)
						{
							angleZ = 360f - angleZ;
						}
						else
						{
							angleZ *= -1f;
						}
						// When no measurable angle remains, no correction tween is started and the
						// tween component is destroyed at once.
						if (!Mathf.Approximately(angleZ, 0f))
						{
							_tweenRot = RgTweenRotation.Begin(_targGo, tTime, new Vector3(0f, 0f, angleZ), false);
							EventDelegate.Add(_tweenRot.onFinished, delegate
							{
								UnityEngine.Object.Destroy(_tweenRot);
							}, true);
						}
						else
						{
							UnityEngine.Object.Destroy(_tweenRot);
						}
					}, true);
				}, true);
			}, true);
		}

		/// <summary>
		/// Pops a view to `scale` over timeStart with EaseIn, then a one-shot handler tweens it to
		/// scaleEnd over timeEnd. With the defaults it goes 1.4 in 0.1s, then 1.0 in 0.2s.
		/// </summary>
		public static void ScalePingPangOnce(RgView sprite, float scale = 1.4f, float timeStart = 0.1f, float timeEnd = 0.2f, float scaleEnd = 1f)
		{
			TweenScale scaleTween = sprite.SetTweenTowardScale(scale, timeStart, UITweener.Style.Once);
			RgView.SetTweenMethod(scaleTween, UITweener.Method.EaseIn);
			EventDelegate.Add(scaleTween.onFinished, delegate
			{
				TweenScale backTween = sprite.SetTweenTowardScale(scaleEnd, timeEnd, UITweener.Style.Once);
				RgView.SetTweenMethod(backTween, UITweener.Method.EaseIn);
			}, true);
		}

		/// <summary>
		/// Plays a "hit" jolt: a position chain and a rotation chain start together and share the
		/// same random step time tTime, so both run in step. Position goes to src + offset, then
		/// src - offset/2, then back to the stored tSrcPos over half the time.
		/// </summary>
		public static void SetPound(GameObject _targetGo)
		{
			float tOffsetX = (float)UnityEngine.Random.Range(-4, -9);
			float tOffsetY = (float)UnityEngine.Random.Range(-4, -9);
			float tOffsetRZ = (float)UnityEngine.Random.Range(2, 4);
			float tTime = UnityEngine.Random.Range(0.03f, 0.08f);
			Vector3 tSrcPos = _targetGo.transform.localPosition;
			Vector3 tTo = tSrcPos + new Vector3(tOffsetX, tOffsetY, 0f);
			// The final position step targets tSrcPos itself rather than an offset, so rounding in
			// the earlier steps cannot leave the object displaced.
			TweenPosition _posTween = TweenPosition.Begin(_targetGo, tTime, tTo);
			EventDelegate.Add(_posTween.onFinished, delegate
			{
				tTo = tSrcPos + new Vector3(-tOffsetX / 2f, -tOffsetY / 2f, 0f);
				_posTween = TweenPosition.Begin(_targetGo, tTime, tTo);
				EventDelegate.Add(_posTween.onFinished, delegate
				{
					_posTween = TweenPosition.Begin(_targetGo, tTime / 2f, tSrcPos);
				}, true);
			}, true);
			// Rotation steps are +RZ, -1.5·RZ and +0.5·RZ, which sum to zero; with RZ = 2 (the int
			// range gives 2 or 3) that is +2, -3, +1.
			RgTweenRotation _tweenRot = RgTweenRotation.Begin(_targetGo, tTime, new Vector3(0f, 0f, tOffsetRZ), false);
			EventDelegate.Add(_tweenRot.onFinished, delegate
			{
				_tweenRot = RgTweenRotation.Begin(_targetGo, tTime, new Vector3(0f, 0f, -tOffsetRZ * 3f / 2f), false);
				EventDelegate.Add(_tweenRot.onFinished, delegate
				{
					_tweenRot = RgTweenRotation.Begin(_targetGo, tTime / 2f, new Vector3(0f, 0f, tOffsetRZ / 2f), false);
				}, true);
			}, true);
		}

		/// <summary>
		/// Draws a numeric badge (a flag sprite with a count label) in a new container, but only
		/// when _tip is above zero. Type 1 and type 2 use fixed corner positions mirrored by
		/// _rignt; any other type uses _x and _y as given.
		/// </summary>
		public static void CornerInfo(RgContainer _parent, int _tip, bool _rignt = true, int _type = 1, float _x = 0f, float _y = 0f, int _depth = 0)
		{
			int count = _tip;
			if (count > 0)
			{
				float posX = _x;
				float posY = _y;
				// Type 1 places the badge at (±30, 45) and type 2 at (±30, 22); a false _rignt
				// moves it to the negative x side.
				if (_type == 1)
				{
					posX = 30f;
					posY = 45f;
					if (!_rignt)
					{
						posX = -30f;
					}
				}
				else if (_type == 2)
				{
					posX = 30f;
					posY = 22f;
					if (!_rignt)
					{
						posX = -30f;
					}
				}
				RgContainer cont = RgCreator.CreateContainer(_parent, "tCont", posX, posY, _depth, 0f);
				RgSprite flag = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "flag_7", 0f, 0f, 10, UIWidget.Pivot.Center, 0f);
				flag.SetStyle(UIBasicSprite.Type.Sliced);
				if (!_rignt)
				{
					flag.tf.localEulerAngles = new Vector3(0f, 180f, 0f);
				}
				// Three-digit counts get a wider 60×54 flag so the text fits; smaller counts keep
				// the sprite's own size.
				if (count >= 100)
				{
					flag.SetWH(60f, 54f);
				}
				// The count label sits at depth 11, one above the flag at depth 10, so it draws on
				// top.
				RgCreator.CreateText(cont, "NGUI/Font/num", string.Empty + count, 0f, 0f, 11, 20, UIWidget.Pivot.Center, 0f, 4209818623u);
			}
		}

		/// <summary>
		/// Builds a one-button message dialog in its own panel at depth and sortingOrder 10, with a
		/// pop-in scale effect. Clicking the backdrop closes it silently. Clicking confirm closes
		/// it and then runs _confirmCallback. The container is returned so the caller can also
		/// destroy it.
		/// </summary>
		public static RgContainer CreateInfo(RgContainer _parent, string _str, float _x = 0f, float _y = 0f, MDele.MCallback _confirmCallback = null)
		{
			RgContainer mInfoCont = RgCreator.CreateContainer(_parent, "mInfoPanelCont", _x, _y, 0, 0f);
			UtilUI.WinScaleEffect2(mInfoCont, mInfoCont, null);
			// SetPanel is called twice; both calls are expected to return the same panel on the
			// container, one setting depth and the other sortingOrder.
			mInfoCont.SetPanel(false).depth = 10;
			mInfoCont.SetPanel(false).sortingOrder = 10;
			RgSprite cover = UtilUI.CreateCoverLayer(mInfoCont, 101u);
			// This handler closes the dialog without calling _confirmCallback, so dismissing it
			// this way counts as no confirmation.
			cover.GetEventLis(false, false, null).onClick += delegate(GameObject _obj)
			{
				mInfoCont = UtilG.Destory<RgContainer>(mInfoCont);
			};
			RgSprite panelBg = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 0, UIWidget.Pivot.Center, 0f);
			panelBg.SetStyle(UIBasicSprite.Type.Sliced);
			panelBg.SetWH(666f, 300f);
			RgLabel label = RgCreator.CreateText(mInfoCont, _str, 0f, 25f, 1, 30, UIWidget.Pivot.Center, 0f, 4209818623u);
			label.SetMaxWidth(550);
			label.SetOutline(858993663u, 1f, 1f);
			// Button layers: "bg_3" base at depth 1, the "btn_3" pressed overlay at 2, and the
			// "queren" text sprite at 3, so the text stays visible over the pressed overlay.
			RgSprite confirmBtn = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, -90f, 1, UIWidget.Pivot.Center, 0f);
			RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Text/Text", "queren", 0f, -90f, 3, UIWidget.Pivot.Center, 0f);
			RgSprite tPress = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "btn_3", 0f, -90f, 2, UIWidget.Pivot.Center, 0f);
			// The pressed overlay starts hidden; the onPress handler below shows it only while the
			// button is held down.
			tPress.active = false;
			UIEventListener confirmLis = confirmBtn.GetEventLis(false, true, null);
			confirmLis.parameter = mInfoCont;
			// Delegate.Combine appends to any handlers already on the listener instead of
			// replacing them.
			confirmLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(confirmLis.onClick, new UIEventListener.VoidDelegate(delegate(GameObject _obj)
			{
				// The dialog container is read back from the listener's parameter set just above,
				// and it is destroyed before the callback runs.
				RgContainer infoCont = (RgContainer)RgView.GetListener(_obj).parameter;
				infoCont = UtilG.Destory<RgContainer>(infoCont);
				if (_confirmCallback != null)
				{
					_confirmCallback();
				}
			}));
			// _press is true on press-down and false on release, so the overlay mirrors the
			// button's held state.
			confirmLis.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(confirmLis.onPress, new UIEventListener.BoolDelegate(delegate(GameObject _obj, bool _press)
			{
				if (_press)
				{
					tPress.active = true;
				}
				else
				{
					tPress.active = false;
				}
			}));
			return mInfoCont;
		}

		/// <summary>
		/// Builds a dialog with two buttons: confirm at x=150, which runs _close and then destroys
		/// the dialog, and a "chashou" button at x=-150, which runs _goMail and then destroys it.
		/// Unlike CreateInfo, its backdrop has no click handler, so only the buttons close it. _map
		/// == 1 lets the level-select window add content first and puts the label lower and
		/// smaller.
		/// </summary>
		public static RgContainer CreateLookMail(RgContainer _parent, string _str, float _x = 0f, float _y = 0f, MDele.MCallback _goMail = null, MDele.MCallback _close = null, int _map = 0, int _style = 0)
		{
			RgContainer mInfoCont = RgCreator.CreateContainer(_parent, "mInfoPanelCont", _x, _y, 0, 0f);
			UMain main = UI.instance.uMain;
			// FinishAward is skipped when the level-select window is absent, but the lowered label
			// is still created.
			if (_map == 1)
			{
				if (main.uWinSelectLevels != null)
				{
					main.uWinSelectLevels.FinishAward(mInfoCont, _style);
				}
				RgLabel label = RgCreator.CreateText(mInfoCont, _str, 0f, -26f, 1, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
				label.SetMaxWidth(550);
				label.SetOutline(858993663u, 1f, 1f);
			}
			else
			{
				RgLabel label = RgCreator.CreateText(mInfoCont, _str, 0f, 25f, 1, 30, UIWidget.Pivot.Center, 0f, 4209818623u);
				label.SetMaxWidth(550);
				label.SetOutline(858993663u, 1f, 1f);
			}
			UtilUI.WinScaleEffect2(mInfoCont, mInfoCont, null);
			mInfoCont.SetPanel(false).depth = 10;
			mInfoCont.SetPanel(false).sortingOrder = 10;
			// The backdrop is added after the label, so the label's own depth of 1 keeps it above
			// the backdrop's depth of 0.
			UtilUI.CreateCoverLayer(mInfoCont, 101u);
			RgSprite panelBg = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 0, UIWidget.Pivot.Center, 0f);
			panelBg.SetStyle(UIBasicSprite.Type.Sliced);
			panelBg.SetWH(666f, 300f);
			RgSprite confirmBtn = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 150f, -90f, 1, UIWidget.Pivot.Center, 0f);
			RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Text/Text", "queren", 150f, -90f, 3, UIWidget.Pivot.Center, 0f);
			RgSprite tPress = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "btn_3", 150f, -90f, 2, UIWidget.Pivot.Center, 0f);
			tPress.active = false;
			UIEventListener confirmLis = confirmBtn.GetEventLis(false, true, null);
			confirmLis.parameter = mInfoCont;
			// _close runs before the destroy, so the callback can still read the dialog's
			// contents.
			confirmLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(confirmLis.onClick, new UIEventListener.VoidDelegate(delegate(GameObject _obj)
			{
				if (_close != null)
				{
					_close();
				}
				RgContainer infoCont = (RgContainer)RgView.GetListener(_obj).parameter;
				infoCont = UtilG.Destory<RgContainer>(infoCont);
				mInfoCont = UtilG.Destory<RgContainer>(mInfoCont);
			}));
			confirmLis.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(confirmLis.onPress, new UIEventListener.BoolDelegate(delegate(GameObject _obj, bool _press)
			{
				if (_press)
				{
					tPress.active = true;
				}
				else
				{
					tPress.active = false;
				}
			}));
			// The second button mirrors the confirm button's layering at x=-150.
			RgSprite mailBtn = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", -150f, -90f, 1, UIWidget.Pivot.Center, 0f);
			RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Text/Text", "chashou", -150f, -90f, 3, UIWidget.Pivot.Center, 0f);
			RgSprite tPress2 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "btn_3", -150f, -90f, 2, UIWidget.Pivot.Center, 0f);
			tPress2.active = false;
			UIEventListener mailLis = mailBtn.GetEventLis(false, true, null);
			mailLis.parameter = mInfoCont;
			// _goMail also runs before the dialog is destroyed.
			mailLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(mailLis.onClick, new UIEventListener.VoidDelegate(delegate(GameObject _obj)
			{
				if (_goMail != null)
				{
					_goMail();
				}
				RgContainer infoCont = (RgContainer)RgView.GetListener(_obj).parameter;
				infoCont = UtilG.Destory<RgContainer>(infoCont);
			}));
			mailLis.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(mailLis.onPress, new UIEventListener.BoolDelegate(delegate(GameObject _obj, bool _press)
			{
				if (_press)
				{
					tPress2.active = true;
				}
				else
				{
					tPress2.active = false;
				}
			}));
			return mInfoCont;
		}

		/// <summary>
		/// Variant that shows a row of reward icons taken from _parmas, with one confirm button
		/// that runs _close and then destroys the dialog. A null list switches to a compact layout:
		/// panel height 246, label at y=35, button at (-65, -65).
		/// </summary>
		public static RgContainer CreateLookMail(RgContainer _parent, List<object> _parmas, float _x = 0f, float _y = 0f, MDele.MCallback _goMail = null, MDele.MCallback _close = null)
		{
			RgContainer mInfoCont = RgCreator.CreateContainer(_parent, "mInfoPanelCont", _x, _y, 0, 0f);
			float panelHeight = 300f;
			float labelY = -26f;
			float btnX = 150f;
			float btnY = -90f;
			if (_parmas != null)
			{
				float iconY = 50f;
				// Centres the row, with icons 100 apart: for 3 entries x starts at -100 and goes
				// -100, 0, 100.
				float iconX = (float)((_parmas.Count - 1) * -50);
				for (int i = 0; i < _parmas.Count; i++)
				{
					object param = _parmas[i];
					// Entries are told apart by full type name. Entries of any other type draw
					// nothing but still advance iconX, so they leave a gap in the row.
					if (param.GetType().FullName.Equals("com.rg.VeldeTor.RDItem"))
					{
						RDItem item = (RDItem)param;
						RgContainer itemIcon = UtilIcon.GetItemIcon(mInfoCont, item, iconX, iconY, 1, true, 1f, true);
						RgLabel countLabel = RgCreator.CreateText(itemIcon, "x" + item.count, 34.6f, -28.4f, 5, 20, UIWidget.Pivot.Right, 0f, 4209818623u);
						countLabel.SetMaxWidthAndHeight(70, 20);
					}
					else if (param.GetType().FullName.Equals("com.rg.VeldeTor.RDUnit"))
					{
						RDUnit unit = (RDUnit)param;
						UtilIcon.GetUnitIconImage(unit, mInfoCont, iconX, iconY, 1, 1f, 0, null, null, true);
					}
					else if (param.GetType().FullName.Equals("com.rg.VeldeTor.RDRune"))
					{
						RDRune rune = (RDRune)param;
						UtilIcon.GetRuneItem2(mInfoCont, rune, iconX, iconY, 1, null, null, true, 0, null, false);
					}
					// The step comes after the type checks, so every entry takes one slot whatever
					// its type.
					iconX += 100f;
				}
			}
			else
			{
				panelHeight = 246f;
				labelY = 35f;
				btnX = -65f;
				btnY = -65f;
			}
			// With a list the label sits at y=-26, below the icon row at y=50; without one it
			// moves up to y=35.
			RgLabel tipLabel = RgCreator.CreateText(mInfoCont, Lang.inst().Get(2, 237, new object[0]), 0f, labelY, 1, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
			tipLabel.SetMaxWidth(550);
			tipLabel.SetOutline(858993663u, 1f, 1f);
			UtilUI.WinScaleEffect2(mInfoCont, mInfoCont, null);
			mInfoCont.SetPanel(false).depth = 10;
			mInfoCont.SetPanel(false).sortingOrder = 10;
			UtilUI.CreateCoverLayer(mInfoCont, 101u);
			RgSprite panelBg = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 0, UIWidget.Pivot.Center, 0f);
			panelBg.SetStyle(UIBasicSprite.Type.Sliced);
			panelBg.SetWH(666f, panelHeight);
			RgSprite confirmBtn = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", btnX, btnY, 1, UIWidget.Pivot.Center, 0f);
			RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Text/Text", "queren", btnX, btnY, 3, UIWidget.Pivot.Center, 0f);
			RgSprite tPress = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "btn_3", btnX, btnY, 2, UIWidget.Pivot.Center, 0f);
			tPress.active = false;
			UIEventListener confirmLis = confirmBtn.GetEventLis(false, true, null);
			confirmLis.parameter = mInfoCont;
			// Only the confirm button exists here; the backdrop, as in the other mail dialog, has
			// no click handler.
			confirmLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(confirmLis.onClick, new UIEventListener.VoidDelegate(delegate(GameObject _obj)
			{
				if (_close != null)
				{
					_close();
				}
				mInfoCont = UtilG.Destory<RgContainer>(mInfoCont);
			}));
			confirmLis.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(confirmLis.onPress, new UIEventListener.BoolDelegate(delegate(GameObject _obj, bool _press)
			{
				if (_press)
				{
					tPress.active = true;
				}
				else
				{
					tPress.active = false;
				}
			}));
			return mInfoCont;
		}

		/// <summary>
		/// Like the list overload of CreateLookMail, but with caller text and different buttons.
		/// With items, one centred "chashou" button runs callback, refreshes the main mail window
		/// and closes. Without items, one centred confirm button runs callback2 and closes.
		/// </summary>
		public static RgContainer CreateLookMailTwo(RgContainer _parent, List<object> _parmas, string tip, float _x = 0f, float _y = 0f, MDele.MCallback callback = null, MDele.MCallback callback2 = null)
		{
			RgContainer mInfoCont = RgCreator.CreateContainer(_parent, "mInfoPanelCont", _x, _y, 0, 0f);
			UMain tMain = UI.instance.uMain;
			float panelHeight = 300f;
			float labelY = -26f;
			float btnX = 150f;
			float btnY = -90f;
			if (_parmas != null)
			{
				float iconY = 50f;
				float iconX = (float)((_parmas.Count - 1) * -50);
				for (int i = 0; i < _parmas.Count; i++)
				{
					object param = _parmas[i];
					if (param.GetType().FullName.Equals("com.rg.VeldeTor.RDItem"))
					{
						RDItem item = (RDItem)param;
						RgContainer itemIcon = UtilIcon.GetItemIcon(mInfoCont, item, iconX, iconY, 1, true, 1f, true);
						RgLabel countLabel = RgCreator.CreateText(itemIcon, "x" + item.count, 34.6f, -28.4f, 5, 20, UIWidget.Pivot.Right, 0f, 4209818623u);
						countLabel.SetMaxWidthAndHeight(70, 20);
					}
					else if (param.GetType().FullName.Equals("com.rg.VeldeTor.RDUnit"))
					{
						RDUnit unit = (RDUnit)param;
						UtilIcon.GetUnitIconImage(unit, mInfoCont, iconX, iconY, 1, 1f, 0, null, null, true);
					}
					else if (param.GetType().FullName.Equals("com.rg.VeldeTor.RDRune"))
					{
						RDRune rune = (RDRune)param;
						UtilIcon.GetRuneItem2(mInfoCont, rune, iconX, iconY, 1, null, null, true, 0, null, false);
					}
					iconX += 100f;
				}
			}
			else
			{
				panelHeight = 246f;
				labelY = 35f;
				btnX = 108f;
				btnY = -65f;
			}
			// An empty tip falls back to the same localized text the other overload always shows.
			string tipText = (tip == string.Empty) ? Lang.inst().Get(2, 237, new object[0]) : tip;
			RgLabel tipLabel = RgCreator.CreateText(mInfoCont, tipText, 0f, labelY, 1, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
			tipLabel.SetMaxWidth(550);
			tipLabel.SetOutline(858993663u, 1f, 1f);
			UtilUI.WinScaleEffect2(mInfoCont, mInfoCont, null);
			mInfoCont.SetPanel(false).depth = 10;
			mInfoCont.SetPanel(false).sortingOrder = 10;
			UtilUI.CreateCoverLayer(mInfoCont, 101u);
			RgSprite panelBg = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 0, UIWidget.Pivot.Center, 0f);
			panelBg.SetStyle(UIBasicSprite.Type.Sliced);
			panelBg.SetWH(666f, panelHeight);
			// The button is chosen by whether _parmas was given, not by whether any icon was
			// actually drawn.
			if (_parmas != null)
			{
				RgSprite takeBtn = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, btnY, 1, UIWidget.Pivot.Center, 0f);
				RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Text/Text", "chashou", 0f, btnY, 3, UIWidget.Pivot.Center, 0f);
				RgSprite tPress2 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "btn_3", 0f, btnY, 2, UIWidget.Pivot.Center, 0f);
				tPress2.active = false;
				UIEventListener takeLis = takeBtn.GetEventLis(false, true, null);
				takeLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(takeLis.onClick, new UIEventListener.VoidDelegate(delegate(GameObject _obj)
				{
					if (callback != null)
					{
						callback();
					}
					// The mail window refresh runs after callback, so it sees whatever the
					// callback changed, and before the dialog is destroyed.
					tMain.UpdateWinMail();
					mInfoCont = UtilG.Destory<RgContainer>(mInfoCont);
				}));
				takeLis.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(takeLis.onPress, new UIEventListener.BoolDelegate(delegate(GameObject _obj, bool _press)
				{
					if (_press)
					{
						tPress2.active = true;
					}
					else
					{
						tPress2.active = false;
					}
				}));
			}
			else
			{
				RgSprite confirmBtn = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, btnY, 1, UIWidget.Pivot.Center, 0f);
				RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Text/Text", "queren", 0f, btnY, 3, UIWidget.Pivot.Center, 0f);
				RgSprite tPress = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "btn_3", 0f, btnY, 2, UIWidget.Pivot.Center, 0f);
				tPress.active = false;
				UIEventListener confirmLis = confirmBtn.GetEventLis(false, true, null);
				confirmLis.parameter = mInfoCont;
				confirmLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(confirmLis.onClick, new UIEventListener.VoidDelegate(delegate(GameObject _obj)
				{
					if (callback2 != null)
					{
						callback2();
					}
					mInfoCont = UtilG.Destory<RgContainer>(mInfoCont);
				}));
				confirmLis.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(confirmLis.onPress, new UIEventListener.BoolDelegate(delegate(GameObject _obj, bool _press)
				{
					if (_press)
					{
						tPress.active = true;
					}
					else
					{
						tPress.active = false;
					}
				}));
			}
			return mInfoCont;
		}

		/// <summary>
		/// Builds a two-button confirm and cancel dialog using only BasePre atlas sprites. Its
		/// panel depth and sortingOrder of 30 place it above the depth-10 dialogs above.
		/// </summary>
		public static RgContainer CreateConfirm(RgContainer _parent, string _str, MDele.MCallback _confirmCallback, MDele.MCallback _cancelCallback)
		{
			// The fifth argument is -2000 here, where the other dialogs pass 0; CreateConfirm,
			// SetWinNewEffect4 and SetWinNewEffect5 use this value.
			RgContainer mInfoCont = RgCreator.CreateContainer(_parent, "mInfoPanelCont", 0f, 0f, 0, -2000f);
			UtilUI.WinScaleEffect2(mInfoCont, mInfoCont, null);
			mInfoCont.SetPanel(false).depth = 30;
			mInfoCont.SetPanel(false).sortingOrder = 30;
			// The backdrop has no click handler, so the user must choose one of the two buttons.
			UtilUI.CreateCoverLayerForPre(mInfoCont, 80u);
			RgSprite panelBg = RgCreator.CreateSprite(mInfoCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_7", 0f, 0f, 0, UIWidget.Pivot.Center, 0f);
			panelBg.SetStyle(UIBasicSprite.Type.Sliced);
			panelBg.SetWH(666f, 300f);
			RgLabel label = RgCreator.CreateText(mInfoCont, _str, 0f, 25f, 1, 30, UIWidget.Pivot.Center, 0f, 4209818623u);
			label.SetMaxWidth(550);
			label.SetOutline(858993663u, 1f, 1f);
			RgSprite confirmBtn = RgCreator.CreateSprite(mInfoCont, "internalNGUI/Atlas/BasePre/BasePre", "bg_3", -100f, -90f, 1, UIWidget.Pivot.Center, 0f);
			RgCreator.CreateSprite(mInfoCont, "internalNGUI/Atlas/BasePre/BasePre", "queren", -100f, -90f, 3, UIWidget.Pivot.Center, 0f);
			RgSprite tConfirmPressed = RgCreator.CreateSprite(mInfoCont, "internalNGUI/Atlas/BasePre/BasePre", "btn_3", -100f, -90f, 2, UIWidget.Pivot.Center, 0f);
			tConfirmPressed.active = false;
			UIEventListener confirmLis = confirmBtn.GetEventLis(false, true, null);
			confirmLis.parameter = mInfoCont;
			// Both buttons destroy the dialog before running their callback, so a callback that
			// opens another dialog does not have it torn down with this one.
			confirmLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(confirmLis.onClick, new UIEventListener.VoidDelegate(delegate(GameObject _obj)
			{
				mInfoCont = UtilG.Destory<RgContainer>(mInfoCont);
				if (_confirmCallback != null)
				{
					_confirmCallback();
				}
			}));
			confirmLis.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(confirmLis.onPress, new UIEventListener.BoolDelegate(delegate(GameObject _obj, bool _press)
			{
				if (_press)
				{
					tConfirmPressed.active = true;
				}
				else
				{
					tConfirmPressed.active = false;
				}
			}));
			RgSprite cancelBtn = RgCreator.CreateSprite(mInfoCont, "internalNGUI/Atlas/BasePre/BasePre", "bg_3", 100f, -90f, 1, UIWidget.Pivot.Center, 0f);
			RgCreator.CreateSprite(mInfoCont, "internalNGUI/Atlas/BasePre/BasePre", "quxiao", 100f, -90f, 3, UIWidget.Pivot.Center, 0f);
			RgSprite tCancelPressed = RgCreator.CreateSprite(mInfoCont, "internalNGUI/Atlas/BasePre/BasePre", "btn_3", 100f, -90f, 2, UIWidget.Pivot.Center, 0f);
			tCancelPressed.active = false;
			UIEventListener cancelLis = cancelBtn.GetEventLis(false, true, null);
			cancelLis.parameter = mInfoCont;
			cancelLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(cancelLis.onClick, new UIEventListener.VoidDelegate(delegate(GameObject _obj)
			{
				mInfoCont = UtilG.Destory<RgContainer>(mInfoCont);
				if (_cancelCallback != null)
				{
					_cancelCallback();
				}
			}));
			cancelLis.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(cancelLis.onPress, new UIEventListener.BoolDelegate(delegate(GameObject _obj, bool _press)
			{
				if (_press)
				{
					tCancelPressed.active = true;
				}
				else
				{
					tCancelPressed.active = false;
				}
			}));
			return mInfoCont;
		}

		/// <summary>
		/// Shows a countdown from _curTime seconds in _show, updating once per second through the
		/// timed update on _parent. When it has shown zero it unregisters itself and calls _end.
		/// For example 65 becomes 01:05 and counts down to 00:00 after 66 ticks.
		/// </summary>
		public static void CountDown(RgContainer _parent, int _curTime, RgLabel _show, MDele.MCallback _end = null, bool _isSen = true)
		{
			int hour = _curTime / 3600;
			int minute = _curTime % 3600 / 60;
			int second = _curTime % 60;
			string hStr = "00";
			string sStr = "00";
			string mStr = "00";
			string time = string.Empty;
			MDele.MCallback _call = null;
			// _call is assigned after its declaration so that the closure can pass itself to
			// UnRegisterTimedUpdate.
			_call = delegate
			{
				// Borrowing happens at the start of a tick: once seconds have gone below 0, a
				// minute is taken and seconds reset to 59; a negative minute borrows an hour in
				// the same way.
				if (second < 0)
				{
					minute--;
					second = 59;
				}
				if (minute < 0)
				{
					hour--;
					minute = 59;
				}
				if (second < 10)
				{
					sStr = "0" + second;
				}
				else
				{
					sStr = string.Empty + second;
				}
				if (minute < 10)
				{
					mStr = "0" + minute;
				}
				else
				{
					mStr = string.Empty + minute;
				}
				if (hour < 10)
				{
					hStr = "0" + hour;
				}
				else
				{
					hStr = string.Empty + hour;
				}
				// Seconds are decremented after formatting, so each tick shows the value as it was
				// before the decrement; the first tick shows the full starting time.
				second--;
				if (_isSen)
				{
					// The format is chosen by the starting _curTime, not the remaining time, so a
					// run that starts above 3600 keeps the hh:mm:ss form even under an hour.
					// _isSen false drops seconds, giving hh:mm.
					if (_curTime <= 3600)
					{
						time = mStr + ":" + sStr;
					}
					else
					{
						time = hStr + ":" + mStr + ":" + sStr;
					}
				}
				else
				{
					time = hStr + ":" + mStr;
				}
				_show.Text = time;
				// True only after 00:00 has been shown and seconds have gone to -1; _curTime = 0
				// therefore shows 00:00 once and ends on the first tick.
				if (hour == 0 && minute == 0 && second < 0)
				{
					_parent.UnRegisterTimedUpdate(_call);
					if (_end != null)
					{
						_end();
					}
				}
			};
			// The first update comes from the timer; nothing is written to _show before the
			// registration fires.
			_parent.RegisterTimedUpdate(_call, 1f, true);
		}

		/// <summary>
		/// Maps a resource id in 2001..2008 to its small icon sprite name. The dictionary is
		/// rebuilt on every call.
		/// </summary>
		public static string GetPngByIdSmall(int id)
		{
			Dictionary<int, string> icons = new Dictionary<int, string>();
			icons.Add(2001, "gem_icon");
			icons.Add(2002, "gold_icon");
			icons.Add(2003, "physical_icon");
			icons.Add(2004, "pvp_icon");
			icons.Add(2005, "exp");
			icons.Add(2006, "start_icon");
			icons.Add(2007, "guildmoney_icon");
			icons.Add(2008, "ghzcs");
			// The Dictionary indexer throws KeyNotFoundException for any id outside the table.
			return icons[id];
		}

		/// <summary>
		/// Maps ids 2001..2006 to status background sprite names, with 2005 and 2006 sharing one;
		/// any other id, including 2007 and 2008, throws KeyNotFoundException.
		/// </summary>
		public static string GetPngByIdSmallBg(int id)
		{
			Dictionary<int, string> bgs = new Dictionary<int, string>();
			bgs.Add(2001, "status_bg_baoshi");
			bgs.Add(2002, "status_bg_jinbi");
			bgs.Add(2003, "status_bg_tili");
			bgs.Add(2004, "status_bg_jingjidian");
			bgs.Add(2005, "status_bg");
			bgs.Add(2006, "status_bg");
			return bgs[id];
		}

		public static void WinScaleEffect(RgContainer _parent, RgView _bg)
		{
		}

		/// <summary>
		/// Pops a window in: it snaps to 0.92 scale, eases out to 1.02 over 0.15s, settles to 1.0
		/// over 0.05s, then runs _callback. A null view or null transform skips the animation and
		/// runs the callback at once, so callers always continue.
		/// </summary>
		public static void SetWinScaleEffect(RgView _bg, MDele.MCallback _callback = null)
		{
			if (_bg == null || _bg.tf == null)
			{
				if (_callback != null)
				{
					_callback();
				}
			}
			else
			{
				// The starting scale is set directly before the first tween, so the pop always
				// begins from 0.92 whatever the view's current scale.
				_bg.SetScale(0.92f);
				TweenScale _tTween = _bg.SetTweenTowardScaleXYZ(1.02f, 0.15f, UITweener.Style.Once);
				RgView.SetTweenMethod(_tTween, UITweener.Method.EaseOut);
				EventDelegate.Add(_tTween.onFinished, delegate
				{
					_tTween = _bg.SetTweenTowardScaleXYZ(1f, 0.05f, UITweener.Style.Once);
					RgView.SetTweenMethod(_tTween, UITweener.Method.EaseOut);
					if (_callback != null)
					{
						EventDelegate.Add(_tTween.onFinished, delegate
						{
							if (_callback != null)
							{
								_callback();
							}
						}, true);
					}
				}, true);
			}
		}

		/// <summary>
		/// Bouncier window entrance: 0.8 → 1.2 over 0.3s, → 0.9 over 0.1s, → 1.0 over 0.1s, then
		/// _callback after a further 0.2s delay, about 0.7s in all. A missing view runs the
		/// callback at once.
		/// </summary>
		public static void SetWinNewEffect1(RgView _bg, MDele.MCallback _callback = null)
		{
			if (_bg == null || _bg.tf == null)
			{
				if (_callback != null)
				{
					_callback();
				}
			}
			else
			{
				_bg.SetScale(0.8f);
				TweenScale _tTween = _bg.SetTweenTowardScaleXYZ(1.2f, 0.3f, UITweener.Style.Once);
				// The tween group is set on the first tween only; the two later steps leave it at
				// its default.
				_tTween.tweenGroup = 1;
				RgView.SetTweenMethod(_tTween, UITweener.Method.EaseOut);
				EventDelegate.Add(_tTween.onFinished, delegate
				{
					_tTween = _bg.SetTweenTowardScaleXYZ(0.9f, 0.1f, UITweener.Style.Once);
					RgView.SetTweenMethod(_tTween, UITweener.Method.EaseOut);
					EventDelegate.Add(_tTween.onFinished, delegate
					{
						_tTween = _bg.SetTweenTowardScaleXYZ(1f, 0.1f, UITweener.Style.Once);
						RgView.SetTweenMethod(_tTween, UITweener.Method.EaseOut);
						EventDelegate.Add(_tTween.onFinished, delegate
						{
							// The extra delay is registered on the main UI object, so the callback
							// still fires after the last tween component has finished.
							UI.instance.uMain.RegisterDelay(delegate
							{
								if (_callback != null)
								{
									_callback();
								}
							}, 0.2f);
						}, true);
					}, true);
				}, true);
			}
		}

		/// <summary>
		/// Same pop sequence and null fallback as SetWinScaleEffect: 0.92 → 1.02 over 0.15s → 1.0
		/// over 0.05s, then the callback.
		/// </summary>
		public static void SetWinNewEffect2(RgView _bg, MDele.MCallback _callback = null)
		{
			if (_bg == null || _bg.tf == null)
			{
				if (_callback != null)
				{
					_callback();
				}
			}
			else
			{
				_bg.SetScale(0.92f);
				TweenScale _tTween = _bg.SetTweenTowardScaleXYZ(1.02f, 0.15f, UITweener.Style.Once);
				RgView.SetTweenMethod(_tTween, UITweener.Method.EaseOut);
				EventDelegate.Add(_tTween.onFinished, delegate
				{
					_tTween = _bg.SetTweenTowardScaleXYZ(1f, 0.05f, UITweener.Style.Once);
					RgView.SetTweenMethod(_tTween, UITweener.Method.EaseOut);
					if (_callback != null)
					{
						EventDelegate.Add(_tTween.onFinished, delegate
						{
							if (_callback != null)
							{
								_callback();
							}
						}, true);
					}
				}, true);
			}
		}

		/// <summary>
		/// No animation: it ignores _bg and runs the callback immediately.
		/// </summary>
		public static void SetWinNewEffect3(RgView _bg, MDele.MCallback _callback = null)
		{
			if (_callback != null)
			{
				_callback();
			}
		}

		/// <summary>
		/// Runs _callback first, then lays a black full-screen sprite over everything at depth and
		/// sortingOrder 100 and fades it from opaque to clear over 0.8s, so the new content shows
		/// through a fade from black.
		/// </summary>
		public static void SetWinNewEffect4(RgView _bg, MDele.MCallback _callback = null)
		{
			if (_bg == null || _bg.tf == null)
			{
				if (_callback != null)
				{
					_callback();
				}
			}
			else
			{
				// The callback runs before the overlay exists, so whatever it builds is already in
				// place under the black cover.
				if (_callback != null)
				{
					_callback();
				}
				// The overlay is parented to the main UI rather than to _bg, so it covers the
				// whole screen and is independent of the window.
				RgContainer tBlackCont = RgCreator.CreateContainer(UI.instance.uMain, "tBlackCont", 0f, 0f, 0, -2000f);
				tBlackCont.SetPanel(false).depth = 100;
				tBlackCont.SetPanel(false).sortingOrder = 100;
				RgSprite _bgSpr = RgCreator.CreateSprite(tBlackCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 10, UIWidget.Pivot.Center, 0f);
				_bgSpr.SetColor(Color.black);
				_bgSpr.SetWH(1280f, 960f);
				// The collider keeps the overlay catching clicks for the whole fade, until the
				// container is destroyed.
				_bgSpr.GetCollider();
				TweenColor _tTween = _bgSpr.SetTweenTowardAlpha(0f, 0.8f, UITweener.Style.Once);
				RgView.SetTweenMethod(_tTween, UITweener.Method.EaseOut);
				EventDelegate.Add(_tTween.onFinished, delegate
				{
					tBlackCont = UtilG.Destory<RgContainer>(tBlackCont);
				}, true);
			}
		}

		/// <summary>
		/// Fades a black full-screen overlay in from clear to opaque over 0.3s, runs _callback
		/// while the screen is black, then removes the overlay. A missing view skips all of it and
		/// runs the callback.
		/// </summary>
		public static void SetWinNewEffect5(RgView _bg, MDele.MCallback _callback = null)
		{
			if (_bg == null || _bg.tf == null)
			{
				if (_callback != null)
				{
					_callback();
				}
			}
			else
			{
				RgContainer tBlackCont = RgCreator.CreateContainer(UI.instance.uMain, "tBlackCont", 0f, 0f, 0, -2000f);
				tBlackCont.SetPanel(false).depth = 100;
				tBlackCont.SetPanel(false).sortingOrder = 100;
				RgSprite _bgSpr = RgCreator.CreateSprite(tBlackCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 10, UIWidget.Pivot.Center, 0f);
				_bgSpr.SetColor(Color.black);
				_bgSpr.SetWH(1280f, 960f);
				_bgSpr.GetCollider();
				_bgSpr.SetAlpha(0f);
				// The alpha is set to 0 just before the tween, so the fade always starts fully
				// transparent.
				TweenColor _tTween = _bgSpr.SetTweenTowardAlpha(1f, 0.3f, UITweener.Style.Once);
				EventDelegate.Add(_tTween.onFinished, delegate
				{
					// The callback runs before the overlay is destroyed, so any swap it makes
					// happens behind full black.
					if (_callback != null)
					{
						_callback();
					}
					tBlackCont = UtilG.Destory<RgContainer>(tBlackCont);
				}, true);
			}
		}

		/// <summary>
		/// Drops a container in from above: it starts offsetDistance above the target, moves past
		/// it by _rebound over _duration, then settles onto the target over 0.1s. A missing
		/// container runs _finish at once.
		/// </summary>
		public static void ContDownShowEffect(RgContainer _cont, float _toY, float _duration, float offsetDistance = 600f, float _rebound = -35f, MDele.MCallback _finish = null)
		{
			if (_cont == null || _cont.tf == null)
			{
				if (_finish != null)
				{
					_finish();
				}
			}
			else
			{
				// The target is first shifted by the screen height offset. With _toY 0 and an
				// offset of 20 and the defaults, it starts at 620, goes to -15, and ends at 20.
				_toY += Cf.screenToAppOffsetHeight;
				_cont.Y = _toY + offsetDistance;
				TweenPosition _tTweenPos = _cont.SetTweenTowardPos(_cont.X, _toY + _rebound, _duration, UITweener.Style.Once);
				EventDelegate.Add(_tTweenPos.onFinished, delegate
				{
					_tTweenPos = _cont.SetTweenTowardPos(_cont.X, _toY, 0.1f, UITweener.Style.Once);
					EventDelegate.Add(_tTweenPos.onFinished, delegate
					{
						if (_finish != null)
						{
							_finish();
						}
					}, true);
				}, true);
			}
		}

		/// <summary>
		/// Slides a container in from the left: the target is shifted left by the width offset, the
		/// start is offsetDistance from it (-800 by default), the first move overshoots by _rebound
		/// (+35), and a 0.1s move settles onto the target.
		/// </summary>
		public static void ContLeftShowEffect(RgContainer _cont, float _toX, float _duration, float offsetDistance = -800f, float _rebound = 35f, MDele.MCallback _finish = null)
		{
			if (_cont == null || _cont.tf == null)
			{
				if (_finish != null)
				{
					_finish();
				}
			}
			else
			{
				_toX -= Cf.screenToAppOffsetWidth;
				_cont.X = _toX + offsetDistance;
				TweenPosition _tTweenPos = _cont.SetTweenTowardPos(_toX + _rebound, _cont.Y, _duration, UITweener.Style.Once);
				EventDelegate.Add(_tTweenPos.onFinished, delegate
				{
					_tTweenPos = _cont.SetTweenTowardPos(_toX, _cont.Y, 0.1f, UITweener.Style.Once);
					EventDelegate.Add(_tTweenPos.onFinished, delegate
					{
						if (_finish != null)
						{
							_finish();
						}
					}, true);
				}, true);
			}
		}

		/// <summary>
		/// Exits left: a 0.1s nudge of _rebound from the current X, then a slide over _duration to
		/// _toX minus the width offset, then _finish.
		/// </summary>
		public static void ContLeftOutEffect(RgContainer _cont, float _toX = -1000f, float _duration = 0.35f, float _rebound = 35f, MDele.MCallback _finish = null)
		{
			if (_cont == null || _cont.tf == null)
			{
				if (_finish != null)
				{
					_finish();
				}
			}
			else
			{
				_toX -= Cf.screenToAppOffsetWidth;
				// The nudge is measured from the container's current X, not from the target.
				TweenPosition _tTweenPos = _cont.SetTweenTowardPos(_cont.X + _rebound, _cont.Y, 0.1f, UITweener.Style.Once);
				EventDelegate.Add(_tTweenPos.onFinished, delegate
				{
					_tTweenPos = _cont.SetTweenTowardPos(_toX, _cont.Y, _duration, UITweener.Style.Once);
					EventDelegate.Add(_tTweenPos.onFinished, delegate
					{
						if (_finish != null)
						{
							_finish();
						}
					}, true);
				}, true);
			}
		}

		/// <summary>
		/// Eases a container horizontally to _toX over _duration, then runs _finish. With _bool
		/// set, the target is first pushed further from centre by the width offset.
		/// </summary>
		public static void ContHorizontalTweenEffect(RgContainer _cont, float _toX, float _duration = 0.35f, MDele.MCallback _finish = null, bool _bool = false)
		{
			if (_cont == null || _cont.tf == null)
			{
				if (_finish != null)
				{
					_finish();
				}
			}
			else
			{
				// A target of exactly 0 takes the else branch, so it is shifted negative.
				if (_bool)
				{
					if (_toX > 0f)
					{
						_toX += Cf.screenToAppOffsetWidth;
					}
					else
					{
						_toX -= Cf.screenToAppOffsetWidth;
					}
				}
				TweenPosition _tTweenPos = _cont.SetTweenTowardPos(_toX, _cont.Y, _duration, UITweener.Style.Once);
				RgView.SetTweenMethod(_tTweenPos, UITweener.Method.EaseOut);
				EventDelegate.Add(_tTweenPos.onFinished, delegate
				{
					if (_finish != null)
					{
						_finish();
					}
				}, true);
			}
		}

		/// <summary>
		/// Eases a container vertically to _toY, always pushing the target further from centre by
		/// the height offset before tweening, then runs _finish.
		/// </summary>
		public static void ContVerticalTweenEffect(RgContainer _cont, float _toY, float _duration = 0.35f, MDele.MCallback _finish = null)
		{
			if (_cont == null || _cont.tf == null)
			{
				if (_finish != null)
				{
					_finish();
				}
			}
			else
			{
				// As in the horizontal version, 0 counts as non-positive and is shifted downward.
				if (_toY > 0f)
				{
					_toY += Cf.screenToAppOffsetHeight;
				}
				else
				{
					_toY -= Cf.screenToAppOffsetHeight;
				}
				TweenPosition _tTweenPos = _cont.SetTweenTowardPos(_cont.X, _toY, _duration, UITweener.Style.Once);
				RgView.SetTweenMethod(_tTweenPos, UITweener.Method.EaseOut);
				EventDelegate.Add(_tTweenPos.onFinished, delegate
				{
					if (_finish != null)
					{
						_finish();
					}
				}, true);
			}
		}

		/// <summary>
		/// Vertical exit: a 0.1s move to _toY + _rebound, then a move over _duration to _toY, both
		/// after adding the height offset to _toY. With the defaults and a zero offset it goes to
		/// 965, then 1000.
		/// </summary>
		public static void ContDownOutEffect(RgContainer _cont, float _toY = 1000f, float _duration = 0.35f, float _rebound = -35f, MDele.MCallback _finish = null)
		{
			if (_cont == null || _cont.tf == null)
			{
				if (_finish != null)
				{
					_finish();
				}
			}
			else
			{
				_toY += Cf.screenToAppOffsetHeight;
				// Unlike ContLeftOutEffect, this first move aims at the shifted target plus
				// _rebound, not at an offset from the current position.
				TweenPosition _tTweenPos = _cont.SetTweenTowardPos(_cont.X, _toY + _rebound, 0.1f, UITweener.Style.Once);
				EventDelegate.Add(_tTweenPos.onFinished, delegate
				{
					_tTweenPos = _cont.SetTweenTowardPos(_cont.X, _toY, _duration, UITweener.Style.Once);
					EventDelegate.Add(_tTweenPos.onFinished, delegate
					{
						if (_finish != null)
						{
							_finish();
						}
					}, true);
				}, true);
			}
		}

		/// <summary>
		/// Flips a container in about X: it starts edge-on at -90 degrees, runs a 0.3s tween of 90
		/// + _toOffsetRotX with the last flag true, then a 0.1s tween of -_toOffsetRotX with it
		/// false. The two amounts sum to 90, matching the -90 start.
		/// </summary>
		public static void ContRotXShowEffect(RgContainer _cont, float _toOffsetRotX = 30f, MDele.MCallback _finish = null)
		{
			if (_cont == null || _cont.tf == null)
			{
				if (_finish != null)
				{
					_finish();
				}
			}
			else
			{
				// Only the X angle is forced; the current Y and Z angles are kept.
				_cont.tf.localEulerAngles = new Vector3(-90f, _cont.tf.localEulerAngles.y, _cont.tf.localEulerAngles.z);
				RgTweenRotation _tTweenRot = _cont.SetTweenRot(90f + _toOffsetRotX, 0f, 0f, 0.3f, UITweener.Style.Once, true);
				RgView.SetTweenMethod(_tTweenRot, UITweener.Method.EaseOut);
				EventDelegate.Add(_tTweenRot.onFinished, delegate
				{
					_tTweenRot = _cont.SetTweenRot(-_toOffsetRotX, 0f, 0f, 0.1f, UITweener.Style.Once, false);
					RgView.SetTweenMethod(_tTweenRot, UITweener.Method.EaseOut);
					EventDelegate.Add(_tTweenRot.onFinished, delegate
					{
						if (_finish != null)
						{
							_finish();
						}
					}, true);
				}, true);
			}
		}

		public static void ContRotYShowEffect(RgContainer _cont, float _toOffsetRotY = 30f, MDele.MCallback _finish = null)
		{
			if (_cont == null || _cont.tf == null)
			{
				if (_finish != null)
				{
					_finish();
				}
			}
			else
			{
				_cont.tf.localEulerAngles = new Vector3(_cont.tf.localEulerAngles.x, -90f, _cont.tf.localEulerAngles.z);
				RgTweenRotation _tTweenRot = _cont.SetTweenRot(0f, 90f + _toOffsetRotY, 0f, 0.3f, UITweener.Style.Once, true);
				RgView.SetTweenMethod(_tTweenRot, UITweener.Method.EaseOut);
				EventDelegate.Add(_tTweenRot.onFinished, delegate
				{
					_tTweenRot = _cont.SetTweenRot(0f, -_toOffsetRotY, 0f, 0.1f, UITweener.Style.Once, false);
					RgView.SetTweenMethod(_tTweenRot, UITweener.Method.EaseOut);
					EventDelegate.Add(_tTweenRot.onFinished, delegate
					{
						if (_finish != null)
						{
							_finish();
						}
					}, true);
				}, true);
			}
		}

		/// <summary>
		/// The same 0.92 → 1.02 → 1.0 pop as SetWinScaleEffect, but with no null guard and no
		/// easing method set; the dialog builders pass their own container as _bg. A null _bg fails
		/// on the first line instead of falling back to the callback.
		/// </summary>
		public static void WinScaleEffect2(RgContainer _parent, RgView _bg, MDele.MCallback _callback = null)
		{
			_bg.SetScale(0.92f);
			TweenScale _tTween = _bg.SetTweenTowardScaleXYZ(1.02f, 0.15f, UITweener.Style.Once);
			EventDelegate.Add(_tTween.onFinished, delegate
			{
				_tTween = _bg.SetTweenTowardScaleXYZ(1f, 0.05f, UITweener.Style.Once);
				if (_callback != null)
				{
					EventDelegate.Add(_tTween.onFinished, delegate
					{
						if (_callback != null)
						{
							_callback();
						}
					}, true);
				}
			}, true);
		}

		/// <summary>
		/// Creates the pressed-state overlay sprite that belongs to a given button background. Null
		/// parent or empty name returns null.
		/// </summary>
		public static RgSprite AddPressEffect(RgContainer _parent, string _btnName, float _x, float _y, int _depth)
		{
			if (_parent == null || string.IsNullOrEmpty(_btnName))
			{
				return null;
			}
			string _localId = string.Empty;
			// Names not listed leave _localId empty, so a sprite is still created, just with an
			// empty sprite name.
			switch (_btnName)
			{
			case "bg_5":
				_localId = "bg_1";
				break;
			case "bg_3":
				_localId = "btn_3";
				break;
			case "bg_4":
				_localId = "btn_2";
				break;
			case "bg_73":
				_localId = "btn_11";
				break;
			case "bg_74":
				_localId = "btn_12";
				break;
			case "bg_65":
				_localId = "btn_5";
				break;
			case "bg_60":
				_localId = "btn_6";
				break;
			case "bg_70":
				_localId = "btn_10";
				break;
			}
			UtilG.Log("使用了点击特效！！！！！！！！！！！！！！！！！！！！！", new object[0]);
			return RgCreator.CreateSprite(_parent, "externalNGUI/Atlas/Base/Base", _localId, _x, _y, _depth, UIWidget.Pivot.Center, 0f);
		}

		/// <summary>
		/// Shows a birthday bonus dialog: a dim backdrop, a spinning light, the unit's name, four
		/// fixed bonus rows and a confirm button. A flower particle effect plays in a child panel
		/// above it. Confirm destroys the dialog and then runs sulDelegate; a null _uint shows an
		/// empty name.
		/// </summary>
		public static void CreateBirthdayMes(RgContainer _Cont, MDele.MCallback sulDelegate = null, RDUnit _uint = null)
		{
			RgContainer tCont = RgCreator.CreateContainer(_Cont, "tCont", 0f, 0f, 0, -1000f);
			tCont.SetPanel(false).depth = 10;
			tCont.SetPanel(false).sortingOrder = 0;
			RgSprite cover = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
			cover.SetStyle(UIBasicSprite.Type.Sliced);
			// Twice the app screen in each dimension, at 0.3 alpha, so the backdrop dims and
			// blocks the whole screen with margin to spare.
			cover.SetWH(Cf.screenToAppWidth * 2f, Cf.screenToAppHeight * 2f);
			cover.SetColor(255u);
			cover.SetAlpha(0.3f);
			cover.GetCollider();
			RgSprite light = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "effect_12", 0f, 200f, 1, UIWidget.Pivot.Center, 0f);
			// A full 360 degrees over 10s in Loop style gives a slow, continuous spin.
			light.SetTweenRot(0f, 0f, 360f, 10f, UITweener.Style.Loop, false);
			RgSprite panelBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
			panelBg.SetStyle(UIBasicSprite.Type.Sliced);
			panelBg.SetWH(624f, 408f);
			RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg_1", 0f, 190f, 2, UIWidget.Pivot.Center, 0f);
			RgCreator.CreateTexture(tCont, "externalNGUI/Textures/panel_title_1", "panel_title_1", 0f, 190f, 4, UIWidget.Pivot.Center);
			RgSprite innerBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0f, 20f, 3, UIWidget.Pivot.Center, 0f);
			innerBg.SetStyle(UIBasicSprite.Type.Sliced);
			innerBg.SetWH(586f, 256f);
			RgSprite attrBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_9", 0f, 0f, 4, UIWidget.Pivot.Center, 0f);
			attrBg.SetStyle(UIBasicSprite.Type.Sliced);
			attrBg.SetWH(562f, 156f);
			RgLabel nameLabel = RgCreator.CreateText(tCont, _uint != null ? _uint.name : string.Empty, 0f, 125f, 10, 26, UIWidget.Pivot.Center, 0f, 4209818623u);
			nameLabel.SetColor(Color.yellow);
			RgCreator.CreateText(tCont, Lang.inst().Get(2, 531, new object[0]), 0f, 95f, 10, 22, UIWidget.Pivot.Center, 0f, 4209818623u);
			string[] _attTypeKeyArr = new string[]
			{
				Lang.inst().Get(1, 11, new object[0]),
				Lang.inst().Get(1, 12, new object[0]),
				Lang.inst().Get(1, 13, new object[0]),
				Lang.inst().Get(1, 15, new object[0])
			};
			string[] attValues = new string[]
			{
				"50%",
				"10%",
				"10%",
				"20"
			};
			// Rows sit 32 apart from y=48 (48, 16, -16, -48); each shows the localized key at
			// x=-100, a green "+" at 0, and the fixed value at 20.
			for (int i = 0; i < 4; i++)
			{
				RgLabel keyLabel = RgCreator.CreateText(tCont, _attTypeKeyArr[i], -100f, (float)(48 - i * 32), 10, 24, UIWidget.Pivot.Left, 0f, 4209818623u);
				keyLabel.SetColor(4294416895u);
				RgLabel plusLabel = RgCreator.CreateText(tCont, "+", 0f, (float)(48 - i * 32), 10, 24, UIWidget.Pivot.Left, 0f, 4209818623u);
				plusLabel.SetColor(Color.green);
				RgCreator.CreateText(tCont, attValues[i], 20f, (float)(48 - i * 32), 10, 24, UIWidget.Pivot.Left, 0f, 4209818623u);
			}
			RgSprite confirmBtn = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, -148f, 5, UIWidget.Pivot.Center, 0f);
			RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Text/Text", "queren", 0f, -148f, 6, UIWidget.Pivot.Center, 0f);
			// onClick is added to with +=, so any handler already on the listener is kept.
			confirmBtn.GetEventLis(false, false, null).onClick += delegate(GameObject _go)
			{
				tCont = UtilG.Destory<RgContainer>(tCont);
				if (sulDelegate != null)
				{
					sulDelegate();
				}
			};
			// The effect gets its own panel at depth and sortingOrder 11, one above the dialog's
			// 10, so the particles draw over the dialog.
			RgContainer effCont = RgCreator.CreateContainer(tCont, "mEffCont", 0f, 0f, 0, 0f);
			effCont.SetPanel(false).depth = 11;
			effCont.SetPanel(false).sortingOrder = 11;
			GameObject effect = Util3D.PlayParticleEffect(effCont.tf, "Effect/Rg/Prefab/brithdayflowereffect/flower_effect", new Vector3(10f, 10f, -500f), -1f, -1f, true);
			effect.transform.localScale = new Vector3(1f, 1f, 1f);
			effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			// Moving the whole effect hierarchy to "Layer_UI" puts it on the same layer as the
			// rest of the interface.
			UtilG.SetTreeLayer(effect.transform, "Layer_UI");
		}

		/// <summary>
		/// Shakes a container's rotation in decaying rounds. Each round draws random offsets within
		/// the current [min, max], plays +half, -full, +half (a net zero), then lowers both bounds
		/// by a random attenuation and starts the next round. Once min drops below 0, it restores
		/// the original rotation and ends. With the defaults (2, 4, 1.6..2) exactly two rounds
		/// play: 2 - atten leaves min in [0, 0.4], and a second subtraction always goes below 0.
		/// </summary>
		public static void SetShakeEffectWithAtten(RgContainer _tTargetView, float _min = 2f, float _max = 4f, float _attenMin = 1.6f, float _attenMax = 2f)
		{
			if (_tTargetView == null)
			{
				return;
			}
			float _shakeMin = _min;
			float _shakeMax = _max;
			float _shakeAttenMin = _attenMin;
			float _shakeAttenMax = _attenMax;
			RgTweenRotation _shakeTweenRot = null;
			RgContainer tTargetView = _tTargetView;
			MDele.MCallback _callback = null;
			// The starting rotation is captured once, before any round, so the final restore
			// returns to it exactly, whatever rounding the tweens accumulated.
			Quaternion tSrcRot = tTargetView.GetRot();
			_callback = delegate
			{
				if (tTargetView == null)
				{
					return;
				}
				float tAtten = UnityEngine.Random.Range(_shakeAttenMin, _shakeAttenMax);
				// tAtten was drawn above but is not used on this path; this is the exit that ends
				// the recursion.
				if (_shakeMin < 0f)
				{
					tTargetView.tf.localRotation = tSrcRot;
					if (_shakeTweenRot != null)
					{
						UnityEngine.Object.Destroy(_shakeTweenRot);
					}
					return;
				}
				RgContainer tCont = tTargetView;
				// X gets half and Y a quarter of the range given to Z, so the shake is mostly a
				// roll about Z; each axis draws its own random sign.
				float rotX = UnityEngine.Random.Range(_shakeMin / 2f, _shakeMax / 2f);
				if (UnityEngine.Random.Range(1, 101) > 50)
				{
					rotX *= -1f;
				}
				float rotY = UnityEngine.Random.Range(_shakeMin / 4f, _shakeMax / 4f);
				if (UnityEngine.Random.Range(1, 101) > 50)
				{
					rotY *= -1f;
				}
				float rotZ = UnityEngine.Random.Range(_shakeMin, _shakeMax);
				if (UnityEngine.Random.Range(1, 101) > 50)
				{
					rotZ *= -1f;
				}
				Vector3 tRotOffset = new Vector3(rotX, rotY, rotZ);
				float tTime = UnityEngine.Random.Range(0.02f, 0.05f);
				// The first half-swing always lasts 0.08s; only the two later swings use the
				// shorter random tTime of 0.02..0.05s.
				_shakeTweenRot = RgTweenRotation.Begin(tCont.go, 0.08f, tRotOffset / 2f, false);
				_shakeTweenRot.style = UITweener.Style.Once;
				EventDelegate.Add(_shakeTweenRot.onFinished, delegate
				{
					_shakeTweenRot = RgTweenRotation.Begin(tCont.go, tTime, -tRotOffset, false);
					EventDelegate.Add(_shakeTweenRot.onFinished, delegate
					{
						_shakeTweenRot = RgTweenRotation.Begin(tCont.go, tTime, tRotOffset / 2f, false);
						EventDelegate.Add(_shakeTweenRot.onFinished, delegate
						{
							// Attenuation is applied after the round's third tween has finished,
							// and _callback then begins the next round from that handler.
							_shakeMin -= tAtten;
							_shakeMax -= tAtten;
							_callback();
						}, true);
					}, true);
				}, true);
			};
			// Starts the first round; the later rounds are chained from the tween handlers.
			_callback();
		}

		/// <summary>
		/// Positional form of SetShakeEffectWithAtten: the same decaying-round logic and defaults,
		/// moving the container in X and Y through SetTweenPos instead of rotating it. The rounds
		/// are quicker: the first step lasts 0.04s and the others 0.01..0.025s.
		/// </summary>
		public static void SetShakeEffectWithAtten2(RgContainer _tTargetView, float _min = 2f, float _max = 4f, float _attenMin = 1.6f, float _attenMax = 2f)
		{
			if (_tTargetView == null)
			{
				return;
			}
			float _shakeMin = _min;
			float _shakeMax = _max;
			float _shakeAttenMin = _attenMin;
			float _shakeAttenMax = _attenMax;
			TweenPosition _shakeTweenRot = null;
			RgContainer tTargetView = _tTargetView;
			MDele.MCallback _callback = null;
			// The starting position is captured once and written back to tf.position when the
			// rounds run out.
			Vector3 tSrcPos = tTargetView.GetPos();
			_callback = delegate
			{
				if (tTargetView == null)
				{
					return;
				}
				float tAtten = UnityEngine.Random.Range(_shakeAttenMin, _shakeAttenMax);
				if (_shakeMin < 0f)
				{
					tTargetView.tf.position = tSrcPos;
					if (_shakeTweenRot != null)
					{
						UnityEngine.Object.Destroy(_shakeTweenRot);
					}
					return;
				}
				RgContainer tCont = tTargetView;
				float offsetX = UnityEngine.Random.Range(_shakeMin / 2f, _shakeMax / 2f);
				if (UnityEngine.Random.Range(1, 101) > 50)
				{
					offsetX *= -1f;
				}
				float offsetY = UnityEngine.Random.Range(_shakeMin / 4f, _shakeMax / 4f);
				if (UnityEngine.Random.Range(1, 101) > 50)
				{
					offsetY *= -1f;
				}
				float offsetZ = UnityEngine.Random.Range(_shakeMin, _shakeMax);
				if (UnityEngine.Random.Range(1, 101) > 50)
				{
					offsetZ *= -1f;
				}
				Vector3 tRotOffset = new Vector3(offsetX, offsetY, offsetZ);
				float tTime = UnityEngine.Random.Range(0.01f, 0.025f);
				// Only x and y of the offset are passed to SetTweenPos; the z component is drawn
				// but not used by these tweens.
				_shakeTweenRot = tCont.SetTweenPos(tRotOffset.x / 2f, tRotOffset.y / 2f, 0.04f, UITweener.Style.Once);
				EventDelegate.Add(_shakeTweenRot.onFinished, delegate
				{
					_shakeTweenRot = tCont.SetTweenPos(-tRotOffset.x, -tRotOffset.y, tTime, UITweener.Style.Once);
					EventDelegate.Add(_shakeTweenRot.onFinished, delegate
					{
						_shakeTweenRot = tCont.SetTweenPos(tRotOffset.x / 2f, tRotOffset.y / 2f, tTime, UITweener.Style.Once);
						EventDelegate.Add(_shakeTweenRot.onFinished, delegate
						{
							_shakeMin -= tAtten;
							_shakeMax -= tAtten;
							_callback();
						}, true);
					}, true);
				}, true);
			};
			_callback();
		}

		/// <summary>
		/// Adds a click handler that counts rapid clicks and shows _tip as a text prompt once
		/// _maxCnt quick clicks in a row are reached. With the default of 3, a slow first click
		/// sets the count to 0, and three more clicks, each within 0.3s of the last, show the
		/// prompt on the fourth click.
		/// </summary>
		public static void SetBoredTips(RgContainer _tipParent, UIEventListener _lis, string _tip, int _maxCnt = 3)
		{
			if (_lis == null)
			{
				return;
			}
			int _clickCount = 0;
			float _lastTime = Time.realtimeSinceStartup;
			_lis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(_lis.onClick, new UIEventListener.VoidDelegate(delegate(GameObject _go)
			{
				// Any gap over 0.3s resets the run, so the clicks must be continuous; the
				// timestamp is refreshed after every click whichever branch ran.
				if (Time.realtimeSinceStartup - _lastTime > 0.3f)
				{
					_clickCount = 0;
				}
				else
				{
					_clickCount++;
					// The count resets after prompting, so a long fast burst prompts again every
					// _maxCnt further clicks.
					if (_clickCount >= _maxCnt)
					{
						UWinTool.ShowTextPrompt(_tipParent, _tip, 10, 0f);
						_clickCount = 0;
					}
				}
				_lastTime = Time.realtimeSinceStartup;
			}));
		}

		/// <summary>
		/// Creates and returns an empty "ScrollBar" child container of _view at the given depth;
		/// nothing else is built here.
		/// </summary>
		public static RgContainer SetScrollBar(RgContainer _view, float _len, int _depth = 10)
		{
			RgContainer scrollCont = RgCreator.CreateContainer(_view, "ScrollBar", 0f, 0f, _depth, 0f);
			return scrollCont;
		}

		/// <summary>
		/// Rolls _label's number from _forNum to _backNum over about _duration seconds. Each item
		/// kind has one static container that carries the timer, so starting a scroll of a kind
		/// destroys the container of that kind's previous scroll. Kinds other than gold, gem and
		/// honor do nothing. When the count passes the target, the timer is unregistered, the
		/// container destroyed, and the exact _backNum written.
		/// </summary>
		public static void NumScroll(RgLabel _label, int _forNum, int _backNum, Cf.ItemKindEnum _style, float _duration = 1f)
		{
			RgContainer tParentCont = null;
			// Every case recreates the container under _label.parent, so the ticking object sits
			// next to the label it updates.
			switch (_style)
			{
			case Cf.ItemKindEnum.Gold:
				if (UtilUI.mGoldNumScrollCont == null)
				{
					UtilUI.mGoldNumScrollCont = RgCreator.CreateContainer(_label.parent, "mGoldNumScrollCont", 0f, 0f, 0, 0f);
				}
				else
				{
					UtilUI.mGoldNumScrollCont = UtilG.Destory<RgContainer>(UtilUI.mGoldNumScrollCont);
					UtilUI.mGoldNumScrollCont = RgCreator.CreateContainer(_label.parent, "mGoldNumScrollCont", 0f, 0f, 0, 0f);
				}
				tParentCont = UtilUI.mGoldNumScrollCont;
				break;
			case Cf.ItemKindEnum.Gem:
				if (UtilUI.mGemNumScrollCont == null)
				{
					UtilUI.mGemNumScrollCont = RgCreator.CreateContainer(_label.parent, "mGemNumScrollCont", 0f, 0f, 0, 0f);
				}
				else
				{
					UtilUI.mGemNumScrollCont = UtilG.Destory<RgContainer>(UtilUI.mGemNumScrollCont);
					UtilUI.mGemNumScrollCont = RgCreator.CreateContainer(_label.parent, "mGemNumScrollCont", 0f, 0f, 0, 0f);
				}
				tParentCont = UtilUI.mGemNumScrollCont;
				break;
			case Cf.ItemKindEnum.Honor:
				if (UtilUI.mHonorNumScrollCont == null)
				{
					UtilUI.mHonorNumScrollCont = RgCreator.CreateContainer(_label.parent, "mHonorNumScrollCont", 0f, 0f, 0, 0f);
				}
				else
				{
					UtilUI.mHonorNumScrollCont = UtilG.Destory<RgContainer>(UtilUI.mHonorNumScrollCont);
					UtilUI.mHonorNumScrollCont = RgCreator.CreateContainer(_label.parent, "mHonorNumScrollCont", 0f, 0f, 0, 0f);
				}
				tParentCont = UtilUI.mHonorNumScrollCont;
				break;
			}
			// Reached for item kinds with no case above, which leave tParentCont null.
			if (tParentCont == null)
			{
				return;
			}
			if (_label != null)
			{
				// sign is +1 for counting up and -1 for counting down or no change; equal values
				// return before any timer is registered.
				int diff = Mathf.Abs(_backNum - _forNum);
				int sign = (_backNum - _forNum <= 0) ? -1 : 1;
				if (diff == 0)
				{
					return;
				}
				MDele.MCallback updateCall = null;
				// interval is the time per single-unit step; below 0.05s the scroll switches to
				// fixed 0.05s ticks carrying larger steps.
				float interval = (float)_duration / (float)diff;
				if (interval < 0.05)
				{
					// For 0 → 1234 over 1s: 20 ticks of 61 (reaching 1220), then ticks of the
					// remainder 14 (1234, then 1248). The scroll stops on the first value past the
					// target and writes 1234 in the same tick.
					int scrollNum = (int)(_duration * 20f);
					int evrNum = diff / scrollNum;
					int lastNum = diff % scrollNum;
					int curScrollNum = 0;
					// The stop test is strict ("past" the target), so landing exactly on _backNum
					// takes one more tick. With a zero remainder, for example 1000 over 1s, the
					// 21st tick reaches 1050 and is overwritten with 1000 at once.
					updateCall = delegate
					{
						if (lastNum > 0)
						{
							if (curScrollNum < scrollNum)
							{
								_forNum += evrNum * sign;
							}
							else
							{
								_forNum += lastNum * sign;
							}
						}
						else
						{
							_forNum += evrNum * sign;
						}
						_label.Text = string.Empty + _forNum;
						curScrollNum++;
						// Because the overshooting value is replaced with _backNum in the same
						// tick, the overshoot never stays on the label.
						if (sign > 0)
						{
							if (_forNum > _backNum)
							{
								tParentCont.UnRegisterTimedUpdate(updateCall);
								tParentCont = UtilG.Destory<RgContainer>(tParentCont);
								_label.Text = string.Empty + _backNum;
							}
						}
						else if (_forNum < _backNum)
						{
							tParentCont.UnRegisterTimedUpdate(updateCall);
							tParentCont = UtilG.Destory<RgContainer>(tParentCont);
							_label.Text = string.Empty + _backNum;
						}
					};
					tParentCont.RemoveMono();
					tParentCont.RegisterTimedUpdate(updateCall, 0.05f, false);
				}
				else
				{
					// The slow path steps by one per tick at the computed interval: 0 → 10 over 1s
					// shows 1..10 at 0.1s each, and the 11th tick reaches 11 and is rewritten to
					// 10.
					updateCall = delegate
					{
						_forNum += sign;
						_label.Text = string.Empty + _forNum;
						// The stop condition depends on direction: counting up stops above
						// _backNum, and counting down stops below it.
						if (sign > 0)
						{
							if (_forNum > _backNum)
							{
								tParentCont.UnRegisterTimedUpdate(updateCall);
								tParentCont = UtilG.Destory<RgContainer>(tParentCont);
								_label.Text = string.Empty + _backNum;
							}
						}
						else if (_forNum < _backNum)
						{
							tParentCont.UnRegisterTimedUpdate(updateCall);
							tParentCont = UtilG.Destory<RgContainer>(tParentCont);
							_label.Text = string.Empty + _backNum;
						}
					};
					tParentCont.RemoveMono();
					tParentCont.RegisterTimedUpdate(updateCall, interval, false);
				}
			}
		}
	}
}
