/*
 * Controls the player's bat. At start it picks a right- or left-handed box, and each physics step
 * it turns touches into a swing or a take-back on the active box. ShowBat and ShowBar switch the
 * field between the bat and the flipper bars, and each show or hide clears the swing and take-back
 * flags that gate new input. BatterAI and BatterReactionZone call Swing and TakeBack directly for
 * the computer batter.
 */
using UnityEngine;

public class BatterManager : SingletonCustom<BatterManager>
{
	public bool mBatHitFlg;
	public bool mSwingFlg;
	public bool mTakeBackFlg;
	
	public FlipperManager mFlipperManager;

	public GameObject BatSpawnEffect;
	public EffectController mEffectController;

	public GameObject BatHitEffect;

	public GameObject OutHoleCollider;

	public int batterRightLeft;

	public const int BATTER_RIGHT = 0;
	public const int BATTER_LEFT = 1;

	public BatterBox batterBoxRight;
	public BatterBox batterBoxLeft;

	public MainObjectMyPuck Puck;

	public GameObject Inning;
	public GameObject Result;
	public BatterAI mBatterAI;

	// Use this for initialization
	void Start ()
	{
		// RightOrLeft has to run first, because ShowBat reads the side it picks.
		RightOrLeft ();

		ShowBat();
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		// Touches count only on the batter's part of the screen: y at most 600 for the attacker,
		// and in two-player mode y at least 734 for the other player. In one-player mode no touch
		// is read while the AI bats.
		if(Define.PLAYONE_MODE){
			if(Scene_Main.nowAttackPlayer){
				// The take-back test runs first and returns. It fires whenever mTouchAble is false
				// and both flags are clear, so a swing can only happen while mTouchAble is true.
				if (SingletonCustom<TouchManager>.Instance.CheckTouchDown(0)) {
					if (SingletonCustom<TouchManager>.Instance.GetTouchPnt (TouchManager.TOUCH_TYPE.DOWN, 0).y <= 600 && !Puck.mPitcherManager.mTouchAble) {
						if (!mSwingFlg && !mTakeBackFlg) {
							TakeBack();
							return;
						}
					}
				}
				if (SingletonCustom<TouchManager>.Instance.CheckTouchDown(0)) {
					// A swing also needs the puck's own swing flag clear and both the inning and
					// result panels hidden.
					if (SingletonCustom<TouchManager>.Instance.GetTouchPnt (TouchManager.TOUCH_TYPE.DOWN, 0).y <= 600 && !Puck.SwingFlg && !mBatHitFlg && !Inning.activeSelf && !Result.activeSelf) {
						if(!mBatHitFlg && !mSwingFlg && !mTakeBackFlg)
						{
							Swing();
						}
					}
				}
			}
		}else{
			if(Scene_Main.nowAttackPlayer){
				if (SingletonCustom<TouchManager>.Instance.CheckTouchDown(0)) {
					if (SingletonCustom<TouchManager>.Instance.GetTouchPnt (TouchManager.TOUCH_TYPE.DOWN, 0).y <= 600 && !Puck.mPitcherManager.mTouchAble) {
					if (!mSwingFlg && !mTakeBackFlg) {
						TakeBack();
						return;
					}
					}
				}
				if (SingletonCustom<TouchManager>.Instance.CheckTouchDown(0)) {
					if (SingletonCustom<TouchManager>.Instance.GetTouchPnt (TouchManager.TOUCH_TYPE.DOWN, 0).y <= 600 && !Puck.SwingFlg && !mBatHitFlg && !Inning.activeSelf && !Result.activeSelf) {
					if(!mBatHitFlg && !mSwingFlg && !mTakeBackFlg)
					{
						Swing();
					}
					}
				}
			}else{
				if (SingletonCustom<TouchManager>.Instance.CheckTouchDown(0)) {
					if (SingletonCustom<TouchManager>.Instance.GetTouchPnt (TouchManager.TOUCH_TYPE.DOWN, 0).y >= 734 && !Puck.mPitcherManager.mTouchAble) {
					if (!mSwingFlg && !mTakeBackFlg) {
						TakeBack();
						return;
					}
					}
				}
				if (SingletonCustom<TouchManager>.Instance.CheckTouchDown(0)) {
					if (SingletonCustom<TouchManager>.Instance.GetTouchPnt (TouchManager.TOUCH_TYPE.DOWN, 0).y >= 734 && !Puck.SwingFlg && !mBatHitFlg && !Inning.activeSelf && !Result.activeSelf) {
					if(!mBatHitFlg && !mSwingFlg && !mTakeBackFlg)
					{
						Swing();
					}
					}
				}
			}
		}
	}

	public void Swing()
	{
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BAT_SWING,false,0.0f,1f);
		if(batterRightLeft == BATTER_RIGHT){
			batterBoxRight.Swing();
		}else{
			batterBoxLeft.Swing();
		}
	}

	/// <summary>
	/// Unlike Swing, a take-back plays no sound.
	/// </summary>
	public void TakeBack()
	{
		if(batterRightLeft == BATTER_RIGHT){
			batterBoxRight.TakeBack();
		}else{
			batterBoxLeft.TakeBack();
		}
	}

	public void RightOrLeft()
	{
		mBatHitFlg = false;
		mSwingFlg = false;
		mTakeBackFlg = false;
		
		int r = 0;
		// Range(0, 10) gives 0 to 9, so 7 of 10 values pick the right box: 70 percent right, 30
		// percent left.
		r = Random.Range(0, 10);
		if(r < 7){
			batterRightLeft = BATTER_RIGHT;
		}else{
			batterRightLeft = BATTER_LEFT;
		}
	}

	public bool mShowBatFlg = true;
	public void ShowBar()
	{
		mFlipperManager.Pop();
		// As with AI_ON in BatterAI, the extra flipper call is skipped in one-player mode while
		// the AI is attacking.
		if(Define.PLAYONE_MODE){
			if(Scene_Main.nowAttackPlayer){
				mFlipperManager.PopBt();
			}
		}else{
			mFlipperManager.PopBt();
		}
		mShowBatFlg = false;
		mSwingFlg = false;
		mTakeBackFlg = false;
	}

	public void ShowBat()
	{
		// Both bats are stopped and turned back before either is shown, so no motion from the last
		// at-bat carries over.
		batterBoxRight.bat.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		batterBoxRight.bat.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
		batterBoxLeft.bat.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		batterBoxLeft.bat.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
		batterBoxRight.bat.transform.localRotation = new Quaternion ();
		batterBoxLeft.bat.transform.localRotation = new Quaternion ();
		iTween.RotateTo (batterBoxRight.bat.gameObject, iTween.Hash ("y", 0, "time", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (batterBoxLeft.bat.gameObject, iTween.Hash ("y", 0, "time", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear));
		batterBoxRight.bat.SetNoneBat ();
		batterBoxLeft.bat.SetNoneBat ();
		if(batterRightLeft == BATTER_RIGHT)
		{
			batterBoxRight.bat.Pop();
			
			batterBoxLeft.bat.Hidden();
			// The spawn effect is parented to the field effect anchor, not to the batter box.
			GameObject eff = Instantiate(BatSpawnEffect, batterBoxRight.transform.position, batterBoxRight.transform.rotation);
			eff.transform.parent = mEffectController.FieldEffectAnchor.transform;
		}
		if(batterRightLeft == BATTER_LEFT)
		{
			batterBoxRight.bat.Hidden();
			
			batterBoxLeft.bat.Pop();
			GameObject eff = Instantiate(BatSpawnEffect, batterBoxLeft.transform.position, batterBoxLeft.transform.rotation);
			eff.transform.parent = mEffectController.FieldEffectAnchor.transform;
		}
		mFlipperManager.Hidden();
		mFlipperManager.HiddenBt();
		mShowBatFlg = true;


		mBatHitFlg = false;
		mSwingFlg = false;
		mTakeBackFlg = false;
		
		// The out-hole collider stays off while the bat is up.
		OutHoleCollider.SetActive (false);
	}

	public void HiddenBat()
	{
		batterBoxRight.bat.Hidden();
		batterBoxLeft.bat.Hidden();
		mShowBatFlg = false;
		mSwingFlg = false;
		mTakeBackFlg = false;
	}
}
