using UnityEngine;

/// <summary>
/// The base class that runs states. Init runs once before the first Resume, and Resume each time
/// the object is enabled. Update runs the state: while mIntervalTime is above 0 nothing runs, then
/// the pending init runs once, then the update each frame.
/// </summary>
public class StateBaseClass : MonoBehaviour
{
	public delegate void StateMethod();

	public enum PAUSE_LEVEL
	{
		NONE,
		GAME,
		ALL,
	}

	// ゲーム全体で1つのポーズレベル
	private static PAUSE_LEVEL mPauseLevel = PAUSE_LEVEL.NONE;

	protected float mIntervalTime;
	protected float mStateTime;

	private StateMethod mInitState;
	private StateMethod mUpdateState;
	private bool mStateStartFlg;
	private bool mInitFlg;

	public virtual void Init()
	{
	}

	public virtual void Resume()
	{
	}

	private void OnEnable()
	{
		if (!mInitFlg)
		{
			mInitFlg = true;
			Init();
		}
		Resume();
	}

	protected void Update()
	{
		// 全体ポーズ中はステートを止める
		if (CheckPauseFlg(PAUSE_LEVEL.ALL))
		{
			return;
		}

		if (mIntervalTime > 0.0f)
		{
			mIntervalTime -= Time.deltaTime;
			return;
		}

		if (mStateStartFlg)
		{
			mStateStartFlg = false;
			mStateTime = 0.0f;
			if (mInitState != null)
			{
				mInitState();
				// The init chose another state or a wait: its update waits for that.
				if (mStateStartFlg || mIntervalTime > 0.0f)
				{
					return;
				}
			}
		}
		else
		{
			mStateTime += Time.deltaTime;
		}

		if (mUpdateState != null)
		{
			mUpdateState();
		}
	}

	/// <summary>
	/// Sets the update state; null stops. The flag is taken for the callers' sake: a new state
	/// always starts its time from 0, and mIntervalTime is kept.
	/// </summary>
	protected void SetState(StateMethod _update = null, bool _flg = true)
	{
		SetState(null, _update, _flg);
	}

	protected void SetState(StateMethod _init, StateMethod _update, bool _flg)
	{
		mInitState = _init;
		mUpdateState = _update;
		mStateStartFlg = true;
		mStateTime = 0.0f;
	}

	// The state is named by its update or by its init.
	protected bool CheckState(StateMethod _state)
	{
		return mUpdateState == _state || (_state != null && mInitState == _state);
	}

	protected StateMethod GetState()
	{
		return mUpdateState;
	}

	public static void SetPauseFlg(PAUSE_LEVEL _level)
	{
		mPauseLevel = _level;
	}

	// 指定レベル以上のポーズ中か
	public static bool CheckPauseFlg(PAUSE_LEVEL _level)
	{
		return mPauseLevel >= _level;
	}
}
