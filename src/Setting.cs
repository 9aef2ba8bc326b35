/// <summary>
/// Numeric constants shared by the game.
/// </summary>
public class Setting
{
	public const float VALUE_POINT_ZERO = 0.0f;
	public const float VALUE_THOUSAND = 1000.0f;
}
