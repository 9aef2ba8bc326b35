/*
 * Plays the start-of-game sequence. STATE_START spawns StartEffect as a child and plays a voiced
 * or plain sound depending on the Voice_Flg preference. StateFadeStartText grows each start text
 * with staggered tweens. The fade-out state then triggers the area's delete effect and fades the
 * texts out over DELETE_TIME, and the destroy state shrinks them to zero.
 */
using UnityEngine;

public class GameStart : StateBaseClass {
	public GameObject StartEffect;
	public tk2dSpriteController[] mStartText;

	public float FADE_TIME	= 1.0f;				// 点滅の時間
	public float FADE_DELAY = 0.2f;				// 点滅の感覚
	public float DELETE_DELAY = 0.5f;			// 消える前の停止
	public float DELETE_TIME = 0.5f;			// 消える時間

	public override void Init() {
	}

	
	// =======================================================
	// ステート
	public void STATE_START() {
		GameObject tmpFlash = Instantiate( StartEffect , transform.position , transform.rotation );
		tmpFlash.transform.parent = transform;

		// ボイスを再生する
		if ( PlayerPrefs.GetInt( "Voice_Flg" , 1 ) == 1 ) {
			// Voice_Flg defaults to 1, so the voice plays when it is unset; values other than 0 or
			// 1 play nothing.
			SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BB_PLAYBALL_V , false ,0.0f , 1.0f );
		}else if( PlayerPrefs.GetInt( "Voice_Flg" ) == 0 ) {
			SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BB_PLAYBALL , false ,0.0f , 1.0f );
		}
	}

	private void StateFadeStartText() {
		for( int i = 0 ; i < mStartText.Length ; i ++ ) {
			iTween.ScaleTo( mStartText[ i ].gameObject , iTween.Hash( iTween.PARAM_LIST.X , 1 , 
			                                                          iTween.PARAM_LIST.Y , 1 , 
			                                                          iTween.PARAM_LIST.TIME , FADE_TIME ,
			                                                          iTween.PARAM_LIST.DELAY , FADE_DELAY * i
			                                                          ) );
		}

		// Covers the last text's delay, its tween and a pause: with the defaults and three texts,
		// 0.5 + 1.0 + 0.2 × 2 = 1.9.
		mIntervalTime = DELETE_DELAY + FADE_TIME + ( FADE_DELAY * ( mStartText.Length - 1 ) );

		SetState( StateFadeOutInit , StateFadeOut , false );
	}

	private void StateFadeOutInit() {

		// 炎を出す
		SingletonCustom<DirectionDeleteEffect>.Instance.StartDeleteEffect( Main3DObjectManger.GetSelectAreaNo() );
	}

	private void StateFadeOut() {

		for( int i = 0 ; i < mStartText.Length ; i ++ ) {
			mStartText[ i ].ColorA = 1.0f - mStateTime / DELETE_TIME;
		}

		// Alpha is pinned to 0 because 1 minus the ratio can go negative on the last frame.
		if ( mStateTime >= DELETE_TIME ) {
			for( int i = 0 ; i < mStartText.Length ; i ++ ) {
				mStartText[ i ].ColorA = 0.0f;
			}

			mIntervalTime = 3.0f;
			SetState( StateDestroyInit , StateDestroy , false );
		}
	}

	private void StateDestroyInit() {

		for( int i = 0 ; i < mStartText.Length ; i ++ ) {
			iTween.ScaleTo( mStartText[ i ].gameObject , iTween.Hash( iTween.PARAM_LIST.X , 0 , 
			                                                         iTween.PARAM_LIST.Y ,0 , 
			                                                         iTween.PARAM_LIST.TIME , 0) );
		}
	}

	private void StateDestroy() {
	}
	
	/// <summary>
	/// 演出にかかる時間を見る
	/// </summary>
	/// <returns>The direction time.</returns>
	public float GetDirectionTime() {
		// Uses a fixed five in the stagger term, as for six texts: with the defaults, 1.0 + 0.2 ×
		// 5 + 0.5 + 0.5 = 3.0.
		return FADE_TIME + FADE_DELAY * 5.0f + DELETE_DELAY + DELETE_TIME;
	}
}
