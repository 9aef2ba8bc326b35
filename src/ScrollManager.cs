/*
 * Turns this object's own x or y position into a paged scroll offset driven by finger 0 through
 * TouchManager. Each Update handles at most one mode. A ForcingMove glide runs first and skips
 * touch handling. A disabled scroller drops any drag. Otherwise a touch starts a drag, movement
 * past a threshold moves the object, and release snaps to the nearest page by calling ForcingMove.
 */
using UnityEngine;

/// <summary>
/// Scrolls pages. The position of this object is the scroll offset along one axis: a drag of finger
/// 0 moves it within its limits, a release settles on the nearest page, ForcingMove glides to a
/// given position.
/// </summary>
public class ScrollManager : MonoBehaviour
{
	public enum SCROLL_TYPE
	{
		UP,
		DOWN,
		LEFT,
		RIGHT,
	}

	// 縦スクロールか
	[SerializeField] private bool mVertical;
	// 位置の範囲
	[SerializeField] private float mMin;
	[SerializeField] private float mMax;
	// ページの大きさ（0はページなし）
	[SerializeField] private float mPageSize;

	// この距離を超えたらスクロール中
	private const float SCROLL_CHECK_LENGTH = 10.0f;
	// 自動移動の割合（1フレーム）
	private const float FORCING_RATE = 0.25f;

	private bool mDisableFlg;
	private bool mDragFlg;
	private bool mMoveFlg;
	private bool mForcingFlg;
	private float mDragStartPos;
	private Vector3 mTargetPos;

	private float GetPos()
	{
		return mVertical ? transform.position.y : transform.position.x;
	}

	private void SetPos(float _pos)
	{
		Vector3 pos = transform.position;
		if (mVertical)
		{
			pos.y = Mathf.Clamp(_pos, mMin, mMax);
		}
		else
		{
			pos.x = Mathf.Clamp(_pos, mMin, mMax);
		}
		transform.position = pos;
	}

	void Update()
	{
		if (mForcingFlg)
		{
			// Each frame covers a quarter of the remaining distance: 100 away becomes 75, then
			// 56.25. The glide snaps exactly once it is within 1 unit. This path does not clamp to
			// mMin and mMax.
			transform.position = transform.position + (mTargetPos - transform.position) * FORCING_RATE;
			if (CalcManager.Length(transform.position, mTargetPos) < 1.0f)
			{
				transform.position = mTargetPos;
				mForcingFlg = false;
			}
			return;
		}

		TouchManager touch = SingletonCustom<TouchManager>.Instance;
		if (mDisableFlg)
		{
			mDragFlg = mMoveFlg = false;
			return;
		}

		if (touch.CheckTouchFlg(TouchManager.TOUCH_TYPE.DOWN, 0))
		{
			mDragFlg = true;
			mMoveFlg = false;
			// The drag is measured from the position at touch-down, so the offset is added to
			// where the scroll was.
			mDragStartPos = GetPos();
		}

		if (!mDragFlg)
		{
			return;
		}

		Vector3 move = touch.GetTouchPnt(TouchManager.TOUCH_TYPE.MOVE, 0) - touch.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0);
		float length = mVertical ? move.y : move.x;
		// Movement of 10 units or less leaves the scroll still, so taps on buttons do not scroll.
		// Once passed, the drag keeps moving until release.
		if (Mathf.Abs(length) > SCROLL_CHECK_LENGTH)
		{
			mMoveFlg = true;
		}
		if (mMoveFlg)
		{
			SetPos(mDragStartPos + length);
		}

		if (!touch.TouchFlg(0))
		{
			// 離したら近いページへ
			mDragFlg = mMoveFlg = false;
			// With mPageSize 0 there is no snap, and the position stays where it was released.
			if (mPageSize > 0.0f)
			{
				Vector3 target = transform.position;
				// Pages are counted from mMax. With mMax 375 and page 750, position -500 gives
				// floor(875/750 + 0.5) = 1, which targets -375.
				float page = mMax - Mathf.Floor((mMax - GetPos()) / mPageSize + 0.5f) * mPageSize;
				if (mVertical)
				{
					target.y = page;
				}
				else
				{
					target.x = page;
				}
				ForcingMove(target);
			}
		}
	}

	// スクロール中か
	public bool GetScrollFlg()
	{
		return mForcingFlg || mMoveFlg;
	}

	public void SetDisableFlg(bool _flg)
	{
		mDisableFlg = _flg;
	}

	// その方向の端まで来ているか（DOWNは下の項目を見る向き）
	public bool IsOverScroll(SCROLL_TYPE _type)
	{
		// DOWN and LEFT test against mMax, and UP and RIGHT test against mMin.
		switch (_type)
		{
			case SCROLL_TYPE.DOWN:
			case SCROLL_TYPE.LEFT:
				return GetPos() >= mMax;
			default:
				return GetPos() <= mMin;
		}
	}

	public void ForcingMove(Vector3 _pos)
	{
		mTargetPos = _pos;
		mForcingFlg = true;
		// Starting a glide cancels any drag in progress.
		mDragFlg = mMoveFlg = false;
	}
}
