/**
 *  @brief Dialog results for easy identification
 * */
public enum AndroidDialogResult
{
	/// <summary>
	/// Values are implicit, so YES is 0 and CLOSED is 5.
	/// </summary>
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}
/**
 *  @brief profile image sizes for access with facebook.
 * */
public enum FacebookProfileImageSize {
	large,
	normal,
	small,
	square,
}
