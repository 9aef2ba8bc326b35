/*
 * Plays the endless-mode clear result. On enable it snaps the clear text to zero scale, grows it
 * to 1 over CLEAR_TEXT_EXPAND_TIME and plays both text effects. It then animates the stage-number
 * display chosen by mAreaNo: transparent at scale 1, shrunk to STAR_SCALE after a combined delay,
 * made opaque as the shrink starts, with a background shake when the shrink ends. The title and
 * next buttons change scene unless a fade is running.
 */
using UnityEngine;
using System.Collections;

public class ResultEndlessClearManager : MonoBehaviour {
	public GameObject			mClearText;
	public ParticleSystem		mClearTextApperEffect;
	public ParticleSystem		mClearTextEffect;
	public GameObject			mClearBack;
	public NumberSpriteManager[] 	mStageNum;
	public float SCALE_TIME = 0.5f;
	public float STAR_SCALE = 0.3f;
	public float SCALE_DELAY = 0.3f;
	public float DIRECTION_DELAY = 0.5f;
	public float CLEAR_TEXT_EXPAND_TIME = 1.0f;
	public float SHAKE_POWER = 5;
	/// <summary>
	/// Nothing in this class assigns it, so it keeps its default of 0 and mStageNum[0] is the
	/// display animated.
	/// </summary>
	private int mAreaNo;

	public void OnEnable(){
		//set 0 now
		iTween.ScaleTo(mClearText.gameObject, iTween.Hash(
			iTween.PARAM_LIST.X, 0,
			iTween.PARAM_LIST.Y, 0,
			iTween.PARAM_LIST.TIME, 0));
		
		//ステージクリアテキストが大きくなるのと
		//表示する演出終了はほぼ同じ
		iTween.ScaleTo(mClearText.gameObject, iTween.Hash(
			iTween.PARAM_LIST.X, 1,
			iTween.PARAM_LIST.Y, 1,
			iTween.PARAM_LIST.TIME, CLEAR_TEXT_EXPAND_TIME
			));
		mClearTextApperEffect.Play();
		// With the default 1.0-second expand time, the second text effect starts at 0.8 seconds.
		StartCoroutine(_ShowClearTextEffect(CLEAR_TEXT_EXPAND_TIME * 0.8f));

		ShowEndlessStageNum();
	}

	public void ShowEndlessStageNum(){
		// Hidden and reset to scale 1 at once, so it starts invisible at full size each time the
		// result is enabled.
		mStageNum[mAreaNo].SetAlpha(0);
		iTween.ScaleTo(mStageNum[mAreaNo].gameObject, iTween.Hash(
			iTween.PARAM_LIST.X, 1.0f,
			iTween.PARAM_LIST.Y, 1.0f,
			iTween.PARAM_LIST.TIME, 0.0f
			));
		// With the defaults the delay is 0.3 + 1.0 + 0.5 = 1.8 seconds, so the number shrinks from
		// 1 to 0.3 between 1.8 and 2.3 seconds after enable.
		iTween.ScaleTo(mStageNum[mAreaNo].gameObject, iTween.Hash(
			iTween.PARAM_LIST.X, STAR_SCALE,
			iTween.PARAM_LIST.Y, STAR_SCALE,
			iTween.PARAM_LIST.TIME, SCALE_TIME,
			iTween.PARAM_LIST.DELAY, SCALE_DELAY + CLEAR_TEXT_EXPAND_TIME + DIRECTION_DELAY,
			iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.linear
			));
		// The alpha returns to 1 at the same 1.8 seconds the shrink starts. The shake waits
		// SCALE_TIME longer, so it fires at 2.3 seconds, when the shrink ends.
		StartCoroutine(_ShowStageNum(SCALE_DELAY + CLEAR_TEXT_EXPAND_TIME + DIRECTION_DELAY));
		StartCoroutine(_ShowStarEffect(SCALE_TIME + SCALE_DELAY + CLEAR_TEXT_EXPAND_TIME + DIRECTION_DELAY));
	}

	public IEnumerator _ShowClearTextEffect(float _waitTime){
		yield return new WaitForSeconds(_waitTime);
		mClearTextEffect.Play();
	}

	public IEnumerator _ShowStageNum(float _waitTime){
		yield return new WaitForSeconds(_waitTime);
		mStageNum[mAreaNo].SetAlpha(1);
	}

	public IEnumerator _ShowStarEffect(float _waitTime){
		yield return new WaitForSeconds(_waitTime);
		// With SHAKE_POWER 5 the shake amount is (5, 5, 0).
		iTween.ShakePosition(mClearBack, iTween.Hash(
			"amount", new Vector3(1,1,0) * SHAKE_POWER
			));
	}

	// タイトルボタンイベント
	public void ClickTitleButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }		// フェード中は無視
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.TITLE, LoadingManager.FADE_TYPE.OUT);
	}

	// ネクストボタンイベント
	public void ClickNextButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }			// フェード中は無視
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.MAIN, LoadingManager.FADE_TYPE.OUT);
	}
}
