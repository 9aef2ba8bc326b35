/*
 * Drives a target puck through a small state machine: Init records the spawn position and enters
 * the appear state, which hands over to a per-frame stop check after APPER_TIME. The stop check
 * uses Rigidbody speed to toggle mStopFlg and a speed-driven trail effect, and moves to StateDeath
 * once the puck falls STOP_POS_Y below its spawn height. A hit on a GoalCheck object switches to
 * StateStrike, and other non-Field hits play a wave effect at the contact point. IsStop, IsDeath
 * and IsStrike report these results to callers.
 */
using UnityEngine;
using System.Collections;

public class MainObjectTargetPuck : StateBaseClass
{
	
	Vector3 mDefPos;

	// 止まっている物として扱う最低速度
	[SerializeField]float STOP_SPEED = 0.1f;
	[SerializeField]float STOP_POS_Y = 2.0f;
	[SerializeField]float APPER_TIME = 0.3f;
	// 停止してるか
	bool mStopFlg;
	bool mDeathFlg;

	public ParticleSystem mCrashEffect;
	public ParticleSystem mCrashWaveEffect;
	public ParticleSystem mContactEffect;
	public ParticleSystem mApperEffect;
	public GameObject mApperBulletEffect;
	public ParticleSystem mAfterEffect;

	public override void Init()
	{
		mDefPos = this.transform.position;
		mStopFlg = true;

		SetState( StateApperInit, StateApper, false );
		// Reparenting moves the wave effect out from under the puck, so later puck movement and
		// scaling no longer carry it.
		mCrashWaveEffect.transform.parent = SingletonCustom<MainPitcherManager>.Instance.transform;

	}

	void StateApperInit()
	{
		StartCoroutine(ApperPuck(APPER_TIME));
		mApperBulletEffect.SetActive(true);
		// The bullet effect tweens to the puck's height over the same APPER_TIME that delays the
		// renderer in ApperPuck.
		iTween.MoveTo(mApperBulletEffect,iTween.Hash(iTween.PARAM_LIST.Y,this.transform.position.y,iTween.PARAM_LIST.TIME,APPER_TIME));
	}

	void StateApper()
	{
		if(mStateTime > APPER_TIME)
		{
			SetState(StateStopCheck,true);
		}
	}

	public IEnumerator ApperPuck(float _waitTime = 0.0f)
	{
		yield return new WaitForSeconds(_waitTime);
		gameObject.GetComponent<Renderer>().enabled = true;
		mApperEffect.Play();
	}


	void StateStopCheck()
	{
		// 設定した停止判定速度より下がっているかチェック
		if (CalcManager.Length(CalcManager.mVector3Zero, gameObject.GetComponent<Rigidbody>().velocity) <= STOP_SPEED)
		{
			// Scale resets only on the change from moving to stopped; the tunnel check shrinks
			// passing pucks to 0.65, and this restores full size.
			if (!mStopFlg)
			{
				CalcManager.mCalcVector3.x = 1f;
				CalcManager.mCalcVector3.y = 1f;
				CalcManager.mCalcVector3.z = 1f;
				this.transform.localScale = CalcManager.mCalcVector3;
			}
			mStopFlg = true;
			mAfterEffect.Stop();

		} else {
			mStopFlg = false;
			if (!mAfterEffect.isPlaying)
				{
				mAfterEffect.Play();
				mAfterEffect.loop = true;
			}
			// Trail emission is twice the speed, so 3 units per second gives 6 particles per
			// second.
			mAfterEffect.emissionRate = CalcManager.Length(CalcManager.mVector3Zero, gameObject.GetComponent<Rigidbody>().velocity)*2.0f;
		}

		// 設定した停止有効の高さより低いかチェック
		if (this.transform.position.y <= mDefPos.y - STOP_POS_Y)
		{
			mAfterEffect.Stop();
			SetState( StateDeath, true );
		}

	}

	public void ResetScale()
	{
		CalcManager.mCalcVector3.x = 1f;
		CalcManager.mCalcVector3.y = 1f;
		CalcManager.mCalcVector3.z = 1f;
		this.transform.localScale = CalcManager.mCalcVector3;
	}

	void StateStrike()
	{
	}
	
	void StateStop()
	{
	}
	
	void StateDeathInit()
	{
	}
	void StateDeath()
	{
	}

	public bool IsStop()
	{
		return mStopFlg;
	}

	public bool IsDeath()
	{
		return GetState() == StateDeath;
	}

	public bool IsStrike()
	{
		return GetState() == StateStrike;
	}

	public void STATE_STRIKE()
	{
		SetState( StateStrike, true );
	}

	void OnCollisionEnter(Collision collider)
	{
		if (collider.gameObject.tag == "Field")
		{
			return;
		}

		if (collider.gameObject.tag == "GoalCheck")
		{
			gameObject.GetComponent<Collider>().enabled = false;
			gameObject.GetComponent<Rigidbody>().Sleep();
			SetState( StateStrike, true );
		}
		else
		{
			if (!mCrashWaveEffect.isPlaying)
			{
				mCrashWaveEffect.transform.position = collider.contacts[0].point;
				mCrashWaveEffect.Play();
			}

			return;
		}

	}

	void OnCollisionExit(Collision collider)
	{
		if (collider.gameObject.tag == "Field")
		{
			
		}
	}
	
}
