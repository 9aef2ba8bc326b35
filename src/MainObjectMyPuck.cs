/*
 * Drives the game ball (the puck) through the state machine of StateBaseClass: it appears, waits,
 * is pitched, enters strike or ball zones, is caught, hit or lost, and is reset to its start.
 * Unity trigger and collision callbacks read the names and tags of what the puck touches and turn
 * them into strikes, balls, fouls, outs, hits and home runs, kept in mBallCount and in the runner
 * flags of mBaseCount. Hits and walks move runners one base per NeonRunner or NeonFourBall step,
 * and runs are added through the mScoreUp coroutine. Three outs lead through State3OutChange
 * either to StateInningChange or to the result states. TextEffectSet spawns the text effects and
 * sounds, while the batting side and the camera view live in static fields of Scene_Main. Init
 * must run first, since it records the start position and scale that later resets use.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using Facebook.Unity;
using System;


public class MainObjectMyPuck : StateBaseClass
{

	// 定位置
	private Vector3 mDefPos;
	// プレイヤー参照バッター
	public BatterManager mBatterManager;

	// 地面衝突エフェクトオブジェクト
	public GameObject mCrashEffect;
	/// <summary>
	/// Played at the first contact point of a collision unless it is already playing; Init
	/// reparents it under the pitcher manager so it does not move with the puck.
	/// </summary>
	public ParticleSystem mCrashWaveEffect;

	public ParticleSystem mContactEffect;
	/// <summary>
	/// Played at the puck's position by Death and by StateStopCheck when the ball stops; Init
	/// reparents it like the wave effect.
	/// </summary>
	public ParticleSystem mDeathEffect;

	// 死亡用フラグ
	bool mDeathFlg = false;

	public GUIStyle style;
	// プレイヤー当り判定
	public Collider mCollider;
	/// <summary>
	/// 出現エフェクト.
	/// </summary>
	public ParticleSystem mApperEffect;
	/// <summary>
	/// Instantiated by ApperPuck each time the puck is shown and parented under the field effect
	/// anchor.
	/// </summary>
	public GameObject mApperEffect2;

	/// <summary>
	/// 出現エフェクトプレハブ.
	/// </summary>
	public GameObject mApperBulletEffectPref;

	private GameObject mApperBulletEffect;
	/// <summary>
	/// Trail driven by StateStopCheck: started while the puck moves, its emission follows speed,
	/// and it is stopped when the puck stops, falls or dies.
	/// </summary>
	public ParticleSystem mAfterEffect;

	// 初期出現サイズ
	Vector3 mDefScale;

	private ChangeHole mChangeHole;

	/// <summary>
	/// Taken from the parent of the first NeonEffect trigger the puck enters; later entries keep
	/// that first one.
	/// </summary>
	private FlashController mFlashController;
	/// <summary>
	/// NeonBase holds the base lights used by the runner steps: index 0 lights when the batter
	/// reaches first, indices 1 to 3 when a runner reaches second, third or home.
	/// </summary>
	public NeonController mNeonController;
	/// <summary>
	/// Spawn point for every text effect in TextEffectSet; the foul text is also parented here, the
	/// others under the effect controller's text anchor.
	/// </summary>
	public GameObject EffectAnchor;
	public GameObject StrikeEffect;
	public GameObject BallEffect;
	public GameObject OutEffect;
	public GameObject HitEffect;
	public GameObject TwoBaseEffect;
	public GameObject ThreeBaseEffect;
	public GameObject ChangeEffect;
	public GameObject GameSetEffect;
	public GameObject HomeRunTextEffect;
	public GameObject BatterOutEffect;
	public GameObject BallHitEffect;
	public GameObject FoulEffect;
	public GameObject FourBallEffect;
	/// <summary>
	/// Selects the text and sound in TextEffectSet; MAXNUM equals the count of the 12 values before
	/// it and has no case, so it falls to the default branch and shows nothing.
	/// </summary>
	public enum EffectEnum
	{
        Strike,
        Ball,
        Out,
        Foul,
		OneBase,
        TwoBase,
		ThreeBase,
        HomeRun,
        BatterOut,
        Change,
        GameSet,
        FourBall,
		
		MAXNUM,

	}
	/// <summary>
	/// Reset together with mUpDownBar on every out and on doubles, triples and home runs, but not
	/// on singles.
	/// </summary>
	public MainObjectBigBreak[] Crystal;
	/// <summary>
	/// Its HomerunFlg stops the home-run text from playing twice until ResetPuck clears it.
	/// </summary>
	public HomeRunBar mHomerunBar;
	public UpDownBar mUpDownBar;
	/// <summary>
	/// Its pitch flags, shoot effect, curve flag, bumper flag and touch flag are changed directly
	/// from this class.
	/// </summary>
	public MainPitcherManager mPitcherManager;

	public NumberSpriteManager InningNumSprite;
	public NumberSpriteManager Player1ScoreSprite;
	public NumberSpriteManager Player2ScoreSprite;
	public InningManager InningManager;
	public BallCountManager mBallCountManager;
	public GameObject Base1Sprite;
	public GameObject Base2Sprite;
	public GameObject Base3Sprite;
	/// <summary>
	/// Speed at or below which StateStopCheck treats the ball as stopped.
	/// </summary>
	private float STOP_SPEED = 1f;
	/// <summary>
	/// Drop below the start height at which StateStopCheck treats the ball as lost.
	/// </summary>
	private float STOP_POS_Y = 5f;
	/// <summary>
	/// Interval set before the death states when the ball stops, falls or dies.
	/// </summary>
	private float DEATH_INTERVAL = 2f;
	/// <summary>
	/// Delay of the second ApperPuck call made by StateApperInit.
	/// </summary>
	private float APPER_TIME = 0.3f;
	/// <summary>
	/// Set to -9.8 in Init; Update adds it along the z axis every frame while the state is
	/// StateBatHit.
	/// </summary>
	public float PuckGravity;
	/// <summary>
	/// Runner steps already taken in the current NeonRunner or NeonFourBall sequence; 0 means the
	/// next step is the first, which also puts the batter on first, and it returns to 0 when the
	/// sequence ends.
	/// </summary>
	private int NeonCount;
	/// <summary>
	/// Runner steps to take: 1 for a single or a walk, 2 for a double, 3 for a triple, 4 for a home
	/// run.
	/// </summary>
	private int NeonHitLoop;
	/// <summary>
	/// Set once the batter swings or the ball is hit; a ball-zone catch counts a strike instead of
	/// a ball while it is set, and the Catch trigger and ResetPuck clear it.
	/// </summary>
	public bool SwingFlg;
	/// <summary>
	/// Set by FoulCountUp and cleared by StateBallStandbyInit before the next pitch.
	/// </summary>
	public bool FoulFlg;
	public bool ThrowFlg;
	/// <summary>
	/// Runs of the side that bats while Scene_Main.nowAttackPlayer is true; Player2Score holds the
	/// other side's runs.
	/// </summary>
	public int Player1Score;
	public int Player2Score;
	/// <summary>
	/// Runs in the current half inning, saved in PlayerPrefs under "InningScore1" or "InningScore2"
	/// followed by the inning number, and zeroed at each change of side.
	/// </summary>
	public int InningScore1;
	public int InningScore2;
	/// <summary>
	/// Starts at 1 and rises only when the second side finishes batting; compared with the
	/// PlayerPrefs "InningNum" setting to decide when the game ends.
	/// </summary>
	public int NowInningNum;
	/// <summary>
	/// While true, FoulZone triggers do not count a foul; Init and STATE_THROW_CHECK clear it.
	/// </summary>
	public bool NotFoulCheck;
	public BigScoreUp BigScore;
	public EffectController mEffectController;
	/// <summary>
	/// Turned on by STATE_THROW_CHECK for each pitch and off again by StateBallCatch.
	/// </summary>
	public GameObject CatchCollider;
	public GameObject FoulCollider;
	/// <summary>
	/// On a catch or a bat hit one of these two buttons is shown and the other hidden, chosen by
	/// Define.PLAYONE_MODE.
	/// </summary>
	public GameObject menuButtonOne;
	public GameObject menuButtonTwo;
	public bool homerunFlg = false; 


	/// <summary>
	/// Strike, ball and out counts; as a struct it is copied when passed to the ball count manager,
	/// so each count update here writes mBallCount first and then sends it.
	/// </summary>
	[System.Serializable]
	public struct sBallCount
	{
		public int StrikeCount;
		public int BallCount;
		public int OutCount;

	}
	
	/// <summary>
	/// Runners on first, second and third, plus the weights 1, 2 and 4 that Init assigns so
	/// mBaseCheck can add the occupied bases into one code from 0 to 7.
	/// </summary>
	[System.Serializable]
	public struct sBaseCount
	{
		public bool ONEBASEFLG;
		public bool TWOBASEFLG;
		public bool THREEBASEFLG;
		public int OnebaseCheck;        
		public int TwobaseCheck;      
		public int ThreebaseCheck;    
	}

	/// <summary>
	/// Kept kinematic while the puck waits or resets; where velocity is cleared in the reset paths
	/// the body is first made non-kinematic and then kinematic again.
	/// </summary>
	public Rigidbody rigid;
	public Renderer renderer;

	public sBallCount mBallCount = new sBallCount();
	public sBaseCount mBaseCount = new sBaseCount();
	
	/// <summary>
	/// Must run before the puck is used: it zeroes scores and counts, clears the saved inning
	/// scores for a 1, 3 or 5 inning game, records start position and scale, and leaves the puck
	/// hidden and kinematic until STATE_APPER or STATE_APPER2 shows it.
	/// </summary>
	public override void	Init( )
	{
		rigid.maxAngularVelocity = 1000f;
		Player1Score = 0;
		Player2Score = 0;
		InningScore1 = 0;
		InningScore2 = 0;
		NowInningNum = 1;
		InningNumSprite.SetNumber(NowInningNum.ToString(),-1f,NumberSpriteManager.FONT_TYPE.MAX);
		// Keys are the prefix followed by the number, so a 3-inning game zeroes "InningScore11" to
		// "InningScore13" and "InningScore21" to "InningScore23", plus both keys ending in 0; any
		// other setting clears nothing.
		switch (PlayerPrefs.GetInt("InningNum"))
		{
			case 1:
				for (int i = 1; i < 2; i++)
				{
					PlayerPrefs.SetInt("InningScore1" + i, 0);
					PlayerPrefs.SetInt("InningScore2" + i, 0);

				}
				PlayerPrefs.SetInt("InningScore1" + 0, 0);
				PlayerPrefs.SetInt("InningScore2" + 0, 0);

				break;
			case 3:
				for (int i = 1; i < 4; i++)
				{
					PlayerPrefs.SetInt("InningScore1" + i, 0);
					PlayerPrefs.SetInt("InningScore2" + i, 0);

				}
				PlayerPrefs.SetInt("InningScore1" + 0, 0);
				PlayerPrefs.SetInt("InningScore2" + 0, 0);

				break;
			case 5:
				for (int i = 1; i < 6; i++)
				{
					PlayerPrefs.SetInt("InningScore1" + i, 0);
					PlayerPrefs.SetInt("InningScore2" + i, 0);

				}
				PlayerPrefs.SetInt("InningScore1" + 0, 0);
				PlayerPrefs.SetInt("InningScore2" + 0, 0);

				break;
			default:
				break;
		}
		Player1ScoreSprite.SetNumber(Player1Score.ToString(),-1f,NumberSpriteManager.FONT_TYPE.MAX);
		Player2ScoreSprite.SetNumber(Player2Score.ToString(),-1f,NumberSpriteManager.FONT_TYPE.MAX);

		mBallCount.StrikeCount = 0;
		mBallCount.BallCount = 0;
		mBallCount.OutCount = 0;
		// Weights for mBaseCheck, e.g. runners on first and third add up to 1 + 4 = 5.
		mBaseCount.OnebaseCheck = 1;
		mBaseCount.TwobaseCheck = 2;
		mBaseCount.ThreebaseCheck = 4;


		mBaseCount.ONEBASEFLG = false;
		mBaseCount.TWOBASEFLG = false;
		mBaseCount.THREEBASEFLG = false;


		
		// スタート位置記憶
		mDefPos = transform.position;
		// 初期死亡フラグ
		mDeathFlg = false;
		ThrowFlg = false;
		NotFoulCheck = false;
		// 見えなくする
		renderer.enabled = mCollider.enabled = false;
		// 消しとく
		rigid.isKinematic = true;
		// Reparented so both effects stay in the world rather than following the puck; Death and
		// StateStopCheck move them to the puck before playing.
		mCrashWaveEffect.transform.parent = SingletonCustom<MainPitcherManager>.Instance.transform;
		mDeathEffect.transform.parent = SingletonCustom<MainPitcherManager>.Instance.transform;
		// スケール初期化
		mDefScale = gameObject.transform.localScale;
		PuckGravity = -9.8f;
		mContactEffect.Play();
		mContactEffect.loop = true;
	}

	/// <summary>
	/// Runs the base state machine first, then the score display, the fall check, the speed limit
	/// and the extra pull while the ball is hit.
	/// </summary>
	public void Update()
	{
		// プレイヤーステートの更新を行う
		base.Update();
		// Redraws only the batting side's score, every frame.
		ScoreUpdate();
		isOut();

		// 死亡処理が表示されてないときは飛ばす
		if( transform.localPosition.y < -10 && 
		    !CheckState(new StateMethod(StateDeathInit)) && 
		    !CheckState(new StateMethod(Death)) )
		{
			// 死ぬ
			Death();
		}

		// 速度制限
		if( CalcManager.Length(CalcManager.mVector3Zero, rigid.velocity) > 80f)
		{
			// Speeds above 80 are scaled back to 80 in the same direction, e.g. a speed of 100
			// becomes 0.8 of the old velocity.
			rigid.velocity = rigid.velocity.normalized * 80f;
		}
		//バットに当たったら下向きに力を加えてバットに近づける
		if(CheckState(new StateMethod(StateBatHit))){
			// mCalcVector3 is a shared static scratch vector, so it is zeroed before use to drop
			// values left by other code; the force then acts along z only.
			CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
			CalcManager.mCalcVector3.z += PuckGravity;
			rigid.AddForce(CalcManager.mCalcVector3);
		}

	}

	// パック出現
	public void STATE_APPER(float _waitTime = 0f)
	{
		// STATE_APPER ends in StateStandby and STATE_APPER2 in StateBallStandby; both pass the
		// caller's wait through mIntervalTime and clear the death flag.
		SetState(new StateMethod(StateApperInit), new StateMethod(StateApper), false);
		mIntervalTime = _waitTime;
		mDeathFlg = false;
	}
	public void STATE_APPER2(float _waitTime = 0f)
	{
		SetState(new StateMethod(StateApperInit), new StateMethod(StateApper2), false);
		mIntervalTime = _waitTime;
		mDeathFlg = false;
	}

	// 出現中
	void StateApperInit()
	{
		
		// Two ApperPuck coroutines run, one at once and one APPER_TIME later, and each restores
		// the scale, shows the puck and spawns its own appear effect.
		StartCoroutine(ApperPuck(APPER_TIME));
		StartCoroutine(ApperPuck(0f));
	}

	// 出現終了
	void StateApper()
	{
		SetState(new StateMethod(StateStandbyInit), new StateMethod(StateStandby), false);
	}
	void StateApper2()
	{
		SetState(new StateMethod(StateBallStandbyInit), new StateMethod(StateBallStandby), false);
	}
	
	/// <summary>
	/// After the wait, restores the scale saved in Init, enables renderer and collider together and
	/// spawns mApperEffect2 under the field effect anchor.
	/// </summary>
	public IEnumerator ApperPuck(float _waitTime = 0f)
	{
		yield return new WaitForSeconds(_waitTime);
		
		// 大きさを戻す
		transform.localScale = mDefScale;
		// 表示する
		renderer.enabled = mCollider.enabled = true;
		
		// エフェクト再生
		GameObject eff = Instantiate(mApperEffect2, transform.position, transform.rotation);
		eff.transform.parent = mEffectController.FieldEffectAnchor.transform;
	}

	/// <summary>
	/// After the wait, spawns the text for num at EffectAnchor and plays its sound: voice variants
	/// when PlayerPrefs "Voice_Flg" is 1, plain ones when it is 0, none for other values. Some
	/// cases also act on the game: Out clears strikes and balls, BatterOut waits two more seconds
	/// before its second text, and GameSet stops the puck.
	/// </summary>
	public IEnumerator TextEffectSet(MainObjectMyPuck.EffectEnum num,float _waitTime = 0f)
	{
		yield return new WaitForSeconds(_waitTime);
		
		switch (num)
		{
			case EffectEnum.Strike:
				GameObject EffectStrike = Instantiate(StrikeEffect, EffectAnchor.transform.position,EffectAnchor.transform.rotation);
				EffectStrike.transform.parent = mEffectController.TextEffectAnchor.transform;
				if (PlayerPrefs.GetInt("Voice_Flg") == 1)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_STRIKE_V,false,0f);

				}
				else if (PlayerPrefs.GetInt("Voice_Flg") == 0)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_STRIKE,false,0f);

				}
				break;
            case EffectEnum.Ball:
	            GameObject EffectBall = Instantiate(BallEffect, EffectAnchor.transform.position,EffectAnchor.transform.rotation);
	            EffectBall.transform.parent = mEffectController.TextEffectAnchor.transform;
	            if (PlayerPrefs.GetInt("Voice_Flg") == 1)
	            {
		            SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BALL_V,false,0f);

	            }
	            else if (PlayerPrefs.GetInt("Voice_Flg") == 0)
	            {
		            SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BALL,false,0f);

	            }
	            break;
            case EffectEnum.Out:
	            GameObject EffectOut = Instantiate(OutEffect, EffectAnchor.transform.position,EffectAnchor.transform.rotation);
	            EffectOut.transform.parent = mEffectController.TextEffectAnchor.transform;
	            if (PlayerPrefs.GetInt("Voice_Flg") == 1)
	            {
		            SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_OUT_V,false,0f);

	            }
	            else if (PlayerPrefs.GetInt("Voice_Flg") == 0)
	            {
		            SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_OUT,false,0f);

	            }

	            // An out clears strikes and balls for the next batter and redraws all three
	            // counts; the out count itself was already changed by OutCountUP.
	            mBallCount.StrikeCount = 0;
	            mBallCount.BallCount = 0;
	            mBallCountManager.UpdateStrikeCount(mBallCount);
	            mBallCountManager.UpdateBallCount(mBallCount);
	            mBallCountManager.UpdateOutCount(mBallCount);
	            break;
            case EffectEnum.Foul:
	            GameObject EffectFoul = Instantiate(FoulEffect, EffectAnchor.transform.position,EffectAnchor.transform.rotation);
	            // The foul text alone is parented under EffectAnchor instead of the text anchor.
	            EffectFoul.transform.parent = EffectAnchor.transform;
	            if (PlayerPrefs.GetInt("Voice_Flg") == 1)
	            {
		            SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_FOUL_V,false,0f);

	            }
	            else if (PlayerPrefs.GetInt("Voice_Flg") == 0)
	            {
		            SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_FOUL,false,0f);

	            }
	            break;
            case EffectEnum.OneBase:
				GameObject EffectOneBase = Instantiate(HitEffect, EffectAnchor.transform.position,EffectAnchor.transform.rotation);
				EffectOneBase.transform.parent = mEffectController.TextEffectAnchor.transform;
				// Same choice as the other cases written in the other order: 0 plays the plain hit
				// sound, 1 the voice.
				if (PlayerPrefs.GetInt("Voice_Flg") == 0)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_1BASEHIT,false,0f);

				}else if (PlayerPrefs.GetInt("Voice_Flg") == 1)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_1BASE_V,false,0f);

				}
				break;
            case EffectEnum.TwoBase:
				GameObject EffectTwoBase = Instantiate(TwoBaseEffect, EffectAnchor.transform.position,EffectAnchor.transform.rotation);
				EffectTwoBase.transform.parent = mEffectController.TextEffectAnchor.transform;
				if (PlayerPrefs.GetInt("Voice_Flg") == 1)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_2BASE_V,false,0f);

				}else if (PlayerPrefs.GetInt("Voice_Flg") == 0)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_2BASEHIT,false,0f);

				}				break;
            case EffectEnum.ThreeBase:
				GameObject EffectThreeBase = Instantiate(ThreeBaseEffect, EffectAnchor.transform.position,EffectAnchor.transform.rotation);
				EffectThreeBase.transform.parent = mEffectController.TextEffectAnchor.transform;
				if (PlayerPrefs.GetInt("Voice_Flg") == 1)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_3BASE_V,false,0f);

				}else if (PlayerPrefs.GetInt("Voice_Flg") == 0)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_3BASEHIT,false,0f);

				}
				break;
            case EffectEnum.HomeRun:
				//ホームラン演出を重複してならないようにする
				if (!mHomerunBar.HomerunFlg)
				{
					GameObject EffectHomeRun = Instantiate(HomeRunTextEffect, EffectAnchor.transform.position,EffectAnchor.transform.rotation);
					EffectHomeRun.transform.parent = mEffectController.TextEffectAnchor.transform;
					// Stays set until ResetPuck clears it when the puck goes back to its start.
					mHomerunBar.HomerunFlg = true;
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_KANSEI,false,0f);

					if (PlayerPrefs.GetInt("Voice_Flg") == 1)
					{
						SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_HOMERUN_V,false,0f);

					}
					if (PlayerPrefs.GetInt("Voice_Flg") == 0)
					{
						SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_HOMERUN,false,0f);
					}
					

				}
				break;
            case EffectEnum.Change:
				GameObject EffectChange = Instantiate(ChangeEffect, EffectAnchor.transform.position,EffectAnchor.transform.rotation);
				EffectChange.transform.parent = mEffectController.TextEffectAnchor.transform;
				if (PlayerPrefs.GetInt("Voice_Flg") == 1)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_CHANGE_V,false,0f);

				}
				else if (PlayerPrefs.GetInt("Voice_Flg") == 0)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_CHANGE,false,0f);

				}
				break;
            case EffectEnum.BatterOut:
				GameObject EffectStrike2 = Instantiate(StrikeEffect, EffectAnchor.transform.position,EffectAnchor.transform.rotation);
				EffectStrike2.transform.parent = mEffectController.TextEffectAnchor.transform;
				if (PlayerPrefs.GetInt("Voice_Flg") == 1)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_STRIKE_V,false,0f);

				}
				else if (PlayerPrefs.GetInt("Voice_Flg") == 0)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_STRIKE,false,0f);

				}
				// Extra two seconds on top of _waitTime, so the strike text shows before the
				// batter-out text.
				yield return new WaitForSeconds(2f);
				GameObject EffectBatterOut = Instantiate(BatterOutEffect, EffectAnchor.transform.position,EffectAnchor.transform.rotation);
				EffectBatterOut.transform.parent = mEffectController.TextEffectAnchor.transform;
					// Redraws the out count that OutCountUP has already raised.
					mBallCountManager.UpdateOutCount(mBallCount);
				if (PlayerPrefs.GetInt("Voice_Flg") == 1)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BATTEROUT_V,false,0f);

				}
				else if (PlayerPrefs.GetInt("Voice_Flg") == 0)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_STRIKE,false,0f);

				}
				break;
            case EffectEnum.FourBall:
				GameObject EffectFourBall = Instantiate(FourBallEffect, EffectAnchor.transform.position,EffectAnchor.transform.rotation);
				EffectFourBall.transform.parent = mEffectController.TextEffectAnchor.transform;
				if (PlayerPrefs.GetInt("Voice_Flg") == 1)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_FOURBALL_V,false,0f);

				}
				else if (PlayerPrefs.GetInt("Voice_Flg") == 0)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_FOURBALL,false,0f);

				}
				break;
            case  EffectEnum.GameSet:
				GameObject EffectGameSet = Instantiate(GameSetEffect, EffectAnchor.transform.position,EffectAnchor.transform.rotation);
				EffectGameSet.transform.parent = mEffectController.TextEffectAnchor.transform;
				if (PlayerPrefs.GetInt("Voice_Flg") == 1)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_GAMESET_V,false,0f);

				}
				if (PlayerPrefs.GetInt("Voice_Flg") == 0)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_GAMESET,false,0f);

				}
				// The game-set text also brings the puck to a stop.
				rigid.velocity = CalcManager.mVector3Zero;
				rigid.angularVelocity = CalcManager.mVector3Zero;

				break;
            
            default:
	            break;
           
            }
		
	}
	// ステート変更
	public void STATE_THROW_CHECK()
	{
		// Starts a pitch: fouls count again, the shoot effect and catch collider turn on, and the
		// puck waits in StateThrowStart for a zone trigger, a swing or the bat.
		NotFoulCheck = false;
		mPitcherManager.ShootEffect.SetActive(true);
		CatchCollider.SetActive(true);
		SetState(new StateMethod(StateThrowStart));
	}
	/// <summary>
	/// Polled while the pitch travels; a swing moves it to StateThrowBatSwing, and zone triggers in
	/// OnTriggerEnter move it to StateStrikeZone or StateBallZone.
	/// </summary>
	void StateThrowStart()
	{
		// バット振ってたらその処理に飛ばす
		if( mBatterManager.mSwingFlg )
		{
			SetState(new StateMethod(StateThrowBatSwing));
		}
	}

	/// <summary>
	/// Delegates compare equal when they wrap the same method on the same instance, so a new
	/// StateMethod can be tested against the current state.
	/// </summary>
	public bool IsThrowStart()
	{
		return GetState() == new StateMethod(StateThrowStart);
	}
	
	/// <summary>
	/// Keeps the swing check after the puck enters the strike zone, so a swing there still moves it
	/// to StateThrowBatSwing.
	/// </summary>
	void StateStrikeZone()
	{
		// バット振ってたらその処理に飛ばす
		if( mBatterManager.mSwingFlg )
		{
			SetState(new StateMethod(StateThrowBatSwing));
		}
	}
	
	void StateBallZone()
	{
		// バット振ってたらその処理に飛ばす
		if( mBatterManager.mSwingFlg )
		{
			SetState(new StateMethod(StateThrowBatSwing));
		}
	}

	/// <summary>
	/// ボールが捕まったら
	/// </summary>
	void StateBallCatch()
	{
		// Ends the pitch after a catch: pitch flags and motion are cleared, the catch collider is
		// turned off, and the puck goes through StateResetInit to StateDeath with an interval of
		// 2.
		mPitcherManager.mEnemyPitchFlg = false;
		mPitcherManager.mPlayerPitchFlg = false;
		rigid.velocity = CalcManager.mVector3Zero;
		rigid.angularVelocity = CalcManager.mVector3Zero;
		CatchCollider.SetActive(false);
		SetState(new StateMethod(StateResetInit), new StateMethod(StateDeath), false);

		mIntervalTime = 2f;

	}

	//振ったらそれ用に処理飛ばす
	void StateThrowBatSwing()
	{
		// Only records the swing; the Catch trigger later uses SwingFlg to turn a ball-zone catch
		// into a strike.
		SwingFlg = true;
	}
	
	// 振ってバッターに当たったときステート変更呼ぶやつ
	public void STATE_HIT_BAT()
	{
		SetState(new StateMethod(StateBatHit));
	}

	// バッターに当たったパック
	void StateBatHit()
	{

		// Picks the menu button for one-player or two-player mode, as the Catch trigger does.
		if (Define.PLAYONE_MODE)
		{
			menuButtonOne.SetActive(true);
			menuButtonTwo.SetActive(false);
		}
		else
		{
			menuButtonOne.SetActive(false);
			menuButtonTwo.SetActive(true);

		}
		SwingFlg = true;
	}

	void StateNotFoul()
	{
	}

	/// <summary>
	/// Stops the foul ball, turns off the foul collider and sends the puck to the death states with
	/// an interval of 1.
	/// </summary>
	void StateBallFoul()
	{
		mIntervalTime = 1f;
		FoulCollider.SetActive(false);
		// Both components are multiplied by 0, so all three end as 0.
		CalcManager.mCalcVector3.x = rigid.velocity.x * 0f;
		CalcManager.mCalcVector3.y = 0;
		CalcManager.mCalcVector3.z = rigid.velocity.z * 0f;
		rigid.velocity = CalcManager.mCalcVector3;
		rigid.angularVelocity = CalcManager.mVector3Zero;

		rigid.isKinematic = true;
		SetState(new StateMethod(StateDeathInit), new StateMethod(StateDeath), false);

	}
	// ボール停止チェック
	public void STATE_STOP_CHECK()
	{
		SetState(new StateMethod(StateStopCheck));
	}
	/// <summary>
	/// Polled after a hit or an out until the ball slows to STOP_SPEED or less or drops STOP_POS_Y
	/// below its start; either way the puck is frozen, hidden, its collider made a trigger, and it
	/// enters StateDeathInit.
	/// </summary>
	void StateStopCheck()
	{
		// 停止?
		if( CalcManager.Length(CalcManager.mVector3Zero, rigid.velocity) <= STOP_SPEED )
		{
			mDeathEffect.transform.position = transform.position;
			mDeathEffect.Play();
			mAfterEffect.Stop();

			mIntervalTime = DEATH_INTERVAL;

			// 動かないように
			rigid.velocity = CalcManager.mVector3Zero;
			rigid.angularVelocity = CalcManager.mVector3Zero;
			renderer.enabled = mCollider.enabled = false;
			rigid.isKinematic = true;
			gameObject.GetComponent<Collider>().isTrigger = true;
			
			SetState(new StateMethod(StateDeathInit), new StateMethod(StateDeath), false);
			
		}
		else
		{
			if (!mAfterEffect.isPlaying)
			{
				mAfterEffect.Play();
				mAfterEffect.loop = true;
				
			}
			// Emission follows speed, e.g. a speed of 30 emits 60 particles per second.
			mAfterEffect.emissionRate =  CalcManager.Length(CalcManager.mVector3Zero, rigid.velocity) * 2;
			
		}
		
		// 落ちたか?
		if( transform.position.y <= mDefPos.y - STOP_POS_Y )
		{
			// 動かないように
			rigid.velocity = CalcManager.mVector3Zero;
			// With a start height of 0, reaching -5 or lower ends the ball here; this test also
			// runs in a frame where the stop branch above has already fired.
			rigid.angularVelocity = CalcManager.mVector3Zero;
			renderer.enabled = mCollider.enabled = false;
			rigid.isKinematic = true;
			gameObject.GetComponent<Collider>().isTrigger = true;
			mAfterEffect.Stop();
			mIntervalTime = DEATH_INTERVAL;
			
			SetState(new StateMethod(StateDeathInit), new StateMethod(StateDeath), false);
			
		}
	}
	// 死亡処理開始
	void StateDeathInit()
	{
		// Entered when the ball stops, falls, is foul or dies: it closes the inning panel and its
		// ads if shown, clears physics, points the camera at the batting or pitching side and
		// calls ResetPuck.
		mDeathFlg = true;
		Debug.Log("再生成");
		if (InningManager.InningSet.activeSelf)
		{
			InningManager.InningSet.SetActive(false);
            AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, false);
            AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, false);
            AdManager.Instance.ShowRectangle(false);
        }
		
		// AND keeps only the X and Z rotation freezes that were already set and clears every other
		// constraint.
		rigid.constraints &= RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		MainPitcherManager.mPuckShotFlg = false;
		
		// 消す
		rigid.isKinematic = false;
		// Velocity is zeroed while the body is non-kinematic, and the body is made kinematic again
		// right after.
		rigid.velocity = CalcManager.mVector3Zero;
		rigid.angularVelocity = CalcManager.mVector3Zero;
		
		rigid.isKinematic = true;
		Scene_Main.CameraChangeFlg = true;
		//カメラステートを守備の場合
		if (Scene_Main.nowAttackPlayer && Scene_Main.nowCameraState != Scene_Main.CameraState.BatterIn)
		{
			// Batter view when the player side bats, pitcher view when it fields, each set only if
			// not already current.
			Scene_Main.nowCameraState = Scene_Main.CameraState.BatterIn;
		}
		//カメラステートを攻撃の場合
		if (!Scene_Main.nowAttackPlayer && Scene_Main.nowCameraState != Scene_Main.CameraState.PitcherIn)
		{
			Scene_Main.nowCameraState = Scene_Main.CameraState.PitcherIn;
		}
		ResetPuck();
	}
	// 死亡処理開始
	void StateResetInit()
	{
		// Lighter reset used after a catch: the puck returns to its start and the music drops to
		// 0.3, but ResetPuck is not called, so scale, bat and home-run flag stay as they are.
		mDeathFlg = true;
		if (SingletonCustom<AudioManager>.Instance.GetBgmFlg())
		{
			SingletonCustom<AudioManager>.Instance.GetBgm(AudioManager.BGM_INDEX.BB_MAIN).volume = 0.3f;

		}
		MainPitcherManager.mPuckShotFlg = false;
		transform.rotation  = Quaternion.Euler(CalcManager.mVector3Zero);
		transform.position = mDefPos;
		mPitcherManager.mPitchCurve.CurveStart = false;

	}
	void StateDeath()
	{
		string debug = "StateDeath";
		Debug.Log(debug);
	}

	// 死亡中?
	public bool IsDeath()
	{
		// True from the start of either reset state until STATE_APPER or STATE_APPER2 clears it.
		return mDeathFlg;
	}
	// パック待機初期化
	void StateStandbyInit()
	{

		// Makes the collider solid again after Death or StateStopCheck turned it into a trigger,
		// and points the camera at the batting or pitching side.
		gameObject.GetComponent<Collider>().isTrigger = false;
		//カメラステートと攻撃の場合
		Scene_Main.CameraChangeFlg = true;
		if (Scene_Main.nowAttackPlayer && Scene_Main.nowCameraState != Scene_Main.CameraState.BatterIn)
		{
			Scene_Main.nowCameraState = Scene_Main.CameraState.BatterIn;
		}
		//カメラステートと守備の場合
		else if (!Scene_Main.nowAttackPlayer)
		{
			Scene_Main.nowCameraState = Scene_Main.CameraState.PitcherIn;
		}
	}

	void StateStandby()
	{
	}
    /// <summary>
    /// Prepares the next pitch: shows the bat if hidden, clears the foul flag and motion, and hides
    /// the hit effect from the last bat contact.
    /// </summary>
    void StateBallStandbyInit()
    {
        
        if( !mBatterManager.mShowBatFlg )
        {
            //バットの表示
            mBatterManager.ShowBat();
            Debug.Log("StateBallStandby");
        }

        FoulFlg = false;
        rigid.isKinematic = false;
        rigid.velocity = CalcManager.mVector3Zero;
        rigid.angularVelocity = CalcManager.mVector3Zero;
        rigid.isKinematic = true;
        BallHitEffect.SetActive(false);

    }

    void StateBallStandby()
    {
        // Both branches make the collider solid; only when the player side bats is the bat shown
        // as well.
        if (Scene_Main.nowAttackPlayer)
        {
            gameObject.GetComponent<Collider>().isTrigger = false;
            
            if( !mBatterManager.mShowBatFlg )
            {
                //バットの表示
                mBatterManager.ShowBat();
                Debug.Log("StateBallStandby");
            }
        }
        else
        {
            gameObject.GetComponent<Collider>().isTrigger = false;
        }
    }



    // パック待機中?
    public bool IsStandby()
    {
        return GetState() == new StateMethod(StateStandby);
    }
	public bool IsBallStandbyInit()
	{
		return GetState() == new StateMethod(StateBallStandbyInit);
	}

	public bool IsBallStandby()
	{
		return GetState() == new StateMethod(StateBallStandby);
	}


	// パック初期化
	void ResetPuck()
	{
		// Returns the puck to its start pose at unit scale, undoing the 1.2 scale of a bat hit; it
		// also shows the bat, lets the home-run text play again, sets the music back to 0.3 and
		// plays the disappear sound.
		SwingFlg = false;
		mPitcherManager.mPitchCurve.CurveStart = false;
		transform.rotation  = Quaternion.Euler(CalcManager.mVector3Zero);
		transform.position = mDefPos;
		// 死んだらバットを出す
		mBatterManager.ShowBat();
		//ホームランバーの解除
		mHomerunBar.HomerunFlg = false;
		
		// 動かないようにする
		rigid.isKinematic = false;
		rigid.velocity = CalcManager.mVector3Zero;
		rigid.angularVelocity = CalcManager.mVector3Zero;
		rigid.isKinematic = true;
		mPitcherManager.BumperFlg = false;
		// A fixed scale of 1, not the mDefScale saved in Init.
		CalcManager.mCalcVector3.x = 1f;
		CalcManager.mCalcVector3.y = 1f;
		CalcManager.mCalcVector3.z = 1f;
		transform.localScale = CalcManager.mCalcVector3;

		if (SingletonCustom<AudioManager>.Instance.GetBgmFlg())
		{
			SingletonCustom<AudioManager>.Instance.GetBgm(AudioManager.BGM_INDEX.BB_MAIN).volume = 0.3f;

		}

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR,false,0f);



	}

	/// <summary>
	/// Like State3OutChange without the batter switch or the end-of-game checks: it clears bases,
	/// counts and base lights and then always moves to StateInningChange.
	/// </summary>
	void DebugState3OutChange()
	{rigid.velocity = CalcManager.mVector3Zero;
		rigid.angularVelocity = CalcManager.mVector3Zero;
		
		mBaseCount.ONEBASEFLG = false;
		mBaseCount.TWOBASEFLG = false;
		mBaseCount.THREEBASEFLG = false;
		mBallCount.StrikeCount = 0;
		mBallCount.BallCount = 0;
		mBallCount.OutCount = 0;
		
		mNeonController.NeonBase[0].NeonStart(Neon.pattern.none);
		mNeonController.NeonBase[1].NeonStart(Neon.pattern.none);
		mNeonController.NeonBase[2].NeonStart(Neon.pattern.none);
		StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.Change,2f));
		ScoreUpdate();
		InningScore1 = 0;
		InningScore2 = 0;
		mBallCountManager.BallCountReset(true);
		mIntervalTime = 4f;
		SetState(new StateMethod(StateInningChange));
		
	}
	/// <summary>
	/// Reached after the third out; clears runners, counts and base lights, then either ends the
	/// game or plays the change text and moves to StateInningChange with an interval of 4.
	/// </summary>
	void State3OutChange()
	{
		mBatterManager.RightOrLeft();
		rigid.velocity = CalcManager.mVector3Zero;
		rigid.angularVelocity = CalcManager.mVector3Zero;
		
		mBaseCount.ONEBASEFLG = false;
		mBaseCount.TWOBASEFLG = false;
		mBaseCount.THREEBASEFLG = false;
		mBallCount.StrikeCount = 0;
		mBallCount.BallCount = 0;
		mBallCount.OutCount = 0;
		
		mNeonController.NeonBase[0].NeonStart(Neon.pattern.none);
		mNeonController.NeonBase[1].NeonStart(Neon.pattern.none);
		mNeonController.NeonBase[2].NeonStart(Neon.pattern.none);
		// The game ends when the set innings are reached and the second side has finished batting,
		// or when the first side has finished and trails.
		if (PlayerPrefs.GetInt("InningNum") <= NowInningNum && !Scene_Main.nowAttackPlayer)
		{
			StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.GameSet,2f));
			mIntervalTime = 5f;
			SetState(new StateMethod(InningManager.Result.Result), new StateMethod(InningManager.Result.ResultEnd), false);
		}
		else if (PlayerPrefs.GetInt("InningNum") <= NowInningNum && Scene_Main.nowAttackPlayer &&Player1Score < Player2Score)
		{
			StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.GameSet,2f));
			mIntervalTime = 5f;
			SetState(new StateMethod(InningManager.Result.Result), new StateMethod(InningManager.Result.ResultEnd), false);
			// Player 2's half of this inning is not played, so -1 is saved under its key instead
			// of a run total.
			PlayerPrefs.SetInt("InningScore2" + NowInningNum.ToString(), -1);
		}
		else
		{
			StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.Change,2f));
			ScoreUpdate();
			// Per-inning runs start over for the next half.
			InningScore1 = 0;
			InningScore2 = 0;
			mBallCountManager.BallCountReset(true);
			mIntervalTime = 4f;
			SetState(new StateMethod(StateInningChange));
		}
		
	}
	/// <summary>
	/// Turns triggers into game events: the Catch trigger ends a pitch, object names set touch and
	/// bumper flags, and tags mark zones, hits, fouls, outs, home runs and resets.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
                // A catch hides the shoot effect, ends the pitch and counts a strike or a ball
                // from the zone state the puck was in.
                if (col.gameObject.name == "Catch")
		{
			mPitcherManager.ShootEffect.SetActive(false);
			//ステートをいじる
			mPitcherManager.mPlayerPitchFlg = false;
			ThrowFlg = false;
			if (Define.PLAYONE_MODE)
			{
				menuButtonOne.SetActive(true);
				menuButtonTwo.SetActive(false);
			}
			else
			{
				menuButtonOne.SetActive(false);
				menuButtonTwo.SetActive(true);

			}
			//ストライクゾーンに移っている途中のキャッチ判定
            if (CheckState(new StateMethod(StateStrikeZone))
                && !CheckState(new StateMethod(StateBallCatch))
                && !CheckState(new StateMethod(StateBallZone))
                && !CheckState(new StateMethod(NeonRunner))
                && !CheckState(new StateMethod(NeonFourBall))
                || CheckState(new StateMethod(StateThrowBatSwing)))
            {
	            // && binds tighter than ||, so this block runs in the strike zone when none of the
	            // listed states hold, or whenever the state is StateThrowBatSwing.
	            SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_CATCH,false,0f);
	            rigid.velocity = CalcManager.mVector3Zero;
	            rigid.angularVelocity = CalcManager.mVector3Zero;
	            mPitcherManager.mEnemyPitchFlg = false;
	            mPitcherManager.mPlayerPitchFlg = false;
	                StrikeCountUP();
                // 当った瞬間表示処理が飛ばされなくする
                    if (!CheckState(new StateMethod(State3OutChange)))
                    {
                        // Skipped if the strike led to State3OutChange, so the inning change is
                        // not replaced.
                        SetState(new StateMethod(StateBallCatch));
                    }
                
            }
			//ボールゾーンに移っている途中のキャッチ判定
            if (CheckState(new StateMethod(StateBallZone))
                && !CheckState(new StateMethod(StateBallCatch))
                && !CheckState(new StateMethod(StateStrikeZone))
                && !CheckState(new StateMethod(NeonRunner))
                && !CheckState(new StateMethod(NeonFourBall))
                || CheckState(new StateMethod(StateThrowBatSwing)))
	            
            {
	            // A ball-zone catch counts a strike if the batter swung and a ball otherwise; by
	            // the same precedence a swing state also enters here.
	            SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_CATCH,false,0f);
	            rigid.velocity = CalcManager.mVector3Zero;
	            rigid.angularVelocity = CalcManager.mVector3Zero;
	            mPitcherManager.mEnemyPitchFlg = false;
	            mPitcherManager.mPlayerPitchFlg = false;
				if (SwingFlg)
				{
					StrikeCountUP();

				}
				else
				{
					BallCountUP();
	                // A fourth ball has switched to NeonFourBall, which must not be replaced by
	                // StateBallCatch.
	                if (!CheckState(new StateMethod(NeonRunner)) && !CheckState(new StateMethod(NeonFourBall)))
                    {
                        SetState(new StateMethod(StateBallCatch));
                    }
				}
			}
			// Cleared for the next pitch whatever was counted.
			SwingFlg = false;
		}


		//振ったか
        switch (col.gameObject.name)
        {
            case "NotSwing":
	            // Turns off touch input on the pitcher manager.
	            mPitcherManager.mTouchAble = false;
                break;
            case "BumperUp":
				mPitcherManager.BumperFlg = true;
                break;
            case "BumperDown":
	            mPitcherManager.BumperFlg = false;
	            break;
            default:
		            break;
        }
        switch (col.gameObject.tag)
        {
	        case "StrikeZone":
		        // The strike zone is entered from the throw, from a swing, or when moving on from
		        // the ball zone.
		        if ( CheckState(new StateMethod(StateThrowStart)) || 
		             CheckState(new StateMethod(StateThrowBatSwing)) || 
		             (CheckState(new StateMethod(StateBallZone)) && !CheckState(new StateMethod(StateStrikeZone))) )
                    {
                        SetState(new StateMethod(StateStrikeZone));
                    }
		        break;
	        case "BallZone":
		        // && binds tighter than ||: always from StateThrowStart, or from a swing when the
		        // puck is in neither zone.
		        if ( CheckState(new StateMethod(StateThrowStart)) || 
		             CheckState(new StateMethod(StateThrowBatSwing)) && 
		             !CheckState(new StateMethod(StateStrikeZone)) && 
		             !CheckState(new StateMethod(StateBallZone)) )
                    {
                        SetState(new StateMethod(StateBallZone));
                    }
                break;
	        case "OneBaseHit":
		        // Each hit starts NeonRunner with NeonHitLoop set to the bases gained, unless a
		        // runner sequence is already running; a single leaves the crystals as they are.
		        if (!CheckState(new StateMethod(NeonRunner)))
                    {
                        StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.OneBase));
                        NeonHitLoop = 1;
                        mIntervalTime = 2f;
                        SetState(new StateMethod(NeonRunner));
                    }
				break;
            case "TwoBaseHit":
                if (!CheckState(new StateMethod(NeonRunner)))
                    {
                        StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.TwoBase));
                        NeonHitLoop = 2;
                        mIntervalTime = 2f;
                        for (int i = 0; i < Crystal.Length; i++)
                        {
                            Crystal[i].CrystalReset();
                        }
                        mUpDownBar.CrystalReset();
                        SetState(new StateMethod(NeonRunner));
                    }
	            break;
            case "ThreeBaseHit":
                if (!CheckState(new StateMethod(NeonRunner)))
                    {
                        StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.ThreeBase));
                        NeonHitLoop = 3;
                        mIntervalTime = 2f;
                        for (int i = 0; i < Crystal.Length; i++)
                        {
                            Crystal[i].CrystalReset();
                        }
                        mUpDownBar.CrystalReset();
                        SetState(new StateMethod(NeonRunner));
                    }
	            break;
            case "FoulZone":
                //もし当てる動きがあり、衝突後の動きがなければ処理をする
                if (CheckState(new StateMethod(StateBatHit))
                    && !CheckState(new StateMethod(StateBallFoul))
                    && !NotFoulCheck)
                {
	                // A foul counts only after a bat hit, when the ball is not already foul and
	                // NotFoulCheck is clear.
	                FoulCountUp();
                }
	            break;
            case "OutHole":
	            // An out counts once; if the ball is already stopping or foul, the hole just keeps
	            // it in StateStopCheck.
	            if (!CheckState(new StateMethod(StateStopCheck)) && !CheckState(new StateMethod(StateBallFoul)))
                    {
                        OutCountUP();
                    }
                else
                {
                    SetState(new StateMethod(StateStopCheck));
                }
	            break;
	         case "NeonEffect":
				if (mFlashController == null)
				{
					mFlashController = col.GetComponentInParent<FlashController>();
				}
			break;
            case "Reset":
	            Death();
	            break;
            case "HomeRun":
                // A home run starts even during NeonRunner, but not while the ball is stopping.
                if (!CheckState(new StateMethod(StateStopCheck)))
                    {
                        StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.HomeRun));
                        NeonHitLoop = 4;
                        mIntervalTime = 2f;
                        for (int i = 0; i < Crystal.Length; i++)
                        {
                            Crystal[i].CrystalReset();
                        }
                        mUpDownBar.CrystalReset();
                        SetState(new StateMethod(NeonRunner));
                    }
	            break;
	        default:
		        break;
        }
	}

	void OnCollisionEnter(Collision col)
	{
	
		switch(col.gameObject.tag)
		{
			case "Field":
				BoundSound();
				break;
			case "bat":
				// Bat contact: the shoot effect gives way to the hit effect, and when the player
				// side fields the camera switches to the pitcher-out view.
				mPitcherManager.ShootEffect.SetActive(false);
				BallHitEffect.SetActive(true);
				if (!Scene_Main.nowAttackPlayer && Scene_Main.nowCameraState != Scene_Main.CameraState.PitcherOut)
				{
					Scene_Main.CameraChangeFlg = true;
					Scene_Main.nowCameraState = Scene_Main.CameraState.PitcherOut;
				}
				if (CheckState(new StateMethod(StateThrowBatSwing)) ||
				    CheckState(new StateMethod(StateStrikeZone)) ||
				    CheckState(new StateMethod(StateBallZone)))
				{
					// A real swing or a pitch in a zone gets the hit show: neon, a scale of 1.2
					// until ResetPuck, full music volume and, when the player side bats, the
					// batter-out camera.
					mNeonController.NeonSet[1].NeonStart(Neon.pattern.normal);
					CalcManager.mCalcVector3.x = 1.2f;
					CalcManager.mCalcVector3.y = 1.2f;
					CalcManager.mCalcVector3.z = 1.2f;
					transform.localScale = CalcManager.mCalcVector3;

					if (SingletonCustom<AudioManager>.Instance.GetBgmFlg())
					{
						SingletonCustom<AudioManager>.Instance.GetBgm(AudioManager.BGM_INDEX.BB_MAIN).volume = 1f;

					}
					if (Scene_Main.nowAttackPlayer && Scene_Main.nowCameraState != Scene_Main.CameraState.BatterOut)
					{
						Scene_Main.CameraChangeFlg = true;
						Scene_Main.nowCameraState = Scene_Main.CameraState.BatterOut;
					}
				}

				SetState(new StateMethod(StateBatHit));
				// If StateThrowStart is still reported, the contact counts as a ball and the puck
				// goes back through StateResetInit.
				if (CheckState(new StateMethod(StateThrowStart)))
				{
						BallCountUP();

					rigid.velocity = CalcManager.mVector3Zero;
					rigid.angularVelocity = CalcManager.mVector3Zero;
					SetState(new StateMethod(StateResetInit), new StateMethod(StateDeath), false);
				}
				SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BAT_HIT,false,0f);
				break;
			case "FoulZone":
				break;
			case "Bumper":
				if (CheckState(new StateMethod(StateBatHit)))
				{
					BoundSound();
				}
				break;
			default:
				break;
				
		}
		
		// The wave plays at the first contact point; a collision while it is still playing leaves
		// it where it is.
		if( !mCrashWaveEffect.isPlaying )
		{
			mCrashWaveEffect.transform.position = col.contacts[0].point;
			mCrashWaveEffect.Play();
		}
	}

	//跳ね返り音
	void BoundSound()
	{
		// Sound and crash effect only for impacts faster than 15 and not while stopping; the
		// effect spawns one unit above the puck.
		if(!CheckState(new StateMethod(StateStopCheck)) && CalcManager.Length(CalcManager.mVector3Zero, rigid.velocity) > 15f)
		{
			SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BOUND1, false, 0f, 1f);

			CalcManager.mCalcVector3 = gameObject.transform.position;
			CalcManager.mCalcVector3.y++;
			GameObject eff = Instantiate(mCrashEffect, CalcManager.mCalcVector3, mCrashEffect.transform.rotation);
			eff.transform.parent = mEffectController.FieldEffectAnchor.transform;
		}
	}
	
	/// <summary>
	/// Returns a copy, since sBallCount is a struct.
	/// </summary>
	public sBallCount GetBallCount()
	{
		return mBallCount;
	}
	// 死ぬ？
	public void Death()
	{
		// Ignored while already in StateDeath; otherwise plays the death effect, hides and freezes
		// the puck, makes its collider a trigger and enters the death states after DEATH_INTERVAL.
		if( CheckState(new StateMethod(StateDeath)) )
		{
			// 念のため
			return;
		}
		string debug = "Death()";
		Debug.Log(debug);
		
		
		// エフェクト
		mDeathEffect.transform.position = transform.position;
		mDeathEffect.Play();
		mAfterEffect.Stop();
		
		// 死亡後一定時間なくす
		mIntervalTime = DEATH_INTERVAL;
		
		// ステートチェンジ
		renderer.enabled = mCollider.enabled = false;
		rigid.isKinematic = true;
		gameObject.GetComponent<Collider>().isTrigger = true;
		
		SetState(new StateMethod(StateDeathInit), new StateMethod(StateDeath), false);
	}
	
	/// <summary>
	/// The third strike hands over to OutCountUP, which sees the count of 3 and shows the
	/// batter-out text; strikes one and two show the strike text and end the pitch in
	/// StateBallCatch.
	/// </summary>
	public void StrikeCountUP()
	{
		mBallCount.StrikeCount++;
		rigid.velocity = CalcManager.mVector3Zero;
		rigid.angularVelocity = CalcManager.mVector3Zero;

		if (mBallCount.StrikeCount >= 3)
		{
			OutCountUP();
		}
		else
		{
			mBallCountManager.UpdateStrikeCount(mBallCount);
			StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.Strike));
			SetState(new StateMethod(StateBallCatch));
		}
	}
	/// <summary>
	/// On the fourth ball the batter walks: counts are cleared, the camera switches, the FourBall
	/// text plays and NeonFourBall runs one step. During NeonRunner a fourth ball leaves the count
	/// at 4 or more and does nothing else.
	/// </summary>
	public void BallCountUP()
	{
		mBallCount.BallCount++;
		if (mBallCount.BallCount >= 4)
		{
			if (!CheckState(new StateMethod(NeonRunner)))
			{
				mBallCount.StrikeCount = 0;
				mBallCount.BallCount = 0;
				Scene_Main.CameraChangeFlg = true;
				if (Scene_Main.nowAttackPlayer && Scene_Main.nowCameraState != Scene_Main.CameraState.BatterOut)
				{
					Scene_Main.nowCameraState = Scene_Main.CameraState.BatterOut;
				}
				else if (!Scene_Main.nowAttackPlayer)
				{
					Scene_Main.nowCameraState = Scene_Main.CameraState.PitcherOut;
				}

				StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.FourBall));
				mBallCountManager.UpdateBallCount(mBallCount);
				mBallCountManager.UpdateStrikeCount(mBallCount);

				rigid.velocity = CalcManager.mVector3Zero;
				rigid.angularVelocity = CalcManager.mVector3Zero;
				NeonHitLoop = 1;
				mIntervalTime = 2f;
				SetState(new StateMethod(NeonFourBall));
			}
		}
		else
		{
			mBallCountManager.UpdateBallCount(mBallCount);
			StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.Ball));
			SetState(new StateMethod(StateBallCatch));
		}
	}

	//デバックのアウトカウント
	public void DebugOutCountUP()
	{
		// Adds three outs at once, so from any count of 0 or more the check below passes and the
		// debug inning change follows.
		mBallCount.OutCount += 3;
		mBallCount.BallCount = 0;
		for (int i = 0; i < Crystal.Length; i++)
		{
			Crystal[i].CrystalReset();
		}
		mUpDownBar.CrystalReset();
		StartCoroutine(ChangeBatState(4f));

		if (mBallCount.OutCount >= 3)
		{
			StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.Out));
			mBallCount.StrikeCount = 0;
			mBallCount.BallCount = 0;
			mIntervalTime = 2f;
			SetState(new StateMethod(DebugState3OutChange));

		}
	}

	/// <summary>
	/// Each out resets balls and crystals. On the third out a strikeout first shows the batter-out
	/// text and bat spawn effects, then State3OutChange follows either way. Example: with 2 outs
	/// and a third strike, outs become 3 with StrikeCount 3, so BatterOut plays before the change.
	/// </summary>
	public void OutCountUP()
	{
		mBallCount.OutCount++;
		mBallCount.BallCount = 0;
		for (int i = 0; i < Crystal.Length; i++)
		{
			Crystal[i].CrystalReset();
		}
		mUpDownBar.CrystalReset();
		//バットのチェンジ入ってしまうのでそれを避ける
		if (mBallCount.OutCount >= 3)
		{
			if (mBallCount.StrikeCount >= 3)
			{
				StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.BatterOut));
				mBallCount.StrikeCount = 0;
				mIntervalTime = 2f;
				Instantiate(mBatterManager.BatSpawnEffect, mBatterManager.batterBoxRight.bat.transform.position,mBatterManager.batterBoxRight.bat.transform.rotation);
				Instantiate(mBatterManager.BatSpawnEffect, mBatterManager.batterBoxLeft.bat.transform.position,mBatterManager.batterBoxLeft.bat.transform.rotation);
				SetState(new StateMethod(State3OutChange));
			}
			else
			{
	            StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.Out));
	            mBallCount.StrikeCount = 0;
	            mBallCount.BallCount = 0;
	            mIntervalTime = 2f;
	            SetState(new StateMethod(State3OutChange));
			}
		}
		else
		{
            // The batter switch waits 4 seconds and happens only before the third out;
            // State3OutChange switches sides itself.
            StartCoroutine(ChangeBatState(4f));
            if (mBallCount.StrikeCount >= 3)
			{
				StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.BatterOut));
				mBallCount.StrikeCount = 0;
				mBallCount.BallCount = 0;
				mIntervalTime = 2f;
				Instantiate(mBatterManager.BatSpawnEffect, mBatterManager.batterBoxRight.bat.transform.position,mBatterManager.batterBoxRight.bat.transform.rotation);
				Instantiate(mBatterManager.BatSpawnEffect, mBatterManager.batterBoxLeft.bat.transform.position,mBatterManager.batterBoxLeft.bat.transform.rotation);
				SetState(new StateMethod(StateStopCheck));
			}
			else
			{
				mBallCount.StrikeCount = 0;
				mBallCount.BallCount = 0;
				StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.Out));
				mIntervalTime = 2f;
				SetState(new StateMethod(StateStopCheck));
			}          
		}
	}

	public bool isOut()
	{
		return GetState() == new StateMethod(OutCountUP);
	}

	/// <summary>
	/// A foul adds a strike only at 0 or 1 strikes, so it never makes the third: 0 becomes 1, 1
	/// becomes 2, and 2 stays 2.
	/// </summary>
	public void FoulCountUp()
	{
		FoulFlg = true;
		if (mBallCount.StrikeCount <= 1)
		{
			mBallCount.StrikeCount++;
			mBallCountManager.UpdateStrikeCount(mBallCount);
			
		}

		StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.Foul));
		SetState(new StateMethod(StateBallFoul));
		
	}

	/// <summary>
	/// Adds the weights of the occupied bases into one code, e.g. first and second give 1 + 2 = 3
	/// and bases loaded give 7; the runner steps switch on it.
	/// </summary>
	public int mBaseCheck()
	{
		int basenum = 0;
		
		if (mBaseCount.ONEBASEFLG)
		{
			basenum += mBaseCount.OnebaseCheck;
		}
		if (mBaseCount.TWOBASEFLG)
		{
			basenum += mBaseCount.TwobaseCheck;
		}
		if (mBaseCount.THREEBASEFLG)
		{
			basenum += mBaseCount.ThreebaseCheck;
		}
		return basenum;
		
	}
	/// <summary>
	/// Adds one run to the batting side at once and saves its inning score, without the big score
	/// effect or the game-end check of mScoreUp.
	/// </summary>
	void ScoreUp()
	{
		{
			if (Scene_Main.nowAttackPlayer)
			{
				Player1Score++;
				InningScore1++;
				PlayerPrefs.SetInt("InningScore1" + NowInningNum.ToString(), InningScore1);

				Player1ScoreSprite.SetNumber(Player1Score.ToString(),0.3f,NumberSpriteManager.FONT_TYPE.MAX);
				// Two-digit scores are drawn at half width.
				if (Player1Score >= 10)
				{
	                Player1ScoreSprite.SetWidthScale(0.5f);
				}
			}
			else
			{
                Player2Score++;
				InningScore2++;
				PlayerPrefs.SetInt("InningScore2" + NowInningNum.ToString(), InningScore2);

				Player2ScoreSprite.SetNumber(Player2Score.ToString(),-1f,NumberSpriteManager.FONT_TYPE.MAX);
				if (Player2Score >= 10)
				{
                    Player2ScoreSprite.SetWidthScale(1f);
	                Player2ScoreSprite.SetWidthScale(0.5f);
				}
            }
        }
	}
	/// <summary>
	/// After the wait, switches the batter side and shows the bat.
	/// </summary>
	private IEnumerator ChangeBatState(float _waitTime = 0f)
	{
	    yield return new WaitForSeconds(_waitTime);
	    mBatterManager.RightOrLeft();
	    mBatterManager.ShowBat();
	}
	/// <summary>
	/// Delayed run used by the runner steps: adds a run to the batting side, saves the inning score
	/// under its PlayerPrefs key and starts the big score effect.
	/// </summary>
	private IEnumerator mScoreUp(float _waitTime = 0f)
	{
		yield return new WaitForSeconds(_waitTime);
		if (Scene_Main.nowAttackPlayer)
		{
			Player1Score++;
			InningScore1++;
			PlayerPrefs.SetInt("InningScore1" + NowInningNum.ToString(), InningScore1);
			Player1ScoreSprite.SetNumber(Player1Score.ToString(),0.3f,NumberSpriteManager.FONT_TYPE.MAX);
			StartCoroutine(BigScore.BigScore1());
			if (Player1Score >= 10)
			{
				Player1ScoreSprite.SetWidthScale(0.5f);
			}
		}
		else
		{
			Player2Score++;
			InningScore2++;
			PlayerPrefs.SetInt("InningScore2" + NowInningNum.ToString(), InningScore2);
			Player2ScoreSprite.SetNumber(Player2Score.ToString(),-1f,NumberSpriteManager.FONT_TYPE.MAX);
			StartCoroutine(BigScore.BigScore2());
			if (Player2Score >= 10)
			{
				Player2ScoreSprite.SetWidthScale(1f);
				Player2ScoreSprite.SetWidthScale(0.5f);
			}
			// In the final inning a run that puts player 2 ahead ends the game at once, showing
			// Sayonara entry 0, 1 or 2 for a 1, 3 or 5 inning game.
			if (PlayerPrefs.GetInt("InningNum") == NowInningNum)
			{
				if (Player1Score < Player2Score)
				{
					StartCoroutine(TextEffectSet(MainObjectMyPuck.EffectEnum.GameSet,2f));
					mIntervalTime = 5f;
					switch (PlayerPrefs.GetInt("InningNum"))
					{
						case 1:
							InningManager.Result.Sayonara[0].SetActive(true);
							break;
						case 3:
							InningManager.Result.Sayonara[1].SetActive(true);
							break;
						case 5:
							InningManager.Result.Sayonara[2].SetActive(true);
							break;
						
					}
					SetState(new StateMethod(InningManager.Result.Result), new StateMethod(InningManager.Result.ResultEnd), false);
				}
			}
		}
	}

	/// <summary>
	/// Redraws only the batting side's score; called every frame from Update and again at a change
	/// of side.
	/// </summary>
	void ScoreUpdate()
	{
		{
			if (Scene_Main.nowAttackPlayer)
			{
				Player1ScoreSprite.SetNumber(Player1Score.ToString(),0.3f,NumberSpriteManager.FONT_TYPE.MAX);
				if (Player1Score >= 10)
				{
					Player1ScoreSprite.SetWidthScale(0.5f);
				}
			}
			else
			{
				Player2ScoreSprite.SetNumber(Player2Score.ToString(),-1f,NumberSpriteManager.FONT_TYPE.MAX);
				if (Player2Score >= 10)
				{
					Player2ScoreSprite.SetWidthScale(1f);
					Player2ScoreSprite.SetWidthScale(0.5f);
				}
			}
		}
	}
	void OnGUI()
	{
	}

	/// <summary>
	/// Makes each base sprite's visibility match its runner flag.
	/// </summary>
	void BaseSpriteSet()
	{
		if (mBaseCount.ONEBASEFLG)
		{
			Base1Sprite.SetActive(true);
		}
		else
		{
			Base1Sprite.SetActive(false);
		}
		if (mBaseCount.TWOBASEFLG)
		{
			Base2Sprite.SetActive(true);
		}
		else
		{
			Base2Sprite.SetActive(false);
		}
		if (mBaseCount.THREEBASEFLG)
		{
			Base3Sprite.SetActive(true);
		}
		else
		{
			Base3Sprite.SetActive(false);
		}
	
		
	}

	/// <summary>
	/// One runner step after a hit, repeated NeonHitLoop times with an interval of 1.1 between
	/// steps. Each step moves every runner up one base, scoring from third through mScoreUp, and
	/// the first step also puts the batter on first. Example: a double with a runner on first gives
	/// code 1, then the batter takes first; step two gives code 3, leaving runners on second and
	/// third.
	/// </summary>
	public void NeonRunner()
	{
		mBatterManager.RightOrLeft();
		// Lights 0 to 2 are cleared before this step lights the bases runners reach.
		for (int i = 0; i < 3; i++)
		{
			mNeonController.NeonBase[i].NeonStart(Neon.pattern.none);
		}
		switch (mBaseCheck())
		{
			case 0:
				break;
			case 1:
				mNeonController.NeonBase[1].NeonStart(Neon.pattern.runner);
				mBaseCount.ONEBASEFLG = false;
				mBaseCount.TWOBASEFLG = true;
				break;
			case 2:
				mNeonController.NeonBase[2].NeonStart(Neon.pattern.runner);
				mBaseCount.TWOBASEFLG = false;
				mBaseCount.THREEBASEFLG = true;


				break;
			// First and second: second stays set and third fills, so the lead runner reaches third
			// and the other takes second.
			case 3:
				mNeonController.NeonBase[1].NeonStart(Neon.pattern.runner);
				mNeonController.NeonBase[2].NeonStart(Neon.pattern.runner);
				mBaseCount.ONEBASEFLG = false;
				mBaseCount.THREEBASEFLG = true;


				break;
			case 4:
				mNeonController.NeonBase[3].NeonStart(Neon.pattern.runner);
				mBaseCount.THREEBASEFLG = false;
				StartCoroutine(mScoreUp(1f));
				break;
			// First and third: the runner on third scores and the one on first goes to second.
			case 5:
				mNeonController.NeonBase[1].NeonStart(Neon.pattern.runner);
				mNeonController.NeonBase[3].NeonStart(Neon.pattern.runner);
				mBaseCount.ONEBASEFLG = false;
				mBaseCount.TWOBASEFLG = true;
				mBaseCount.THREEBASEFLG = false;
				StartCoroutine(mScoreUp(1f));
				break;
			case 6:
				mNeonController.NeonBase[2].NeonStart(Neon.pattern.runner);
				mNeonController.NeonBase[3].NeonStart(Neon.pattern.runner);
				mBaseCount.TWOBASEFLG = false;
				StartCoroutine(mScoreUp(1f));
				break;
			// Bases loaded: one run scores, and second and third stay filled as the runners behind
			// move up.
			case 7:
				mNeonController.NeonBase[1].NeonStart(Neon.pattern.runner);
				mNeonController.NeonBase[2].NeonStart(Neon.pattern.runner);
				mNeonController.NeonBase[3].NeonStart(Neon.pattern.runner);
				mBaseCount.ONEBASEFLG = false;
				StartCoroutine(mScoreUp(1f));
				break;
		}
		if (NeonCount == 0)
		{
			mNeonController.NeonBase[0].NeonStart(Neon.pattern.runner);
			mBaseCount.ONEBASEFLG = true;
		}

		BaseSpriteSet();
		NeonCount++;
		// The sequence ends after NeonHitLoop steps; a home run on empty bases takes 4 steps
		// through codes 0, 1, 2 and 4, scoring the batter. Then the ball is left to StateStopCheck
		// and NeonCount returns to 0.
		if (NeonHitLoop == NeonCount)
		{
			SetState(new StateMethod(StateStopCheck));
			mBallCountManager.BallCountReset(false);
			NeonCount = 0;
		}
		else
		{
			mIntervalTime = 1.1f;
		}
	}

	/// <summary>
	/// Walk step: only forced runners move. Code 1 pushes first to second, 3 fills third, 5 fills
	/// second and 7 scores a run; codes 2, 4 and 6 leave runners in place, and the batter then
	/// takes first. The base lights are not cleared before this step.
	/// </summary>
	public void NeonFourBall()
	{
		mBatterManager.RightOrLeft();
		rigid.velocity = CalcManager.mVector3Zero;
		rigid.angularVelocity = CalcManager.mVector3Zero;
		switch (mBaseCheck())
		{
			case 0:
				break;
			case 1:
				mNeonController.NeonBase[1].NeonStart(Neon.pattern.runner);
				mBaseCount.ONEBASEFLG = false;
				mBaseCount.TWOBASEFLG = true;
				break;
			case 2:
				mNeonController.Neon1B[3].SetActive(true);
				break;
			case 3:
				mNeonController.NeonBase[1].NeonStart(Neon.pattern.runner);
				mNeonController.NeonBase[2].NeonStart(Neon.pattern.runner);
				mBaseCount.ONEBASEFLG = false;
				mBaseCount.THREEBASEFLG = true;

				break;
			case 4:
				break;
			case 5:
				mNeonController.NeonBase[1].NeonStart(Neon.pattern.runner);
				mBaseCount.ONEBASEFLG = false;
				mBaseCount.TWOBASEFLG = true;
				break;
			case 6:
				break;
			case 7:
				mNeonController.NeonBase[1].NeonStart(Neon.pattern.runner);
				mNeonController.NeonBase[2].NeonStart(Neon.pattern.runner);
				mNeonController.NeonBase[3].NeonStart(Neon.pattern.runner);
				mBaseCount.ONEBASEFLG = false;
				StartCoroutine(mScoreUp(1f));
				break;
		}
		if (NeonCount == 0)
		{
			mNeonController.NeonBase[0].NeonStart(Neon.pattern.runner);
			mBaseCount.ONEBASEFLG = true;
		}
		BaseSpriteSet();
		NeonCount++;
		if (NeonHitLoop == NeonCount)
		{
			SetState(new StateMethod(StateStopCheck));
			mBallCountManager.BallCountReset(false);
			NeonCount = 0;
		}
		else
		{
			mIntervalTime = 1.1f;
		}
	}


	/// <summary>
	/// Switches the batting side once the change text has played, and returns at once during the
	/// result states. When the first side finishes the second bats; when the second finishes, the
	/// inning number rises and the first bats. A new ball starts with an interval of 5 while the
	/// set innings are not passed.
	/// </summary>
	public void StateInningChange()
	{
		if (CheckState(new StateMethod(InningManager.Result.Result)) ||
		    CheckState(new StateMethod(InningManager.Result.ResultEnd)))
		{
			return;
		}
		InningManager.InningChange();
		BaseSpriteSet();
		
		if (Scene_Main.nowAttackPlayer)
		{
			Scene_Main.nowAttackPlayer = false;
			Scene_Main.CameraChangeFlg = true;
			// After the first player's half of the last inning, the game ends if the second player
			// already leads.
			if (PlayerPrefs.GetInt("InningNum") <= NowInningNum && Player1Score < Player2Score)
			{
				mIntervalTime = 6f;
				SetState(new StateMethod(InningManager.Result.Result), new StateMethod(InningManager.Result.ResultEnd), false);
			}
			if (!CheckState(null))
			{
				if (!CheckState(new StateMethod(InningManager.Result.Result)))
				{
					if (PlayerPrefs.GetInt("InningNum") >= NowInningNum)
					{
						mIntervalTime = 5f;
						SetState(new StateMethod(StateDeathInit), new StateMethod(StateDeath), false);
					}
				}

			}
		}
		else
		{
			Scene_Main.nowAttackPlayer = true;
			Scene_Main.CameraChangeFlg = true;
			// Example: after both halves of inning 3, NowInningNum becomes 4, and with "InningNum"
			// 3 no new ball is started here.
			NowInningNum++;
			InningNumSprite.SetNumber(NowInningNum.ToString(),-1f,NumberSpriteManager.FONT_TYPE.MAX);
			if (!CheckState(null))
			{
				if (!CheckState(new StateMethod(InningManager.Result.Result)))
				{
					if (PlayerPrefs.GetInt("InningNum") >= NowInningNum)
					{
						mIntervalTime = 5f;
						SetState(new StateMethod(StateDeathInit), new StateMethod(StateDeath), false);
					}
				}
			}
		}
		
	}

	//デバッグ
	public void clickout()
	{
		// Jumps straight to State3OutChange with the current counts.
		SetState(new StateMethod(State3OutChange));
	}
	public void ClickChange()
	{
		// Jumps straight to StateInningChange.
		SetState(new StateMethod(StateInningChange));
	}
}
