/*
 * Builds and drives the loading and download screens: a loading layer with a percent label, a
 * filled bar, a description line and a fog animation that slides with progress; a bottom-right
 * background-download indicator; and modal boards shown before and after a full-resource download.
 * Init must run first, because AddCont creates mLoading, which every later view is parented to.
 * Each update method checks its targets in a fixed order and writes only to the first one present,
 * so the same update calls feed whichever view is currently built.
 */
using UnityEngine;
using System;

namespace com.rg.VeldeTor
{
    public class UAsset : RgContainer
    {
        UMain mRt;

        /// <summary>
        /// Self-contained 900×26 bar with a caption, built once from the constructor under
        /// parentCont at pos; precent and text keep the last values it was given.
        /// </summary>
        public class Progress
        {
            public RgContainer parentCont;
            public Vector2 pos;
            public float precent;
            public string text;

            RgSprite mBar;
            RgLabel mInfo;

            public Progress(RgContainer _parent, Vector2 _pos)
            {
                parentCont = _parent;
                pos = _pos;

                Init();
            }

            void Init()
            {
                RgContainer tCont = RgCreator.CreateContainer(parentCont, "tCont", pos.x, pos.y);
                RgSprite tBj = RgCreator.CreateSprite(tCont, Cf.mBasePr, "flag_94", 0, 0, 3, UIWidget.Pivot.Center);
                tBj.SetStyle(UIBasicSprite.Type.Sliced);
                tBj.SetWH(900f, 26);

                RgSprite tBg = RgCreator.CreateSprite(tCont, Cf.mBasePr, "flag_92", 0, 0, 5, UIWidget.Pivot.Center);
                tBg.SetStyle(UIBasicSprite.Type.Sliced);
                tBg.SetWH(900f, 26);

                // The left pivot at x = -450, half of 900, pins the fill's left edge to the
                // frame's left edge, so changing Width grows the fill rightwards only.
                mBar = RgCreator.CreateSprite(tCont, Cf.mBasePr, "flag_93", -450f, 0, 4, UIWidget.Pivot.Left);
                mBar.SetStyle(UIBasicSprite.Type.Sliced);
                mBar.SetWH(900f, 26);

                // The right pivot at x = 450 lines the caption's right edge up with the bar's
                // right end, 30 units above its centre line.
                mInfo = RgCreator.CreateText(tCont, " ", 450f, 30f, 5, 22, UIWidget.Pivot.Right);
                mInfo.SetColor(Color.white);
                mInfo.CancelOutline();
            }

            /// <summary>
            /// _precent is a fraction, not a percentage: 0.25 gives a fill width of 900 × 0.25 =
            /// 225. _finish runs on every call with a value of 1 or more, and only when the bar
            /// exists.
            /// </summary>
            public void DownLoadBarProgress(float _precent = 0, MDele.MCallback _finish = null)
            {
                UtilG.Log("DownLoadBarProgress _precent = " + _precent);
                precent = _precent;
                if (mBar != null)
                {
                    mBar.Width = 900f * precent;
                    if (_precent >= 1)
                    {
                        if (_finish != null)
                        {
                            _finish();
                        }
                    }
                }
            }

            public void DownLoadTextProgress(string _str)
            {
                text = _str;
                if (mInfo != null)
                {
                    mInfo.Text = text;
                }
            }
        }

        RgContainer mLoading;//激活这个会显示loading
        RgLabel mLoadingDescTxt = null;
        RgLabel mLoadingTxt = null;//百分比
        int mCurrentProgress = 0;//百分比 传递进来的值
        GameObject mParticleGo;//粒子 不需要回收这里

        RgAnimation mFog;//动画雾

        RgContainer mDownLoad;//NGUILoading

        Progress mCurtProgress = null;//进度条
        Progress mTotalProgress = null;//进度条

        RgSprite mLoadingBar = null;//百分比

        RgContainer mBgDownloadCont = null;  //右下角后台下载
        RgLabel mBgDownloadProgress = null;
        RgContainer mBgDownloadSubCont = null;  //右下角后台下载
        RgLabel mBgDownloadSubProgress = null;
        /// <summary>
        /// Count of outstanding show requests for the sub indicator, used by the bool-only
        /// UpdateSubBgDownload so that the indicator hides only after as many hides as shows.
        /// </summary>
        int mBgSubCounter = 0;

        public UAsset() { }

        public void Init(UMain _context)
        {
            mRt = _context;
            AddCont();
        }

        void AddCont()
        {
            mLoading = RgCreator.CreateContainer(this, "mLoading");
            mLoading.SetPanel(false).depth = 10;
            mLoading.SetPanel(false).sortingOrder = 10;

            // The old container is handed to UtilG.Destory and the field takes its return value
            // before a new one is made, rather than simply being overwritten.
            mDownLoad = UtilG.Destory(mDownLoad);
            mDownLoad = RgCreator.CreateContainer(mLoading, "mDownLoad");

            RgCreator.CreateSprite(mDownLoad, Cf.mBasePrePr, "bg_42", 0, -210f);
            // The filled sprite starts empty and fills horizontally; UpdateSubProgress sets its
            // amount to percent / 100, so 40 shows 0.4 of the bar.
            mLoadingBar = RgCreator.CreateSprite(mDownLoad, Cf.mBasePrePr, "bg_42", 0, -188f, 3);
            mLoadingBar.Height = 10;
            mLoadingBar.SetStyle(UIBasicSprite.Type.Filled);
            mLoadingBar.SetFillAmount(0f);
            mLoadingBar.SetFillAmountDir(UIBasicSprite.FillDirection.Horizontal);

            mLoadingTxt = RgCreator.CreateText(mDownLoad, "0%", 0, -212f);

            RgSprite tBj = RgCreator.CreateSprite(mDownLoad, Cf.mBasePrePr, "bg_white", 0, -250f);
            tBj.SetColor(Color.black);
            tBj.SetAlpha(0.5f);
            tBj.SetStyle(UIBasicSprite.Type.Sliced);
            tBj.SetWH(895f, 46f);

            mLoadingDescTxt = RgCreator.CreateText(mDownLoad, "精彩的一天~~~", 0, -250f, 10, 20);
            mLoadingDescTxt.SpacingX = 4;
            mLoadingDescTxt.SetColor(UInt32.MaxValue);
            mLoadingDescTxt.SetOutline(0x222626ff, 1, 1);

            mLoadingDescTxt.SetMaxWidth(800);


            mFog = UtilG.Destory(mFog);
            // Created at x = 400, the position UpdateProgress moves it to at 100%.
            mFog = RgCreator.CreateAnimation(mDownLoad, Cf.mFeitingPr + "/" + "Feiting", 400, -158.4f, 5, UIWidget.Pivot.Right);
            mFog.Play(-1, 5);

            UpdateProgress(0);

        }

        public void RemoveCont()
        {
            // Only mDownLoad is destroyed; mLoading and the background-download widgets stay, and
            // fields such as mLoadingTxt are not cleared here.
            mDownLoad = UtilG.Destory(mDownLoad);

        }
        public void RemoveDownload()
        {
            Cf.IS_CLICKANIM = false;
            RemoveCont();
            mCurtProgress = null;
            mCurtProgress = null;
        }

        public void SetShow(bool _show)
        {
            if (mLoading != null)
            {
                mLoading.active = _show;
            }

        }

        //显示进度
        public void UpdateProgress(float _precent)
        {
            // Target order: the main loading label while its tf exists, then the total Progress
            // bar, then the background-download label; only the first match is updated.
            if (mLoadingTxt != null && mLoadingTxt.tf != null)
            {
                // Casting truncates, so 99.9 shows as 99% and the fog stops short of its end.
                int tProress = (int)_precent;
                if (tProress >= 100)
                {
                    mLoadingTxt.Text = tProress + "%";
                }
                else if (tProress <= 1)
                {
                    mLoadingTxt.Text = tProress + "%";
                }
                else
                {
                    mLoadingTxt.Text = tProress + "%";
                }

                // The fog's x runs linearly from -370 at 0% to -370 + 770 = 400 at 100%; at 50% it
                // sits at 15.
                mFog.SetPos(new Vector3(-370f + tProress / 100f * 770, -158.4f, 0));
            }
            else if (mTotalProgress != null)
            {
                UtilG.Log("_precent = " + _precent);
                // Progress bars take a 0–1 fraction, so the 0–100 value is divided by 100; the
                // finish callback does nothing.
                mTotalProgress.DownLoadBarProgress(_precent / 100f, () =>
                {
                    return;
                });
            }
            else if (mBgDownloadProgress != null && mBgDownloadProgress.tf != null)
            {
                int tProress = (int)_precent;
                mBgDownloadProgress.Text = tProress + "%";
            }
        }

        public void UpdateSubProgress(float _precent)
        {
            // Prefers mCurtProgress when it is set; otherwise the filled bar from AddCont is
            // updated, provided its tf still exists.
            if (mCurtProgress != null)
            {
                mCurtProgress.DownLoadBarProgress(_precent / 100f, () => { UtilG.Log("SubProgress xiazaiwanbi"); return; });
            }
            else if (mLoadingBar != null && mLoadingBar.tf != null)
            {
                mLoadingBar.SetFillAmount((float)_precent / 100f);
            }
        }

        public void UpdateProgressDesc(string _desc)
        {
            if (mLoadingDescTxt != null && mLoadingDescTxt.tf != null)
            {
                mLoadingDescTxt.Text = _desc;
            }
            else if (mTotalProgress != null)
            {
                mTotalProgress.DownLoadTextProgress(string.Empty);
            }
        }

        public void UpdateSubProgressDesc(string _desc)
        {
            if (mCurtProgress != null)
            {
                mCurtProgress.DownLoadTextProgress(_desc);
            }
        }

        /// <summary>
        /// Switches to the corner indicator; the main download view and any earlier indicator are
        /// passed to removal first.
        /// </summary>
        public void StartBgDownload()
        {
            RemoveCont();
            RemoveBgDownload();

            mBgDownloadCont = RgCreator.CreateContainer(mLoading, "BackgroundDownloadCont");
            mBgDownloadCont.RegulateAdapter(UIWidget.Pivot.BottomRight);
            RgAnimation tAni = RgCreator.CreateAnimation(mBgDownloadCont, Cf.mHoutaiAniPr, 434f, -278f);
            tAni.Play(-1, 20);
            mBgDownloadProgress = RgCreator.CreateText(mBgDownloadCont, " ", 433f, -229f, 10, 25);

            // The sub indicator sits 65 units left of the main one, with its own animation and
            // label, and starts hidden until UpdateSubBgDownload shows it.
            mBgDownloadSubCont = RgCreator.CreateContainer(mBgDownloadCont, "mBgDownloadSubCont");
            RgAnimation tSubAni = RgCreator.CreateAnimation(mBgDownloadSubCont, Cf.mHoutaiAniPr, 369f, -278f);
            tSubAni.Play(-1, 20);
            mBgDownloadSubProgress = RgCreator.CreateText(mBgDownloadSubCont, " ", 368f, -229f, 10, 25);
            mBgDownloadSubCont.active = false;
        }
        /// <summary>
        /// Shows or hides the sub indicator directly from _show without touching mBgSubCounter; the
        /// float is written as is, so 42.5 appears as 42.5%.
        /// </summary>
        public void UpdateSubBgDownload(float _rate, bool _show)
        {
            if (_show)
            {
                if (!mBgDownloadSubCont.active)
                {
                    mBgDownloadSubCont.active = true;
                }
                if (mBgDownloadSubProgress != null)
                {
                    mBgDownloadSubProgress.Text = _rate + "%";
                }
            }
            else
            {
                if (mBgDownloadSubCont.active)
                {
                    mBgDownloadSubCont.active = false;
                }
            }
        }

        /// <summary>
        /// Reference-counted visibility: after two shows and one hide the counter is 1 and the
        /// indicator stays; the second hide brings it to 0 and hides it. The reset to 0 happens
        /// only when the container exists and is active.
        /// </summary>
        public void UpdateSubBgDownload(bool _show)
        {
            if (_show)
            {
                mBgSubCounter++;
                if (mBgDownloadSubCont != null && !mBgDownloadSubCont.active)
                {
                    mBgDownloadSubCont.active = true;
                }
            }
            else
            {
                mBgSubCounter--;
                if (mBgDownloadSubCont != null && mBgDownloadSubCont.active)
                {
                    if (mBgSubCounter <= 0)
                    {
                        mBgSubCounter = 0;
                        mBgDownloadSubCont.active = false;
                    }
                }
            }
        }
        public void UpdateBgDownload(float _rate)
        {
            if (mBgDownloadProgress != null)
            {
                mBgDownloadProgress.Text = _rate + "%";
            }
        }
        public void RemoveBgDownload()
        {
            mBgDownloadProgress = UtilG.Destory(mBgDownloadProgress);
            mBgDownloadCont = UtilG.Destory(mBgDownloadCont);
        }

        /// <summary>
        /// 过场资源后提示是否继续下载
        /// </summary>
        public void ShowGoToFullRes(MDele.MCallback _callback)
        {
            // Replaces whatever mDownLoad held with a fresh container holding a cover layer and
            // then the board, whose button click runs _callback.
            RemoveCont();
            mDownLoad = RgCreator.CreateContainer(mLoading, "mDownLoad");
            UtilUI.CreateCoverLayer(mDownLoad, 119u);
            RgContainer tDownLoadBoard = DownLoadBoard(mDownLoad, "救世主大人,这也是修", "行的一课哦！", "anzhuangwanzhengyouxibao", "kaishixiazai", (GameObject go) =>
            {
                if (_callback != null)
                {
                    _callback();
                }
                return;
            });

            // Top-left pivot at (0, 100) inside the board, wrapped at 400 wide; [00FF33]…[-]
            // colours the enclosed text through inline colour markup.
            RgLabel tChat1 = RgCreator.CreateText(tDownLoadBoard, "为了获得更高质量的游戏体验，请您进行完整游戏内容下载。\n" +
                                                                  "完成下载后可获得[00FF33]【顶级生命御守套装】[-]哦！感谢您的支持！", 0, 100f, 5, 22, UIWidget.Pivot.TopLeft);
            tChat1.SetMaxWidth(400);
            tChat1.SpacingY = 10;
            tChat1.CancelOutline();

            RgLabel tChat2 = RgCreator.CreateText(tDownLoadBoard, "安装包内容较大，为保证不会产生流量的消耗，请确认在有稳定WIFI的环境下进行下载哦！", 0, -40f, 5, 22, UIWidget.Pivot.TopLeft);
            tChat2.SetMaxWidth(400);
            tChat2.SpacingY = 10;
            tChat2.SetColor(0XFE705FFF);
            tChat2.CancelOutline();

        }

        public void ShowDownloading()
        {
        }

        /// <summary>
        /// 资源下载已完成 提示继续访问主线步骤
        /// </summary>
        public void ShowDownloadCompleted(MDele.MCallback _callback)
        {
            RemoveCont();
            mDownLoad = RgCreator.CreateContainer(mLoading, "mDownLoad");
            UtilUI.CreateCoverLayer(mDownLoad, 119u);

            RgContainer tDownLoadBoard = DownLoadBoard(mDownLoad, "那么让我们继续救世之", "旅吧！", "youxianzhuangwancheng", "queding", (GameObject _go) =>
            {
                if (_callback != null)
                {
                    _callback();
                }
                return;
            });

            RgLabel tChat1 = RgCreator.CreateText(tDownLoadBoard, "安装完整游戏奖励已发送至邮箱，感谢您的支持", 0, 100f, 5, 22, UIWidget.Pivot.TopLeft);
            tChat1.SetMaxWidth(400);
            tChat1.SpacingY = 10;
            tChat1.CancelOutline();

            // Six sample runes with runeIdx 1 to 6, all sharing the same set, quality, star count
            // and level 0. The third argument to GetRuneItem2 steps by 70 (25, 95, …, 375), and
            // the icons are parented to mDownLoad rather than to the board.
            for (int i = 0; i < 6; i++)
            {
                RDRune tmp = new RDRune();
                tmp.runeIdx = (RDRune.RuneIdx)(i + 1);
                tmp.runeSet = RDRune.RuneSet.YongSheng;
                tmp.strenLv = 0;
                tmp.quality = RDRune.RuneQuality.Hero;
                tmp.star = 3;
                UtilIcon.GetRuneItem2(mDownLoad, tmp, 25 + i * 70).SetScale(0.6f);
            }
        }

        /// <summary>
        /// Builds the shared dialog and returns its container so callers can add text to it: a
        /// sliced panel on the right, a mirrored portrait on the left, two speech columns, a title
        /// image and one button whose click runs _fun.
        /// </summary>
        RgContainer DownLoadBoard(RgContainer _parent, string _chat1, string _chat2
        , string _titleName
        , string _btnName
        , UIEventListener.VoidDelegate _fun = null)
        {
            RgContainer tCont = RgCreator.CreateContainer(_parent, "tCont");

            RgTexture tBj = RgCreator.CreateTexture(tCont, "internalNGUI/Textures/panel_0", "panel_0", 200, -23, 2);
            tBj.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 53f + 72f));
            tBj.SetWH(480f, 400f);
            tBj.GetCollider();

            RgSprite tNameBg = RgCreator.CreateSprite(tCont, Cf.mBasePr, "panel_name_bg", 200f, 160f);
            tNameBg.SetWH(406f, 50f);

            UWinTool.CreatPetPainted(tCont, -255f, -87.5f).tf.localEulerAngles = new Vector3(0f, 180f, 0f);
            RgSprite tChat1Bg = RgCreator.CreateSprite(tCont, Cf.mBasePr, "bg_55", -394f, 126f, 10);
            RgLabel tChat1 = RgCreator.CreateText(tCont, _chat1, -400f, 250, 11, 25, UIWidget.Pivot.Top);
            // A 25-wide limit at font size 25 leaves room for about one character per line, so
            // each chat string reads as a vertical column; _chat2 sits 30 units left of _chat1.
            tChat1.SetMaxWidth(25);
            tChat1.SetColor(Color.white);

            RgLabel tChat2 = RgCreator.CreateText(tCont, _chat2, -430f, 250, 11, 25, UIWidget.Pivot.Top);
            tChat2.SetMaxWidth(25);
            tChat2.SetColor(Color.white);

            RgSprite tTitle = RgCreator.CreateSprite(mDownLoad, Cf.mTextPr, _titleName, 200f, 165f, 10);

            // Three sprites share the button position at depths 5, 6 and 7; the pressed sprite is
            // hidden until onPress shows it and is hidden again on release.
            RgSprite tBtn = RgCreator.CreateSprite(tCont, Cf.mBasePr, "bg_3", 200f, -160f, 5);
            RgSprite tBtnPress = RgCreator.CreateSprite(tCont, Cf.mBasePr, "btn_3", 200f, -160f, 6);
            RgSprite tBtnName = RgCreator.CreateSprite(tCont, Cf.mTextPr, _btnName, 200f, -160f, 7);
            tBtnPress.active = false;

            UIEventListener tUiEve = tBtn.GetEventLis();
            tUiEve.onPress += (GameObject _obj, bool _press) => { tBtnPress.active = _press; };
            if (_fun != null)
            {
                tUiEve.onClick += _fun;
            }

            return tCont;
        }
    }
}
