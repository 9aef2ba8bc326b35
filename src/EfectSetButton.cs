using UnityEngine;

/// <summary>
/// Toggles the saved effects spec and shows a sprite that matches it and the system language.
/// </summary>
public class EfectSetButton : MonoBehaviour {
	public int EfectNormalSpecID_ja;
	public int EfectLowSpecID_ja;
	public int EfectNormalSpecID_en;
	public int EfectLowSpecID_en;
	
	private bool Language_ja = true;
	/// <summary>
	/// 0 is the default when nothing is saved, as for every reader of SpecMode; sprites treat 0 as
	/// normal spec and anything else as low spec.
	/// </summary>
	private int SpecMode = 0;
	tk2dSprite tk2dSprite ;
	
	void Start () {
		tk2dSprite = this.gameObject.GetComponent<tk2dSprite> ();
		
		string LanguageStr = Application.systemLanguage.ToString ();
		// Any language other than Japanese falls back to the English sprites.
		if (LanguageStr == "Japanese") {
			Language_ja = true;
		} else {
			Language_ja = false;
		}
		// 以前の設定項目を読みこみ（PlayerPrefs）
		SpecMode = PlayerPrefs.GetInt("SpecMode",SpecMode);
		// 画像を書き換える
		SpliteChange ();
	}
	// タッチされたら実行
	public void EfectSpecChange () {
		// PowerSavingをOn、Offを切り替える
		SpecMode = (SpecMode == 0) ? 1 : 0;
		// The value is set but not flushed with PlayerPrefs.Save here, so it is written when Unity
		// next saves prefs.
		Debug.Log("SpecMode:" + SpecMode );
		
		// 切り替えた設定項目を書き込む (PlayerPrefs)
		PlayerPrefs.SetInt("SpecMode",SpecMode);
		// 画像を書き換える
		SpliteChange ();
		// 効果音を再生
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
		
	}
	
	// OnとOffの切り替え
	public void SpliteChange () {
		switch(Language_ja)
		{
		case false:
			if (SpecMode == 0){
				this.tk2dSprite.spriteId = EfectNormalSpecID_en;
			}else{
				this.tk2dSprite.spriteId = EfectLowSpecID_en;
			}
			break;
		case true:
			if (SpecMode == 0){
				this.tk2dSprite.spriteId = EfectNormalSpecID_ja;
			}else{
				this.tk2dSprite.spriteId = EfectLowSpecID_ja;
			}
			break;
		}
	}
}
