/*
 * Builds pop-up alerts and short floating messages for the game UI with the Rg creator helpers
 * over NGUI widgets, and maps rune quality to a strengthening cap. The alert builders share the
 * static alertContainer field: each one first tears down the alert it holds, then builds a new
 * container tree under the given parent. Each button's click handler destroys that container again
 * before it runs an optional callback. ShowTextTip and ShowTextPrompt build messages that remove
 * themselves through chained tweens and delays, and ShowTextPrompt keeps live prompts in a shared
 * list so older ones move and dim when a new one arrives. CheckFightCondition reads game data to
 * decide whether a warning is needed and either opens the two-button ShowSubmitAlert or calls the
 * success callback at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	public partial class UWinTool : UnityEngine.Object
	{
		/// <summary>
		/// Maps rune quality to the maximum strengthening level: Common gives 6, Magic 9 and Good
		/// 12. Every other quality value falls through to the else branch and gets 15.
		/// </summary>
		public static int GetStrengMaxLv(RDRune.RuneQuality _quality)
		{
			int result = 0;
			if (_quality == RDRune.RuneQuality.Common)
			{
				result = 6;
			}
			else if (_quality == RDRune.RuneQuality.Magic)
			{
				result = 9;
			}
			else if (_quality == RDRune.RuneQuality.Good)
			{
				result = 12;
			}
			else
			{
				result = 15;
			}
			return result;
		}

		/// <summary>
		/// Shows a tip at (_x, _y) that pops in, stays briefly, fades out and then destroys itself.
		/// The sound is created on _parent.go before anything else, so a null _parent throws there.
		/// </summary>
		public static void ShowTextTip(RgContainer _parent, string _msg, float _x = 0, float _y = 0, int depth = 10)
		{
			ESound.Create(_parent.go, "externalSound/Effect/world_info_tip", null, false);
			RgContainer container = RgCreator.CreateContainer(_parent, "tContainer", _x, _y, depth, -1100f);
			// Both the panel depth and the sortingOrder take the same depth value, so the two
			// orderings agree for this tip.
			container.SetPanel(false).depth = depth;
			container.SetPanel(false).sortingOrder = depth;
			RgSprite sprite = RgCreator.CreateSprite(container, "externalNGUI/Atlas/Base/Base", "panel_bg_15", 0f, -91f, 1, UIWidget.Pivot.BottomLeft, 0f);
			sprite.SetStyle(UIBasicSprite.Type.Sliced);
			sprite.SetWH(300f, 170f);
			RgLabel content = RgCreator.CreateText(container, string.Empty, 28f, -57f, 12, 22, UIWidget.Pivot.BottomLeft, 0f, 0xfaecbbff);
			content.SetColor(Color.yellow);
			content.SpacingY = 5;
			content.Text = _msg;
			// The text is first laid out with no width cap. If it is narrower than 260, the
			// background fits it with 50 of padding, so a width of 180 gives a 230-wide sprite.
			// Otherwise the label is capped at 260, the text is assigned again after the cap is
			// set, and the sprite keeps its 300 width.
			if (content.Width < 260f)
			{
				sprite.Width = content.Width + 50f;
			}
			else
			{
				content.SetMaxWidth(260);
				content.Text = _msg;
			}
			// The background grows with the label. For example, a label 44 high gives a sprite 97
			// high.
			sprite.Height = 53f + content.Height;
			// The tip scales from 0.1 to 1.2 in 0.1 s, then settles to 1 in 0.1 s. After a 1 s
			// delay its panel fades over 0.2 s, and then it is destroyed. The true flag passed to
			// EventDelegate.Add registers each handler as one-shot.
			container.SetScale(0.1f);
            TweenScale tTweenScale = container.SetTweenTowardScale(1.2f, 0.1f, UITweener.Style.Once);
            RgView.SetTweenMethod(tTweenScale, UITweener.Method.EaseIn);
            EventDelegate.Add(tTweenScale.onFinished, delegate
            {
				// These null and transform checks stop the chain if the container was already torn
				// down before the tween or the delay finished, for example when its parent was
				// destroyed.
				if (container != null && container.tf != null)
				{
					tTweenScale = container.SetTweenTowardScale(1f, 0.1f, UITweener.Style.Once);
					container.RegisterDelay(delegate
					{
						if (container != null && container.tf != null)
						{
							RgTweenUIPanel ins = RgTweenUIPanel.Begin(container.go, 0.2f, 0f);
							EventDelegate.Add(ins.onFinished, delegate
							{
								// The captured local is replaced with the value Destory returns,
								// so later checks in this closure see that result.
								container = UtilG.Destory<RgContainer>(container);
							}, true);
						}
					}, 1f);
				}
			}, true);
		}

		/// <summary>
		/// Shows a single-button alert in the shared alertContainer, which is returned. Any
		/// previous alert is destroyed first, even when this call then returns null because parent
		/// or its transform is missing.
		/// </summary>
		public static RgContainer ShowMoShenWakeAllHurt(RgContainer parent, string message, int depth = 10, MDele.MCallback sulDelegate = null)
		{
			if (alertContainer != null)
			{
				alertContainer = UtilG.Destory<RgContainer>(alertContainer);
			}
			if (parent == null || parent.tf == null)
			{
				UtilG.LogWarning("这是啥情况. UWinTool.ShowSubmitAlert的容器不存在");
				return null;
			}
			alertContainer = RgCreator.CreateContainer(parent, "alertContainer", 0f, 0f, depth, -1100f);
			alertContainer.SetPanel(false).depth = depth;
			alertContainer.SetPanel(false).sortingOrder = depth;
			UtilUI.WinScaleEffect2(alertContainer, alertContainer, null);
			RgContainer contentContainer = RgCreator.CreateContainer(alertContainer, "submitAlertContent", 0f, 0f, 2, 0f);
			RgCreator.CreateTexture(contentContainer, "externalNGUI/Textures/moshenwake_bg1", "moshenwake_bg1", 0f, 0f, 2, UIWidget.Pivot.Center);
			RgLabel messageLab = RgCreator.CreateText(contentContainer, string.Empty, 0f, -70f, 23, 26, UIWidget.Pivot.Center, 0f, 0xfaecbbff);
			messageLab.SetMaxWidth(580);
			messageLab.SetColor(Color.white);
			messageLab.Text = message;
			messageLab.SpacingY = 5;
			// The button is three sprites stacked at the same spot: the background at depth 3, a
			// pressed overlay at depth 4 that starts hidden, and the label image at depth 5. Only
			// the background gets the event listener.
			RgSprite quedingButton = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, -150f, 3, UIWidget.Pivot.Center, 0f);
			RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Text/Text", "queren", 0f, -150f, 5, UIWidget.Pivot.Center, 0f);
			UIEventListener quedingEvent = quedingButton.GetEventLis(false, true, null);
			// The alert is destroyed before sulDelegate runs. If the callback opens a new alert
			// into the shared field, this handler therefore does not tear it down again.
			quedingEvent.onClick += delegate(GameObject go)
			{
				alertContainer = UtilG.Destory<RgContainer>(alertContainer);
				if (sulDelegate != null)
				{
					sulDelegate();
				}
			};
			RgSprite tPress = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 0f, -150f, 4, UIWidget.Pivot.Center, 0f);
			tPress.active = false;
			// The overlay is shown while the button is held and hidden again on release, which
			// gives the button its pressed look.
			quedingEvent.onPress += delegate(GameObject _obj, bool _press)
			{
				if (_press)
				{
					tPress.active = true;
				}
				else
				{
					tPress.active = false;
				}
			};
			return alertContainer;
		}

		/// <summary>
		/// Replaces the shared alert with a screen mask and a panel holding a close button and two
		/// text buttons. The panel text comes from Lang keys 1600 to 1602.
		/// </summary>
		public static RgContainer ShowGoToMarket(RgContainer _parent)
		{
			if (alertContainer != null)
			{
				alertContainer = UtilG.Destory<RgContainer>(alertContainer);
			}
			alertContainer = RgCreator.CreateContainer(_parent, "maskContainer", 0f, 0f, 1, 0f);
			UtilUI.WinScaleEffect2(alertContainer, alertContainer, null);
			// The mask is twice the app screen size and centred on the origin, so it reaches one
			// full screen width and height in every direction from the centre.
			RgContainer maskCont = UtilUI.CreateMask(alertContainer, new Vector3(0f, 0f, 0f), new Vector4(0f, 0f, Cf.screenToAppWidth * 2f, Cf.screenToAppHeight * 2f), 10, 0, true, default(Vector2));
			RgSprite maskSpr = RgCreator.CreateSprite(maskCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
			maskSpr.GetCollider();
			maskSpr.SetStyle(UIBasicSprite.Type.Sliced);
			maskSpr.SetColor(1u);
			maskSpr.SetWH(Cf.screenToAppWidth * 2f, Cf.screenToAppHeight * 2f);
			RgContainer contentContainer = RgCreator.CreateContainer(maskCont, "contentContainer", 0f, 0f, 1, 0f);
			RgSprite towerBg = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 0, UIWidget.Pivot.Center, 0f);
			towerBg.SetStyle(UIBasicSprite.Type.Sliced);
			towerBg.SetWH(303f, 450f);
			towerBg.GetCollider();
			RgSprite closeBtn = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 135.7f, 208f, 2, UIWidget.Pivot.Center, 0f);
			UIEventListener listener = closeBtn.GetEventLis(true, true, null);
			listener.onClick += delegate(GameObject _go)
			{
				alertContainer = UtilG.Destory<RgContainer>(alertContainer);
			};
			RgLabel titLab = RgCreator.CreateText(contentContainer, Lang.inst().Get(2, 1600, new object[0]), 0f, 162f, 20, 20, UIWidget.Pivot.Top, 0f, 0xfaecbbff);
			titLab.SetMaxWidth(254);
			RgSprite dianping = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, -60f, 3, UIWidget.Pivot.Center, 0f);
			dianping.SetStyle(UIBasicSprite.Type.Sliced);
			dianping.Width = 265f;
			RgLabel dianpingLab = RgCreator.CreateText(contentContainer, Lang.inst().Get(2, 1601, new object[0]), 0f, -60f, 20, 25, UIWidget.Pivot.Center, 0f, 0xfaecbbff);
			UIEventListener dianpingEvent = dianping.GetEventLis(true, true, null);
			// This button closes the alert, sends an HTTP request through RgNetwork and then calls
			// the SDK's SetGoToMarket, in that order. The second text button further down only
			// closes the alert.
			dianpingEvent.onClick += delegate(GameObject _go)
			{
				alertContainer = UtilG.Destory<RgContainer>(alertContainer);
				RgNetwork.SendHttp(null, "action", "&key=v1", 0);
				TheSDK.instance.SetGoToMarket();
			};
			RgSprite guanzhu = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, -154f, 3, UIWidget.Pivot.Center, 0f);
			guanzhu.SetStyle(UIBasicSprite.Type.Sliced);
			guanzhu.Width = 265f;
			RgLabel guanzhuLab = RgCreator.CreateText(contentContainer, Lang.inst().Get(2, 1602, new object[0]), 0f, -154f, 20, 25, UIWidget.Pivot.Center, 0f, 0xfaecbbff);
			UIEventListener guanzhuEvent = guanzhu.GetEventLis(true, true, null);
			guanzhuEvent.onClick += delegate(GameObject _go)
			{
				alertContainer = UtilG.Destory<RgContainer>(alertContainer);
			};
			return alertContainer;
		}

        /// <summary>
        /// Central alert builder, and the only one here that other members reuse. type picks the
        /// button layout: 1 is a single centred button, 2 to 4 are left and right pairs at x = -108
        /// and 108, and 5 depends on game data. Any other type leaves the panel with no buttons. It
        /// returns the alert container, or null when parent or its transform is missing. _destory
        /// and _isDestory only take effect for type 1.
        /// </summary>
        public static RgContainer ShowSubmitAlert(RgContainer parent, string message, int depth = 10, MDele.MCallback sulDelegate = null, MDele.MCallback calDelegate = null, int type = 2, bool _destory = false, bool _isDestory = true)
		{
			if (alertContainer != null)
			{
				alertContainer = UtilG.Destory<RgContainer>(alertContainer);
			}
			if (parent == null || parent.tf == null)
			{
				UtilG.LogWarning("这是啥情况. UWinTool.ShowSubmitAlert的容器不存在");
				return null;
			}
			alertContainer = RgCreator.CreateContainer(parent, "alertContainer", 0f, 0f, depth, -1100f);
			alertContainer.SetPanel(false).depth = depth;
			alertContainer.SetPanel(false).sortingOrder = depth;
			UtilUI.WinScaleEffect2(alertContainer, alertContainer, null);
			// The cover layer gets a click handler only in type 1 when _destory is true.
			RgSprite coverLayer = UtilUI.CreateCoverLayerForPre(alertContainer, 153u);
			RgContainer contentContainer = RgCreator.CreateContainer(alertContainer, "submitAlertContent", 0f, 0f, 2, 0f);
			// The panel is 662 by 246. The message sits at y = 35 and wraps at 580, and every
			// button row sits at y = -65.
			RgSprite preBg = RgCreator.CreateSprite(contentContainer, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_7", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
			preBg.SetStyle(UIBasicSprite.Type.Sliced);
			preBg.SetWH(662f, 246f);
			RgLabel descLab = RgCreator.CreateText(contentContainer, string.Empty, 0f, 35f, 23, 26, UIWidget.Pivot.Center, 0f, 0xfaecbbff);
			descLab.SetMaxWidth(580);
			descLab.Text = message;
			descLab.SpacingY = 5;
			if (type == 1)
			{
				RgSprite queren = RgCreator.CreateSprite(contentContainer, "internalNGUI/Atlas/BasePre/BasePre", "bg_3", 0f, -65f, 3, UIWidget.Pivot.Center, 0f);
				RgCreator.CreateSprite(contentContainer, "internalNGUI/Atlas/BasePre/BasePre", "queren", 0f, -65f, 5, UIWidget.Pivot.Center, 0f);
                UIEventListener quedingEvent = queren.GetEventLis(false, true, null);
                quedingEvent.onClick += delegate(GameObject go)
				{
                    // When _isDestory is false, the alert stays open after confirm. The callback
                    // or other code must then close it, for example with DestoryAlertContainer.
                    if (_isDestory)
                    {
                        alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                    }
                    if (sulDelegate != null)
                    {
                        sulDelegate();
                    }
				};
				// Clicking the cover layer closes the alert without calling either callback.
				if (_destory)
				{
					UIEventListener maskEvent = coverLayer.GetEventLis(false, false, null);
					maskEvent.onClick += delegate(GameObject _obj)
					{
						alertContainer = UtilG.Destory<RgContainer>(alertContainer);
					};
				}
				RgSprite tPress = RgCreator.CreateSprite(contentContainer, "internalNGUI/Atlas/BasePre/BasePre", "btn_3", 0f, -65f, 4, UIWidget.Pivot.Center, 0f);
				tPress.active = false;
				quedingEvent.onPress += delegate(GameObject _obj, bool _press)
				{
					if (_press)
					{
						tPress.active = true;
					}
					else
					{
						tPress.active = false;
					}
				};
			}
			else if (type == 2)
			{
				// In type 2 the left button calls sulDelegate and the right one calls calDelegate.
				// Both destroy the alert first. Types 1 and 2 draw from the BasePre atlas, while
				// types 3 to 5 use the externalNGUI atlases.
				RgSprite queren = RgCreator.CreateSprite(contentContainer, "internalNGUI/Atlas/BasePre/BasePre", "bg_3", -108f, -65f, 3, UIWidget.Pivot.Center, 0f);
				RgCreator.CreateSprite(contentContainer, "internalNGUI/Atlas/BasePre/BasePre", "queren", -108f, -65f, 5, UIWidget.Pivot.Center, 0f);
				RgSprite tPress = RgCreator.CreateSprite(contentContainer, "internalNGUI/Atlas/BasePre/BasePre", "btn_3", -108f, -65f, 4, UIWidget.Pivot.Center, 0f);
				tPress.active = false;
				UIEventListener quedingEvent = queren.GetEventLis(false, true, null);
				quedingEvent.onClick += delegate(GameObject go)
				{
					alertContainer = UtilG.Destory<RgContainer>(alertContainer);
					if (sulDelegate != null)
					{
                        sulDelegate();
					}
				};
				quedingEvent.onPress += delegate(GameObject _obj, bool _press)
				{
					if (_press)
					{
						tPress.active = true;
					}
					else
					{
						tPress.active = false;
					}
				};
				RgSprite quxiao = RgCreator.CreateSprite(contentContainer, "internalNGUI/Atlas/BasePre/BasePre", "bg_3", 108f, -65f, 3, UIWidget.Pivot.Center, 0f);
				RgCreator.CreateSprite(contentContainer, "internalNGUI/Atlas/BasePre/BasePre", "quxiao", 108f, -65f, 5, UIWidget.Pivot.Center, 0f);
				RgSprite tPress1 = RgCreator.CreateSprite(contentContainer, "internalNGUI/Atlas/BasePre/BasePre", "btn_3", 108f, -65f, 4, UIWidget.Pivot.Center, 0f);
				tPress1.active = false;
				UIEventListener quxiaoEvent = quxiao.GetEventLis(false, true, null);
				quxiaoEvent.onClick += delegate(GameObject go)
				{
					alertContainer = UtilG.Destory<RgContainer>(alertContainer);
					if (calDelegate != null)
					{
                        calDelegate();
					}
				};
				quxiaoEvent.onPress += delegate(GameObject _obj, bool _press)
				{
					if (_press)
					{
						tPress1.active = true;
					}
					else
					{
						tPress1.active = false;
					}
				};
			}
			else if (type == 3)
			{
				RgSprite tiaozhuan = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "bg_3", -108f, -65f, 3, UIWidget.Pivot.Center, 0f);
				RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Text/Text", "qianwang", -108f, -65f, 5, UIWidget.Pivot.Center, 0f);
				RgSprite tPress = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "btn_3", -108f, -65f, 4, UIWidget.Pivot.Center, 0f);
				tPress.active = false;
				UIEventListener tiaozhuanEvent = tiaozhuan.GetEventLis(false, true, null);
				tiaozhuanEvent.onClick += delegate(GameObject go)
				{
					alertContainer = UtilG.Destory<RgContainer>(alertContainer);
					if (sulDelegate != null)
					{
                        sulDelegate();
					}
				};
				tiaozhuanEvent.onPress += delegate(GameObject _obj, bool _press)
				{
					if (_press)
					{
						tPress.active = true;
					}
					else
					{
						tPress.active = false;
					}
				};
				// In this right-hand button, the clickable background is held in tPress1 and the
				// hidden pressed overlay is held in buttonshu.
				RgSprite tPress1 = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 108f, -65f, 3, UIWidget.Pivot.Center, 0f);
				RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Text/Text", "quxiao", 108f, -65f, 5, UIWidget.Pivot.Center, 0f);
				RgSprite buttonshu = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 108f, -65f, 4, UIWidget.Pivot.Center, 0f);
				buttonshu.active = false;
				UIEventListener buttonshuEvent = tPress1.GetEventLis(false, true, null);
				buttonshuEvent.onClick += delegate(GameObject go)
				{
					alertContainer = UtilG.Destory<RgContainer>(alertContainer);
					if (calDelegate != null)
					{
                        calDelegate();
					}
				};
				buttonshuEvent.onPress += delegate(GameObject _obj, bool _press)
				{
					if (_press)
					{
						buttonshu.active = true;
					}
					else
					{
						buttonshu.active = false;
					}
				};
			}
			else if (type == 4)
			{
				// Type 4 adds a close button near the top-right corner at (280, 112), which closes
				// the alert with no callback. The left button then calls sulDelegate and the right
				// one calls calDelegate.
				RgSprite closeButton = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 280f, 112f, 1, UIWidget.Pivot.Center, 0f);
				UIEventListener listener = closeButton.GetEventLis(true, true, null);
				listener.onClick += delegate(GameObject go)
				{
					alertContainer = UtilG.Destory<RgContainer>(alertContainer);
				};
				RgSprite zhaohuan = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "bg_3", -108f, -65f, 3, UIWidget.Pivot.Center, 0f);
				RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Text/Text", "zhaohuan", -108f, -65f, 5, UIWidget.Pivot.Center, 0f);
				RgSprite tPress = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "btn_3", -108f, -65f, 4, UIWidget.Pivot.Center, 0f);
				tPress.active = false;
				UIEventListener zhaohuanEvent = zhaohuan.GetEventLis(false, true, null);
				zhaohuanEvent.onClick += delegate(GameObject go)
				{
					alertContainer = UtilG.Destory<RgContainer>(alertContainer);
					if (sulDelegate != null)
					{
                        sulDelegate();
					}
				};
				zhaohuanEvent.onPress += delegate(GameObject _obj, bool _press)
				{
					if (_press)
					{
						tPress.active = true;
					}
					else
					{
						tPress.active = false;
					}
				};
				RgSprite zhandou = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 108f, -65f, 3, UIWidget.Pivot.Center, 0f);
				RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Text/Text", "kaishizhandou", 108f, -65f, 5, UIWidget.Pivot.Center, 0f);
				RgSprite tPress1 = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 108f, -65f, 4, UIWidget.Pivot.Center, 0f);
				tPress1.active = false;
				UIEventListener zhandouEvent = zhandou.GetEventLis(false, true, null);
				zhandouEvent.onClick += delegate(GameObject go)
				{
					alertContainer = UtilG.Destory<RgContainer>(alertContainer);
					if (calDelegate != null)
					{
                        calDelegate();
					}
				};
				zhandouEvent.onPress += delegate(GameObject _obj, bool _press)
				{
					if (_press)
					{
						tPress1.active = true;
					}
					else
					{
						tPress1.active = false;
					}
				};
			}
			else if (type == 5)
			{
				// Type 5 has two forms. When cbfa equals 1, a single centred button calls only
				// calDelegate. Otherwise the left button calls sulDelegate and the right one calls
				// calDelegate. In both forms the button showing the same text sprite calls
				// calDelegate.
				if (Dt.inst.dCub.cbfa == 1)
				{
					RgSprite queren = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, -65f, 3, UIWidget.Pivot.Center, 0f);
					RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Text/Text", "guanbi", 0f, -65f, 5, UIWidget.Pivot.Center, 0f);
					RgSprite tPress1 = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 0f, -65f, 4, UIWidget.Pivot.Center, 0f);
					tPress1.active = false;
					UIEventListener quedingEvent = queren.GetEventLis(false, true, null);
					quedingEvent.onClick += delegate(GameObject go)
					{
						alertContainer = UtilG.Destory<RgContainer>(alertContainer);
						if (calDelegate != null)
						{
                            calDelegate();
						}
					};
					quedingEvent.onPress += delegate(GameObject _obj, bool _press)
					{
						if (_press)
						{
							tPress1.active = true;
						}
						else
						{
							tPress1.active = false;
						}
					};
				}
				else
				{
					RgSprite queren = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "bg_3", -108f, -65f, 3, UIWidget.Pivot.Center, 0f);
					RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Text/Text", "chongzhi_2", -108f, -65f, 5, UIWidget.Pivot.Center, 0f);
					RgSprite tPress = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "btn_3", -108f, -65f, 4, UIWidget.Pivot.Center, 0f);
					tPress.active = false;
					UIEventListener quedingEvent = queren.GetEventLis(false, true, null);
					quedingEvent.onClick += delegate(GameObject go)
					{
						alertContainer = UtilG.Destory<RgContainer>(alertContainer);
						if (sulDelegate != null)
						{
                            sulDelegate();
						}
					};
					quedingEvent.onPress += delegate(GameObject _obj, bool _press)
					{
						if (_press)
						{
							tPress.active = true;
						}
						else
						{
							tPress.active = false;
						}
					};
					RgSprite quxiao = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 108f, -65f, 3, UIWidget.Pivot.Center, 0f);
					RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Text/Text", "guanbi", 108f, -65f, 5, UIWidget.Pivot.Center, 0f);
					RgSprite tPress1 = RgCreator.CreateSprite(contentContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 108f, -65f, 4, UIWidget.Pivot.Center, 0f);
					tPress1.active = false;
					UIEventListener quxiaoEvent = quxiao.GetEventLis(false, true, null);
					quxiaoEvent.onClick += delegate(GameObject go)
					{
						alertContainer = UtilG.Destory<RgContainer>(alertContainer);
						if (calDelegate != null)
						{
                            calDelegate();
						}
					};
					quxiaoEvent.onPress += delegate(GameObject _obj, bool _press)
					{
						if (_press)
						{
							tPress1.active = true;
						}
						else
						{
							tPress1.active = false;
						}
					};
				}
			}
			return alertContainer;
		}

		/// <summary>
		/// Shows a short prompt that slides in, stays, then slides up, fades and destroys itself.
		/// Every earlier prompt still in mShowTextPromptContList is tweened toward (_x, 40) and
		/// dimmed before the new one is added. parent is used before any check, so it must not be
		/// null.
		/// </summary>
		public static void ShowTextPrompt(RgContainer parent, string message, int depth = 10, float _x = 0)
		{
			ESound.Create(parent.go, "externalSound/Effect/world_info_tip", null, false);
			RgContainer container = RgCreator.CreateContainer(parent, "tContainer", 0f, 0f, depth, -1100f);
			container.SetPanel(false).depth = depth;
			container.SetPanel(false).sortingOrder = depth;
			int count = mShowTextPromptContList.Count;
			// Entries that are null or have lost their transform are skipped but left in the list.
			// An entry is removed only by its own prompt's final handler.
			for (int i = 0; i < count; i++)
			{
				RgContainer cont = mShowTextPromptContList[i];
				if (cont != null && cont.tf != null)
				{
					cont.SetTweenPos(_x, 40f, 0.1f, UITweener.Style.Once);
					UIPanel newPanel = cont.go.GetComponent<UIPanel>();
					if (newPanel != null)
					{
						// Mathf.Min only ever lowers alpha. A panel at 1 drops to 0.6, while one
						// already at 0.3 stays at 0.3.
						newPanel.alpha = Mathf.Min(0.6f, newPanel.alpha);
					}
				}
			}
			mShowTextPromptContList.Add(container);
			// subCont starts at y = -50 and scale 0.1. The scale pop (0.1 to 1.2 to 1) and the 0.5
			// s slide up to y = 0 run at the same time.
			RgContainer subCont = RgCreator.CreateContainer(container, "TContainer", _x, -50f, 0, 0f);
			subCont.SetScale(0.1f);
			RgSprite Spr = RgCreator.CreateSprite(subCont, "internalNGUI/Atlas/BasePre/BasePre", "bg_18", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
			Spr.SetStyle(UIBasicSprite.Type.Sliced);
			Spr.SetWH(400f, 40f);
			RgLabel content = RgCreator.CreateText(subCont, string.Empty, 0f, -2f, 12, 22, UIWidget.Pivot.Center, 0f, 0xfaecbbff);
			content.SetMaxWidth(510);
			content.Text = message;
			content.SetColor(Color.yellow);
			content.SpacingY = 5;
			TweenScale tTweenScale = subCont.SetTweenTowardScale(1.2f, 0.1f, UITweener.Style.Once);
			RgView.SetTweenMethod(tTweenScale, UITweener.Method.EaseIn);
			EventDelegate.Add(tTweenScale.onFinished, delegate
			{
				tTweenScale = subCont.SetTweenTowardScale(1f, 0.1f, UITweener.Style.Once);
			}, true);
			TweenPosition tTweenPos = subCont.SetTweenTowardPos(_x, 0f, 0.5f, UITweener.Style.Once);
			RgView.SetTweenMethod(tTweenPos, UITweener.Method.EaseOut);
			// After the slide ends there is a 1 s delay. The panel then fades over 0.4 s while
			// subCont slides to y = 50. When that slide ends, the container leaves the shared list
			// and is destroyed.
			EventDelegate.Add(tTweenPos.onFinished, delegate
			{
				subCont.RegisterDelay(delegate
				{
					RgTweenUIPanel.Begin(container.go, 0.4f, 0f);
					tTweenPos = subCont.SetTweenTowardPos(_x, 50f, 0.5f, UITweener.Style.Once);
					RgView.SetTweenMethod(tTweenPos, UITweener.Method.EaseOut);
					EventDelegate.Add(tTweenPos.onFinished, delegate
					{
						if (mShowTextPromptContList.Contains(container))
						{
							mShowTextPromptContList.Remove(container);
						}
						if (container != null)
						{
							container = UtilG.Destory<RgContainer>(container);
						}
					}, true);
				}, 1f);
			}, true);
		}

		/// <summary>
		/// Checks a limit before a fight. Type 1 warns when the pet unit count has reached slot.
		/// Type 2 warns when any rune set numbered 1 to 10 holds 30 or more runes. Other type
		/// values never produce a warning. With a warning it returns the type 2 ShowSubmitAlert,
		/// with both callbacks passed through. Without one it calls sulDelegate at once when
		/// _progress is set and returns null.
		/// </summary>
		public static RgContainer CheckFightCondition(RgContainer parent, int type = 1, int depth = 10, MDele.MCallback sulDelegate = null, MDele.MCallback calDelegate = null, bool _progress = true)
		{
			string msg = string.Empty;
			if (type == 1)
			{
				if (Dt.inst.dPetTest.unitList.Count >= Dt.inst.dPetTest.slot)
				{
					msg = Lang.inst().Get(2, 201, new object[0]);
				}
			}
			else if (type == 2)
			{
				// Keys 1 to 10 are seeded with zero so the count increment can index them without
				// a missing-key error. A rune whose runeSet lies outside that range would throw
				// KeyNotFoundException at the increment.
				Dictionary<RDRune.RuneSet, int> runeCountDic = new Dictionary<RDRune.RuneSet, int>();
				for (int j = 1; j <= 10; j++)
				{
					runeCountDic.Add((RDRune.RuneSet)j, 0);
				}
				// Missing rune data is treated as no warning: sulDelegate runs when _progress is
				// set, and the method returns null.
				if (Dt.inst.dRune == null || Dt.inst.dRune.runeList == null)
				{
					if (_progress && sulDelegate != null)
					{
                        sulDelegate();
					}
					return null;
				}
				for (int i = 0; i < Dt.inst.dRune.runeList.Count; i++)
				{
					runeCountDic[Dt.inst.dRune.runeList[i].runeSet]++;
				}
				// Sets are checked in ascending order and the loop stops at the first hit. If sets
				// 2 and 5 both hold 30 or more runes, the message names set 2.
				for (int j = 1; j <= 10; j++)
				{
					if (runeCountDic[(RDRune.RuneSet)j] >= 30)
					{
						msg = Lang.inst().Get(2, 202, new object[]
						{
							UtilText.RuneSetEnum((RDRune.RuneSet)j)
						});
						break;
					}
				}
			}
			if (!string.IsNullOrEmpty(msg))
			{
				RgContainer cont = ShowSubmitAlert(parent, msg, depth, sulDelegate, calDelegate, 2, false, true);
				return cont;
			}
			// With _progress false, a caller can use this as a pure test: a null return means no
			// warning was shown and no callback ran.
			if (_progress && sulDelegate != null)
			{
				sulDelegate();
			}
			return null;
		}

		/// <summary>
		/// Closes the shared alert and the mask container from outside the builders. Each field is
		/// replaced with the value UtilG.Destory returns.
		/// </summary>
		public static void DestoryAlertContainer()
		{
			alertContainer = UtilG.Destory<RgContainer>(alertContainer);
			maskContainer = UtilG.Destory<RgContainer>(maskContainer);
		}
	}
}
