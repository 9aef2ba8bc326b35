using UnityEngine;

/// <summary>
/// Scratch values for calculations, and distances. The scratch values are shared by every
/// caller; mVector3Zero stays zero.
/// </summary>
public class CalcManager
{
	public static Vector3 mCalcVector3;
	public static Vector2 mCalcVector2;
	public static Quaternion mCalcQuaternion;
	public static readonly Vector3 mVector3Zero = Vector3.zero;

	// 2点間の距離
	public static float Length(Vector3 _a, Vector3 _b)
	{
		return (_a - _b).magnitude;
	}

	// XYだけの2点間の距離
	public static float Vec2Length(Vector2 _a, Vector2 _b)
	{
		return (_a - _b).magnitude;
	}
}
