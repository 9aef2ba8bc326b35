/*
 * Integer-backed enumerations for leaderboard scope and time span, achievement type and state,
 * purchase state, connection state and gender, each with explicit values.
 */
using UnityEngine;

public enum GPCollectionType
{
    GLOBAL  		= 0,
    FRIENDS 		= 1
}

public enum GPBoardTimeSpan
{
    TODAY         = 0,
    WEEK          = 1,
    ALL_TIME      = 2
}

public enum GPAchievementType
{
    TYPE_STANDARD     = 0,
    TYPE_INCREMENTAL  = 1
}

public enum GPAchievementState {
    STATE_UNLOCKED    = 0,
    STATE_REVEALED    = 1,
    STATE_HIDDEN      = 2
}

public enum GooglePurchaseState
{
    PURCHASED = 0,		// 購入済
    CANCELED  = 1,		// キャンセル
    REFUNDED  = 2		// 返金済み
}

public enum GPConnectionState {
    STATE_UNCONFIGURED  = 0,
    STATE_DISCONNECTED  = 1,
    STATE_CONNECTING    = 2,
    STATE_CONNECTED     = 3
}

/// <summary>
/// Numbered in reverse of Gender: Female is 0, Male 1, Unknown 2.
/// </summary>
public enum GoogleGenger
{
	Unknown = 2,
	Male = 1,
	Female = 0

}
