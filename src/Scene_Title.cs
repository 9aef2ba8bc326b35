/*
 * Runs the title screen by showing and hiding panel anchors as buttons are pressed: main buttons,
 * then the 1P or 2P mode panel, then field select, then inning select. Choices go into static
 * Define flags and PlayerPrefs, and an inning button asks SceneManager to load the main scene.
 * Resume matches the sound button icon to the BGM flag and shows ads. StateStartAnimation starts a
 * SetState chain that ends by refreshing the bottom banner and clearing the state. Update restarts
 * the title BGM whenever BGM is enabled but not playing.
 */
using UnityEngine;
using System.Collections;

public class Scene_Title : StateBaseClass
{

    /// <summary>
    /// Stays false until StateGameCenterLogIn has run once. After that, StateStartAnimation skips
    /// that state and goes straight to the banner refresh.
    /// </summary>
    private bool mStartFlg = false;

    public GameObject ButtonAnchor;
    public GameObject FieldSelectAnchor;
    public GameObject InningAnchor;
    public GameObject ModeSelectAnchor;
    public GameObject Mode2PSelectAnchor;

    public tk2dButtonController mSoundButton;
    /// <summary>
    /// True only until the first Resume call. The first resume shows a text popup and every later
    /// one shows an interstitial.
    /// </summary>
    private bool firstFlg = true;

    /// <summary>
    /// vSync is turned off so the 60 fps target set next can apply. Only the main button panel
    /// starts visible; the other four anchors are hidden.
    /// </summary>
    public override void Init()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;

        ButtonAnchor.SetActive(true);
        InningAnchor.SetActive(false);
        FieldSelectAnchor.SetActive(false);
        ModeSelectAnchor.SetActive(false);
        Mode2PSelectAnchor.SetActive(false);

    }


    private void Start()
    {
    }

    public override void Resume()
    {
        // Both branches stop BGM with MAX_NUM and differ only in the icon. When the flag is on,
        // Update starts BB_TITLE again on a following frame.
        if (!SingletonCustom<AudioManager>.Instance.GetBgmFlg())
        {
            mSoundButton.TextureName = "VolumeOFF";
            SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);
        }
        else
        {
            mSoundButton.TextureName = "VolumeON";
            SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);
        }
        if (AdManager.Instance != null)
        {
            AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
        }

        //テキストポップアップかインタースティシャル
        
        if (firstFlg)
        {
            // The flag is cleared before the null check, so the popup is tried at most once even
            // when AdManager is missing.
            firstFlg = false;
            if (AdManager.Instance != null)
            {
                AdManager.Instance.ShowiMobileTextPopUp(0);
            }
        }
        else if (AdManager.Instance != null)
        {
            AdManager.Instance.ShowInterstitial(0);
        }
    }

    //広告表示
    public void StateShowAd()
    {
        if (AdManager.Instance != null)
        {
            AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
        }
    }

  
    /// <summary>
    /// On the first call this routes through StateGameCenterLogIn, which sets mStartFlg. Every
    /// later call goes directly to StateRefrashBanner.
    /// </summary>
    public void StateStartAnimation()
    {
        if (!mStartFlg)
        {
            SetState(StateGameCenterLogIn, true);
        }
        else
        {
            SetState(StateRefrashBanner, true);
        }
    }

    private void StateGameCenterLogIn()
    {
        // Queues the banner refresh as the next state and sets the inherited mIntervalTime to 0.5.
        SetState(StateRefrashBanner,true);
        mIntervalTime = 0.5f;

        mStartFlg = true;
    }

    //広告更新
    private void StateRefrashBanner()
    {

        //１回目以降はバナー表示
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);

        // A null state ends the chain started by StateStartAnimation.
        SetState(null, true);
    }

    /// <summary>
    /// Takes effect only when started with StartCoroutine. It waits _watiTime seconds, then plays
    /// the effect.
    /// </summary>
    IEnumerator _EffectPlay(ParticleSystem _effect, float _watiTime)
    {
        yield return new WaitForSeconds(_watiTime);
        _effect.Play();
    }


    //音を鳴らす
    public IEnumerator _SePlay(AudioManager.SE_INDEX _index, float _waitTime)
    {
        yield return new WaitForSeconds(_waitTime);
        SingletonCustom<AudioManager>.Instance.SePlay(_index, false, 0.0f, 1.0f);
    }


    //NEW GAME
    public void ClickStartButton()
    {
        // While ONE_HELP is 0, the first press of either start button only shows help and sets the
        // key to 1. The mode panel opens on a later press.
        if (PlayerPrefs.GetInt("ONE_HELP", 0) == 0)
        {
            SingletonCustom<Scene_Help>.Instance.ShowHelp();
            PlayerPrefs.SetInt("ONE_HELP", 1);
        }
        else
        {
            ButtonAnchor.SetActive(false);
            ModeSelectAnchor.SetActive(true);
            // Single-player start sets this true; ClickStart2PButton sets it false. This is the
            // only difference between the two paths besides which panel opens.
            Define.PLAYONE_MODE = true;

            
        }
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0.0f, 1.0f);
    }

    //2P
    public void ClickStart2PButton()
    {
        if (PlayerPrefs.GetInt("ONE_HELP", 0) == 0)
        {
            SingletonCustom<Scene_Help>.Instance.ShowHelp();
            PlayerPrefs.SetInt("ONE_HELP", 1);
        }
        else
        {
            ButtonAnchor.SetActive(false);
            Mode2PSelectAnchor.SetActive(true);
            Define.PLAYONE_MODE = false;
        }
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0.0f, 1.0f);
    }

    //１イニング
    public void Click1Inning()
    {
        Debug.Log("1イニング");
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0.0f, 1.0f);
        // The scene change is requested first. InningNum is then written and saved, and the panels
        // are reset to the main buttons. The three inning handlers differ only in the stored
        // count: 1, 3 or 5.
        SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.MAIN, LoadingManager.FADE_TYPE.OUT);
        InningAnchor.SetActive(false);
        ButtonAnchor.SetActive(true);
        PlayerPrefs.SetInt("InningNum", 1);
        PlayerPrefs.Save();
    }

    //３イニング
    public void Click3Inning()
    {
        Debug.Log("3イニング");
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0.0f, 1.0f);
        SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.MAIN, LoadingManager.FADE_TYPE.OUT);
        InningAnchor.SetActive(false);
        ButtonAnchor.SetActive(true);
        PlayerPrefs.SetInt("InningNum", 3);
        PlayerPrefs.Save();
    }

    //５イニング
    public void Click5Inning()
    {
        Debug.Log("5イニング");
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0.0f, 1.0f);
        SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.MAIN, LoadingManager.FADE_TYPE.OUT);
        InningAnchor.SetActive(false);
        ButtonAnchor.SetActive(true);
        PlayerPrefs.SetInt("InningNum", 5);
        PlayerPrefs.Save();
    }

    //タイトルへ
    public void ClickTitle()
    {
        // Returns from the inning panel to the main buttons without changing any stored choice.
        Debug.Log("タイトルへ");
        InningAnchor.SetActive(false);
        ButtonAnchor.SetActive(true);
    }

    //ヘルプ
    public void ClickHelpButton()
    {
        // Ignored while a fade is running, so the help screen cannot open mid-transition.
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
        {
            return;
        }
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0.0f, 1.0f);
        SingletonCustom<Scene_Help>.Instance.ShowHelp();

        

        // Unlike the other calls, which use BOTTOM, this shows the banner at TOP while help is
        // open.
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, true);

    }

    //新ベースボールボード
    public void ClickBBField()
    {
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0.0f, 1.0f);
        // The two flags encode the field: both false for this board, TEXTURE_BASEBALL_FIELD true
        // for the pinball field (ClickBPField), TEXTURE_BLACK_FIELD true for the dark field
        // (ClickBLField). Each handler then moves on to the inning panel.
        Define.TEXTURE_BASEBALL_FIELD = false;//false　メジャー
        Define.TEXTURE_BLACK_FIELD = false;
        FieldSelectAnchor.SetActive(false);
        InningAnchor.SetActive(true);
        

    }

    //ベースピンボール
    public void ClickBPField()
    {
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0.0f, 1.0f);
        Define.TEXTURE_BASEBALL_FIELD = true;//trueでピンボール
        Define.TEXTURE_BLACK_FIELD = false;
        FieldSelectAnchor.SetActive(false);
        InningAnchor.SetActive(true);
        

    }

    //真っ暗ピンボール
    public void ClickBLField()
    {
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0.0f, 1.0f);
        Define.TEXTURE_BASEBALL_FIELD = false;
        Define.TEXTURE_BLACK_FIELD = true;
        FieldSelectAnchor.SetActive(false);
        InningAnchor.SetActive(true);

    }

    //SE ON/OFF
    public void ClickSoundButton()
    {
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
        {
            return;
        }
        // The flag is toggled first and read back, so the icon and BGM follow the new value. If it
        // was on, it becomes off and the BGM stops.
        SingletonCustom<AudioManager>.Instance.ReverseBgmFlg();
       
        if (!SingletonCustom<AudioManager>.Instance.GetBgmFlg())
        {
            mSoundButton.TextureName = "VolumeOFF";
            SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);

           
        }
        else
        {
            mSoundButton.TextureName = "VolumeON";
            SingletonCustom<AudioManager>.Instance.BgmPlay(AudioManager.BGM_INDEX.BB_TITLE, true, 0.0f, 1.0f);

            
        }
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0.0f, 1.0f);
    }

    //Social
    public void ClickSocialButton()
    {
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0.0f, 1.0f);

        // Only the share text depends on language; the link passed is the same for both.
        if (Define.IsEnglishLanguage())
        {
            SocialConnector.Share("[BasePinBall]" + System.Environment.NewLine + System.Environment.NewLine + "Exhilarating sports games!" + System.Environment.NewLine +
            "Baseball board and pin ball coalescence of nostalgia!" + System.Environment.NewLine, "https://store.example/apps/details?id=example.basepinball", null);
        }
        else
        {
            SocialConnector.Share("[新野球盤！ベースピンボール]" + System.Environment.NewLine + System.Environment.NewLine + "懐かしの野球盤とピンボール（Pinball）が合体！" + System.Environment.NewLine +
                "打って、弾いて、投げて勝利をつかみとれ！！" + System.Environment.NewLine, "https://store.example/apps/details?id=example.basepinball", null);
        }

    }

    //サイト
    public void ClickLormerioButton()
    {
        // The button sound is played before the external URL is opened.
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0.0f, 1.0f);

        Application.OpenURL("https://store.example/apps/dev?id=0000000000000000000");

    }

    //app
    public void ClickAppButton()
    {
        // Only checks the fade and plays the button sound.
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
        {
            return;
        }
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0, false, 0.0f, 1.0f);

    }

    public void Update()
    {
        
        // The base Update runs first. After that, BB_TITLE is restarted whenever the BGM flag is
        // on but the track is not playing. The original comment notes that BGM sometimes stops
        // after an asset data update.
        base.Update();

        //アセットデータ更新BGM鳴らなくなる時があるので
        if (SingletonCustom<AudioManager>.Instance.GetBgmFlg() &&
            !SingletonCustom<AudioManager>.Instance.IsBgmPlaying(AudioManager.BGM_INDEX.BB_TITLE))
        {
            SingletonCustom<AudioManager>.Instance.BgmPlay(AudioManager.BGM_INDEX.BB_TITLE, true, 0.0f, 1.0f);
        }

        
    }
}
