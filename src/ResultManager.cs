using UnityEngine;

/// <summary>
/// The result of the match. Result shows the end of the match once: the result object, the winning
/// or losing music by the final score, and the clear screen for a win or the failed screen
/// otherwise.
/// </summary>
public class ResultManager : MonoBehaviour
{
	// サヨナラ表示（1、3、5イニング）
	public GameObject[] Sayonara;

	[SerializeField] private MainObjectMyPuck mPuck;
	// 試合終了の表示（Scene_Main.Result）
	[SerializeField] private GameObject mResult;
	[SerializeField] private ResultClearManager mClear;
	[SerializeField] private ResultFailedManager mFailed;

	public void Result()
	{
		if (mResult.activeSelf)
		{
			return;
		}

		bool win = mPuck.Player1Score > mPuck.Player2Score;
		SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);
		SingletonCustom<AudioManager>.Instance.BgmPlay(win ? AudioManager.BGM_INDEX.BB_RESULT_WIN : AudioManager.BGM_INDEX.BB_RESULT_LOSE);

		mResult.SetActive(true);
		if (win)
		{
			mClear.gameObject.SetActive(true);
		}
		else
		{
			mFailed.gameObject.SetActive(true);
		}
	}

	// 結果表示中（毎フレーム）：ボールは止めたまま
	public void ResultEnd()
	{
		mPuck.rigid.velocity = CalcManager.mVector3Zero;
		mPuck.rigid.angularVelocity = CalcManager.mVector3Zero;
	}
}
