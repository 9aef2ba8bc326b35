/*
 * Each time its ShotOffFireworks state runs, it spawns one or two random firework prefabs near
 * this object as children, then sets mIntervalTime to a random 0.15 to 0.5.
 */
using System;
using UnityEngine;

public class FireworksEffect : StateBaseClass {
	public GameObject[] mFireworksEffectPref;


	// Effect
	private GameObject mFireworksEffect;

	private int mCreateNum;						// 作成する数

	void Start() {
		// STARTの呼び出し
		SetState( ShotOffFireworks );
	}
	
	// =======================================================
	// ステート
	public void ShotOffFireworks() {
		// Integer Range excludes its upper bound, so this yields 1 or 2.
		mCreateNum = UnityEngine.Random.Range( 1 , 3 );

		for ( int i = 0 ; i < mCreateNum ; i ++ ) {
			CalcManager.mCalcVector3 = transform.position;
			CalcManager.mCalcVector3.x += UnityEngine.Random.Range( -1.5f , 1.5f );
			// Range(0, 3) gives 0 to 2, so three prefabs are needed; the rotation comes from a
			// separately drawn prefab.
			mFireworksEffect = Instantiate( mFireworksEffectPref[ UnityEngine.Random.Range( 0 , 3 ) ] ,
				CalcManager.mCalcVector3 ,
				mFireworksEffectPref[ UnityEngine.Random.Range( 0 , 3 ) ].transform.rotation );
			mFireworksEffect.transform.parent = transform;

			switch( UnityEngine.Random.Range( 0 , 3 ) ) {
			case 0:
				break;
			case 1:
				break;
			case 2:
				break;
			}
		}

		// 0.15～0.5秒間隔で撃つ
		mIntervalTime = UnityEngine.Random.Range( 0.15f , 0.5f );
	}
}
