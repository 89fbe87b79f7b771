/*
 * Window for a repeated paid draw with a cat model. Init builds the static layout, plays the
 * entrance effect and sends the plutus HTTP request. AddMes, AddCat, AddEffect and ShowText are
 * public and are not called inside this class. AddMes reads Dt.inst.dZhaocaimao: n is split on '/'
 * into two counts, b is shown as a percent, and l is split on '/' into a gem cost and a gold
 * amount (kept in mGoldNum). Yao, the cat's click handler, uses the same fields to decide between
 * a prompt, a direct action request, a top-up alert and a gem-spend confirmation. AddEffect
 * creates mEffCont, which ShowText needs, and shows the hitCount multiplier.
 */
using System;
using UnityEngine;

namespace com.rg.VeldeTor
{
    public class UWinZhaocaimao : UWin
    {
        public UMain mRt;
        public RgContainer mWinCont;
        public RgContainer mMesCont;
        public RgContainer mEffCont;
        private RgSprite mArrow;
        private RgSprite mGoldIcon;
        private RgSprite mGemIcon;
        private GameObject mGo;
        private DNetZhaocaimao mData;
        private int mGoldNum;
        /// <summary>
        /// Multiplier shown by AddEffect. Yao resets it to 1, and AddEffect shows no multiplier
        /// label while it is 1; any other value has to be set from outside.
        /// </summary>
        public float hitCount = 1;

        /***** METHOD *****/
        public UWinZhaocaimao()
        {
        }

        public override void Init(
            UMain _uMain)
        {
            mRt = _uMain;
            AddStatic();
            if (mWinCont != null && mWinCont.tf != null)
            {
                UtilUI.SetWinNewEffect2(mWinCont);
            }
            // The request goes out after the layout exists, so the data it returns has containers
            // to fill.
            RgNetwork.SendHttp(mRt, "plutus", string.Empty, 0);
        }

        /// <summary>
        /// 静态内容
        /// </summary>
        /// <returns>void</returns>
        private void AddStatic()
        {
            UtilUI.CreateColorCoverLayer(this, 1f);
            // The container is destroyed and rebuilt, so a repeat Init does not stack layouts.
            mWinCont = UtilG.Destory(mWinCont);
            mWinCont = RgCreator.CreateContainer(this, "mWinCont", 0f, 0f, 0, 0f);
            mWinCont.SetPanel(false).depth = 3;
            RgSprite _bg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, -6f, 1, UIWidget.Pivot.Center, 0f);
            _bg.SetStyle(UIBasicSprite.Type.Sliced);
            _bg.SetWH(764, 536);
            // 添加关闭按钮
            RgSprite _close = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 344, 254, 5, UIWidget.Pivot.Center, 0f);
            UIEventListener _cllis = _close.GetEventLis(true, true, null);
            _cllis.onClick += CloseWin;

            // 标题背景
            RgSprite _titbg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0f, 257, 2, UIWidget.Pivot.Center, 0f);
            _titbg.SetScale(1.5f);
            RgTexture _stagetext = RgCreator.CreateTexture(mWinCont, "externalNGUI/Textures/dajinzhaolai_bg_1", "dajinzhaolai_bg_1", 0f, 263, 5, UIWidget.Pivot.Center);
            // 添加背景条
            RgTexture _bgStrip = RgCreator.CreateTexture(mWinCont, "externalNGUI/Textures/dajinzhaolai_bg_2", "dajinzhaolai_bg_2", 140, -45, 3, UIWidget.Pivot.Center);

            RgSprite tBg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", -230, -46, 2, UIWidget.Pivot.Center, 0);
            tBg.SetStyle(UIBasicSprite.Type.Sliced);
            tBg.SetWH(272, 414);

            RgSprite tIcon1 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "gold_icon_3", 302, -200.7f, 4, UIWidget.Pivot.Center, -800);
            RgSprite tCou0 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_130", -373, 185, 5, UIWidget.Pivot.Center, 0);
            RgSprite tCou2 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_130", 373, 185, 5, UIWidget.Pivot.Center, 0);
            tCou2.tf.localEulerAngles = new Vector3(0, 180, 0);
            RgSprite tCou3 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_130", -381, -235, 5, UIWidget.Pivot.Center, 0);
            RgSprite tCou4 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_130", 381, -235, 5, UIWidget.Pivot.Center, 0);
            tCou4.tf.localEulerAngles = new Vector3(0, 180, 0);

            RgSprite tBg2 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", 0, 190, 2, UIWidget.Pivot.Center, 0);
            tBg2.SetStyle(UIBasicSprite.Type.Sliced);
            tBg2.SetWH(734, 36);
            RgLabel tLab = RgCreator.CreateText(mWinCont, Lang.inst().Get(2, 241), 0, 190, 10, 26, UIWidget.Pivot.Center, 0f, 4209818623);
            tLab.SetGradient(4294902015, 3949003007);
            tLab.SetOutline(102, 1, 1);

            RgSprite tIcon2 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "gold_icon_5", -239, 90, 4, UIWidget.Pivot.Center, 0);

            RgSprite tBg3 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", -230, -9, 2, UIWidget.Pivot.Center, 0);
            tBg3.SetStyle(UIBasicSprite.Type.Sliced);
            tBg3.SetWH(250, 90);

            RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Text/Text", "jinrishengyu", -282, 6, 3, UIWidget.Pivot.Center, 0);
            RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Text/Text", "baojilv", -293, -29, 3, UIWidget.Pivot.Center, 0);

            RgSprite tBg4 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -230, -153, 2, UIWidget.Pivot.Center, 0);
            tBg4.SetStyle(UIBasicSprite.Type.Sliced);
            tBg4.SetWH(250, 184);
            RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Text/Text", "yujihuode", -230, -87, 3, UIWidget.Pivot.Center, 0);
            RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_30", -330, -87, 3, UIWidget.Pivot.Center, 0);
            RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_30", -130, -87, 3, UIWidget.Pivot.Center, 0);

            RgSprite tBg5 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_13", -230, -129, 3, UIWidget.Pivot.Center, 0);
            tBg5.SetStyle(UIBasicSprite.Type.Sliced);
            tBg5.SetWH(236, 46);
            RgSprite tBg6 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_14", -230, -196, 3, UIWidget.Pivot.Center, 0);
            tBg6.SetStyle(UIBasicSprite.Type.Sliced);
            tBg6.SetWH(236, 87);

            // The arrow and gold icon are stored in fields because AddMes destroys them when the
            // first count in n is 0.
            mArrow = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_1", -243, -130, 4, UIWidget.Pivot.Center, 0);
            mArrow.SetScale(0.5f);
            mArrow.RZ = 180;
            mGoldIcon = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "gold_icon", -135, -130, 4, UIWidget.Pivot.Center, 0);
            mGoldIcon.SetScale(0.6f);
        }

        // 添加猫
        public void AddCat()
        {
            // A 470 x 400 sliced sprite over the cat's area acts as the click target for Yao, so
            // taps on the 3D model area reach the handler.
            RgSprite _poszhao = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_14", 140, -53, 9, UIWidget.Pivot.Center, 0f);
            _poszhao.SetStyle(UIBasicSprite.Type.Sliced);
            _poszhao.SetWH(470, 400);
            _poszhao.SetColor(0xFFFFFF01);

            UIEventListener _plis = _poszhao.GetEventLis(false, false, null);
            _plis.onClick += Yao;

            // Loaded from Resources and placed under mWinCont at scale 150 and z -300 so it
            // renders in front of the panel. Yao toggles this object, so AddCat must run before
            // the first tap.
            mGo = (GameObject)Instantiate(Resources.Load("Model/zhaocaimao/zhaocaimao", typeof(GameObject)));
            mGo.transform.parent = mWinCont.tf;
            mGo.transform.localScale = new Vector3(150f, 150f, 150f);
            mGo.transform.localPosition = new Vector3(150f, -170f, -300f);
            mGo.transform.localEulerAngles = new Vector3(20f, 180f, 0f);
            UtilG.SetTreeLayer(go.transform, "Layer_UI");
            Animator animator = mGo.GetComponent<Animator>();
            animator.Play("yao");
        }

        // 添加信息
        public void AddMes()
        {
            // 添加控件
            mMesCont = UtilG.Destory(mMesCont);
            mMesCont = RgCreator.CreateContainer(mWinCont, "mMesCont", 0f, 0f, 0, 0f);
            if (Dt.inst.dZhaocaimao == null)
            {
                return;
            }
            DNetZhaocaimao _data = Dt.inst.dZhaocaimao;
            mData = Dt.inst.dZhaocaimao;
            RgCreator.CreateText(mMesCont, "NGUI/Font/num", _data.n, -182, 6, 9, 24, UIWidget.Pivot.Center, 0f, 4209818623);
            RgCreator.CreateText(mMesCont, "NGUI/Font/num", _data.b + "%", -182, -29, 9, 24, UIWidget.Pivot.Center, 0f, 4209818623);
            string[] _nn = null;
            // The first number in n drives three cases. For example, with n = "0/5" the icons are
            // removed and a text is shown instead. With n = "5/5" (both numbers equal) another
            // text is shown and no gem cost. With n = "3/5" and l = "20/1000" the gem label shows
            // 20 with a gem icon, and 1000 is stored in mGoldNum and shown.
            _nn = _data.n.Split('/');
            if (int.Parse(_nn[0]) == 0)
            {
                mArrow = UtilG.Destory(mArrow);
                mGoldIcon = UtilG.Destory(mGoldIcon);
                mGemIcon = UtilG.Destory(mGemIcon);
                RgLabel tProp = RgCreator.CreateText(mMesCont, Lang.inst().Get(2, 242), -341, -132, 9, 22, UIWidget.Pivot.Left, 0f, 4209818623);
            }
            else
            {
                string[] _dd = _data.l.Split('/');
                int _last = int.Parse(_dd[0]);
                if (int.Parse(_nn[0]) == int.Parse(_nn[1]))
                {
                    RgCreator.CreateText(mMesCont, Lang.inst().Get(2, 148), -304, -132, 9, 22, UIWidget.Pivot.Center, 0f, 4209818623);
                }
                else
                {
                    RgLabel mPropLab = RgCreator.CreateText(mMesCont, "NGUI/Font/num", _last + "", -341, -132, 9, 22, UIWidget.Pivot.Left, 0f, 4209818623);
                    mPropLab.SetMaxWidthAndHeight(37, 22);
                    // The gem icon is destroyed before it is recreated, because AddMes can run
                    // more than once.
                    mGemIcon = UtilG.Destory(mGemIcon);
                    mGemIcon = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "gem_icon", -280, -132, 3, UIWidget.Pivot.Center, 0f);
                    mGemIcon.SetScale(0.6f);
                }
                // mGoldNum is set in both non-zero cases and is the base amount ShowText
                // multiplies.
                mGoldNum = int.Parse(_dd[1]);
                RgLabel mProp2Lab = RgCreator.CreateText(mMesCont, "NGUI/Font/num", mGoldNum + "", -235, -132, 9, 22, UIWidget.Pivot.Left, 0f, 4209818623);
                mProp2Lab.SetMaxWidthAndHeight(76, 22);
            }
        }

        public void ShowText(
            float _double=1)
        {
            UtilG.Log("_double=====================" + _double);
            RDMail.Award _res = new RDMail.Award();
            _res.flag = 6;
            // The cast truncates toward zero: mGoldNum = 1000 with _double = 1.5 gives 1500, while
            // 333 * 1.5 = 499.5 gives 499.
            _res.num = (int)(mGoldNum *_double);
            // The award is drawn into mEffCont, so AddEffect must have run first to create it; Z =
            // -500 brings it forward.
            RgContainer _awd = UWinTool.GetSingleAward(_res, mEffCont);
            _awd.Z = -500;
        }
        // 添加特效
        public void AddEffect()
        {
            Sound.instance.Play("externalSound/Effect/zhaocaimao_golden_collect");
            // Each call replaces the effect container, which also clears the labels and awards
            // left from the previous draw.
            mEffCont = UtilG.Destory(mEffCont);
            mEffCont = RgCreator.CreateContainer(mWinCont, "mEffCont", 0f, 0f, 0, 0f);
            GameObject _obj = Util3D.PlayParticleEffect(mEffCont.tf, "Effect/Rg/Prefab/zhaocaimao/zhaocaimao_effects", new Vector3(140, 200, -500), -1f, -1f, true);
            _obj.transform.localScale = new Vector3(100, 100, 100);
            UtilG.SetTreeLayer(_obj.transform, "Layer_UI");

            // After 0.1 s, and only when hitCount is not 1, a multiplier label pops from scale 0.1
            // to 1 in 0.2 s. It then rises to y = 143 while fading to zero alpha over 3 s, and is
            // destroyed when the position tween ends.
            mEffCont.RegisterDelay(delegate ()
            {
                if (hitCount == 1) { return; }
                RgLabel tHitCount = RgCreator.CreateText(mEffCont, "倍率 x" + hitCount, 156, -200, 10, 50, UIWidget.Pivot.Center, -1000, 4209818623);
                tHitCount.SetGradient(0xFF0000FF, 0xFFFF00FF);
                tHitCount.SetScale(0.1f);
                TweenScale _scale = tHitCount.SetTweenTowardScale(1f, 0.2f, UITweener.Style.Once);
                EventDelegate.Add(_scale.onFinished, delegate ()
                {
                    TweenPosition _pos = tHitCount.SetTweenTowardPos(156, 143, 3, UITweener.Style.Once);
                    TweenColor _color = tHitCount.SetTweenTowardAlpha(0, 3, UITweener.Style.Once);
                    EventDelegate.Add(_pos.onFinished, delegate ()
                    {
                        tHitCount = UtilG.Destory(tHitCount);
                    }, true);
                }, true);
            }, 0.1f);
        }
        // 摇奖
        public void Yao(GameObject _go)
        {
            // The multiplier is reset before every attempt, so a value left from the previous draw
            // is not shown again.
            hitCount = 1;
            DNetZhaocaimao _data = Dt.inst.dZhaocaimao;
            string[] _nn = null;
            _nn = _data.n.Split('/');
            // Uses the same split as AddMes and expects Dt.inst.dZhaocaimao to be loaded: 0 as the
            // first count gives a prompt, and equal counts send the action request at once with no
            // gem check.
            if (int.Parse(_nn[0]) == 0)
            {
                UWinTool.ShowTextPrompt(mWinCont, Lang.inst().Get(2, 243));
            }
            else
            {
                string[] _dd = _data.l.Split('/');
                int _last = int.Parse(_dd[0]);
                if (int.Parse(_nn[0]) == int.Parse(_nn[1]))
                {
                    RgNetwork.SendHttp(mRt, "action", "&key=o1", 9);
                }
                else
                {
                    UtilG.Log(_last + "======================" + Dt.inst.dCub.g);
                    // Dt.inst.dCub.g is compared with the gem cost: with l = "20/1000" and g = 15
                    // the top-up alert is shown; with g = 20 or more the spend confirmation is
                    // shown.
                    if (_last > Dt.inst.dCub.g)
                    {
                        // The cat model is hidden while a dialog is open, and the dialog callbacks
                        // show it again.
                        mGo.SetActive(false);
                        UWinTool.ShowSubmitAlert(mWinCont, Lang.inst().Get(2, 103), 10,
                         delegate ()
                         {
                             TheSDK.instance.ZalvaliaPayAction();
                         }, delegate ()
                         {
                             mGo.SetActive(true);
                         });

                    }
                    else
                    {
                        mGo.SetActive(false);
                        // When confirmed, the same action request as in the equal-counts case is
                        // sent and the cat is shown again; cancelling only shows it again.
                        UWinTool.SaleSurePanel(mWinCont, _last, Cf.ItemKindEnum.Gem, 3, 10,
                        delegate ()
                        {
                            RgNetwork.SendHttp(mRt, "action", "&key=o1", 9);
                            mGo.SetActive(true);
                        }, delegate ()
                        {
                            mGo.SetActive(true);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public override void CloseWin(GameObject _go)
        {
            // Teardown waits for the exit effect: the base close runs, then UMain removes this
            // window, rebuilds the initial screen with false and removes the background.
            UtilUI.SetWinNewEffect3(mWinCont, delegate ()
            {
                base.CloseWin(_go);
                mRt.RemoveWinZhaocaimao();
                mRt.UpdateInitial(false);
                mRt.RemoveUBg();
            });
        }        
    }
}
