using UnityEngine;

/// <summary>
/// タッチ管理。Points are in the main tk2d camera's world space (750x1334, origin bottom-left).
/// The touches are read once a frame, on the first question asked in that frame, so FixedUpdate
/// and Update see the same edges.
/// </summary>
public class TouchManager : SingletonCustom<TouchManager>
{
	public enum TOUCH_TYPE
	{
		DOWN,
		MOVE,
		UP,
	}

	private const int FINGER_NUM = 5;

	private int mFrame = -1;
	private bool[] mDownFlg = new bool[FINGER_NUM];
	private bool[] mMoveFlg = new bool[FINGER_NUM];
	private bool[] mUpFlg = new bool[FINGER_NUM];
	private bool[] mHoldFlg = new bool[FINGER_NUM];
	private Vector3[] mDownPnt = new Vector3[FINGER_NUM];
	private Vector3[] mMovePnt = new Vector3[FINGER_NUM];
	private Vector3[] mUpPnt = new Vector3[FINGER_NUM];

	private void Refresh()
	{
		if (mFrame == Time.frameCount)
		{
			return;
		}
		mFrame = Time.frameCount;

		for (int i = 0; i < FINGER_NUM; ++i)
		{
			mDownFlg[i] = mMoveFlg[i] = mUpFlg[i] = mHoldFlg[i] = false;
		}

		for (int i = 0; i < Input.touchCount; ++i)
		{
			Touch touch = Input.GetTouch(i);
			int finger = touch.fingerId;
			if (finger < 0 || finger >= FINGER_NUM)
			{
				continue;
			}

			Vector3 pnt = SingletonCustom<GlobalCameraManager>.Instance.GetMainCamera().GetComponent<Camera>().ScreenToWorldPoint(touch.position);
			pnt.z = 0.0f;

			switch (touch.phase)
			{
				case TouchPhase.Began:
					mDownFlg[finger] = mHoldFlg[finger] = true;
					mDownPnt[finger] = mMovePnt[finger] = pnt;
					break;
				case TouchPhase.Moved:
					mMoveFlg[finger] = mHoldFlg[finger] = true;
					mMovePnt[finger] = pnt;
					break;
				case TouchPhase.Stationary:
					mHoldFlg[finger] = true;
					break;
				default:
					// 離した
					mUpFlg[finger] = true;
					mUpPnt[finger] = mMovePnt[finger] = pnt;
					break;
			}
		}
	}

	// 指定の指がこのフレームで押された／動いた／離されたか
	public bool CheckTouchFlg(TOUCH_TYPE _type, int _finger)
	{
		Refresh();
		switch (_type)
		{
			case TOUCH_TYPE.DOWN:
				return mDownFlg[_finger];
			case TOUCH_TYPE.MOVE:
				return mMoveFlg[_finger];
			default:
				return mUpFlg[_finger];
		}
	}

	public bool CheckTouchDown(int _finger)
	{
		return CheckTouchFlg(TOUCH_TYPE.DOWN, _finger);
	}

	// 押している間
	public bool TouchFlg(int _finger)
	{
		Refresh();
		return mHoldFlg[_finger];
	}

	// DOWN: 押した位置 MOVE: 今の位置 UP: 離した位置
	public Vector3 GetTouchPnt(TOUCH_TYPE _type, int _finger)
	{
		Refresh();
		switch (_type)
		{
			case TOUCH_TYPE.DOWN:
				return mDownPnt[_finger];
			case TOUCH_TYPE.MOVE:
				return mMovePnt[_finger];
			default:
				return mUpPnt[_finger];
		}
	}

	// 押した位置からの移動量
	public float MoveLength(int _finger)
	{
		return CalcManager.Length(GetTouchPnt(TOUCH_TYPE.DOWN, _finger), GetTouchPnt(TOUCH_TYPE.MOVE, _finger));
	}

	// 押した位置からの移動方向（上が+Y）
	public Vector3 MoveDir(int _finger)
	{
		return Vector3.Normalize(GetTouchPnt(TOUCH_TYPE.MOVE, _finger) - GetTouchPnt(TOUCH_TYPE.DOWN, _finger));
	}

	// 指がオブジェクトの上にあるか
	public bool CheckHitObject(GameObject _obj, int _finger)
	{
		if (!TouchFlg(_finger) || _obj == null || !_obj.activeInHierarchy)
		{
			return false;
		}
		Collider hit = _obj.GetComponent<Collider>();
		if (hit == null || !hit.enabled)
		{
			return false;
		}
		Bounds bounds = hit.bounds;
		Vector3 pnt = GetTouchPnt(TOUCH_TYPE.MOVE, _finger);
		pnt.z = bounds.center.z;
		return bounds.Contains(pnt);
	}
}
