/*
 * Runs the mode select panel. Start restores the saved field design, inning count, difficulty and
 * batting order from PlayerPrefs, moves each SelectGreen highlight onto the matching button, and
 * mirrors the choices into Define's static flags. Each click handler plays a sound and updates the
 * same PlayerPrefs key, Define flag and highlight; the inning count is kept only in PlayerPrefs.
 * ClickOk writes PlayerPrefs out and starts the main scene, while ClickBack just closes the panel
 * and shows the title buttons again.
 */
using UnityEngine;

public class ModeSelectController : MonoBehaviour {
	
    //選択中の表示
    [SerializeField]
	GameObject[] SelectGreen;

    //フィールド背景
	[SerializeField]
	GameObject[] Design;

    //イニング数
	[SerializeField]
	GameObject[] Inning;

    //ゲームモード
	[SerializeField]
	GameObject[] Mode;

    //先攻後攻
	[SerializeField]
	GameObject[] Order;
	 

     //実態登録
    [SerializeField]
    Scene_Title sTitle;

    /// <summary>
    /// SelectGreen needs four highlights: index 0 for field, 1 for innings, 2 for difficulty and 3
    /// for order. Design and Inning need three buttons each, and Mode and Order need two each.
    /// </summary>
    void Start () {
        //ボタンを初期のやつに反映
		if(PlayerPrefs.GetString ("FieldTex","Green") == "Blue"){
            // FieldTex defaults to Green. Blue sets neither field flag, Green sets
            // TEXTURE_BASEBALL_FIELD, and anything else counts as Black. Each branch writes its
            // value back, so an unknown stored value such as Red becomes Black.
            SelectGreen[0].transform.localPosition = Design[0].transform.localPosition;
            Define.TEXTURE_BASEBALL_FIELD = false;
            Define.TEXTURE_BLACK_FIELD = false;
            PlayerPrefs.SetString("FieldTex","Blue");
		}else if(PlayerPrefs.GetString ("FieldTex","Green") == "Green"){
            SelectGreen[0].transform.localPosition = Design[1].transform.localPosition;
            Define.TEXTURE_BASEBALL_FIELD = true;
            Define.TEXTURE_BLACK_FIELD = false;
            PlayerPrefs.SetString ("FieldTex", "Green");
		}else{
            SelectGreen[0].transform.localPosition = Design[2].transform.localPosition;
            Define.TEXTURE_BASEBALL_FIELD = false;
            Define.TEXTURE_BLACK_FIELD = true;
            PlayerPrefs.SetString ("FieldTex", "Black");
        }

       // InningNum defaults to 3. Any value other than 1 or 3 is shown and stored as 5, so a saved
       // 7 becomes 5.
       if(PlayerPrefs.GetInt ("InningNum",3) == 1){
            SelectGreen[1].transform.localPosition = Inning[0].transform.localPosition;
            PlayerPrefs.SetInt("InningNum",1);
		}else if(PlayerPrefs.GetInt ("InningNum",3) == 3){
            SelectGreen[1].transform.localPosition = Inning[1].transform.localPosition;
            PlayerPrefs.SetInt ("InningNum", 3);
		}else {
            SelectGreen[1].transform.localPosition = Inning[2].transform.localPosition;
            PlayerPrefs.SetInt ("InningNum",5);
		}

		// EasyMode 0, the default, means easy; any other number selects hard and is stored back as
		// 1. Order follows the same rule, with 0 for batting first and anything else for last.
		if(PlayerPrefs.GetInt("EasyMode",0) == 0){
            SelectGreen[2].transform.localPosition = Mode[0].transform.localPosition;
            Define.EASY_MODE = true;
            PlayerPrefs.SetInt ("EasyMode", 0);
		}else{
            SelectGreen[2].transform.localPosition = Mode[1].transform.localPosition;
            Define.EASY_MODE = false;
            PlayerPrefs.SetInt ("EasyMode", 1);
		}

		if(PlayerPrefs.GetInt("Order",0) == 0){
            SelectGreen[3].transform.localPosition = Order[0].transform.localPosition;
            Define.ORDER_FIRST = true;
            PlayerPrefs.SetInt ("Order", 0);
		}else{
            SelectGreen[3].transform.localPosition = Order[1].transform.localPosition;
            Define.ORDER_FIRST = false;
            PlayerPrefs.SetInt ("Order", 1);
		}
	}

    //---------------------------
    //フィールドセレクト
    //---------------------------
    public void ClickBlue(){
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
		// The Define flags change at once, but the PlayerPrefs value is only written out when
		// ClickOk calls Save.
		Define.TEXTURE_BASEBALL_FIELD = false;
		Define.TEXTURE_BLACK_FIELD = false;
        // The highlight copies the button's localPosition, so it lines up only while both sit in
        // the same parent space.
        SelectGreen[0].transform.localPosition = Design[0].transform.localPosition;
        PlayerPrefs.SetString ("FieldTex", "Blue");
	}
    public void ClickGreen(){
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
		Define.TEXTURE_BASEBALL_FIELD = true;
		Define.TEXTURE_BLACK_FIELD = false;
        SelectGreen[0].transform.localPosition = Design[1].transform.localPosition;
        PlayerPrefs.SetString("FieldTex", "Green");
	}
    public void ClickBlack(){
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
		Define.TEXTURE_BASEBALL_FIELD = false;
		Define.TEXTURE_BLACK_FIELD = true;
        SelectGreen[0].transform.localPosition = Design[2].transform.localPosition;
        PlayerPrefs.SetString ("FieldTex", "Black");
	}

    //---------------------------
    //イニングセレクト
    //---------------------------
    public void Click1(){
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
        // Innings have no Define flag; the count lives only in the InningNum key.
        PlayerPrefs.SetInt ("InningNum", 1);
        SelectGreen[1].transform.localPosition = Inning[0].transform.localPosition;
	}
    public void Click3(){
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
        PlayerPrefs.SetInt ("InningNum", 3);
        SelectGreen[1].transform.localPosition = Inning[1].transform.localPosition;
	}
    public void Click5(){
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
        PlayerPrefs.SetInt ("InningNum", 5);
        SelectGreen[1].transform.localPosition = Inning[2].transform.localPosition;
	}

    //---------------------------
    //難易度セレクト
    //---------------------------
    public void ClickEasy(){
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
        SelectGreen[2].transform.localPosition = Mode[0].transform.localPosition;
        Define.EASY_MODE = true;
        PlayerPrefs.SetInt ("EasyMode", 0);
	}
    public void ClickHard(){
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
        SelectGreen[2].transform.localPosition = Mode[1].transform.localPosition;
        Define.EASY_MODE = false;
        PlayerPrefs.SetInt ("EasyMode", 1);
	}

    public void ClickExpert(){
        // Plays the button sound only; no mode, flag or highlight changes.
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
	}

    //---------------------------
    //先行セレクト
    //---------------------------
    public void ClickFirst(){
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
        SelectGreen[3].transform.localPosition = Order[0].transform.localPosition;
        Define.ORDER_FIRST = true;
        PlayerPrefs.SetInt ("Order", 0);
	}
	public void ClickLast(){
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
        SelectGreen[3].transform.localPosition = Order[1].transform.localPosition;
        Define.ORDER_FIRST = false;
        PlayerPrefs.SetInt ("Order", 1);
	}

    //---------------------------
    //モード確定ボタン
    //---------------------------
	public void ClickOk(){
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
        // Save runs before the scene change so the chosen settings are written out before MAIN
        // loads.
        PlayerPrefs.Save();

        //タイトルアクティブにして
        sTitle.ButtonAnchor.SetActive(true);
        // The panel is hidden and the title buttons are shown before NextScene loads MAIN with a
        // fade out.
        gameObject.SetActive(false);

        //遷移や
        SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.MAIN, LoadingManager.FADE_TYPE.OUT);
	}

    //---------------------------
    //戻るボタン処理
    //---------------------------
    //設定を戻る
    public void ClickBack(){
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
        //タイトルアクティブにして
        gameObject.SetActive(false);
        sTitle.ButtonAnchor.SetActive(true);
	}
}
