/*
 * Stores inspector-set stage definitions for three areas and returns one by area and stage number;
 * area numbers outside 0 to 2 fall back to the first stage of area 0.
 */
using UnityEngine;

/// <summary>
/// Main stage data.
/// </summary>
public class MainStageData : MonoBehaviour {
	/// <summary>
	/// ステージデータ、外部に吐き出すので、このフォーマットのデータをもらう
	/// </summary>
	[System.Serializable]
	public class STAGE_DATE {
		public int mFieldAddNum;
		public Vector3[] mTargetPos;
		
		public CREATE_OBJ_DATE[] mCreateObjData;
		public CREATE_WARP_DATE[] mWarpZone;
		
		// オブジェクトの位置
		public float[] mFieldLeftSidePos;
		public float[] mFieldRightSidePos;
	}
	
	/// <summary>
	/// 各フィールドのプレハブの呼び出し用
	/// </summary>
	public enum OBJECT_TYPE {
		/// <summary>
		/// Values run from 0 to 11 in order, and Unity serializes enums as integers, so inserting
		/// or reordering entries shifts saved data.
		/// </summary>
		POLE = 0 , BREAK , BREAK_BIG , BUMPER , BOX , JUMP , SIDE_LEFT , SIDE_RIGHT ,
		ROLE_TWO , ROLE_THREE , ROLE_FOUR , TUNNEL ,
	};

	[System.Serializable]
	public class CREATE_OBJ_DATE {
		public OBJECT_TYPE mType;
		public Vector3 mCreatePos;
		public Vector3 mMoveDir;
	}

	[System.Serializable]
	public class CREATE_WARP_DATE{
		/// <summary>
		/// Each warp pairs a start point and an end point, each with its own movement direction.
		/// </summary>
		public Vector3 mCreatePosStart;
		public Vector3 mCreatePosEnd;
		public Vector3 mMoveDirStart;
		public Vector3 mMoveDirEnd;
	}

	private STAGE_DATE[]			mStateData;
	
	// エリアごとのデータ
	public STAGE_DATE[]			mStateData01 = new STAGE_DATE[Define.STAGE_NUM];
	public STAGE_DATE[]			mStateData02 = new STAGE_DATE[Define.STAGE_NUM];
	public STAGE_DATE[]			mStateData03 = new STAGE_DATE[Define.STAGE_NUM];

	/// <summary>
	/// ステージデータを吐き出す
	/// </summary>
	/// <returns>The stage data.</returns>
	/// <param name="_areaNo">Area no.</param>
	/// <param name="_stageNo">Stage no.</param>
	public STAGE_DATE GetStageData( int _areaNo , int _stageNo ) {
		// The stage number is not checked and must be below each array's length, which is
		// Define.STAGE_NUM unless resized in the inspector.
		switch( _areaNo ) {
		case 0:
			return mStateData01[ _stageNo ];
		case 1:
			return mStateData02[ _stageNo ];
		case 2:
			return mStateData03[ _stageNo ];
		}

		return mStateData01[ 0 ];
	}
}
