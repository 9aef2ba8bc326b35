/*
 * Resizes a tk2dSlicedSprite, cached on first access. Each setter builds the new size in
 * CalcManager.mCalcVector2 and assigns the whole Vector2. For example, dimensions (10,20) with
 * DimensionsX = 30 become (30,20), so the other axis is kept.
 */
using UnityEngine;

public class tk2dSlicedController : tk2dSpriteController {

	protected tk2dSlicedSprite mThisSliced;


	//	幅
	public float DimensionsX
	{
		get{ return Sliced.dimensions.x; }
		set{ 
			CalcManager.mCalcVector2.x = value;
			CalcManager.mCalcVector2.y = Sliced.dimensions.y;
			Sliced.dimensions = CalcManager.mCalcVector2;
		}
	}
	
	//	高さ
	public float DimensionsY
	{
		get{ return Sliced.dimensions.y; }
		set{ 
			CalcManager.mCalcVector2.x = Sliced.dimensions.x;
			CalcManager.mCalcVector2.y = value;
			Sliced.dimensions = CalcManager.mCalcVector2;
		}
	}

	public Vector2 Dimensions
	{
		get{ return Sliced.dimensions; }
		set{ 
			CalcManager.mCalcVector2 = value;
			Sliced.dimensions = CalcManager.mCalcVector2;
		}

	}

	//	Slicedを取得
	public tk2dSlicedSprite Sliced
	{
		get{
			if( null == mThisSliced ) {
				mThisSliced = GetComponent<tk2dSlicedSprite>();
			}

			return mThisSliced;
		}
	}
}
