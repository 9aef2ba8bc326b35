/// <summary>
/// The pucks' performance. There is one puck (the puck-select screen has no class), so -1, the
/// current puck, is puck 0: mSpeed caps the drag of a pitch, mPower is its mass, and it has no
/// special ability.
/// </summary>
public class PuckStatusManager
{
	public enum SPECIAL_ABILITY
	{
		INVALIDITY_WARP,
		BREAK_CLYSTAL,
	}

	public class PuckStatus
	{
		public float mSpeed;
		public float mPower;
		public SPECIAL_ABILITY[] mAbility;

		public PuckStatus(float _speed, float _power, params SPECIAL_ABILITY[] _ability)
		{
			mSpeed = _speed;
			mPower = _power;
			mAbility = _ability;
		}
	}

	private static readonly PuckStatus[] mPuckStatus = { new PuckStatus(300.0f, 1.0f) };

	public static PuckStatus GetPuckStatus(int _no)
	{
		return mPuckStatus[_no < 0 ? 0 : _no];
	}

	// 今のパックが特殊能力を持っているか
	public static bool CheckSpecialAbility(SPECIAL_ABILITY _ability)
	{
		return System.Array.IndexOf(GetPuckStatus(-1).mAbility, _ability) >= 0;
	}
}
