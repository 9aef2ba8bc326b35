/*
 * Drives both flippers either from the computer or from touch buttons. When the computer fields in
 * one-player mode, OnTriggerStay arms a timer for a side when the puck is near it. FixedUpdate
 * then keeps calling Swing until that timer ends, and clears touchFlg so the flipper drops.
 * Otherwise, the touch buttons drive the flippers, but only while the puck is in play and neither
 * the inning nor the result display is active.
 */
using UnityEngine;

//フリッパーコントローラークラス
public class FlipperManager : MonoBehaviour
{
	//バッター情報
	public BatterManager mBatterManager = null;

	//左フリッパー
	public Flipper mFlipperLeft = null;

	//右フリッパー
	public Flipper mFlipperRight = null;

	//左ボタン
	public GameObject mFlipperLeftButton = null;

	//右ボタン
	public GameObject mFlipperRightButton = null;

	//左フリッパーAI用
	float FlipperLeftTimeAI = default(float);

	//右フリッパーAI用
	float FlipperRightTimeAI = default(float);

	void Start()
	{

	}

	void FixedUpdate()
	{
		//1Pモードの場合
		if (Define.PLAYONE_MODE && !Scene_Main.nowAttackPlayer)
		{
			//左フリッパーを振る
			if (FlipperLeftTimeAI > Setting.VALUE_POINT_ZERO)
			{
				// Swing is called every step while the timer lasts. Because it kicks only from
				// rest, the repeated calls act like a held button.
				FlipperLeftTimeAI -= Time.deltaTime;
				mFlipperLeft.Swing();
			}
			else
			{
				FlipperLeftTimeAI = Setting.VALUE_POINT_ZERO;
				// Clearing touchFlg lets the raised flipper fall on its next physics step.
				mFlipperLeft.touchFlg = false;
			}

			//右フリッパーを振る
			if (FlipperRightTimeAI > Setting.VALUE_POINT_ZERO)
			{
				FlipperRightTimeAI -= Time.deltaTime;
				mFlipperRight.Swing();
			}
			else
			{
				FlipperRightTimeAI = Setting.VALUE_POINT_ZERO;
				mFlipperRight.touchFlg = false;
			}
		}
		else
		{
					//ボールが飛んでる場合
			if (!mBatterManager.Puck.FoulFlg)
			{
				//救済
				if (!mBatterManager.Inning.activeSelf && !mBatterManager.Result.activeSelf)
				{
					//左フリッパーボタンを押した時
					if (SingletonCustom<TouchManager>.Instance.CheckHitObject(mFlipperLeftButton, 0) || SingletonCustom<TouchManager>.Instance.CheckHitObject(mFlipperLeftButton, 1))
					{
						//利き腕によって変更
						if (PlayerPrefs.GetInt("PlayHand", 1) == 0)
						{
							// With PlayHand 0, each button drives its own flipper; with any other
							// value (default 1), either button raises both.
							mFlipperLeft.Swing();
						}
						else
						{
							mFlipperLeft.Swing();
							mFlipperRight.Swing();
						}
					}
					else
					{
						//利き腕によって変更
						if (PlayerPrefs.GetInt("PlayHand", 1) == 0)
						{
							mFlipperLeft.touchFlg = false;
						}
						else
						{
							// Releasing the left button clears both flags here. The right-button
							// block below runs afterwards, so if that button is held, Swing sets
							// the flags again.
							mFlipperLeft.touchFlg = false;
							mFlipperRight.touchFlg = false;
						}
					}

					//右フリッパーボタンを押した時
					if (SingletonCustom<TouchManager>.Instance.CheckHitObject(mFlipperRightButton, 0) || SingletonCustom<TouchManager>.Instance.CheckHitObject(mFlipperRightButton, 1))
					{
						//利き腕によって変更
						if (PlayerPrefs.GetInt("PlayHand", 1) == 0)
						{
							mFlipperRight.Swing();
						}
						else
						{
							mFlipperLeft.Swing();
							mFlipperRight.Swing();
						}
					}
					else
					{
						//利き腕によって変更
						if (PlayerPrefs.GetInt("PlayHand", 1) == 0)
						{
							mFlipperRight.touchFlg = false;
						}
						else if (!SingletonCustom<TouchManager>.Instance.CheckHitObject(mFlipperLeftButton, 0) && !SingletonCustom<TouchManager>.Instance.CheckHitObject(mFlipperLeftButton, 1))
						{
							// In the shared mode, both flippers are released only when neither
							// button is touched.
							mFlipperLeft.touchFlg = false;
							mFlipperRight.touchFlg = false;
						}
					}
				}
			}
		}
	}

	//フリッパーの表示
	public void Pop()
	{
		mFlipperLeft.Pop();
		mFlipperRight.Pop();
	}

	//フリッパーの非表示
	public void Hidden()
	{
		mFlipperLeft.Hidden();
		mFlipperRight.Hidden();
	}

	//ボタンの表示
	public void PopBt()
	{
		mFlipperLeftButton.SetActive(true);
		mFlipperRightButton.SetActive(true);
	}

	//ボタンの非表示
	public void HiddenBt()
	{
		mFlipperLeftButton.SetActive(false);
		mFlipperRightButton.SetActive(false);
	}

	void OnTriggerStay(Collider col)
	{
		//あたり判定の横の長さ
		float baseSize = 3.0f;

		//ボールが当たった場合
		if (!Scene_Main.nowAttackPlayer && col.gameObject.tag == "MyPack")
		{
			//左フリッパーのAI(ボールが指定の範囲内にある場合)
			if (FlipperLeftTimeAI <= Setting.VALUE_POINT_ZERO &&
				col.gameObject.transform.localPosition.x > -baseSize &&
				col.gameObject.transform.localPosition.x < Setting.VALUE_POINT_ZERO)
			{
				//AI用の閾値
				if (Random.Range(0, 50) < 35)
				{
					// The flipper swings in about 70% of stay callbacks (35 of 0–49), when the
					// puck's local x is between −3 and 0. Each armed swing is held for 0.5 to 0.8
					// s.
					FlipperLeftTimeAI = Random.Range(0.5f, 0.8f);
				}
			}
			//右フリッパーのAI(ボールが指定の範囲内にある場合)
			else if (FlipperRightTimeAI <= Setting.VALUE_POINT_ZERO)
			{
				// The right side is checked only when the left condition fails, and it needs the
				// puck's local x between 0 and 3.
				if (col.gameObject.transform.localPosition.x
					< baseSize && col.gameObject.transform.localPosition.x > Setting.VALUE_POINT_ZERO)
				{
					//AI用の閾値
					if (Random.Range(0, 50) < 35)
					{
						FlipperRightTimeAI = Random.Range(0.5f, 0.8f);
					}
				}
			}
		}
	}
}
