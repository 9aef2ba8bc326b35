/*
 * Init and Resume are empty; the return button is ignored while a scene fade is in progress, and
 * otherwise plays a button sound and fades to the title scene.
 */
using UnityEngine;

public class Scene_Ranking : StateBaseClass
{
	
	public override void Init()
	{

	}
	
	public override void Resume()
	{
		
		
	}

	// ボタンイベント
	public void ClickReturnButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) return;
		
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BB_BUTTON0, false, 0.0f, 1.0f);
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.TITLE, LoadingManager.FADE_TYPE.OUT);
	}


}
