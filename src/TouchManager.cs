using UnityEngine;

/// <summary>
/// Keeps the touches. Points are in the main tk2d camera's world space (750x1334, origin
/// bottom-left). The touches are read once a frame, on the first question asked in that frame, so
/// FixedUpdate and Update see the same edges.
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
	// [TOUCH_TYPE, 指]：このフレームで押された／動いた／離された
	private bool[,] mTouchFlg = new bool[3, FINGER_NUM];
	// [TOUCH_TYPE, 指]：押した位置／今の位置／離した位置
	private Vector3[,] mTouchPnt = new Vector3[3, FINGER_NUM];
	private bool[] mHoldFlg = new bool[FINGER_NUM];

	private void Refresh()
	{
		if (mFrame == Time.frameCount)
		{
			return;
		}
		mFrame = Time.frameCount;

		System.Array.Clear(mTouchFlg, 0, mTouchFlg.Length);
		System.Array.Clear(mHoldFlg, 0, mHoldFlg.Length);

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
			mTouchPnt[(int)TOUCH_TYPE.MOVE, finger] = pnt;

			switch (touch.phase)
			{
				case TouchPhase.Began:
					mTouchFlg[(int)TOUCH_TYPE.DOWN, finger] = mHoldFlg[finger] = true;
					mTouchPnt[(int)TOUCH_TYPE.DOWN, finger] = pnt;
					break;
				case TouchPhase.Moved:
					mTouchFlg[(int)TOUCH_TYPE.MOVE, finger] = mHoldFlg[finger] = true;
					break;
				case TouchPhase.Stationary:
					mHoldFlg[finger] = true;
					break;
				default:
					// 離した
					mTouchFlg[(int)TOUCH_TYPE.UP, finger] = true;
					mTouchPnt[(int)TOUCH_TYPE.UP, finger] = pnt;
					break;
			}
		}
	}

	// 指定の指がこのフレームで押された／動いた／離されたか
	public bool CheckTouchFlg(TOUCH_TYPE _type, int _finger)
	{
		Refresh();
		return mTouchFlg[(int)_type, _finger];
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
		return mTouchPnt[(int)_type, _finger];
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
