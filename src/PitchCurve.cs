using UnityEngine;

/// <summary>
/// The settings of a curve. CurvePercent scales the sideways force of a player's curve each frame
/// (0: no bend); CurveStart is cleared when the ball is reset.
/// </summary>
public class PitchCurve : MonoBehaviour
{
	public float CurvePercent = 1.0f;
	public bool CurveStart;
}
