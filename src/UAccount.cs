/*
 * Runs the account flow before the game starts. Init either shows a built-in username/password
 * form when the SDK is a BasePC, or calls the platform SDK login. Network and SDK results come
 * back through the public Process* methods. After a successful login, GetLastServer picks a
 * server, and LoginGame builds the enter-game panel, which copies the player name and server into
 * Dt.inst before SDK verification. ProcessLoginAction then sends the login request, and GetHome
 * and ProcessHomeAfter hand the home model to RgDataGet. ProcessDBListener polls each frame until
 * the data is loaded, then opens the Home scene and removes the account UI. Every panel lives
 * under mStartCont and replaces mLoginCont, so widget fields such as mTip or mServTxt only point
 * into the panel built last.
 */
using System.Threading;
using UnityEngine;

namespace com.rg.VeldeTor
{
    public class UAccount : RgContainer
    {
        /// <summary>
        /// PlayerPrefs keys for the PC form's credentials. ProcessLoginOrReg(bool,string) stores
        /// them URL-escaped after a successful login, and UpdateLoginCont unescapes them to
        /// pre-fill the login form.
        /// </summary>
        private const string ACCOUNT_NAME = "account_name";
        private const string ACCOUNT_PWD = "account_pwd";

        /// <summary>
        /// ChangeAccountOnClickHandler compares the trimmed transfer-code text against this value
        /// and ignores input equal to it, just like empty input.
        /// </summary>
        private const string CHANGE_CODE_DEFAULT_STR = "请输入迁移码";

        private int severNum = -1;
        private UMain mRt;

        /// <summary>
        /// True builds the login form and false builds the register form, which adds a mail row.
        /// The flag also decides whether ProcessLoginOrReg sends type=login or type=register, so it
        /// must match the form on screen.
        /// </summary>
        private bool mShowLoginOrReg = true;
        private string mNameStr = string.Empty;
        private string mPwdStr = string.Empty;

        private RgInput mReNameInput;

        private RgLabel mPlayerName;
        private RgLabel mPlayerLv;

        private RgInput mNameInput;
        private RgInput mPwdInput;
        private RgInput mMailInput;

        private RgLabel mServTxt;

        private string mSerName = string.Empty;

        /// <summary>
        /// Placeholder for the new-name input. LoginGame's enter button treats a name equal to this
        /// text as no name entered and shows it in an alert. It is read from Lang once, when the
        /// object is constructed.
        /// </summary>
        private string NAME_DEFAULT = Lang.inst().Get(Lang.Index.LANG_2, 34) + string.Empty;

        /// <summary>
        /// Root container for every account panel. HiddenLoginForm destroys it together with
        /// mLoginCont, and all later panels and popups are created under it.
        /// </summary>
        public RgContainer mStartCont;
        /// <summary>
        /// The single visible panel. UpdateLoginCont, LoginGame and ChouseSevr each destroy it
        /// before creating a new one, so switching panels never stacks them.
        /// </summary>
        public RgContainer mLoginCont;

        private RgLabel mTip;

        private RgContainer mSeverList;

        private RgContainer mSeverMask;

        private RgLabel mLastSeverLabel;

        private RgLabel tSeverState;

        private bool mIsNewMachine = false;

        /// <summary>
        /// Server that LoginGame and ChouseSevr display and enter. Both read its fields without a
        /// null check, so it must be set first, either by GetLastServer in ProcessLoginOrReg or by
        /// ClickChouseSer.
        /// </summary>
        public MVersion.Ts mSelectedServerData = null;

        /// <summary>
        /// Home response saved by ProcessHomeAfter, so that ProcessData and ProcessDBListener can
        /// use it after the login form is gone.
        /// </summary>
        private RgModel mRgModel;
        /// <summary>
        /// Worker thread created only when ProcessData takes its threaded branch; ProcessDBListener
        /// interrupts it and clears the field once loading completes.
        /// </summary>
        private Thread mDbThread;

        /// <summary>
        /// Full-screen cover created by Init. On SDK platforms a tap on it calls the SDK login
        /// again, and a successful ProcessLoginOrReg disables its listener. ChangeAccount reassigns
        /// this field to the cover of the transfer window.
        /// </summary>
        private RgSprite mCoveredSprite;

        private ELoadDB mELoadDB;

        private RgInput mChangeCodeInput;
        private RgLabel mChangeCodeTipTxt;

        public UAccount()
        {

        }

        private bool IsSendRequest = true;

        /// <summary>
        /// Must run before anything else, because it sets mRt and creates mStartCont, which every
        /// panel uses as its parent.
        /// </summary>
        public void Init(UMain _rt)
        {
            mRt = _rt;
            mStartCont = RgCreator.CreateContainer(this, "mStart", 0f, 0f, 0, -500f);
            mCoveredSprite = UtilUI.CreateCoverLayerForPre(mStartCont);

            // Starts the account music only when no account sound is already held, so calling Init
            // again does not restart it.
            if (Sound.instance.mAccountESound == null)
            {
                Sound.instance.PlayAccount();
            }

            // PC builds show the local form at once. Other builds call the SDK login immediately
            // and hook the same call to the cover, so each later tap on the cover triggers the SDK
            // login again.
            if (VeldeTor.instance.theSDK is BasePC)
            {
                UpdateLoginCont(null);
            }
            else
            {
                UIEventListener luis = mCoveredSprite.GetEventLis(false, false);
                luis.onClick += (_go) =>
                {
                    VeldeTor.instance.theSDK.SDKGamedLogin();
                };
                VeldeTor.instance.theSDK.SDKGamedLogin();
            }
        }

        /// <summary>
        /// Destroys the current panel first and then the root that contains it. Assigning
        /// UtilG.Destory's result back is the same reset pattern every rebuild in this class uses.
        /// </summary>
        public void HiddenLoginForm()
        {
            mLoginCont = UtilG.Destory(mLoginCont);
            mStartCont = UtilG.Destory(mStartCont);
        }

        /// <summary>
        /// Rebuilds the whole PC form in the mode given by mShowLoginOrReg. The GameObject argument
        /// is ignored, which is why the toggle buttons pass null.
        /// </summary>
        private void UpdateLoginCont(GameObject _obj)
        {
            mLoginCont = UtilG.Destory(mLoginCont);
            mLoginCont = RgCreator.CreateContainer(mStartCont, "mCont");
            // offestY moves the password row down 50 in login mode. secondY (set below) moves it
            // up 31 in register mode, to make room for the mail row at -147.
            var offestY = -0f;
            if (mShowLoginOrReg)
            {
                offestY = -50f;
            }
            RgTexture rgTexture = RgCreator.CreateTexture(mLoginCont, "internalNGUI/Textures/panel_1", "panel_1", 0f, -30f, 1);
            rgTexture.GetCollider();
            rgTexture.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 125f));
            rgTexture.SetWH(760f, 470f);
            RgSprite rgSprit = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_box_3", 0f, -30f, depth: 0);
            rgSprit.SetStyle(UIBasicSprite.Type.Sliced);
            rgSprit.SetWH(745f, 448f);
            rgSprit.SetAlpha(0.9f);
            RgTexture rgTexture2 = RgCreator.CreateTexture(mLoginCont, "internalNGUI/Textures/login_pic_2", "login_pic_2", 0f, 150f, 4);
            RgSprite rgSprit1 = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_16", 0f, -20f, 6);
            rgSprit1.SetStyle(UIBasicSprite.Type.Sliced);
            rgSprit1.SetWH(540f, 60f);
            rgSprit1.SetAlpha(0.5f);

            mNameInput = RgCreator.CreateInput(mLoginCont, string.Empty, 0f, -14f);
            mNameInput.SetDefalutInput("名字");//dialog_register_uname
            mNameInput.SetColor(4208764671u);
            mNameInput.SetHotRect(rgSprit1.Width, rgSprit1.Height);

            // Validation and server message label for ProcessLoginOrReg. It is recreated on every
            // rebuild, so any earlier message disappears when the mode changes.
            mTip = RgCreator.CreateText(mLoginCont, string.Empty, -270f, -203f, 3, 25, UIWidget.Pivot.Left, 0f, 4209818623u);
            mTip.SetMaxWidth(156);
            mTip.SetColor(4288230399u);

            int secondY = 0;
            if (!mShowLoginOrReg)
            {
                secondY = -31;
            }
            // Password row y, worked: login mode gives -52 + (-50) + 0 = -102; register mode gives
            // -52 + 0 + (-31) = -83.
            RgSprite rgSprit2 = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_16", 0f, -52f + offestY + secondY, 6);
            rgSprit2.SetStyle(UIBasicSprite.Type.Sliced);
            rgSprit2.SetWH(540f, 60f);
            rgSprit2.SetAlpha(0.5f);
            mPwdInput = RgCreator.CreateInput(mLoginCont, string.Empty, 0f, -52f + offestY + secondY);
            mPwdInput.Password = true;
            mPwdInput.SetDefalutInput(Lang.inst().Get(Lang.Index.LANG_2, 21));
            mPwdInput.SetColor(4208764671u);
            mPwdInput.SetHotRect(rgSprit2.Width, rgSprit2.Height);
            // Login mode pre-fills the inputs from PlayerPrefs. GetString returns an empty string
            // for missing keys, and an empty result leaves that input's placeholder in place.
            if (mShowLoginOrReg)
            {
                string accountName = PlayerPrefs.GetString(ACCOUNT_NAME);
                accountName = WWW.UnEscapeURL(accountName);
                string accountPwd = PlayerPrefs.GetString(ACCOUNT_PWD);
                accountPwd = WWW.UnEscapeURL(accountPwd);
                if (!string.IsNullOrEmpty(accountName))
                {
                    mNameInput.Value = accountName;
                }
                if (!string.IsNullOrEmpty(accountPwd))
                {
                    mPwdInput.Value = accountPwd;
                }
                RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "login_btn_denglu", 0f, -200f, 5);
                // The button art is drawn over a separate bg_3 sprite, and that sprite receives
                // the click. mLoginCont is passed as the listener parameter, but ProcessLoginOrReg
                // reads the input fields directly.
                RgSprite rgSprit4 = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "bg_3", 0f, -200f, 3);
                var eLis4 = rgSprit4.GetEventLis();
                eLis4.parameter = mLoginCont;
                eLis4.onClick += ProcessLoginOrReg;
                RgSprite rgSprit3 = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "login_btn_zhuce", 180, -200f, 4);
                UIEventListener eLis3 = rgSprit3.GetEventLis();
                // Switching to register flips the flag and rebuilds the form. Anything already
                // typed is discarded, and the register form starts with empty inputs.
                eLis3.onClick += (GameObject _go) =>
                {
                    mShowLoginOrReg = false;
                    UpdateLoginCont(null);
                };
                UtilUI.SetWinNewEffect2(mLoginCont);
            }
            else
            {
                RgSprite rgSprit2_1 = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_16", 0f, -147f, 6);
                rgSprit2_1.SetStyle(UIBasicSprite.Type.Sliced);
                rgSprit2_1.SetWH(540f, 60f);
                rgSprit2_1.SetAlpha(0.5f);
                mMailInput = RgCreator.CreateInput(mLoginCont, string.Empty, 0f, -147f);
                mMailInput.SetDefalutInput(Lang.inst().Get(Lang.Index.LANG_2, 22));
                mMailInput.SetColor(4208764671u);
                mMailInput.SetHotRect(rgSprit2_1.Width, rgSprit2.Height);
                // In register mode the centre button submits the registration and the right-hand
                // button goes back to the login form, the reverse of login mode.
                RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "login_btn_zhuce", 0f, -213f, 5);
                RgSprite rgSprit4 = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "bg_3", 0f, -213f, 3);
                var eLis4 = rgSprit4.GetEventLis();
                eLis4.parameter = mLoginCont;
                eLis4.onClick += ProcessLoginOrReg;
                RgSprite rgSprit3 = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "login_btn_denglu", 180, -213f, 4);
                UIEventListener eLis3 = rgSprit3.GetEventLis();
                eLis3.onClick += (GameObject _go) =>
                {
                    mShowLoginOrReg = true;
                    UpdateLoginCont(null);
                };
            }

        }

        /// <summary>
        /// Public entry that only rebuilds the enter-game panel, using the current
        /// mSelectedServerData and Dt.inst server values.
        /// </summary>
        public void SDKChangeServerSucc()
        {
            LoginGame();
        }

        /// <summary>
        /// Builds the enter-game panel. mReNameInput is destroyed first, so later in the enter
        /// handler a non-null mReNameInput means this panel is showing the new-name input.
        /// </summary>
        private void LoginGame()
        {
            mLoginCont = UtilG.Destory(mLoginCont);
            mLoginCont = RgCreator.CreateContainer(mStartCont, "mCont");
            mReNameInput = UtilG.Destory<RgInput>(mReNameInput);
            RgTexture rgTexture = RgCreator.CreateTexture(mLoginCont, "internalNGUI/Textures/panel_1", "panel_1", 0f, -30f, 1);
            rgTexture.GetCollider();
            rgTexture.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 125f));
            rgTexture.SetWH(760f, 470f);
            RgSprite rgSprit = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_box_3", 0f, -30f, depth: 0);
            rgSprit.SetStyle(UIBasicSprite.Type.Sliced);
            rgSprit.SetWH(745f, 448f);
            rgSprit.SetAlpha(0.9f);
            RgTexture rgTexture2 = RgCreator.CreateTexture(mLoginCont, "internalNGUI/Textures/login_pic_2", "login_pic_2", 0f, 150f, 4);

            mTip = RgCreator.CreateText(mLoginCont, string.Empty, 0f, -82f, 3, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
            mTip.SetColor(4288230399u);

            RgSprite rgSprit1 = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_16", 0f, -8f, 6);
            rgSprit1.SetStyle(UIBasicSprite.Type.Sliced);
            rgSprit1.SetWH(540f, 60f);
            rgSprit1.SetAlpha(0.5f);

            // A server entry with a non-empty name shows that name and level as labels. The level
            // label starts 20 units right of the name's half width; for example, a width of 80
            // puts it at -30 + 40 + 20 = 30.
            if (mSelectedServerData.name != null && mSelectedServerData.name != string.Empty)
            {
                mPlayerName = RgCreator.CreateText(mLoginCont, mSelectedServerData.name, -30f, -8f, 9, 24, UIWidget.Pivot.Center, 0f, 4209818623u);
                mPlayerLv = RgCreator.CreateText(mLoginCont, "LV" + mSelectedServerData.lvl, -30f + mPlayerName.Width / 2f + 20f, -8f, 9, 24, UIWidget.Pivot.Left, 0f, 4209818623u);
            }
            else
            {
                mReNameInput = RgCreator.CreateInput(mLoginCont, string.Empty, 0f, -8f, 23, 22f, 22f);
                mReNameInput.SetMaxLimit(16);
                mReNameInput.SetDefalutInput(NAME_DEFAULT);
                mReNameInput.FontStyle = FontStyle.Italic;
                mReNameInput.SetColor(4208764671u);
                mReNameInput.SetHotRect(500f, rgSprit1.Height);
                mReNameInput.SetMaxLines(1);
            }
            // The server URL is always copied. ID and name are copied only while dSdkData is 0;
            // ProcessLoginAction sets dSdkData to 1 on success, and after that the values already
            // in Dt.inst are kept.
            Dt.inst.dServerURL = mSelectedServerData.w;

            if (Dt.inst.dSdkData == 0)
            {
                Dt.inst.dServerURL = mSelectedServerData.w;
                Dt.inst.dServerID = mSelectedServerData.i;
                Dt.inst.dServerName = mSelectedServerData.n;
            }
            UtilG.Log("Dt.inst.dSdkData----------------" + Dt.inst.dSdkData);
            UtilG.Log("dServerName----------------" + Dt.inst.dServerName);
            RgSprite rgSprit2 = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_16", 0f, -80f, 6);
            rgSprit2.SetStyle(UIBasicSprite.Type.Sliced);
            rgSprit2.SetWH(540f, 60f);
            rgSprit2.SetAlpha(0.5f);
            Debug.Log("Sever Name = " + Dt.inst.dServerName);
            mServTxt = RgCreator.CreateText(mLoginCont, Dt.inst.dServerName, 0f, -80f, 9, 24, UIWidget.Pivot.Center, 0f, 4209818623u);
            mServTxt.SetColor(4208764671u);
            RgSprite rgSprit3 = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", GetStateIconByState(mSelectedServerData.f), 230f, -80f, 8);
            // Tapping the server row calls the SDK's server switcher; ChengServerName can
            // afterwards refresh the label from Dt.inst.
            UIEventListener eLis3 = rgSprit2.GetEventLis(false);
            eLis3.onClick += (GameObject _go) =>
            {
                TheSDK.instance.ZalvaliaChangeService();
            };
            RgSprite rgSprit2_1 = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "bg_3", 0f, -173f, 6);
            rgSprit2_1.SetStyle(UIBasicSprite.Type.Sliced);
            rgSprit2_1.SetWH(540f, 85f);
            RgSprite rgSprit4 = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "jinruyouxi", 0f, -173f, 7);
            var eLis4 = rgSprit2_1.GetEventLis();
            // Enter button. It first records TW_FISRT_OPEN = 2, then checks the server state.
            // Servers matching o == "2" or f == "4" show the ServerInfo popup and stop here, the
            // same test ClickChouseSer uses.
            eLis4.onClick += (GameObject _go) =>
            {
                if (PlayerPrefs.GetInt("TW_FISRT_OPEN", 0) == 2) { }
                else
                {
                    PlayerPrefs.SetInt("TW_FISRT_OPEN", 2);
                }

                if (!string.IsNullOrEmpty(mSelectedServerData.o))
                {
                    if (mSelectedServerData.o.Equals("2") || mSelectedServerData.f.Equals("4"))
                    {
                        ServerInfo(mStartCont, mSelectedServerData);
                        return;
                    }
                }
                // In new-name mode, empty or placeholder text raises an alert and aborts. In
                // existing-role mode, the label text becomes both dPlayerName and Cf.roleName.
                if (mReNameInput != null)
                {
                    if (mReNameInput.Text == NAME_DEFAULT || mReNameInput.Text == string.Empty)
                    {
                        UWinTool.ShowSubmitAlert(UI.instance.uMain, NAME_DEFAULT, 20, null, null, 1, true, true);
                        return;
                    }
                    Dt.inst.dPlayerName = mReNameInput.Text;
                }
                else if (mPlayerName != null)
                {
                    Dt.inst.dPlayerName = mPlayerName.Text;
                    Cf.roleName = mPlayerName.Text;
                }
                // Verification is requested only when a name was found. ProcessLoginAction's
                // success branch needs the same non-empty dPlayerName before it sends the login
                // request.
                if (!string.IsNullOrEmpty(Dt.inst.dPlayerName))
                {
                    TheSDK.instance.VerifyServiceLoginInfo();
                }
            };
            UtilUI.SetWinNewEffect2(mLoginCont);
        }

        /// <summary>
        /// Updates whichever mServTxt was assigned last. After LoginGame that is the
        /// selected-server label; after ChouseSevr it is the label of the last list row.
        /// </summary>
        public void ChengServerName()
        {
            mServTxt.Text = Dt.inst.dServerName;
        }

        /// <summary>
        /// Acts on a verification result code. Only 0 proceeds: with a name set, it marks dSdkData
        /// = 1 and sends "login" with the URL-escaped nickname. Codes 1, 2, 3 and -1 show localized
        /// prompts, 100 shows a fixed text, and any other code does nothing.
        /// </summary>
        public void ProcessLoginAction(int ResultCode)
        {
            switch (ResultCode)
            {
                case 0:
                    if (!string.IsNullOrEmpty(Dt.inst.dPlayerName))
                    {
                        Dt.inst.dSdkData = 1;
                        UtilG.Log("伺服器验证成功 进行登陆操作");
                        Debug.Log("用户验证成功 进行登陆操作");
                        RgNetwork.SendHttp(mRt, "login", "&type=login&nickname=" + WWW.EscapeURL(Dt.inst.dPlayerName));
                    }
                    break;
                case 1:
                    //关闭
                    UtilG.Log("------------1、關閉------------");
                    UWinTool.ShowTextPrompt(mLoginCont, Lang.inst().Get(Lang.Index.LANG_2, 1801));
                    break;
                case 2:
                    //维护
                    UtilG.Log("------------2、維護------------");
                    UWinTool.ShowTextPrompt(mLoginCont, Lang.inst().Get(Lang.Index.LANG_2, 1802));
                    break;
                case 3:
                    //未开服
                    UtilG.Log("------------未開服------------");
                    UWinTool.ShowTextPrompt(mLoginCont, Lang.inst().Get(Lang.Index.LANG_2, 1803));
                    break;
                case 100:
                    UWinTool.ShowTextPrompt(mLoginCont, "用户信息验证失败");
                    break;
                case -1:
                    UtilG.Log("------------伺服器验证成功驗證錯誤------------");
                    UWinTool.ShowTextPrompt(mLoginCont, Lang.inst().Get(Lang.Index.LANG_2, 1804));
                    break;
            }
        }

        /// <summary>
        /// Click adapter that opens the transfer window in its default input mode.
        /// </summary>
        private void ChangeAccountClickHandler(GameObject _go)
        {
            ChangeAccount();
        }

        private RgContainer mChangeAccountCont;
        /// <summary>
        /// Builds the account-transfer window inside mLoginCont on a new panel at
        /// UIPanel.nextUnusedDepth, so it draws above existing panels. The default mode has a code
        /// input, a close button and a confirm button that sends the code. Success mode has only a
        /// message, and its confirm removes the account UI and logs out. Any earlier window is
        /// destroyed first.
        /// </summary>
        private void ChangeAccount(bool _showSuccess = false)
        {
            mChangeAccountCont = UtilG.Destory(mChangeAccountCont);
            mChangeAccountCont = RgCreator.CreateContainer(mLoginCont, "ChangeAccountCont", 0, 0, 10);
            mChangeAccountCont.SetPanel(false).depth = UIPanel.nextUnusedDepth;
            mCoveredSprite = UtilUI.CreateCoverLayerForPre(mChangeAccountCont, 153u);
            RgSprite rgSprit3 = RgCreator.CreateSprite(mChangeAccountCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_7", 0f, 0f);
            rgSprit3.SetStyle(UIBasicSprite.Type.Sliced);
            rgSprit3.SetWH(692f, 506f);
            rgSprit3.SetAlpha(0.9f);
            RgSprite rgSprit = RgCreator.CreateSprite(mChangeAccountCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_3", 0f, 28f);
            rgSprit.SetStyle(UIBasicSprite.Type.Sliced);
            rgSprit.SetWH(648f, 366f);
            rgSprit.SetAlpha(0.9f);
            RgSprite rgSprit1 = RgCreator.CreateSprite(mChangeAccountCont, "internalNGUI/Atlas/BasePre/BasePre", "bg_3", 0f, -195f, 7);
            RgSprite rgSprit2 = RgCreator.CreateSprite(mChangeAccountCont, "internalNGUI/Atlas/BasePre/BasePre", "queren", 0f, -195f, 8);
            UIEventListener eLis1 = rgSprit1.GetEventLis();
            if (!_showSuccess)
            {
                RgSprite rgSprit0 = RgCreator.CreateSprite(mChangeAccountCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_16", 0f, 46f, 6);
                rgSprit0.SetStyle(UIBasicSprite.Type.Sliced);
                rgSprit0.SetWH(540f, 60f);
                rgSprit0.SetAlpha(0.5f);
                mChangeCodeInput = RgCreator.CreateInput(mChangeAccountCont, string.Empty, 0f, 46f);
                mChangeCodeInput.SetDefalutInput(Lang.inst().Get(Lang.Index.LANG_2, 40));
                mChangeCodeInput.SetColor(4208764671u);
                mChangeCodeInput.SetHotRect(rgSprit0.Width, rgSprit0.Height);
                mChangeCodeTipTxt = RgCreator.CreateText(mChangeAccountCont, string.Empty, 0f, -5f, 3, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
                mChangeCodeTipTxt.SetMaxWidth(500);
                mChangeCodeTipTxt.SetColor(4288230399u);
                eLis1.onClick += ChangeAccountOnClickHandler;
                RgSprite closeImg = RgCreator.CreateSprite(mChangeAccountCont, "internalNGUI/Atlas/BasePre/BasePre", "close_btn", 260, 203f, 2);
                var closeEli = closeImg.GetEventLis(false);
                closeEli.onClick += this.CloseChangeAccountWin;
            }
            else
            {
                mChangeCodeTipTxt = RgCreator.CreateText(mChangeAccountCont, string.Empty, 0f, 46f, 3, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
                mChangeCodeTipTxt.SetMaxWidth(500);
                mChangeCodeTipTxt.SetColor(4288230399u);
                eLis1.onClick += (_go) =>
                {
                    mRt.RemoveAccount();
                    TheSDK.instance.Logout();
                };
            }
        }

        private void CloseChangeAccountWin(GameObject _go)
        {
            mChangeAccountCont = UtilG.Destory(mChangeAccountCont);
        }

        /// <summary>
        /// Trims the code and ignores it when it is empty or equals CHANGE_CODE_DEFAULT_STR.
        /// Otherwise it sends movedev, with the device's locally stored user info as b and the code
        /// as d. The tip is cleared so no earlier message stays visible.
        /// </summary>
        private void ChangeAccountOnClickHandler(GameObject _go)
        {
            string strChangeCode = mChangeCodeInput.Text;
            strChangeCode = strChangeCode.Trim();
            if (string.IsNullOrEmpty(strChangeCode) || strChangeCode.Equals(CHANGE_CODE_DEFAULT_STR))
            {
                return;
            }
            string strCode = strChangeCode;
            string strThe = TheSDK.instance.GetLocalUserInfoByDeviceId(TheSDK.instance.GetDeviceId());
            RgNetwork.SendHttp(UI.instance.uMain, "movedev", "&type=movedev&b=" + strThe + "&d=" + strCode);
            mChangeCodeTipTxt.Text = string.Empty;
        }

        /// <summary>
        /// On success, stores the returned devicetoken and rebuilds the window in success mode
        /// before the tip text is set. That order puts the server's stat message into the new
        /// window's label; on failure it goes into the input window's label.
        /// </summary>
        public void ProcessChangeAccount(bool _rs, RgModel _model)
        {
            if (_rs)
            {
                TheSDK.instance.WriteLocalUseInfo(_model.devicetoken);
                ChangeAccount(true);
            }
            mChangeCodeTipTxt.Text = _model.stat;
        }

        /// <summary>
        /// Requests giveupbydevice, passing the locally stored user info as b and the current dUid
        /// as d.
        /// </summary>
        void GetDeleteAccount()
        {
            RgNetwork.SendHttp(mRt, "giveupbydevice", "&type=giveupbydevice&b=" + TheSDK.instance.ReadLocalUseInfo() + "&d=" + Dt.inst.dUid);
        }

        /// <summary>
        /// Always shows the server's stat text. The alert's confirm callback acts only when _result
        /// is true: it clears local user info, removes the account UI and logs out.
        /// </summary>
        public void ProcessGetDeleteAccount(bool _result, string _stat)
        {
            UWinTool.ShowSubmitAlert(mLoginCont, _stat, 100, () =>
            {
                if (!_result) return;
                Debug.Log("DELETE SUCCESS");
                TheSDK.instance.ClearLocalUserInfo();
                mRt.RemoveAccount();
                TheSDK.instance.Logout();
            }, null, 1, false, true);
        }

        /// <summary>
        /// Works only while LoginGame's new-name input exists, because mReNameInput is dereferenced
        /// directly.
        /// </summary>
        public void UpdatePlayerName(string _str)
        {
            mReNameInput.Text = _str;
        }

        /// <summary>
        /// Builds the server selection panel. It contains a back button to LoginGame, a legend of
        /// the four state icons, the currently selected server, and a scrollable list of every
        /// entry in Dt.inst.dVersion.ts, where each row click goes to ClickChouseSer.
        /// </summary>
        private void ChouseSevr()
        {
            mLoginCont = UtilG.Destory(mLoginCont);
            mLoginCont = RgCreator.CreateContainer(mStartCont, "mCont");
            RgSprite rgSprit = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "back_btn_1", -289.5f, 181f, 6);
            UIEventListener eLis = rgSprit.GetEventLis();
            eLis.onClick += (GameObject _obj) =>
            {
                LoginGame();
            };
            RgSprite rgSprit2 = RgCreator.CreateSprite(mLoginCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_7", 0f, -30f, 1);
            rgSprit2.SetStyle(UIBasicSprite.Type.Sliced);
            rgSprit2.SetWH(700f, 470f);
            RgContainer cont1 = RgCreator.CreateContainer(mLoginCont, "tContOne", -36f, -122f);
            RgLabel rgLabel = RgCreator.CreateText(cont1, Lang.inst().Get(Lang.Index.LANG_2, 23), -162f, 280f, 9, 24, UIWidget.Pivot.Left, 0f, 4209818623u);
            rgLabel.SetMaxWidthAndHeight(120, 26);
            rgLabel.CancelOutline();
            // The legend uses the fixed codes 3, 2, 1 and 4, so its icons come from the same
            // GetStateIconByState mapping as the list rows.
            RgSprite stateSprite1 = RgCreator.CreateSprite(cont1, "internalNGUI/Atlas/BasePre/BasePre", GetStateIconByState("3"), -188f, 280f, 6);
            RgLabel rgLabel1 = RgCreator.CreateText(cont1, Lang.inst().Get(Lang.Index.LANG_2, 24), -32f, 280f, 9, 24, UIWidget.Pivot.Left, 0f, 4209818623u);
            rgLabel1.SetMaxWidthAndHeight(120, 26);
            rgLabel1.CancelOutline();
            RgSprite stateSprite2 = RgCreator.CreateSprite(cont1, "internalNGUI/Atlas/BasePre/BasePre", GetStateIconByState("2"), -59f, 280f, 6);
            RgLabel rgLabel2 = RgCreator.CreateText(cont1, Lang.inst().Get(Lang.Index.LANG_2, 35), 99f, 280f, 80, 24, UIWidget.Pivot.Left, 0f, 4209818623u);
            rgLabel2.SetMaxWidthAndHeight(120, 26);
            rgLabel2.CancelOutline();
            RgSprite stateSprite3 = RgCreator.CreateSprite(cont1, "internalNGUI/Atlas/BasePre/BasePre", GetStateIconByState("1"), 71f, 280f, 6);
            RgLabel rgLabel3 = RgCreator.CreateText(cont1, Lang.inst().Get(Lang.Index.LANG_2, 25), 233f, 280f, 9, 24, UIWidget.Pivot.Left, 0f, 4209818623u);
            rgLabel3.SetMaxWidthAndHeight(120, 26);
            rgLabel3.CancelOutline();
            RgSprite stateSprite4 = RgCreator.CreateSprite(cont1, "internalNGUI/Atlas/BasePre/BasePre", GetStateIconByState("4"), 205f, 280f, 6);

            RgContainer cont2 = RgCreator.CreateContainer(mLoginCont, "tContTwo", 0f, -110);
            RgLabel rgLabel4 = RgCreator.CreateText(cont2, Lang.inst().Get(Lang.Index.LANG_2, 26), -250f, 220f, 9, 24, UIWidget.Pivot.Left, 0f, 4209818623u);
            rgLabel4.CancelOutline();
            RgSprite serverChoiceChildBgImg = RgCreator.CreateSprite(cont2, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_16", 0f, 170, 6);
            serverChoiceChildBgImg.SetStyle(UIBasicSprite.Type.Sliced);
            serverChoiceChildBgImg.SetWH(500f, 60f);
            serverChoiceChildBgImg.SetAlpha(0.5f);

            if (mSelectedServerData.lvl != null && mSelectedServerData.lvl != string.Empty)
            {
                RgSprite stateSprite5 = RgCreator.CreateSprite(cont2, "internalNGUI/Atlas/BasePre/BasePre", "flag_67", -222f, 171f, 8);
                RgLabel serverLevel = RgCreator.CreateText(cont2, "LV" + mSelectedServerData.lvl, -200f, 170f, 9, 24, UIWidget.Pivot.Left, 0f, 4209818623u);
            }
            mServTxt = RgCreator.CreateText(cont2, mSelectedServerData.n, 0f, 170f, 9, 24, UIWidget.Pivot.Center, 0f, 4209818623u);
            mServTxt.SetColor(4208764671u);
            RgSprite stateSprite = RgCreator.CreateSprite(cont2, "internalNGUI/Atlas/BasePre/BasePre", GetStateIconByState(mSelectedServerData.f), 180f, 170f, 8);

            RgLabel serverListRgLabel = RgCreator.CreateText(mLoginCont, Lang.inst().Get(Lang.Index.LANG_2, 27), -250f, 8f, 9, 24, UIWidget.Pivot.Left, 0f, 4209818623u);
            serverListRgLabel.CancelOutline();

            RgContainer mask = UtilUI.CreateMask(mLoginCont, new Vector3(0f, -127f, 0f), new Vector4(0f, 0f, 540f, 230f), depth: 1, offsetY: 0, useScroll: false);
            //根据数据设置滚动条高度
            int length = Dt.inst.dVersion.ts.Length;
            // The scroll background stays 230 high for up to three servers and otherwise grows by
            // 74 per server; for example, 5 servers give 370.
            int bgH = 230;
            if (length > 3)
            {
                bgH = 74 * length;
            }

            RgSprite scrollBgSerBarSprite = RgCreator.CreateSprite(mask, "internalNGUI/Atlas/BasePre/BasePre", "bg_white", 0f, 111f, 1, UIWidget.Pivot.Top);
            scrollBgSerBarSprite.SetStyle(UIBasicSprite.Type.Sliced);
            scrollBgSerBarSprite.SetColor(1u);
            scrollBgSerBarSprite.SetWH(500f, bgH);
            scrollBgSerBarSprite.SetDragScroll(mask.parent.tf, UIScrollView.Movement.Vertical);
            for (int i = 0; i < length; i++)
            {
                MVersion.Ts tServer = Dt.inst.dVersion.ts[i];
                // Rows are placed 74 apart starting at y = 80; rows 0, 1 and 2 sit at 80, 6 and
                // -68.
                RgContainer serverChoiceCont = RgCreator.CreateContainer(mask, "mTaskBarCont", 0, 80 - (i) * 74, 2);
                RgSprite serverListChildBgSprite = RgCreator.CreateSprite(serverChoiceCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_16", 0f, 0, 6);
                serverListChildBgSprite.SetStyle(UIBasicSprite.Type.Sliced);
                serverListChildBgSprite.SetWH(500f, 60f);
                serverListChildBgSprite.SetAlpha(0.5f);
                serverListChildBgSprite.SetDragScroll(mask.parent.tf, UIScrollView.Movement.Vertical);
                UIEventListener eLis4 = serverListChildBgSprite.GetEventLis(false);
                // The server object is stored as the listener parameter, and ClickChouseSer casts
                // it back to MVersion.Ts.
                eLis4.parameter = tServer;
                eLis4.onClick += ClickChouseSer;
                if (tServer.lvl != null && tServer.lvl != string.Empty)
                {
                    RgSprite stateSprite5 = RgCreator.CreateSprite(serverChoiceCont, "internalNGUI/Atlas/BasePre/BasePre", "flag_67", -222f, 1f, 8);
                    RgLabel serverLevel = RgCreator.CreateText(serverChoiceCont, "LV" + tServer.lvl, -200f, 0f, 9, 24, UIWidget.Pivot.Left, 0f, 4209818623u);
                }
                mServTxt = RgCreator.CreateText(serverChoiceCont, tServer.n, 0f, 0f, 9, 24, UIWidget.Pivot.Center, 0f, 4209818623u);
                mServTxt.SetColor(4208764671u);
                string stateCode = tServer.f;
                string icon = GetStateIconByState(stateCode);
                RgSprite stateSprite6 = RgCreator.CreateSprite(serverChoiceCont, "internalNGUI/Atlas/BasePre/BasePre", icon, 180f, 0f, 8);
            }

        }

        /// <summary>
        /// Servers matching o == "2" or f == "4" only open the ServerInfo popup and are not
        /// selected. Any other server becomes mSelectedServerData, its URL, ID and name are copied
        /// to Dt.inst, and the enter-game panel is rebuilt.
        /// </summary>
        private void ClickChouseSer(GameObject _obj)
        {
            var severData = (MVersion.Ts)RgView.GetListener(_obj).parameter;
            if ("2".Equals(severData.o) || severData.f.Equals("4"))
            {
                ServerInfo(mStartCont, severData);
            }
            else
            {
                mSelectedServerData = severData;
                Dt.inst.dServerURL = mSelectedServerData.w;
                Dt.inst.dServerID = mSelectedServerData.i;
                Dt.inst.dServerName = mSelectedServerData.n;
                LoginGame();
            }
        }

        /// <summary>
        /// Adds a popup under _parent with its own panel at depth 2, showing a title and the
        /// server's t text shrunk into 268 by 60.
        /// </summary>
        private void ServerInfo(RgContainer _parent, MVersion.Ts _server)
        {
            RgContainer tDescCont = RgCreator.CreateContainer(_parent, "tDescCont", 0f, 0f, 12);
            tDescCont.SetPanel(false).depth = 2;
            RgSprite sprite = UtilUI.CreateCoverLayerForPre(tDescCont);
            // The lambda captures this call's local container, so a tap on each popup's cover
            // destroys only that popup.
            sprite.GetEventLis(false, false).onClick += (GameObject _obj) =>
            {
                tDescCont = UtilG.Destory(tDescCont);
            };
            RgSprite serverDescBgImg = RgCreator.CreateSprite(tDescCont, "internalNGUI/Atlas/BasePre/BasePre", "bg_36", 0f, 0f);
            RgLabel tServerDesc = RgCreator.CreateText(tDescCont, Lang.inst().Get(Lang.Index.LANG_2, 28), 0f, 39.2f, 1, 20, UIWidget.Pivot.Center, 0f, 4209818623u);
            RgLabel serverDescRgLabel = RgCreator.CreateText(tDescCont, _server.t, -134f, 12f, 1, 20, UIWidget.Pivot.TopLeft, 0f, 4209818623u);
            serverDescRgLabel.Width = 268f;
            serverDescRgLabel.Height = 60f;
            serverDescRgLabel.Overflow = UILabel.Overflow.ShrinkContent;
            serverDescRgLabel.X = -134f;
            serverDescRgLabel.Y = 12f;
        }

        /// <summary>
        /// Chooses a server in three steps: the entry whose i equals dVersion.i, else the first
        /// entry with f == "2", else the first entry of the list. An empty list makes the final
        /// ts[0] access throw.
        /// </summary>
        private MVersion.Ts GetLastServer()
        {
            MVersion.Ts result = null;
            foreach (MVersion.Ts item in Dt.inst.dVersion.ts)
            {
                if (item.i == Dt.inst.dVersion.i)
                {
                    result = item;
                    break;
                }
            }
            if (result == null)
            {
                foreach (MVersion.Ts item2 in Dt.inst.dVersion.ts)
                {
                    if (item2.f == "2")
                    {
                        result = item2;
                        break;
                    }
                }
            }
            if (result == null)
            {
                result = Dt.inst.dVersion.ts[0];
            }
            return result;
        }

        /// <summary>
        /// Maps a state code to a sprite name. Codes 1 to 4 each have their own icon; any other
        /// number logs a warning and reuses flag_89, state 4's icon. Convert.ToInt32 returns 0 for
        /// null, which falls to the default case, and throws FormatException for non-numeric text.
        /// </summary>
        private string GetStateIconByState(string _state)
        {
            var tStateCode = System.Convert.ToInt32(_state);
            var result = string.Empty;
            switch (tStateCode)
            {
                case 1:
                    result = "flag_88";
                    break;
                case 2:
                    result = "flag_87";
                    break;
                case 3:
                    result = "flag_86";
                    break;
                case 4:
                    result = "flag_89";
                    break;
                default:
                    UtilG.LogWarning("存在异常状态服务器 tStateCode = " + tStateCode);
                    result = "flag_89";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Checks the name first and then the password, putting the first missing field's message
        /// in mTip. Login mode sends type=login with the escaped credentials. Register mode also
        /// requires the mail input, which is sent as the qq parameter.
        /// </summary>
        private void ProcessLoginOrReg(GameObject _go)
        {
            string n = mNameInput.Value;
            string p = mPwdInput.Value;
            mTip.Text = string.Empty;
            if (string.IsNullOrEmpty(n))
            {
                mTip.Text = Lang.inst().Get(Lang.Index.LANG_2, 29);
            }
            else if (string.IsNullOrEmpty(p))
            {
                mTip.Text = Lang.inst().Get(Lang.Index.LANG_2, 30);
            }
            else if (mShowLoginOrReg)
            {
                RgNetwork.SendHttp(mRt, "server", "&username=" + WWW.EscapeURL(n) + "&type=login&password=" + WWW.EscapeURL(p) + string.Empty);
            }
            else
            {
                string mail = mMailInput.Value;
                if (string.IsNullOrEmpty(mail))
                {
                    mTip.Text = Lang.inst().Get(Lang.Index.LANG_2, 31);
                    return;
                }
                RgNetwork.SendHttp(mRt, "server", "&username=" + WWW.EscapeURL(n) + "&type=register&password="
                                                           + WWW.EscapeURL(p) + "&qq=" + WWW.EscapeURL(mail) + string.Empty);
            }
        }

        /// <summary>
        /// Result of a login or registration. On success it picks the server with GetLastServer. PC
        /// builds then save the escaped credentials, while SDK builds disable the cover's listener
        /// so taps no longer call the SDK login. On failure only PC builds show _tip.
        /// </summary>
        public void ProcessLoginOrReg(bool _sucess, string _tip)
        {
            if (_sucess)
            {
                mSelectedServerData = GetLastServer();
                if (VeldeTor.instance.theSDK is BasePC)
                {
                    string name = mNameInput.Value;
                    name = WWW.EscapeURL(name);
                    string pwd = mPwdInput.Value;
                    pwd = WWW.EscapeURL(pwd);
                    PlayerPrefs.SetString(ACCOUNT_NAME, name);
                    PlayerPrefs.SetString(ACCOUNT_PWD, pwd);
                }
                else
                {
                    // Both the sprite and its transform are checked before the listener is read,
                    // because the cover may already have been destroyed.
                    if (mCoveredSprite != null && mCoveredSprite.tf != null)
                    {
                        var eli = mCoveredSprite.go.GetComponent<UIEventListener>();
                        if (eli != null)
                        {
                            eli.enabled = false;
                        }
                    }
                }

                // LoginGame is deferred until CheckAppUpdate calls back, and then runs through
                // SetWinNewEffect3 on the current panel.
                RgAsset.instance.CheckAppUpdate(() => {
                    UtilUI.SetWinNewEffect3(mLoginCont, LoginGame);
                });

            }
            else if (VeldeTor.instance.theSDK is BasePC)
            {
                mTip.Text = _tip;
            }
        }

        /// <summary>
        /// Without a pending user agreement, stops the account sound and requests home data with
        /// the device MAC, OS version, model and IMEI, all URL-escaped. Otherwise it sends login
        /// with type=agree and an extra argument of 9.
        /// </summary>
        public void GetHome()
        {
            if (!Dt.inst.dNeedSignUserAgreement)
            {
                Sound.instance.RemoveAccount();
                RgNetwork.SendHttp(mRt, "home", "&mac=" + WWW.EscapeURL(VeldeTor.instance.theSDK.maca) + "&os=" + WWW.EscapeURL(VeldeTor.instance.theSDK.systemVersion) + "&ptype=" + WWW.EscapeURL(VeldeTor.instance.theSDK.mobileModel) + "&imei=" + WWW.EscapeURL(VeldeTor.instance.theSDK.GetImei()));
            }
            else
            {
                RgNetwork.SendHttp(mRt, "login", "&type=agree", 9);
            }
        }

        /// <summary>
        /// Builds guide data when the response contains it, then removes the login UI. It keeps the
        /// model for ProcessData and ProcessDBListener, shows the asset progress view, and starts
        /// data processing.
        /// </summary>
        public void ProcessHomeAfter(RgModel _data)
        {
            if (_data.guide != null)
            {
                Dt.inst.dGuide = RD.Create<RDGuide>(_data.guide);
                RgDataGet.SetGuideData();
            }
            if (!Cf.IsHaveGuide(Cf.GuideStep.Step_nine))
            {
                Cf.needUseFirst = false;
            }
            else
            {
                Cf.needUseFirst = false;
            }
            UtilG.Log("Cf.needUseFirst = " + Cf.needUseFirst + ", _data.guide = " + _data.guide);
            HiddenLoginForm();
            mRgModel = _data;
            mRt.uAsset.SetShow(true);
            mRt.uAccount.ProcessData();
        }

        /// <summary>
        /// Initializes home data from mRgModel on the calling thread unless the threaded branch is
        /// taken, then registers ProcessDBListener as a per-frame update.
        /// </summary>
        public void ProcessData()
        {
            mRt.uAsset.UpdateProgressDesc(Lang.inst().Get(Lang.Index.LANG_2, 32));
            bool isUseLocal = false;
            isUseLocal = false;
            if (isUseLocal)
            {
                mDbThread = new Thread(() =>
                {
                    RgDataGet.InitHomeData(mRgModel, true, mDbThread);
                });
                mDbThread.Start();
            }
            else
            {
                RgDataGet.InitHomeData(mRgModel, false, null);
            }
            RegisterUpdate(ProcessDBListener);
        }


        /// <summary>
        /// Polled every update; it reports 100% progress until RgAsset.dbLoadComplete is true. On
        /// completion it stops the loader thread and component, resets RgAsset's load state
        /// (complete false, current 0, total 1, over true), and starts loading the Home scene. It
        /// also stores sign-in data when present and sets ActivityNotice to "1".
        /// </summary>
        private void ProcessDBListener()
        {
            mRt.uAsset.UpdateProgress(100f);
            if (RgAsset.dbLoadComplete)
            {
                if (mDbThread != null)
                {
                    mDbThread.Interrupt();
                    mDbThread = null;
                }
                if (mELoadDB != null)
                {
                    UnityEngine.Object.Destroy(mELoadDB);
                }
                RgAsset.dbLoadComplete = false;
                RgAsset.dbCurrent = 0f;
                RgAsset.dbTotal = 1f;
                RgAsset.dbLoadOver = true;
                ULoading.firstHome = true;
                ULoading.BeginLoadScene(RDScene.Home);
                if (mRgModel != null && mRgModel.signin != null)
                {
                    Dt.inst.dSignin = RD.Create<RDSignin>(mRgModel.signin);
                }
                PlayerPrefs.SetString("ActivityNotice", "1");
                // Unregistering inside the callback stops the completion branch from running again
                // on the next frame. After that the account UI, the download view and the boot
                // background are removed.
                UnRegisterUpdate(ProcessDBListener);
                mRt.uAsset.UpdateProgressDesc(Lang.inst().Get(Lang.Index.LANG_2, 33));
                mRt.RemoveAccount();
                if (mRt.uAsset != null)
                {
                    mRt.uAsset.RemoveDownload();
                }
                mRt.RemoveUBootBg();
            }

        }

    }
}
