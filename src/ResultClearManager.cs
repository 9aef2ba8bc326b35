/*
 * Plays the stage-clear result. On enable it grows the clear text to scale 1 over
 * CLEAR_TEXT_EXPAND_TIME, plays the appear effect, and uses a coroutine to start the second text
 * effect at 80% of that time. The star coroutines take a rank index and a delay, then reveal that
 * rank sprite or play its effect and shake the background. The two buttons change scene unless a
 * fade is running.
 */
using UnityEngine;
using System.Collections;

public class ResultClearManager : MonoBehaviour {
	public tk2dSprite[]			mRankSprite;
	public ParticleSystem[]		mRankEffect;
	public GameObject[]			mStarMoveAnchor;
	public GameObject			mClearBack;
	public GameObject			mClearText;
	public ParticleSystem		mClearTextApperEffect;
	public ParticleSystem		mClearTextEffect;
	public float SCALE_TIME = 0.5f;
	public float STAR_SCALE = 0.3f;
	public float SCALE_DELAY = 0.3f;
	public float SHAKE_POWER = 5;
	public float DIRECTION_DELAY = 0.5f;
	public float CLEAR_TEXT_EXPAND_TIME = 1.0f;

	public void OnEnable(){
		//ステージクリアテキストが大きくなるのと
		//表示する演出終了はほぼ同じ
		iTween.ScaleTo(mClearText.gameObject, iTween.Hash(
			iTween.PARAM_LIST.X, 1,
			iTween.PARAM_LIST.Y, 1,
			iTween.PARAM_LIST.TIME, CLEAR_TEXT_EXPAND_TIME
			));
		mClearTextApperEffect.Play();
		// With the default 1.0-second expand time, the text effect starts after 0.8 seconds, just
		// before the scale-up ends.
		StartCoroutine(_ShowClearTextEffect(CLEAR_TEXT_EXPAND_TIME * 0.8f));
	}

	public IEnumerator _ShowClearTextEffect(float _waitTime){
		yield return new WaitForSeconds(_waitTime);
		mClearTextEffect.Play();
	}

	public IEnumerator _ShowStar(int _no, float _waitTime){
		yield return new WaitForSeconds(_waitTime);
		// Only alpha changes, set to 1; the sprite keeps its RGB values.
		mRankSprite[_no].color = new Color(mRankSprite[_no].color.r, mRankSprite[_no].color.g, mRankSprite[_no].color.b, 1);
	}

	public IEnumerator _ShowStarEffect(int _no, float _waitTime){
		yield return new WaitForSeconds(_waitTime);
		mRankEffect[_no].Play();

		//親を自身の背景に変更し、自身の背景が振動した時に一緒に振動するようにする
		if(_no > 0){
			// Each call reparents the previous star, not the current one. With _no 0 nothing
			// moves; with _no 2, sprite 1 is moved.
			mRankSprite[_no - 1].transform.parent = mClearBack.transform;
		}
		// With SHAKE_POWER 5 the shake amount is (5, 5, 0).
		iTween.ShakePosition(mClearBack, iTween.Hash(
			"amount", new Vector3(1,1,0) * SHAKE_POWER
			));
	}

	// ステージセレクトボタンイベント
	public void ClickSteseleButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }		// フェード中は無視
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.STAGE_SELECT, LoadingManager.FADE_TYPE.OUT);
	}

	// リトライボタンイベント
	public void ClickRetryButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }			// フェード中は無視
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.MAIN, LoadingManager.FADE_TYPE.OUT);
	}
}
