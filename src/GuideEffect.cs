/*
 * On its first collision, the object fades to transparent white over FADE_TIME and is deactivated
 * when the fade ends.
 */
using UnityEngine;
using System.Collections;

public class GuideEffect : MonoBehaviour {

	private bool mHitFlg;

	private Color mColor;
	
	private float FADE_TIME = 0.5f;

	void Awake() {
		mColor.a = 0;
		mColor.r = 1.0f;
		mColor.g = 1.0f;
		mColor.b = 1.0f;
	}
	
	void Update() {
	}

	void OnCollisionEnter( Collision collider ) {
		Debug.Log( "Guide Effect > OnCollisionEnter" );
		// mHitFlg is never cleared here, so a reactivated object will not fade again.
		if ( !mHitFlg ) {
			mHitFlg = true;

			// 透明にしていく
			iTween.ColorTo( gameObject , iTween.Hash( iTween.PARAM_LIST.COLOR , mColor,
			                                           iTween.PARAM_LIST.TIME , FADE_TIME , 
			                                           iTween.PARAM_LIST.EASE_TYPE , iTween.EaseType.easeOutCubic ) );
			
			// オブジェクトを無効にする
			StartCoroutine( DisableGuideEffect( FADE_TIME ) );
		}
	}

	private IEnumerator DisableGuideEffect( float _waitTime = 0.0f ) {

		yield return new WaitForSeconds( _waitTime );

		// Runs after FADE_TIME, the same length as the colour tween.
		gameObject.SetActive( false );
	}
}
