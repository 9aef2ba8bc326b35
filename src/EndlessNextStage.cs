/*
 * Runs a short banner that slides next-stage texts and stage-number sprites in from the two sides,
 * fades them up and then fades them out. START_DIRECTION places the items and sets their colour
 * and number, then hands off to the fade-in state, whose init starts the slide tweens toward this
 * object's x. The fade-in and fade-out states drive alpha from the mStateTime of StateBaseClass.
 * Both end by parking in StatePause, which does nothing, so START_DIRECTION can start the banner
 * again.
 */
using UnityEngine;

public class EndlessNextStage : StateBaseClass {

	/// <summary>
	/// 次へのテキスト
	/// </summary>
	public tk2dSpriteController[] mNextText;
	public NumberSpriteManager[] mStageNum;

	public Transform mMoveAnhor;

	public float FADE_IN_TIME = 1.0f;
	public float DIRECTION_DELAY = 0.5f;
	public float FADE_OUT_TIME = 1.0f;

	public float DEF_ALPHA = 0.5f;						// デフォルトの透明度

	public override void Init() {
		// Waits in the empty pause state until START_DIRECTION is called.
		SetState( StatePause );
	}

	public override void Resume() {

	}

	/// <summary>
	/// 演出を開始
	/// </summary>
	public void START_DIRECTION( int _areaNum, int _stageNum ) {

		// 位置の調整を行う
		CalcManager.mCalcVector3 = mMoveAnhor.position;
		// Index 0 of each array starts at the anchor's x but keeps its own y and z.
		CalcManager.mCalcVector3.y = mNextText[ 0 ].transform.position.y;
		CalcManager.mCalcVector3.z = mNextText[ 0 ].transform.position.z;
		mNextText[ 0 ].transform.position = CalcManager.mCalcVector3;

		CalcManager.mCalcVector3.y = mStageNum[ 0 ].transform.position.y;
		CalcManager.mCalcVector3.z = mStageNum[ 0 ].transform.position.z;
		mStageNum[ 0 ].transform.position = CalcManager.mCalcVector3;

		// mCalcVector3.x still holds the anchor x, so this mirrors it about this object. With this
		// object at x 0 and the anchor at -5, the index 1 items start at 5.
		CalcManager.mCalcVector3.x = transform.position.x + ( transform.position.x - CalcManager.mCalcVector3.x );
		mStageNum[ 1 ].transform.position = CalcManager.mCalcVector3;

		CalcManager.mCalcVector3.y = mNextText[ 1 ].transform.position.y;
		CalcManager.mCalcVector3.z = mNextText[ 1 ].transform.position.z;
		mNextText[ 1 ].transform.position = CalcManager.mCalcVector3;

		// アクティブにして透明にしておく
		for ( int i = 0 ; i < mNextText.Length ; i++ ) {
			mNextText[ i ].gameObject.SetActive(true);
			mNextText[ i ].ColorA = DEF_ALPHA;
		}

		// アクティブにして透明にしておく
		for ( int i = 0 ; i < mStageNum.Length ; i++ ) {
			mStageNum[ i ].gameObject.SetActive(true);

			// Areas 0, 1 and 2 pick blue, red and yellow; any other area leaves the font as it
			// was.
			switch( _areaNum ) {
			case 0:
				mStageNum[ i ].SetFont( NumberSpriteManager.FONT_TYPE.TYPE_BLUE );
				break;
			case 1:
				mStageNum[ i ].SetFont( NumberSpriteManager.FONT_TYPE.TYPE_RED );
				break;
			case 2:
				mStageNum[ i ].SetFont( NumberSpriteManager.FONT_TYPE.TYPE_YELLOW );
				break;
			}

			mStageNum[ i ].SetNumber(  _stageNum.ToString() , 1.0f , NumberSpriteManager.FONT_TYPE.MAX );
			mStageNum[ i ].SetAlpha( DEF_ALPHA );
		}

		SetState( StateFadeInInit , StateFadeIn , false );
	}

	private void StateFadeInInit() {
		for ( int i = 0 ; i < mNextText.Length ; i++ ) {
			iTween.MoveTo( mNextText[ i ].gameObject , iTween.Hash( iTween.PARAM_LIST.X , transform.position.x , 
			                                                   iTween.PARAM_LIST.TIME , FADE_IN_TIME , 
			                                                   iTween.PARAM_LIST.EASE_TYPE , iTween.EaseType.easeOutCubic ) );
		}

		for ( int i = 0 ; i < mStageNum.Length ; i++ ) {
			iTween.MoveTo( mStageNum[ i ].gameObject , iTween.Hash( iTween.PARAM_LIST.X , transform.position.x , 
			                                                         iTween.PARAM_LIST.TIME , FADE_IN_TIME , 
			                                                         iTween.PARAM_LIST.EASE_TYPE , iTween.EaseType.easeOutCubic ) );
		}
	}

	private void StateFadeIn() {
		// フェードインで表示していく
		for ( int i = 0 ; i < mNextText.Length ; i++ ) {
			// Alpha is the fraction of FADE_IN_TIME that has passed: at mStateTime 0.25 with the
			// default 1.0, it is 0.25.
			mNextText[ i ].ColorA = mStateTime / FADE_IN_TIME;
		}

		for ( int i = 0 ; i < mStageNum.Length ; i++ ) {
			mStageNum[ i ].SetAlpha( mStateTime / FADE_IN_TIME );
		}
		
		// The ratio can pass 1 on the last frame, so alpha is set to exactly 1 before switching
		// state.
		if ( mStateTime >= FADE_IN_TIME ) {
			// 最大にしておく
			for ( int i = 0 ; i < mNextText.Length ; i++ ) {
				mNextText[ i ].ColorA = 1.0f;
			}
			for ( int i = 0 ; i < mStageNum.Length ; i++ ) {
				mStageNum[ i ].SetAlpha( 1.0f );
			}

			SetState( StateFadeOutInit , StateFadeOut , false );
			mIntervalTime = DIRECTION_DELAY;
		}
	}
	
	private void StateFadeOutInit() {

	}

	private void StateFadeOut() {
		// フェードアウトで透明にしていく
		for ( int i = 0 ; i < mNextText.Length ; i++ ) {
			mNextText[ i ].ColorA = 1.0f - mStateTime / FADE_OUT_TIME;
		}

		for ( int i = 0 ; i < mStageNum.Length ; i++ ) {
			mStageNum[ i ].SetAlpha( 1.0f - mStateTime / FADE_OUT_TIME );
		}

		// Here 1 minus the ratio can dip below 0, so alpha is pinned to 0 before returning to
		// pause.
		if ( mStateTime >= FADE_OUT_TIME ) {
			// 完全に透明にしておく
			for ( int i = 0 ; i < mNextText.Length ; i++ ) {
				mNextText[ i ].ColorA = 0.0f;
			}
			for ( int i = 0 ; i < mStageNum.Length ; i++ ) {
				mStageNum[ i ].SetAlpha( 0.0f );
			}

			SetState( StatePause );
		}
	}
	
	public void StatePause() {

	}
}
