/*
 * A stage tile that shows its in-area number, its clear-rank marks and a lock cover. Clicks are
 * passed on only while the cover is hidden.
 */
using UnityEngine;

public class StageButton : MonoBehaviour
{
	private GameObject mSendTarget;
	private int mButtonNo;
	private tk2dButtonController mButton;

	public tk2dSprite[]				mRankSprite;
	public tk2dSprite[]				mRankBackSprite;
	
	public GameObject mLockSprite;
	public NumberSpriteManager mMapNumber;

	public tk2dSprite mBackSprite;

	public void SetClearRank(int _rank)
	{
		mLockSprite.SetActive(false);

		mBackSprite.color = new Color(1, 1, 1, 1);
		for(int i = 0; i < mRankSprite.Length; i++)
		{
			// 背景画像だけ出る
			mRankBackSprite[i].gameObject.SetActive(true);

			// _rank counts the marks shown: rank 2 turns on marks 0 and 1. Marks above that are
			// not switched off here.
			if(i <= _rank - 1)
			{
				mRankSprite[i].gameObject.SetActive(true);
			}
		}
	}
	
	public void SetLock(bool _flg)
	{
		mLockSprite.SetActive(_flg);
	}

	void Awake()
	{
		mButton = GetComponent<tk2dButtonController>();
		mButtonNo = 0;
	}

	public void SetSendTarget(GameObject _target)
	{
		mSendTarget = _target;
	}

	public void SetButtonNo(int _no)
	{
		mButtonNo = _no;
		// Shows the one-based number; 0 is displayed as 1.
		mMapNumber.SetNumber("" + (_no % Define.STAGE_NUM + 1));
	}

	public tk2dButtonController GetButton()
	{
		return mButton;
	}

	public void ClickStageSelectButton()
	{
		// The lock sprite's active state gates clicks, so SetLock(true) blocks selection.
		if(mLockSprite.activeSelf == false)
		{
			mSendTarget.SendMessage("ClickStageSelectButton", mButtonNo + 1);
		}
	}
}
