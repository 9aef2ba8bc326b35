/*
 * Shows a strike cut-in. StartStrikeCutIn plays the area's effect, makes the text opaque and grows
 * it from zero scale, and Update later fades it out. The fade waits TEXT_EXPAND_TIME plus
 * FADE_DELAY, and the area's delete effect is scheduled for that same moment through
 * DirectionDeleteEffect.
 */
using UnityEngine;

public class StrikeCutIn : SingletonCustom<StrikeCutIn> {
	/// <summary>
	/// カットイン演出に使うテキスト
	/// </summary>
	public tk2dSpriteController mCutInText;
	private Vector3 			mCutInTextDefPos;


	public float TEXT_EXPAND_TIME = 0.8f;				// テキストの拡大時間を指定する
	public float FADE_DELAY = 0.5f;						// 拡大後のフェードまでの感覚
	public float FADE_TIME = 0.5f;						// フェードにかかる時間


	// = 色の変化用 =
	private Color mFadeColor;
	
	private bool  mChangeColorFlg;
	private float mChangeColorDelay;
	private float mChangeColorTime;

	// =============

	/// <summary>
	/// 演出のエフェクト
	/// </summary>
	public ParticleSystem[]	mApperEffect;


	public void Awake() {
		mFadeColor = Color.white;
		mFadeColor.a = 1.0f;

		mChangeColorFlg = false;
	}

	public void Update() {
		// The delay counts down every frame even when idle; only its value after a restart
		// matters.
		mChangeColorDelay -= Time.deltaTime;
		if ( mChangeColorFlg && mChangeColorDelay <= 0.0f ) {
			mChangeColorTime -= Time.deltaTime;
			if ( mChangeColorTime <= 0.0f ) {
				mCutInText.ColorA = 0.0f;
				mChangeColorFlg = false;
			}else {
				// Alpha is the fraction of FADE_TIME left: 0.25 left of the default 0.5 gives 0.5.
				mCutInText.ColorA = mChangeColorTime / FADE_TIME;
			}
		}
	}

	// 演出用ステート
	// 表示するだけ

	public void STATE_STRIKE_CUT_IN() {
		
		
	}

	/// <summary>
	/// 演出開始
	/// </summary>
	public void StartStrikeCutIn() {

		// エフェクトの再生
		mApperEffect[ Main3DObjectManger.GetSelectAreaNo() ].Play();

		mCutInText.ColorA = 1.0f;

		// 色変更は時間と少しディレイをかける
		mChangeColorTime = FADE_TIME;
		mChangeColorDelay = TEXT_EXPAND_TIME + FADE_DELAY;
		mChangeColorFlg   = true;

		// A zero-time scale to 0 first makes the expansion start from nothing each time.
		iTween.ScaleTo( mCutInText.gameObject , iTween.Hash( iTween.PARAM_LIST.X , 0 , 
		                                                      iTween.PARAM_LIST.Y , 0 , 
		                                                      iTween.PARAM_LIST.TIME , 0 ) );

		iTween.ScaleTo( mCutInText.gameObject , iTween.Hash( iTween.PARAM_LIST.X , 1 , 
		                                                      iTween.PARAM_LIST.Y , 1 , 
		                                                      iTween.PARAM_LIST.TIME , TEXT_EXPAND_TIME ) );

		// The coroutine runs on this component, so disabling this object stops the pending effect.
		StartCoroutine( SingletonCustom<DirectionDeleteEffect>.Instance._StartDeleteEffect( Main3DObjectManger.GetSelectAreaNo() , TEXT_EXPAND_TIME + FADE_DELAY ) );
	}
}
