/*
 * Routes ad and sharing requests for the game through one persistent component. When
 * Define.IsEnglishLanguage() is true, banners and rectangles go to AdMob through the
 * AndroidAdMobController singleton and interstitials go to Chartboost; otherwise all three go to
 * the i-mobile plugin. Init registers and starts every i-mobile spot and sets up AdMob once, for
 * the first instance only. Most ad slots keep a flag for whether the native view exists and
 * another for the last requested visibility, so the first show creates the view and later calls
 * only toggle it. Screen size is kept in static fields behind static accessors.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;
using System;
using System.Text;

public class AdManager : MonoBehaviour
{
    /// <summary>
    /// Inspector-set i-mobile identifiers. The publisher and media IDs are passed with every spot
    /// ID in Init, and SPOT_IN_ID_0 and SPOT_IN_ID_1 are the two interstitial spots chosen by
    /// ShowiMobileSpotIn.
    /// </summary>
    public string I_MOBILE_PUBLISHER_ID;
    public string I_MOBILE_MEDIA_ID;
    public string I_MOBILE_SPOT_IN_ID_0;
    public string I_MOBILE_SPOT_IN_ID_1;
    //Top
    public string I_MOBILE_SPOT_BANNER_TOP_ID;
    //Bottom
    public string I_MOBILE_SPOT_BANNER_BOTTOM_ID;
    //Counter
    public int I_MOBILE_PERCENTAGE;
    //Rectangle
    public string I_MOBILE_RECTANGLE_ID;
    /// <summary>
    /// View handles returned by the plugin's positioned show call. setVisibility needs them after
    /// the first show, and they stay 0 until then.
    /// </summary>
    private int miMobileBannerViewIdTop = 0;
    private int miMobileBannerViewIdBottom = 0;
    /// <summary>
    /// ShowFlg is the last requested rectangle visibility and InitFlg records whether its view
    /// exists. The i-mobile banners track only creation.
    /// </summary>
    private bool miMobileRectangleShowFlg = false;
    private int miMobileRectangle = 0;
    private bool miMobileRectangleInitFlg = false;
    public string I_MOBILE_TEXTPOPUP_ID;
    private bool mShowTextPopUpFlg;


    //Admob_AD
    public string ADMOB_AD_TOP_ID;
    public string ADMOB_AD_BOTTOM_ID;
    public string ADMOB_AD_INTERSTITIAL_ID;
    public string ADMOB_AD_RECTANGLE_ID;
    //Interstitial
    public int ADMOB_AD_INTERSTITIAL_TITLE_PERCENT;
    /// <summary>
    /// Together with the title percent above, these are chances out of 100 that the title (_no 0)
    /// or result (_no 1) interstitial passes the second roll in ShowAdmobInterstitial.
    /// </summary>
    public int ADMOB_AD_INTERSTITIAL_RESULT_PERCENT;
    /// <summary>
    /// These stay null until AdmobCreateBanner, AdmobCreateRectangle or AdmobCreateBannerCustomPos
    /// assigns them, and AdmobBannerDestrouy sets the banners back to null.
    /// </summary>
    GoogleMobileAdBanner mAdMobBannerTop;
    GoogleMobileAdBanner mAdMobBannerBottom;
    GoogleMobileAdBanner mAdMobRectangle;
    /// <summary>
    /// InitFlg records that the view was created, and the Flg fields below hold the last requested
    /// visibility. The show methods act only when a request differs from Flg, so repeated calls
    /// with the same value do nothing.
    /// </summary>
    bool mAdMobBannerTopInitFlg = false;
    bool mAdMobBannerBottomInitFlg = false;
    bool mAdMobRectangleInitFlg = false;
    bool mAdMobInterstitialInitFlg = false;
    bool mAdMobBannerTopFlg = false;
    bool mAdMobBannerBottomFlg = false;
    bool mAdMobRectangleFlg = false;

    //Beadios
    public string BEAD_ID;
    /// <summary>
    /// Set once ShowiMobileBanner has created the i-mobile top or bottom view. After that, that
    /// method only toggles visibility.
    /// </summary>
    private bool mTopBannerInitFlg = false;
    private bool mBottomBannerInitFlg = false;

    /// <summary>
    /// Holds the first AdManager to reach Init, and later copies destroy themselves. Instance is
    /// null until some AdManager has woken.
    /// </summary>
    private static AdManager instance = null;
    public static AdManager Instance { get { return instance; } }

    /// <summary>
    /// These are static, so the stored size is shared and does not depend on any instance
    /// surviving.
    /// </summary>
    private static float mGameScreenWidth;
    private static float mGameScreenHeight;

    /// <summary>
    /// No switch or branch in this class handles MAX, so passing it does nothing.
    /// </summary>
    public enum BANNER_POS 
    {
        TOP,
        BOTTOM,
        MAX
    }

    public static void SetGameScreenWidth(float _width)
    {
        mGameScreenWidth = _width;
    }

    public static float GetGameScreenWidth()
    {
        return mGameScreenWidth;
    }

    public static void SetGameScreenHeight(float _height)
    {
        mGameScreenHeight = _height;
    }

    public static float GetGameScreenHeight()
    {
        return mGameScreenHeight;
    }

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// The full SDK setup runs only for the first instance. DontDestroyOnLoad keeps that instance
    /// across scenes, and an AdManager in a later scene is destroyed, so spots are not registered
    /// twice.
    /// </summary>
    void Init()
    {
        if (null == instance)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);

            mTopBannerInitFlg = false;
            mBottomBannerInitFlg = false;
            mShowTextPopUpFlg = false;

            //iMobileスポット登録
            IMobileSdkAdsUnityPlugin.register(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_IN_ID_0);
            // Each spot is started right after it is registered. Interstitial spots use register,
            // banners and the rectangle use registerInline, and the text popup uses
            // registerFullScreen.
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_IN_ID_0);
            IMobileSdkAdsUnityPlugin.register(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_IN_ID_1);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_IN_ID_1);
            IMobileSdkAdsUnityPlugin.registerInline(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_BANNER_TOP_ID);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_BANNER_TOP_ID);
            IMobileSdkAdsUnityPlugin.registerInline(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_BANNER_BOTTOM_ID);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_BANNER_BOTTOM_ID);
            IMobileSdkAdsUnityPlugin.registerFullScreen(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_TEXTPOPUP_ID);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_TEXTPOPUP_ID);
            IMobileSdkAdsUnityPlugin.registerInline(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_RECTANGLE_ID);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_RECTANGLE_ID);
            IMobileSdkAdsUnityPlugin.addObserver(gameObject.name);

            //Admob広告登録
            Singleton<AndroidAdMobController>.instance.Init(ADMOB_AD_TOP_ID);
            // TagForChildDirectedTreatment(true) follows every Init call, so each of the three ad
            // unit IDs is set up with the same child-directed flag.
            Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment(true);
            Singleton<AndroidAdMobController>.instance.Init(ADMOB_AD_BOTTOM_ID);
            Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment(true);
            Singleton<AndroidAdMobController>.instance.Init(ADMOB_AD_RECTANGLE_ID);
            Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment(true);
        }
        else if (instance != this)
        {
            // This destroys the whole GameObject, not just this component, so everything else on a
            // duplicate manager object goes too.
            Destroy(gameObject);
        }
    }

    /****************************************/
    /******************iMobile***************/
    /*********Spot **************************/
    //パーセントの登録
    public void iMobileSetPercentage(int _percentage)
    {
        I_MOBILE_PERCENTAGE = _percentage;
    }
    /// <summary>
    /// _no 0 and 1 pick the two interstitial spots, and any other value falls back to spot 0.
    /// </summary>
    public void ShowiMobileSpotIn(int _no = 0)
    {
        switch (_no)
        {
            case 0:
                IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_IN_ID_0);
                break;
            case 1:
                IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_IN_ID_1);
                break;
            default:
                IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_IN_ID_0);
                break;
        }
    }

    /*****************Banner*****************/
    public void ShowiMobileBanner(BANNER_POS _pos,bool _flg = true)
    {
        // Before the first show, _flg false does nothing, and _flg true creates a 320x50
        // left-aligned view at the top or bottom and keeps its handle. After that, every call only
        // passes _flg to setVisibility.
        if (BANNER_POS.TOP == _pos)
        {
            if (false == mTopBannerInitFlg)
            {
                if (true == _flg)
                {
                    miMobileBannerViewIdTop = IMobileSdkAdsUnityPlugin.show
                            (
                            I_MOBILE_SPOT_BANNER_TOP_ID,
                            IMobileSdkAdsUnityPlugin.AdType.Banner320x50,
                            IMobileSdkAdsUnityPlugin.AdAlignPosition.Left,
                            IMobileSdkAdsUnityPlugin.AdValignPosition.Top,
                            true
                            );
                    mTopBannerInitFlg = true;
                }                
            }
            else
            {
                IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdTop, _flg);
            }

        }
        else if(BANNER_POS.BOTTOM == _pos)
        {
            if (false == mBottomBannerInitFlg)
            {
                if (true == _flg)
                {
                    miMobileBannerViewIdBottom = IMobileSdkAdsUnityPlugin.show
                            (
                            I_MOBILE_SPOT_BANNER_BOTTOM_ID,
                            IMobileSdkAdsUnityPlugin.AdType.Banner320x50,
                            IMobileSdkAdsUnityPlugin.AdAlignPosition.Left,
                            IMobileSdkAdsUnityPlugin.AdValignPosition.Bottom,
                            true
                            );
                    mBottomBannerInitFlg = true;
                }
            }
            else
            {
                IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdBottom, _flg);
            }
        }
    }
    /**************RECTANGLE**************/
    public void ShowiMobileRectangle(bool _flg = true)
    {
        // Repeat requests are skipped: two ShowiMobileRectangle(true) calls create the view once,
        // and the second call returns here. A first call with false also returns here, because the
        // flag starts false, so no hidden view is created.
        if (miMobileRectangleShowFlg == _flg) return;

        if (!miMobileRectangleInitFlg)
        {
            // Medium rectangle anchored left and bottom, the same vertical anchor the bottom
            // banner uses.
            miMobileRectangle = IMobileSdkAdsUnityPlugin.show
                    (
                    I_MOBILE_RECTANGLE_ID,
                    IMobileSdkAdsUnityPlugin.AdType.MediumRectangle,
                    IMobileSdkAdsUnityPlugin.AdAlignPosition.Left,
                    IMobileSdkAdsUnityPlugin.AdValignPosition.Bottom,
                    true
                    );
            miMobileRectangleInitFlg = true;
        }
        else
        {
            IMobileSdkAdsUnityPlugin.setVisibility(miMobileRectangle, _flg);
        }
        miMobileRectangleShowFlg = _flg;
    }

    /**************カウンター**************/
    public void ShowiMobileTextPopUp(int _no = 0)
    {
        IMobileSdkAdsUnityPlugin.show(I_MOBILE_TEXTPOPUP_ID);
    }

    /*****************************************/
    /******************Admob******************/
    /**---------------------------------------*/
    /**---------------Spot--------------------*/
    public void ShowAdmobInterstitial(int _no)
    {
        // Two separate rolls gate the interstitial. Random.Range(0, 100) with ints yields 0 to 99,
        // and this first roll is compared with I_MOBILE_PERCENTAGE (set through
        // iMobileSetPercentage). For _no 0 or 1, a second roll must be below the title or result
        // percent. For example, values of 50 and 40 pass about 0.51 × 0.40 ≈ 20% of calls. Other
        // _no values skip the second roll.
        if (UnityEngine.Random.Range(0, 100) <= I_MOBILE_PERCENTAGE)
        {
            switch (_no)
            {
                case 0:
                    if (UnityEngine.Random.Range(0, 100) >= ADMOB_AD_INTERSTITIAL_TITLE_PERCENT) return;
                    break;
                case 1:
                    if (UnityEngine.Random.Range(0, 100) >= ADMOB_AD_INTERSTITIAL_RESULT_PERCENT) return;
                    break;
                default:
                    break;
            }
            // The unit ID is set only before the first show. Every show, including the first,
            // calls StartInterstitialAd and then ShowInterstitialAd.
            if (!mAdMobInterstitialInitFlg)
            {
                //インタースティシャル
                Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(ADMOB_AD_INTERSTITIAL_ID);
                Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
                Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
                mAdMobInterstitialInitFlg = true;
            }
            else
            {
                Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
                Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
            }
        }
                
    }

    /**-------------BANNER------------------*/
    public void ShowAdmobBanner(BANNER_POS _pos, bool _flg = true)
    {
        // Acts only when _flg differs from the stored state. If the banner has not been created, a
        // true request creates it through AdmobCreateBanner (top anchored UpperCenter, bottom
        // LowerCenter) and no Show call is made. Later requests call Show or Hide.
        switch (_pos)
        {
            case BANNER_POS.TOP:
                if (mAdMobBannerTopFlg != _flg)
                {
                    if (!mAdMobBannerTopInitFlg)
                    {
                        //バナー
                        AdmobCreateBanner(AdManager.BANNER_POS.TOP, TextAnchor.UpperCenter);
                        mAdMobBannerTopInitFlg = true;
                    }
                    else
                    {
                        if (_flg)
                        {
                            mAdMobBannerTop.Show();
                        }
                        else
                        {
                            mAdMobBannerTop.Hide();
                            // Hide is paired with clearing ShowOnLoad, and the Show branch leaves
                            // ShowOnLoad as it is.
                            mAdMobBannerTop.ShowOnLoad = false;
                        }
                    }
                    mAdMobBannerTopFlg = _flg;
                }
                break;
            case BANNER_POS.BOTTOM:
                if (mAdMobBannerBottomFlg != _flg)
                {
                    if (!mAdMobBannerBottomInitFlg)
                    {
                        //バナー
                        AdmobCreateBanner(AdManager.BANNER_POS.BOTTOM, TextAnchor.LowerCenter);
                        mAdMobBannerBottomInitFlg = true;
                    }
                    else
                    {
                        if (_flg)
                        {
                            mAdMobBannerBottom.Show();
                        }
                        else
                        {
                            mAdMobBannerBottom.Hide();
                            mAdMobBannerBottom.ShowOnLoad = false;
                        }
                    }
                    mAdMobBannerBottomFlg = _flg;
                }
                break;
        }
    }
    /**-------------RECTANGLE---------------*/
    public void ShowAdmobRectang(bool _flg = true)
    {
        // Follows the same create-then-toggle pattern as ShowAdmobBanner, for a single medium
        // rectangle anchored LowerCenter.
        if (mAdMobRectangleFlg != _flg)
        {
            if (!mAdMobRectangleInitFlg)
            {
                //ボトムもここ
                AdmobCreateRectangle(TextAnchor.LowerCenter);
                mAdMobRectangleInitFlg = true;
            }
            else
            {
                if (_flg)
                {
                    mAdMobRectangle.Show();
                }
                else
                {
                    mAdMobRectangle.Hide();
                    mAdMobRectangle.ShowOnLoad = false;
                }
            }
            mAdMobRectangleFlg = _flg;
        }
    }
    /*****************************************/
    /***********共通メソッド*******************/
    public void AdmobBannerRefresh(BANNER_POS _pos)
    {
        switch (_pos)
        {
            case BANNER_POS.TOP:
                // The null checks let a refresh be requested before the banner exists, or after
                // AdmobBannerDestrouy, without effect.
                if (mAdMobBannerTop != null)
                {
                    mAdMobBannerTop.Refresh();
                }
                break;
            case BANNER_POS.BOTTOM:
                if (mAdMobBannerBottom != null)
                {
                    mAdMobBannerBottom.Refresh();
                }
                break;
        }
    }

    public void AdmobBannerDestrouy(BANNER_POS _pos)
    {
        switch (_pos)
        {
            case BANNER_POS.TOP:
                // Reads .id without a null check, so this needs a banner created earlier. The Init
                // and state flags are cleared, so ShowAdmobBanner creates it again.
                Singleton<AndroidAdMobController>.instance.DestroyBanner(mAdMobBannerTop.id);
                mAdMobBannerTop = null;
                mAdMobBannerTopInitFlg = false;
                mAdMobBannerTopFlg = false;
                break;
            case BANNER_POS.BOTTOM:
                Singleton<AndroidAdMobController>.instance.DestroyBanner(mAdMobBannerBottom.id);
                mAdMobBannerBottom = null;
                mAdMobBannerBottomInitFlg = false;
                mAdMobBannerBottomFlg = false;
                break;
        }
    }

    /// <summary>
    /// Assigns the banner from explicit x and y coordinates, with defaults of 320 and 568. It sets
    /// no flags, so ShowAdmobBanner's Init and state flags still describe the slot as they were
    /// before this call.
    /// </summary>
    public void AdmobCreateBannerCustomPos(BANNER_POS _pos, int _xPos = 320, int _yPos = 568)
    {
        switch (_pos)
        {
            case BANNER_POS.TOP:
                mAdMobBannerTop = Singleton<AndroidAdMobController>.instance.CreateAdBanner(_xPos, _yPos, GADBannerSize.BANNER);
                break;
            case BANNER_POS.BOTTOM:
                mAdMobBannerBottom = Singleton<AndroidAdMobController>.instance.CreateAdBanner(_xPos, _yPos, GADBannerSize.BANNER);
                break;
        }
    }

    /// <summary>
    /// Only assigns the reference. Callers set the Init and state flags, as ShowAdmobBanner does.
    /// </summary>
    public void AdmobCreateBanner(AdManager.BANNER_POS _pos, UnityEngine.TextAnchor _setPos)
    {
        switch (_pos)
        {
            case BANNER_POS.TOP:
                mAdMobBannerTop = Singleton<AndroidAdMobController>.instance.CreateAdBanner(_setPos, GADBannerSize.BANNER);
                break;
            case BANNER_POS.BOTTOM:
                mAdMobBannerBottom = Singleton<AndroidAdMobController>.instance.CreateAdBanner(_setPos, GADBannerSize.BANNER);
                break;
        }
    }
    public void AdmobCreateRectangle(UnityEngine.TextAnchor _setPos)
    {
        mAdMobRectangle = Singleton<AndroidAdMobController>.instance.CreateAdBanner(_setPos, GADBannerSize.MEDIUM_RECTANGLE);
    }

    /********************外部から呼び出すメソッド***********************/
    public void ShowBanner(BANNER_POS _pos,bool _flg)
    {
        // The language picks the network: English goes to AdMob, anything else to i-mobile.
        // ShowRectangle uses the same split.
        if (Define.IsEnglishLanguage())
        {
            ShowAdmobBanner(_pos, _flg);
        }
        else
        {
            ShowiMobileBanner(_pos, _flg);
        }
    }

    public void ShowInterstitial(int _no = 0)
    {
        if (Define.IsEnglishLanguage())
        {
            // English interstitials ignore the percent settings and go to Chartboost when
            // Random.Range(0, 5) returns 0, which is one call in five on average. _no is used only
            // on the i-mobile path.
            if (UnityEngine.Random.Range(0, 5) == 0)
            {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
            }
        }
        else 
        {
            ShowiMobileSpotIn(_no);
        }
    }
    public void ShowRectangle(bool _flg)
    {
        if (Define.IsEnglishLanguage())
        {
            ShowAdmobRectang(_flg);
        }
        else
        {
            ShowiMobileRectangle(_flg);
        }
    }
    

    /********************content**************/

    public void ShowShare(string _title, string _text) 
    {
        AndroidSocialGate.StartShareIntent(
                    _title, 
                    _text, string.Empty);
    }

    public void ShowShareLine(string _text) 
    {
        // The text is URL-escaped as UTF-8 before it is appended to the LINE message URL, so
        // spaces, line breaks and Japanese characters survive in the query string.
        Application.OpenURL(@"http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL(_text, Encoding.UTF8));
    }
    public void ShowShareTwitter(string _text) 
    {
        // A fixed hashtag is appended before escaping, so it is encoded along with the text. This
        // call uses EscapeURL's default encoding.
        Application.OpenURL(@"http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(_text+" #消しゴム落とし"));
	}

    public void ShowReviewDialog()
    {
    }

    /// <summary>
    /// Builds the message and button labels for the current language, then shows a two-choice
    /// dialog. Only a true result opens the store page and stores a flag under a key that includes
    /// REVIEW_VERSION_NO, so changing that number gives a new key.
    /// </summary>
    void ShowReview()
    {
        string strText = "";
        if (Define.IsEnglishLanguage())
        {
            strText = "If you enjoy playing Billiards9," +System.Environment.NewLine+ "please take a moment to rate the app. Thank you for your support!";
        }
        else 
        {
            strText = "ビリヤード９をプレイしていただきありがとうございます！" + System.Environment.NewLine + "もしよろしければこのアプリの評価をお願いします！";
        }

        if (Define.IsEnglishLanguage())
        {
            DialogManager.Instance.SetLabel("Rate Now","No, Thanks","Close");
        }
        else
        {
            DialogManager.Instance.SetLabel("今すぐ評価！", "評価しない", "Close");
        }
        
        DialogManager.Instance.ShowSelectDialog(strText,
                            (bool _result) =>
                            {
                                if (_result)
                                {
                                    Application.OpenURL("market://details?id=jp.co.dravito.lormerio.Billiards9");
                                    // PlayerPrefs.Save writes the flag at once rather than waiting
                                    // for Unity's own save on quit.
                                    PlayerPrefs.SetInt("SAVE_REVIEW_FLG" + Define.REVIEW_VERSION_NO, 1);
                                    PlayerPrefs.Save();

                                }
                            });

    }
}
