using UnityEngine;

/// <summary>
/// The state of one flipper bat. PinBarManager swings the bar with torque and shows TopStop while
/// raising, UnderStop while lowering; the bar stops when it turns as far as the stop that is shown,
/// and raises TopStopflg or UnderStopflg. It starts resting at UnderStop.
/// </summary>
public class PinBarScript : MonoBehaviour
{
	public GameObject TopStop;
	public GameObject UnderStop;
	public bool TopStopflg;
	public bool UnderStopflg = true;
	public bool TouchFlg;
	public int TouchFinger;

	private Rigidbody mRigid;
	private Quaternion mUnderRot;
	// 下のストッパーから上のストッパーまでの角度（Y軸）
	private float mTopAngle;

	void Start()
	{
		mRigid = GetComponentInParent<Rigidbody>();
		mUnderRot = mRigid.transform.rotation;
		mTopAngle = Mathf.Repeat(StopAngle(TopStop) - StopAngle(UnderStop) + 180.0f, 360.0f) - 180.0f;
	}

	// 支点から見たストッパーの向き（度）
	private float StopAngle(GameObject _stop)
	{
		Vector3 dir = _stop.transform.position - mRigid.transform.position;
		return Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
	}

	// 休みの位置からの回転（度、-180～180）
	private float NowAngle()
	{
		float angle = (Quaternion.Inverse(mUnderRot) * mRigid.transform.rotation).eulerAngles.y;
		return angle > 180.0f ? angle - 360.0f : angle;
	}

	void FixedUpdate()
	{
		float angle = NowAngle();
		float top = Mathf.Abs(mTopAngle);
		// 上のストッパーへ向かう回転が正
		float toward = mTopAngle >= 0.0f ? angle : -angle;

		if (TopStop.activeSelf && !TopStopflg && toward >= top)
		{
			Stop(Quaternion.AngleAxis(mTopAngle, Vector3.up));
			TopStopflg = true;
		}
		else if (UnderStop.activeSelf && !UnderStopflg && toward <= 0.0f)
		{
			Stop(Quaternion.identity);
			UnderStopflg = true;
		}
	}

	private void Stop(Quaternion _turn)
	{
		mRigid.transform.rotation = mUnderRot * _turn;
		mRigid.angularVelocity = CalcManager.mVector3Zero;
		mRigid.isKinematic = true;
	}
}
